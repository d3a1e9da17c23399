/*
 * Builds the axial half-profile of a thrust ball bearing's tight ring. The profile is a rectangle
 * from x = 0 to Length_B between InnerDiameter_d/2 and OuterDiameter_D/2, with a raceway of radius
 * TrackRadius_R cut into the face at x = Length_B. CalculateOutParamenters first finds where the
 * raceway circle crosses that face and where the tangents at those crossings meet on the raceway
 * axis. It then writes eight point sections, fillets the four corners and sets the axial
 * translation to OffsetX.
 */
namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    using System.Linq;
    using TFlex.Gears.Plugin.Connector.Wheel;

    internal class ThrustBallRollingBearingTightRing : ThrustBallRollingBearingRing
    {
        internal double TrackDiameter_D1 { get; set; }

        internal double TrackRadius_R { get; set; }

        internal double OuterDiameter_D { get; set; }

        internal double InnerDiameter_d { get; set; }

        /// <summary>
        /// Raceway depth below the face at x = Length_B; the raceway circle's nearest point lies at
        /// x = Length_B − g.
        /// </summary>
        internal double Indentation_g { get; set; }
        internal double OffsetX { get; set; }
        public override void CalculateOutParamenters()
        {
            // Half-width of the x window used to pick the crossing on the face x = Length_B.
            double tol = 0.1;
            var vertical = new ConstructionLine(new Point2D(Length_B, InnerDiameter_d / 2), new Point2D(Length_B, OuterDiameter_D / 2));
            // Arguments are the radius, then the centre, matching center below; the centre sits R
            // − g beyond the face, so the circle reaches g into the ring. Example: B = 10, g = 2,
            // R = 5, D1 = 40 put the centre at (13, 20).
            var circle = new Circle(TrackRadius_R, Length_B - Indentation_g + TrackRadius_R, TrackDiameter_D1 / 2);
            // Keeps the crossing with x near Length_B and y between 0 and D1/2, i.e. the lower
            // one; in the example (y − 20)² = 16 gives y = 16 or 24, so constr = (10, 16).
            var constr = Point2D.LineCircleIntersectionWithConstrain(vertical, circle, Length_B - tol, Length_B + tol, 0, TrackDiameter_D1 / 2);
            var center = new Point2D(Length_B - Indentation_g + TrackRadius_R, TrackDiameter_D1 / 2);
            var line = new ConstructionLine(center, constr);
            // Lies along the raceway axis y = D1/2.
            var inlNewLineShiftedX = new ConstructionLine(new Point2D(Length_B - Indentation_g, TrackDiameter_D1 / 2), center);
            // Tangent to the raceway at the lower crossing.
            var roundingDimensionLine = Point2D.GetPerpendicularThroughtAPoint(line, constr);
            var center2 = new Point2D();
            // Tangent meets axis; in the example the direction (4, −3) from (10, 16) reaches y =
            // 20 at x ≈ 4.67.
            Point2D.LinesIntersection(inlNewLineShiftedX, roundingDimensionLine, out center2);
            // Recreated on each call, so earlier points are discarded.
            Parameters = new RotationEntityOutParameters();

            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }

            // Even sections are the outer edge, the grooved face at x = Length_B, the bore and the
            // face at x = 0; odd sections are zero-length corners.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0,0,OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B,0,OuterDiameter_D / 2));

            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B,0,OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B,0,OuterDiameter_D / 2));

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B,0,OuterDiameter_D / 2));
            // Upper crossing, mirrored about D1/2: 40 − 16 = 24 in the example.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, TrackDiameter_D1 - constr.Y));
            // Both lines meeting at this vertex are tangent to the raceway circle, so rounding it
            // with R traces the groove arc between the two crossings.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(center2.X, 0, center2.Y));
            Parameters.RotationEntitySections.ElementAt(2).Section.Last().Rounding = TrackRadius_R;

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, constr.Y));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B,0,InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B,0,InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B,0,InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B,0,InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0,0,InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0,0,InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0,0,InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0,0,InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0,0,OuterDiameter_D / 2));

            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0,0,OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0,0,OuterDiameter_D / 2));

            // Fillets the four zero-length corner sections, all with the same radius.
            Parameters.AddRounding(1, FilletRadius_r);
            Parameters.AddRounding(7, FilletRadius_r);
            Parameters.AddRounding(3, FilletRadius_r);
            Parameters.AddRounding(5, FilletRadius_r);
            base.CalculateOutParamenters();
            // Assigned after the base call, so OffsetX is the value left when the method returns.
            Parameters.XAxisTranslation = OffsetX;
        }
    }
}
