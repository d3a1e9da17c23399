/*
 * Runs the Wheel command through the test host and reads the WheelOperation from the single
 * ExternalOperation it leaves in the document. The binding tests create a PointsLCS at (0.1, 0.2,
 * 0) m and pick it with the visible binding selector. They then compare the origin and X direction
 * of the hub's fragment LCS, taken from HubFragmentLCSArray at (0, 0). Another test saves the
 * document into a deeper folder between creating and editing the wheel, then checks that a hub
 * length typed during the edit reaches the stored input. Panel controls are found by their
 * resource labels, and by visibility where several share a label.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class WheelGeneratorTests : JobTest
    {
        /// <summary>
        /// The chosen axis gives the expected X direction of the hub: Y gives (0, 1, 0), and Z
        /// gives (0, 0, 1).
        /// </summary>
        [Theory]
        [InlineData("Y", 0, 1, 0)]
        [InlineData("Z", 0, 0, 1)]
        public void AHubBoundToAnLcsAlongItsYOrZAxisSitsOnThatLcsAndRunsAlongThatAxis(string axis, double x, double y, double z)
        {
            // The origin is in metres, and the hub's origin is compared against the same numbers.
            var shaftEnd = new PointsLCS(Session.Document) { Name = "Shaft end", PointToOrigin = new ModelPoint3D(0.1, 0.2, 0) };
            var command = Session.Start("Wheel");
            // The user picks the LCS as the hub's start binding and chooses its leading axis.
            var binding = ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .First(c => c.Label == Resources.IDS_Shaft_Geometry_BindingObject && c.IsVisible);
            binding.BeginUserInsert();
            // The command has to accept the LCS, offered in Active mode, before the selector takes
            // the pick.
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.Active, TFlex.Model.ObjectType.LCS, shaftEnd)));
            binding.UserPick(shaftEnd);
            command.PressKey(KeyCode.Enter, shaftEnd);
            var leadingAxis = ExampleHost.Session.Controls(command).OfType<SelectControl>()
                .First(c => c.Label == Resources.IDS_Wheel_LeadingAxis && c.IsVisible);
            // The axis item is picked by its text, "Y" or "Z".
            leadingAxis.UserSelect(leadingAxis.Items.Single(i => i.Text == axis));
            ExampleHost.Session.PressOk(command);

            // Single throws unless the document holds exactly one ExternalOperation.
            var wheel = (WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;
            // The hub's LCS lies on the picked LCS and its X axis, the wheel's axis, runs along the
            // chosen axis.
            var hub = wheel.HubFragmentLCSArray.GetValue(0, 0).Geometry;
            Assert.Equal(0.1, hub.Origin.X, 6);
            Assert.Equal(0.2, hub.Origin.Y, 6);
            Assert.Equal(0, hub.Origin.Z, 6);
            Assert.Equal(x, hub.DirectionX.X, 6);
            Assert.Equal(y, hub.DirectionX.Y, 6);
            Assert.Equal(z, hub.DirectionX.Z, 6);
        }

        [Fact]
        public void AWheelEditedAfterItsDocumentWasSavedIntoADeeperFolderKeepsTheNewHubLength()
        {
            // The first wheel is created with the default values by pressing OK straight away.
            ExampleHost.Session.PressOk(Session.Start("Wheel"));
            var operation = Session.Document.GetObjects().OfType<ExternalOperation>().Single();
            // The fragment stays in the first folder; the document is saved two folders deeper.
            Session.Document.SaveAs(Path.Combine(Session.WorkDirectory, "drives", "gearbox", "example.grb"));
            var command = Session.Start("Wheel", operation);
            // The test expects Apply's result to be empty when 130 is typed as the hub length.
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub length"] = "130" }));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            // Lengths[0] is the first hub's length, and it holds the 130 typed during the edit.
            Assert.Equal(130, ((WheelOperation)operation.ConstObject).Input.Hub.Lengths[0].Value);
        }

        [Fact]
        public void AHubLeftAfterTheFirstIsDeletedKeepsTheLcsPickedAsItsStartBinding()
        {
            var shaftEnd = new PointsLCS(Session.Document) { Name = "Shaft end", PointToOrigin = new ModelPoint3D(0.1, 0.2, 0) };
            // The user adds a second hub and deletes the first, so the hub left has id 1 in row 0.
            var command = Session.Start("Wheel");
            // Parent?.Label skips controls that have no parent instead of throwing on them.
            var hubList = ExampleHost.Session.Controls(command).OfType<SimpleListControl>()
                .Single(c => c.Parent?.Label == Resources.IDS_Wheel_Model_Hub);
            // Insert adds a second hub; row 0 is then selected and deleted, so the hub left is the
            // one that was inserted.
            hubList.UserPressButton(hubList.Buttons[ListControlStandardButton.Insert]);
            hubList.UserSelectRow(0);
            hubList.UserPressButton(hubList.Buttons[ListControlStandardButton.Delete]);
            // Then picks the LCS as that hub's start binding.
            var binding = ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .First(c => c.Label == Resources.IDS_Shaft_Geometry_BindingObject && c.IsVisible);
            binding.BeginUserInsert();
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.Active, TFlex.Model.ObjectType.LCS, shaftEnd)));
            binding.UserPick(shaftEnd);
            command.PressKey(KeyCode.Enter, shaftEnd);

            // The hub's binding shows the picked LCS once the panel reloads, and the wheel builds on it.
            Assert.Same(shaftEnd, binding.Objects.Single().ModelObject);
            ExampleHost.Session.PressOk(command);
            Assert.False(command.IsRunning);
            var hub = ((WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject).HubFragmentLCSArray.GetValue(0, 0).Geometry;
            // Both coordinates are rounded to six places before the tuples are compared; Z is not
            // checked here.
            Assert.Equal((0.1, 0.2), (System.Math.Round(hub.Origin.X, 6), System.Math.Round(hub.Origin.Y, 6)));
            // The stored start binding of the hub in row 0 must be the picked LCS itself.
            Assert.Same(shaftEnd, ((WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject).HubStartBindingArray.GetValue(0, 0));
        }
    }
}
