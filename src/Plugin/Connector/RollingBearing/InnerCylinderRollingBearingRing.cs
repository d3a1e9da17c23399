/*
 * Builds the half cross-section of a cylindrical rolling-bearing inner ring as eight chained point
 * sections, which the base class then turns into its output parameters. Each point is placed by an
 * axial position (first coordinate) and a radius (third coordinate, always half of a diameter).
 * DesignVersion picks one of three profiles: plain edges with no shoulders (3, 4, 5), one shoulder
 * with a fillet groove (9, 69), or shoulders with grooves on both sides (any other value). Two
 * construction-line intersections are worked out first, because their results set the groove
 * corner and the edge radius used by the profiles.
 */
using System.Linq;
using System.Windows.Forms;
using TFlex.Gears.Plugin.Connector.Wheel;


namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    //-------------------- Rolling bearing inner ring ---------------------------
    class InnerCylinderRollingBearingRing : CylinderRollingBearingRing
    {
        // Inner diameter
        internal double InnerDiameter_d { get; set; }

        // Radius of the fillet
        internal double FilletRadius_r1 { get; set; }

        // Shoulder diameter
        internal double ShoulderDiameter_d2 { get; set; }

        // Shoulder width
        internal double ShoulderWidth_shW { get; set; }

        // Track diameter
        internal double TrackDiameter_d1 { get; set; }
        
        // Track fillet radius
        internal double InnerFilletRadius_r { get; set; }

        // Track fillet offset
        internal double InnerFilletOffset_t1 { get; set; }

        // Track fillet width
        internal double InnerFilletWidth_t2 { get; set; }


        /// <summary>
        /// Replaces Parameters with a new, fully rebuilt profile on every call, so it must run
        /// after all diameters, widths, Length_B and DesignVersion are set. It computes two helper
        /// offsets, fills the sections for the chosen design, adds edge roundings, and only then
        /// calls the base method so it sees the finished sections.
        /// </summary>
        public override void CalculateOutParamenters()
        {
            // Intersects two construction lines, one started t2 along the first axis and one t2
            // along the second, to find the groove corner offset; both lines depend only on
            // InnerFilletWidth_t2, so the offset scales with it.
            var filletToBorderLine = new ConstructionLine(new Point2D(InnerFilletWidth_t2, 0), 30);
            var axisXLine = new ConstructionLine(new Point2D(0, InnerFilletWidth_t2), 60);
            Point2D filletCenterBorderInter = null;
            Point2D.LinesIntersection(filletToBorderLine, axisXLine, out filletCenterBorderInter);
            // The intersection is negated, so groove points are placed by subtracting these
            // values, as in ShoulderWidth_shW - filletCenterX and TrackDiameter_d1 / 2 -
            // filletCenterY.
            double filletCenterX = -filletCenterBorderInter.X;
            double filletCenterY = -filletCenterBorderInter.Y;

            // The vertical axis line is intersected with a line through (-shW, 0), and the Y of
            // that point is the drop from the track radius to the ring edges; only the versions 3,
            // 4 and 5 profile uses trackDiameterTop.
            var axisYLine = new ConstructionLine(new Point2D(0, 0), 90);
            var majorDiameterTopLine = new ConstructionLine(new Point2D(-ShoulderWidth_shW, 0), 1.5);
            Point2D majorTopInter = null;
            Point2D.LinesIntersection(axisYLine, majorDiameterTopLine, out majorTopInter);
            double trackDiameterTop = TrackDiameter_d1 / 2 - majorTopInter.Y;

            // Creates RingPartsNumber empty sections; the code below fills indices 0 to 7 through
            // ElementAt, which throws if fewer than eight sections exist.
            Parameters = new RotationEntityOutParameters();
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
            // Each branch fills section 0 with the outer track profile, then sections 2, 4 and 6
            // with the right face, bore and left face, and sections 1, 3, 5 and 7 with a single
            // repeated corner point.
            switch (DesignVersion)
            {
                // With no shoulders, section 0 runs from the left edge at trackDiameterTop up to
                // the track radius at shW, along the track to B - shW, then back to
                // trackDiameterTop at Length_B.
                case 3:
                case 4:
                case 5:
                    {
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, trackDiameterTop));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, TrackDiameter_d1 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, TrackDiameter_d1 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, trackDiameterTop));
                        // Each section starts at the point where the one before it ends, so the
                        // eight sections form one closed outline; changing an endpoint means
                        // changing the matching start of the next section too.
                        Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, trackDiameterTop));
                        Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, trackDiameterTop));
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, trackDiameterTop));
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, trackDiameterTop));
                        Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, trackDiameterTop));
                        Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, trackDiameterTop));
                        break;
                    }
                // One shoulder on the left: section 0 goes from the shoulder radius d2/2 down the
                // shoulder wall, through the groove corner, along the track, and stops at B - shW
                // without a right shoulder.
                case 9:
                case 69:
                    {
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, TrackDiameter_d1 / 2 + InnerFilletWidth_t2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW - filletCenterX, 0, TrackDiameter_d1 / 2 - filletCenterY));
                        // The rounding is set on the fourth point (index 3), the groove corner
                        // just added, so this line must follow that Add; moving it earlier would
                        // make ElementAt fail.
                        Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = InnerFilletRadius_r;
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW + InnerFilletWidth_t2, 0, TrackDiameter_d1 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, TrackDiameter_d1 / 2));
                        Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, TrackDiameter_d1 / 2));
                        Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, TrackDiameter_d1 / 2));
                        // In this version the right face sits at B - shW rather than at Length_B,
                        // so the bore in section 4 also starts there, and the ring is B - shW
                        // wide.
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, TrackDiameter_d1 / 2));
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        break;
                    }
                // Shoulders on both ends: the left groove from the 9/69 profile is mirrored at the
                // right end, and the outline closes at Length_B on the shoulder radius.
                default:
                    {
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, TrackDiameter_d1 / 2 + InnerFilletWidth_t2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW - filletCenterX, 0, TrackDiameter_d1 / 2 - filletCenterY));
                        Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = InnerFilletRadius_r;
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW + InnerFilletWidth_t2, 0, TrackDiameter_d1 / 2));

                        // The right groove mirrors the left one about B/2; with B = 20 and shW = 3
                        // the left corner sits at 3 - filletCenterX and the right at 17 +
                        // filletCenterX, each 7 + filletCenterX from the middle at 10.
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW - InnerFilletWidth_t2, 0, TrackDiameter_d1 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW + filletCenterX, 0, TrackDiameter_d1 / 2 - filletCenterY));
                        // Index 6 is the right groove corner, the seventh point added to section
                        // 0, so this must follow the Add on the line before.
                        Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(6).Rounding = InnerFilletRadius_r;

                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, TrackDiameter_d1 / 2 + InnerFilletWidth_t2));

                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - ShoulderWidth_shW, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_d2 / 2));

                        Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
                        Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
                        break;
                    }
            }
            // Designs 9 and 69 get no rounding at index 3; every other design gets FilletRadius_r
            // there.
            if (DesignVersion != 9
                && DesignVersion != 69)
            {
                Parameters.AddRounding(3, FilletRadius_r);   
            }
            // Index 5 always gets a rounding; only design 4 uses FilletRadius_r1, and all others
            // use FilletRadius_r, so r1 has no effect on other designs.
            if (DesignVersion == 4)
            {
                Parameters.AddRounding(5, FilletRadius_r1);
            }
            else
            {
                Parameters.AddRounding(5, FilletRadius_r);
            }

            // Called last so the base class works on the sections and roundings set above.
            base.CalculateOutParamenters();
        }
    }
}
