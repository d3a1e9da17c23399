using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The GOST 1643-81 accuracy analysis of a cylindrical pair finds its norms in the tables
    /// shipped with the plug-in.
    /// </summary>
    public class CylindricalAccuracyTablesTests
    {
        // 20/40 teeth, m = 2 spur pair (d1 = 40, d2 = 80, a = 60) analysed to GOST 1643-81
        private static (GearPair Pair, GearData Data) Gost1643Pair(int grade, PairingsTypeGost1643 pairing)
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
            data.AccuracyAnalysisParameters.Standard = PrecisionAnalysisStandard.Gost1643_81;
            data.AccuracyAnalysisParameters.GostAccuracyGrade = grade;
            data.AccuracyAnalysisParameters.Gost.DifferentAccuracyGrade = false;
            data.AccuracyAnalysisParameters.Gost.PairingsType = pairing;

            var gearData = GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation());
            Assert.Same(ResultMessage.OK, gearData.ResultMessage);
            return (pair, gearData);
        }

        [Fact]
        public void Grade7PairOfModule2HasTheRadialRunoutToleranceOfTable6()
        {
            // m 1..3.5, d up to 125 mm, grade 7: F_r = 36 um for both wheels
            var (_, gearData) = Gost1643Pair(7, PairingsTypeGost1643.B);
            var fr = gearData.AccuracyAnalysisResults.Gost.Gost1643KinematicsNorm.ParameterFr;
            Assert.Equal(36, fr.Pinion.Value, 9);
            Assert.Equal(36, fr.Gear.Value, 9);
        }

        [Fact]
        public void PairingBGivesTheBacklashAndCentreDistanceDeviationOfClassV()
        {
            // pairing B -> class V: j_nmin = IT10 and f_a = IT10 / 2 of a = 60 mm (IT10 = 120 um)
            var (pair, gearData) = Gost1643Pair(7, PairingsTypeGost1643.B);
            Assert.Equal(CenterDistanceAccuracyClassGost1643.V, gearData.AccuracyAnalysisResults.Gost.CenterDistanceAccuracyClassGost1643);

            var deviations = new GostControlParameterDeviationsCalculation(pair.Parameters, gearData, new NominalOffsets()).Calculate();

            Assert.Equal(120, deviations.StandardAccuracyBacklash.Parameter_j_nmin.Value, 9);
            Assert.Equal(60, deviations.StandardAccuracyBacklash.Parameter_fa.Value, 9);
        }
    }
}
