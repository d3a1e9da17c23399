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
        private const string Diameter = "Shaft geometry cylinder diameter";
        private const string Length = "Shaft geometry cylinder length";

        private ExternalOperation RunShaft(Dictionary<string, string> inputs, ExternalOperation editObject = null)
        {
            var command = Session.Start("Shaft", editObject);
            Assert.Empty(Session.Apply(command, inputs));
            Session.PressOk(command);
            Assert.False(command.IsRunning);
            return Session.Document.GetObjects().OfType<ExternalOperation>().Single();
        }

        private static CylinderStepInput OnlyStep(ExternalOperation operation)
        {
            var shaft = Assert.IsType<ShaftOperation>(operation.ConstObject);
            return Assert.IsType<CylinderStepInput>(shaft.Input.Geometry.OuterShaftSteps.List.Single().Body);
        }

        [Fact]
        public void OkLeavesAShaftOperationWithTheTypedStep()
        {
            var operation = RunShaft(new Dictionary<string, string> { [Diameter] = "60", [Length] = "200" });

            var step = OnlyStep(operation);
            Assert.Equal(60, step.Diameter.Value, 6);
            Assert.Equal(200, step.Length.Value, 6);
            Assert.NotNull(((ShaftOperation)operation.ConstObject).ShaftFragment.Value);
            // The rotation editor wrote the step's profile into the shaft body's part: length 200, radius 30.
            var geometry = ((ShaftOperation)operation.ConstObject).Input.Geometry;
            var body = geometry.BooleanFragments.GetByKey(geometry.GetEntireRotationKey()).PrototypeSource.Path;
            Assert.Contains(PartFile.PathPoints(body), p => p.X == 200 && p.Y == 30);
        }

        [Fact]
        public void EditingTheShaftChangesTheSameOperation()
        {
            var created = RunShaft(new Dictionary<string, string> { [Diameter] = "60" });
            var fragment = ((ShaftOperation)created.ConstObject).ShaftFragment.Value;

            var edited = RunShaft(new Dictionary<string, string> { [Diameter] = "70" }, created);

            Assert.Same(created, edited);
            Assert.Equal(70, OnlyStep(edited).Diameter.Value, 6);
            Assert.Same(fragment, ((ShaftOperation)edited.ConstObject).ShaftFragment.Value);
        }
    }
}
