/*
 * Builds the half-profile of a needle bearing ring as a chain of sections whose points carry the
 * axial position first and the radius in the third coordinate. Both ring types rebuild Parameters
 * from scratch and fill the section slots in the same order: outer surface, right face, working
 * surface, left face, each separated by a zero-length corner section. They then mark two corners
 * for rounding with FilletRadius_r and only then call the base calculation. The outer ring cuts a
 * shoulder-bounded track into its bore, while the inner ring derives sloped track ends from a
 * shoulder width and angle.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Adds nothing to Ring; it only gives the outer and inner needle rings a common type.
    /// </summary>
    class NeedleRadialRollingBearingRing : Ring
    {
        
    }

    class OuterNeedleRadialRollingBearingRing : NeedleRadialRollingBearingRing
    {
        /// <summary>
        /// D1 sets the track radius between the shoulders, and D2 the radius under each shoulder of
        /// width B2; every diameter is halved before use.
        /// </summary>
        internal double TrackDiameter_D1 { get; set; }
        internal double OuterDiameter_D { get; set; }
        internal double ShoulderDiameter_D2 { get; set; }
        internal double ShoulderWidth_B2 { get; set; }

        public override void CalculateOutParamenters()
        {
            // A new object on each call keeps repeated calculations from appending points to an
            // earlier profile.
            Parameters = new RotationEntityOutParameters();
            // Sections 0 to 7 are addressed below, so RingPartsNumber must be at least 8 or
            // ElementAt throws.
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
                Parameters.RotationEntitySections.Add(new RouteSection());

            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2.0));
            // Odd sections hold two equal points, a zero-length corner slot between neighbouring
            // faces, and these slots are what AddRounding is pointed at below.
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2.0));
            // Right face, from the outer radius down to the shoulder radius.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2.0));
            // Bore, run from right to left: shoulder, a step to the track radius at x = B - B2,
            // the track, a step back at x = B2, then the shoulder; with B = 20 and B2 = 3 the
            // track spans x = 17 down to x = 3.
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_B2, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_B2, 0, TrackDiameter_D1 / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(ShoulderWidth_B2, 0, TrackDiameter_D1 / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(ShoulderWidth_B2, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2.0));
            // Left face back up to the outer radius, closing the loop at the point section 0
            // starts from.
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2.0));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2.0));
            // Rounds the two outer-surface corners: section 1 at x = B and section 7 at x = 0.
            Parameters.AddRounding(1, FilletRadius_r);
            Parameters.AddRounding(7, FilletRadius_r);
            // The base calculation is reached only after the profile is complete.
            base.CalculateOutParamenters();
        }
    }

    class InnerNeedleRadialRollingBearingRing : NeedleRadialRollingBearingRing
    {
        internal double TrackDiameter_d1 { get; set; }
        internal double InnerDiameter_d { get; set; }
        internal double ShoulderWidth_b2 { get; set; }
        internal double ShoulderAngle_alpha { get; set; }

        public override void CalculateOutParamenters()
        {
            // Intersects the vertical line through the origin with a line through (-b2, 0) at the
            // shoulder angle, so the intersection's Y is the shoulder's rise over width b2; taking
            // alpha as degrees from the X axis, like the 90 of baseLine, b2 = 2 and alpha = 45
            // give Y = 2.
            ConstructionLine baseLine = new ConstructionLine(new Point2D(0.0, 0.0), 90.0);
            ConstructionLine shoulderLine = new ConstructionLine(new Point2D(-ShoulderWidth_b2, 0.0), ShoulderAngle_alpha);
            Point2D intersection;
            Point2D.LinesIntersection(baseLine, shoulderLine, out intersection);
            // Radius at both end faces, lying below the track by that rise and used as a radial
            // coordinate like d/2; with d1 = 30 and Y = 2 it is 13.
            double trackAdditionalDiameter = TrackDiameter_d1 / 2.0 - intersection.Y;

            Parameters = new RotationEntityOutParameters();

            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
                Parameters.RotationEntitySections.Add(new RouteSection());

            // Track with sloped ends: it rises from the face radius to d1/2 over b2, runs flat to
            // B - b2, and drops back at x = B.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, trackAdditionalDiameter));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_b2, 0, TrackDiameter_d1 / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_b2, 0, TrackDiameter_d1 / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, trackAdditionalDiameter));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, trackAdditionalDiameter));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, trackAdditionalDiameter));
            // Right face, down to the bore radius d/2.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, trackAdditionalDiameter));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2.0));
            // Bore, from x = B back to 0.
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2.0));
            // Left face, up to the face radius, closing at the first point of section 0.
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, trackAdditionalDiameter));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, trackAdditionalDiameter));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, trackAdditionalDiameter));
            // Rounds the corners at the bore: section 3 at x = B and section 5 at x = 0.
            Parameters.AddRounding(3, FilletRadius_r);
            Parameters.AddRounding(5, FilletRadius_r);

            base.CalculateOutParamenters();
        }
    }
}
