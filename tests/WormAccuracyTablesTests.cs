using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class WormAccuracyTablesTests : JobTest
    {
        /// <summary>
        /// The GOST 3675 accuracy of the job's pair (m = 4, a = 100): the calculation runs through
        /// the annex formula tables, and the guaranteed backlash of coupling C is the table's
        /// value for a over 80 up to 125 mm, 87 um, which then sets the worm's thickness deviation.
        /// </summary>
        [Fact]
        public void CylindricalPairTakesTheGuaranteedBacklashOfCouplingCFromTheTable()
        {
            var command = Session.Start("WormGearing", null);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = "40" }));
            ExampleHost.Session.PressOk(command);
            var pair = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<WormGearPair>().Single();
            pair.Input.AccuracyInput.Gost.CouplingAccuracy = CouplingAccuracyTypeGost3675.C;

            var data = new CalculatedWormGearData(pair, null).Recalculate(WormCalculationOptions.AccuracyGost, false);

            Assert.Equal(100, data.WormGearData.WormStandardGeometricalParameters.CentreDistance_a, 6);
            var accuracy = data.AccuracyGost;
            Assert.Equal(87, accuracy.Backlash.Parameter_jnmin.Value);
            Assert.True(accuracy.Backlash.Parameter_jnmin.IsByStandard);
            Assert.True(accuracy.Kinematics.ParameterFr.Value > 0);
            Assert.True(accuracy.Backlash.ParameterEss.Value > 1.06 * 87);
        }
    }
}
