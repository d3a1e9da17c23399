using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class RollingBearingJobTests : JobTest
    {
        [Fact]
        public void OkLeavesTheDefaultBearingOfTheStandardTable()
        {
            var command = Session.Start("RollingBearing");
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var bearing = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<RollingBearingOperation>().Single();
            Assert.Equal("307 ГОСТ 520-2011", bearing.Input.Model.DatabaseInput.SelectedName);
            Assert.Single(Session.Document.GetObjects().OfType<Fragment3D>());
            // The dummy editor wrote the bearing's section into its part: B = 21 wide, D/2 = 40 high.
            Assert.Contains(PartFile.PathPoints(Path.Combine(Session.WorkDirectory, Resources.IDS_RollingBearing_FragmentPrefix_Dummy + "1.grb")), p => p.X == 21 && p.Z == 40);
        }

        [Fact]
        public void OkLeavesTheBearingOfTheChosenInnerDiameter()
        {
            var command = Session.Start("RollingBearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Rolling bearing main type parameters inner diameter"] = "45",
            }));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var bearing = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<RollingBearingOperation>().Single();
            Assert.Equal("309 ГОСТ 520-2011", bearing.Input.Model.DatabaseInput.SelectedName);
        }

        /// <summary>
        /// The static check tab loads the input's own geometry (not its empty controls) and the
        /// panel's Calculate button gives 307 under 1000 N its S0.
        /// </summary>
        [Fact]
        public void StaticCheckOfTheDefaultBearingRunsOnTheLoadedGeometry()
        {
            var command = Session.Start("RollingBearing");
            double Shown(string label) => ExampleHost.Session.Controls(command).OfType<NumericInputControl>().Single(c => c.Label == label).Value;
            Assert.Equal(80, Shown(Resources.IDS_RollingBearing_CalculationDialog_PitchDiameterNumeric), 6);
            Assert.Equal(19.05, Shown(Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric), 6);
            Assert.Equal(1, Shown(Resources.IDS_RollingBearing_CalculationDialog_NumberOfRowsNumeric), 6);
            PressCalculate(command);
            ExampleHost.Session.PressOk(command);

            var input = Bearing().Input.PerformanceCalculationInput.GOST18854_2013Input;
            Assert.Equal(37.85, input.StaticSafetyFactor_S0.Value, 2);
            Assert.True(input.IsStaticSafetyFactorSufficient);
        }

        /// <summary>
        /// A thrust bearing (8107, GOST 7872) takes its row's load ratings and type, so its static
        /// check runs the axial branch: C0a = f0 Z Dw² sin 90° over P0a = Fa.
        /// </summary>
        [Fact]
        public void ThrustBearingTakesTheLoadRatingsAndTypeOfItsRow()
        {
            var command = Session.Start("RollingBearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Rolling bearing main type parameters standard name"] = "Gost7872",
                [Resources.IDS_RollingBearing_CalculationDialog_ContactAngleNumeric] = "90",
                [Resources.IDS_RollingBearing_OperatingDialog_AxialForce] = "500",
            }));
            PressCalculate(command);
            ExampleHost.Session.PressOk(command);

            var bearing = Bearing();
            Assert.Equal("8107 ГОСТ 7872-89", bearing.Input.Model.DatabaseInput.SelectedName);
            var type = bearing.Input.Model.TypeInput;
            Assert.Equal(RollingBearingType.BallThrustOrThrustRadial, type.Type);
            Assert.Equal(45600, type.StaticLoad.Value, 6);
            Assert.Equal(20400, type.DynamicLoad.Value, 6);
            var input = bearing.Input.PerformanceCalculationInput.GOST18854_2013Input;
            Assert.Equal(357.7, input.StaticSafetyFactor_S0.Value, 1);
            Assert.True(input.IsStaticSafetyFactorSufficient);
        }

        private static void PressCalculate(TFlex.Command.PluginCommand command) =>
            ExampleHost.Session.Controls(command).OfType<ButtonControl>()
                .Single(b => b.Text == Resources.IDS_RollingBearing_CalculationDialog_Calculate).PerformClick();

        private RollingBearingOperation Bearing() =>
            Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<RollingBearingOperation>().Single();
    }
}
