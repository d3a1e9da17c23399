/*
 * Finds the radius at which AngleBetweenETRv.CalculateDifference reaches zero, where the involute
 * and trochoid angles of the selected pinion or gear flank agree. It first sets a search range
 * [min, max] from the base, root, tip and rounding radii. It then picks a starting pair of radii
 * with one difference-quotient step from inside the range, and refines it with a secant iteration.
 * Every stage calls CalculateDifference with the same fixed arguments and varies only the radius.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class CalculateTEIntersection
    {
        //---------------------------------------------

        /// <summary>
        /// Функция для расчета радиуса пересения дуги, описанной центром радиуса
        /// закругления и дуги, описанной колесом эпициклоиды
        /// </summary>
        /// <param name="type">Тип исходной производящей поверхности</param>
        /// <param name="ptd">Структура с необходимыми данными</param>
        /// <param name="ped">Структура с необходимыми данными</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="typeObject">Тип объекта</param>
        /// <param name="typeRotation">Тип вращения</param>
        /// <returns>Значение</returns>
        public static double Radius(GearManufacturingType type, ThrohoidInputData ptd, EvolInputData ped, Type gearingType, AnalysisType typeObject, TypeRotation typeRotation)
        {
            // Sizes the iterate buffer m and bounds the secant loop: indices 0 and 1 come from the
            // start step, and the secant loop fills indices 2 through xi - 2 (998).
            int xi = 1_000; // количество итераций
            double tolerance;
            // AtStandard accepts an absolute difference below 1e-9; the rack and cutter cases
            // demand 1e-15, which is near double precision, so they may run until the loop or
            // restart limit stops them.
            switch (type)
            {
                case GearManufacturingType.AtStandard:
                    tolerance = 1e-9;
                    break;
                case GearManufacturingType.RoundedRack:
                    tolerance = 1e-15;
                    break;
                default:
                    tolerance = 1e-15;
                    break;
            }
            double fr, newr0, min, max;
            double[] m = new double[xi];
            double I = 0;
            double d = 1;
            double k = 1;
            // определяем ограничения для max и min
            if (type == GearManufacturingType.AtStandard)
            {
                // For the AtStandard profile, min is the larger of the base and root radii and the
                // range spans one rounding radius above it; e.g. base diameter 40 and root
                // diameter 38 give min 20, and a rounding radius of 0.5 gives max 20.5.
                if (typeObject == AnalysisType.Pinion && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Pinion / 2.0 >= ptd.Df.Pinion / 2.0)
                {
                    min = ped.BasicDiameter.Pinion / 2.0;
                    max = min + ptd.RoundedRadius.Pinion;
                }
                else if (typeObject == AnalysisType.Pinion && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Pinion / 2.0 < ptd.Df.Pinion / 2.0)
                {
                    min = ptd.Df.Pinion / 2.0;
                    max = min + ptd.RoundedRadius.Pinion;
                }
                else if (typeObject == AnalysisType.Gear && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Gear / 2.0 >= ptd.Df.Gear / 2.0)
                {
                    min = ped.BasicDiameter.Gear / 2.0;
                    max = min + ptd.RoundedRadius.Gear;
                }
                else if (typeObject == AnalysisType.Gear && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Gear / 2.0 < ptd.Df.Gear / 2.0)
                {
                    min = ptd.Df.Gear / 2.0;
                    max = min + ptd.RoundedRadius.Gear;
                }
                else if (typeObject == AnalysisType.Gear && gearingType == Type.Internal)
                {
                    // For an internal gear the range lies inside the root circle: max is the root
                    // radius and min is one rounding radius less.
                    max = ptd.Df.Gear / 2.0;
                    min = max - ptd.RoundedRadius.Gear;
                } else {
                    // Every remaining combination, such as a pinion with Internal gearing, takes
                    // the gear values of the internal case.
                    max = ptd.Df.Gear / 2.0;
                    min = max - ptd.RoundedRadius.Gear;
                }
            } else { // На НС фреза или рейка
                // kR raises the lower bound by the rounding radius only for RoundedRack; for other
                // cutters it stays 0, so min is simply the larger of the base and root radii.
                double kRPinion = 0;
                double kRGear = 0;
                if (type == GearManufacturingType.RoundedRack)
                {
                    kRPinion = ptd.RoundedRadius.Pinion;
                    kRGear = ptd.RoundedRadius.Gear;
                }

                // Here the range runs up to the tip radius Da/2; e.g. a base radius of 20 against
                // a root radius of 19 plus kR 0.5 gives min 20.
                if (typeObject == AnalysisType.Pinion && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Pinion / 2.0 >= ptd.Df.Pinion / 2.0 + kRPinion)
                {
                    min = ped.BasicDiameter.Pinion / 2.0;
                    max = ped.Da.Pinion / 2.0;
                }
                else if (typeObject == AnalysisType.Pinion && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Pinion / 2.0 < ptd.Df.Pinion / 2.0 + kRPinion)
                {
                    min = ptd.Df.Pinion / 2.0 + kRPinion;
                    max = ped.Da.Pinion / 2.0;
                }
                else if (typeObject == AnalysisType.Gear && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Gear / 2.0 >= ptd.Df.Gear / 2.0 + kRGear)
                {
                    min = ped.BasicDiameter.Gear / 2.0;
                    max = ped.Da.Gear / 2.0;
                }
                else if (typeObject == AnalysisType.Gear && (gearingType == Type.External || gearingType == Type.Rack)
                    && ped.BasicDiameter.Gear / 2.0 < ptd.Df.Gear / 2.0 + kRGear)
                {
                    min = ptd.Df.Gear / 2.0 + kRGear;
                    max = ped.Da.Gear / 2.0;
                }
                else if (typeObject == AnalysisType.Gear && gearingType == Type.Internal)
                {
                    // For an internal gear the range runs from the tip radius outward to the root
                    // radius.
                    min = ped.Da.Gear / 2.0;
                    max = ptd.Df.Gear / 2.0;
                } else {
                    min = ped.Da.Gear / 2.0;
                    max = ptd.Df.Gear / 2.0;
                }
            }

            // Если производим расчёт для внутреннего зацепления колеса
            if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)
            {
                // Internal gear: the first guess is the middle of the range, measured down from
                // max, and each rejected try moves the guess nearer to max.
                for (int n = 1; n <= 10; n++)
                {
                    // Первое приближение
                    newr0 = max - System.Math.Abs(max - min) / (2 * k);
                    // The difference step scales with the current offset; e.g. a span of 2 gives
                    // 0.02 at k = 1 and 0.005 at k = 4.
                    double tolerance2 = System.Math.Abs(min - max) / (100 * k);
                    // fr is f(newr0) minus f(newr0 + step), divided by the step; m[1] is then
                    // derived from m[0] and fr as written, and m[0] and m[1] seed the secant loop.
                    fr = (AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, newr0)
                        - AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, newr0 + tolerance2)) / (tolerance2);
                    m[0] = newr0; // метод ньютона
                    m[1] = m[0] - AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, m[0]) / fr;
                    // A non-positive second radius rejects the start and sets k = 4n, so the next
                    // guess sits an eighth of the span from the bound, then a sixteenth; if all
                    // ten tries fail, the last m[0] and m[1] are still used.
                    if (m[1] > 0) { break; } else { k = n * 4; }
                }
            } else
            {
                // Every other case mirrors this upward from min; e.g. min 20 and max 22 give a
                // first guess of 21 and, after one rejection, 20.25.
                for (int n = 1; n <= 10; n++)
                {
                    // Первое приближение
                    newr0 = min + System.Math.Abs(max - min) / (2 * k);
                    double tolerance2 = System.Math.Abs(min - max) / (100 * k);
                    fr = (AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, newr0)
                        - AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, newr0 + tolerance2)) / (tolerance2);
                    m[0] = newr0; // метод ньютона
                    m[1] = m[0] - AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, m[0]) / fr;
                    if (m[1] > 0) { break; } else { k = n * 4; }
                }
            }

            // iCount counts restarts after a NaN difference, which allows at most 29 restarts.
            int iCount = 1;
            for (int count = 2; count <= xi - 2; count++)
            {
                // Secant step: the new radius is where the line through the last two (radius,
                // difference) points crosses zero; equal differences at both points divide by zero
                // and give an infinite or NaN radius.
                m[count] = m[count - 1] -
                    AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, m[count - 1]) *
                    ((m[count - 1] - m[count - 2]) / (AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, m[count - 1]) -
                    AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, m[count - 2])));

                d = System.Math.Abs(AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, ped, typeObject, typeRotation, m[count]));
                I = m[count];

                if (iCount < 30)
                {
                    // d >= 0 is false only when d is NaN, so this test separates numeric results
                    // from undefined ones.
                    if (d >= 0)
                    {
                        // Converged: the radius is accepted as soon as the absolute difference
                        // falls below the tolerance chosen above.
                        if (d < tolerance)
                        {
                            I = m[count];
                            break;
                        }
                    } else
                    {
                        // On NaN the iterate is replaced by a fresh point inside the range, a
                        // third of the span from the starting bound on the first restart, then a
                        // sixth, a ninth and so on; m[count - 1] stays as the other secant point.
                        if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)
                        {
                            m[count] = max - System.Math.Abs(min - max) /
                            (iCount * 3);
                        } else
                        {
                            m[count] = min + System.Math.Abs(min - max) /
                            (iCount * 3);
                        }
                        iCount++;
                    }
                } else
                {
                    I = m[count - 1];
                }
            }

            return I;
        }

        //---------------------------------------------
    }
}
