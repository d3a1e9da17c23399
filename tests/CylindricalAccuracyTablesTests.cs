using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The GOST 1643-81 accuracy analysis of a cylindrical pair finds its norms in the tables
    /// shipped with the plug-in.
    /// </summary>
    public class CylindricalAccuracyTablesTests : PluginTest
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

        /// <summary>
        /// The pinion of a rack pair under GOST 10242 takes its common normal and roller dimension
        /// limits from its own norms (here entered by the user, in µm).
        /// </summary>
        [Fact]
        public void RackPinionTakesItsCommonNormalAndRollerLimitsFromTheRackNorms()
        {
            var (pair, _) = Gost1643Pair(7, PairingsTypeGost1643.B);
            var data = pair.Parameters;
            data.Type = GeneralUtils.Type.Rack;
            data.AccuracyAnalysisParameters.Standard = PrecisionAnalysisStandard.Gost10242;
            var norms = data.AccuracyAnalysisParameters.RackGost.ResultParameters;
            foreach (var (parameter, value) in new[] { (norms.ParameterEWmsi_Pinion, -51.0), (norms.ParameterTW_Pinion, 40.0),
                                                       (norms.ParameterEMs_Pinion, -60.0), (norms.ParameterTM_Pinion, 50.0) })
            {
                parameter.Value = value;
                parameter.UseValue = true;
            }
            var gearData = GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation());
            Assert.Same(ResultMessage.OK, gearData.ResultMessage);

            var table = new GostControlParameterDeviationsCalculation(data, gearData, new NominalOffsets()).Calculate().GostDevietionsForTable;

            Assert.Equal(-0.051, table.DimensionW.Pinion.BottomLimit, 9);
            Assert.Equal(-0.011, table.DimensionW.Pinion.UpperLimit, 9);
            Assert.Equal(-0.060, table.DimensionM.Pinion.BottomLimit, 9);
            Assert.Equal(-0.010, table.DimensionM.Pinion.UpperLimit, 9);
        }

        /// <summary>
        /// The middle of the common normal tolerance (E_Wms -51, T_W 40 µm: -0.031 mm) gives the
        /// shift whose common normal is that much shorter: Δx = ΔW / (2 m sin α), here from a zero
        /// nominal shift.
        /// </summary>
        [Fact]
        public void MiddleOfTheCommonNormalToleranceGivesTheShiftOfThatLength()
        {
            var (pair, _) = Gost1643Pair(7, PairingsTypeGost1643.B);
            var data = pair.Parameters;
            data.OffsetFirstObj.Set(0.0);
            data.OffsetSecondObj.Set(0.0);
            data.MiddleCalculationVariant = MiddleCalculstionVariant.MiddleGeneralNormal;
            data.ToleranceCalcType = CylindricalToleranceCalcType.Middle;
            var norms = data.AccuracyAnalysisParameters.Gost.ResultParameters;
            foreach (var (parameter, value) in new[] { (norms.ParameterEWmsi.Pinion, -51.0), (norms.ParameterTW.Pinion, 40.0) })
            {
                parameter.Value = value;
                parameter.UseValue = true;
            }
            var gearData = GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation());
            var nominal = StandardParametersGost.CalculateParam(data, gearData).NominalOffsets;

            var offsets = new GostControlParameterDeviationsCalculation(data, gearData, nominal).Calculate().MiddleToleranceRanges.Offset;

            Assert.Equal(-0.031 / (2 * 2 * System.Math.Sin(20 * System.Math.PI / 180)), offsets.Pinion, 6);
        }
    }
}
