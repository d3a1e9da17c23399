using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using SideOfConnected = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.SideOfConnected;

namespace TFlex.Gears.Tests
{
    public class JointAndWheelPositionsTests : JobTest
    {
        [Fact]
        public void AShaftBoundToTheRightFaceOfAWheelsSecondHubTakesThatHubsSystemAndLength()
        {
            // The user adds a second hub to the wheel's hub list, selects it and places it 150 mm
            // along the wheel, 60 mm long.
            var wheelCommand = Session.Start("Wheel");
            var hubList = ExampleHost.Session.Controls(wheelCommand).OfType<SimpleListControl>()
                .Single(c => c.Parent?.Label == Resources.IDS_Wheel_Model_Hub);
            hubList.UserPressButton(hubList.Buttons[ListControlStandardButton.Insert]);
            hubList.UserSelectRow(1);
            Assert.Empty(ExampleHost.Session.Apply(wheelCommand, new Dictionary<string, string> { ["Wheel hub offset x"] = "150", ["Wheel hub length"] = "60" }));
            ExampleHost.Session.PressOk(wheelCommand);
            var wheelOperation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            var wheel = (WheelOperation)wheelOperation.ConstObject;
            Assert.Equal(2, wheel.Input.Hub.Count);
            var hubLcs = wheel.HubFragmentLCSArray.GetValue(1, 0);
            Assert.Equal(0.15, hubLcs.Geometry.Origin.X, 6);

            // The user binds the end of the shaft's step: starts the end binding, clicks a face of
            // the wheel, which the host offers under the face group, then picks the second hub and
            // its right face.
            var command = Session.Start("Shaft");
            ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .Where(c => c.Label == "Shaft geometry binding object" && c.IsVisible).ElementAt(1).BeginUserInsert();
            var face = new ModelFace { Owner = wheel.WheelFragment.Value, Surface = new PlaneSurface() }.CreateReference();
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.Select, TFlex.Model.ObjectType.Face, face)));
            command.PressKey(KeyCode.Enter, face);
            Choose(command, Resources.IDS_Shaft_Geometry_SplineJointShaftStep, Resources.IDS_Wheel_Model_Hub + " 2");
            Choose(command, Resources.IDS_Shaft_Geometry_EdgeBindingLabel, Resources.IDS_Shaft_Geometry_RigthEdgeBinding);
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var shaft = Session.Document.GetObjects().OfType<ExternalOperation>().Select(o => o.ConstObject).OfType<ShaftOperation>().Single();
            Assert.Same(hubLcs, shaft.Binding.Value);
            Assert.Same(hubLcs, shaft.ShaftFragment.Value.TargetLCS);
            // The 100 mm step ends at the second hub's right face, 150 + 60 mm along the wheel, so
            // the shaft starts 110 mm along it.
            Assert.Equal(-40, shaft.Input.BindingInformation.ShaftFragmentShift.Value, 6);
            Assert.Equal(0.11, shaft.BaseLCS.Value.Geometry.Origin.X, 6);
        }

        [Fact]
        public void AShaftSelectedForTheSecondHubsStartBindingIsStoredOnThatHub()
        {
            ExampleHost.Session.PressOk(Session.Start("Shaft"));
            var shaft = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            // The user adds a second hub, selects it and starts its start binding; the shaft is
            // then selected for it.
            var command = Session.Start("Wheel");
            var hubList = ExampleHost.Session.Controls(command).OfType<SimpleListControl>()
                .Single(c => c.Parent?.Label == Resources.IDS_Wheel_Model_Hub);
            hubList.UserPressButton(hubList.Buttons[ListControlStandardButton.Insert]);
            hubList.UserSelectRow(1);
            ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .First(c => c.Label == Resources.IDS_Shaft_Geometry_BindingObject && c.IsVisible).BeginUserInsert();
            var handler = (WheelDialogHandler)typeof(WheelCommand).GetField("_dialogHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);

            handler.OnShaftSelected(shaft);

            var hubs = handler.Input.Hub;
            Assert.Equal((ulong)shaft.ObjectId, hubs.ConnectedToStartPositioningMasters.Get(1, 0).Id);
            Assert.Equal(0ul, hubs.ConnectedToStartPositioningMasters.Get(0, 0).Id);
        }

        private static void Choose(PluginCommand command, string label, string item)
        {
            var select = ExampleHost.Session.Controls(command).OfType<SelectControl>().Single(c => c.Label == label && c.IsVisible);
            select.UserSelect(select.Items.Single(i => i.Text == item));
        }

        [Fact]
        public void TheHubSideOfASplineJointEndsTheHubSplineLengthFromItsStart()
        {
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.013, 0, 0.1);
            var hubEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Hub", 0.013, 0.03, 0.06, 0.1);
            Settings.Instance.SplineSettings.SplineType = TFlex.Gears.Plugin.Spline.SplineType.Straight;
            Settings.Instance.SplineSettings.StrSplineStandard = TFlex.Gears.Plugin.Spline.StrSplineStandard.GOST1139;
            var command = Session.Start("SplineJoint");
            SplineJointJobTests.Pick(command, 0, shaftEnd);
            SplineJointJobTests.Pick(command, 1, hubEnd);
            ExampleHost.Session.PressOk(command);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            // The spline runs 50 mm on the shaft and 40 mm in the hub (the hub's length): the end
            // node of a step on either side lies that far from the side's start.
            Assert.Equal(50, new MainCoordinateFromShaftStep(null, operation, SideOfConnected.End, 0).GetOffsetFromBaseLCS(), 6);
            Assert.Equal(40, new MainCoordinateFromShaftStep(null, operation, SideOfConnected.End, 1).GetOffsetFromBaseLCS(), 6);
        }
    }
}
