/*
 * Turns the spoke settings held on this object into section outlines for one spoke, then sets how
 * that spoke is placed. CalculationSpokeOutParameters must run first. It replaces SpokeParameters
 * with a new result object. For Planar spokes it fills an upper and a lower loft outline directly
 * from the dimension properties. For Ellipsoidal spokes it runs EllipsoidalSpokeCalculation and
 * builds guide lines, cross-section planes and filler outlines from the named points that
 * calculation returns. CalculationSpokeOrientationParameters then writes translation, rotation and
 * the merge flag into that same object, and it does nothing while the object is null. Each outline
 * call creates a new object, so orientation has to be set again after every recalculation.
 */
using System;
using System.Linq;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Constructor of spokes
    /// </summary>
    class Spoke : WheelPart
    {
        /// <summary>
        /// A type of spokes
        /// </summary>
        internal TypeOfSpokes TypeOfSpokes { get; set; }

        /// <summary>
        /// Side contact of spokes with the wheel disc
        /// </summary>
        internal SpokeContactWithDiscSide SpokeContactWithDiscSide { get; set; }

        /// <summary>
        /// Offset by XOffset
        /// </summary>
        internal double SpokeOriginXOffsetValue_sOXOV { get; set; }

        /// <summary>
        /// Offset by YOffset
        /// </summary>
        internal double SpokeOriginYOffsetValue_sOYOV { get; set; }

        /// <summary>
        /// Offset by ZOffset
        /// </summary>
        internal double SpokeOriginZOffsetValue_sOZOV { get; set; }

        /// <summary>
        /// Spoke rotation around the X axis
        /// </summary>
        internal double SpokeXRotationValue_sXRV { get; set; }

        /// <summary>
        /// The height of the spoke's upper rectangle
        /// </summary>
        internal double SpokeHeight_sH { get; set; }

        /// <summary>
        /// Spoke thickness
        /// </summary>
        internal double SpokeThickness_sTh { get; set; }

        /// <summary>
        /// Inner spoke length
        /// </summary>
        internal double SpokeInnerLength_sIL { get; set; }

        /// <summary>
        /// Spoke Dimensions Spoke Outer Length
        /// </summary>
        internal double SpokeOuterLength_sOL { get; set; }

        /// <summary>
        /// Spoke Dimensions Spoke Slope Angle
        /// </summary>
        internal double SpokeSlopeAngle_sSA { get; set; }

        /// <summary>
        /// Spoke Dimensions Spoke Tilt Angle
        /// </summary>
        internal double SpokeTiltAngle_sTA { get; set; }

        /// <summary>
        /// Overall Spoke Layout Spoke Orientation Spoke Z Rotation
        /// </summary>
        internal double SpokeZRotationValue_sZRV { get; set; }

        /// <summary>
        /// Overall Spoke Layout Spoke Pattern Taper Angle
        /// </summary>
        internal double SpokePatternTaperAngle_sPTA { get; set; }

        /// <summary>
        /// Spoke Dimensions Radial Placement Number of spokes
        /// </summary>
        public int NumberOfSpokesInRow { get; set; }

        /// <summary>
        /// RimOuterDiameter (this is the diameter of the RimDiameterLocationEntity)
        /// </summary>
        public double OuterDiameter { get; set; }

        /// <summary>
        /// RimInnerDiameter (this is the diameter of the HubDiameterLocationEntity)
        /// </summary>
        public double InnerDiameter { get; set; }

        /// <summary>
        /// RimInnerConstructionDiameter (this is a diameter relating to the spokes, but is not the spokes)
        /// </summary>
        public double InnerConstructionDiameter { get; set; }

        /// <summary>
        /// Ellipse Spoke's Inner Lenght
        /// </summary>
        public double SpokeEllipseInnerLenght_sEIL { get; set; }

        /// <summary>
        /// SpokeEllipseInnerWidth (2*SpokeEllipseInnerWidth) is the width of the ellipse at the end of the spoke adjacent to the rim
        /// </summary>
        public double SpokeEllipseInnerWidth_sEIW { get; set; }

        /// <summary>
        /// Ellipse Spoke's Outer Lenght
        /// </summary>
        public double SpokeEllipseOuterLenght_sEOL { get; set; }

        /// <summary>
        /// SpokeEllipseLength (2*SpokeEllipseOuterWidth) is the width of the ellipse at the end of the spoke adjacent to the center of the wheel
        /// </summary>
        public double SpokeEllipseOuterWidth_sEOW { get; set; }

        /// <summary>
        /// Rim Riff Length
        /// </summary>
        public double RimRiffLength_rRL { get; set; }

        /// <summary>
        /// RiffRimWidth is the width of the riffle that is on the opposite side of the rim and adjacent to the spoke itself
        /// </summary>
        public double RimRiffWidth_rRW { get; set; }

        /// <summary>
        /// RimOuterRounding - with this rounding the outer ellipse of the spoke will be rounded off
        /// </summary>
        public double OuterRimRounding_orR { get; set; }

        /// <summary>
        /// RimInnerRounding - with this rounding the point of the ellipse adjacent to the hub will be rounded at the end of the construction
        /// </summary>
        public double InnerRimRounding_irR { get; set; }

        /// <summary>
        /// HubOuterRounding is a rounding that appears at the end of the spoke adjacent to the hub
        /// </summary>
        public double OuterHubRounding_ohR { get; set; }

        /// <summary>
        /// Outer diameter offset
        /// </summary>
        public double OuterDiameterOffset { get; set; }

        /// <summary>
        /// Additional Riff Outer Offset
        /// </summary>
        public double AdditionalRiffOuterOffset { get; set; }

        /// <summary>
        /// Ellipsoid Spoke Directions Ellipse Spoke Inner Radius
        /// </summary>
        public EllipseSpokeInnerRadiusType EllipseSpokeInnerRadiusType { get; set; }

        /// <summary>
        /// Type of Geometry Position (on the positive or negative side of the X axis) - for ellipse spokes only
        /// </summary>
        public GeometryPositionType GeometryPositionType { get; set; }

        /// <summary>
        /// The edge value for spokes
        /// </summary>
        public double FacetEdgeValue { get; set; }

        /// <summary>
        /// Reverse the spoke - for ellipse spokes only
        /// </summary>
        public bool IsSpokeReversed { get; set; }

        /// <summary>
        /// Combine spokes into one entity
        /// </summary>
        internal bool MergeIntoOneEntity { get; set; }

        /// <summary>
        /// Binding to offsets
        /// </summary>
        internal bool HasBinding { get; set; }

        /// <summary>
        /// Reference center point with X offset in global coordinate system
        /// </summary>
        internal double ReferenceCenterPointX { get; set; }

        /// <summary>
        /// Reference center point with Y offset in global coordinate system
        /// </summary>
        internal double ReferenceCenterPointY { get; set; }

        /// <summary>
        /// Reference center point with Z offset in global coordinate system
        /// </summary>
        internal double ReferenceCenterPointZ { get; set; }

        /// <summary>
        /// The spoke of the calculated parameters
        /// </summary>
        internal WheelOutParameters SpokeParameters { get; set; }

        /// <summary>
        /// Calculation of spoke parameters
        /// </summary>
        public EllipsoidalSpokesConstructionResult CalculationSpokeOutParameters()
        {
            // Planar construction has no failure path here, so Result stays Ok for it. The
            // Ellipsoidal branch returns the calculation's own result instead. A TypeOfSpokes
            // value that matches neither case also ends with Ok, and in that case SpokeParameters
            // is not touched.
            var Result = EllipsoidalSpokesConstructionResult.Ok;

            // The spoke type picks between two separate builders. Planar writes two closed loft
            // outlines straight from the dimension properties. Ellipsoidal hands off to the local
            // function below, which depends on an external point calculation and can report a
            // failure value.
            switch (TypeOfSpokes)
            {
                // A planar spoke gets two closed outlines, each made of a centre start point, four
                // corners and a repeat of the start. The upper outline's shape is chosen by
                // IsConnectedToRim and the lower outline's shape by IsConnectedToHub.
                case TypeOfSpokes.Planar:
                    // A new result object is created on every call. Sections from an earlier
                    // calculation, and any orientation values set on the old object, do not carry
                    // over, so CalculationSpokeOrientationParameters has to be called again
                    // afterwards.
                    this.SpokeParameters = new LoftEntityOutParameters();
                    // The as cast cannot give null here, because the property was just assigned a
                    // LoftEntityOutParameters. The local is only a typed handle to the same
                    // object, so writing through it fills SpokeParameters.
                    var planarSpokeParameters = SpokeParameters as LoftEntityOutParameters;

                    // X offset of the upper outline, computed as the height times tan(90 - slope).
                    // With height 20 and slope 45 the offset is 20 · tan 45 = 20. With slope 60 it
                    // is 20 · tan 30 ≈ 11.55. At slope 90 it is 0, which puts the upper outline
                    // straight above the origin in X.
                    double OuterYFoXOffsetAdjacentToRim = SpokeHeight_sH * Math.Tan(Utilities.ToRadians(90 - SpokeSlopeAngle_sSA));

                    // Upper part
                    // Upper first construction line
                    planarSpokeParameters.LoftEntityUpperSections.Add(new RouteSection());
                    // When the rim is attached, every point of the upper outline lies at
                    // SpokeHeight_sH plus the Z origin offset. When it is not, the else branch
                    // drops the near-edge points below that height.
                    if (IsConnectedToRim)
                    {
                        // The upper outline starts on the centre line (Y = 0) at the slope offset.
                        // The same point is added again as the sixth point, so the loop closes.
                        // The Rounding indices 1 to 4 used below refer to the four corners between
                        // these two copies.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim, 0, SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                        // First corner. The near edge widens beyond half the thickness by
                        // SpokeOuterLength_sOL · tan(taper). With thickness 10, outer length 40
                        // and taper 5 degrees, the half width here is 5 + 40 · 0.0875 ≈ 8.5. The
                        // far edge added next keeps a half width of exactly 5.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim, -SpokeThickness_sTh / 2 - SpokeOuterLength_sOL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)), SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                        // Corner rounding depends on which side touches the disc. None rounds all
                        // four corners, and Left rounds only the two far corners at indices 2 and
                        // 3. Any other value leaves every corner sharp. Each index must match the
                        // point just added, so inserting a point earlier in the list shifts which
                        // corner gets rounded.
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(1).Rounding = FacetEdgeValue;
                        }
                        // Far corner, placed SpokeOuterLength_sOL further along X at exactly half
                        // the thickness. The outline therefore narrows from the widened near edge
                        // to the far edge.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim + SpokeOuterLength_sOL, -SpokeThickness_sTh / 2, SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(2).Rounding = FacetEdgeValue;
                        }

                        // Mirror of the previous corner on the +Y side. Together the two corners
                        // form the straight far edge, whose width is SpokeThickness_sTh.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim + SpokeOuterLength_sOL, SpokeThickness_sTh / 2, SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(3).Rounding = FacetEdgeValue;
                        }

                        // Mirror of the first corner on the +Y side, widened by the same taper
                        // term, so the outline is symmetric about Y = 0.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim, SpokeThickness_sTh / 2 + SpokeOuterLength_sOL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)), SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(4).Rounding = FacetEdgeValue;
                        }
                        // Closing point, identical to the first point, so the upper outline forms
                        // a closed loop of six points.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim, 0, SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                    }
                    else
                    {
                        // Without the rim connection, the near edge is lowered by FacetEdgeValue +
                        // 5 below the full height. Its X offset follows the same slope rule,
                        // applied to the lowered height. With height 20, facet 2 and slope 45, the
                        // lowered height is 13 and the offset is 13 · tan 45 = 13.
                        double InnerYFoXOffsetAdjacentToHub = (SpokeHeight_sH - FacetEdgeValue - 5) * Math.Tan(Utilities.ToRadians(90 - SpokeSlopeAngle_sSA));

                        // The near-edge points sit at the lowered height. The two far corners
                        // added below stay at the full SpokeHeight_sH, so this outline does not
                        // lie in a single horizontal plane.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToHub, 0, SpokeHeight_sH - FacetEdgeValue - 5 + SpokeOriginZOffsetValue_sOZOV));
                        // The taper widening is scaled by (FacetEdgeValue + 5) / SpokeHeight_sH
                        // and uses SpokeInnerLength_sIL. With inner length 40, taper 5 degrees,
                        // facet 2 and height 20, the extra half width is 40 · 0.0875 · 7 / 20 ≈
                        // 1.22. SpokeHeight_sH must be non-zero here, since it is a divisor.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToHub, -SpokeThickness_sTh / 2 - SpokeInnerLength_sIL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)) * (FacetEdgeValue + 5) / SpokeHeight_sH, SpokeHeight_sH - FacetEdgeValue - 5 + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(1).Rounding = FacetEdgeValue;
                        }

                        // In this branch the far corners sit at the full-height slope offset
                        // itself, with no length added, at half the thickness.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim, -SpokeThickness_sTh / 2, SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(2).Rounding = FacetEdgeValue;
                        }

                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(OuterYFoXOffsetAdjacentToRim, SpokeThickness_sTh / 2, SpokeHeight_sH + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(3).Rounding = FacetEdgeValue;
                        }

                        // Mirror of the lowered near corner on the +Y side, using the same scaled
                        // taper term.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToHub, SpokeThickness_sTh / 2 + SpokeInnerLength_sIL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)) * (FacetEdgeValue + 5) / SpokeHeight_sH, SpokeHeight_sH - FacetEdgeValue - 5 + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(4).Rounding = FacetEdgeValue;
                        }
                        // Repeats the lowered start point so that this variant of the upper
                        // outline also closes.
                        planarSpokeParameters.LoftEntityUpperSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToHub, 0, SpokeHeight_sH - FacetEdgeValue - 5 + SpokeOriginZOffsetValue_sOZOV));
                    }
                    // Bottom part
                    // Lower first construction line
                    planarSpokeParameters.LoftEntityLowerSections.Add(new RouteSection());

                    // When the hub is attached, the lower outline lies flat at the Z origin offset
                    // and starts at X = 0. When it is not, the else branch raises its near edge by
                    // FacetEdgeValue + 5.
                    if (IsConnectedToHub)
                    {
                        // The lower outline is built like the upper one: a centre start, four
                        // corners with the same side-dependent rounding, then a repeat of the
                        // start. It differs only in position and in which length sets the taper.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, SpokeOriginZOffsetValue_sOZOV));
                        // The near edge at X = 0 widens by SpokeInnerLength_sIL · tan(taper)
                        // beyond half the thickness. With thickness 10, inner length 30 and taper
                        // 5 degrees, the half width is 5 + 30 · 0.0875 ≈ 7.6.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(0, -SpokeThickness_sTh / 2 - SpokeInnerLength_sIL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)), SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(1).Rounding = FacetEdgeValue;
                        }

                        // The far corners sit at X = SpokeInnerLength_sIL with half the thickness.
                        // They close the tapered shape that the upper outline continues.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(SpokeInnerLength_sIL, -SpokeThickness_sTh / 2, SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(2).Rounding = FacetEdgeValue;
                        }

                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(SpokeInnerLength_sIL, SpokeThickness_sTh / 2, SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(3).Rounding = FacetEdgeValue;
                        }

                        // Mirror of the widened near corner on the +Y side.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(0, SpokeThickness_sTh / 2 + SpokeInnerLength_sIL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)), SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(4).Rounding = FacetEdgeValue;
                        }
                        // Closing point at the origin, identical to the start point.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, SpokeOriginZOffsetValue_sOZOV));
                    }
                    else
                    {
                        // X offset of the raised near edge of the lower outline when the hub is
                        // not attached, computed as (FacetEdgeValue + 5) · tan(90 - slope). With
                        // facet 2 and slope 60 the offset is 7 · 0.577 ≈ 4.04.
                        double InnerYFoXOffsetAdjacentToRim = (FacetEdgeValue + 5) * Math.Tan(Utilities.ToRadians(90 - SpokeSlopeAngle_sSA));

                        // The raised points sit FacetEdgeValue + 5 above the Z origin offset. The
                        // two corners added at X = 0 stay at the origin height, so this outline
                        // also spans two heights.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToRim, 0, FacetEdgeValue + 5 + SpokeOriginZOffsetValue_sOZOV));
                        // The taper widening is scaled as in the disconnected upper outline, but
                        // it uses SpokeOuterLength_sOL. With length 40, taper 5 degrees, facet 2
                        // and height 20, it adds about 1.22 to the half width.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToRim, -SpokeThickness_sTh / 2 - SpokeOuterLength_sOL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)) * (FacetEdgeValue + 5) / SpokeHeight_sH, FacetEdgeValue + 5 + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(1).Rounding = FacetEdgeValue;
                        }

                        // In this branch the corners sit at X = 0 and at the origin height, half
                        // the thickness from the centre line.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(0, -SpokeThickness_sTh / 2, SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(2).Rounding = FacetEdgeValue;
                        }

                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(0, SpokeThickness_sTh / 2, SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.Left || SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(3).Rounding = FacetEdgeValue;
                        }

                        // Mirror of the raised near corner on the +Y side.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToRim, SpokeThickness_sTh / 2 + SpokeOuterLength_sOL * Math.Tan(Utilities.ToRadians(SpokePatternTaperAngle_sPTA)) * (FacetEdgeValue + 5) / SpokeHeight_sH, FacetEdgeValue + 5 + SpokeOriginZOffsetValue_sOZOV));
                        if (SpokeContactWithDiscSide == SpokeContactWithDiscSide.None)
                        {
                            planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(4).Rounding = FacetEdgeValue;
                        }
                        // Closing point, repeating the raised start point.
                        planarSpokeParameters.LoftEntityLowerSections.ElementAt(0).Section.Add(new PipePathPoint(InnerYFoXOffsetAdjacentToRim, 0, FacetEdgeValue + 5 + SpokeOriginZOffsetValue_sOZOV));
                    }

                    // The spoke count is copied into the result. The outlines above describe a
                    // single spoke and are not repeated here.
                    planarSpokeParameters.NumberOfElements = NumberOfSpokesInRow;
                    break;
                case TypeOfSpokes.Ellipsoidal:
                    // Ellipsoidal spokes return whatever the local function reports, which can be
                    // a failure value. In that case SpokeParameters already holds a new result
                    // object that has not been filled.
                    return CalculationSpokeOutParametersImproved();
            }        
            return Result;

            // Builds an ellipsoidal spoke. It passes the wheel dimensions to
            // EllipsoidalSpokeCalculation and runs Calculate. Only for Ok or TooShort does it then
            // fill the guide lines, cross-section planes and fillers from the calculated points.
            // The nested builders capture output, radiusHubRounding and the dimension properties,
            // so they are called only after all three are ready.
            EllipsoidalSpokesConstructionResult CalculationSpokeOutParametersImproved()
            {
                // Replaced before the calculation runs. A failed calculation therefore leaves a
                // new, unfilled result object rather than the previous spoke's geometry.
                SpokeParameters = new EllipseSpokeEntityOutParameters();

                // Left unassigned until the calculation reports Ok or TooShort. The builders
                // capture it, so C# requires it to be definitely assigned before any builder is
                // called, and the calls therefore follow its assignment.
                double radiusHubRounding;

                var ellipsoidalSpokeParameters = SpokeParameters as EllipseSpokeEntityOutParameters;

                // Input to the point calculation. OuterDiameterOffset is passed as 0, and this
                // class applies its own OuterDiameterOffset afterwards as a Y shift on the rim-end
                // points. Rounding and OuterRimRounding both receive OuterRimRounding_orR. The
                // spoke widths are not passed in, because the builders apply them directly as Y
                // coordinates.
                var ellipsoidalSpokeInput = new EllipsoidalSpokeCalculationInput()
                {
                    InnerDiameter = InnerDiameter,
                    OuterDiameter = OuterDiameter,
                    RiffLength = RimRiffLength_rRL,
                    NumberOfSpokes = NumberOfSpokesInRow,
                    Rounding = OuterRimRounding_orR,
                    OuterRimRounding = OuterRimRounding_orR,
                    OuterHubRounding = OuterHubRounding_ohR,
                    SpokeEllipseInnerLenght = SpokeEllipseInnerLenght_sEIL,
                    OuterDiameterOffset = 0,
                    EllipseSpokeInnerRadiusType = EllipseSpokeInnerRadiusType,
                    InnerConstructionDiameter = InnerConstructionDiameter,
                    AdditionalRiffOuterOffset = AdditionalRiffOuterOffset
                };

                // The calculation produces two-dimensional points. Each builder maps a point's X
                // to X and its Y to the third (Z) argument of PipePathPoint, and supplies the
                // width or offset as the second argument.
                var ellipsoidalSpokeCalculation = new EllipsoidalSpokeCalculation(ellipsoidalSpokeInput);
                // output is read only inside the builders, and they run after Calculate in the
                // switch below. The Y offsets and angles used by the builders also come from
                // output.
                var output = ellipsoidalSpokeCalculation.OutputForConstruction;

                // Builds the centre guide line in the plane Y = 0 as one open path from
                // point12inner to point26; its first and last points differ. Each Rounding is set
                // right after its point is added, so its index is the number of points already in
                // the section minus one.
                void CreateInnerSpokeGuideLine()
                {
                    // The S-shaped type adds two points (point33, point8Ainner) near the hub.
                    // This shifts the rounding indices from 1, 4 and 6 to 1, 3, 6 and 8, and it
                    // also uses the Y offsets from the calculation.
                    if (EllipseSpokeInnerRadiusType == EllipseSpokeInnerRadiusType.CShaped)
                    {
                        // Spoke - planks
                        // Inner spoke guide line - section 1
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.Add(new RouteSection());
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12inner.X, 0, output.point12inner.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point22.X, 0, output.point22.Y));
                        // The bend at point22 uses the calculated hub rounding minus half the
                        // inner ellipse length. With a calculated hub rounding of 40 and
                        // SpokeEllipseInnerLenght_sEIL of 20, the radius is 30, while the side
                        // guide lines bend at the full 40.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.ElementAt(1).Rounding = radiusHubRounding - SpokeEllipseInnerLenght_sEIL / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point11.X, 0, output.point11.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point15.X, 0, output.point15.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point24.X, 0, output.point24.Y));
                        // The bend at point24 uses InnerRimRounding_irR unchanged.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.ElementAt(4).Rounding = InnerRimRounding_irR;
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7inner.X, 0, output.point7inner.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point20.X, 0, output.point20.Y));
                        // The bend at point20 follows the rim circle less the riff length. With
                        // OuterDiameter 400 and RimRiffLength_rRL 15, the radius is 200 - 15 =
                        // 185.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.ElementAt(6).Rounding = OuterDiameter / 2 - RimRiffLength_rRL;
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point26.X, 0, output.point26.Y));
                    }
                    else
                    {
                        // For types other than CShaped, the line starts the same way but passes
                        // point33 and point8Ainner before point22.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.Add(new RouteSection());
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12inner.X, 0, output.point12inner.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point33.X, 0, output.point33.Y));
                        // In the S-shaped type the first bend follows the hub circle enlarged by
                        // half the inner ellipse length. For InnerDiameter = 100 and sEIL = 20,
                        // the radius is 60.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.ElementAt(1).Rounding = InnerDiameter / 2 + SpokeEllipseInnerLenght_sEIL / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point8Ainner.X, 0, output.point8Ainner.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point22.X, 0, output.point22.Y));
                        // Uses the same reduced hub radius as the C-shaped line, now at index 3
                        // because of the two inserted points.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.ElementAt(3).Rounding = radiusHubRounding - SpokeEllipseInnerLenght_sEIL / 2;
                        // point11, point15 and point24 carry their own Y offsets from the
                        // calculation. In this branch the centre line can therefore leave the
                        // plane Y = 0 along the middle of the spoke.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point11.X, output.point11Offset, output.point11.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point15.X, output.point15Offset, output.point15.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point24.X, output.point24Offset, output.point24.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.ElementAt(6).Rounding = InnerRimRounding_irR;
                        // The rim-end points are shifted sideways by this object's
                        // OuterDiameterOffset. The side guide lines, plane 4 and plane 5 use the
                        // same shift.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7inner.X, OuterDiameterOffset, output.point7inner.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point20.X, OuterDiameterOffset, output.point20.Y));
                        // Same rim radius, OuterDiameter / 2 - RimRiffLength_rRL, as the C-shaped
                        // line, at index 8.
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.ElementAt(8).Rounding = OuterDiameter / 2 - RimRiffLength_rRL;
                        ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point26.X, OuterDiameterOffset, output.point26.Y));
                    }
                }

                // Builds one side guide line. positiveDirection true writes GuideLine2 on the +Y
                // side, and false writes GuideLine3 on the -Y side. Both start at point12outer and
                // end at point25. The line runs at half the inner ellipse width near the hub, half
                // the outer width through the middle, and half the riff width at the rim.
                void CreateOuterSpokeGuideLine(bool positiveDirection)
                {
                    // The sign applies only to the half widths. The offsets added in the
                    // S-shaped type keep their own sign, so the two sides are not mirror images
                    // when an offset is non-zero.
                    var Normalization = positiveDirection ? 1 : -1;

                    // The C-shaped branch and the other branch differ only in the extra hub points
                    // (point32 and point8Aouter) and in the offsets added from point9 onward.
                    // Within each branch, the two directions differ only in the target collection
                    // and the sign.
                    if (EllipseSpokeInnerRadiusType == EllipseSpokeInnerRadiusType.CShaped)
                    {
                        if (positiveDirection == true)
                        {
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.Add(new RouteSection());
                            // The hub end sits at ±SpokeEllipseInnerWidth_sEIW / 2. With a width
                            // of 20, the line runs at Y = 10 or Y = -10.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                            // The bend at point21 uses the full calculated hub rounding, unlike
                            // the centre line, which subtracts half the inner ellipse length.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.ElementAt(1).Rounding = radiusHubRounding;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point9.Y));

                            // From point13 the half width changes to SpokeEllipseOuterWidth_sEOW /
                            // 2. The line therefore steps from the inner width to the outer width
                            // between point9 and point13.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2, output.point13.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point23.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2, output.point23.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.ElementAt(4).Rounding = OuterRimRounding_orR;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2, output.point7outer.Y));
                            // At point19 the half width changes again, to RimRiffWidth_rRW / 2.
                            // The bend at that point follows the rim circle, OuterDiameter / 2.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point19.X, Normalization * RimRiffWidth_rRW / 2, output.point19.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.ElementAt(6).Rounding = OuterDiameter / 2;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point25.X, Normalization * RimRiffWidth_rRW / 2, output.point25.Y));
                        }
                        else
                        {
                            // Negative-side copy of the block above, written into GuideLine3 with
                            // the same points and roundings.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.Add(new RouteSection());
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.ElementAt(1).Rounding = radiusHubRounding;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point9.Y));

                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2, output.point13.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point23.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2, output.point23.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.ElementAt(4).Rounding = OuterRimRounding_orR;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2, output.point7outer.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point19.X, Normalization * RimRiffWidth_rRW / 2, output.point19.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.ElementAt(6).Rounding = OuterDiameter / 2;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point25.X, Normalization * RimRiffWidth_rRW / 2, output.point25.Y));
                        }
                    }
                    else
                    {
                        if (positiveDirection == true)
                        {
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.Add(new RouteSection());
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                            // point32 bends on the hub circle and point8Aouter follows it, before
                            // the same point21 bend as in the C-shaped line. This pushes the later
                            // rounding indices to 3, 6 and 8.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point32.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point32.Y));
                            // In the S-shaped type the first bend of the side line follows the
                            // hub circle, InnerDiameter / 2.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.ElementAt(1).Rounding = InnerDiameter / 2;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point8Aouter.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point8Aouter.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.ElementAt(3).Rounding = radiusHubRounding;
                            // From point9 on, the calculated offset is added after the sign is
                            // applied. With SpokeEllipseInnerWidth_sEIW 20 and point9Offset 3, the
                            // positive line has Y = 13 and the negative line has Y = -7.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2 + output.point9Offset, output.point9.Y));

                            // point13 and point23 use their own offsets on top of the outer half
                            // width, so each point of the middle stretch can sit at a different
                            // sideways position.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2 + output.point13Offset, output.point13.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point23.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2 + output.point23Offset, output.point23.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.ElementAt(6).Rounding = OuterRimRounding_orR;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7outer.Y));
                            // The rim-end points add OuterDiameterOffset on both sides, which
                            // shifts the rim end sideways rather than widening it. With riff width
                            // 12 and offset 2, Y is 8 on one side and -4 on the other.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point19.X, Normalization * RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point19.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.ElementAt(8).Rounding = OuterDiameter / 2;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point25.X, Normalization * RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point25.Y));
                        }
                        else
                        {
                            // Negative-side copy of the positive block, written into GuideLine3
                            // with the same points, offsets and roundings.
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.Add(new RouteSection());
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point32.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point32.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.ElementAt(1).Rounding = InnerDiameter / 2;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point8Aouter.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point8Aouter.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.ElementAt(3).Rounding = radiusHubRounding;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, Normalization * SpokeEllipseInnerWidth_sEIW / 2 + output.point9Offset, output.point9.Y));

                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2 + output.point13Offset, output.point13.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point23.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2 + output.point23Offset, output.point23.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.ElementAt(6).Rounding = OuterRimRounding_orR;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, Normalization * SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7outer.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point19.X, Normalization * RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point19.Y));
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.ElementAt(8).Rounding = OuterDiameter / 2;
                            ellipsoidalSpokeParameters.EllipseSpokeEntitySpokeGuideLine3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point25.X, Normalization * RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point25.Y));
                        }
                    }
                }

                // Cross-section at the hub end: a rectangle between point12outer and point12inner
                // spanning ±SpokeEllipseInnerWidth_sEIW / 2. It is drawn as four pieces that start
                // and end at the centre of the point12outer edge, and each piece begins where the
                // previous one ends. The two middle pieces are set to Line type with three points
                // each; no type is set on the first and last.
                void CreateSpokePlane1()
                {
                    // Spoke - 1-й секция - 1-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.Add(new RouteSection());
                    // First piece, from the centre line at point12outer out to the +Y edge.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, 0, output.point12outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));

                    // Spoke - 1-й секция - 2-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.Add(new RouteSection());
                    // The two middle pieces each turn a corner. The first goes from the +Y edge at
                    // point12outer to point12inner and back to the centre line. The second goes
                    // out to the -Y edge and back to point12outer.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(1).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point12outer.X, SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point12inner.X, SpokeEllipseInnerWidth_sEIW / 2, output.point12inner.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point12inner.X, 0, output.point12inner.Y));

                    // Spoke - 1-й секция - 3-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(2).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point12inner.X, 0, output.point12inner.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point12inner.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point12inner.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point12outer.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));

                    // Spoke - 1-й секция - 4-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.Add(new RouteSection());
                    // The last piece closes the rectangle, returning from the -Y edge to the
                    // starting centre point.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point12outer.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane1Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point12outer.X, 0, output.point12outer.Y));
                }

                // Cross-section at point9 and point11, tilted. Its corners are displaced by the
                // inner width turned through angleOfSlope and moved in Z by tan(angleOfProfule2).
                // The whole rectangle is shifted sideways by point11Offset.
                void CreateSpokePlane2()
                {
                    // Spoke - 2-й секция - 1-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, output.point11Offset, output.point9.Y));
                    // Example: with SpokeEllipseInnerWidth_sEIW 20 and angleOfSlope 30, X moves
                    // back by 20 · sin 30 = 10, the half width becomes 20 · cos 30 / 2 ≈ 8.66, and
                    // Z drops by 10 · tan(angleOfProfule2). The -Y corners apply the same shifts
                    // with the signs reversed.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), SpokeEllipseInnerWidth_sEIW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point11Offset, output.point9.Y - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule2))));

                    // Spoke - 2-й секция - 2-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(1).SetRoutePathtype(SegmentPipePathType.Line);
                    // This is the same corner the first piece ended on, with its factors
                    // rearranged to give mathematically the same value, so the pieces join.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point9.X - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), SpokeEllipseInnerWidth_sEIW / 2 * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) + output.point11Offset, output.point9.Y - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule2))));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point11.X - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), SpokeEllipseInnerWidth_sEIW / 2 * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) + output.point11Offset, output.point11.Y - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule2))));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point11.X, output.point11Offset, output.point11.Y));

                    // Spoke - 2-й секция - 3-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(2).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point11.X, output.point11Offset, output.point11.Y));
                    // The -Y corners move forward in X and up in Z by the same amounts that the +Y
                    // corners moved back and down.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point11.X + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), -SpokeEllipseInnerWidth_sEIW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point11Offset, output.point11.Y + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule2))));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point9.X + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), -SpokeEllipseInnerWidth_sEIW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point11Offset, output.point9.Y + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule2))));

                    // Spoke - 2-й секция - 4-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point9.X + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), -SpokeEllipseInnerWidth_sEIW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point11Offset, output.point9.Y + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule2))));
                    // The last piece returns to point9 on the offset centre line, closing the
                    // outline where it began.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane2Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point9.X, output.point11Offset, output.point9.Y));
                }

                // Cross-section at point13 and point15, built like plane 2 but using
                // angleOfProfule3 and point15Offset. The X and Z displacements scale with
                // SpokeEllipseInnerWidth_sEIW, while the sideways half width uses
                // SpokeEllipseOuterWidth_sEOW.
                void CreateSpokePlane3()
                {
                    // Spoke - 3-й секция - 1-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, output.point15Offset, output.point13.Y));
                    // Example: with inner width 20, outer width 30 and angleOfSlope 30, X moves
                    // back by 10, the half width is 30 · cos 30 / 2 ≈ 12.99, and Z drops by 10 ·
                    // tan(angleOfProfule3).
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), SpokeEllipseOuterWidth_sEOW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point15Offset, output.point13.Y - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule3))));

                    // Spoke - 3-й секция - 2-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(1).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point13.X - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), SpokeEllipseOuterWidth_sEOW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point15Offset, output.point13.Y - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule3))));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point15.X - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), SpokeEllipseOuterWidth_sEOW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point15Offset, output.point15.Y - SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule3))));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point15.X, output.point15Offset, output.point15.Y));

                    // Spoke - 3-й секция - 3-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(2).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point15.X, output.point15Offset, output.point15.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point15.X + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), -SpokeEllipseOuterWidth_sEOW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point15Offset, output.point15.Y + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule3))));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point13.X + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), -SpokeEllipseOuterWidth_sEOW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point15Offset, output.point13.Y + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule3))));

                    // Spoke - 3-й секция - 4-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point13.X + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)), -SpokeEllipseOuterWidth_sEOW * Math.Cos(Utilities.ToRadians(output.angleOfSlope)) / 2 + output.point15Offset, output.point13.Y + SpokeEllipseInnerWidth_sEIW * Math.Sin(Utilities.ToRadians(output.angleOfSlope)) * Math.Tan(Utilities.ToRadians(output.angleOfProfule3))));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane3Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point13.X, output.point15Offset, output.point13.Y));
                }

                // Cross-section at the rim end of the ellipse: a rectangle between point7outer and
                // point7inner spanning ±SpokeEllipseOuterWidth_sEOW / 2. It is shifted sideways by
                // OuterDiameterOffset and drawn in the same four-piece order as plane 1.
                void CreateSpokePlane4()
                {
                    // Spoke - 4-й секция - 1-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.Add(new RouteSection());
                    // With an outer width of 30 and OuterDiameterOffset 2, the rectangle spans Y =
                    // -13 to 17, centred on Y = 2.
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, OuterDiameterOffset, output.point7outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7outer.Y));

                    // Spoke - 4-й секция - 2-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(1).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point7outer.X, SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point7inner.X, SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7inner.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point7inner.X, OuterDiameterOffset, output.point7inner.Y));

                    // Spoke - 4-й секция - 3-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(2).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point7inner.X, OuterDiameterOffset, output.point7inner.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point7inner.X, -SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7inner.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point7outer.X, -SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7outer.Y));

                    // Spoke - 4-й секция - 4-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point7outer.X, -SpokeEllipseOuterWidth_sEOW / 2 + OuterDiameterOffset, output.point7outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane4Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point7outer.X, OuterDiameterOffset, output.point7outer.Y));
                }

                // Cross-section at the riff, between point25 and point26. It spans
                // ±RimRiffWidth_rRW / 2 around the OuterDiameterOffset shift and follows the same
                // corner order as the other planes.
                void CreateSpokePlane5()
                {
                    // Spoke - 5-й секция - 1-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point25.X, OuterDiameterOffset, output.point25.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point25.X, RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point25.Y));

                    // Spoke - 5-й секция - 2-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(1).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point25.X, RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point25.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point26.X, RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point26.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(1).Section.Add(new PipePathPoint(output.point26.X, OuterDiameterOffset, output.point26.Y));

                    // Spoke - 5-й секция - 3-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(2).SetRoutePathtype(SegmentPipePathType.Line);
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point26.X, OuterDiameterOffset, output.point26.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point26.X, -RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point26.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(2).Section.Add(new PipePathPoint(output.point25.X, -RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point25.Y));

                    // Spoke - 5-й секция - 4-й сегмент
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point25.X, -RimRiffWidth_rRW / 2 + OuterDiameterOffset, output.point25.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntitySpokePlane5Sections.ElementAt(3).Section.Add(new PipePathPoint(output.point25.X, OuterDiameterOffset, output.point25.Y));
                }

                // Closed side outline at Y = +SpokeEllipseOuterWidth_sEOW / 2, bounded by the
                // spoke's outer points and the rim. It runs through point13, point34, point36,
                // point35, point40, point39, point7outer and point23, then back to point13.
                void CreateSpokeOuterFillerPlane1()
                {
                    // Spoke - outer filler plane 1 - section 1
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, SpokeEllipseOuterWidth_sEOW / 2, output.point13.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point34.X, SpokeEllipseOuterWidth_sEOW / 2, output.point34.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point36.X, SpokeEllipseOuterWidth_sEOW / 2, output.point36.Y));
                    // point36 bends on a circle of OuterDiameter / 2 plus
                    // AdditionalRiffOuterOffset, both read back from the calculation input. With
                    // values of 400 and 5, the radius is 205.
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.ElementAt(2).Rounding = ellipsoidalSpokeInput.OuterDiameter / 2 + ellipsoidalSpokeInput.AdditionalRiffOuterOffset;
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point35.X, SpokeEllipseOuterWidth_sEOW / 2, output.point35.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point40.X, SpokeEllipseOuterWidth_sEOW / 2, output.point40.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point39.X, SpokeEllipseOuterWidth_sEOW / 2, output.point39.Y));
                    // point39 bends on the rim circle, OuterDiameter / 2.
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.ElementAt(5).Rounding = ellipsoidalSpokeInput.OuterDiameter / 2;
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, SpokeEllipseOuterWidth_sEOW / 2, output.point7outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point23.X, SpokeEllipseOuterWidth_sEOW / 2, output.point23.Y));
                    // point23 uses OuterRimRounding_orR, the same radius the side guide lines use
                    // at that point, so the filler edge matches the spoke surface there.
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.ElementAt(7).Rounding = OuterRimRounding_orR;
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, SpokeEllipseOuterWidth_sEOW / 2, output.point13.Y));
                }

                // Mirror of outer filler plane 1 at Y = -SpokeEllipseOuterWidth_sEOW / 2, with
                // identical points and roundings.
                void CreateSpokeOuterFillerPlane2()
                {
                    // Spoke - outer filler plane 2 - section 1
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.Add(new RouteSection());
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point13.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point34.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point34.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point36.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point36.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.ElementAt(2).Rounding = ellipsoidalSpokeInput.OuterDiameter / 2 + ellipsoidalSpokeInput.AdditionalRiffOuterOffset;
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point35.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point35.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point40.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point40.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point39.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point39.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.ElementAt(5).Rounding = ellipsoidalSpokeInput.OuterDiameter / 2;
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point7outer.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point7outer.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point23.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point23.Y));
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.ElementAt(7).Rounding = OuterRimRounding_orR;
                    ellipsoidalSpokeParameters.EllipseSpokeEntityOuterFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point13.X, -SpokeEllipseOuterWidth_sEOW / 2, output.point13.Y));
                }

                // Closed side outline at Y = +SpokeEllipseInnerWidth_sEIW / 2 near the hub. It
                // runs from point12outer through the bend at point21, then point9, point29,
                // point31 and point30, and back to point12outer.
                void CreateSpokeInnerFillerPlane1()
                {
                    if (EllipseSpokeInnerRadiusType == EllipseSpokeInnerRadiusType.CShaped)
                    {
                        // Spoke - inner filler plane 1 - section 1
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.Add(new RouteSection());
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                        // The bend at point21 uses the calculated hub rounding, matching the side
                        // guide lines.
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.ElementAt(1).Rounding = radiusHubRounding;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, SpokeEllipseInnerWidth_sEIW / 2, output.point9.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point29.X, SpokeEllipseInnerWidth_sEIW / 2, output.point29.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point31.X, SpokeEllipseInnerWidth_sEIW / 2, output.point31.Y));
                        // point31 bends on the hub circle, InnerDiameter / 2. With InnerDiameter
                        // 100, the radius is 50.
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.ElementAt(4).Rounding = InnerDiameter / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point30.X, SpokeEllipseInnerWidth_sEIW / 2, output.point30.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                    }
                    else
                    {
                        // For types other than CShaped, point32 and point8Aouter are inserted
                        // after the start, as in the side guide lines. The roundings therefore
                        // move to indices 1, 3 and 6, and the first bend also follows the hub
                        // circle.
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.Add(new RouteSection());
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point32.X, SpokeEllipseInnerWidth_sEIW / 2, output.point32.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.ElementAt(1).Rounding = InnerDiameter / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point8Aouter.X, SpokeEllipseInnerWidth_sEIW / 2, output.point8Aouter.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.ElementAt(3).Rounding = radiusHubRounding;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, SpokeEllipseInnerWidth_sEIW / 2, output.point9.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point29.X, SpokeEllipseInnerWidth_sEIW / 2, output.point29.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point31.X, SpokeEllipseInnerWidth_sEIW / 2, output.point31.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.ElementAt(6).Rounding = InnerDiameter / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point30.X, SpokeEllipseInnerWidth_sEIW / 2, output.point30.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane1Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                    }
                }

                // Mirror of inner filler plane 1 at Y = -SpokeEllipseInnerWidth_sEIW / 2, with the
                // same branch on EllipseSpokeInnerRadiusType and identical roundings.
                void CreateSpokeInnerFillerPlane2()
                {
                    if (EllipseSpokeInnerRadiusType == EllipseSpokeInnerRadiusType.CShaped)
                    {
                        // Spoke - inner filler plane 2 - section 1
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.Add(new RouteSection());
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.ElementAt(1).Rounding = radiusHubRounding;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point9.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point29.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point29.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point31.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point31.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.ElementAt(4).Rounding = InnerDiameter / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point30.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point30.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                    }
                    else
                    {
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.Add(new RouteSection());
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point32.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point32.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.ElementAt(1).Rounding = InnerDiameter / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point8Aouter.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point8Aouter.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point21.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point21.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.ElementAt(3).Rounding = radiusHubRounding;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point9.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point9.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point29.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point29.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point31.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point31.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.ElementAt(6).Rounding = InnerDiameter / 2;
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point30.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point30.Y));
                        ellipsoidalSpokeParameters.EllipseSpokeEntityInnerFillerPlane2Sections.ElementAt(0).Section.Add(new PipePathPoint(output.point12outer.X, -SpokeEllipseInnerWidth_sEIW / 2, output.point12outer.Y));
                    }
                }

                // Calculate runs after all the builders are declared but before any of them is
                // called. Its result decides whether any geometry is built.
                var result = ellipsoidalSpokeCalculation.Calculate();

                // Ok and TooShort both lead to full construction and are returned unchanged, so
                // the caller can still tell them apart. Any other result skips construction and is
                // returned at the end with no sections added.
                switch (result)
                {
                    case EllipsoidalSpokesConstructionResult.Ok:
                    case EllipsoidalSpokesConstructionResult.TooShort:
                        {
                            // Taken from the calculation's output, not from OuterHubRounding_ohR,
                            // which is only passed in as input. This assignment must come before
                            // the builder calls that capture it.
                            radiusHubRounding = output.OuterHubRounding;

                            // A,C
                            CreateInnerSpokeGuideLine();
                            // E,G
                            CreateOuterSpokeGuideLine(true);
                            // Q,J
                            CreateOuterSpokeGuideLine(false);
                            // Spoke - 1-й план
                            CreateSpokePlane1();
                            // Spoke - 2-й план
                            CreateSpokePlane2();
                            // Spoke - 3-й план
                            CreateSpokePlane3();
                            // Spoke - 4-й план
                            CreateSpokePlane4();
                            // Spoke - 5-й план
                            CreateSpokePlane5();
                            // Spoke - planks - 1 - outer filler
                            CreateSpokeOuterFillerPlane1();
                            // Spoke - planks - 2 - outer filler
                            CreateSpokeOuterFillerPlane2();
                            // Spoke - planks - 1 - inner filler
                            CreateSpokeInnerFillerPlane1();
                            // Spoke - planks - 2 - inner filler
                            CreateSpokeInnerFillerPlane2();
                            // NumberOfElements
                            ellipsoidalSpokeParameters.NumberOfElements = NumberOfSpokesInRow;

                            // Each builder adds one section and then addresses sections by index
                            // from the start, so each one must run exactly once on the result
                            // object created above.
                            return result;
                        }
                }

                // Reached for any result other than Ok or TooShort. SpokeParameters is left as the
                // unfilled object created at the start.
                return result;
            }
        }

        /// <summary>
        /// Calculation of spoke orientation parameters
        /// </summary>
        public void CalculationSpokeOrientationParameters()
        {
            // Orientation is written into the object produced by CalculationSpokeOutParameters, so
            // this method does nothing until that method has run at least once.
            if (SpokeParameters == null)
            {
                return;
            }

            // Each type sets only the placement values it needs. The Planar case leaves the Y and
            // Z translations untouched, while the Ellipsoidal case resets them to 0.
            switch (this.TypeOfSpokes)
            {
                case TypeOfSpokes.Planar:
                    // Only the X origin offset becomes a translation here, because the Z origin
                    // offset is already built into the planar outline heights.
                    SpokeParameters.XAxisTranslation = SpokeOriginXOffsetValue_sOXOV;
                    SpokeParameters.XAxisRotation = SpokeXRotationValue_sXRV;
                    SpokeParameters.YAxisRotation = 0;
                    // GeometryPositionType is read for planar spokes as well. Any value other than
                    // Original turns the spoke half a turn about Z.
                    if (GeometryPositionType == GeometryPositionType.Original)
                    {
                        SpokeParameters.ZAxisRotation = 0;
                    }
                    else
                    {
                        SpokeParameters.ZAxisRotation = 180;
                    }
                    break;
                // Ellipsoidal spokes are turned a quarter turn about Z: +90 for Original, and -90
                // for any other position type.
                case TypeOfSpokes.Ellipsoidal:
                    SpokeParameters.XAxisTranslation = SpokeOriginXOffsetValue_sOXOV;
                    SpokeParameters.YAxisTranslation = 0;
                    SpokeParameters.ZAxisTranslation = 0;
                    SpokeParameters.XAxisRotation = SpokeXRotationValue_sXRV;
                    SpokeParameters.YAxisRotation = 0;
                    if (GeometryPositionType == GeometryPositionType.Original)
                    {
                        SpokeParameters.ZAxisRotation = 90;
                    }
                    else
                    {
                        SpokeParameters.ZAxisRotation = -90;
                    }
                    break;
            }
            // Copied whatever the spoke type, provided SpokeParameters is not null.
            SpokeParameters.MergeIntoOneEntity = MergeIntoOneEntity;
        }

        /// <summary>
        /// Connection with the hub
        /// </summary>
        internal bool IsConnectedToHub { get; set; } = true;
        /// <summary>
        /// Connection with the rim
        /// </summary>
        internal bool IsConnectedToRim { get; set; } = true;
    }
}
