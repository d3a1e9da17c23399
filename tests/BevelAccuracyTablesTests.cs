using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Bevel;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The GOST 1758-81 accuracy norms the bevel gearing job computes for the command's default
    /// pair (z 25/38, m 3, common grade 7, mating C).
    /// </summary>
    public class BevelAccuracyTablesTests : PluginTest
    {
        [Fact]
        public void BevelGost1758_DefaultPairTakesBacklashAndContactFromTheStandard()
        {
            var pair = new BevelGearPair();
            pair.Parameters.AccuracyInput.AccuracyStandard = BevelAccuracyStandard.Gost1758;
            var data = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false);
            var p = data.BevelStandardGeometricalParameters;
            Assert.InRange(p.ConeDistance.MeanPitchConeDistance.Wheel, 50.0, 100.0);
            Assert.True(p.AnglesInDg.PitchAngle.Pinion > 25);

            var norms = BevelStandardAccuracyParameters.CalculateParam(pair, data);

            // Table 13: Rm over 50 up to 100 mm, pinion pitch angle over 25°, mating C -> jn min = 74 µm
            Assert.True(norms.Backlash.jnminParam.IsByStandard);
            Assert.Equal(74, norms.Backlash.jnminParam.Value);
            // Table 12, grade 7: contact patch at least 50 % of the tooth length and 55 % of its depth
            Assert.Equal(50, norms.Contact.MinContactDimensionByToothLength.Value);
            Assert.Equal(55, norms.Contact.MinContactDimensionByToothDepth.Value);
            // Where the tables give no value the annex 3 formulas give a positive tolerance
            Assert.InRange(norms.Kinematics.FrParam.Pinion.Value, 10.0, 200.0);
            Assert.InRange(norms.SmoothOperation.fptParam.Pinion.Value, 3.0, 60.0);
        }
    }
}
