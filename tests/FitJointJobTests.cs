/*
 * Runs the FitJoint command through the example host. It applies a main diameter of 42 and an
 * active length of 30 by their control labels, presses OK, and checks that one external operation
 * holds those values. It then starts the command again on that operation, changes only the length
 * to 35, and checks that the document still has exactly one operation, now holding 35.
 */
using System.Linq;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class FitJointJobTests : JobTest
    {
        [Fact]
        public void TheJointKeepsTheDiameterAndLengthGivenAndCanBeEdited()
        {
            var command = Session.Start("FitJoint");
            Assert.Empty(ExampleHost.Session.Apply(command, new[]
            {
                new System.Collections.Generic.KeyValuePair<string, string>("Fit joint main diameter", "42"),
                new System.Collections.Generic.KeyValuePair<string, string>("Fit joint active length", "30"),
            }));

            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            var fit = Assert.IsType<FitJointOperation>(operation.ConstObject);
            Assert.Equal(42, fit.Input.MainParameters.MainDiameter.Value, 6);
            Assert.Equal(30, fit.Input.MainParameters.ActiveLength.Value, 6);

            // Passing the built operation starts the command on it for editing, not as a new
            // joint.
            var edit = Session.Start("FitJoint", operation);
            ExampleHost.Session.Apply(edit, new[] { new System.Collections.Generic.KeyValuePair<string, string>("Fit joint active length", "35") });
            ExampleHost.Session.PressOk(edit);

            operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.Equal(35, ((FitJointOperation)operation.ConstObject).Input.MainParameters.ActiveLength.Value, 6);
        }
    }
}
