/*
 * Turns 2D profile points into 3D path points in the XZ plane (y = 0), optionally rotated about Y.
 * It also derives helper points for arcs and for the root circle. The instance part holds the
 * resulting pinion and gear contours, body elements and positioning parameters for the 3D build.
 */
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class GeometricOutParametrs3D
    {
        public static Point3D MapPoint3D(double[,] calcPoint)
        {
            // The profile's x goes to X and its y goes to Z, so the profile lies in the XZ plane.
            return new Point3D(calcPoint[0, 0], 0, calcPoint[0, 1]);
        }
        public static PipePathPoint ContourPoint(double[,] calcPoint, double rotationAngle)
        {
            // Rotation is skipped for angles below 1e-10 in magnitude, and the point is copied
            // directly.
            if (Math.Abs(rotationAngle) >= 1e-10)
            {
                Point3D arcPart = WheelTransverseProfilesParam.RotationAroundY(MapPoint3D(calcPoint), rotationAngle);
                return new PipePathPoint(arcPart.X, arcPart.Y, arcPart.Z);
            }
            return new PipePathPoint(calcPoint[0, 0], 0, calcPoint[0, 1]);
        }
        public static PipePathPoint ArcCenterPoint(PipePathPoint point1, PipePathPoint point2)
        {
            // mod1 is half the chord between the two points, and mod is the distance of point2
            // from the origin. The centre is put on Z at mod/cos(asin(mod1/mod)). For example,
            // (0,0,10) and (6,0,8) give a half chord of 3.162, mod 10 and a centre at Z ≈ 10.54.
            // mod is stored as the rounding value.
            double mod1 = 0.5 * Math.Sqrt(Math.Pow(point2.X - point1.X, 2) + Math.Pow(point2.Y - point1.Y, 2) + Math.Pow(point2.Z - point1.Z, 2));
            double mod = Math.Sqrt(Math.Pow(point2.X, 2) + Math.Pow(point2.Y, 2) + Math.Pow(point2.Z, 2));
            double angle = Math.Asin(mod1 / mod);
            double radius = mod / Math.Cos(angle);
            PipePathPoint centerPoint = new PipePathPoint(0, 0, radius)
            {
                Rounding = mod
            };
            return centerPoint;
        }
        public static PipePathPoint TrochoidToPoint(PipePathPoint topEvolPoint, PipePathPoint bottomEvoPoint, double diametrDf)
        {
            // Slope and intercept of the line through the two flank points in the XZ plane. Equal
            // X values make the slope infinite.
            double angle = (topEvolPoint.Z - bottomEvoPoint.Z) / (topEvolPoint.X - bottomEvoPoint.X);
            double formula = topEvolPoint.Z - angle * topEvolPoint.X;
            // Solves that line for Z = diametrDf/2. For top (2,0,10), bottom (1,0,8) and diametrDf
            // 12, the slope is 2, the intercept is 6, and the point is (0, 0, 6).
            PipePathPoint trochoidPoint = new PipePathPoint((0.5 * diametrDf - formula) / angle, 0, 0.5 * diametrDf);
            return trochoidPoint;
        }
        /// <summary>
        /// Контур шестерни
        /// </summary>
        public List<PipePathSegment> PinionToothContour { get; set; } = new List<PipePathSegment>();
        /// <summary>
        /// Контур колеса
        /// </summary>
        public List<PipePathSegment> GearToothContour { get; set; } = new List<PipePathSegment>();
        /// <summary>
        /// Элементы тела шестерни
        /// </summary>
        public CylindricalBodyElements PinionElements { get; set; } = new CylindricalBodyElements();
        /// <summary>
        /// Элементы тела колеса
        /// </summary>
        public CylindricalBodyElements GearElements { get; set; } = new CylindricalBodyElements();
        /// <summary>
        /// Трансформация шестерни
        /// </summary>
        public AssemblyPositioningParams PinionTransformation { get; set; } = new AssemblyPositioningParams();
        /// <summary>
        /// Трансформация колеса
        /// </summary>
        public AssemblyPositioningParams GearTransformation { get; set; } = new AssemblyPositioningParams();
    }
}
