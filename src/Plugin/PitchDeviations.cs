using System;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// ISO 1328 pitch tolerance formulas. Every formula scales a base value by √2 to the power
    /// (grade − 5), so each step in grade multiplies the tolerance by about 1.414, and grade 5
    /// gives the base value itself.
    /// </summary>
    internal class PitchDeviations
    {
        /// <summary>
        /// Метод для вычисления параметра Fp.
        /// </summary>
        /// <param name="flankToleranceClass">Степень точности изготовления по нормам плавности передачи.</param>
        /// <param name="pitchDiameter">Диаметр начальной окружности.</param>
        /// <param name="module">Модуль.</param>
        public static double CalculateParameter_fpT(int flankToleranceClass, double pitchDiameter, double module)
        {
            // For example, with d = 100, m = 2 and grade 5: (0.01 + 0.8 + 5)·1 = 5.81, which
            // rounds to the nearest 0.5 and gives 6.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.0001 * pitchDiameter + 0.4 * module + 5) * Math.Pow(Math.Sqrt(2), (flankToleranceClass - 5)));
        }

        /// <summary>
        /// Метод для вычисления основного шага сопрягаемого колеса пары колес.
        /// </summary>
        /// <param name="parameter_fpT">Параметр Fp.</param>
        /// <param name="estimatedParameters">Рассчитываемые параметры.</param>
        public static double CalculateParameter_fpb(double parameter_fpT, EstimatedParameters estimatedParameters)
        {
            // The cosine is taken of estimatedParameters.TanPressureAngle, the same argument that
            // CalculateDeltaJF uses.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(parameter_fpT * Math.Cos(estimatedParameters.TanPressureAngle));
        }

        /// <summary>
        /// Метод для вычисления допуска на накопленную ошибку шага колеса.
        /// </summary>
        /// <param name="flankToleranceClass">Степень точности изготовления по нормам плавности передачи.</param>
        /// <param name="pitchDiameter">Диаметр начальной окружности.</param>
        /// <param name="module">Модуль.</param>
        public static double CalculateParameterFpT(int flankToleranceClass, double pitchDiameter, double module)
        {
            // For example, with d = 100, m = 2 and grade 5: 0.2 + 5.5 + 1.4 + 12 = 19.1, which
            // rounds to 19.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.002 * pitchDiameter + 0.55 * Math.Sqrt(pitchDiameter) + 0.7 * module + 12) * Math.Pow(Math.Sqrt(2), (flankToleranceClass - 5)));
        }

        /// <summary>
        /// Метод для вычисления допуска на накопленную ошибку шага зубчатого колеса по k шагам.
        /// </summary>
        /// <param name="flankToleranceClass">Степень точности изготовления по нормам плавности передачи.</param>
        /// <param name="parameter_fpT">Параметр fp.</param>
        /// <param name="pitchDiameter">Диаметр начальной окружности.</param>
        /// <param name="module">Модуль.</param>
        /// <param name="teethNumber">Число зубьев колеса.</param>
        public static double CalculateParameterFpkT(int flankToleranceClass, double parameter_fpT, double pitchDiameter, double module, double teethNumber)
        {
            // k is teeth/8 rounded to the nearest whole number with banker's rounding. For
            // example, 12 teeth give 1.5, which rounds to 2, and 20 teeth give 2.5, which also
            // rounds to 2. With fewer than 4 teeth k becomes 0 and only fpT remains. Callers use
            // this only from 12 teeth upward.
            double k = Math.Round(teethNumber / 8);
            // For example, with fpT = 6, z = 16 (so k = 2), d = 100, m = 2 and grade 5: 6 +
            // 0.5·(0.1 + 5.5 + 0.6 + 7) = 12.6, which rounds to 13.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(parameter_fpT + 4 * k / teethNumber * (0.001 * pitchDiameter + 0.55 * Math.Sqrt(pitchDiameter) + 0.3 * module + 7) * Math.Pow(Math.Sqrt(2), (flankToleranceClass - 5)));
        }

        public AccuracyDataPair Parameter_fpT
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair Parameter_fpb
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair ParameterFpT
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair ParameterFpkT
        {
            get;
            set;
        } = new AccuracyDataPair();
    }
}
