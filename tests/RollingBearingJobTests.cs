using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    }
}
