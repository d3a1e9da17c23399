using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class OverlapCoefficientDinIso
    {
        /// <summary>
        /// Рассчитывает осевое перекрытие.
        /// </summary>
        /// <param name="estimatedParameters">Оцениваемые параметры.</param>
        /// <param name="typeModelData">Тип модели.</param>
        /// <param name="chevron">Шеврон.</param>
        /// <returns>Формула расчета.</returns>
        public static double OverlapRatio(EstimatedParameters estimatedParameters, TypeModelData typeModelData, bool chevron)
        {
            // A chevron wheel counts each helix half separately, so only half of WorkDepth enters
            // the ratio.
            double b = typeModelData.WorkDepth;

            if (chevron == true)
            {
                b = typeModelData.WorkDepth / 2d;
            }

            // A zero TransversePitch gives infinity or NaN instead of throwing. The result is 0
            // for spur teeth because tan 0 is 0.
            return b * Math.Tan(estimatedParameters.RadToothLeaningAngle) / estimatedParameters.TransversePitch;
        }

        /// <summary>
        /// Рассчитывает коэффициент торцевого перекрытия.
        /// </summary>
        /// <param name="estimatedParameters">Оцениваемые параметры.</param>
        /// <param name="gearingBorders">Граница зубчатых колес.</param>
        /// <returns>Формула расчета.</returns>
        public static double TransverceContactRatio(EstimatedParameters estimatedParameters, GearingBorders gearingBorders)
        {
            // The ratio of the contact path length to the base transverse pitch.
            return Convert.ToDouble(gearingBorders.TotalGearingLength) / Convert.ToDouble(SpecialParameresByBasicDiamaterDinIso.CalculateTransversePitchB(estimatedParameters));
        }

        /// <summary>
        /// Рассчитывает коэффициент перекрытия.
        /// </summary>
        /// <param name="estimatedParameters">Оцениваемые параметры.</param>
        /// <param name="typeModelData">Тип модели данных.</param>
        /// <param name="gearingBorders">Зубчатая граница.</param>
        /// <param name="chevron">Шеврон.</param>
        /// <returns>Формула расчета.</returns>
        public static double TotalContactRatio(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
            GearingBorders gearingBorders, bool chevron)
        {
            // The total ratio is the overlap ratio plus the transverse ratio. The chevron flag
            // affects only the overlap part.
            return OverlapRatio(estimatedParameters, typeModelData, chevron) + TransverceContactRatio(estimatedParameters, gearingBorders);
        }
    }
}
