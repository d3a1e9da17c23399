/*
 * Builds the half cross-section of a cylindrical bearing's outer ring as eight chained point
 * sections. Read in order, they run along the outer diameter from x = 0 to x = Length_B, down the
 * face at Length_B, back along the bore to x = 0, and up the face at x = 0. Each section's last
 * point repeats the next section's first. Sections 1, 3, 5 and 7 each hold one corner point twice,
 * and AddRounding is applied to sections 1 and 7. DesignVersion chooses the bore shape, and
 * Cylindr5 also cuts a groove into the outer diameter. The base method is called only after
 * Parameters is filled.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Outer ring variant: callers set the dimension properties below, then call
    /// CalculateOutParamenters, which reads them together with the inherited Length_B,
    /// FilletRadius_r and DesignVersion.
    /// </summary>
    class OuterCylinderRollingBearingRing : CylinderRollingBearingRing
    {
        /// <summary>
        /// Half of this value is the third coordinate of every point on the outer surface and of
        /// the upper ends of both faces.
        /// </summary>
        internal double OuterDiameter_D { get; set; }
        internal double FilletRadius_r1 { get; set; }
        internal double InternalFilletRadius_e { get; set; }
        /// <summary>
        /// Used as a radius (halved) for the right shoulder in Cylindr2 and for both shoulders in
        /// the default profile; Cylindr1 and Cylindr4 never read it.
        /// </summary>
        internal double ShoulderDiameter_D2 { get; set; }
        /// <summary>
        /// Distance from each face to where a shoulder meets the track; it is also the x offset of
        /// one construction line behind shoulderMaxDiameter.
        /// </summary>
        internal double ShoulderWidth_shW { get; set; }
        /// <summary>
        /// Half of this is the track radius in every version; it is a different value from
        /// SnapRingGrooveInnerDiameter_D1 despite the shared suffix.
        /// </summary>
        internal double TrackDiameter_D1 { get; set; }
        internal double InnerFilletRadius_r { get; set; }
        internal double InnerFilletOffset_t1 { get; set; }
        /// <summary>
        /// Read in two roles: as the offset of the construction lines that yield deltaX and deltaY,
        /// and as the depth and length of each undercut beside the track.
        /// </summary>
        internal double InnerFilletWidth_t2 { get; set; }
        /// <summary>
        /// This offset and the three groove properties after it are read only when DesignVersion is
        /// Cylindr5.
        /// </summary>
        internal double SnapRingOffset_a { get; set; }
        internal double SnapRingGrooveWidth_b { get; set; }
        internal double SnapRingGrooveInnerDiameter_D1 { get; set; }
        internal double SnapRingGrooveRadius_r0 { get; set; }
        

        /// <summary>
        /// Rebuilds Parameters from scratch on every call, so repeated calls do not stack points;
        /// all property values must be set beforehand.
        /// </summary>
        public override void CalculateOutParamenters()
        {


            // Two lines through (t2, 0) and (0, t2), built with 30.0 and 60.0; their intersection
            // fixes where the undercut fillet point sits relative to the track corner.
            ConstructionLine line1 = new ConstructionLine(new Point2D(InnerFilletWidth_t2, 0), 30.0);
            ConstructionLine line2 = new ConstructionLine(new Point2D(0, InnerFilletWidth_t2), 60.0);

            Point2D pFilletIntersect = null;
            // The out point is read below without a check, so these two lines must meet.
            Point2D.LinesIntersection(line1, line2, out pFilletIntersect);

            // Negated offsets: the right undercut adds deltaX while the left one adds -deltaX, so
            // the two fillet points mirror each other across the track.
            double deltaX = -pFilletIntersect.X;
            double deltaY = -pFilletIntersect.Y;

            // Intersects a line through the origin (90.0) with one through (-ShoulderWidth_shW, 0)
            // (1.5) to get the height the shoulders rise above the track.
            ConstructionLine line11 = new ConstructionLine(new Point2D(0, 0), 90.0);
            ConstructionLine line22 = new ConstructionLine(new Point2D(-ShoulderWidth_shW, 0), 1.5);
            Point2D pIntersect = null;
            Point2D.LinesIntersection(line11, line22, out pIntersect);
            // Despite its name this is D1/2 plus an offset, a half-diameter like the other third
            // coordinates; Cylindr1 uses it at both ends of the bore, Cylindr2 only at x = 0.
            double shoulderMaxDiameter = TrackDiameter_D1 / 2 + pIntersect.Y;

            // RingPartsNumber must be at least 8, because sections 0 to 7 are reached through
            // ElementAt, which throws on a missing index.
            Parameters = new RotationEntityOutParameters();
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }

            // Section 0 is the outer surface, starting at the corner shared with section 7.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(
                new PipePathPoint(0, 0, OuterDiameter_D / 2));

            // Groove example: Length_B = 20, a = 2, b = 1.5 gives walls at x = 16.5 and x = 18
            // with the bottom at half SnapRingGrooveInnerDiameter_D1, inserted before the final
            // outer point at x = Length_B.
            if (DesignVersion == (int)RollingBearingDesignVersions.Cylindr5)
            {
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(
                    new PipePathPoint(Length_B - SnapRingOffset_a - SnapRingGrooveWidth_b, 0, 
                    OuterDiameter_D / 2));

                Parameters.RotationEntitySections.ElementAt(0).Section.Add(
                    new PipePathPoint(Length_B - SnapRingOffset_a - SnapRingGrooveWidth_b, 0,
                    SnapRingGrooveInnerDiameter_D1 / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(
                    new PipePathPoint(Length_B - SnapRingOffset_a, 0, 
                    SnapRingGrooveInnerDiameter_D1 / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(
                    new PipePathPoint(Length_B - SnapRingOffset_a, 0, OuterDiameter_D / 2));



                // Roundings are set by index after the points exist; indices 2 and 3 are the
                // groove's bottom corners, because index 0 is the start point at x = 0.
                Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = SnapRingGrooveRadius_r0;
                Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = SnapRingGrooveRadius_r0;
            }

            // This end point at x = Length_B is added in every version, after the optional groove,
            // so the groove points stay in ascending x order.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(
                new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));

            // Corner section holding the same point twice; it carries the FilletRadius_r rounding
            // added at the end.
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(
                new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(
                new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
          
            // Face at x = Length_B; its second point comes from the switch and must match section
            // 3 and the first point of section 4.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(
                new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));

            // Only Cylindr1, Cylindr2 and Cylindr4 have their own bore; Cylindr5 and every other
            // value take the default branch.
            switch ((RollingBearingDesignVersions)DesignVersion)
            {
                case RollingBearingDesignVersions.Cylindr1:
                    {
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(
                        new PipePathPoint(Length_B, 0, shoulderMaxDiameter));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                        new PipePathPoint(Length_B, 0, shoulderMaxDiameter));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                        new PipePathPoint(Length_B, 0, shoulderMaxDiameter));


                        // Bore runs from shoulderMaxDiameter at x = Length_B straight to the track
                        // at Length_B - ShoulderWidth_shW, along the track to ShoulderWidth_shW,
                        // then straight up to the same height at x = 0.
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B, 0, shoulderMaxDiameter));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW, 0, TrackDiameter_D1 / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(ShoulderWidth_shW, 0, TrackDiameter_D1 / 2));

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));

                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));
                        break;  
                    }

                case RollingBearingDesignVersions.Cylindr2:
                    {
                        // Cylindr2 pairs a stepped right shoulder of height D2/2 with the straight
                        // left run used by Cylindr1, so the face at x = 0 ends at
                        // shoulderMaxDiameter.
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(
                        new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                        new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                        new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));


                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW, 0, ShoulderDiameter_D2 / 2));

                        // Undercut: drops from the shoulder to t2 below the track radius before
                        // the fillet point turns back onto the track.
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW, 0,
                            TrackDiameter_D1 / 2 - InnerFilletWidth_t2));

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW + deltaX, 0,
                            TrackDiameter_D1 / 2 + deltaY));

                        // Index 3 is the fillet point just added; four points must already exist
                        // or ElementAt throws.
                        Parameters.RotationEntitySections.ElementAt(4).Section.ElementAt(3).Rounding = InnerFilletRadius_r;

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW - InnerFilletWidth_t2, 0,
                            TrackDiameter_D1 / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(ShoulderWidth_shW, 0, TrackDiameter_D1 / 2));

                        // Left end matches Cylindr1, so sections 5 and 6 continue from
                        // shoulderMaxDiameter.
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));

                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(
                            new PipePathPoint(0, 0, shoulderMaxDiameter));
                        break;
                    }

                    case RollingBearingDesignVersions.Cylindr4:
                    {
                        // Plain bore: every inner point, including both face ends, sits at the
                        // track radius with no shoulders.
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(
                            new PipePathPoint(Length_B, 0, TrackDiameter_D1 / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                            new PipePathPoint(Length_B, 0, TrackDiameter_D1 / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                        new PipePathPoint(Length_B, 0, TrackDiameter_D1 / 2));
                       
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B, 0, TrackDiameter_D1 / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(0, 0, TrackDiameter_D1 / 2));

                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, TrackDiameter_D1 / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, TrackDiameter_D1 / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(
                            new PipePathPoint(0, 0, TrackDiameter_D1 / 2));
                        break;
                    }

                default:
                    {
                        // Default: both shoulders stepped at D2/2, each with an undercut and a
                        // fillet point placed symmetrically.
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(
                        new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                        new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(
                        new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));


                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW, 0, ShoulderDiameter_D2 / 2));

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW, 0,
                            TrackDiameter_D1 / 2 - InnerFilletWidth_t2));

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW + deltaX, 0,
                            TrackDiameter_D1 / 2 + deltaY));

                        Parameters.RotationEntitySections.ElementAt(4).Section.ElementAt(3).Rounding = InnerFilletRadius_r;

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(Length_B - ShoulderWidth_shW - InnerFilletWidth_t2, 0,
                            TrackDiameter_D1 / 2));
                        // Mirror example: Length_B = 20, ShoulderWidth_shW = 3, t2 = 0.5 puts the
                        // right undercut wall at x = 17 and the left one at x = 3, with the flat
                        // track from x = 16.5 to x = 3.5.
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(ShoulderWidth_shW + InnerFilletWidth_t2, 0,
                            TrackDiameter_D1 / 2));

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(ShoulderWidth_shW - deltaX, 0, TrackDiameter_D1 / 2 + deltaY));
                        // Index 6 is the left fillet point just added, the mirror image of index
                        // 3.
                        Parameters.RotationEntitySections.ElementAt(4).Section.ElementAt(6).Rounding = InnerFilletRadius_r;

                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(ShoulderWidth_shW, 0, TrackDiameter_D1 / 2 - InnerFilletWidth_t2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(ShoulderWidth_shW, 0, ShoulderDiameter_D2 / 2));

                        // Ends at D2/2 on x = 0, the value that sections 5 and 6 repeat.
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(
                            new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2));

                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(
                            new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(
                            new PipePathPoint(0, 0, ShoulderDiameter_D2 / 2));
                        break;
                    }
             
            }

            // Face at x = 0 rises back to the outer radius, closing the loop at the point where
            // section 0 starts.
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(
                new PipePathPoint(0, 0, OuterDiameter_D / 2));

            // Last corner section, duplicated like section 1, so the rounding added to section 7
            // falls on this edge.
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(
                new PipePathPoint(0, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(
                new PipePathPoint(0, 0, OuterDiameter_D / 2));

            // Both branches add the same FilletRadius_r roundings to sections 1 and 7.
            if (DesignVersion == (int)RollingBearingDesignVersions.Cylindr4)
            {
                Parameters.AddRounding(1, FilletRadius_r);
                Parameters.AddRounding(7, FilletRadius_r);
            }
            else
            {
                Parameters.AddRounding(1, FilletRadius_r);
                Parameters.AddRounding(7, FilletRadius_r);
            }

            // Called last, once all eight sections and their roundings are in Parameters.
            base.CalculateOutParamenters();
        }
    }
}
