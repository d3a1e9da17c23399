/*
 * Holds the settings for the cutter groove at the end of the splines and turns them into a
 * contour. GearWheelGeomCalc reads a GearWheelCutterGroove and the shaft diameters, places four
 * points in the Y = 0 plane, and returns them as a single segment inside a new PipePathOperation.
 * The part argument decides which diameter carries the groove floor and which carries the closing
 * edge. ToolProp creates both groove setting objects as soon as it is constructed.
 */
using System;

using TFlex.Gears.GeneralUtils;



namespace TFlex.Gears.Plugin.Spline
{
    // Для целей моделирования функций контура зубчатого венца как зубчатого колеса 
    // применим геометрию фрезы и режимы обработки  
    public class WheelCutterGroove
    {
        public bool Present { get; set; }
        public bool UserInput { get; set; }
        public double CutterDiam { get; set; }
    }
    public class GearWheelCutterGroove
    {
        // В ContourView присутствие свойства означает необходимость 
        // построения скругления на краю углубления.   
        public bool Present  { get; set; }
        
        // В ContourView присутствие свойства означает, что не производится принудительно 
        // вращение детали для построения этих элементов.
        public bool UserInput  { get; set; }
        /// <summary>
        /// Length_A plus Length_b gives the X of points 2 and 3, Length_A alone is the start for
        /// point 4, and Angle_a is in degrees.
        /// </summary>
        public double Length_b { get; set; }
        public double Length_A { get; set; }
        public double Rounding_r { get; set; }
        public double Height_a { get; set; }
        public double Angle_a { get; set; }


        /// <summary>
        /// Point 1 is where the floor meets the sloped end after the splines, point 2 is the far
        /// end of the floor, and points 3 and 4 sit on the other diameter. Only Z differs between
        /// shaft and hub.
        /// </summary>
        internal static PipePathOperation GearWheelGeomCalc(GearWheelCutterGroove gearWheelCutterGroove, double splineLength,
            double innerShaftDiam, double outerShaftDiam, PartOfConnection partOfConnection)
        {
            PipePathOperation resultPipePath = new PipePathOperation();
            PipePathSegment resultSegment = new PipePathSegment();
            PipePathPoint point1 = new PipePathPoint();
            PipePathPoint point2 = new PipePathPoint();
            PipePathPoint point3 = new PipePathPoint();
            PipePathPoint point4 = new PipePathPoint();
            // For the shaft the floor sits Height_a below the inner radius and the closing edge
            // lies on the outer radius.
            if (partOfConnection == PartOfConnection.Shaft)
            {
                point1.Z = innerShaftDiam / 2 - gearWheelCutterGroove.Height_a;
                point1.Y = 0;
                // The slope adds run along X. With splineLength 40, Height_a 2 and Angle_a 45, tan
                // is 1, so X = 42.
                point1.X = splineLength + gearWheelCutterGroove.Height_a *
                    Math.Tan(Utils.DegreeToRadians(gearWheelCutterGroove.Angle_a));
                // Only the two floor points carry the corner radius. Points 3 and 4 get 0.
                point1.Rounding = gearWheelCutterGroove.Rounding_r;
                point2.Z = innerShaftDiam / 2 - gearWheelCutterGroove.Height_a;
                point2.Y = 0;
                point2.X = gearWheelCutterGroove.Length_A + gearWheelCutterGroove.Length_b;
                point2.Rounding = gearWheelCutterGroove.Rounding_r;
                point3.Z = outerShaftDiam / 2;
                point3.Y = 0;
                point3.X = gearWheelCutterGroove.Length_A + gearWheelCutterGroove.Length_b;
                point3.Rounding = 0;
                point4.Z = outerShaftDiam / 2;
                point4.Y = 0;
                // The slope is taken over the radial gap. With Length_A 10, diameters 30 and 26
                // and Angle_a 45, X = 10 - 2 = 8.
                point4.X = gearWheelCutterGroove.Length_A -
                    (outerShaftDiam - innerShaftDiam) / 2 * Math.Tan(Utils.DegreeToRadians(gearWheelCutterGroove.Angle_a));
                point4.Rounding = 0;
            }

            else if (partOfConnection == PartOfConnection.Hub)
            {
                // For the hub the floor sits Height_a above the outer radius, and the closing edge
                // lies on the inner radius.
                point1.Z = outerShaftDiam / 2 + gearWheelCutterGroove.Height_a;
                point1.Y = 0;
                point1.X = splineLength + gearWheelCutterGroove.Height_a *
                    Math.Tan(Utils.DegreeToRadians(gearWheelCutterGroove.Angle_a));
                point1.Rounding = gearWheelCutterGroove.Rounding_r;
                point2.Z = outerShaftDiam / 2 + gearWheelCutterGroove.Height_a;
                point2.Y = 0;
                point2.X = gearWheelCutterGroove.Length_A + gearWheelCutterGroove.Length_b;
                point2.Rounding = gearWheelCutterGroove.Rounding_r;
                point3.Z = innerShaftDiam / 2;
                point3.Y = 0;
                point3.X = gearWheelCutterGroove.Length_A + gearWheelCutterGroove.Length_b;
                point3.Rounding = 0;
                point4.Z = innerShaftDiam / 2;
                point4.Y = 0;
                point4.X = gearWheelCutterGroove.Length_A -
                    (outerShaftDiam - innerShaftDiam) / 2 * Math.Tan(Utils.DegreeToRadians(gearWheelCutterGroove.Angle_a));
                point4.Rounding = 0;
            }

            // The points are added in path order: floor start, floor end, then back along the
            // other diameter.
            resultSegment.Points.Add(point1);
            resultSegment.Points.Add(point2);
            resultSegment.Points.Add(point3);
            resultSegment.Points.Add(point4);
            resultPipePath.PipePathSegments.Add(resultSegment);
            return resultPipePath;
        }
    }

    // Класс для внутреннего хранения информации о 
    // геометрии фрезы и ее выключении при расчете зубчатой части.
    class ToolProp
    {
        public ToolGeometry ToolChange { get; set; }
        /// <summary>
        /// Both groove settings start as empty instances, so callers can set their fields without
        /// creating them first.
        /// </summary>
        public WheelCutterGroove WheelCutter { get; set; } = new WheelCutterGroove();
        public GearWheelCutterGroove GearWheelCutter { get; set; } = new GearWheelCutterGroove();
    }

    class SplineDetailOrientation
    {
        internal double HubRotationAngle { get; set; }

    }
}
