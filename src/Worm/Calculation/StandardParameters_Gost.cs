using System;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Класс расчета варианта ГОСТа
    /// </summary>
    partial class StandardParameters
    {
        /// <summary>
        /// Класс свойств варианта ГОСТа
        /// </summary>
        internal class GostParameters
        {
            /// <summary>
            /// Свойство толщины по хорде
            /// </summary>
            public double ChordWorm { get; set; }

            /// <summary>
            /// Свойство высоты до хорды
            /// </summary>
            public double HeightChordWorm { get; set; }

            /// <summary>
            /// Свойство размера по роликам
            /// </summary>
            public double DimensionByRollWorm { get; set; }

            /// <summary>
            /// Свойство диаметра ролика
            /// </summary>
            public double RollDiameterWorm { get; set; }

            /// <summary>
            /// Метод высоты до хорды
            /// </summary>
            /// <param name="axialModule_m">Осевой модуль m</param>
            /// <param name="referenceLeadAngle_gamma">Делительный угол подъема γ</param>
            /// <param name="addendumCoefficient_star_ha1">Коэффициент высоты головки исходного производящего контура червяка ha1</param>
            /// <param name="chordThickness_sa1">Толщина зуба по хорде червяка sa1</param>
            /// <param name="wormReferenceDiameter_d1">Делительный диаметр червяка d1</param>
            /// <returns></returns>
            public static double HeightChordCalc(double axialModule_m, double referenceLeadAngle_gamma, double addendumCoefficient_star_ha1, double chordThickness_sa1, double wormReferenceDiameter_d1)
            {
                // h = ha*·m + 0.5·s·tan(0.5·asin(s·sin²γ / d1)). With γ = 0 the correction term
                // vanishes, so ha* = 1 and m = 4 give 4. The asin argument must stay within [-1,
                // 1], otherwise the result is NaN.
                return addendumCoefficient_star_ha1 * axialModule_m + 0.5 * chordThickness_sa1 * Math.Tan(0.5 * Math.Asin(chordThickness_sa1 * Math.Pow(Math.Sin(referenceLeadAngle_gamma), 2) / wormReferenceDiameter_d1));
            }

            /// <summary>
            /// Метод толщины по хорде
            /// </summary>
            /// <param name="axialModule_m">Осевой модуль m</param>
            /// <param name="referenceLeadAngle_gamma">Делительный угол подъема γ</param>
            /// <param name="thicknessCoeff_star_s">Толщина зуба червяка(коэфицент) s*</param>
            /// <returns></returns>
            public static double ChordCalc(double axialModule_m, double referenceLeadAngle_gamma, double thicknessCoeff_star_s)
            {
                // s = s*·m·cos γ. For example, 1.5708 · 4 · cos 0 = 6.283. A larger lead angle
                // shortens the normal chord.
                return thicknessCoeff_star_s * axialModule_m * Math.Cos(referenceLeadAngle_gamma);
            }

            /// <summary>
            /// Метод размера по роликам
            /// </summary>
            /// <param name="axialModule_m">Осевой модуль m</param>
            /// <param name="referenceLeadAngle_gamma">Делительный угол подъема γ</param>
            /// <param name="pressureAngleNormal_alfan">Нормальный угол профиля</param>
            /// <param name="wormReferenceDiameter_d1">Делительный диаметр червяка d1</param>
            /// <param name="axialPitch_p1">Осевой шаг p1</param>
            /// <param name="thicknessCoeff_star_s">Толщина зуба червяка(коэфицент) s*</param>
            /// <param name="rollDiameter_D">Диаметр ролика D</param>
            /// <returns></returns>
            public static double DimensionByRollCalc(double axialModule_m, double referenceLeadAngle_gamma, double pressureAngleNormal_alfan, double wormReferenceDiameter_d1, 
                                                     double axialPitch_p1, double thicknessCoeff_star_s, double rollDiameter_D)
            {
                // M = d1 − (p − s·m)·cos γ / tan α + D·(1/sin α + 1). With d1 = 40, p = 12.566,
                // s·m = 6.283, γ = 0, α = 20° and D = 7, this gives 40 − 17.26 + 27.47 = 50.21.
                // The thickness argument must already include π, as the caller supplies it.
                return wormReferenceDiameter_d1 - (axialPitch_p1 - thicknessCoeff_star_s * axialModule_m) * Math.Cos(referenceLeadAngle_gamma) / Math.Tan(pressureAngleNormal_alfan) + 
                                                                   rollDiameter_D * (1 / Math.Sin(pressureAngleNormal_alfan) + 1);
            }
        }
    }
}
