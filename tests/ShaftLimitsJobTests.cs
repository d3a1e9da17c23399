using System.Collections.Generic;
using System.Linq;
using ExampleHost;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ShaftLimitsJobTests : JobTest
    {
        private const string Diameter = "Shaft geometry cylinder diameter";

        [Fact]
        public void AZeroDiameterIsBlockedWithTheLimitsMessageAndAGoodOneBuilds()
        {
            var command = Session.Start("Shaft");
            Assert.Empty(Session.Apply(command, new Dictionary<string, string> { [Diameter] = "0" }));
            Session.PressOk(command);

            Assert.True(command.IsRunning);
            Assert.Empty(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.Contains(Session.Document.Diagnostics, message => message.Type == DiagnosticsMessageType.Warning
                && message.Text.StartsWith(Resources.IDS_Shaft_Geometry_RealParameterErrorMessage));

            Assert.Empty(Session.Apply(command, new Dictionary<string, string> { [Diameter] = "60" }));
            Session.PressOk(command);

            Assert.False(command.IsRunning);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.NotNull(Assert.IsType<ShaftOperation>(operation.ConstObject).ShaftFragment.Value);
        }

        [Fact]
        public void AShaftWhoseDiameterTurnedZeroIsNotRebuilt()
        {
            var command = Session.Start("Shaft");
            Assert.Empty(Session.Apply(command, new Dictionary<string, string> { [Diameter] = "60" }));
            Session.PressOk(command);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.True(operation.Regenerate(true));

            var step = (TFlex.Gears.Plugin.Shaft.CylinderStepInput)((ShaftOperation)operation.VolatileObject).Input.Geometry.OuterShaftSteps.List.Single().Body;
            step.Diameter.Set(0);

            Assert.False(operation.Regenerate(true));
        }
    }
}
