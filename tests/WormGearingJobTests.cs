using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class WormGearingJobTests : JobTest
    {
        /// <summary>Starts the job (or its edit), enters the wheel's tooth count and presses OK.</summary>
        private PluginCommand Run(string job, string wheelTeeth, ExternalOperation editObject = null)
        {
            var command = Session.Start(job, editObject);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = wheelTeeth }));
            ExampleHost.Session.PressOk(command);
            return command;
        }

        private ExternalOperation[] WormOperations() => Session.Document.GetObjects().OfType<ExternalOperation>()
            .Where(operation => operation.ConstObject is WormGearPair).ToArray();

        [Fact]
        public void OkLeavesThePairAndEditingItChangesTheSameOperation()
        {
            Assert.False(Run("WormGearing", "42").IsRunning);
            var operation = Assert.Single(WormOperations());
            Assert.Equal(42, ((WormGearPair)operation.ConstObject).Input.MainParamsInput.WheelTeethNumber.Value);

            Assert.False(Run("WormGearing", "40", operation).IsRunning);
            Assert.Same(operation, Assert.Single(WormOperations()));
            Assert.Equal(40, ((WormGearPair)operation.ConstObject).Input.MainParamsInput.WheelTeethNumber.Value);
        }

        [Fact]
        public void GloboidOkLeavesAGloboidPair()
        {
            Assert.False(Run("GloboidWormGearing", "40").IsRunning);
            var pair = (WormGearPair)Assert.Single(WormOperations()).ConstObject;
            Assert.Equal(WormType.Globoid, pair.Input.GeometryInput.CylindricalOrGloboid);
            Assert.Equal(40, pair.Input.MainParamsInput.WheelTeethNumber.Value);
        }

        [Fact]
        public void WheelTooBigForTheCentreDistanceBlocksOkWithThePluginsWarning()
        {
            Assert.True(Run("WormGearing", "50").IsRunning);
            Assert.Empty(WormOperations());
            Assert.Contains(Session.Document.Diagnostics, message => message.Type == DiagnosticsMessageType.Warning
                && message.Text == Resources.IDS_WormGearing_Error_General);
        }
    }
}
