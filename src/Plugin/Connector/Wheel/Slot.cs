/*
 * Builds the geometry for a slot cut into a wheel disk and stores it in an
 * ExtrusionEntityOutParameters object. CalculationSlotOutParameters must run first. It replaces
 * Parameters and draws the slot cross-section (round, segment or tangential) into the first
 * extrusion section in the YZ plane. It then shifts that profile along Z and adds a closed disk
 * profile in the XZ plane as the first rotation section, with transforms, facet, count, behaviour
 * and merge settings. UpdateSlotParameters later reads that disk profile's corners back, narrows
 * it by the side offsets or by Depth, rewrites it, and calls UpdateExtrusionLength so both
 * extrusion distances follow the new axial span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Holds slot, disk and placement settings that callers assign, and turns them into Parameters.
    /// Values are only read when CalculationSlotOutParameters or UpdateSlotParameters runs, so
    /// changing a property has no effect on Parameters until one of them is called again.
    /// </summary>
    class Slot : WheelPart
    {
        #region SlotVariables
        /// <summary>
        /// Chooses which profile branch fills the extrusion section. A value matched by none of the
        /// three cases leaves that section with no points, while the disk section and settings are
        /// still written.
        /// </summary>
        internal TypeOfSlots TypeOfSlots { get; set; }
        /// <summary>
        /// Through keeps both side offsets and turns facets off. RightSide narrows the disk profile
        /// from its left line. Every other value narrows it from its right line.
        /// </summary>
        internal SlotPosition SlotPosition { get; set; }
        /// <summary>
        /// Copied into Parameters only when SlotPosition is not Through; otherwise None is written
        /// instead.
        /// </summary>
        internal FacetEdgeType FacetEdgeType { get; set; }
        /// <summary>
        /// Copied into Parameters together with FacetEdgeType, and replaced by 0.0 for Through
        /// slots.
        /// </summary>
        internal double FacetValue { get; set; }
        /// <summary>
        /// Passed to both slot calculation inputs and copied into Parameters.NumberOfElements.
        /// </summary>
        internal int NumberOfSlots { get; set; }
        internal double SlotGeometryOffset { get; set; } = 1.0;
        /// <summary>
        /// Distance the left side line is moved in UpdateSlotParameters, except for RightSide,
        /// where DiskWidth - Depth is used in its place.
        /// </summary>
        internal double SlotLeftOffset { get; set; } = 1.0;
        /// <summary>
        /// Distance the right side line is moved in UpdateSlotParameters, used for Through and
        /// RightSide; the remaining positions use DiskWidth - Depth instead.
        /// </summary>
        internal double SlotRightOffset { get; set; } = 1.0;
        /// <summary>
        /// Not applied to any section point; it only becomes Parameters.XAxisTranslation.
        /// </summary>
        internal double SlotOriginXOffsetValue_sOXOV { get; set; }
        internal double SlotOriginYOffsetValue_sOYOV { get; set; }
        /// <summary>
        /// Added to the Z of every extrusion section point by AddOffsetZ once the profile has been
        /// drawn.
        /// </summary>
        internal double SlotOriginZOffsetValue_sOZOV { get; set; }
        /// <summary>
        /// Only becomes Parameters.XAxisRotation.
        /// </summary>
        internal double SlotXRotationValue_sXRV { get; set; }
        /// <summary>
        /// Used only by the Round case. Half of it is both the distance of the square's corners
        /// from the origin and the Rounding on each corner.
        /// </summary>
        internal double SlotDiameter_sD { get; set; }
        internal double SlotBasicDiameter_sBD { get; set; }
        /// <summary>
        /// Inner and outer diameters bound the segment and tangential profiles. Half of each is the
        /// radius of the circles the profile points lie on.
        /// </summary>
        internal double SlotInnerDiameter_sID { get; set; }
        internal double SlotOuterDiameter_sOD { get; set; }
        /// <summary>
        /// Gap widths at the inner and outer diameters. The older builders offset or circle-search
        /// by them, and the calculation classes receive them directly.
        /// </summary>
        internal double SlotGapAtInnerDiameter_scID { get; set; }
        internal double SlotGapAtOuterDiameter_scOD { get; set; }
        /// <summary>
        /// Read only by the local builders that construct the profile themselves: the segment
        /// builder draws its center line at 90 minus half of it, and the tangential builder at it
        /// plus 90.
        /// </summary>
        internal double SlotSegmentAngle_sSA { get; set; }
        internal double SlotLength_sL { get; set; }
        /// <summary>
        /// Radius given to the slot's side corners. It also shrinks or offsets the helper circles
        /// and lines that locate where those corners start.
        /// </summary>
        internal double Rounding { get; set; }
        internal double Facet { get; set; }
        /// <summary>
        /// AntiClockWise flips the tangential profile by negating its horizontal coordinate through
        /// directionSign.
        /// </summary>
        internal TangentialSlotsDirection TangentialSlotsDirection { get; set; }
        internal bool MergeIntoOneEntity { get; set; }
        #endregion

        #region SlotCoordinatesForDisplay
        internal double ReferenceCenterPointX { get; set; }
        internal double ReferenceCenterPointY { get; set; }
        internal double ReferenceCenterPointZ { get; set; }
        internal double StartAngle { get; set; }
        #endregion

        #region DiskVariables
        /// <summary>
        /// Axial thickness of the disk. Divided by the cosine of 90 - DiskSlopeAngle, it gives the
        /// horizontal width Dz of the disk profile.
        /// </summary>
        internal double DiskWidth { get; set; }
        internal double DiskInnerDiameter { get; set; }
        internal double DiskOuterDiameter { get; set; }
        /// <summary>
        /// Compared with 90 throughout. At exactly 90 the disk profile is a rectangle; above and
        /// below 90 its sides lean in opposite directions, which changes the offset directions and
        /// the extrusion length formula.
        /// </summary>
        internal double DiskSlopeAngle { get; set; }
        #endregion

        #region Common
        /// <summary>
        /// For one-sided slots the side line opposite the slotted side moves by DiskWidth - Depth,
        /// so Depth is the width of material left for the slot.
        /// </summary>
        internal double Depth { get; set; } = 10.0;
        #endregion

        public bool IsSlotReversed { get; set; }
        public MasterEntity MasterEntity { get; set; }
        internal int MasterInputIndex { get; set; } = -1;
        /// <summary>
        /// Copied unchanged into Parameters.Behaviour.
        /// </summary>
        internal DependableEntityBehaviour Behaviour { get; set; }

        /// <summary>
        /// Null until CalculationSlotOutParameters runs, and replaced by a new object on each call,
        /// so a reference taken earlier does not see later results.
        /// </summary>
        internal ExtrusionEntityOutParameters Parameters { get; set; }
        /// <summary>
        /// Narrows the disk profile made by CalculationSlotOutParameters down to the band the slot
        /// cuts. It reads the corners at section indices 1, 2, 0 and 3, so the first rotation
        /// section must still be in bottom-left, top-left, top-right, bottom-right order. Nothing
        /// happens while Parameters is null.
        /// </summary>
        public void UpdateSlotParameters(List<PipePathPoint> connectedDiskPoints)
        {
            if (Parameters == null)
                return;

            // Each 2D point takes the path point's X as its horizontal value and its Z as its
            // vertical value. Y is dropped because the disk profile is written with Y set to zero.
            Point2D A = new Point2D(Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).X, Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Z);//top left
            Point2D B = new Point2D(Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).X, Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Z);//top right
            Point2D C = new Point2D(Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).X, Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z);//bottom left
            Point2D D = new Point2D(Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).X, Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Z);//bottom right

            // BC and AD are the two side lines, each running from the inner-diameter corner to the
            // outer-diameter one. AB is the outer edge and CD the inner edge, used below to clip
            // the moved sides.
            ConstructionLine BC = new ConstructionLine(C, A);
            ConstructionLine AD = new ConstructionLine(D, B);
            ConstructionLine AB = new ConstructionLine(A, B);
            ConstructionLine CD = new ConstructionLine(C, D);

            // At a slope of exactly 90 the sides are vertical, so plain Left and Right offsets
            // apply. Above 90 the leaning sides use BottomLeft and TopRight, below 90 TopLeft and
            // BottomRight.
            EntityOffsetDirection LeftConstructionLineOffsetDirection = EntityOffsetDirection.Left;
            EntityOffsetDirection RightConstructionLineOffsetDirection = EntityOffsetDirection.Right;

            if (DiskSlopeAngle - 90 > 0.0)
            {
                LeftConstructionLineOffsetDirection = EntityOffsetDirection.BottomLeft;
                RightConstructionLineOffsetDirection = EntityOffsetDirection.TopRight;
            }
            else if (DiskSlopeAngle - 90 < 0.0)
            {
                LeftConstructionLineOffsetDirection = EntityOffsetDirection.TopLeft;
                RightConstructionLineOffsetDirection = EntityOffsetDirection.BottomRight;
            }

            double P = 0.0;
            double Q = 0.0;

            // With Through, each side is offset by its own slot offset. With one side, the opposite
            // line moves inward by DiskWidth - Depth, so a band Depth wide is left next to the
            // slotted side. For example, DiskWidth 30 and Depth 10 give an offset of 20.
            if (SlotPosition == SlotPosition.Through)
            {
                P = SlotLeftOffset;
                Q = SlotRightOffset;
            }
            else if (SlotPosition == SlotPosition.RightSide)
            {
                P = DiskWidth - Depth;
                Q = SlotRightOffset;

                // Reversing the left direction moves the left line toward the right side instead
                // of outward, so the band left between it and the right line is the one the
                // earlier comment describes.
                LeftConstructionLineOffsetDirection = Utilities.ReverseDirection(LeftConstructionLineOffsetDirection);
            }
            else
            {
                P = SlotLeftOffset;
                Q = DiskWidth - Depth;

                // Same as the RightSide case, mirrored: the right line is turned inward so the
                // band lies next to the left side.
                RightConstructionLineOffsetDirection = Utilities.ReverseDirection(RightConstructionLineOffsetDirection);
            }

            // The moved side lines define the new axial edges; their ends are found by cutting
            // them with the outer and inner edges below.
            ConstructionLine OFSTL = ConstructionLine.GetOffsetLine(BC, P, LeftConstructionLineOffsetDirection);
            ConstructionLine OFSTR = ConstructionLine.GetOffsetLine(AD, Q, RightConstructionLineOffsetDirection);

            Point2D pn;
            // pn and po lie on the outer edge, pp and pm on the inner edge. Only their X values
            // are kept; Z is reset to the disk radii when the section is rewritten.
            Point2D.LinesIntersection(AB, OFSTL, out pn);

            Point2D pp;
            Point2D.LinesIntersection(CD, OFSTL, out pp);

            Point2D po;
            Point2D.LinesIntersection(AB, OFSTR, out po);

            Point2D pm;
            Point2D.LinesIntersection(CD, OFSTR, out pm);

            // The section is rebuilt from scratch so its order stays bottom-left, top-left,
            // top-right, bottom-right, then a repeat of the first point. The next call to this
            // method relies on that order.
            Parameters.RotationEntitySections.Clear();
            Parameters.RotationEntitySections.Add(new RouteSection());

            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(pp.X, 0.0, DiskInnerDiameter / 2.0));//bottom left pp
            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(pn.X, 0.0, DiskOuterDiameter / 2.0));//top left pn
            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(po.X, 0.0, DiskOuterDiameter / 2.0));//top right po
            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(pm.X, 0.0, DiskInnerDiameter / 2.0));//bottom right pm
            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(pp.X, 0.0, DiskInnerDiameter / 2.0));//close section

            // The side lines moved, so the extrusion distances are recomputed from the new X
            // extent.
            UpdateExtrusionLength();
        }

        /// <summary>
        /// Sets both extrusion distances to |max X| + |min X| over the first rotation section. For
        /// X values -5, 0, 20 and 15 that gives 20 + 5 = 25. Parameters and a first rotation
        /// section must exist. With fewer than 4 points the previous distances are kept.
        /// </summary>
        public void UpdateExtrusionLength()
        {
            if (Parameters.RotationEntitySections.ElementAt(0).Section.Count < 4)
                return;

            double extrusionLength = 0;
            // Starting at the extreme doubles guarantees that the first point replaces both
            // bounds.
            double minX = double.MaxValue;
            double maxX = double.MinValue;

            foreach (var point in Parameters.RotationEntitySections.ElementAt(0).Section)
            {
                if (point.X < minX)
                    minX = point.X;
                if (point.X > maxX)
                    maxX = point.X;
            }

            // Both distances get the same value, so the extrusion reaches equally far on each side
            // of the origin.
            extrusionLength = Math.Abs(maxX) + Math.Abs(minX);

            Parameters.ExtrusionEntitySectionExtrusionPositiveValue = extrusionLength;
            Parameters.ExtrusionEntitySectionExtrusionNegativeValue = extrusionLength;
        }

        /// <summary>
        /// Adds value to the Z of every point in every extrusion section, shifting the slot
        /// profile; for example, 3 moves (0, 0, 50) to (0, 0, 53). Rotation sections are not
        /// touched.
        /// </summary>
        void AddOffsetZ(double value)
        {
            foreach (var section in Parameters.ExtrusionEntitySections)
            {
                foreach (var sectionInternal in section.Section)
                {
                    sectionInternal.Z = sectionInternal.Z + value;
                }
            }
        }

        /// <summary>
        /// Rebuilds Parameters from the current properties and returns whether the slot profile
        /// could be built. A failed profile only sets the result to false. The method still adds
        /// the disk section and copies all settings, so callers must check the return value rather
        /// than treat a filled Parameters as success.
        /// </summary>
        public bool CalculationSlotOutParameters()
        {
            // ok_mode stays false here, so the Segment and Tangential cases call
            // CreateSegmentSlot2 and CreateTangentialSlot2, which take their geometry from the
            // calculation classes.
            bool ok_mode = false;

            bool isOk = true;

            // A fresh object with one empty extrusion section. The builders below append to
            // ElementAt(0), so that section must exist before the switch.
            Parameters = new ExtrusionEntityOutParameters();
            Parameters.ExtrusionEntitySections.Add(new RouteSection());

            switch (TypeOfSlots)
            {
                case TypeOfSlots.Round:

                    // The outline starts and ends at the top middle (0, 0, r) so it closes on
                    // itself.
                    Parameters.ExtrusionEntitySections.ElementAt(0).Section
                        .Add(new PipePathPoint(0.0, 0.0, SlotDiameter_sD / 2.0));

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section
                       .Add(new PipePathPoint(0.0, -SlotDiameter_sD / 2.0, SlotDiameter_sD / 2.0));

                    // Corners sit at ±r. Giving each one a Rounding of r (half of SlotDiameter_sD)
                    // turns the square into a circle of that diameter; for a diameter of 10,
                    // corners at ±5 with radius 5. Each index must match the point just added, so
                    // inserting a point means renumbering.
                    Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(1).Rounding = SlotDiameter_sD / 2.0;

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section
                        .Add(new PipePathPoint(0.0, -SlotDiameter_sD / 2.0, -SlotDiameter_sD / 2.0));

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = SlotDiameter_sD / 2.0;

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section
                        .Add(new PipePathPoint(0.0, SlotDiameter_sD / 2.0, -SlotDiameter_sD / 2.0));

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = SlotDiameter_sD / 2.0;

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section
                        .Add(new PipePathPoint(0.0, SlotDiameter_sD / 2.0, SlotDiameter_sD / 2.0));

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(4).Rounding = SlotDiameter_sD / 2.0;

                    Parameters.ExtrusionEntitySections.ElementAt(0).Section
                        .Add(new PipePathPoint(0.0, 0.0, SlotDiameter_sD / 2.0));

                    break;

                case TypeOfSlots.Segment:
                    if (ok_mode == true)
                    {
                        if (CreateSegmentSlot() == false)
                        {
                            isOk = false;
                        }
                    }
                    else
                    {
                        if (CreateSegmentSlot2() == false)
                        {
                            isOk = false;
                        }
                    }

                    break;

                case TypeOfSlots.Tangential:
                    if (ok_mode == true)
                    {
                        if (CreateTangentialSlot() == false)
                        {
                            isOk = false;
                        }
                    }
                    else
                    {
                        if (CreateTangentialSlot2() == false)
                        {
                            isOk = false;
                        }
                    }

                    break;
            }

            // Applied after the switch so it moves whichever profile was drawn. It runs even when
            // a builder failed and added nothing.
            AddOffsetZ(SlotOriginZOffsetValue_sOZOV);

            // Constructs a segment profile itself. It intersects a center line with the inner and
            // outer circles, finds where the slot side meets each diameter using the gap circles,
            // then places rounding points. The result is the same 15-point mirrored outline as
            // CreateSegmentSlot2.
            bool CreateSegmentSlot()
            {
                // Center line through the origin at 90 - SlotSegmentAngle_sSA / 2 degrees; for an
                // angle of 60 that is 60.
                ConstructionLine CrossSectionProfileCenterLine = new ConstructionLine(new Point2D(0.0, 0.0), (90.0 - SlotSegmentAngle_sSA / 2.0));

                Circle sD = new Circle(SlotInnerDiameter_sID / 2.0, 0.0, 0.0);
                Circle sDo = new Circle(SlotOuterDiameter_sOD / 2.0, 0.0, 0.0);
                // Circle enlarged by Rounding. Where the side line offset by Rounding crosses it,
                // there is a point Rounding away from both the inner circle and the side.
                Circle sDid = new Circle(SlotInnerDiameter_sID / 2.0 + Rounding, 0.0, 0.0);

                Point2D innerDiameterPoint =
                    Point2D.LineCircleIntersectionWithConstrain(
                        CrossSectionProfileCenterLine, sD,
                        0, SlotInnerDiameter_sID / 2.0,
                        0, SlotInnerDiameter_sID / 2.0);

                Point2D outerDiameterPoint =
                    Point2D.LineCircleIntersectionWithConstrain(
                        CrossSectionProfileCenterLine, sDo,
                        0, SlotOuterDiameter_sOD / 2.0,
                        0, SlotOuterDiameter_sOD / 2.0);

                ConstructionLine PerpendicularAtInnerDiameterPoint = Point2D.GetPerpendicularThroughtAPoint(CrossSectionProfileCenterLine, innerDiameterPoint);
                ConstructionLine PerpendicularAtOuterDiameterPoint = Point2D.GetPerpendicularThroughtAPoint(CrossSectionProfileCenterLine, outerDiameterPoint);

                // Circles of half the gap width around the center-line points. Where the
                // perpendiculars cross them, t1 and t2 lie half a gap from the center line, which
                // fixes the slot side.
                Circle gapInnerCircle = new Circle(SlotGapAtInnerDiameter_scID / 2.0, innerDiameterPoint.X, innerDiameterPoint.Y);
                Circle gapOuterCircle = new Circle(SlotGapAtOuterDiameter_scOD / 2.0, outerDiameterPoint.X, outerDiameterPoint.Y);

                Point2D t1 = Point2D.LineCircleIntersectionWithConstrain(PerpendicularAtInnerDiameterPoint, gapInnerCircle, Point2D.PointSelectionRule.NearestPositiveToYAxis);
                Point2D t2 = Point2D.LineCircleIntersectionWithConstrain(PerpendicularAtOuterDiameterPoint, gapOuterCircle, Point2D.PointSelectionRule.NearestPositiveToYAxis);

                ConstructionLine BottomSlotSideProfileLine = new ConstructionLine(t1.X, t1.Y, t2.X, t2.Y);

                // Shifting the side by Rounding gives the locus of rounding-arc centers. Crossing
                // it with circles grown or shrunk by Rounding gives lo and ro, and projecting
                // those from the origin onto the real diameters gives the tangent points n and r.
                ConstructionLine LeftOffsetLine = ConstructionLine.GetOffsetLine(BottomSlotSideProfileLine, Rounding, EntityOffsetDirection.Left);

                Point2D lo =
                    Point2D.LineCircleIntersectionWithConstrain(
                        LeftOffsetLine, sDid,
                        0, SlotInnerDiameter_sID,
                        0, SlotInnerDiameter_sID);

                Point2D n = Point2D.LineCircleIntersectionWithConstrain(new ConstructionLine(0.0, 0.0, lo.X, lo.Y), sD, 0, SlotInnerDiameter_sID / 2.0, 0, SlotInnerDiameter_sID / 2.0);

                Circle CrossSectionRightBottomRoundEntityCircle = new Circle(SlotOuterDiameter_sOD / 2.0 - Rounding, 0.0, 0.0);

                Point2D ro =
                    Point2D.LineCircleIntersectionWithConstrain(
                        LeftOffsetLine, CrossSectionRightBottomRoundEntityCircle,
                        0, SlotOuterDiameter_sOD,
                        0, SlotOuterDiameter_sOD);

                Point2D r = Point2D.LineCircleIntersectionWithConstrain(new ConstructionLine(0.0, 0.0, ro.X, ro.Y), sDo, 0, SlotOuterDiameter_sOD / 2.0, 0, SlotOuterDiameter_sOD / 2.0);

                Point2D.LineCircleIntersectionWithConstrain(
                    CrossSectionProfileCenterLine, sDo,
                    0, SlotOuterDiameter_sOD,
                    0, SlotOuterDiameter_sOD);

                Point2D.LineCircleIntersectionWithConstrain(
                    CrossSectionProfileCenterLine, sD,
                    0, SlotInnerDiameter_sID,
                    0, SlotInnerDiameter_sID);

                ConstructionLine OuterAxesLine = new ConstructionLine(new Point2D(0.0, SlotOuterDiameter_sOD / 2.0), 0.0);
                ConstructionLine InnerAxesLine = new ConstructionLine(new Point2D(0.0, SlotInnerDiameter_sID / 2.0), 0.0);

                ConstructionLine.GetOffsetLine(CrossSectionProfileCenterLine, 20.0, EntityOffsetDirection.Left);


                // to and ti are the corners where the unrounded side meets the outer and inner
                // circles; they carry the Rounding below.
                Point2D to = Point2D.LineCircleIntersectionWithConstrain(BottomSlotSideProfileLine, sDo, 0, SlotOuterDiameter_sOD, 0, SlotOuterDiameter_sOD);

                Point2D ti = Point2D.LineCircleIntersectionWithConstrain(BottomSlotSideProfileLine, sD, 0, SlotInnerDiameter_sID, 0, SlotInnerDiameter_sID);

                //perpendiculars to find center between points
                Point2D tggo = new Point2D((n.X / 2.0), ((n.Y + SlotInnerDiameter_sID / 2.0) / 2.0));
                Point2D gggo = new Point2D((r.X / 2.0), ((r.Y + SlotOuterDiameter_sOD / 2.0) / 2.0));

                // Each perpendicular bisector of the chord from the top center point to n or r
                // meets the horizontal line at that radius. The resulting points eo1 and fo1 carry
                // the diameter-sized Rounding that bends the outline along the circle.
                ConstructionLine zo1 = Point2D.GetPerpendicularThroughtAPoint(new ConstructionLine(0, SlotInnerDiameter_sID / 2.0, n.X, n.Y), tggo);
                ConstructionLine mo1 = Point2D.GetPerpendicularThroughtAPoint(new ConstructionLine(0, SlotOuterDiameter_sOD / 2.0, r.X, r.Y), gggo);

                Point2D eo1 = new Point2D();
                Point2D.LinesIntersection(InnerAxesLine, zo1, out eo1);

                Point2D fo1 = new Point2D();
                Point2D.LinesIntersection(OuterAxesLine, mo1, out fo1);

                // Writes the right half from the top center down to the inner center, then the
                // same points with X negated back up to the top center. Each Rounding index refers
                // to the point just added.
                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, 0.0, SlotOuterDiameter_sOD / 2.0));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, fo1.X, fo1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(1).Rounding = SlotOuterDiameter_sOD / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, r.X, r.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, to.X, to.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, ti.X, ti.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(4).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, n.X, n.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, eo1.X, eo1.Y));


                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(6).Rounding = SlotInnerDiameter_sID / 2.0;


                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, 0.0, SlotInnerDiameter_sID / 2.0));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -eo1.X, eo1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(8).Rounding = SlotInnerDiameter_sID / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -n.X, n.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -ti.X, ti.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(10).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -to.X, to.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(11).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -r.X, r.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -fo1.X, fo1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(13).Rounding = SlotOuterDiameter_sOD / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, 0.0, SlotOuterDiameter_sOD / 2.0));

                return true;

            }

            // Sends diameters, slot count, Rounding and both gaps to SegmentSlotCalculation and
            // writes its points as a closed outline that is symmetric about the vertical axis.
            // When Calculate fails it returns false before any point is added.
            bool CreateSegmentSlot2()
            {
                SegmentSlotCalculationInput segmentSlotCalculationInput = new SegmentSlotCalculationInput
                {
                    InnerDiameter = SlotInnerDiameter_sID,
                    OuterDiameter = SlotOuterDiameter_sOD,
                    NumberOfSlots = NumberOfSlots,
                    Rounding = Rounding,
                    GapAtInnerDiameter = SlotGapAtInnerDiameter_scID,
                    GapAtOuterDiameter = SlotGapAtOuterDiameter_scOD
                };

                SegmentSlotCalculation segmentSlotCalculation = new SegmentSlotCalculation(segmentSlotCalculationInput);

                var SegmentSlotCalculationOutputForConstruction = segmentSlotCalculation.OutputForConstruction;

                if (!segmentSlotCalculation.Calculate())
                    return false;

                //CrossSectionView

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, 0.0, SlotOuterDiameter_sOD / 2.0));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, SegmentSlotCalculationOutputForConstruction.OuterLeftPoint.X, SegmentSlotCalculationOutputForConstruction.OuterLeftPoint.Y));

                // Rounding of half the outer diameter on OuterLeftPoint makes the top of the
                // outline follow the outer circle.
                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(1).Rounding = SlotOuterDiameter_sOD / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, SegmentSlotCalculationOutputForConstruction.OuterRoundingStartPoint.X, SegmentSlotCalculationOutputForConstruction.OuterRoundingStartPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, SegmentSlotCalculationOutputForConstruction.OuterPoint.X, SegmentSlotCalculationOutputForConstruction.OuterPoint.Y));

                // The two side corners get the slot Rounding; these are where the slot side meets
                // the outer and inner diameters.
                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, SegmentSlotCalculationOutputForConstruction.InnerPoint.X, SegmentSlotCalculationOutputForConstruction.InnerPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(4).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, SegmentSlotCalculationOutputForConstruction.InnerRoundingStartPoint.X, SegmentSlotCalculationOutputForConstruction.InnerRoundingStartPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, SegmentSlotCalculationOutputForConstruction.InnerLeftPoint.X, SegmentSlotCalculationOutputForConstruction.InnerLeftPoint.Y));

                // Rounding of half the inner diameter makes the bottom of the outline follow the
                // inner circle between InnerLeftPoint and its mirror.
                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(6).Rounding = SlotInnerDiameter_sID / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, 0.0, SlotInnerDiameter_sID / 2.0));

                // From here the points repeat in reverse order with X negated, giving the mirrored
                // half; index 8 mirrors 6, 10 mirrors 4, and so on.
                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -SegmentSlotCalculationOutputForConstruction.InnerLeftPoint.X, SegmentSlotCalculationOutputForConstruction.InnerLeftPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(8).Rounding = SlotInnerDiameter_sID / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -SegmentSlotCalculationOutputForConstruction.InnerRoundingStartPoint.X, SegmentSlotCalculationOutputForConstruction.InnerRoundingStartPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -SegmentSlotCalculationOutputForConstruction.InnerPoint.X, SegmentSlotCalculationOutputForConstruction.InnerPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(10).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -SegmentSlotCalculationOutputForConstruction.OuterPoint.X, SegmentSlotCalculationOutputForConstruction.OuterPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(11).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -SegmentSlotCalculationOutputForConstruction.OuterRoundingStartPoint.X, SegmentSlotCalculationOutputForConstruction.OuterRoundingStartPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, -SegmentSlotCalculationOutputForConstruction.OuterLeftPoint.X, SegmentSlotCalculationOutputForConstruction.OuterLeftPoint.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(13).Rounding = SlotOuterDiameter_sOD / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, 0.0, SlotOuterDiameter_sOD / 2.0));

                return true;
            }

            // Constructs a tangential profile itself. It finds the slot side from the gap offsets,
            // then the rounding points at the outer circle and at the inner horizontal line. It
            // returns false when no rounding point exists on the shrunken outer circle.
            bool CreateTangentialSlot()
            {
                EntityOffsetDirection tangentialOffsetDirection = EntityOffsetDirection.BottomRight;

                // Angles above 90 flip the gap offsets upward; at 90 and below they go to
                // BottomRight.
                if (SlotSegmentAngle_sSA > 90)
                    tangentialOffsetDirection = EntityOffsetDirection.TopRight;

                ConstructionLine CrossSectionProfileCenterLine;

                // At exactly 90 the center line is horizontal; otherwise it is drawn at
                // SlotSegmentAngle_sSA + 90 degrees.
                if (SlotSegmentAngle_sSA == 90)
                    CrossSectionProfileCenterLine = new ConstructionLine(new Point2D(0.0, 0.0), 0.0);
                else
                    CrossSectionProfileCenterLine = new ConstructionLine(new Point2D(0.0, 0.0), (SlotSegmentAngle_sSA + 90));

                Circle sD = new Circle(SlotInnerDiameter_sID / 2.0, 0.0, 0.0);
                Circle sDo = new Circle(SlotOuterDiameter_sOD / 2.0, 0.0, 0.0);

                Point2D innerDiameterPoint = new Point2D();

                // The search window for the inner point depends on the angle range: upper half
                // below 90, left half at 90, lower half between 90 and 180. Outside 0 to 180 the
                // point stays default-constructed.
                if (0 <= SlotSegmentAngle_sSA && SlotSegmentAngle_sSA < 90)
                {
                    innerDiameterPoint =
                        Point2D.LineCircleIntersectionWithConstrain(
                            CrossSectionProfileCenterLine, sD,
                            -sDo.radius, sDo.radius,
                            0, sDo.radius);
                }
                else if (SlotSegmentAngle_sSA == 90)
                {
                    innerDiameterPoint =
                        Point2D.LineCircleIntersectionWithConstrain(
                            CrossSectionProfileCenterLine, sD,
                            -sDo.radius, 0.0,
                            -sDo.radius, sDo.radius);
                }
                else if (90 < SlotSegmentAngle_sSA && SlotSegmentAngle_sSA < 180)
                {
                    innerDiameterPoint =
                        Point2D.LineCircleIntersectionWithConstrain(
                            CrossSectionProfileCenterLine, sD,
                            -sDo.radius, sDo.radius,
                            -sDo.radius, 0.0);
                }

                ConstructionLine PerpendicularAtInnerDiameterPoint = Point2D.GetPerpendicularThroughtAPoint(CrossSectionProfileCenterLine, innerDiameterPoint);

                Point2D searchOuterCircleIntersectingPoint = new Point2D(0, SlotInnerDiameter_sID / 2.0);

                // Perpendicular to the vertical axis through (0, inner radius), which is the
                // horizontal line at the inner radius. It bounds the slot's inner end at qp.
                ConstructionLine searchOuterYDOLine = Point2D.GetPerpendicularThroughtAPoint(new ConstructionLine(new Point2D(0.0, 0.0), 90.0), searchOuterCircleIntersectingPoint);

                // Both gap offsets start from the same perpendicular, so the side line tilts by
                // the difference between the outer and inner gaps.
                ConstructionLine PerpendicularAtOuterDiameterPointR = ConstructionLine.GetOffsetLine(PerpendicularAtInnerDiameterPoint, SlotGapAtOuterDiameter_scOD, tangentialOffsetDirection);
                ConstructionLine PerpendicularAtInnerDiameterPointI = ConstructionLine.GetOffsetLine(PerpendicularAtInnerDiameterPoint, SlotGapAtInnerDiameter_scID, tangentialOffsetDirection);

                Point2D t2 =
                    Point2D.LineCircleIntersectionWithConstrain(
                        PerpendicularAtOuterDiameterPointR, sDo,
                        -SlotOuterDiameter_sOD / 2, SlotOuterDiameter_sOD / 2,
                        0.0, SlotOuterDiameter_sOD / 2.0);

                Point2D t1 =
                    Point2D.LineCircleIntersectionWithConstrain(
                        PerpendicularAtInnerDiameterPointI, sD,
                        -SlotOuterDiameter_sOD / 2, SlotOuterDiameter_sOD / 2,
                        0.0, SlotOuterDiameter_sOD / 2.0);

                ConstructionLine BottomSlotSideProfileLine = new ConstructionLine(t2.X, t2.Y, t1.X, t1.Y);

                Point2D qp;
                Point2D.LinesIntersection(BottomSlotSideProfileLine, searchOuterYDOLine, out qp);

                Circle FindTopYDOCircle = new Circle(SlotOuterDiameter_sOD / 2.0 - Rounding, 0.0, 0.0);

                EntityOffsetDirection offsetDirection = EntityOffsetDirection.Bottom;

                // The angle is brought to 0 to 360 before the test; for example, -30 becomes 330,
                // which picks Bottom, while 180 picks Top.
                double angle = BottomSlotSideProfileLine.GetAngle();

                if (angle < 0)
                    angle = angle + 360;

                if (angle >= 90 && angle <= 270)
                {
                    offsetDirection = EntityOffsetDirection.Top;
                }

                ConstructionLine lt4 = ConstructionLine.GetOffsetLine(BottomSlotSideProfileLine, Rounding, offsetDirection);

                Point2D do2 =
                    Point2D.LineCircleIntersectionWithConstrain(
                        lt4, FindTopYDOCircle,
                        0.0, sDo.radius,
                        0.0, sDo.radius);

                // Returns before any point is added, so a failure leaves the extrusion section
                // empty.
                if (do2 == null)
                    return false;

                // A ray from the origin through do2 meets the outer circle at f23. The tangent
                // there meets the side line at fxo1, the corner vertex that carries Rounding.
                ConstructionLine io3 = new ConstructionLine(0.0, 0.0, do2.X, do2.Y);

                Point2D f23 =
                    Point2D.LineCircleIntersectionWithConstrain(
                        io3, sDo,
                        0.0, sDo.radius,
                        0.0, sDo.radius);

                Point2D fxo1;
                Point2D.LinesIntersection(Point2D.GetPerpendicularThroughtAPoint(io3, f23), BottomSlotSideProfileLine, out fxo1);

                Point2D mn1 =
                    Point2D.LineCircleIntersectionWithConstrain(
                        BottomSlotSideProfileLine, FindTopYDOCircle,
                        -sDo.radius, sDo.radius,
                        0.0, sDo.radius);

                // Same construction at the inner horizontal line: a line moved up by Rounding
                // meets the shrunken circle, and that gives the outer-circle point zzz1 and the
                // corner vertex w1.
                Point2D nm1 =
                    Point2D.LineCircleIntersectionWithConstrain(
                        ConstructionLine.GetOffsetLine(searchOuterYDOLine, Rounding, EntityOffsetDirection.Top), FindTopYDOCircle,
                        0.0, sDo.radius,
                        0.0, sDo.radius);

                ConstructionLine mn1_ = new ConstructionLine(0.0, 0.0, nm1.X, nm1.Y);

                Point2D zzz1 =
                    Point2D.LineCircleIntersectionWithConstrain(
                        mn1_, sDo,
                        0.0, sDo.radius,
                        0.0, sDo.radius);

                Point2D w1;
                Point2D.LinesIntersection(Point2D.GetPerpendicularThroughtAPoint(mn1_, zzz1), searchOuterYDOLine, out w1);

                ConstructionLine xzaa = new ConstructionLine(f23.X, f23.Y, zzz1.X, zzz1.Y);

                // The perpendicular bisector of chord f23 to zzz1 meets the tangent at zzz1 at
                // fg1. That vertex carries the outer radius so the outline follows the outer
                // circle between the two points.
                Point2D zzz2 = new Point2D((f23.X + zzz1.X) / 2.0, (f23.Y + zzz1.Y) / 2.0);

                ConstructionLine gba = Point2D.GetPerpendicularThroughtAPoint(xzaa, zzz2);

                Point2D fg1;
                Point2D.LinesIntersection(Point2D.GetPerpendicularThroughtAPoint(new ConstructionLine(0, 0, zzz1.X, zzz1.Y), zzz1), gba, out fg1);

                double directionSign = 1;

                if (this.TangentialSlotsDirection == TangentialSlotsDirection.AntiClockWise)
                    directionSign = -1.0;

                // The outline starts and ends at mn1, where the unrounded side meets the shrunken
                // outer circle.
                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * mn1.X, mn1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * fxo1.X, fxo1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(1).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * f23.X, f23.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * fg1.X, fg1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = SlotOuterDiameter_sOD / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * zzz1.X, zzz1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * w1.X, w1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(5).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * qp.X, qp.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(6).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * mn1.X, mn1.Y));

                return true;
            }

            // Sends diameters, count, Rounding, both gaps and the direction to
            // TangentialSlotCalculation and writes its seven points as a closed outline ending on
            // Point1 again. When Calculate fails it returns false before any point is added.
            bool CreateTangentialSlot2()
            {
                TangentialSlotCalculationInput tangentialSlotCalculationInput = new TangentialSlotCalculationInput
                {
                    InnerDiameter = SlotInnerDiameter_sID,
                    OuterDiameter = SlotOuterDiameter_sOD,
                    NumberOfSlots = NumberOfSlots,
                    Rounding = Rounding,
                    GapAtInnerDiameter = SlotGapAtInnerDiameter_scID,
                    GapAtOuterDiameter = SlotGapAtOuterDiameter_scOD,
                    Direction = TangentialSlotsDirection
                };

                TangentialSlotCalculation tangentialSlotCalculation = new TangentialSlotCalculation(tangentialSlotCalculationInput);

                var OutputForConstruction = tangentialSlotCalculation.OutputForConstruction;

                if (!tangentialSlotCalculation.Calculate())
                    return false;

                double directionSign = 1;

                // AntiClockWise negates the horizontal coordinate of every point, so Point2 at 12
                // is written at -12 and the profile is mirrored.
                if (this.TangentialSlotsDirection == TangentialSlotsDirection.AntiClockWise)
                    directionSign = -1.0;

                //CrossSectionView
                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point1.X, OutputForConstruction.Point1.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point2.X, OutputForConstruction.Point2.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(1).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point3.X, OutputForConstruction.Point3.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point4.X, OutputForConstruction.Point4.Y));

                // Point4 gets half the outer diameter so the outline runs along the outer circle;
                // the other three rounded points get the slot Rounding.
                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = SlotOuterDiameter_sOD / 2.0;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point5.X, OutputForConstruction.Point5.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point6.X, OutputForConstruction.Point6.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(5).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point7.X, OutputForConstruction.Point7.Y));

                Parameters.ExtrusionEntitySections.ElementAt(0).Section.ElementAt(6).Rounding = Rounding;

                Parameters.ExtrusionEntitySections.ElementAt(0).Section
                    .Add(new PipePathPoint(0.0, directionSign * OutputForConstruction.Point1.X, OutputForConstruction.Point1.Y));

                return true;
            }

            // del + 90 equals 90 - DiskSlopeAngle. At a slope of 90 both trigonometric arguments
            // are 0, so Zn is 0 and Dz equals DiskWidth, which gives a rectangle from X 0 to
            // DiskWidth.
            double del = -DiskSlopeAngle;

            // Horizontal shift of the outer edge relative to the inner edge: the radial height
            // times the tangent of the lean.
            double Zn = (DiskOuterDiameter - DiskInnerDiameter) / 2 * Math.Tan(Utilities.ToRadians(del + 90));

            // Horizontal width of the leaning band, which is DiskWidth divided by the cosine of
            // the lean.
            double Dz = DiskWidth / Math.Cos(Utilities.ToRadians(90 + del));

            Point2D A = new Point2D(Zn, DiskOuterDiameter / 2);//top left
            Point2D B = new Point2D(Zn + Dz, DiskOuterDiameter / 2);//top right

            // The inner edge starts at X 0 and the outer edge is shifted by Zn; both are Dz wide.
            Point2D C = new Point2D(0.0, DiskInnerDiameter / 2);//bottom left
            Point2D D = new Point2D(Dz, DiskInnerDiameter / 2);//bottom right

            ConstructionLine BC = new ConstructionLine(C, A);
            ConstructionLine AD = new ConstructionLine(D, B);
            ConstructionLine AB = new ConstructionLine(A, B);
            ConstructionLine CD = new ConstructionLine(C, D);

            EntityOffsetDirection LeftConstructionLineOffsetDirection = EntityOffsetDirection.Left;
            EntityOffsetDirection RightConstructionLineOffsetDirection = EntityOffsetDirection.Right;

            if (DiskSlopeAngle - 90 > 0.0)
            {
                LeftConstructionLineOffsetDirection = EntityOffsetDirection.BottomLeft;
                RightConstructionLineOffsetDirection = EntityOffsetDirection.TopRight;
            }
            else if (DiskSlopeAngle - 90 < 0.0)
            {
                LeftConstructionLineOffsetDirection = EntityOffsetDirection.TopLeft;
                RightConstructionLineOffsetDirection = EntityOffsetDirection.BottomRight;
            }

            ConstructionLine OFSTL = ConstructionLine.GetOffsetLine(BC, 0.0, LeftConstructionLineOffsetDirection);
            ConstructionLine OFSTR = ConstructionLine.GetOffsetLine(AD, 0.0, RightConstructionLineOffsetDirection);

            // Parameters was just created, so this is the first rotation section. Its order
            // (bottom-left, top-left, top-right, bottom-right, closing point) is what
            // UpdateSlotParameters reads back.
            Parameters.RotationEntitySections.Add(new RouteSection());

            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(C.X, 0.0, DiskInnerDiameter / 2.0));//bottom left

            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(A.X, 0.0, DiskOuterDiameter / 2.0));//top left

            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(B.X, 0.0, DiskOuterDiameter / 2.0));//top right

            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(D.X, 0.0, DiskInnerDiameter / 2.0));//bottom right

            Parameters.RotationEntitySections.ElementAt(0).Section
                .Add(new PipePathPoint(C.X, 0.0, DiskInnerDiameter / 2.0));//close section

            double extrusionLength = 0;

            // For slopes from 90 up to 180, Zn is zero or negative, so A is leftmost and D
            // rightmost. Below 90 the outer edge shifts right, so C at 0 and B bound the span. At
            // 90 with DiskWidth 12 both give 12.
            if (DiskSlopeAngle - 90 >= 0.0)
            {
                extrusionLength = Math.Abs(A.X) + Math.Abs(D.X);
            }
            else
            {
                extrusionLength = Math.Abs(B.X) + Math.Abs(C.X);
            }

            Parameters.ExtrusionEntitySectionExtrusionPositiveValue = extrusionLength;
            Parameters.ExtrusionEntitySectionExtrusionNegativeValue = extrusionLength;

            // The disk profile is revolved a full turn from 0 with no local offset or rotation.
            Parameters.RotationEntitySectionRotationAngleValue = 360.0;
            Parameters.RotationEntitySectionRotationStartAngle = 0.0;

            Parameters.RotationEntitySectionXOffsetValue = 0.0;
            Parameters.RotationEntitySectionYOffsetValue = 0.0;
            Parameters.RotationEntitySectionZOffsetValue = 0.0;

            Parameters.RotationEntitySectionXRotateValue = 0.0;
            Parameters.RotationEntitySectionYRotateValue = 0.0;
            Parameters.RotationEntitySectionZRotateValue = 0.0;

            // Only the X translation and X rotation come from the slot; the other axes are fixed
            // at zero.
            Parameters.XAxisTranslation = SlotOriginXOffsetValue_sOXOV;
            Parameters.YAxisTranslation = 0.0;
            Parameters.ZAxisTranslation = 0.0;

            Parameters.XAxisRotation = SlotXRotationValue_sXRV;
            Parameters.YAxisRotation = 0.0;
            Parameters.ZAxisRotation = 0.0;

            // A facet is applied only for one-sided slots. With Through, it is forced off whatever
            // FacetEdgeType holds.
            if (SlotPosition == SlotPosition.Through)
            {
                Parameters.FacetEdgeType = FacetEdgeType.None;
                Parameters.FacetValue = 0.0;
            }
            else
            {
                Parameters.FacetEdgeType = FacetEdgeType;
                Parameters.FacetValue = FacetValue;
            }

            // Count, behaviour and merge flag are copied unchanged for whatever consumes
            // Parameters.
            Parameters.NumberOfElements = NumberOfSlots;

            Parameters.Behaviour = Behaviour;

            Parameters.MergeIntoOneEntity = MergeIntoOneEntity;

            // False only when the segment or tangential builder failed; everything else in
            // Parameters is filled either way.
            return isOk;
        }
    }
}
