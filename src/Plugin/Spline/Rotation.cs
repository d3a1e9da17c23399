/*
 * Holds a rotation's direction (clockwise or counterclockwise) together with its rotation angle
 * and start angle, as plain values.
 */
using TFlex.Gears.Plugin.Geometry;
using static TFlex.Gears.Plugin.Spline.Rotation;

namespace TFlex.Gears.Plugin.Spline
{
    internal class Rotation
    {
        public enum RotationDirection
        {
            Clockwise, Counterclockwise
        }

        public RotationDirection Direction { get; set; }

        public double RotationAngle { get; set; }

        public double StartAngle { get; set; }
    }
}
