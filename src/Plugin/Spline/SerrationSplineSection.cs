/*
 * Builds a closed chain of spline segments that describes one serration profile section, for
 * either the shaft or the hub, and returns it as a PipePathOperation. Each public method picks a
 * branch from the groove version and then from the tip and root edge modifications. It fills the
 * right-hand segments with points from SerrationPointCalculation, derives most left-hand segments
 * through SegmentMirror, and ends with a closing segment that joins the last left point back to
 * the first right point. The segment properties are shared instance state: the right-hand ones
 * grow through Points.Add, so a second call on the same object appends to the points an earlier
 * call left. Both methods also write WheelCutterDiameter into the geometry object they receive.
 */
using System.Linq;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Holds one set of named segments and one point calculator. The shaft and hub methods both
    /// write into these same segment properties, so a single instance carries segment contents
    /// across every call made on it.
    /// </summary>
    class SerrationSplineSection
    {
        /// <summary>
        /// Right-hand segments. A branch appends points only to the ones it needs; the others stay
        /// as they are and are not added to that call's result.
        /// </summary>
        PipePathSegment ToothTipChamferRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothTipRoundingRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootRoundingRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootChamferRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothSideLineRight { get; set; } = new PipePathSegment();
        /// <summary>
        /// Middle segment between the two flanks. In most branches it is a three-point spline: the
        /// right end point, a middle point from DiameterArc, and the mirrored end point. In the
        /// shaft RoundedBottom branches it instead passes through GrooveIntersect.
        /// </summary>
        PipePathSegment CenterInnerDimArc { get; set; } = new PipePathSegment();
        /// <summary>
        /// Left-hand segments. Most branches replace these outright with the SegmentMirror result
        /// of the matching right-hand segment rather than appending to them. One shaft branch
        /// appends to the left flank directly instead.
        /// </summary>
        PipePathSegment ToothSideLineLeft { get; set; } = new PipePathSegment();
        PipePathSegment ToothTipRoundingLeft { get; set; } = new PipePathSegment();
        PipePathSegment ToothTipChamferLeft { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootRoundingLeft { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootChamferLeft { get; set; } = new PipePathSegment();
        /// <summary>
        /// Last segment of every chain a branch builds. It comes from
        /// calc.AdditionalClosingSegment, which is given the chain's two loose ends, a diameter and
        /// the cutter diameter.
        /// </summary>
        PipePathSegment AdditionalClosingSegment { get; set; } = new PipePathSegment();
        /// <summary>
        /// Takes the middle arc's place in the shaft HalfCircleBottom branches. The whole segment
        /// is returned by calc, not assembled point by point.
        /// </summary>
        PipePathSegment ShaftHalfCircleInGroove { get; set; } = new PipePathSegment();
        /// <summary>
        /// Used only in the hub HalfCircleBottom branches, where the two half circles sit at the
        /// outer ends of the chain: the right one before the right flank and the left one after the
        /// left flank.
        /// </summary>
        PipePathSegment HubHalfCircleInGrooveRight { get; set; } = new PipePathSegment();
        PipePathSegment HubHalfCircleInGrooveLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// The single calculator behind every point and mirrored segment. Many points are requested
        /// from it several times instead of being read back from a segment, so adjacent segments
        /// meet only if repeated calls for the same point return equal values.
        /// </summary>
        SerrationPointCalculation calc = new SerrationPointCalculation();
        /// <summary>
        /// Chooses a branch from shaftGrooveVersion and returns the segments in chain order: the
        /// right tip side, the flank, the middle, the mirrored left side, and the closing segment.
        /// Under DiameterBottom all nine pairs of None, Chamfer and Rounding for tip and root are
        /// matched. HalfCircleBottom and RoundedBottom test only tip. An unmatched combination
        /// returns an operation with no segments. shaftTip and shaftRoot supply the
        /// SplineDiamLength and SplineSideLength that place the chamfer points. cutterDiam reaches
        /// only the closing segment.
        /// </summary>
        public PipePathOperation SerrationShaftSectionCalc(SerrationSplineGeometryObjects geomObjects, EdgeModification root, EdgeModification tip,
            ChamferOption shaftRoot, ChamferOption shaftTip, SerrationVersions shaftGrooveVersion, double cutterDiam)
        {
            // Result container. Segments are added so that the closing segment comes last, because
            // it is built from the ends of the segments before it.
            PipePathOperation toothFilletToothFillet = new PipePathOperation();
            // DiameterBottom: the middle of the profile is a three-point spline on the Diam_df
            // radius. The tip/root pair decides which chamfer and rounding segments surround it
            // and where the spline's ends lie.
            if (shaftGrooveVersion == SerrationVersions.DiameterBottom)
            {
                // Plain teeth: four segments, in the order right flank, middle arc, left flank,
                // closing segment.
                if (tip == EdgeModification.None && root == EdgeModification.None)
                {
                    // The right flank runs from the outer-diameter side point down to
                    // ShaftRootRight, the point where the middle arc starts.
                    ToothSideLineRight.Points.Add(calc.ShaftOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.ShaftRootRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // ShaftRootRight is recomputed here and in the next two lines instead of being
                    // read from the flank. The arc therefore joins the flank only because calc
                    // returns the same point each time.
                    CenterInnerDimArc.Points.Add(calc.ShaftRootRight(geomObjects));
                    // The middle point comes from DiameterArc, which is given the Diam_df center,
                    // both arc ends and the Diam_df radius. This supplies the third point of the
                    // middle spline.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootRight(geomObjects), calc.PointMirror(calc.ShaftRootRight(geomObjects)), geomObjects.Diam_df.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftRootRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left flank is the SegmentMirror result of the right one. It replaces the
                    // field's previous object instead of adding points to it.
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // Closes the loop from the left flank's last point back to the right flank's
                    // first point. The diameter passed is Diam_df's: a radius of 12 gives 24.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // The closing segment must be added last, after both flanks whose end points
                    // it joins.
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }

                else if (tip == EdgeModification.Chamfer && root == EdgeModification.None)
                {
                    // Tip chamfer only. The right chamfer runs from the diameter-side chamfer
                    // point to the flank-side chamfer point, placed by shaftTip.SplineDiamLength
                    // and shaftTip.SplineSideLength.
                    ToothTipChamferRight.Points.Add(calc.ShaftTipDiamChamf(geomObjects, shaftTip.SplineDiamLength));
                    ToothTipChamferRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank now starts at the chamfer's flank-side point instead of the
                    // outer-diameter point. That point is computed again, so chamfer and flank
                    // meet through equal calc results.
                    ToothSideLineRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothSideLineRight.Points.Add(calc.ShaftRootRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.ShaftRootRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootRight(geomObjects), calc.PointMirror(calc.ShaftRootRight(geomObjects)), geomObjects.Diam_df.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftRootRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // Both left segments are mirrored from their right counterparts, which gives a
                    // six-segment chain.
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);

                    // With a tip chamfer the loop's ends are the chamfers. The closing segment
                    // therefore joins the left chamfer's last point to the right chamfer's first
                    // point.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right tip chamfer, right flank, arc, left flank, left tip
                    // chamfer, closing segment.
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }

                else if (tip == EdgeModification.None && root == EdgeModification.Chamfer)
                {
                    // Root chamfer only. The flank keeps its outer-diameter start but stops at the
                    // root chamfer's side point, which is placed by shaftRoot.SplineSideLength.
                    ToothSideLineRight.Points.Add(calc.ShaftOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.ShaftRootSideChamf(geomObjects, shaftRoot.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The right root chamfer leads from the flank end to the chamfer's diameter
                    // point, which is placed by shaftRoot.SplineDiamLength and becomes the start
                    // of the middle arc.
                    ToothRootChamferRight.Points.Add(calc.ShaftRootSideChamf(geomObjects, shaftRoot.SplineSideLength));
                    ToothRootChamferRight.Points.Add(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength));
                    ToothRootChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc ends move from ShaftRootRight to the root chamfer's diameter point
                    // and its mirror. The middle point still uses the Diam_df radius.
                    CenterInnerDimArc.Points.Add(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength), calc.PointMirror(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength)), geomObjects.Diam_df.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothTipChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right flank, right root chamfer, arc, the mirrored chamfer,
                    // left flank, closing. The flanks are outermost, so they give the closing
                    // segment its ends.
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }

                else if (tip == EdgeModification.Chamfer && root == EdgeModification.Chamfer)
                {
                    // Both chamfers. The tip chamfer, flank and root chamfer are chained on the
                    // right, each starting on the point the previous one ends on.
                    ToothTipChamferRight.Points.Add(calc.ShaftTipDiamChamf(geomObjects, shaftTip.SplineDiamLength));
                    ToothTipChamferRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank is bounded by two side points: one from shaftTip.SplineSideLength
                    // and one from shaftRoot.SplineSideLength.
                    ToothSideLineRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothSideLineRight.Points.Add(calc.ShaftRootSideChamf(geomObjects, shaftRoot.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The root chamfer follows the flank down to the diameter point placed by
                    // shaftRoot.SplineDiamLength.
                    ToothRootChamferRight.Points.Add(calc.ShaftRootSideChamf(geomObjects, shaftRoot.SplineSideLength));
                    ToothRootChamferRight.Points.Add(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength));
                    ToothRootChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between the root chamfer's diameter point and its mirror, with
                    // its middle point on the Diam_df radius.
                    CenterInnerDimArc.Points.Add(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength), calc.PointMirror(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength)), geomObjects.Diam_df.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The three left segments are mirrored from the right ones, so eight segments
                    // go into the chain.
                    ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);

                    // The tip chamfers are outermost here, so they supply the closing segment's
                    // ends.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right tip chamfer, flank, root chamfer, arc, then left root
                    // chamfer, flank, tip chamfer, then the closing segment.
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }

                else if (tip == EdgeModification.Rounding && root == EdgeModification.None)
                {
                    // Tip rounding only. The right rounding is a three-point spline from the
                    // rounding start, through the point ShaftTipRoundingCenterRight returns, to
                    // the rounding end.
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundingCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank starts where the tip rounding ends. ShaftTipRoundEnd is called
                    // again here rather than read from the rounding.
                    ToothSideLineRight.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    ToothSideLineRight.Points.Add(calc.ShaftRootRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.ShaftRootRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootRight(geomObjects), calc.PointMirror(calc.ShaftRootRight(geomObjects)), geomObjects.Diam_df.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftRootRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The mirrored left flank and left tip rounding complete the six-segment
                    // chain.
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);

                    // The loop's ends are the first point of the right rounding and the last point
                    // of the left rounding.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right rounding, right flank, arc, left flank, left rounding,
                    // closing.
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }

                else if (tip == EdgeModification.None && root == EdgeModification.Rounding)
                {
                    // Root rounding only. The flank runs from the outer-diameter point to the
                    // start of the root rounding.
                    ToothSideLineRight.Points.Add(calc.ShaftOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.ShaftRootRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The rounding starts on the flank's stored last point instead of a new calc
                    // call, so the two segments share that position by construction.
                    ToothRootRoundingRight.Points.Add(ToothSideLineRight.Points.Last());
                    // The rounding end is computed once and passed to ShaftRootRoundCenterRight,
                    // so the rounding's middle point is derived from that same end.
                    var point1 = calc.ShaftRootRoundEndRight(geomObjects);
                    ToothRootRoundingRight.Points.Add(calc.ShaftRootRoundCenterRight(geomObjects, point1));
                    ToothRootRoundingRight.Points.Add(point1);
                    ToothRootRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc starts at the rounding's last point, which is point1.
                    CenterInnerDimArc.Points.Add(ToothRootRoundingRight.Points.Last());
                    // The arc's middle point and far end come from fresh ShaftRootRoundEndRight
                    // calls rather than from point1.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootRoundEndRight(geomObjects), calc.PointMirror(calc.ShaftRootRoundEndRight(geomObjects)), geomObjects.Diam_df.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftRootRoundEndRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left root rounding and left flank are mirrored from the right ones,
                    // giving six segments.
                    ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right flank, right root rounding, arc, left root rounding, left
                    // flank, closing. The flanks are outermost and give the closing segment its
                    // ends.
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }

                else if (tip == EdgeModification.Rounding && root == EdgeModification.Rounding)
                {
                    // Both roundings. The tip rounding, flank and root rounding are chained on the
                    // right, and each later segment reads its start from the previous segment's
                    // last point.
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundingCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank starts at the tip rounding's last point and ends at the start of
                    // the root rounding.
                    ToothSideLineRight.Points.Add(ToothTipRoundingRight.Points.Last());
                    ToothSideLineRight.Points.Add(calc.ShaftRootRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The root rounding starts on the flank end. Its middle point is derived from
                    // the separately computed end, point1.
                    ToothRootRoundingRight.Points.Add(ToothSideLineRight.Points.Last());
                    var point1 = calc.ShaftRootRoundEndRight(geomObjects);
                    ToothRootRoundingRight.Points.Add(calc.ShaftRootRoundCenterRight(geomObjects, point1));
                    ToothRootRoundingRight.Points.Add(point1);
                    ToothRootRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc starts at the root rounding's last point, which is point1.
                    CenterInnerDimArc.Points.Add(ToothRootRoundingRight.Points.Last());
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootRoundEndRight(geomObjects), calc.PointMirror(calc.ShaftRootRoundEndRight(geomObjects)), geomObjects.Diam_df.Radius));
                    // The arc's far end is the mirror of the arc's own first point, which ties it
                    // to point1 instead of to a new ShaftRootRoundEndRight call.
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The three mirrored left segments give an eight-segment chain.
                    ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);

                    // Like the other shaft branches, this branch passes the Diam_df diameter to
                    // the closing segment.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right tip rounding, flank, root rounding, arc, left root
                    // rounding, flank, tip rounding, closing.
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer && root == EdgeModification.Rounding)
                {
                    // Tip chamfer with root rounding. The chamfer points come from shaftTip's two
                    // lengths; shaftRoot is not read in this branch.
                    ToothTipChamferRight.Points.Add(calc.ShaftTipDiamChamf(geomObjects, shaftTip.SplineDiamLength));
                    ToothTipChamferRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank begins at the chamfer's last point, its flank-side point.
                    ToothSideLineRight.Points.Add(ToothTipChamferRight.Points.Last());
                    ToothSideLineRight.Points.Add(calc.ShaftRootRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The root rounding start is read from the flank end. point1 then feeds both
                    // the rounding's middle point and its end.
                    ToothRootRoundingRight.Points.Add(ToothSideLineRight.Points.Last());
                    var point1 = calc.ShaftRootRoundEndRight(geomObjects);
                    ToothRootRoundingRight.Points.Add(calc.ShaftRootRoundCenterRight(geomObjects, point1));
                    ToothRootRoundingRight.Points.Add(point1);
                    ToothRootRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc starts at the rounding's stored end and reaches the mirror of a
                    // fresh ShaftRootRoundEndRight call.
                    CenterInnerDimArc.Points.Add(ToothRootRoundingRight.Points.Last());
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootRoundEndRight(geomObjects), calc.PointMirror(calc.ShaftRootRoundEndRight(geomObjects)), geomObjects.Diam_df.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftRootRoundEndRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // SegmentMirror supplies the left root rounding, flank and tip chamfer.
                    ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right tip chamfer, flank, root rounding, arc, left root
                    // rounding, flank, tip chamfer, closing. The tip chamfers are outermost.
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }

                else if (tip == EdgeModification.Rounding && root == EdgeModification.Chamfer)
                {
                    // Tip rounding with root chamfer. The tip rounding is a three-point spline,
                    // and shaftTip is not read in this branch.
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundingCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank runs from the tip rounding's last point to the root chamfer's side
                    // point, which is placed by shaftRoot.SplineSideLength.
                    ToothSideLineRight.Points.Add(ToothTipRoundingRight.Points.Last());
                    ToothSideLineRight.Points.Add(calc.ShaftRootSideChamf(geomObjects, shaftRoot.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The root chamfer starts on the flank end and ends at the diameter point
                    // placed by shaftRoot.SplineDiamLength.
                    ToothRootChamferRight.Points.Add(ToothSideLineRight.Points.Last());
                    ToothRootChamferRight.Points.Add(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength));
                    ToothRootChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc starts at the chamfer's last point. Its middle point is computed
                    // from a fresh ShaftRootDiamChamf call.
                    CenterInnerDimArc.Points.Add(ToothRootChamferRight.Points.Last());
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength), calc.PointMirror(calc.ShaftRootDiamChamf(geomObjects, shaftRoot.SplineDiamLength)), geomObjects.Diam_df.Radius));
                    // The arc's end is the mirror of the arc's own first point.
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // Mirroring yields the left root chamfer, flank and tip rounding.
                    ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);

                    // The tip roundings are outermost, so they supply the closing segment's ends.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Eight segments: right tip rounding, flank, root chamfer, arc, the three left
                    // segments in reverse, then closing.
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
            }
            else if (shaftGrooveVersion == SerrationVersions.HalfCircleBottom)
            {
                // HalfCircleBottom: only tip is tested, so root and shaftRoot are ignored. A half
                // circle from calc takes the place of the middle arc.
                if (tip == EdgeModification.None)
                {
                    // Plain tip. The flank runs from the outer-diameter point to ShaftRootRight,
                    // which is also the half circle's right end.
                    ToothSideLineRight.Points.Add(calc.ShaftOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.ShaftRootRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The half circle is built between ShaftRootRight and its mirror.
                    ShaftHalfCircleInGroove = calc.ShaftHalfCircleInGroove(geomObjects, calc.ShaftRootRight(geomObjects),
                        calc.PointMirror(calc.ShaftRootRight(geomObjects)));

                    // The left flank is mirrored from the right one, giving four segments.
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The flank ends close the loop, with the Diam_df diameter and cutterDiam
                    // passed along.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ShaftHalfCircleInGroove);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer)
                {
                    // Tip chamfer. The chamfer points are the same ones as under DiameterBottom,
                    // taken from shaftTip's two lengths.
                    ToothTipChamferRight.Points.Add(calc.ShaftTipDiamChamf(geomObjects, shaftTip.SplineDiamLength));
                    ToothTipChamferRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank runs from the chamfer's side point down to ShaftRootRight.
                    ToothSideLineRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothSideLineRight.Points.Add(calc.ShaftRootRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The half circle spans ShaftRootRight and its mirror; the chamfer does not
                    // change it.
                    ShaftHalfCircleInGroove = calc.ShaftHalfCircleInGroove(geomObjects, calc.ShaftRootRight(geomObjects),
                        calc.PointMirror(calc.ShaftRootRight(geomObjects)));

                    // The left flank and left tip chamfer are mirrored, giving six segments.
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ShaftHalfCircleInGroove);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Rounding)
                {
                    // Tip rounding. The same three-point rounding spline is used as under
                    // DiameterBottom.
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundingCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank runs from the rounding end to ShaftRootRight.
                    ToothSideLineRight.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    ToothSideLineRight.Points.Add(calc.ShaftRootRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The half circle runs between ShaftRootRight and its mirror.
                    ShaftHalfCircleInGroove = calc.ShaftHalfCircleInGroove(geomObjects, calc.ShaftRootRight(geomObjects),
                        calc.PointMirror(calc.ShaftRootRight(geomObjects)));

                    // Here the left flank is appended point by point rather than mirrored. It runs
                    // from the mirrored root point up to the mirrored rounding end.
                    ToothSideLineLeft.Points.Add(calc.PointMirror(calc.ShaftRootRight(geomObjects)));
                    ToothSideLineLeft.Points.Add(calc.PointMirror(calc.ShaftTipRoundEnd(geomObjects)));
                    ToothSideLineLeft.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left tip rounding is mirrored from the right one.
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);

                    // The roundings supply the loop's ends.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(),
                        geomObjects.Diam_df.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ShaftHalfCircleInGroove);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
            }
            else if (shaftGrooveVersion == SerrationVersions.RoundedBottom)
            {
                // RoundedBottom: only tip is tested. No flank segments are built, and the middle
                // spline passes through GrooveIntersect.
                if (tip == EdgeModification.None)
                {
                    // Plain tip. A single three-point spline runs from the outer-diameter side
                    // point, through GrooveIntersect, to its mirror.
                    CenterInnerDimArc.Points.Add(calc.ShaftOuterDiamSideLineRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.GrooveIntersect(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftOuterDiamSideLineRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The closing segment joins that spline's two ends, so the chain has only two
                    // segments.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(CenterInnerDimArc.Points.Last(),
                    CenterInnerDimArc.Points.First(), geomObjects.Diam_df.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer)
                {
                    // Tip chamfer. The right chamfer comes from shaftTip's lengths, as in the
                    // other versions.
                    ToothTipChamferRight.Points.Add(calc.ShaftTipDiamChamf(geomObjects, shaftTip.SplineDiamLength));
                    ToothTipChamferRight.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The groove spline starts at the chamfer's side point, passes GrooveIntersect
                    // and ends at that point's mirror.
                    CenterInnerDimArc.Points.Add(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength));
                    CenterInnerDimArc.Points.Add(calc.GrooveIntersect(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftTipSideChamf(geomObjects, shaftTip.SplineSideLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // Only the chamfer needs mirroring, so four segments result.
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(),
                    ToothTipChamferRight.Points.First(), geomObjects.Diam_df.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Rounding)
                {
                    // Tip rounding, built as the same three-point rounding spline.
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundingCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;
                    // This is the only branch in either method that sets a segment's Rounding. The
                    // value is the radius of geomObjects.ShaftTipRound.
                    ToothTipRoundingRight.Rounding = geomObjects.ShaftTipRound.Radius;

                    // The groove spline runs from the rounding end, through GrooveIntersect, to
                    // the mirrored rounding end.
                    CenterInnerDimArc.Points.Add(calc.ShaftTipRoundEnd(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.GrooveIntersect(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.ShaftTipRoundEnd(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left rounding is mirrored from the right one, giving a four-segment
                    // chain.
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(),
                    ToothTipRoundingRight.Points.First(), geomObjects.Diam_df.Radius * 2, cutterDiam);

                    // Chain order: right rounding, groove spline, left rounding, closing.
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
            }

            // Runs after whichever branch was taken, and also when none matched. It writes the
            // Diam_df diameter into the caller's object: a radius of 15 stores 30.
            geomObjects.WheelCutterDiameter = geomObjects.Diam_df.Radius * 2;
            return toothFilletToothFillet;
        }

        /// <summary>
        /// Hub counterpart with the same branch layout. The chain starts on the root side at the
        /// outer end and reaches the tip side before the middle arc. That arc takes its radius from
        /// Diam_da1 and its center from Diam_df. The closing segment receives the Diam_d0 diameter
        /// instead of Diam_df's. onRoot and onTip supply the chamfer lengths. Under
        /// HalfCircleBottom and RoundedBottom only tip is tested. The method writes into the same
        /// segment properties as the shaft method.
        /// </summary>
        public PipePathOperation SerrationHubSectionCalc(SerrationSplineGeometryObjects geomObjects, EdgeModification root, EdgeModification tip,
            ChamferOption onRoot, ChamferOption onTip, SerrationVersions hubGrooveVersion, double cutterDiam)
        {
            // Result container. Segments are added so that the closing segment, which needs the
            // ends of the others, comes last.
            PipePathOperation toothFilletToothFillet = new PipePathOperation();

            // DiameterBottom: all nine tip/root pairs are matched, and each pair builds a middle
            // spline and a closing segment.
            if (hubGrooveVersion == SerrationVersions.DiameterBottom)
            {
                if (tip == EdgeModification.None && root == EdgeModification.None)
                {
                    // Plain hub teeth. The flank runs from HubOuterDiamSideLineRight to
                    // HubTipRight.
                    ToothSideLineRight.Points.Add(calc.HubOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between HubTipRight and its mirror.
                    CenterInnerDimArc.Points.Add(calc.HubTipRight(geomObjects));
                    // The middle point comes from DiameterArc, given Diam_df's center and
                    // Diam_da1's radius.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRight(geomObjects), calc.PointMirror(calc.HubTipRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The closing segment spans the flank ends and gets the Diam_d0 diameter: a
                    // radius of 9 gives 18.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.None && root == EdgeModification.Chamfer)
                {
                    // Root chamfer only. The right root chamfer runs from the diameter point
                    // (onRoot.SplineDiamLength) to the side point (onRoot.SplineSideLength).
                    ToothRootChamferRight.Points.Add(calc.HubRootDiamChamf(geomObjects, onRoot.SplineDiamLength));
                    ToothRootChamferRight.Points.Add(calc.HubRootSideChamf(geomObjects, onRoot.SplineSideLength));
                    ToothRootChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank starts at the chamfer's side point and ends at HubTipRight.
                    ToothSideLineRight.Points.Add(calc.HubRootSideChamf(geomObjects, onRoot.SplineSideLength));
                    ToothSideLineRight.Points.Add(calc.HubTipRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc between HubTipRight and its mirror is unchanged by the root chamfer.
                    CenterInnerDimArc.Points.Add(calc.HubTipRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRight(geomObjects), calc.PointMirror(calc.HubTipRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left flank and left root chamfer are mirrored.
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);

                    // The root chamfers are outermost and provide the closing segment's ends.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootChamferLeft.Points.Last(), ToothRootChamferRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    // Chain order: right root chamfer, flank, arc, left flank, left root chamfer,
                    // closing.
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer && root == EdgeModification.None)
                {
                    // Tip chamfer only. The flank runs from the outer-diameter point to the tip
                    // chamfer's side point, placed by onTip.SplineSideLength.
                    ToothSideLineRight.Points.Add(calc.HubOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip chamfer runs from its side point to the diameter point placed by
                    // onTip.SplineDiamLength.
                    ToothTipChamferRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothTipChamferRight.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between the tip chamfer's diameter point and its mirror.
                    CenterInnerDimArc.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength), calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left tip chamfer and left flank are mirrored.
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The flanks are outermost here, so their ends close the loop.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer && root == EdgeModification.Chamfer)
                {
                    // Both chamfers. The root chamfer, flank and tip chamfer are chained on the
                    // right, meeting at points that calc computes once per use.
                    ToothRootChamferRight.Points.Add(calc.HubRootDiamChamf(geomObjects, onRoot.SplineDiamLength));
                    ToothRootChamferRight.Points.Add(calc.HubRootSideChamf(geomObjects, onRoot.SplineSideLength));
                    ToothRootChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank is bounded by the root chamfer's side point and the tip chamfer's
                    // side point.
                    ToothSideLineRight.Points.Add(calc.HubRootSideChamf(geomObjects, onRoot.SplineSideLength));
                    ToothSideLineRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip chamfer leads to the diameter point that starts the arc.
                    ToothTipChamferRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothTipChamferRight.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength), calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // Three mirrored left segments give eight in total.
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);

                    // The closing segment joins the left and right root chamfers.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootChamferLeft.Points.Last(), ToothRootChamferRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    // Chain order: right root chamfer, flank, tip chamfer, arc, left tip chamfer,
                    // flank, root chamfer, closing.
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.None && root == EdgeModification.Rounding)
                {
                    // Root rounding only. The right root rounding runs from
                    // HubRootRoundStartRight, through HubRootRoundingCenterRight, to
                    // HubRootRoundEnd.
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundStartRight(geomObjects));
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundingCenterRight(geomObjects));
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundEnd(geomObjects));
                    ToothRootRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank runs from the root rounding end to HubTipRight.
                    ToothSideLineRight.Points.Add(calc.HubRootRoundEnd(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.HubTipRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRight(geomObjects), calc.PointMirror(calc.HubTipRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left flank and left root rounding are mirrored, giving six segments.
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);

                    // The root roundings are outermost and supply the closing segment's ends.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Rounding && root == EdgeModification.None)
                {
                    // Tip rounding only. The flank runs from the outer-diameter point to the start
                    // of the tip rounding.
                    ToothSideLineRight.Points.Add(calc.HubOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip rounding is a three-point spline ending at HubTipRoundEndRight,
                    // where the arc starts.
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between the tip rounding end and its mirror.
                    CenterInnerDimArc.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRoundEndRight(geomObjects), calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left tip rounding and left flank are mirrored.
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The flanks are outermost, so the closing segment uses their ends.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Rounding && root == EdgeModification.Rounding)
                {
                    // Both roundings. The root rounding, flank and tip rounding are chained on the
                    // right.
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundStartRight(geomObjects));
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundingCenterRight(geomObjects));
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundEnd(geomObjects));
                    ToothRootRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank runs from the root rounding end to the tip rounding start.
                    ToothSideLineRight.Points.Add(calc.HubRootRoundEnd(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip rounding ends where the arc starts.
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRoundEndRight(geomObjects), calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // Three mirrored left segments complete an eight-segment chain.
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);

                    // The root roundings give the closing segment its ends.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer && root == EdgeModification.Rounding)
                {
                    // Tip chamfer with root rounding. The chain goes root rounding, flank, then
                    // tip chamfer from onTip's lengths; onRoot is not read in this branch.
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundStartRight(geomObjects));
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundingCenterRight(geomObjects));
                    ToothRootRoundingRight.Points.Add(calc.HubRootRoundEnd(geomObjects));
                    ToothRootRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank runs from the root rounding end to the tip chamfer's side point.
                    ToothSideLineRight.Points.Add(calc.HubRootRoundEnd(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip chamfer runs to the diameter point that begins the arc.
                    ToothTipChamferRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothTipChamferRight.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between the tip chamfer's diameter point and its mirror.
                    CenterInnerDimArc.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength), calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;


                    // The left tip chamfer, flank and root rounding are mirrored.
                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);

                    // The closing segment joins the two root roundings.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Rounding && root == EdgeModification.Chamfer)
                {
                    // Tip rounding with root chamfer. The chain goes root chamfer from onRoot's
                    // lengths, flank, then tip rounding; onTip is not read in this branch.
                    ToothRootChamferRight.Points.Add(calc.HubRootDiamChamf(geomObjects, onRoot.SplineDiamLength));
                    ToothRootChamferRight.Points.Add(calc.HubRootSideChamf(geomObjects, onRoot.SplineSideLength));
                    ToothRootChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The flank runs from the root chamfer's side point to the tip rounding start.
                    ToothSideLineRight.Points.Add(calc.HubRootSideChamf(geomObjects, onRoot.SplineSideLength));
                    ToothSideLineRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip rounding ends where the arc begins.
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between the tip rounding end and its mirror.
                    CenterInnerDimArc.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRoundEndRight(geomObjects), calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The left tip rounding, flank and root chamfer are mirrored.
                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);
                    ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);

                    // The closing ends are recomputed here instead of read from segments. They run
                    // from the mirror of HubRootDiamChamf to HubRootDiamChamf itself, the point
                    // the right root chamfer starts on.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(calc.PointMirror(calc.HubRootDiamChamf(geomObjects, onRoot.SplineDiamLength)), calc.HubRootDiamChamf(geomObjects, onRoot.SplineDiamLength),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    // Chain order: right root chamfer, flank, tip rounding, arc, left tip
                    // rounding, flank, root chamfer, closing.
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothRootChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
            }
            else if (hubGrooveVersion == SerrationVersions.HalfCircleBottom)
            {
                // HalfCircleBottom: only tip is tested. A hub half circle is placed at each outer
                // end of the chain.
                if (tip == EdgeModification.None)
                {
                    // The right half circle is built from the outer-diameter side point, the same
                    // point the flank starts on.
                    HubHalfCircleInGrooveRight = calc.HubHalfCircleInGrooveRight(geomObjects,
                        calc.HubOuterDiamSideLineRight(geomObjects));

                    // The flank runs from the outer-diameter point to HubTipRight.
                    ToothSideLineRight.Points.Add(calc.HubOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between HubTipRight and its mirror.
                    CenterInnerDimArc.Points.Add(calc.HubTipRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRight(geomObjects), calc.PointMirror(calc.HubTipRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The left half circle is also passed the right-side outer-diameter point, as
                    // the right one was.
                    HubHalfCircleInGrooveLeft = calc.HubHalfCircleInGrooveLeft(geomObjects,
                        calc.HubOuterDiamSideLineRight(geomObjects));

                    // The half circles are outermost, so the closing segment joins the left one's
                    // last point to the right one's first point.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(HubHalfCircleInGrooveLeft.Points.Last(), HubHalfCircleInGrooveRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);
                    // Chain order: right half circle, flank, arc, left flank, left half circle,
                    // closing.
                    toothFilletToothFillet.PipePathSegments.Add(HubHalfCircleInGrooveRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(HubHalfCircleInGrooveLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer)
                {
                    // Tip chamfer. The chain goes right half circle, flank to the tip chamfer's
                    // side point, tip chamfer, then the arc.
                    HubHalfCircleInGrooveRight = calc.HubHalfCircleInGrooveRight(geomObjects,
                        calc.HubOuterDiamSideLineRight(geomObjects));

                    ToothSideLineRight.Points.Add(calc.HubOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothTipChamferRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothTipChamferRight.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength), calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The left half circle is again built from the right outer-diameter point.
                    HubHalfCircleInGrooveLeft = calc.HubHalfCircleInGrooveLeft(geomObjects,
                        calc.HubOuterDiamSideLineRight(geomObjects));

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(HubHalfCircleInGrooveLeft.Points.Last(), HubHalfCircleInGrooveRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    // Eight segments: right half circle, flank, tip chamfer, arc, left tip
                    // chamfer, flank, left half circle, closing.
                    toothFilletToothFillet.PipePathSegments.Add(HubHalfCircleInGrooveRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(HubHalfCircleInGrooveLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Rounding)
                {
                    // Tip rounding. The chain goes right half circle, flank to the rounding start,
                    // three-point tip rounding, then the arc.
                    HubHalfCircleInGrooveRight = calc.HubHalfCircleInGrooveRight(geomObjects,
                        calc.HubOuterDiamSideLineRight(geomObjects));

                    ToothSideLineRight.Points.Add(calc.HubOuterDiamSideLineRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRoundEndRight(geomObjects), calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The left half circle is built from the right outer-diameter point, as in the
                    // other HalfCircleBottom branches.
                    HubHalfCircleInGrooveLeft = calc.HubHalfCircleInGrooveLeft(geomObjects,
                        calc.HubOuterDiamSideLineRight(geomObjects));

                    AdditionalClosingSegment = calc.AdditionalClosingSegment(HubHalfCircleInGrooveLeft.Points.Last(), HubHalfCircleInGrooveRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    // Chain order: right half circle, flank, tip rounding, arc, left tip rounding,
                    // flank, left half circle, closing.
                    toothFilletToothFillet.PipePathSegments.Add(HubHalfCircleInGrooveRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(HubHalfCircleInGrooveLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
            }
            else if (hubGrooveVersion == SerrationVersions.RoundedBottom)
            {
                // RoundedBottom: only tip is tested. The right flank carries the root rounding as
                // its own first points instead of a separate rounding segment.
                if (tip == EdgeModification.None)
                {
                    // Plain tip. The flank spline runs from HubRootRoundStartRight, through
                    // HubRootRoundingCenterRight, to HubTipRight.
                    ToothSideLineRight.Points.Add(calc.HubRootRoundStartRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubRootRoundingCenterRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The arc runs between HubTipRight and its mirror.
                    CenterInnerDimArc.Points.Add(calc.HubTipRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRight(geomObjects), calc.PointMirror(calc.HubTipRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The closing segment joins the flank ends, leaving four segments.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Rounding)
                {
                    // Tip rounding. The three-point flank ends at the start of the tip rounding.
                    ToothSideLineRight.Points.Add(calc.HubRootRoundStartRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubRootRoundingCenterRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip rounding spline ends where the arc starts.
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundStartRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundCenterRight(geomObjects));
                    ToothTipRoundingRight.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    ToothTipRoundingRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.HubTipRoundEndRight(geomObjects));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipRoundEndRight(geomObjects), calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipRoundEndRight(geomObjects)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The closing segment joins the two flanks, leaving six segments.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipRoundingLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
                else if (tip == EdgeModification.Chamfer)
                {
                    // Tip chamfer. The three-point flank ends at the tip chamfer's side point.
                    ToothSideLineRight.Points.Add(calc.HubRootRoundStartRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubRootRoundingCenterRight(geomObjects));
                    ToothSideLineRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothSideLineRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    // The tip chamfer runs to the diameter point placed by onTip.SplineDiamLength.
                    ToothTipChamferRight.Points.Add(calc.HubTipSideChamf(geomObjects, onTip.SplineSideLength));
                    ToothTipChamferRight.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    ToothTipChamferRight.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    CenterInnerDimArc.Points.Add(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength));
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(geomObjects.Diam_df.Center, calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength), calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)), geomObjects.Diam_da1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(calc.HubTipDiamChamf(geomObjects, onTip.SplineDiamLength)));
                    CenterInnerDimArc.PipePath = TFlex.Model.Model3D.SegmentPipePathType.PipeSpline;

                    ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                    ToothSideLineLeft = calc.SegmentMirror(ToothSideLineRight);

                    // The closing segment joins the two flanks, leaving six segments.
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLineLeft.Points.Last(), ToothSideLineRight.Points.First(),
                        geomObjects.Diam_d0.Radius * 2, cutterDiam);

                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineRight);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferRight);
                    toothFilletToothFillet.PipePathSegments.Add(CenterInnerDimArc);
                    toothFilletToothFillet.PipePathSegments.Add(ToothTipChamferLeft);
                    toothFilletToothFillet.PipePathSegments.Add(ToothSideLineLeft);
                    toothFilletToothFillet.PipePathSegments.Add(AdditionalClosingSegment);
                }
            }
            // Runs after every branch and also when none matched. Like the shaft method, it stores
            // Diam_df's diameter: a radius of 15 gives 30.
            geomObjects.WheelCutterDiameter = geomObjects.Diam_df.Radius * 2;
            return toothFilletToothFillet;
        }
    }
}
