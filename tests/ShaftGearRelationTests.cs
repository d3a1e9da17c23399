using System.Linq;
using TFlex.Gears.Plugin.Shaft;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// How a gear mounted on a shaft step is placed along the axis, by the relation between the
    /// shaft and the gear.
    /// </summary>
    public class ShaftGearRelationTests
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
    }
}
