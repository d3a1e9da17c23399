/*
 * Turns an Fbeta value into FkE by multiplying it by a factor chosen from epsilonBeta in four
 * bands.
 */
namespace TFlex.Gears.Plugin
{
    internal class StrengthCalculationAccuracyParam
    {
        /// <summary>
        /// Each band includes its upper bound: up to 0.2 keeps Fbeta, up to 0.4 multiplies it by
        /// 1.3, up to 0.6 by 1.5, and anything higher by 1.7. Example: epsilonBeta 0.5 with Fbeta
        /// 20 gives 30. A NaN epsilonBeta fails every test and gets 1.7.
        /// </summary>
        public static double ParameterFkE(double epsilonBeta, double parameterFbeta)
        {
            double parameterFkE;
            if (epsilonBeta <= 0.2)
            {
                parameterFkE = parameterFbeta;
            }
            else if (epsilonBeta <= 0.4 && epsilonBeta > 0.2)
            {
                parameterFkE = 1.3 * parameterFbeta;
            }
            else if (epsilonBeta <= 0.6 && epsilonBeta > 0.4)
            {
                parameterFkE = 1.5 * parameterFbeta;
            }
            else
            {
                parameterFkE = 1.7 * parameterFbeta;
            }
            return parameterFkE;
        }
    }
}
