/*
 * Computes tip and root diameters for one wheel of a pair from its pitch diameter, offset
 * coefficient, module and addendum or dedendum terms, and computes root diameters produced by a
 * rack or a cutter. Wherever the code checks for the gear of an internal pair, the offset and
 * height terms change sign, so those diameters move inward instead of outward.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта Наружных и внутренних диаметров.
    /// </summary>
    internal class ExternalInternalDiametersDinIso
    {
        /// <summary>
        /// Вычисление стандартных наружных диаметров.
        /// </summary>
        /// <param name="typeGaering">Тип зацепления.</param>
        /// <param name="analysisType">Тип анализируемого объекта.</param>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="diameter">Диаметры.</param>
        /// <param name="typeModelData">Данные для типа модели.</param>
        /// <param name="tipAlterationCoefficientK">Модификации головки.</param>
        /// <returns>Наружный диаметр.</returns>
        public static double StandardExternalDa(GeneralUtils.Type typeGaering,
                                                Plugin.AnalysisType analysisType,
                                                EstimatedParameters estimatedParameters,
                                                Diameters diameter, TypeModelData typeModelData,
                                                double tipAlterationCoefficientK)
        {
            // For an analysis type that is neither pinion nor gear, the pitch diameter and offset
            // stay 0 and only ±2(HaParameter + k·module) remains.
            double externalDiameter = 0;
            double pithDiametr = 0;
            double offsetE = 0;

            if (analysisType == Plugin.AnalysisType.Pinion)
            {
                pithDiametr = diameter.PinionPitchDiameter;
                offsetE = typeModelData.OffsetFirstObj;
            }
            else if (analysisType == Plugin.AnalysisType.Gear)
            {
                pithDiametr = diameter.GearPitchDiameter;
                offsetE = typeModelData.OffsetSecondObj;
            }

            // HaParameter is added as it is and not multiplied by the module, so it must already
            // be a length.
            if (typeGaering == GeneralUtils.Type.Internal && analysisType == Plugin.AnalysisType.Gear)
            {
                externalDiameter = pithDiametr - 2 * (offsetE * estimatedParameters.Module
                    + estimatedParameters.HaParameter
                    + tipAlterationCoefficientK
                    * estimatedParameters.Module);
            }
            else
            {
                // Example: pitch 100, offset 0.5, module 2, HaParameter 2 and k 0 give 100 + 2(1 +
                // 2) = 106; the gear of an internal pair gets 94.
                externalDiameter = pithDiametr + 2 * (offsetE * estimatedParameters.Module
                    + estimatedParameters.HaParameter
                    + tipAlterationCoefficientK
                    * estimatedParameters.Module);
            }

            return externalDiameter;
        }

        /// <summary>
        /// Вычисление стандартных внутренних диаметров.
        /// </summary>
        /// <param name="typeGaering">Тип зацепления.</param>
        /// <param name="analysisType">Тип анализируемого объекта.</param>
        /// <param name="pithDiametr">Делительный диаметр.</param>
        /// <param name="offset">Смещение.</param>
        /// <param name="normalModule">Нормальный модуль.</param>
        /// <param name="coefficienfHf">Коэффициент далительной ножки зуба.</param>
        /// <returns>Внутренний диаметр.</returns>
        public static double StandardInternalDf(GeneralUtils.Type typeGaering,
                                                Plugin.AnalysisType analysisType, double pithDiametr,
                                                double offset, double normalModule, double coefficienfHf)
        {
            double internalDiameter = 0;

            // The root lies outside the pitch circle only for the gear of an internal pair, so
            // there the dedendum term is added.
            if (typeGaering == GeneralUtils.Type.Internal && analysisType == Plugin.AnalysisType.Gear)
            {
                internalDiameter = pithDiametr + 2 * (coefficienfHf - offset * normalModule);
            }
            else
            {
                // Example: pitch 100, coefficienfHf 2.5, offset 0.5 and module 2 give 100 − 2(2.5
                // − 1) = 97; the gear of an internal pair gets 103.
                internalDiameter = pithDiametr - 2 * (coefficienfHf - offset * normalModule);
            }

            return internalDiameter;
        }

        /// <summary>
        /// Вычисление внутренних диаметров производящей рейки.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="pithDiameter">Делительный диаметр.</param>
        /// <param name="offsetE">Смещение.</param>
        /// <returns>Внутренний диаметр.</returns>
        public static double RackInternalDf(EstimatedParameters estimatedParameters,
                                            double pithDiameter, double offsetE)
        {
            double coefficienfHf = estimatedParameters.HfParameter;

            // No internal case is handled here, so the result always moves outward with the
            // offset. Example: pitch 100, offset 0.5, module 2 and HfParameter 2.5 give 100 + 2 −
            // 5 = 97.
            return pithDiameter + 2 * offsetE * estimatedParameters.Module - 2 * coefficienfHf;
        }

        /// <summary>
        /// Вычисление внутренних диаметров фрезы.
        /// </summary>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="analysisType">Тип анализируемого объекта.</param>
        /// <param name="cutterParameters">Параметры инструмента.</param>
        /// <returns>Внутренний диаметр.</returns>
        public static double CutterInternalDf(GeneralUtils.Type gearingType,
                                              Plugin.AnalysisType analysisType,
                                              CutterParameters cutterParameters)
        {
            // Stays 0 when the analysis type is neither pinion nor gear.
            double internalDiameter = 0;
            double sign = 1;

            if (gearingType == GeneralUtils.Type.Internal && analysisType == Plugin.AnalysisType.Gear)
            {
                sign = -1;
            }

            if (analysisType == Plugin.AnalysisType.Pinion)
            {
                // Twice the cutter centre distance minus the cutter tip diameter gives the
                // diameter that the cutter tip sweeps nearest the wheel axis.
                internalDiameter = 2 * cutterParameters.PinionCenterDistance - cutterParameters.PinionDa0;
            }
            else if (analysisType == Plugin.AnalysisType.Gear)
            {
                // With sign −1 for an internal gear this becomes 2·GearCenterDistance + GearDa0,
                // so the cutter tip circle is added instead of subtracted.
                internalDiameter = 2 * cutterParameters.GearCenterDistance - sign * cutterParameters.GearDa0;
            }

            return internalDiameter;
        }
    }
}
