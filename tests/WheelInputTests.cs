using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// A wheel (job 13) whose rim carries a gear of a cylindrical pair: what the wheel takes from
    /// the pair, and which of the rim's queued removals are kept when the wheel's generator
    /// revises the queue before it deletes them.
    /// </summary>
    public class WheelInputTests : JobTest
    {
        /// <summary>A wheel made by OK and a pair whose gear its rim carries.</summary>
        private (WheelOperation wheel, ExternalOperation pair) WheelOnAGear()
        {
            var pair = CylindricalGearingJobTests.PressOk(Session.Document, new CreateGearCommand(Session.Plugin, Session.Document).GearPair);
            ExampleHost.Session.PressOk(Session.Start("Wheel"));
            var wheel = Session.Document.GetObjects().OfType<ExternalOperation>().Select(o => o.ConstObject).OfType<WheelOperation>().Single();
            wheel.Input.Rim.CurrentConnectedGearIds.Set(0, 0, (ulong)pair.ObjectId);
            new WheelPartModificationInput().RecalculateGearInput(pair, wheel, (int)GearFacetParameters.Gear, 0, 0);
            return (wheel, pair);
        }

        [Fact]
        public void TheRimOfAGearLosesItsChamfersWhenThePairsChamfersAreTurnedOff()
        {
            var (wheel, pair) = WheelOnAGear();
            var chamfers = ((GearPair)pair.ConstObject).Parameters.ChamferParameters;
            chamfers.Enabled = true;
            new WheelPartModificationInput().RecalculateGearInput(pair, wheel);
            Assert.Equal(FacetEdgeType.Chamfered, wheel.Input.Rim.FacetEdgeLeftTypes.Get(0, 0));

            chamfers.Enabled = false;
            new WheelPartModificationInput().RecalculateGearInput(pair, wheel);

            Assert.Equal(FacetEdgeType.None, wheel.Input.Rim.FacetEdgeLeftTypes.Get(0, 0));
            Assert.Equal(FacetEdgeType.None, wheel.Input.Rim.FacetEdgeRightTypes.Get(0, 0));
        }

        [Fact]
        public void TheRevisedRemovalQueueKeepsOnlyTheSideTheRimNoLongerCarries()
        {
            // The user switches the rim from the gear to the pinion and back, twice: each switch
            // queues the rim as it was, and the rim ends on the gear.
            var (wheel, pair) = WheelOnAGear();
            foreach (var side in new[] { GearFacetParameters.Pinion, GearFacetParameters.Gear, GearFacetParameters.Pinion, GearFacetParameters.Gear })
            {
                wheel.Input.AddProxiesToDelete(new WheelPartModificationInput(wheel, ActiveElementType.Rim, 0, 0, Session.Document));
                new WheelPartModificationInput().RecalculateGearInput(pair, wheel, (int)side, 0, 0);
            }

            wheel.Input.ReviseProxiesToDelete();

            // Only the two pinion entries stay queued; the gear the rim carries stays on it.
            Assert.Equal(new[] { (int)GearFacetParameters.Pinion, (int)GearFacetParameters.Pinion },
                wheel.Input.ProxiesOnRimsToDelete.Select(p => p.EntityNumber));
        }

        [Fact]
        public void DeletingTheFirstHubLeavesTheNextHubItsSteps()
        {
            // The user adds a second hub, then selects the first one and deletes it.
            var command = Session.Start("Wheel");
            var hubList = ExampleHost.Session.Controls(command).OfType<SimpleListControl>()
                .Single(c => c.Parent?.Label == Resources.IDS_Wheel_Model_Hub);
            hubList.UserPressButton(hubList.Buttons[ListControlStandardButton.Insert]);
            hubList.UserSelectRow(0);
            hubList.UserPressButton(hubList.Buttons[ListControlStandardButton.Delete]);
            ExampleHost.Session.PressOk(command);

            var wheel = (WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;
            Assert.Equal(1, wheel.Input.Hub.Count);
            // The hub left keeps step 1, with its 25 mm default length.
            Assert.Equal(25, wheel.Input.Hub.InnerStepLengths.GetParameter(0, 1).Value);
        }

        [Fact]
        public void EditingAWheelKeepsItsRimsLcsOffset()
        {
            ExampleHost.Session.PressOk(Session.Start("Wheel"));
            var operation = Session.Document.GetObjects().OfType<ExternalOperation>().Single();
            ((WheelOperation)operation.ConstObject).Input.Rim.LCSOffsetsX.Parameters[0].Value = 7;

            ExampleHost.Session.PressOk(Session.Start("Wheel", operation));

            Assert.Equal(7, ((WheelOperation)operation.ConstObject).Input.Rim.LCSOffsetsX.Parameters[0].Value);
        }

        [Fact]
        public void AStepNameTheUserTypedIsSavedIntoTheStep()
        {
            ExampleHost.Session.PressOk(Session.Start("Wheel"));
            var wheel = (WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;
            var control = new WheelStepNameControl();
            control.TextChanged += control.NameControl_TextChanged;
            control.Text = "Bore";

            control.SaveWheelElementName(wheel.Input.Hub.InnerStepNames.Get(0, 0));

            Assert.Equal("Bore", wheel.Input.Hub.InnerStepNames.Get(0, 0).Name);
            Assert.True(wheel.Input.Hub.InnerStepNames.Get(0, 0).IsUserDefined);
        }
    }
}
