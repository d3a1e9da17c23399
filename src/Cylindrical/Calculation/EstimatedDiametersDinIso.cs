using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта расчётных диаметров.
    /// </summary>
    internal class EstimatedDiametersDinIso
    {
        /// <summary>
        /// Вычисление делительного диаметра.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="teethNumber">Общее количество зубьев</param>
        /// <returns>Делительный диаметр.</returns>
        public static double ReferenceDiameter(EstimatedParameters estimatedParameters,
                                               double teethNumber)
        {
            // Abs lets internal gears pass a negative tooth count. Example: z = 20, m = 2, beta =
            // 0 gives 40.
            return Math.Abs(teethNumber) * estimatedParameters.Module
                / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }

        /// <summary>
        /// Вычисление основного диаметра.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="teethNumber">Общее количество зубьев</param>
        /// <returns>Основной диаметр.</returns>
        public static double BasicDiameter(EstimatedParameters estimatedParameters,
                                           double teethNumber)
        {
            // TanPressureAngle is used as an angle in radians despite its name: d_b =
            // d*cos(alpha).
            return ReferenceDiameter(estimatedParameters, teethNumber)
                * Math.Cos(estimatedParameters.TanPressureAngle);
        }

        /// <summary>
        /// Вычисление рабочего диаметра.
        /// </summary>
        /// <param name="typeGaering">Тип зацепления.</param>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="teethNumber">Общее количество зубьев</param>
        /// <param name="offset">Смещение.</param>
        /// <returns>Рабочий диаметр.</returns>
        public static double VDiameter(GeneralUtils.Type typeGaering, EstimatedParameters estimatedParameters,
                                       double teethNumber, double offset)
        {
            double sign = 1;
            // For internal gearing the offset reduces the diameter instead of enlarging it.
            if (typeGaering == GeneralUtils.Type.Internal)
            {
                sign = -1;
            }

            return ReferenceDiameter(estimatedParameters, teethNumber)
                + (sign * 2 * offset * estimatedParameters.Module);
        }
    }
}
