using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The accuracy analyses of a cylindrical pair read their tolerances from the DIN and ISO
    /// tables: a 20/40 spur pair of module 2 (d1 = 40, d2 = 80, a = 60).
    /// </summary>
    public class DinIsoAccuracyTablesTests : PluginTest
    {
        private static GearData Calculate(System.Action<DialogData> setUp, CalculationOption option)
        {
            var pair = new GearPair();
            pair.Parameters.SetFromSettings(Settings.Instance);
            var data = pair.Parameters;
            data.Model = Plugin.Model.NumberGearTeeth;
            data.ShiftModel = ShiftModel.Defined;
            data.PinionTeethNumber.Set(20);
            data.GearTeethNumber.Set(40);
            data.Module.Set(2);
            data.ToothLeaningAngle.Value = 0;
            data.OffsetFirstObj.Set(0);
            data.OffsetSecondObj.Set(0);
            setUp(data);
            var result = GeometryCalculation.Calculate(pair, new CalculationOptions { Current = option }, new OffsetOptimisation());
            Assert.Same(ResultMessage.OK, result.ResultMessage);
            return result;
        }

        [Fact]
        public void DinCentreDistanceAllowancesAreHalfTheIsoToleranceOfTheChosenJsField()
        {
            // DIN 3964: Aae = +IT/2, Aai = -IT/2 of the ISO 286 field js for the centre distance;
            // js6 over 50 up to 80 mm: IT6 = 19 um
            var din = Calculate(d => d.AccuracyAnalysisParameters.Din.Js = 6, CalculationOption.ForceAccuracyDinAnalysis)
                .AccuracyAnalysisResults.Din.Din3964Data;

            Assert.Equal(9.5, din.ParameterAae, 9);
            Assert.Equal(-9.5, din.ParameterAai, 9);
        }

        [Fact]
        public void IsoRadialTolerancesFollowIso1328Part2ForTheGrade()
        {
            // ISO 1328-2, grade 7: Fr (Annex B) and F"i, f"i (Annex A) from the grade 5 formulas at the
            // geometric means of the ranges, times 2, rounded to whole micrometres
            var radial = Calculate(d => d.AccuracyAnalysisParameters.IsoAccuracyGrade = 7, CalculationOption.ForceAccuracyIsoAnalysis)
                .AccuracyAnalysisResults.Iso.ISO1328RadialDeviations;

            Assert.Equal(23, radial.ParameterFr.Pinion.Value, 9);          // d 20-50, mn 0.5-2
            Assert.Equal(29, radial.ParameterFr.Gear.Value, 9);            // d 50-125, mn 0.5-2
            Assert.Equal(43, radial.ParameterFdoubleDashi.Gear.Value, 9);  // d 50-125, mn 1.5-2.5
            Assert.Equal(13, radial.Parameter_fDoubledashi.Gear.Value, 9);
        }
    }
}
