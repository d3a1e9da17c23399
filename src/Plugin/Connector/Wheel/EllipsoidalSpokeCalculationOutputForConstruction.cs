/*
 * Results of EllipsoidalSpokeCalculation.Calculate for building the geometry: the right-hand
 * construction points with the origin at the wheel centre, the interpolated dimension offsets and
 * profile angles, and the hub rounding actually used.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class EllipsoidalSpokeCalculationOutputForConstruction
    {
        public Point2D point5 { get; set; }
        public Point2D point6 { get; set; }
        public Point2D point7outer { get; set; }
        public Point2D point7inner { get; set; }
        public Point2D point8 { get; set; }
        /// <summary>
        /// point8Ainner, point8Aouter, point32 and point33 hold computed values only for a non-zero
        /// inner-radius type; for type 0 they stay default points.
        /// </summary>
        public Point2D point8Ainner { get; set; }
        public Point2D point8Aouter { get; set; }
        public Point2D point12outer { get; set; }
        public Point2D point12inner { get; set; }
        public Point2D point21 { get; set; }
        public Point2D point22 { get; set; }
        public Point2D point32 { get; set; }
        public Point2D point33 { get; set; }
        public Point2D point9 { get; set; }
        public Point2D point11 { get; set; }
        public Point2D point13 { get; set; }
        public Point2D point15 { get; set; }
        public Point2D point19 { get; set; }
        public Point2D point20 { get; set; }
        public Point2D point23 { get; set; }
        public Point2D point24 { get; set; }
        public Point2D point25 { get; set; }
        public Point2D point26 { get; set; }
        public Point2D point27 { get; set; }
        public Point2D point28 { get; set; }
        public Point2D point29 { get; set; }
        public Point2D point30 { get; set; }
        public Point2D point31 { get; set; }
        /// <summary>
        /// Half of the slope angle, in degrees.
        /// </summary>
        public double angleOfSlope { get; set; }
        /// <summary>
        /// These offsets grow linearly with radius, from zero at point21 or point22 to
        /// OuterDiameterOffset at point23 or point24.
        /// </summary>
        public double point9Offset { get; set; }
        public double point11Offset { get; set; }
        public double point13Offset { get; set; }
        public double point15Offset { get; set; }
        public double angleOfProfule2 { get; set; }
        public double angleOfProfule3 { get; set; }
        public double point23Offset { get; set; }
        public double point24Offset { get; set; }
        public Point2D point34 { get; set; }
        public Point2D point35 { get; set; }
        public Point2D point36 { get; set; }
        public Point2D point39 { get; set; }
        public Point2D point40 { get; set; }
        /// <summary>
        /// For type 0 this is derived from InnerDiameter and the spoke count; otherwise it is
        /// copied from the input.
        /// </summary>
        public double OuterHubRounding { get; set; }
    }
}
