/*
 * Intersects the line y = tan(gearingAngle)·x + pinionWorkDiameter/2 with a circle of the given
 * diameter centred at (0, centerDistance). CalculateCircleLine chooses one of the two roots from
 * the gearing side, object and gearing type. CalculateLength measures how far that point lies from
 * the line's start at (0, pinion radius).
 */
using System;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{    //Точка пересечения окружности и прямой
    class IntersectioCircleLine
    {
        public static double CalculateLength(GeneralUtils.Type geringType, AnalysisType typeObject, GearingPoint garingSide, double gearingAngle, double centerDistance, double pinionWorkDiameter, double diameter)
        {
            // Distance from (0, pinionWorkDiameter/2) to the intersection. The intersection is
            // computed twice, once for each coordinate.
            double circleLineLength = Math.Sqrt(Math.Pow(IntersectioCircleLine.CalculateCircleLine(geringType, typeObject, garingSide, gearingAngle, centerDistance, pinionWorkDiameter, diameter)[0, 0], 2) + Math.Pow(IntersectioCircleLine.CalculateCircleLine(geringType, typeObject, garingSide, gearingAngle, centerDistance, pinionWorkDiameter, diameter)[0, 1] - pinionWorkDiameter / 2, 2));
            return circleLineLength;
        }
        public static double[,] CalculateCircleLine(GeneralUtils.Type geringType, AnalysisType typeObject, GearingPoint garingSide, double gearingAngle, double centerDistance, double pinionWorkDiameter, double diameter)
        {
            double pinionRadius = pinionWorkDiameter / 2;

            double[,] advenceGearRadiusLine = new double[1, 2];

            // These are the roots of (1+t²)x² + 2t(r1−a)x + (r1−a)² − d²/4 = 0. For t = 0, pinion
            // diameter 40, centre distance 50 and diameter 60, the root is 0, so both roots give
            // the tangent point (0, 20).
            double x1 = (Math.Sqrt((-4) * Math.Pow(centerDistance, 2) + 4 * centerDistance * pinionWorkDiameter + Math.Pow(diameter, 2) * Math.Pow((Math.Tan(gearingAngle)), 2) + Math.Pow(diameter, 2) - Math.Pow(pinionWorkDiameter, 2)) + 2 * centerDistance * Math.Tan(gearingAngle) - Math.Tan(gearingAngle) * pinionWorkDiameter) / (2 * (Math.Pow(Math.Tan(gearingAngle), 2) + 1));
            double x2 = -(Math.Sqrt((-4) * Math.Pow(centerDistance, 2) + 4 * centerDistance * pinionWorkDiameter + Math.Pow(diameter, 2) * Math.Pow(Math.Tan(gearingAngle), 2) + Math.Pow(diameter, 2) - Math.Pow(pinionWorkDiameter, 2)) - 2 * centerDistance * Math.Tan(gearingAngle) + Math.Tan(gearingAngle) * pinionWorkDiameter) / (2 * (Math.Pow(Math.Tan(gearingAngle), 2) + 1));

            // This is false only when a root is NaN, that is, when the line misses the circle. The
            // x value is then pushed to ±1e6.
            if ((x2 >= 0 || x2 < 0) && (x1 >= 0 || x1 < 0))
            {
                // For the pinion entrance the negative root is taken: x2 when x1 is not negative,
                // otherwise x1. The gear uses x2 for external and rack gearing and x1 for internal
                // gearing, on both sides. Any combination not listed leaves x at 0.
                if (garingSide == GearingPoint.Entrance && typeObject == AnalysisType.Pinion)
                {
                    if (x1 >= 0)
                    {
                        advenceGearRadiusLine[0, 0] = x2;//x
                    }
                    else
                    {
                        advenceGearRadiusLine[0, 0] = x1;//x
                    }
                }
                else if (garingSide == GearingPoint.Entrance && typeObject == AnalysisType.Gear)
                {
                    if (geringType == GeneralUtils.Type.External || geringType == GeneralUtils.Type.Rack)
                    {
                        advenceGearRadiusLine[0, 0] = x2;//x
                    }
                    else if (geringType == GeneralUtils.Type.Internal)
                    {
                        advenceGearRadiusLine[0, 0] = x1;//x
                    }
                }
                else if (garingSide == GearingPoint.Exit && typeObject == AnalysisType.Pinion)
                {
                    advenceGearRadiusLine[0, 0] = x1;//x
                }
                else if (garingSide == GearingPoint.Exit && typeObject == AnalysisType.Gear)
                {
                    if (geringType == GeneralUtils.Type.External || geringType == GeneralUtils.Type.Rack)
                    {
                        advenceGearRadiusLine[0, 0] = x2;//x
                    }
                    else if (geringType == GeneralUtils.Type.Internal)
                    {
                        advenceGearRadiusLine[0, 0] = x1;//x
                    }
                }
            }

            else
            {
                if (garingSide == GearingPoint.Entrance)
                {
                    advenceGearRadiusLine[0, 0] = -1e6;//x
                }
                else if (garingSide == GearingPoint.Exit)
                {
                    advenceGearRadiusLine[0, 0] = 1e6;//x
                }
            }

            // y always follows from the line equation, including for the ±1e6 fallback values.
            advenceGearRadiusLine[0, 1] = Math.Tan(gearingAngle) * advenceGearRadiusLine[0, 0] + pinionRadius;//y

            return advenceGearRadiusLine;
        }
    }
}
