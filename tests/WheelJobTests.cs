using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class WheelJobTests : JobTest
    {
        [Fact]
        public void OkLeavesTheWheelWithTheHubAsEntered()
        {
            var command = Session.Start("Wheel");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Wheel hub length"] = "120",
                ["Wheel hub outer diameter"] = "150",
            }));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var wheel = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<WheelOperation>().Single();
            Assert.Equal(120, wheel.Input.Hub.Lengths[0].Value);
            Assert.Equal(150, wheel.Input.Hub.OuterDiameters[0].Value);
            // The hub editor wrote the hub's profile into its part: its outer corner at length 120, radius 75.
            Assert.Contains(PartFile.PathPoints(Path.Combine(Session.WorkDirectory, Resources.IDS_Wheel_FragmentPrefix_Hub + "1.grb")), p => p.X == 120 && p.Z == 75);
        }

        [Fact]
        public void HubBoreWiderThanTheHubBlocksOkWithTheWarning()
        {
            var command = Session.Start("Wheel");
            ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub inner diameter"] = "200" });
            ExampleHost.Session.PressOk(command);

            Assert.True(command.IsRunning);
            Assert.Empty(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.Contains(Session.Document.Diagnostics, message => message.Type == DiagnosticsMessageType.Warning
                && message.Text == TFlex.Gears.Plugin.Properties.Resources.IDS_Wheel_Input_Hub_InnerDiameterIsTooBig);
        }
    }
}
