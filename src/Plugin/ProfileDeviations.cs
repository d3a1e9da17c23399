using System;

namespace TFlex.Gears.Plugin
{
    internal class ProfileDeviations
    {
        /// <summary>
        /// Метод для вычисления параметра fHAlfa
        /// </summary>
        /// <param name="flankToleranceClass">Степень точности изготовления по нормам плавности передачи.</param>
        /// <param name="pitchDiameter">Диаметр начальной окружности.</param>
        /// <param name="module">Модуль.</param>
        public static double CalculateParameter_fHAlfaT(int flankToleranceClass, double pitchDiameter, double module)
        {
            // For example, with m = 2, d = 100 and grade 5: 0.8 + 0.1 + 4 = 4.9, which stays below
            // 5 and so is kept to one decimal as 4.9.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.4 * module + 0.001 * pitchDiameter + 4) * Math.Pow(Math.Sqrt(2), (flankToleranceClass - 5)));
        }

        /// <summary>
        /// Метод для вычисления ffaTlfa
        /// </summary>
        /// <param name="flankToleranceClass">Степень точности изготовления по нормам плавности передачи.</param>
        /// <param name="module">Модуль.</param>
        public static double CalculateParameter_ffAlfaT(int flankToleranceClass, double module)
        {
            // This depends only on the module and the grade, not on the diameter. For example, m =
            // 2 at grade 7 gives 6.1·2 = 12.2, which rounds to 12.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.55 * module + 5) * Math.Pow(Math.Sqrt(2), (flankToleranceClass - 5)));
        }

        /// <summary>
        /// Метод для вычисления FAlfa.
        /// </summary>
        public static double CalculateParameterFAlfaT(double parameter_fHAlfaT, double parameter_ffAlfaT)
        {
            // The inputs have already been rounded, so the root-sum-square is rounded a second
            // time. For example, √(4.9² + 6.1²) ≈ 7.82, which rounds to the nearest 0.5 and gives
            // 8.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(Math.Sqrt(Math.Pow(parameter_fHAlfaT, 2) + Math.Pow(parameter_ffAlfaT, 2)));
        }

        public AccuracyDataPair Parameter_fHAlfaT
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataObj Parameter_ffAlfaT
        {
            get;
            set;
        } = new AccuracyDataObj();

        public AccuracyDataPair ParameterFAlfaT
        {
            get;
            set;
        } = new AccuracyDataPair();
    }
}
