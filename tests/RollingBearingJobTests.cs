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

        /// <summary>
        /// A roller bearing's static check divides C0r by its equivalent load P0r = max(X0 Fr + Y0 Fa, Fr),
        /// with Y0 = 0.22 cot(alpha) for a tapered bearing. Rollers of 10 x 10 on the 80 pitch circle:
        /// 2207 under Fr = 1000 N gives 44 (1 - 10/80) 8 10 10 / 1000 = 30.8; 7207A at 15° under
        /// Fa = 1000 N alone gives 44 (1 - 10 cos 15°/80) 8 10 10 cos 15° / (0.22 cot 15° 1000) = 36.41.
        /// </summary>
        [Theory]
        [InlineData("Gost8328", "1000", "0", "0", 30.8)]
        [InlineData("Gost27365", "0", "1000", "15", 36.41)]
        public void StaticCheckOfARollerBearingTakesItsEquivalentLoad(string standard, string radialForce, string axialForce, string contactAngle, double expected)
        {
            var command = Session.Start("RollingBearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Rolling bearing main type parameters standard name"] = standard,
            }));
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                [Resources.IDS_RollingBearing_OperatingDialog_RadialForce] = radialForce,
                [Resources.IDS_RollingBearing_OperatingDialog_AxialForce] = axialForce,
                [Resources.IDS_RollingBearing_CalculationDialog_ContactAngleNumeric] = contactAngle,
                [Resources.IDS_RollingBearing_CalculationDialog_RollerDiameterNumeric] = "10",
                [Resources.IDS_RollingBearing_CalculationDialog_EffectiveRolerLengthNumeric] = "10",
            }));
            PressCalculate(command);
            ExampleHost.Session.PressOk(command);

            Assert.Equal(expected, Bearing().Input.PerformanceCalculationInput.GOST18854_2013Input.StaticSafetyFactor_S0.Value, 2);
        }

        /// <summary>
        /// Editing the bearing again writes a new dummy into the bearing's part and deletes the one
        /// of the earlier run, so the part keeps a single dummy.
        /// </summary>
        [Fact]
        public void EditingTheBearingAgainLeavesOneDummyInItsPart()
        {
            ExampleHost.Session.PressOk(Session.Start("RollingBearing"));
            var command = Session.Start("RollingBearing", Session.Document.GetObjects().OfType<ExternalOperation>().Single());
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var part = TFlex.Application.OpenDocument(Path.Combine(Session.WorkDirectory, Resources.IDS_RollingBearing_PrototypeFilePrefix + "1.grb"), false);
            var dummies = part.GetObjects().OfType<Fragment3D>().Select(f => Path.GetFileName(f.FilePath)).ToList();
            part.Close();
            Assert.Equal(new[] { Resources.IDS_RollingBearing_FragmentPrefix_Dummy + "2.grb" }, dummies);
        }

        /// <summary>
        /// The geometry calculation chosen with tolerances is kept by the bearing, so editing it
        /// again shows that choice rather than the nominal one.
        /// </summary>
        [Fact]
        public void EditingTheBearingAgainShowsItsGeometryCalculationWithTolerances()
        {
            var command = Session.Start("RollingBearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                [Resources.IDS_RollingBearing_GeometryCalculationWithTolerances] = Resources.IDS_RollingBearing_GeometryCalculationWithTolerances_ByUpperLimit,
            }));
            ExampleHost.Session.PressOk(command);

            command = Session.Start("RollingBearing", Session.Document.GetObjects().OfType<ExternalOperation>().Single());
            var select = ExampleHost.Session.Controls(command).OfType<SelectControl>()
                .Single(c => c.Label == Resources.IDS_RollingBearing_GeometryCalculationWithTolerances);
            Assert.Equal(Resources.IDS_RollingBearing_GeometryCalculationWithTolerances_ByUpperLimit, select.SelectedItem.Text);
        }

        private static void PressCalculate(TFlex.Command.PluginCommand command) =>
            ExampleHost.Session.Controls(command).OfType<ButtonControl>()
                .Single(b => b.Text == Resources.IDS_RollingBearing_CalculationDialog_Calculate).PerformClick();

        private RollingBearingOperation Bearing() =>
            Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<RollingBearingOperation>().Single();
    }
}
