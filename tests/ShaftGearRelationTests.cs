using System.Linq;
using TFlex.Gears.Plugin.Shaft;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// How a gear mounted on a shaft step is placed along the axis, by the relation between the
    /// shaft and the gear.
    /// </summary>
    public class ShaftGearRelationTests : PluginTest
    {
        [Fact]
        public void AShaftBoundToItsGearPlacesTheGearLcsFromTheStepStart()
        {
            var step = new ShaftGeometryInput(null).OuterShaftSteps.List.First();
            step.Body.StartCoordinate = 100;
            step.Modification.SelectedProxyType = ShaftStepModification.CylinderGear;
            step.Modification.RelationByBindingAlongAxis = ShaftGearRelations.BindShaftToGear;

            Assert.Equal(100, step.Modification.BindingLCSCoordinate(), 9);
        }

        [Fact]
        public void AGearBoundToTheStepCentreLeavesHalfTheFreeLengthOnEachSide()
        {
            var step = new ShaftGeometryInput(null).OuterShaftSteps.List.First();
            step.Modification.SelectedProxyType = ShaftStepModification.CylinderGear;
            step.Modification.RelationByBindingAlongAxis = ShaftGearRelations.BindGearToShaft;
            step.Modification.BindingOption = TFlex.Gears.Plugin.Machinery.BindingOptions.ToCenter;
            step.Modification.EntityLength.Set(30);
            step.Modification.GeometryBeginOffset.Set(5);

            // Step 100, gear 30 moved 5 off the centre: 35 + 5 before the gear and 35 - 5 after it.
            Assert.Equal(40, step.Modification.StartSideOffsetLength, 9);
            Assert.Equal(30, step.Modification.EndSideOffsetLength, 9);
        }
    }
}
