/*
 * Runs the loads diagram command twice: once with nothing selected, where OK stays disabled and no
 * operation appears, and once after a key joint is made with no shaft or hub picked, where that
 * joint is offered as the first chain object and refused while the command waits for input.
 */
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.LoadsDiagram;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class LoadsDiagramJobTests : JobTest
    {
        [Fact]
        public void WithoutAChainOkIsDisabledAndNothingIsMade()
        {
            var command = Session.Start("LoadsDiagram");

            // With no chain selected the OK header button is disabled, and pressing OK anyway must
            // still leave the document without any external operation.
            Assert.False(command.PropertiesWindow.IsHeaderButtonEnabled(PropertiesWindowHeaderButton.Ok));
            ExampleHost.Session.PressOk(command);

            Assert.Empty(Session.Document.GetObjects().OfType<ExternalOperation>());
        }

        [Fact]
        public void AJointBoundToNoShaftOrHubIsRefusedAsTheStartOfTheChain()
        {
            var keyJoint = Session.Start("KeyJoint");
            // The standard is picked, as the last one used is kept in the settings.
            ExampleHost.Session.Controls(keyJoint).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            ExampleHost.Session.Controls(keyJoint).OfType<KeywaysToCreateSelect>().Single().LockState = CheckState.Checked;
            ExampleHost.Session.PressOk(keyJoint);
            // The key joint is the only external operation in the document, and no shaft or hub
            // was picked for it.
            var joint = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());

            var command = (LoadsDiagramCommand)Session.Start("LoadsDiagram");
            // Starting an insert on the first object selector puts the command into waiting for
            // the start of the chain.
            ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>().First().BeginUserInsert();

            // The command must be in its input state at the time of the offer, so the false result
            // below is a refusal of this joint as a chain start.
            Assert.Equal(LoadsDiagramCommand.InputState.Input, command.State);
            Assert.False(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.UserSelect, ObjectType.ExternalOperation, joint)));
        }
    }
}
