using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс, для рассчёта линии контакта
    /// </summary>
    class ContactLine
    {
        /// <summary>
        /// Функция, рассчитывающая длину линии контакта
        /// </summary>
        /// <param name="estimatedParameters">Структура с необходимыми данными</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="radius">Радиус</param>
        /// <param name="width">Ширина</param>
        /// <returns>Длина линии контакта</returns>
        public static double CalculateDL(EstimatedParameters estimatedParameters, Diameters diameters, double radius, double width)
        {
            double DL;
            // A zero radius means there is no contact point, and the length is 0.
            if (radius != 0)
            {
                // The helix angle at radius r is atan(tan(beta)*r/rp), where rp is the pinion
                // pitch radius. Width divided by its cosine gives the length of the slanted
                // contact line.
                DL = width / Math.Cos(Math.Atan(2 * radius * Math.Tan(estimatedParameters.RadToothLeaningAngle) / diameters.PinionPitchDiameter));
            } else
            {
                DL = 0;
            }
            return DL;
        }
    }
}
