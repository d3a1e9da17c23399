using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта разницы между углом эвольвенты и трохоиды
    /// </summary>
    class AngleBetweenETRv
    {
        #region Методы

        /// <summary>
        /// Функция, рассчитывающая разницу между углом эвольвенты и трохоиды
        /// </summary>
        /// <param name="type">Тип исходной производящей поверхности</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="ptd">Структура с необходимыми данными</param>
        /// <param name="ped">Структура с необходимыми данными</param>
        /// <param name="typeObject">Объект расчёта</param>
        /// <param name="typeRotation">Тип вращения</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <returns>Значение разницы</returns>
        public static double CalculateDifference(GearManufacturingType type, Type gearingType, ThrohoidInputData ptd, EvolInputData ped,
            AnalysisType typeObject, TypeRotation typeRotation, double radiusVector)
        {
            double difference;

            // Если исходный контур на нормальном стандарте
            if (type == GearManufacturingType.AtStandard)
            {
                // Central difference with step h = 1e-6 is used to find the tangent slopes of the
                // involute and of the trochoid at radiusVector.
                double h = 1e-6;
                double[,] firstPointET = new double[1, 2];
                double[,] secondPointET = new double[1, 2];
                double[,] thirdPointET = new double[1, 2];
                double[,] firstPointRV = new double[1, 2];
                double[,] secondPointRV = new double[1, 2];
                double[,] thirdPointRV = new double[1, 2];

                // Both curves are sampled at the same rotation of pi/4 so that their slopes are
                // compared in one frame.
                firstPointET = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation, Math.PI / 4, radiusVector + h);
                secondPointET = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation, Math.PI / 4, radiusVector);
                thirdPointET = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation, Math.PI / 4, radiusVector - h);

                firstPointRV = Throhoid.Coordinates(type, ptd, gearingType, typeObject, typeRotation, Math.PI / 4, 0, radiusVector + h);
                secondPointRV = Throhoid.Coordinates(type, ptd, gearingType, typeObject, typeRotation, Math.PI / 4, 0, radiusVector);
                thirdPointRV = Throhoid.Coordinates(type, ptd, gearingType, typeObject, typeRotation, Math.PI / 4, 0, radiusVector - h);

                // Рассчитываем угловые коэффициенты
                double a1 = (firstPointET[0, 1] - thirdPointET[0, 1]) / (firstPointET[0, 0] - thirdPointET[0, 0]);
                // a2 and a4 are slopes of the radius line from the origin. phi is then the tangent
                // of the angle between each curve and its radius.
                double a2 = secondPointET[0, 1] / (secondPointET[0, 0]);
                double a3 = (firstPointRV[0, 1] - thirdPointRV[0, 1]) / (firstPointRV[0, 0] - thirdPointRV[0, 0]);
                double a4 = secondPointRV[0, 1] / (secondPointRV[0, 0]);

                // Рассчитываем угол между касательными
                double phi1 = (a1 - a2) / (1 + a1 * a2);
                // When a3*a4 = -1 the denominator is zero, and phi2 becomes infinite or NaN.
                double phi2 = (a3 - a4) / (1 + a3 * a4);

                // Рассчитываем разницу между углом эвольвенты и трохоиды
                difference = phi1 - phi2;
            }
            else // Если исходный контур в виде рейки или фрезы
            {
                double[,] throhoid = new double[1, 2];
                double[,] evolvent = new double[1, 2];

                if (type == GearManufacturingType.RoundedRack)
                {
                    throhoid = Throhoid.Coordinates(type, ptd, gearingType, typeObject, typeRotation, Math.PI / 4, 0, radiusVector);
                    // For a rack the trochoid point lies at rf rather than radiusVector, so the
                    // involute is evaluated at that actual radius to compare polar angles at the
                    // same radius.
                    double r = Math.Sqrt(Math.Pow(throhoid[0, 0], 2) + Math.Pow(throhoid[0, 1], 2));
                    evolvent = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation, Math.PI / 4, r);
                } else
                {
                    throhoid = Throhoid.Coordinates(type, ptd, gearingType, typeObject, typeRotation, Math.PI / 4, 0, radiusVector);
                    evolvent = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation, Math.PI / 4, radiusVector);
                }

                // Рассчитываем разницу между углом эвольвенты и трохоиды
                difference = Math.Atan(throhoid[0, 1] / throhoid[0, 0]) - Math.Atan(evolvent[0, 1] / evolvent[0, 0]);
            }
            return difference;
        }
        #endregion
    }
}
