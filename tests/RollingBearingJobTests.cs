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
        /// A thrust bearing (8107, GOST 7872) takes its row's load ratings and type, so its static
        /// check runs the axial branch (whose rating and load are both 0 here: S0 is NaN).
        /// </summary>
        [Fact]
        public void ThrustBearingTakesTheLoadRatingsAndTypeOfItsRow()
        {
            var command = Session.Start("RollingBearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Rolling bearing main type parameters standard name"] = "Gost7872",
            }));
            ExampleHost.Session.Controls(command).OfType<ButtonControl>()
                .Single(b => b.Text == Resources.IDS_RollingBearing_CalculationDialog_Calculate).PerformClick();
            ExampleHost.Session.PressOk(command);

            var bearing = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<RollingBearingOperation>().Single();
            Assert.Equal("8107 ГОСТ 7872-89", bearing.Input.Model.DatabaseInput.SelectedName);
            var type = bearing.Input.Model.TypeInput;
            Assert.Equal(RollingBearingType.BallThrustOrThrustRadial, type.Type);
            Assert.Equal(45600, type.StaticLoad.Value, 6);
            Assert.Equal(20400, type.DynamicLoad.Value, 6);
            Assert.True(double.IsNaN(bearing.Input.PerformanceCalculationInput.GOST18854_2013Input.StaticSafetyFactor_S0.Value));
        }
    }
}
