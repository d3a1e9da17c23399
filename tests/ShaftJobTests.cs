using System.Collections.Generic;
using System.Linq;
using ExampleHost;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ShaftJobTests : JobTest
    {
        [Fact]
        public void OkLeavesAShaftOperationWithTheTypedStep()
        {
            var command = Session.Start("Shaft");
            Assert.Empty(Session.Apply(command, new Dictionary<string, string>
            {
                ["Shaft geometry cylinder diameter"] = "60",
                ["Shaft geometry cylinder length"] = "200",
            }));
            Session.PressOk(command);

            Assert.False(command.IsRunning);
            var operation = Session.Document.GetObjects().OfType<ExternalOperation>().Single();
            var shaft = Assert.IsType<ShaftOperation>(operation.ConstObject);
            var step = Assert.IsType<CylinderStepInput>(shaft.Input.Geometry.OuterShaftSteps.List.Single().Body);
            Assert.Equal(60, step.Diameter.Value, 6);
            Assert.Equal(200, step.Length.Value, 6);
            Assert.NotNull(shaft.ShaftFragment.Value);
        }
    }
}
