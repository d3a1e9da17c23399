/*
 * Solves a truncated cone and a chamfer triangle from whichever values are known. ConeGeometry
 * keeps two end diameters, a height and a half-angle in degrees. Each Calculate method stores the
 * values it is given and derives the missing one from tan(angle) = |D1 - D2| / (2 * Height). The
 * static helpers apply the same relation without an instance. ChamferGeometry gets the second leg
 * from one leg and an angle, or the angle from both legs, and every call overwrites the earlier
 * state.
 */
using System;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Shaft;


namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Consists of two coaxial circles radii r1 and r2 respectively
    /// also the Height in mm defines them.
    /// diameter is also defined by one diam and Height and Angle
    /// </summary>
    class ConeGeometry
    {

        internal double Diameter1 { get; private set; }
        internal double Diameter2 { get; private set; }
        internal double Height { get; private set; }
        internal double Angle { get; private set; }

        internal void CalculateByDiametersAndHeight(double diam1, double diam2, double height)
        {
            Diameter1 = diam1;
            Diameter2 = diam2;
            Height = height;

            // Both branches use the positive diameter difference, so Angle is never negative; D1 =
            // 20, D2 = 10, Height = 5 gives atan(10 / 10) = 45 degrees.
            if (Diameter1 >= Diameter2)
            {
                Angle = Math.Atan((Diameter1 - Diameter2) / (2 * Height));
            }
            else if (Diameter1 < Diameter2)
            {
                Angle = Math.Atan((Diameter2 - Diameter1) / (2 * Height));
            }
            Angle = Utils.RadiansToDegree(Angle);
        }

        internal void CalculateByDiameter1HeigthAndAngle(double diam, double height, double angleDeg, ConeSide coneSide)
        {
            Diameter1 = diam;
            Height = height;
            Angle = angleDeg;
            // Example: D1 = 10, Height = 5 and 45 degrees give tan = 1, so D2 = 20 on the Left
            // side and 0 on the Right.
            double angleRad = Utils.DegreeToRadians(angleDeg);
            // Left means D2 is larger than D1. Right means D2 is smaller by 2*h*tan(angle).
            if (coneSide == ConeSide.Left)
                Diameter2 = (2 * Height * Math.Tan(angleRad)) + Diameter1;
            else
                Diameter2 = Diameter1 - (2 * Height * Math.Tan(angleRad));
        }

        internal void CalculateByDiameter2HeigthAndAngle(double diam, double height, double angleDeg, ConeSide coneSide)
        {
            Diameter2 = diam;
            Height = height;
            Angle = angleDeg;
            double angleRad = Utils.DegreeToRadians(angleDeg);
            // This is the mirror of the D1 setter: Left makes D1 the smaller end.
            if (coneSide == ConeSide.Left)
                Diameter1 = Diameter2 - (2 * Height * Math.Tan(angleRad));
            else
                Diameter1 = (2 * Height * Math.Tan(angleRad)) + Diameter2;
        }

        internal void CalculateByDiametersAndAngle(double diam1, double diam2, double angleDeg)
        {
            Diameter1 = diam1;
            Diameter2 = diam2;
            Angle = angleDeg;
            double angleRad = Utils.DegreeToRadians(angleDeg);
            // Inverse of the angle formula: D1 = 20, D2 = 10 and 45 degrees give 10 / 2 = 5, and
            // Abs makes the order of the diameters irrelevant.
            Height = Math.Abs(Diameter1 - Diameter2) / (2 * Math.Tan(angleRad));
        }

        /// <summary>
        /// Dg = 2 * Height * Math.Tan(Utils.DegreeToRadians(Angle)) + Diameter;
        /// taperSize = 2 * Height * Math.Tan(Angle)
        /// </summary>
        /// <returns></returns>
        internal static double TaperDividerByAngle(double angleRad, double numerator)
        {
            // Expects radians; with the diameter difference as numerator it returns the height.
            return numerator / (2 * Math.Tan(angleRad));
        }

        internal static double AngleDegByTaperDivider(double taperFactor)
        {
            // taperFactor is the diameter difference over the height, so half of it is tan of the
            // half-angle; a factor of 2 gives 45 degrees.
            return Utils.RadiansToDegree(Math.Atan(taperFactor / 2));
        }

    }

    /// <summary>
    /// Геометрия фаски: угол, длина и катеты
    /// </summary>
    class ChamferGeometry
    {

        internal double Angle { get; private set; }
        internal double Length { get; private set; }
        internal double Offset1 { get; private set; }
        internal double Offset2 { get; private set; }
        /// <summary>
        /// True makes Offset1 the given length leg, false makes Offset2 the given leg.
        /// </summary>
        internal bool isVerticalLength = true;

        internal void OffsetRecalc(double length, double angle, bool isVertical)
        {
            Angle = angle;
            this.isVerticalLength = isVertical;
            // The angle argument is in radians here and only becomes degrees after the offsets are
            // set; length 2 at PI / 4 gives a second leg of 2.
            double offsetSide = length * Math.Tan(Angle);
            if (isVerticalLength)
            {
                Offset1 = length;
                Offset2 = offsetSide;
            }
            else
            {
                Offset2 = length;
                Offset1 = offsetSide;
            }
            Angle = Utils.RadiansToDegree(Angle);
        }



        internal void AngleRecalc(double offset1, double offset2, bool isVertical)
        {
            Offset1 = offset1;
            Offset2 = offset2;
            this.isVerticalLength = isVertical;
            double angle;
            if (isVerticalLength)
            {
                Length = offset1;
                // The angle is taken from the length leg: offsets 2 and 2 give atan(1) = 45
                // degrees, a zero divisor gives 90 degrees, and two zeros give NaN.
                angle = Offset2 / Offset1;
            }
            else
            {
                Length = offset2;
                angle = Offset1 / Offset2;
            }
            angle = Math.Atan(angle);
            angle = Utils.RadiansToDegree(angle);
            Angle = angle;
        }
    }
}
