/*
 * Computes the pitch diameter of the pinion or the gear shifted by its profile offset. It picks
 * the pitch diameter and offset coefficient of the chosen wheel, multiplies the offset by the
 * module, and adds twice that amount, with the sign reversed for the gear of an internal pair.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта рабочего диаметра.
    /// </summary>
    internal class DiameterVCylinderDinIso
    {
        /// <summary>
        /// Вычисление рабочего диаметра.
        /// </summary>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="analysisType">Тип анализируемого объекта.</param>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="diameters">Диаметры.</param>
        /// <param name="typeModelData">Данные для типа модели.</param>
        /// <returns>Рабочий диаметр.</returns>
        public static double Calculate(GeneralUtils.Type gearingType, Plugin.AnalysisType analysisType,
                                       EstimatedParameters estimatedParameters,
                                       Diameters diameters, TypeModelData typeModelData)
        {
            // The sign is -1 only for the gear of an internal pair, so there a positive offset
            // makes the diameter smaller; every other case adds the offset.
            double sign = 1;
            if (gearingType == GeneralUtils.Type.Internal && analysisType == Plugin.AnalysisType.Gear)
            {
                sign = -1;
            }

            // For an analysis type that is neither pinion nor gear, both this value and the offset
            // stay zero, so the method returns 0.
            double pithDiameter = 0;
            if (analysisType == Plugin.AnalysisType.Pinion)
            {
                pithDiameter = diameters.PinionPitchDiameter;
            }
            else if (analysisType == Plugin.AnalysisType.Gear)
            {
                pithDiameter = diameters.GearPitchDiameter;
            }

            double offsetE = 0;
            if (analysisType == Plugin.AnalysisType.Pinion)
            {
                offsetE = typeModelData.OffsetFirstObj;
            }
            else if (analysisType == Plugin.AnalysisType.Gear)
            {
                offsetE = typeModelData.OffsetSecondObj;
            }

            // Example: pitch diameter 100, offset 0.5 and module 2 give 100 + 2·0.5·2 = 102 for a
            // pinion, and 98 for the gear of an internal pair.
            return pithDiameter + (sign * 2 * offsetE * estimatedParameters.Module);
        }
    }
}
