using System;

namespace TFlex.Gears.Plugin
{
    internal class HelixDeviations
    {
        /// <summary>
        /// Метод для вычисления параметра Fß(H)t
        /// </summary>
        /// <param name="flankToleranceClass">Степень точности изготовления по нормам плавности передачи.</param>
        /// <param name="pitchDiameter">Диаметр начальной окружности.</param>
        /// <param name="workDepth">Рабочая глубина зуба шестерни/ШС.</param>
        public static double CalculateParameter_fHBetaT(int flankToleranceClass, double pitchDiameter, double workDepth)
        {
            // The work depth enters as its square root. A negative depth or diameter gives NaN,
            // and Math.Round passes NaN through unchanged.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.05 * Math.Sqrt(pitchDiameter) + 0.35 * Math.Sqrt(workDepth) + 4) * Math.Pow(Math.Sqrt(2), (flankToleranceClass - 5)));
        }

        /// <summary>
        /// Метод для вычисления параметра fß(f)t
        /// </summary>
        /// <param name="flankToleranceClass">Степень точности изготовления по нормам плавности передачи.</param>
        /// <param name="pitchDiameter">Диаметр начальной окружности.</param>
        /// <param name="workDepth">Рабочая глубина зуба шестерни/ШС.</param>
        public static double CalculateParameter_ffBetaT(int flankToleranceClass, double pitchDiameter, double workDepth)
        {
            // For example, with d = 100, work depth 25 and grade 5: 0.7 + 2.25 + 4 = 6.95, which
            // rounds to 7.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.07 * Math.Sqrt(pitchDiameter) + 0.45 * Math.Sqrt(workDepth) + 4) * Math.Pow(Math.Sqrt(2), (flankToleranceClass - 5)));
        }

        /// <summary>
        /// Метод для вычисления параметра FßT
        /// </summary>
        /// <param name="parameter_fHBetaT">Параметр fHβt </param>
        /// <param name="parameter_ffBetaT">Параметр ffβt</param>
        public static double CalculateParameterFBetaT(double parameter_fHBetaT, double parameter_ffBetaT)
        {
            // The total helix tolerance is the root-sum-square of the two already-rounded parts,
            // rounded once more.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(Math.Sqrt(Math.Pow(parameter_fHBetaT, 2) + Math.Pow(parameter_ffBetaT, 2)));
        }

        public AccuracyDataPair Parameter_fHBetaT
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair Parameter_fHBetaT6
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair Parameter_ffBetaT
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair ParameterFBetaT
        {
            get;
            set;
        } = new AccuracyDataPair();
    }
}
