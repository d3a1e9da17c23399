using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта межосевого расстояния.
    /// </summary>
    internal class CenterDistanceDinIso
    {
        /// <summary>
        /// Вычисление межосевого расстояния.
        /// </summary>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="gearingAngle">Угол зацепления.</param>
        /// <param name="teethNumberPininon">Количество зубьев шестерни.</param>
        /// <param name="teethNumberGear">Количество зубьев колеса.</param>
        /// <returns>Межосевое расстояние.</returns>
        public static double TeethNumberModel(GeneralUtils.Type gearingType,
                                              EstimatedParameters estimatedParameters,
                                              double gearingAngle, double teethNumberPininon,
                                              double teethNumberGear)
        {
            double sign = 1;
            // Internal gearing subtracts the pinion working diameter.
            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                sign = 1;
            }
            else
            {
                sign = -1;
            }

            // a = (d_w2 ± d_w1)/2.
            return 0.5 * (WorkingDiameterDinIso.TeethNumberModel(estimatedParameters, gearingAngle, teethNumberGear) + sign
                * WorkingDiameterDinIso.TeethNumberModel(estimatedParameters, gearingAngle, teethNumberPininon));
        }

        /// <summary>
        /// Вычисление межосевого расстояния.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="typeModelData">Данные для типа модели.</param>
        /// <param name="offsetSecondObj">Смещение второго объекта.</param>
        /// <returns>Межосевое расстояние.</returns>
        public static double CenetrDistanceByRack(EstimatedParameters estimatedParameters,
                                                  TypeModelData typeModelData, double offsetSecondObj)
        {
            // Half the rack-wheel diameter with its offset, plus the rack distance, minus the
            // offset in millimetres.
            return 0.5 * (EstimatedDiametersDinIso.VDiameter(GeneralUtils.Type.Rack, estimatedParameters,
                Plugin.Constants.RackWheelTeethNumber, offsetSecondObj))
                   + typeModelData.RackCenterDistance - (offsetSecondObj * estimatedParameters.Module);
        }

        /// <summary>
        /// Вычисление межосевого расстояния.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="typeModelData">Данные для типа модели.</param>
        /// <param name="offsetSecondObj">Смещение второго объекта.</param>
        /// <returns>Межосевое расстояние.</returns>
        public static double RackCenetrDistance(EstimatedParameters estimatedParameters,
                                                TypeModelData typeModelData, double offsetSecondObj)
        {
            // Inverse of CenetrDistanceByRack: it recovers the rack distance from the total centre
            // distance.
            return typeModelData.CenterDistance - 0.5
                * EstimatedDiametersDinIso.VDiameter(GeneralUtils.Type.Rack, estimatedParameters,
                    Plugin.Constants.RackWheelTeethNumber, offsetSecondObj) + (offsetSecondObj * estimatedParameters.Module);
        }
    }
}
