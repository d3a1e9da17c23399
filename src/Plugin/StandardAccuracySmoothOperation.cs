/*
 * Holds smooth-operation accuracy parameters as AccuracyDataPair values, plus a static method that
 * scales a base fzz0 value into fzz. Calculation_fzz gets epsilonBeta from
 * OverlapCoefficientGost.EpsilonBeta and weights it by a factor chosen from the accuracy grade. It
 * then picks one of three multipliers for parameter_fzz0 from the weighted value.
 */
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    internal class StandardAccuracySmoothOperation
    {
        /// <summary>
        /// The chevron flag is only passed on to the epsilonBeta calculation. The grade, the
        /// geometry and the flag affect the result only through which multiplier is chosen.
        /// </summary>
        public static double Calculation_fzz(int accuracyGrade, EstimatedParameters estimatedParameters, TypeModelData typeModelData, double parameter_fzz0, bool chevron)
        {
            var parameterEpsilonBeta = OverlapCoefficientGost.EpsilonBeta(estimatedParameters, typeModelData, chevron);
            // A NaN from the overlap calculation counts as zero. That gives a weighted value of
            // zero, which selects the 0.6 multiplier below.
            if (double.IsNaN(parameterEpsilonBeta))
            {
                parameterEpsilonBeta = 0;
            }

            // Grades 5 to 8 each have their own factor, and any other grade, including 0 or values
            // above 8, falls through to 0.85.
            double parameterEpsilonBetaV;
            if (accuracyGrade == 5)
            {
                parameterEpsilonBetaV = 0.72 * parameterEpsilonBeta;
            }
            else if (accuracyGrade == 6)
            {
                parameterEpsilonBetaV = 0.58 * parameterEpsilonBeta;
            }
            else if (accuracyGrade == 7)
            {
                parameterEpsilonBetaV = 0.46 * parameterEpsilonBeta;
            }
            else if (accuracyGrade == 8)
            {
                parameterEpsilonBetaV = 0.36 * parameterEpsilonBeta;
            }
            else
            {
                parameterEpsilonBetaV = 0.85 * parameterEpsilonBeta;
            }

            double parameter_fzz;
            // Each band includes its upper bound: up to 0.58 gives 0.6, above 0.58 up to 0.67
            // gives 0.4, and anything higher gives 0.3. Example: grade 7 with epsilonBeta 1.4
            // gives 0.644, so fzz is 0.4·fzz0.
            if (parameterEpsilonBetaV <= 0.58)
            {
                parameter_fzz = 0.6 * parameter_fzz0;
            }
            else if (parameterEpsilonBetaV > 0.58 && parameterEpsilonBetaV <= 0.67)
            {
                parameter_fzz = 0.4 * parameter_fzz0;
            }
            else
            {
                parameter_fzz = 0.3 * parameter_fzz0;
            }
            
            return parameter_fzz;
        }

        public AccuracyDataPair Parameter_fdashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fpb { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fpt { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_ff { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fDoubledashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzz0 { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzz { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzk { get; set; } = new AccuracyDataPair();
    }
}
