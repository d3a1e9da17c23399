/*
 * Searches a trochoidal root fillet for its narrowest cross-section. It samples matching points on
 * the left and right flanks through Throhoid.Coordinates, stepping the fillet parameter from one
 * limit toward the other, and stops at the first step where the left-to-right distance stops
 * falling. That distance and the radius of the left point are returned in a new object; the object
 * the method is called on is left untouched.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта минимальной толщины.
    /// </summary>
    internal class MinimumThrohoidCalculation
    {
        /// <summary>
        /// Distance between the left and right fillet points where the search stopped; stays 0 if
        /// it never stopped.
        /// </summary>
        public double MinTranceverseSection { get; set; }

        /// <summary>
        /// Distance from the origin to the left-flank point at the stop; stays 0 if the search
        /// never stopped.
        /// </summary>
        public double CriticalRadius { get; set; }

        /// <summary>
        /// Вычисление координат точек профиля.
        /// </summary>
        /// <param name="type">Формирующий инструмент.</param>
        /// <param name="ptd">Ссылка на объект PrimaryThrohoidData.</param>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="topLimit">Верхний предел нижнего диапазона.</param>
        /// <param name="bottomLimit">Нижний предел нижнего диапазона.</param>
        /// <param name="rotationEllipseAngle">Угол поворота эллипса.</param>
        /// <returns>Минимальная толщина и критический радиус.</returns>
        public MinimumThrohoidCalculation CalculateMinimumThrohoid(Plugin.GearManufacturingType type, ThrohoidInputData ptd,
                                                                   GeneralUtils.Type gearingType,
                                                                   Plugin.AnalysisType typeObject,
                                                                   double topLimit, double bottomLimit,
                                                                   double rotationEllipseAngle)
        {
            MinimumThrohoidCalculation minimumThrohoidCalculation = new MinimumThrohoidCalculation();

            // Example: topLimit 50 and bottomLimit 40 give a step of 0.01. A topLimit below
            // bottomLimit makes the step negative and reverses the direction.
            int numberCalculationPoint = 1000;
            double deltaLimit = (topLimit - bottomLimit) / numberCalculationPoint;
            double[,] x1 = new double[1, numberCalculationPoint];
            double[,] y1 = new double[1, numberCalculationPoint];
            double[,] x2 = new double[1, numberCalculationPoint];
            double[,] y2 = new double[1, numberCalculationPoint];
            double deviation;

            // Only a rounded-rack tool shifts the sampled parameter, and only in the non-internal
            // branch; the internal gear branch ignores this deviation.
            if (typeObject == Plugin.AnalysisType.Pinion && type == Plugin.GearManufacturingType.RoundedRack)
            {
                deviation = ptd.RoundedRadius.Pinion;
            }
            else if (typeObject == Plugin.AnalysisType.Gear && type == Plugin.GearManufacturingType.RoundedRack)
            {
                deviation = ptd.RoundedRadius.Gear;
            }
            else
            {
                deviation = 0;
            }

            // Starting at 1 lets each pass compare index i with i − 1. Entries at index 0 are set
            // again on every pass with the same starting value.
            for (int i = 1; i < numberCalculationPoint; i++)
            {
                if (gearingType == GeneralUtils.Type.Internal && typeObject == Plugin.AnalysisType.Gear)
                {
                    // For the gear of an internal pair the parameter climbs from bottomLimit; in
                    // every other case it descends from topLimit.
                    x1[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Left, 0,
                    rotationEllipseAngle, bottomLimit)[0, 0];
                    x1[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Left, 0,
                    rotationEllipseAngle, bottomLimit + deltaLimit * i)[0, 0];

                    y1[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Left, 0,
                    rotationEllipseAngle, bottomLimit)[0, 1];
                    y1[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                        GeneralUtils.TypeRotation.Left, 0,
                        rotationEllipseAngle, bottomLimit + deltaLimit * i)[0, 1];

                    x2[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, bottomLimit)[0, 0];
                    x2[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, bottomLimit + deltaLimit * i)[0, 0];

                    y2[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, bottomLimit)[0, 1];
                    y2[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, bottomLimit + deltaLimit * i)[0, 1];
                }
                else
                {
                    x1[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Left, 0,
                    rotationEllipseAngle, topLimit + deviation)[0, 0];

                    x1[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Left, 0,
                    rotationEllipseAngle, topLimit - deltaLimit * i + deviation)[0, 0];

                    y1[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                        GeneralUtils.TypeRotation.Left, 0,
                        rotationEllipseAngle, topLimit + deviation)[0, 1];

                    y1[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Left, 0,
                    rotationEllipseAngle, topLimit - deltaLimit * i + deviation)[0, 1];

                    x2[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, topLimit + deviation)[0, 0];

                    x2[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, topLimit - deltaLimit * i + deviation)[0, 0];

                    y2[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, topLimit + deviation)[0, 1];

                    y2[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject,
                    GeneralUtils.TypeRotation.Right, 0,
                    rotationEllipseAngle, topLimit - deltaLimit * i + deviation)[0, 1];
                }
                // длина минимальной толщины
                double minimumLengthNext = Math.Sqrt(Math.Pow(x1[0, i] - x2[0, i], 2)
                    + Math.Pow(y1[0, i] - y2[0, i], 2));
                // Distance at the previous step; a rise or an equal value at step i means step i −
                // 1 was the narrowest so far.
                double minimumLengthD = Math.Sqrt(Math.Pow(x1[0, i - 1] - x2[0, i - 1], 2)
                + Math.Pow(y1[0, i - 1] - y2[0, i - 1], 2));

                // Written as a negation, so a NaN in either distance also stops the search.
                if (!(minimumLengthNext < minimumLengthD))
                {
                    // The values stored are those at step i, the first that is not narrower, and
                    // not those at step i − 1.
                    minimumThrohoidCalculation.MinTranceverseSection = minimumLengthNext;

                    minimumThrohoidCalculation.CriticalRadius = Math.Sqrt(Math.Pow(x1[0, i], 2)
                                + Math.Pow(y1[0, i], 2));
                    break;
                }
            }

            return minimumThrohoidCalculation;
        }
    }
}
