using System;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Класс глобоидного варианта ГОСТа
    /// </summary>
    partial class StandardParameters
    {
        /// <summary>
        /// Класс свойств глобоидного варианта ГОСТа
        /// </summary>
        internal class GloboidGostParameters
        {
            /// <summary>
            /// Свойство хорды зуба червяка
            /// </summary>
            public double ChordWorm { get; set; }

            /// <summary>
            /// Свойство высоты до хорды зуба червяка
            /// </summary>
            public double HeightChordWorm { get; set; }

            /// <summary>
            /// Свойство хорды зуба колеса
            /// </summary>
            public double ChordWheel { get; set; }

            /// <summary>
            /// Свойство высоты до хорды зуба колеса
            /// </summary>
            public double HeightChordWheel { get; set; }

            /// <summary>
            /// Метод хорды зуба червяка
            /// </summary>
            /// <param name="referenceLeadAngle_gamma">Делительный угол подъема γ</param>
            /// <param name="referenceDiameterWheel">Делительный диаметр колеса d2</param>
            /// <param name="referenceAxialThreadThickness_smx1">Делительная осевая толщина витка s</param>
            /// <returns></returns>
            public static double ChordWormCalc(double referenceLeadAngle_gamma, double referenceDiameterWheel, double referenceAxialThreadThickness_smx1)
            {
                // The chord is d2·sin(s/d2)·cos γ. For example, d2 = 160, s = 6.283 and γ = 0 give
                // 6.2814.
                return referenceDiameterWheel * Math.Sin(referenceAxialThreadThickness_smx1 / referenceDiameterWheel) * Math.Cos(referenceLeadAngle_gamma);
            }

            /// <summary>
            /// Метод высоты до хорды зуба червяка
            /// </summary>
            /// <param name="referenceAddendumWorm">Высота головки витка червяка ha1</param>
            /// <param name="referenceDiameterWheel">Делительный диаметр колеса d2</param>
            /// <param name="referenceAxialThreadThickness_smx1">Делительная осевая толщина витка s</param>
            /// <returns></returns>
            public static double HeightChordWormCalc(double referenceAddendumWorm, double referenceDiameterWheel, double referenceAxialThreadThickness_smx1)
            {
                // The sagitta d2·sin²(s/(2·d2)) is subtracted from the addendum. For the same data
                // it is about 0.0617.
                return referenceAddendumWorm - referenceDiameterWheel * Math.Pow(Math.Sin(0.5 * referenceAxialThreadThickness_smx1 / referenceDiameterWheel), 2);
            }

            /// <summary>
            /// Метод нахождения хорды зуба колеса
            /// </summary>
            /// <param name="referenceLeadAngle_gamma">Делительный угол подъема γ</param>
            /// <param name="referenceDiameterWheel">Делительный диаметр колеса d2</param>
            /// <param name="referenceTransverseToothThickness_sm2">Делительная окружная толщина зуба sm2</param>
            /// <param name="delta_so">Уменьшение(увиличение)половины толшины зуба по делительной проямой для колес всех профилей(угол наклона 0)</param>
            /// <returns></returns>
            public static double ChordWheelCalc(double referenceLeadAngle_gamma, double referenceDiameterWheel, double referenceTransverseToothThickness_sm2, double delta_so)
            {
                // delta_so is subtracted twice because it is defined per half thickness. A value
                // of 0 leaves the plain chord.
                return (referenceDiameterWheel * Math.Sin(referenceTransverseToothThickness_sm2 / referenceDiameterWheel) - 2 * delta_so) * Math.Cos(referenceLeadAngle_gamma);
            }

            /// <summary>
            /// Метод нахождения высоты до хорды зуба колеса
            /// </summary>
            /// <param name="referenceAddendumWheel">Высота головки зуба колеса ha2</param>
            /// <param name="referenceDiameterWheel">Делительный диаметр колеса d2</param>
            /// <param name="referenceTransverseToothThickness_sm2">Делительная окружная толщина зуба sm2</param>
            /// <returns></returns>
            public static double HeightChordWheelCalc(double referenceAddendumWheel, double referenceDiameterWheel, double referenceTransverseToothThickness_sm2)
            {
                // The wheel height adds the sagitta, whereas the worm height subtracts it.
                return referenceAddendumWheel + referenceDiameterWheel * Math.Pow(Math.Sin(0.5 * referenceTransverseToothThickness_sm2 / referenceDiameterWheel), 2);
            }

            /// <summary>
            /// Метод коррекции смещения по хорде
            /// </summary>
            /// <param name="referenceLeadAngle_gamma">Делительный угол подъема</param>
            /// <param name="referenceDiameterWheel">Делительный диаметр колеса</param>
            /// <param name="gostToothDeviation">Отклонение толщины зуба колеса по ГОСТу</param>
            /// <returns></returns>
            public static double CorrectionDeviationValueByChord(double referenceLeadAngle_gamma, double referenceDiameterWheel, double gostToothDeviation)
            {
                // The asin argument must lie within [-1, 1], otherwise the result is NaN.
                return referenceDiameterWheel * Math.Asin(gostToothDeviation / (referenceDiameterWheel * Math.Cos(referenceLeadAngle_gamma)));
            }
        }
    }
}
