/*
 * Draws the single closed section of an aligning seat race: a rectangle of length B from bore
 * radius d/2 to outer radius D/2, whose corner at x = 0 on the bore is replaced by an arc of the
 * seat sphere. The sphere has radius R and is centred on the axis at x = -S - OffsetX; it is cut
 * with the bore line and with the x = 0 face. The tangents at those two points meet at a vertex
 * that is given rounding R, the radius of the circle touching both lines there. The profile then
 * goes to the base calculation and gets an X-axis translation of OffsetX.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    class ThrustBallRollingBearingAligningSeatRace : ThrustBallRollingBearingRing
    {
        internal double OuterDiameter_D { get; set; }
        internal double InnerDiameter_d { get; set; }
        internal double SpherePosition_S { get; set; }
        internal double SphereRadius_R { get; set; }
        internal double OffsetX { get; set; }
        

        public override void CalculateOutParamenters()
        {
            // Tolerance band for the intersection searches: with d/2 = 5 a bore point is accepted
            // for y from 4.9 to 5.1, and a face point for x from -0.1 to 0.1.
            double chamfHeigts = 0.1;
            Point2D sphereCenter = new Point2D(-SpherePosition_S - OffsetX, 0.0);
            Circle sphereCircle = new Circle(SphereRadius_R, sphereCenter.X, sphereCenter.Y);
            ConstructionLine innerRadiusLine = new ConstructionLine(new Point2D(0.0, InnerDiameter_d / 2.0), new Point2D(0.0, OuterDiameter_D / 2.0));
            // Worked example: centre (-5, 0), R = 13, d/2 = 5 and D/2 = 15 give the bore point (7,
            // 5) when B is at least 7, and the face point (0, 12).
            Point2D innerAlignSpherePoint = Point2D.LineCircleIntersectionWithConstrain(
                                                new ConstructionLine(new Point2D(Length_B, InnerDiameter_d / 2.0), new Point2D(0, InnerDiameter_d / 2.0)), sphereCircle,
                                                0.0, Length_B, InnerDiameter_d / 2.0 - chamfHeigts, InnerDiameter_d / 2.0 + chamfHeigts);
            Point2D outerAlignSpherePoint = Point2D.LineCircleIntersectionWithConstrain(innerRadiusLine, sphereCircle, -chamfHeigts, chamfHeigts, 0.0, (OuterDiameter_D / 2.0));
            ConstructionLine innerTangentLine = new ConstructionLine(sphereCenter, innerAlignSpherePoint);
            ConstructionLine outerTangentLine = new ConstructionLine(sphereCenter, outerAlignSpherePoint);
            // Perpendiculars to the radii at the two points are the sphere's tangents there; in
            // the example they meet at about (4.94, 9.94).
            ConstructionLine innerNormalLine = Point2D.GetPerpendicularThroughtAPoint(innerTangentLine, innerAlignSpherePoint);
            ConstructionLine outerNormalLine = Point2D.GetPerpendicularThroughtAPoint(outerTangentLine, outerAlignSpherePoint);
            Point2D alignCenter = new Point2D();
            Point2D.LinesIntersection(innerNormalLine, outerNormalLine, out alignCenter);

            Parameters = new RotationEntityOutParameters();
            Parameters.RotationEntitySections.Add(new RouteSection());

            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(innerAlignSpherePoint.X, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(alignCenter.X, 0, alignCenter.Y));
            // Index 4 is the alignCenter vertex just added, rounded with the sphere radius between
            // the bore point and the face point.
            Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(4).Rounding = SphereRadius_R;
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, outerAlignSpherePoint.Y));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2.0));
            // Index 1 is the corner at (B, D/2), rounded with the fillet radius.
            Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Rounding = FilletRadius_r;

            base.CalculateOutParamenters();
            // Set after the base call, on the Parameters object built here.
            Parameters.XAxisTranslation = OffsetX;
        }
    }
}
