/*
 * Builds the closed two-dimensional outline of one tooth space of an involute spline, for the
 * shaft and for the hub, as an ordered list of segments in a PipePathOperation. Each builder reads
 * diameters, module, pressure angle, tooth count, deviation and edge options from a
 * PrototypeInput. It computes the right flank and its tip and root modifications through one
 * InvolutePointCalculation, adds a bottom arc, mirrors the right-hand parts into left-hand ones,
 * and ends with a closing segment between the two outer ends. Both builders run a while loop: when
 * a chamfer or rounding cannot be fitted, the branch sets that edge option to None and tries
 * again, so a failed request falls back to a simpler profile. The working segments are instance
 * properties that both builders share and that the mirror calls read, and the shaft builder also
 * sets SweepOpertionDiameter on the shaft geometry object and, when one is passed,
 * WheelCutterDiameter on the serration object.
 */
using System;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D;
using static System.Math;
using static TFlex.Gears.Plugin.SplineJoints.InvoluteGeometricProperties;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Holds the working segments of one tooth-space profile as properties, plus the
    /// InvolutePointCalculation that computes every point and mirror. Each builder assigns or
    /// appends into those properties during a pass and then adds them, in chain order, to a
    /// PipePathOperation it created for that call.
    /// </summary>
    class InvoluteSplineSection
    {
        /// <summary>
        /// Builds the shaft tooth space. After unpacking the input and raising the flank start
        /// diameter to at least the base diameter, a loop picks a branch by bottom shape, tool kind
        /// and the two edge options. A branch that cannot place its chamfer or rounding sets that
        /// option to None and continues before adding anything. A branch that finishes breaks out,
        /// the serration object (if given) receives the final startDiam, and the result is
        /// returned. serrationObj is read only by the HalfCircle bottom, which returns an empty
        /// result without it.
        /// </summary>
        public PipePathOperation InvoluteShaftSectionCalc(PrototypeInput input, SerrationSplineGeometryObjects serrationObj = null)
        {
            // The tool kind decides between the branches that fit root edges through calc searches
            // (None, WheelCutter) and the branches that take the root transition from a trochoid
            // (GearWheelCutterGroove, Rack); the same value is also copied into throh further
            // down.
            ToolGeometry toolGeometry = input.Tool;
            InvoluteSplineGeometryObjects geomObj = input.ShaftGeomObj;
            // pointNumber and splineDegree are passed unchanged to every InvoluteProfileRight call
            // in this method and to no other call, so both flanks of every branch share them.
            int pointNumber = input.SegmentCalcInput.InvolutePointNumber;
            int splineDegree = input.SegmentCalcInput.SplineDegree;
            // toothRoot and toothTip are locals that choose the branch and are the only values
            // that retries reassign; root and tip carry the sizes the branches read:
            // SplineSideLength for the searches, SplineDiamLength for chamfer points, and Rounding
            // for rounding circles.
            EdgeModification toothRoot = input.ChamferRounding.ShaftToothRoot;
            EdgeModification toothTip = input.ChamferRounding.ShaftToothTip;
            ChamferOption root = input.ChamferRounding.ShaftRoot;
            ChamferOption tip = input.ChamferRounding.ShaftTip;
            // wheelCutter is used only as the last argument of AdditionalClosingSegment, so it
            // affects only the closing segment of each chain.
            double wheelCutter = input.WheelCutter;
            // Every calc call that places flank points receives this angle from
            // Utils.DegreeToRadians, together with z, delta, the module and the involute
            // deviation, so a change to any of these moves the flanks, chamfers and roundings
            // together.
            double alpha = Utils.DegreeToRadians(input.SegmentCalcInput.PressAngleDeg);
            double z = input.SegmentCalcInput.TeethNumber;
            double delta = input.Delta;
            // The trochoid input is prepared for the shaft before the loop: part of connection,
            // thickness deviation taken from the shaft involute deviation, delta and tool kind. Of
            // the branches below, only GearWheelCutterGroove and Rack pass throh to ThrohoidCurve,
            // and they first set ShaftStartDiam on it.
            ThrohoidCurve.ThrohoidInputData throh = input.ThrohoidData;
            throh.PartOfConnection = PartOfConnection.Shaft;
            throh.ThicknessDeviation = input.ShaftGeomObj.InvoluteDeviation;
            throh.Delta = input.Delta;
            throh.ToolGeometry = toolGeometry;
            // Neither the bottom shape nor the tool kind is reassigned anywhere in this method, so
            // every retry comes back to the same outer and inner case; only toothRoot and toothTip
            // differ between passes.
            InvoluteSplineBottom involuteSplineBottom = input.Bottom;
            // An edge option whose IsZeroValue returns true is lowered to None before any branch
            // runs, so such an option never reaches the chamfer or rounding searches and never
            // triggers a retry.
            if (root.IsZeroValue()) toothRoot = EdgeModification.None;
            if (tip.IsZeroValue()) toothTip = EdgeModification.None;
            // The result is created once, outside the loop. Every continue in this method comes
            // before its branch adds any segment, so the segments that end up in the result all
            // come from the single pass that finishes.
            PipePathOperation result = new PipePathOperation();
            // startDiam is the root-side diameter where the shaft flank begins. It starts at
            // FilletStartDiamShaft and is raised to the base diameter when smaller: a fillet start
            // of 38 with base radius 19.5 becomes 39, while 40 stays 40. Root chamfer and rounding
            // branches later replace it with the diameter their search returns.
            double startDiam = geomObj.FilletStartDiamShaft;
            // SweepOpertionDiameter starts as the root diameter, so root radius 18 gives 36. Some
            // flat-bottom branches overwrite it with startDiam; the rest, including every
            // trochoid, Rounded and HalfCircle branch, leave this root diameter in place.
            input.ShaftGeomObj.SweepOpertionDiameter = geomObj.ShaftRootDiamCircle.Radius * 2;
            if (startDiam < input.ShaftGeomObj.BaseDiamCircle.Radius * 2)
                startDiam = input.ShaftGeomObj.BaseDiamCircle.Radius * 2;

            // Each pass either builds one profile or retries. Every continue sets to None an edge
            // option that was not None, and the toothTip None path of each case never continues,
            // so a call ends within three passes. Example: root Chamfer with tip Rounding whose
            // root search fails retries as None/Rounding; if the tip search then fails it retries
            // as None/None, which finishes on the third pass.
            while (true)
            {
                // The outer switch selects the bottom shape; a value matching none of the three
                // cases adds nothing and goes straight to the serration update and the return with
                // an empty result.
                switch (involuteSplineBottom)
                {
                    // For a flat bottom the shape also depends on the tool: the first inner case
                    // fits root chamfers and roundings by search, while the second takes the root
                    // transition from a trochoid and lets toothTip alone pick the branch.
                    case InvoluteSplineBottom.Flat:
                        {
                            switch (toolGeometry)
                            {
                                // The branches below cover the nine pairs of None, Chamfer and
                                // Rounding for root and tip. Each root-modified branch replaces
                                // startDiam with the diameter its search returns, and each
                                // tip-modified branch ends the flank at a searched diameter
                                // instead of the tip diameter.
                                case ToolGeometry.None:
                                case ToolGeometry.WheelCutter:
                                    {
                                        // Plain flank with no edge modification. The involute runs
                                        // from the clamped start diameter to the tip diameter. The
                                        // bottom arc then lies on the root circle, and that root
                                        // radius is reset to the clamped start diameter.
                                        if (toothRoot == EdgeModification.None && toothTip == EdgeModification.None)
                                        {
                                            input.ShaftGeomObj.SweepOpertionDiameter = startDiam;
                                            // The flank is given the root-side diameter first and
                                            // the tip-side diameter second; as the lines below use
                                            // it, Points.First() lies at the tip end and
                                            // Points.Last() at the root end, which is where the
                                            // bottom arc starts.
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            InvoluteProfileRight = involute;
                                            geomObj.ShaftRootDiamCircle.Radius = startDiam / 2;
                                            input.ShaftGeomObj.SweepOpertionDiameter = startDiam;
                                            // The bottom arc starts from the flank's root-end
                                            // point and lies on the root radius just reset, so
                                            // startDiam 39 gives an arc of radius 19.5.
                                            CenterInnerDiamArc = calc.GetSplineBottom(involute.Points.Last(), geomObj.ShaftRootDiamCircle.Radius);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            // The closing segment runs from the last point of the
                                            // left-hand chain to the first point of the right-hand
                                            // chain, which shuts the outline; its diameter
                                            // argument is the root diameter just reset to
                                            // startDiam.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.None && toothTip == EdgeModification.Chamfer)
                                        {
                                            // The tip chamfer search gets the base diameter, the
                                            // chamfer side length and the tip diameter and returns
                                            // a radius, or null when no chamfer fits. A null drops
                                            // the tip chamfer and the next pass builds the plain
                                            // None/None profile.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            // The searched value is a radius and is doubled
                                            // wherever a diameter is expected: rad1 = 21.2 ends
                                            // the flank at diameter 42.4 instead of the full tip
                                            // diameter.
                                            double rad1 = (double)tempRad1;
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // A null flank also drops the tip chamfer, so the
                                            // lines below never call Points.First() on a missing
                                            // segment.
                                            if (involute == null)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            // A new segment replaces the property before the
                                            // points are added, so this chamfer holds exactly two
                                            // points: the point ChamferOnOuterDiam places on the
                                            // tip circle using SplineDiamLength, and the flank's
                                            // first point, where the chamfer meets the flank.
                                            ToothTipChamferRight = new PipePathSegment();
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnOuterDiam(tip.SplineDiamLength, geomObj.ShaftTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.Points.Add(involute.Points.First());
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute;
                                            // As in the plain case, the root radius is reset to
                                            // startDiam/2 and SweepOpertionDiameter set to
                                            // startDiam, so the bottom arc and the closing segment
                                            // are both built at the clamped start diameter, e.g.
                                            // 39 and radius 19.5.
                                            geomObj.ShaftRootDiamCircle.Radius = startDiam / 2;
                                            input.ShaftGeomObj.SweepOpertionDiameter = startDiam;
                                            CenterInnerDiamArc = calc.GetSplineBottom(involute.Points.Last(), startDiam / 2);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            // The mirrored chamfer supplies the left chain's outer
                                            // end; the closing segment runs from its last point to
                                            // the right chamfer's first point, the one on the tip
                                            // circle.
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            // The right chamfer goes in before the flank because
                                            // its last point is the flank's first point; each
                                            // later segment starts where the previous one on the
                                            // right side ended.
                                            result.PipePathSegments.Add(ToothTipChamferRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothTipChamferLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.None && toothTip == EdgeModification.Rounding)
                                        {
                                            // The tip rounding search takes the rounding size and
                                            // the tip diameter and returns the radius where the
                                            // rounding meets the flank, or null when it does not
                                            // fit; null retries with no tip modification.
                                            double? tempRad1 = calc.FindInvoluteRadiusForRoundingOuterDiam(tip.Rounding, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            // The rounding circle has radius tip.Rounding and a
                                            // center from FindRoundingCenterOuterDiam for the same
                                            // rad1 that ends the flank, so circle and flank are
                                            // placed from one value.
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad1, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, 2 * rad1, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (involute == null)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            // The tip rounding is three points: where the rounding
                                            // circle meets the tip circle, the point RoundingArc
                                            // returns between that point and the flank's first
                                            // point, and the flank's first point. They are
                                            // appended to the existing ToothTipRoundingRight
                                            // property rather than to a fresh segment.
                                            ToothTipRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle1.Center, geomObj.ShaftTipDiamCircle, geomObj.ShaftTipDiamCircle.Center));
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), involute.Points.First(), circle1.Radius));
                                            ToothTipRoundingRight.Points.Add(involute.Points.First());
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute;
                                            // Same root-circle reset, sweep diameter and bottom
                                            // arc at startDiam/2 as in the other branches that
                                            // have no root modification.
                                            geomObj.ShaftRootDiamCircle.Radius = startDiam / 2;
                                            input.ShaftGeomObj.SweepOpertionDiameter = startDiam;
                                            CenterInnerDiamArc = calc.GetSplineBottom(involute.Points.Last(), startDiam / 2);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            // The closing segment joins the mirrored rounding's
                                            // last point to the right rounding's first point,
                                            // which is its point on the tip circle.
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            result.PipePathSegments.Add(ToothTipRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothTipRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Rounding && toothTip == EdgeModification.None)
                                        {
                                            // For the root, the search returns an
                                            // UpdatedInvoluteDimensions rather than a radius:
                                            // InvoluteEndDiameter is the new flank start diameter,
                                            // RootValue the rounding size used from here on, and
                                            // IsFullRound picks the bottom. A null object or a
                                            // null diameter drops the root rounding and retries.
                                            UpdatedInvoluteDimensions dims = calc.FindInvoluteRadiusForRoundingInnerDiam(root.Rounding, 2 * geomObj.ShaftRootDiamCircle.Radius, geomObj.Module, 2 * geomObj.BaseDiamCircle.Radius, alpha, z, delta, geomObj.InvoluteDeviation, false);
                                            double? tempRad1 = dims?.InvoluteEndDiameter;
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            // Unlike the tip searches, InvoluteEndDiameter is used
                                            // as a diameter without doubling: a value of 40.2
                                            // starts the flank at 40.2, becomes
                                            // SweepOpertionDiameter below and, with a serration
                                            // object, its WheelCutterDiameter.
                                            startDiam = (double)tempRad1;
                                            // Both root.Rounding and root.SplineSideLength take
                                            // RootValue, so the rounding center and the
                                            // GetSplineBottom call below use the adjusted size
                                            // rather than the requested one.
                                            root.Rounding = dims.RootValue;
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterInnerDiam(startDiam, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                            root.SplineSideLength = dims.RootValue;
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // Both a null flank and one with no points drop the
                                            // root rounding, since the lines after call
                                            // Points.Last(), which throws on an empty sequence.
                                            if (involute == null || involute.Points.Count == 0)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            InvoluteProfileRight = involute;
                                            input.ShaftGeomObj.SweepOpertionDiameter = startDiam;
                                            // The flank's root-end point is where either the full
                                            // round or the root rounding begins.
                                            PipePathPoint involuteEnd = InvoluteProfileRight.Points.Last();
                                            // With IsFullRound the whole bottom is one segment
                                            // from FullRoundBaseDiameterGreater starting at the
                                            // flank's root end, and the root rounding segments
                                            // stay out of the result; otherwise GetSplineBottom
                                            // returns the root rounding and the bottom arc as a
                                            // pair built for the adjusted rounding size.
                                            if (dims.IsFullRound)
                                                CenterInnerDiamArc = calc.FullRoundBaseDiameterGreater(geomObj.ShaftRootDiamCircle, InvoluteProfileRight.Points.Last());
                                            else
                                            {
                                                (PipePathSegment, PipePathSegment) splineBottom = calc.GetSplineBottom(involuteEnd, geomObj.ShaftRootDiamCircle, startDiam, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation, root.Rounding);
                                                ToothRootRoundingRight = splineBottom.Item1;
                                                CenterInnerDiamArc = splineBottom.Item2;
                                            }
                                            // The root rounding is mirrored even for a full round,
                                            // but the result only takes it, and its right-hand
                                            // twin, when IsFullRound is false.
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            // With no tip modification, the closing segment runs
                                            // between the two flanks, from the left flank's last
                                            // point to the right flank's first point, at the root
                                            // diameter held in geomObj.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            if (!dims.IsFullRound)
                                                result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            if (!dims.IsFullRound)
                                                result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Chamfer && toothTip == EdgeModification.None)
                                        {
                                            // The inner chamfer search here takes
                                            // root.SplineSideLength as its side length, and the
                                            // chamfer point below is placed with
                                            // root.SplineDiamLength.
                                            UpdatedInvoluteDimensions dims = calc.FindInvoluteRadiusForChamferInnerDiam(geomObj.BaseDiamCircle.Radius * 2, root.SplineSideLength, 2 * geomObj.ShaftRootDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation, false);
                                            double? tempRad1 = dims?.InvoluteEndDiameter;
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            // Here too the searched value is used directly as a
                                            // diameter: InvoluteEndDiameter 40.2 starts the flank
                                            // at 40.2, while RootValue replaces the chamfer side
                                            // length.
                                            double rad1 = (double)tempRad1;
                                            root.SplineSideLength = dims.RootValue;
                                            // startDiam takes the same diameter, which is the
                                            // value the serration object receives after the
                                            // switch.
                                            startDiam = rad1;
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (involute == null)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            InvoluteProfileRight = involute;
                                            // The root chamfer runs from the flank's root-end
                                            // point to the point ChamferOnInnerDiam places on the
                                            // root circle; its two points are appended to the
                                            // existing property.
                                            ToothRootChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothRootChamferRight.Points.Add(calc.ChamferOnInnerDiam(root.SplineDiamLength, geomObj.ShaftRootDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothRootChamferRight.PipePath = SegmentPipePathType.Line;
                                            // The bottom arc starts at the chamfer's root-circle
                                            // point and uses the root radius as stored in geomObj;
                                            // unlike the branches without a root modification,
                                            // this one does not reset that radius.
                                            CenterInnerDiamArc = calc.GetSplineBottom(ToothRootChamferRight.Points.Last(), geomObj.ShaftRootDiamCircle.Radius);
                                            ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            // The chamfer sits between flank and bottom on each
                                            // side, so the chain reads flank, chamfer, bottom,
                                            // mirrored chamfer, left flank, closing segment.
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothRootChamferRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothRootChamferLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Rounding && toothTip == EdgeModification.Chamfer)
                                        {
                                            // With both edges modified, the tip search runs first.
                                            // A tip failure retries as Rounding/None and a root
                                            // failure after it retries as None/Chamfer, so each
                                            // fallback keeps the edge that did fit.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            // The root rounding search gets the requested rounding
                                            // and the root diameter and returns the flank start
                                            // diameter, the adjusted rounding and the full-round
                                            // flag, as in the Rounding/None branch.
                                            UpdatedInvoluteDimensions dims = calc.FindInvoluteRadiusForRoundingInnerDiam(root.Rounding, geomObj.ShaftRootDiamCircle.Radius * 2, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation, false);
                                            double? tempRad2 = dims?.InvoluteEndDiameter;
                                            if (!tempRad2.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            root.Rounding = dims.RootValue;
                                            double rad2 = (double)tempRad2;
                                            startDiam = rad2;
                                            Circle circle2 = new Circle { Center = calc.FindRoundingCenterInnerDiam(rad2, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                            // The flank spans from the root search diameter to
                                            // twice the tip search radius, e.g. startDiam 40.2 and
                                            // rad1 21.2 give 40.2 to 42.4. A null flank drops both
                                            // modifications and the next pass builds None/None.
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (involute == null)
                                            {
                                                toothRoot = EdgeModification.None;
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            // The tip chamfer's two points, the tip-circle point
                                            // from ChamferOnOuterDiam and the flank's first point,
                                            // are appended to the existing property.
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnOuterDiam(tip.SplineDiamLength, geomObj.ShaftTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.Points.Add(involute.Points.First());
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute;
                                            PipePathPoint involuteEnd = InvoluteProfileRight.Points.Last();
                                            calc.InvoluteRoundingPoint(startDiam / 2, geomObj.BaseDiamCircle.Radius * 2, InvoluteProfileRight.Points.Last(), geomObj.ShaftRootDiamCircle).Rounding = circle2.Radius;
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                            // Full round and partial rounding are chosen as in the
                                            // Rounding/None branch, both starting from the flank's
                                            // root-end point.
                                            if (dims.IsFullRound)
                                                CenterInnerDiamArc = calc.FullRoundBaseDiameterGreater(geomObj.ShaftRootDiamCircle, InvoluteProfileRight.Points.Last());
                                            else
                                            {
                                                (PipePathSegment, PipePathSegment) splineBottom = calc.GetSplineBottom(involuteEnd, geomObj.ShaftRootDiamCircle, startDiam, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation, root.Rounding);
                                                ToothRootRoundingRight = splineBottom.Item1;
                                                CenterInnerDiamArc = splineBottom.Item2;
                                            }
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            // The closing segment runs from the mirrored chamfer's
                                            // last point to the right chamfer's first point on the
                                            // tip circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            // Unlike the Rounding/None branch, the root rounding
                                            // and its mirror are added here whether or not
                                            // IsFullRound is set.
                                            result.PipePathSegments.Add(ToothTipChamferRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothTipChamferLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Chamfer && toothTip == EdgeModification.Rounding)
                                        {
                                            // Here the root chamfer search runs first and the tip
                                            // rounding search second; a root failure retries as
                                            // None/Rounding and a tip failure as Chamfer/None.
                                            UpdatedInvoluteDimensions dims = calc.FindInvoluteRadiusForChamferInnerDiam(geomObj.BaseDiamCircle.Radius * 2, root.SplineSideLength, geomObj.ShaftRootDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation, false);
                                            double? tempRad1 = dims?.InvoluteEndDiameter;
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            // RootValue replaces the chamfer side length before
                                            // the tip search; rad1 stays a diameter, while rad2
                                            // from the tip search is a radius.
                                            root.SplineSideLength = dims.RootValue;
                                            double rad1 = (double)tempRad1;
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingOuterDiam(tip.Rounding, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;
                                            startDiam = rad1;
                                            // The flank spans from the root search diameter rad1
                                            // to twice the tip radius rad2, e.g. 40.2 to 2 × 22.5
                                            // = 45. A null flank drops both modifications.
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1, rad2 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (involute == null)
                                            {
                                                toothRoot = EdgeModification.None;
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            // The tip rounding circle is placed only after the
                                            // flank is known to exist, from the same rad2 that
                                            // ends the flank.
                                            Circle circle2 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad2, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            // Three points as in the other tip roundings, appended
                                            // to the existing property: the tip-circle point, the
                                            // RoundingArc point, and the flank's first point.
                                            ToothTipRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle2.Center, geomObj.ShaftTipDiamCircle, geomObj.ShaftTipDiamCircle.Center));
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle2.Center, ToothTipRoundingRight.Points.First(), involute.Points.First(), circle2.Radius));
                                            ToothTipRoundingRight.Points.Add(involute.Points.First());
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute;
                                            // The root chamfer goes from the flank's root-end
                                            // point to the root-circle point from
                                            // ChamferOnInnerDiam, and the bottom arc starts at
                                            // that point on the stored root radius.
                                            ToothRootChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothRootChamferRight.Points.Add(calc.ChamferOnInnerDiam(root.SplineDiamLength, geomObj.ShaftRootDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothRootChamferRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc = calc.GetSplineBottom(ToothRootChamferRight.Points.Last(), geomObj.ShaftRootDiamCircle.Radius);
                                            ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            // The closing segment ends at the right tip rounding's
                                            // first point, the one on the tip circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            // Full chain: tip rounding, flank, root chamfer,
                                            // bottom, mirrored root chamfer, left flank, mirrored
                                            // tip rounding, closing segment.
                                            result.PipePathSegments.Add(ToothTipRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothRootChamferRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothRootChamferLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothTipRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Chamfer && toothTip == EdgeModification.Chamfer)
                                        {
                                            // Tip chamfer search first, root chamfer search
                                            // second; a tip failure retries as Chamfer/None and a
                                            // root failure as None/Chamfer.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            UpdatedInvoluteDimensions dims = calc.FindInvoluteRadiusForChamferInnerDiam(geomObj.BaseDiamCircle.Radius * 2, root.SplineSideLength, geomObj.ShaftRootDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation, false);
                                            double? tempRad2 = dims?.InvoluteEndDiameter;
                                            if (!tempRad2.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            // RootValue replaces the root side length; rad2 is the
                                            // flank start diameter used as is, and rad1 the tip
                                            // radius, doubled for the flank end, e.g. 40.2 to
                                            // 42.4.
                                            root.SplineSideLength = dims.RootValue;
                                            double rad2 = (double)tempRad2;
                                            startDiam = rad2;
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, rad2, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // A null flank drops both chamfers, so the next pass
                                            // builds None/None.
                                            if (involute == null)
                                            {
                                                toothRoot = EdgeModification.None;
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            // The tip-circle point here is placed with
                                            // tip.SplineDiamLength, after the search used
                                            // tip.SplineSideLength; the two points are appended to
                                            // the existing property.
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnOuterDiam(tip.SplineDiamLength, geomObj.ShaftTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.Points.Add(involute.Points.First());
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute;
                                            // The root chamfer joins the flank's root-end point to
                                            // the root-circle point from ChamferOnInnerDiam, and
                                            // that point then starts the bottom arc at the stored
                                            // root radius.
                                            ToothRootChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothRootChamferRight.Points.Add(calc.ChamferOnInnerDiam(root.SplineDiamLength, geomObj.ShaftRootDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothRootChamferRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc = calc.GetSplineBottom(ToothRootChamferRight.Points.Last(), geomObj.ShaftRootDiamCircle.Radius);
                                            ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                            // The closing segment ends at the right tip chamfer's
                                            // first point, on the tip circle, and starts at the
                                            // mirrored chamfer's last point.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(ToothTipChamferRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothRootChamferRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothRootChamferLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothTipChamferLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Rounding && toothTip == EdgeModification.Rounding)
                                        {
                                            // Root rounding search first, tip rounding search
                                            // second; a root failure retries as None/Rounding and
                                            // a tip failure as Rounding/None.
                                            UpdatedInvoluteDimensions dims = calc.FindInvoluteRadiusForRoundingInnerDiam(root.Rounding, geomObj.ShaftRootDiamCircle.Radius * 2, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation, false);
                                            double? tempRad1 = dims?.InvoluteEndDiameter;
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            // The adjusted root value is stored in
                                            // SplineSideLength and in root.Rounding, so the
                                            // rounding circle below uses the value that fits.
                                            root.SplineSideLength = dims.RootValue;
                                            root.Rounding = dims.RootValue;
                                            // rad1 is the flank start diameter from the root
                                            // search and is not doubled; rad2, from the tip
                                            // search, is a radius that is doubled for the flank
                                            // end.
                                            double rad1 = (double)tempRad1;
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingOuterDiam(tip.Rounding, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;
                                            startDiam = rad1;
                                            // circle1 is the root rounding circle, centered from
                                            // rad1 and the adjusted rounding, and circle2 the tip
                                            // rounding circle, centered from rad2 and
                                            // tip.Rounding.
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterInnerDiam(rad1, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                            Circle circle2 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad2, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            // rootRoundingPoint is where the root rounding circle
                                            // meets the root circle; it is found before the flank
                                            // is built.
                                            PipePathPoint rootRoundingPoint = calc.RoundingPointOnInnerDiam(circle1.Center, geomObj.ShaftRootDiamCircle, geomObj.ShaftRootDiamCircle.Center);
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, rad2 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (involute == null)
                                            {
                                                toothRoot = EdgeModification.None;
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            // The tip rounding, appended to the existing property,
                                            // runs from its tip-circle point through the
                                            // RoundingArc point to the flank's first point.
                                            ToothTipRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle2.Center, geomObj.ShaftTipDiamCircle, geomObj.ShaftTipDiamCircle.Center));
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle2.Center, ToothTipRoundingRight.Points.First(), involute.Points.First(), circle2.Radius));
                                            ToothTipRoundingRight.Points.Add(involute.Points.First());
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute;
                                            // These lines append a root rounding from the flank
                                            // end through a RoundingArc point to rootRoundingPoint
                                            // and build a bottom arc from there. The IsFullRound
                                            // test below then replaces CenterInnerDiamArc in both
                                            // cases, and replaces ToothRootRoundingRight with
                                            // GetSplineBottom's pair when the rounding is not
                                            // full.
                                            ToothRootRoundingRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothRootRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothRootRoundingRight.Points.First(), rootRoundingPoint, root.Rounding));
                                            ToothRootRoundingRight.Points.Add(rootRoundingPoint);
                                            ToothRootRoundingRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc = calc.GetSplineBottom(ToothRootRoundingRight.Points.Last(), geomObj.ShaftRootDiamCircle.Radius);
                                            PipePathPoint involuteEnd = InvoluteProfileRight.Points.Last();
                                            if (dims.IsFullRound)
                                                CenterInnerDiamArc = calc.FullRoundBaseDiameterGreater(geomObj.ShaftRootDiamCircle, InvoluteProfileRight.Points.Last());
                                            else
                                            {
                                                (PipePathSegment, PipePathSegment) splineBottom = calc.GetSplineBottom(involuteEnd, geomObj.ShaftRootDiamCircle, startDiam, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation, root.Rounding);
                                                ToothRootRoundingRight = splineBottom.Item1;
                                                CenterInnerDiamArc = splineBottom.Item2;
                                            }
                                            // The left parts are mirrored from whatever the
                                            // right-hand properties hold after the IsFullRound
                                            // choice above.
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            // The closing segment ends at the right tip rounding's
                                            // first point, on the tip circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            // The root rounding and its mirror are added here
                                            // whether or not IsFullRound is set.
                                            result.PipePathSegments.Add(ToothTipRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothTipRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        // Leaves the tool switch; the break after that switch
                                        // leaves the bottom switch, and control reaches the
                                        // serration update and the return.
                                        break;
                                    }
                                // For these tools the root transition is a trochoid from
                                // ThrohoidCurve starting at the flank's root end, and only
                                // toothTip selects the branch; toothRoot is set to None on some
                                // failures but picks nothing here. isTrohInShaftUseSweep records
                                // whether the trochoid is used: a NaN radius or a one-point
                                // trochoid clears it, and the chain then goes straight from flank
                                // to bottom arc.
                                case ToolGeometry.GearWheelCutterGroove:
                                case ToolGeometry.Rack:
                                    {
                                        // Declared inside the case, so it starts true on every
                                        // pass.
                                        bool isTrohInShaftUseSweep = true;

                                        if (toothTip == EdgeModification.Chamfer)
                                        {
                                            // For a chamfered tip no intersection search is made:
                                            // throhoidRadius is half of startDiam, so
                                            // ShaftStartDiam becomes startDiam itself (39 → 19.5 →
                                            // 39), and the NaN test only fires when startDiam is
                                            // NaN.
                                            ThrohoidCurve throhoidCurve = new ThrohoidCurve();
                                            double throhoidRadius = startDiam / 2;
                                            if (double.IsNaN(throhoidRadius))
                                                isTrohInShaftUseSweep = false;
                                            if (isTrohInShaftUseSweep)
                                                throh.ShaftStartDiam = throhoidRadius * 2;
                                            else
                                                throh.ShaftStartDiam = startDiam;
                                            // Tip chamfer search as in the flat branches; a null
                                            // result drops the chamfer and the next pass takes the
                                            // toothTip None branch of this case.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            // The flank starts at throh.ShaftStartDiam rather than
                                            // startDiam and ends at twice the tip radius; a null
                                            // flank clears both options, which leads to the
                                            // toothTip None branch.
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, throh.ShaftStartDiam, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (involute == null)
                                            {
                                                toothRoot = EdgeModification.None;
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            InvoluteProfileRight = involute;
                                            // The chamfer joins the tip-circle point from
                                            // ChamferOnOuterDiam to the flank's first point,
                                            // appended to the existing property.
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnOuterDiam(tip.SplineDiamLength, geomObj.ShaftTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.Points.Add(involute.Points.First());
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            // With the flag set, the trochoid is computed from
                                            // throh, the flank's root-end point and the involute
                                            // deviation and replaces the property; otherwise only
                                            // that end point is appended to the existing property.
                                            if (isTrohInShaftUseSweep)
                                                ToothRootRoundingRight = throhoidCurve.ThrohoiSegmentCalcShaft(throh, involute.Points.Last(), geomObj.InvoluteDeviation);
                                            else
                                                ToothRootRoundingRight.Points.Add(involute.Points.Last());
                                            // A trochoid with a single point clears the flag, so
                                            // the chain below leaves the trochoid segments out.
                                            if (ToothRootRoundingRight.Points.Count == 1)
                                                isTrohInShaftUseSweep = false;
                                            // The bottom arc starts at the trochoid's last point,
                                            // or at the flank end when no trochoid is used, on the
                                            // root radius held in geomObj.
                                            CenterInnerDiamArc = calc.GetSplineBottom(ToothRootRoundingRight.Points.Last(), geomObj.ShaftRootDiamCircle.Radius);
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);

                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            // With a usable trochoid the chain holds it and its
                                            // mirror between flanks and bottom; otherwise the list
                                            // is cleared and rebuilt with the flanks meeting the
                                            // bottom arc directly.
                                            if (isTrohInShaftUseSweep && ToothRootRoundingRight.Points.Count() > 1)
                                            {
                                                result.PipePathSegments.Add(ToothTipChamferRight);
                                                result.PipePathSegments.Add(InvoluteProfileRight);
                                                result.PipePathSegments.Add(ToothRootRoundingRight);
                                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                                result.PipePathSegments.Add(ToothRootRoundingLeft);
                                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                                result.PipePathSegments.Add(ToothTipChamferLeft);
                                                result.PipePathSegments.Add(AdditionalClosingSegment);
                                            }
                                            else
                                            {
                                                result.PipePathSegments.Clear();
                                                result.PipePathSegments.Add(ToothTipChamferRight);
                                                result.PipePathSegments.Add(InvoluteProfileRight);
                                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                                result.PipePathSegments.Add(ToothTipChamferLeft);
                                                result.PipePathSegments.Add(AdditionalClosingSegment);
                                            }
                                            // Leaves the tool switch; the break that follows the
                                            // switch then leaves the bottom switch.
                                            break;
                                        }
                                        else if (toothTip == EdgeModification.Rounding)
                                        {
                                            // The tip rounding search and its circle come before
                                            // any trochoid work, so a failure retries with
                                            // toothTip None without touching throh.
                                            double? tempRad1 = calc.FindInvoluteRadiusForRoundingOuterDiam(tip.Rounding, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad1, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            ThrohoidCurve throhoidCurve = new ThrohoidCurve();
                                            // The flank start comes from where the involute meets
                                            // the trochoid: a radius of 19.8 gives ShaftStartDiam
                                            // 39.6. A NaN radius turns the trochoid off and falls
                                            // back to the root diameter, so root radius 18 gives
                                            // 36.
                                            double throhoidRadius = throhoidCurve.EvolvAndTrohoidIntersectionRadiusShaft(throh);
                                            if (double.IsNaN(throhoidRadius))
                                                isTrohInShaftUseSweep = false;
                                            if (isTrohInShaftUseSweep)
                                                throh.ShaftStartDiam = throhoidRadius * 2;
                                            else
                                                throh.ShaftStartDiam = geomObj.ShaftRootDiamCircle.Radius * 2;
                                            // The flank spans from ShaftStartDiam to twice the tip
                                            // contact radius; a null flank clears both options and
                                            // the next pass takes the toothTip None branch.
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, throh.ShaftStartDiam, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);

                                            if (involute == null)
                                            {
                                                toothRoot = EdgeModification.None;
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            InvoluteProfileRight = involute;
                                            // The three tip-rounding points are appended to the
                                            // existing property: tip-circle point, RoundingArc
                                            // point, flank's first point.
                                            ToothTipRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle1.Center, geomObj.ShaftTipDiamCircle, geomObj.ShaftTipDiamCircle.Center));
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), involute.Points.First(), circle1.Radius));
                                            ToothTipRoundingRight.Points.Add(involute.Points.First());
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;

                                            // The trochoid is computed from the flank's root-end
                                            // point, or only that point is appended when the
                                            // trochoid is off.
                                            if (isTrohInShaftUseSweep)
                                                ToothRootRoundingRight = throhoidCurve.ThrohoiSegmentCalcShaft(throh, involute.Points.Last(), geomObj.InvoluteDeviation);
                                            else
                                                ToothRootRoundingRight.Points.Add(involute.Points.Last());
                                            // Unlike the chamfer branch, the bottom arc is
                                            // assembled here from three points appended to the
                                            // existing property: the trochoid's last point, the
                                            // RoundingArc point about the root circle center
                                            // toward its mirror image, and the mirror image from
                                            // PointMirror.
                                            CenterInnerDiamArc.Points.Add(ToothRootRoundingRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.ShaftRootDiamCircle.Center, ToothRootRoundingRight.Points.Last(), calc.PointMirror(ToothRootRoundingRight.Points.Last()), geomObj.ShaftRootDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothRootRoundingRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            // The flag is not cleared on a one-point trochoid in
                                            // this branch, but the count test leaves such a
                                            // trochoid out just the same; the fallback clears the
                                            // list and rebuilds it without the trochoid segments.
                                            if (isTrohInShaftUseSweep && ToothRootRoundingRight.Points.Count() > 1)
                                            {
                                                result.PipePathSegments.Add(ToothTipRoundingRight);
                                                result.PipePathSegments.Add(InvoluteProfileRight);
                                                result.PipePathSegments.Add(ToothRootRoundingRight);
                                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                                result.PipePathSegments.Add(ToothRootRoundingLeft);
                                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                                result.PipePathSegments.Add(ToothTipRoundingLeft);
                                                result.PipePathSegments.Add(AdditionalClosingSegment);
                                            }
                                            else
                                            {
                                                result.PipePathSegments.Clear();
                                                result.PipePathSegments.Add(ToothTipRoundingRight);
                                                result.PipePathSegments.Add(InvoluteProfileRight);
                                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                                result.PipePathSegments.Add(ToothTipRoundingLeft);
                                                result.PipePathSegments.Add(AdditionalClosingSegment);
                                            }
                                            // Leaves the tool switch; the outer break then leaves
                                            // the bottom switch.
                                            break;
                                        }
                                        else if (toothTip == EdgeModification.None)
                                        {
                                            // With no tip modification the flank runs from
                                            // ShaftStartDiam to the full tip diameter; the start
                                            // comes from the intersection radius, or the root
                                            // diameter when that radius is NaN.
                                            ThrohoidCurve throhoidCurve = new ThrohoidCurve();
                                            double throhoidRadius = throhoidCurve.EvolvAndTrohoidIntersectionRadiusShaft(throh);
                                            if (double.IsNaN(throhoidRadius))
                                                isTrohInShaftUseSweep = false;
                                            if (isTrohInShaftUseSweep)
                                                throh.ShaftStartDiam = throhoidRadius * 2;
                                            else
                                                throh.ShaftStartDiam = geomObj.ShaftRootDiamCircle.Radius * 2;
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, throh.ShaftStartDiam, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);

                                            InvoluteProfileRight = involute;
                                            // As in the rounding branch, the trochoid replaces the
                                            // property, or only the flank's root-end point is
                                            // appended when the trochoid is off.
                                            if (isTrohInShaftUseSweep)
                                                ToothRootRoundingRight = throhoidCurve.ThrohoiSegmentCalcShaft(throh, involute.Points.Last(), geomObj.InvoluteDeviation);
                                            else
                                                ToothRootRoundingRight.Points.Add(involute.Points.Last());
                                            // The bottom arc is built from the trochoid end (or
                                            // flank end), the RoundingArc point on the root circle
                                            // and the mirrored end point, appended to the existing
                                            // property.
                                            CenterInnerDiamArc.Points.Add(ToothRootRoundingRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.ShaftRootDiamCircle.Center, ToothRootRoundingRight.Points.Last(), calc.PointMirror(ToothRootRoundingRight.Points.Last()), geomObj.ShaftRootDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothRootRoundingRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            // With a usable trochoid six segments are added;
                                            // otherwise four: flank, bottom arc, mirrored flank
                                            // and closing segment.
                                            if (isTrohInShaftUseSweep && ToothRootRoundingRight.Points.Count() > 1)
                                            {
                                                result.PipePathSegments.Add(InvoluteProfileRight);
                                                result.PipePathSegments.Add(ToothRootRoundingRight);
                                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                                result.PipePathSegments.Add(ToothRootRoundingLeft);
                                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                                result.PipePathSegments.Add(AdditionalClosingSegment);
                                            }
                                            else
                                            {
                                                result.PipePathSegments.Clear();
                                                result.PipePathSegments.Add(InvoluteProfileRight);
                                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                                result.PipePathSegments.Add(AdditionalClosingSegment);
                                            }
                                            break;
                                        }
                                        // Reached when toothTip is none of Chamfer, Rounding or
                                        // None; no segment is added and the result stays empty.
                                        break;
                                    }
                            }
                            // Leaves the bottom switch for the serration update and the return.
                            break;
                        }
                    // For a rounded bottom only toothTip selects the branch. The bottom comes from
                    // FullRoundingShaft at the flank's root end, and startDiam here is still the
                    // clamped value, since the bottom never changes between passes and no branch
                    // of this case assigns startDiam.
                    case InvoluteSplineBottom.Rounded:
                        {
                            throh.PartOfConnection = PartOfConnection.Shaft;
                            throh.ThicknessDeviation = input.ShaftGeomObj.InvoluteDeviation;
                            throh.Delta = input.Delta;
                            if (toothTip == EdgeModification.None)
                            {
                                // The flank starts at the clamped startDiam and ends at the full
                                // tip diameter.
                                PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                InvoluteProfileRight = involute;
                                // FullRoundingShaft receives the flank's root-end point, the base
                                // diameter and half the start diameter, e.g. startDiam 39 gives
                                // 19.5.
                                CenterInnerDiamArc = calc.FullRoundingShaft(InvoluteProfileRight.Points.Last(), 2 * geomObj.BaseDiamCircle.Radius, startDiam / 2);
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            else if (toothTip == EdgeModification.Chamfer)
                            {
                                // Tip chamfer search; a null result retries with toothTip None,
                                // which is the first branch of this case.
                                double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad1.HasValue)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                double rad1 = (double)tempRad1;
                                // A null flank clears both options, so the next pass again takes
                                // the toothTip None branch.
                                PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (involute == null)
                                {
                                    toothRoot = EdgeModification.None;
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                InvoluteProfileRight = involute;
                                // The tip chamfer joins the tip-circle point from
                                // ChamferOnOuterDiam to the flank's first point; its points are
                                // appended to the existing property.
                                ToothTipChamferRight.Points.Add(calc.ChamferOnOuterDiam(tip.SplineDiamLength, geomObj.ShaftTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                ToothTipChamferRight.Points.Add(involute.Points.First());
                                ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                // The rounded bottom is built from the shortened flank's root end,
                                // in the same way as in the plain branch.
                                CenterInnerDiamArc = calc.FullRoundingShaft(involute.Points.Last(), 2 * geomObj.BaseDiamCircle.Radius, startDiam / 2);
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                // The closing segment runs from the mirrored chamfer's last point
                                // to the right chamfer's first point on the tip circle.
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);

                                result.PipePathSegments.Add(ToothTipChamferRight);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(ToothTipChamferLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            else if (toothTip == EdgeModification.Rounding)
                            {
                                // Tip rounding search and rounding circle as in the flat branches;
                                // a failed search retries with toothTip None.
                                double? tempRad1 = calc.FindInvoluteRadiusForRoundingOuterDiam(tip.Rounding, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad1.HasValue)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                double rad1 = (double)tempRad1;
                                Circle circle1 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad1, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                // A missing involute drops the tip rounding and the loop retries.
                                PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, 2 * rad1, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (involute == null)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }

                                // Three-point tip rounding appended to the existing property,
                                // ending at the flank's first point.
                                ToothTipRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle1.Center, geomObj.ShaftTipDiamCircle, geomObj.ShaftTipDiamCircle.Center));
                                ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), involute.Points.First(), circle1.Radius));
                                ToothTipRoundingRight.Points.Add(involute.Points.First());
                                ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                InvoluteProfileRight = involute;
                                // The rounded bottom starts from the flank's root end, as in the
                                // other branches of this case.
                                CenterInnerDiamArc = calc.FullRoundingShaft(involute.Points.Last(), 2 * geomObj.BaseDiamCircle.Radius, startDiam / 2);
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                // The closing segment ends at the right tip rounding's first
                                // point, the one on the tip circle.
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);

                                result.PipePathSegments.Add(ToothTipRoundingRight);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(ToothTipRoundingLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            break;
                        }
                    // A half-circle bottom needs the serration object for its groove arc; without
                    // it the case breaks at once, the result stays empty and the serration update
                    // after the switch is skipped.
                    case InvoluteSplineBottom.HalfCircle:
                        {
                            if (serrationObj == null)
                                break;

                            // The trochoid settings are written again with the same values used
                            // before the loop; the branches of this case do not pass throh on.
                            throh.PartOfConnection = PartOfConnection.Shaft;
                            throh.ThicknessDeviation = input.ShaftGeomObj.InvoluteDeviation;
                            throh.Delta = input.Delta;
                            if (toothTip == EdgeModification.None)
                            {
                                // The flank starts at the clamped startDiam and ends at the full
                                // tip diameter.
                                PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, geomObj.ShaftTipDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                InvoluteProfileRight = involute;
                                // The left flank is mirrored before the bottom because
                                // ShaftHalfCircleInGroove needs both end points: the right flank's
                                // last point and the left flank's first point.
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                CenterInnerDiamArc = calc.ShaftHalfCircleInGroove(serrationObj, InvoluteProfileRight.Points.Last(), InvoluteProfileLeft.Points.First());
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            else if (toothTip == EdgeModification.Chamfer)
                            {
                                // Tip chamfer search; a null result retries with toothTip None,
                                // the plain half-circle branch.
                                double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad1.HasValue)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                double rad1 = (double)tempRad1;
                                // A null flank clears both options, so the next pass takes the
                                // toothTip None branch.
                                PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);

                                if (involute == null)
                                {
                                    toothRoot = EdgeModification.None;
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                // The tip chamfer joins the tip-circle point from
                                // ChamferOnOuterDiam to the flank's first point, appended to the
                                // existing property.
                                ToothTipChamferRight.Points.Add(calc.ChamferOnOuterDiam(tip.SplineDiamLength, geomObj.ShaftTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                ToothTipChamferRight.Points.Add(involute.Points.First());
                                ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                InvoluteProfileRight = involute;
                                // Mirroring first gives the left flank's first point, which the
                                // groove arc needs as its second end.
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                CenterInnerDiamArc = calc.ShaftHalfCircleInGroove(serrationObj, InvoluteProfileRight.Points.Last(), InvoluteProfileLeft.Points.First());
                                ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipChamferLeft.Points.Last(), ToothTipChamferRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);

                                result.PipePathSegments.Add(ToothTipChamferRight);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(ToothTipChamferLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            else if (toothTip == EdgeModification.Rounding)
                            {
                                // Tip rounding search and circle as in the other cases; a failure
                                // retries with toothTip None.
                                double? tempRad1 = calc.FindInvoluteRadiusForRoundingOuterDiam(tip.Rounding, 2 * geomObj.ShaftTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad1.HasValue)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                double rad1 = (double)tempRad1;
                                Circle circle1 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad1, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, startDiam, 2 * rad1, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (involute == null)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }

                                // Three-point tip rounding appended to the existing property,
                                // ending at the flank's first point.
                                ToothTipRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle1.Center, geomObj.ShaftTipDiamCircle, geomObj.ShaftTipDiamCircle.Center));
                                ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), involute.Points.First(), circle1.Radius));
                                ToothTipRoundingRight.Points.Add(involute.Points.First());
                                ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                InvoluteProfileRight = involute;

                                // The left flank is again mirrored before the groove arc so that
                                // both of its end points exist.
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                CenterInnerDiamArc = calc.ShaftHalfCircleInGroove(serrationObj, InvoluteProfileRight.Points.Last(), InvoluteProfileLeft.Points.First());
                                ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothTipRoundingLeft.Points.Last(), ToothTipRoundingRight.Points.First(), geomObj.ShaftRootDiamCircle.Radius * 2, wheelCutter);

                                result.PipePathSegments.Add(ToothTipRoundingRight);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(ToothTipRoundingLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            break;
                        }
                }
                // When the switch is left, the serration object receives the final startDiam: the
                // clamped start diameter, or the diameter a root search returned, such as 40.2
                // after a root rounding.
                if (serrationObj != null)
                    serrationObj.WheelCutterDiameter = startDiam;
                return result;
            }
        }

        /// <summary>
        /// The working segments start as empty segments created with the instance and are shared by
        /// both builders. A branch either replaces a property with a segment from calc or appends
        /// points to the one it already holds, and the mirror calls read the right-hand properties
        /// to make the left-hand ones.
        /// </summary>
        PipePathSegment ToothTipRoundingRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothTipChamferRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootRoundingRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootRoundingLeft { get; set; } = new PipePathSegment();
        PipePathSegment InvoluteProfileRight { get; set; } = new PipePathSegment();
        PipePathSegment CenterInnerDiamArc { get; set; } = new PipePathSegment();
        PipePathSegment InvoluteProfileLeft { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootChamferRight { get; set; } = new PipePathSegment();
        PipePathSegment ToothRootChamferLeft { get; set; } = new PipePathSegment();
        PipePathSegment ToothTipChamferLeft { get; set; } = new PipePathSegment();
        PipePathSegment ToothTipRoundingLeft { get; set; } = new PipePathSegment();
        PipePathSegment AdditionalClosingSegment { get; set; } = new PipePathSegment();
        /// <summary>
        /// All point, arc, mirror and search calculations go through this one
        /// InvolutePointCalculation, created with the instance.
        /// </summary>
        InvolutePointCalculation calc = new InvolutePointCalculation();


        /// <summary>
        /// Builds the hub tooth space. For the hub the tip circle is the inner one and the root
        /// circle the outer one, so tip edges use the InnerDiam searches and placement calls and
        /// root edges the OuterDiam ones, the reverse of the shaft. The loop works like the shaft
        /// one, with one more retry: a Rounded bottom whose flank comes back with no points
        /// switches the bottom to Flat. There is no start-diameter clamp and nothing is written to
        /// a serration object.
        /// </summary>
        public PipePathOperation InvoluteHubSectionCalc(PrototypeInput input)
        {

            // The tool kind is set to None here rather than read from input.Tool, and nothing in
            // this method reassigns it.
            ToolGeometry toolGeometry = ToolGeometry.None;
            InvoluteSplineGeometryObjects geomObj = input.HubGeomObj;
            int pointNumber = input.SegmentCalcInput.InvolutePointNumber;
            int splineDegree = input.SegmentCalcInput.SplineDegree;
            // The hub edge options come from the Hub members of ChamferRounding, so shaft and hub
            // edges are chosen independently.
            EdgeModification toothRoot = input.ChamferRounding.HubToothRoot;
            EdgeModification toothTip = input.ChamferRounding.HubToothTip;
            ChamferOption root = input.ChamferRounding.HubRoot;
            ChamferOption tip = input.ChamferRounding.HubTip;
            double wheelCutter = input.WheelCutter;
            double alpha = Utils.DegreeToRadians(input.SegmentCalcInput.PressAngleDeg);
            double z = input.SegmentCalcInput.TeethNumber;
            double delta = input.Delta;
            // Unlike the shaft, this local can change during the call: the Rounded case sets it to
            // Flat when its flank is empty.
            InvoluteSplineBottom involuteSplineBottom = input.Bottom;
            ThrohoidCurve.ThrohoidInputData throh = input.ThrohoidData;
            // As for the shaft, an option whose IsZeroValue returns true is lowered to None before
            // any branch runs.
            if (root.IsZeroValue()) toothRoot = EdgeModification.None;
            if (tip.IsZeroValue()) toothTip = EdgeModification.None;


            // Created once; every continue in this method comes before its branch adds a segment,
            // so the result holds only the pass that finishes.
            PipePathOperation result = new PipePathOperation();


            // Each pass builds one profile or retries, either with a lowered edge option or, from
            // the Rounded case, with the Flat bottom.
            while (true)
            {
                switch (involuteSplineBottom)
                {
                    // In the flat-bottom branches below, the flank's tip side meets a bottom arc
                    // on the hub tip circle, built from the flank or tip-modification end, a
                    // RoundingArc point about the tip circle center, and that end's mirror image.
                    case InvoluteSplineBottom.Flat:
                        {
                            throh.PartOfConnection = PartOfConnection.Shaft;
                            throh.ThicknessDeviation = input.ShaftGeomObj.InvoluteDeviation;
                            throh.Delta = input.Delta;
                            bool isTrohInHubUseSweep = true;

                            switch (toolGeometry)
                            {
                                // The nine pairs of None, Chamfer and Rounding are handled below.
                                // Root searches use the hub root diameter and tip searches the hub
                                // tip diameter, and every searched radius is doubled before it
                                // bounds the flank.
                                case ToolGeometry.None:
                                    {
                                        if (toothRoot == EdgeModification.None && toothTip == EdgeModification.None)
                                        {
                                            // The hub flank is given the tip diameter first and
                                            // the root diameter second; as used below,
                                            // Points.Last() is at the tip circle and
                                            // Points.First() at the root circle.
                                            InvoluteProfileRight = calc.InvoluteProfileRight(pointNumber, splineDegree, geomObj.HubTipDiamCircle.Radius * 2, geomObj.HubRootDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);

                                            InvoluteProfileRight.PipePath = SegmentPipePathType.FullCircle;
                                            // A new segment replaces the property, so the bottom
                                            // arc holds exactly three points: the flank's tip end,
                                            // the point RoundingArc returns about the tip circle
                                            // center toward the mirrored end, and the mirrored end
                                            // from PointMirror.
                                            CenterInnerDiamArc = new PipePathSegment();
                                            CenterInnerDiamArc.Points.Add(InvoluteProfileRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, InvoluteProfileRight.Points.Last(), calc.PointMirror(InvoluteProfileRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(InvoluteProfileRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            // The left flank is mirrored from the right one and
                                            // tagged FullCircle like it.
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            InvoluteProfileLeft.PipePath = SegmentPipePathType.FullCircle;
                                            // This closing segment uses the hub tip diameter,
                                            // the same as the other flat hub branches.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);

                                        }
                                        else if (toothRoot == EdgeModification.None && toothTip == EdgeModification.Chamfer)
                                        {
                                            // The hub tip chamfer uses the inner-diameter hub
                                            // search with tip.SplineSideLength; its radius,
                                            // doubled, is where the flank stops on the tip side,
                                            // so 21.2 gives 42.4. A null result retries as
                                            // None/None.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferInnerDiamHub(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            PipePathSegment involute = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1 * 2, geomObj.HubRootDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            InvoluteProfileRight = involute;
                                            InvoluteProfileRight.PipePath = SegmentPipePathType.FullCircle;
                                            // The tip chamfer runs from the flank's tip-end point
                                            // to the point ChamferOnInnerDiam places on the hub
                                            // tip circle, and the bottom arc starts from that
                                            // point; both properties are appended to.
                                            ToothTipChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnInnerDiam(tip.SplineDiamLength, geomObj.HubTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc.Points.Add(ToothTipChamferRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, ToothTipChamferRight.Points.Last(), calc.PointMirror(ToothTipChamferRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothTipChamferRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            InvoluteProfileLeft.PipePath = SegmentPipePathType.FullCircle;
                                            // The closing segment runs from the left flank's last
                                            // point to the right flank's first point, the one at
                                            // the root circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            // Here the flank comes before the tip chamfer, the
                                            // reverse of the shaft order, since the flank's last
                                            // point is the chamfer's first.
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipChamferRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipChamferLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.None && toothTip == EdgeModification.Rounding)
                                        {
                                            // The hub tip rounding search takes tip.Rounding and
                                            // the hub tip diameter; the circle center then comes
                                            // from FindRoundingCenterInnerDiam and roundingPoint
                                            // is where that circle meets the hub tip circle.
                                            double? tempRad1 = calc.FindInvoluteRadiusForRoundingInnerDiamHub(tip.Rounding, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterInnerDiam(rad1, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            PipePathPoint roundingPoint = calc.RoundingPointOnInnerDiam(circle1.Center, geomObj.HubTipDiamCircle, geomObj.HubTipDiamCircle.Center);
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1 * 2, geomObj.HubRootDiamCircle.Radius * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            InvoluteProfileRight = involute1;
                                            InvoluteProfileRight.PipePath = SegmentPipePathType.FullCircle;
                                            // The tip rounding runs from the flank's tip end
                                            // through the RoundingArc point to roundingPoint, and
                                            // the bottom arc then starts at roundingPoint; both
                                            // are appended to the existing properties.
                                            ToothTipRoundingRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), roundingPoint, tip.Rounding));
                                            ToothTipRoundingRight.Points.Add(roundingPoint);
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc.Points.Add(ToothTipRoundingRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, ToothTipRoundingRight.Points.Last(), calc.PointMirror(ToothTipRoundingRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothTipRoundingRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            InvoluteProfileLeft.PipePath = SegmentPipePathType.FullCircle;
                                            // The closing segment joins the left flank's last
                                            // point to the right flank's first point at the root
                                            // side.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), 2 * geomObj.HubTipDiamCircle.Radius, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipRoundingRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipRoundingLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Rounding && toothTip == EdgeModification.None)
                                        {
                                            // The hub root rounding uses the outer-diameter search
                                            // with the hub root diameter; its radius, doubled, is
                                            // where the flank ends on the root side. A null result
                                            // retries as None/None.
                                            double? tempRad1 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, 2 * geomObj.HubRootDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad1, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                            // The flank runs from the hub tip diameter to twice
                                            // rad1, e.g. rad1 = 24 gives 48.
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, geomObj.HubTipDiamCircle.Radius * 2, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // The root rounding is three points: where the
                                            // rounding circle meets the hub root circle, the
                                            // RoundingArc point, and the flank's first point at
                                            // the root end.
                                            ToothRootRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle1.Center, geomObj.HubRootDiamCircle, geomObj.HubRootDiamCircle.Center));
                                            ToothRootRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothRootRoundingRight.Points.First(), involute1.Points.First(), circle1.Radius));
                                            ToothRootRoundingRight.Points.Add(involute1.Points.First());
                                            ToothRootRoundingRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute1;
                                            InvoluteProfileRight.PipePath = SegmentPipePathType.FullCircle;
                                            // The bottom arc starts at the flank's tip end and
                                            // lies on the hub tip circle.
                                            CenterInnerDiamArc.Points.Add(InvoluteProfileRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, InvoluteProfileRight.Points.Last(), calc.PointMirror(InvoluteProfileRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(InvoluteProfileRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            InvoluteProfileLeft.PipePath = SegmentPipePathType.FullCircle;
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            // The closing segment joins the mirrored root
                                            // rounding's last point to the right root rounding's
                                            // first point, the one on the hub root circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            // The chain starts at the root rounding because its
                                            // last point is the flank's first point.
                                            result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Chamfer && toothTip == EdgeModification.None)
                                        {

                                            // The hub root chamfer uses the outer-diameter search
                                            // with root.SplineSideLength and the hub root
                                            // diameter; a null result retries as None/None.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, root.SplineSideLength, 2 * geomObj.HubRootDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, geomObj.HubTipDiamCircle.Radius * 2, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // The root chamfer joins the point ChamferOnOuterDiam
                                            // places on the hub root circle, using
                                            // root.SplineDiamLength, to the flank's first point.
                                            ToothRootChamferRight.Points.Add(calc.ChamferOnOuterDiam(root.SplineDiamLength, geomObj.HubRootDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothRootChamferRight.Points.Add(involute1.Points.First());
                                            ToothRootChamferRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute1;
                                            InvoluteProfileRight.PipePath = SegmentPipePathType.FullCircle;
                                            // The bottom arc starts at the flank's tip end on the
                                            // hub tip circle.
                                            CenterInnerDiamArc.Points.Add(InvoluteProfileRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, InvoluteProfileRight.Points.Last(), calc.PointMirror(InvoluteProfileRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(InvoluteProfileRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            InvoluteProfileLeft.PipePath = SegmentPipePathType.FullCircle;
                                            ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                                            // The closing segment runs from the mirrored root
                                            // chamfer's last point to the right root chamfer's
                                            // first point on the hub root circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootChamferLeft.Points.Last(), ToothRootChamferRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(ToothRootChamferRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootChamferLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Rounding && toothTip == EdgeModification.Chamfer)
                                        {
                                            // Tip chamfer search first, then root rounding search;
                                            // a tip failure retries as Rounding/None and a root
                                            // failure as None/Chamfer.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferInnerDiamHub(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, 2 * geomObj.HubRootDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;

                                            // circle2 is the root rounding circle; the flank then
                                            // runs from twice the tip radius rad1 to twice the
                                            // root radius rad2, e.g. 2 × 21.2 = 42.4 to 2 × 24 =
                                            // 48.
                                            Circle circle2 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad2, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1 * 2, rad2 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // The root rounding is three points from the hub root
                                            // circle through the RoundingArc point to the flank's
                                            // first point.
                                            ToothRootRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle2.Center, geomObj.HubRootDiamCircle, geomObj.HubRootDiamCircle.Center));
                                            ToothRootRoundingRight.Points.Add(calc.RoundingArc(circle2.Center, ToothRootRoundingRight.Points.First(), involute1.Points.First(), circle2.Radius));
                                            ToothRootRoundingRight.Points.Add(involute1.Points.First());
                                            ToothRootRoundingRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute1;
                                            // The tip chamfer runs from the flank's tip end to its
                                            // point on the hub tip circle, and the bottom arc
                                            // starts there.
                                            ToothTipChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnInnerDiam(tip.SplineDiamLength, geomObj.HubTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc.Points.Add(ToothTipChamferRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, ToothTipChamferRight.Points.Last(), calc.PointMirror(ToothTipChamferRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothTipChamferRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            // The closing segment joins the mirrored root
                                            // rounding's last point to the right root rounding's
                                            // point on the hub root circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            // Full chain: root rounding, flank, tip chamfer,
                                            // bottom arc, mirrored tip chamfer, left flank,
                                            // mirrored root rounding, closing segment.
                                            result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipChamferRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipChamferLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Chamfer && toothTip == EdgeModification.Rounding)
                                        {
                                            // Root chamfer search first, then tip rounding search;
                                            // a root failure retries as None/Rounding and a tip
                                            // failure as Chamfer/None.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, root.SplineSideLength, geomObj.HubRootDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingInnerDiamHub(tip.Rounding, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;

                                            // circle2 is the tip rounding circle here, and
                                            // HubTipRouningPoint is where it meets the hub tip
                                            // circle.
                                            Circle circle2 = new Circle { Center = calc.FindRoundingCenterInnerDiam(rad2, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            PipePathPoint HubTipRouningPoint = calc.RoundingPointOnInnerDiam(circle2.Center, geomObj.HubTipDiamCircle, geomObj.HubTipDiamCircle.Center);
                                            // The flank runs from twice the tip contact radius
                                            // rad2 to twice the root chamfer radius rad1.
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad2 * 2, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // The root chamfer point is placed with
                                            // root.SplineDiamLength on the root circle.
                                            ToothRootChamferRight.Points.Add(calc.ChamferOnOuterDiam(root.SplineDiamLength, geomObj.HubRootDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothRootChamferRight.Points.Add(involute1.Points.First());
                                            ToothRootChamferRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute1;
                                            // The tip rounding runs from the flank's tip end
                                            // through the RoundingArc point to HubTipRouningPoint,
                                            // and the bottom arc starts from there.
                                            ToothTipRoundingRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle2.Center, ToothTipRoundingRight.Points.First(), HubTipRouningPoint, tip.Rounding));
                                            ToothTipRoundingRight.Points.Add(HubTipRouningPoint);
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc.Points.Add(ToothTipRoundingRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, ToothTipRoundingRight.Points.Last(), calc.PointMirror(ToothTipRoundingRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothTipRoundingRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                                            // The closing segment joins the mirrored root
                                            // chamfer's last point to the right root chamfer's
                                            // point on the hub root circle.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootChamferLeft.Points.Last(), ToothRootChamferRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(ToothRootChamferRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipRoundingRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipRoundingLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootChamferLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Rounding && toothTip == EdgeModification.Rounding)
                                        {
                                            // Root rounding search first, then tip rounding
                                            // search; a root failure retries as None/Rounding and
                                            // a tip failure as Rounding/None.
                                            double? tempRad1 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, geomObj.HubRootDiamCircle.Radius * 2, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingInnerDiamHub(tip.Rounding, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;

                                            // circle1 is the tip rounding (center from rad2,
                                            // radius tip.Rounding) and circle2 the root rounding
                                            // (center from rad1, radius root.Rounding), the
                                            // reverse of the rad numbering.
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterInnerDiam(rad2, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            Circle circle2 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad1, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                            PipePathPoint HubTipRouningPoint = calc.RoundingPointOnInnerDiam(circle1.Center, geomObj.HubTipDiamCircle, geomObj.HubTipDiamCircle.Center);
                                            // The flank runs from twice rad2 on the tip side to
                                            // twice rad1 on the root side.
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad2 * 2, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // The root rounding runs from its hub root circle
                                            // point through the RoundingArc point to the flank's
                                            // first point.
                                            ToothRootRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle2.Center, geomObj.HubRootDiamCircle, geomObj.HubRootDiamCircle.Center));
                                            ToothRootRoundingRight.Points.Add(calc.RoundingArc(circle2.Center, ToothRootRoundingRight.Points.First(), involute1.Points.First(), circle2.Radius));
                                            ToothRootRoundingRight.Points.Add(involute1.Points.First());
                                            ToothRootRoundingRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute1;
                                            // The tip rounding runs from the flank's tip end to
                                            // HubTipRouningPoint, and the bottom arc starts there.
                                            ToothTipRoundingRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), HubTipRouningPoint, circle1.Radius));
                                            ToothTipRoundingRight.Points.Add(HubTipRouningPoint);
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc.Points.Add(ToothTipRoundingRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, ToothTipRoundingRight.Points.Last(), calc.PointMirror(ToothTipRoundingRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothTipRoundingRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            // The closing segment joins the two root roundings at
                                            // their hub root circle ends.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipRoundingRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipRoundingLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        else if (toothRoot == EdgeModification.Chamfer && toothTip == EdgeModification.Chamfer)
                                        {
                                            // Tip chamfer search first, root chamfer search
                                            // second; a tip failure retries as Chamfer/None and a
                                            // root failure as None/Chamfer.
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferInnerDiamHub(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            double? tempRad2 = calc.FindInvoluteRadiusForChamferOuterDiam(geomObj.BaseDiamCircle.Radius * 2, root.SplineSideLength, geomObj.HubRootDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;

                                            // The flank runs from twice the tip radius rad1 to
                                            // twice the root radius rad2.
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1 * 2, rad2 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            // The root chamfer joins its hub root circle point,
                                            // placed with root.SplineDiamLength, to the flank's
                                            // first point.
                                            ToothRootChamferRight.Points.Add(calc.ChamferOnOuterDiam(root.SplineDiamLength, geomObj.HubRootDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothRootChamferRight.Points.Add(involute1.Points.First());
                                            ToothRootChamferRight.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileRight = involute1;
                                            // The tip chamfer joins the flank's tip end to its hub
                                            // tip circle point, placed with tip.SplineDiamLength,
                                            // and the bottom arc starts there.
                                            ToothTipChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnInnerDiam(tip.SplineDiamLength, geomObj.HubTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc.Points.Add(ToothTipChamferRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.HubTipDiamCircle.Center, ToothTipChamferRight.Points.Last(), calc.PointMirror(ToothTipChamferRight.Points.Last()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(ToothTipChamferRight.Points.Last()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothRootChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                                            // The closing segment joins the mirrored root
                                            // chamfer's last point to the right root chamfer's
                                            // first point.
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootChamferLeft.Points.Last(), ToothRootChamferRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(ToothRootChamferRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipChamferRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipChamferLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootChamferLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }

                                        // Leaves the tool switch; the break after it leaves the
                                        // bottom switch for the return.
                                        break;
                                    }
                                // This case takes the root transition from a hub trochoid, and
                                // only toothTip selects its branch.
                                default:
                                    {
                                        if (toothTip == EdgeModification.Chamfer)
                                        {
                                            ThrohoidCurve throhoidCurve = new ThrohoidCurve();
                                            // The intersection radius and the root rounding search
                                            // are computed first. A NaN radius turns the trochoid
                                            // off and starts the flank at twice the root rounding
                                            // radius instead, e.g. rad2 = 24 gives 48.
                                            double throhoidRadius = throhoidCurve.EvolvAndTrohoidIntersectionRadiusHub(throh);
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, 2 * geomObj.HubRootDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;
                                            if (double.IsNaN(throhoidRadius))
                                                isTrohInHubUseSweep = false;
                                            if (isTrohInHubUseSweep)
                                                throh.HubStartDiam = throhoidRadius * 2;
                                            else
                                                throh.HubStartDiam = rad2 * 2;
                                            double? tempRad1 = calc.FindInvoluteRadiusForChamferInnerDiamHub(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            // The flank runs from twice the tip chamfer radius to
                                            // throh.HubStartDiam.
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1 * 2, throh.HubStartDiam, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            InvoluteProfileRight = involute1;
                                            // With the trochoid on, ThrohoiSegmentCalcHub gets
                                            // throh and the flank's last point; with it off, a
                                            // three-point root rounding is built on the hub root
                                            // circle ending at the flank's first point.
                                            if (isTrohInHubUseSweep)
                                                ToothRootRoundingRight = throhoidCurve.ThrohoiSegmentCalcHub(throh, involute1.Points.Last());
                                            else
                                            {
                                                Circle circle1 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad2, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                                ToothRootRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle1.Center, geomObj.HubRootDiamCircle, geomObj.HubRootDiamCircle.Center));
                                                ToothRootRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothRootRoundingRight.Points.First(), involute1.Points.First(), circle1.Radius));
                                                ToothRootRoundingRight.Points.Add(involute1.Points.First());
                                                ToothRootRoundingRight.PipePath = SegmentPipePathType.Line;
                                            }
                                            ToothTipChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipChamferRight.Points.Add(calc.ChamferOnInnerDiam(tip.SplineDiamLength, geomObj.HubTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                            ToothTipChamferRight.PipePath = SegmentPipePathType.Line;
                                            // The bottom arc starts at the tip chamfer's end point
                                            // and ends at its mirror image from PointMirror.
                                            CenterInnerDiamArc.Points.Add(ToothTipChamferRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.ShaftRootDiamCircle.Center, CenterInnerDiamArc.Points.First(), calc.PointMirror(CenterInnerDiamArc.Points.First()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(CenterInnerDiamArc.Points.First()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipChamferLeft = calc.SegmentMirror(ToothTipChamferRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipChamferRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipChamferLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);

                                            // Leaves the tool switch.
                                            break;
                                        }
                                        else if (toothTip == EdgeModification.Rounding)
                                        {
                                            ThrohoidCurve throhoidCurve = new ThrohoidCurve();
                                            double throhoidRadius = throhoidCurve.EvolvAndTrohoidIntersectionRadiusHub(throh);
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, 2 * geomObj.HubRootDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;
                                            // The tip rounding search comes after the root search
                                            // and the intersection radius; a null result retries
                                            // with toothTip None.
                                            double? tempRad1 = calc.FindInvoluteRadiusForRoundingInnerDiamHub(tip.Rounding, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad1.HasValue)
                                            {
                                                toothTip = EdgeModification.None;
                                                continue;
                                            }
                                            double rad1 = (double)tempRad1;
                                            Circle circle1 = new Circle { Center = calc.FindRoundingCenterInnerDiam(rad1, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                            PipePathPoint HubTipRouningPoint = calc.RoundingPointOnInnerDiam(circle1.Center, geomObj.HubTipDiamCircle, geomObj.HubTipDiamCircle.Center);

                                            // Same NaN fallback as the chamfer branch: no
                                            // trochoid, and the flank starts at twice the root
                                            // rounding radius.
                                            if (double.IsNaN(throhoidRadius))
                                                isTrohInHubUseSweep = false;
                                            if (isTrohInHubUseSweep)
                                                throh.HubStartDiam = throhoidRadius * 2;
                                            else
                                                throh.HubStartDiam = rad2 * 2;
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1 * 2, throh.HubStartDiam, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            InvoluteProfileRight = involute1;
                                            if (isTrohInHubUseSweep)
                                                ToothRootRoundingRight = throhoidCurve.ThrohoiSegmentCalcHub(throh, involute1.Points.Last());
                                            else
                                            {
                                                Circle circle2 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad2, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                                ToothRootRoundingRight.Points.Add(calc.RoundingPointOnOuterDiam(circle2.Center, geomObj.HubRootDiamCircle, geomObj.HubRootDiamCircle.Center));
                                                ToothRootRoundingRight.Points.Add(calc.RoundingArc(circle2.Center, ToothRootRoundingRight.Points.First(), involute1.Points.First(), circle2.Radius));
                                                ToothRootRoundingRight.Points.Add(involute1.Points.First());
                                                ToothRootRoundingRight.PipePath = SegmentPipePathType.Line;
                                            }
                                            // The tip rounding runs from the flank's tip end to
                                            // HubTipRouningPoint on the hub tip circle, and the
                                            // bottom arc starts there.
                                            ToothTipRoundingRight.Points.Add(InvoluteProfileRight.Points.Last());
                                            ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), HubTipRouningPoint, circle1.Radius));
                                            ToothTipRoundingRight.Points.Add(HubTipRouningPoint);
                                            ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                            CenterInnerDiamArc.Points.Add(ToothTipRoundingRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.ShaftRootDiamCircle.Center, CenterInnerDiamArc.Points.First(), calc.PointMirror(CenterInnerDiamArc.Points.First()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(CenterInnerDiamArc.Points.First()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(ToothRootRoundingRight);
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(ToothTipRoundingRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(ToothTipRoundingLeft);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(ToothRootRoundingLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                            // Leaves the tool switch.
                                            break;
                                        }
                                        else if (toothTip == EdgeModification.None)
                                        {
                                            // With no tip modification the flank runs from the hub
                                            // tip diameter to HubStartDiam, which comes from the
                                            // intersection radius or, when that is NaN, from twice
                                            // the root rounding radius.
                                            ThrohoidCurve throhoidCurve = new ThrohoidCurve();
                                            double throhoidRadius = throhoidCurve.EvolvAndTrohoidIntersectionRadiusHub(throh);
                                            double? tempRad2 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, 2 * geomObj.HubRootDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                            if (!tempRad2.HasValue)
                                            {
                                                toothRoot = EdgeModification.None;
                                                continue;
                                            }
                                            double rad2 = (double)tempRad2;
                                            if (double.IsNaN(throhoidRadius))
                                                isTrohInHubUseSweep = false;
                                            if (isTrohInHubUseSweep)
                                                throh.HubStartDiam = throhoidRadius * 2;
                                            else
                                                throh.HubStartDiam = rad2 * 2;
                                            PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, geomObj.HubTipDiamCircle.Radius * 2, throh.HubStartDiam, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                            InvoluteProfileRight = involute1;
                                            // The bottom arc starts at the flank's tip end and
                                            // ends at its mirror image.
                                            CenterInnerDiamArc.Points.Add(InvoluteProfileRight.Points.Last());
                                            CenterInnerDiamArc.Points.Add(calc.RoundingArc(geomObj.ShaftRootDiamCircle.Center, CenterInnerDiamArc.Points.First(), calc.PointMirror(CenterInnerDiamArc.Points.First()), geomObj.HubTipDiamCircle.Radius));
                                            CenterInnerDiamArc.Points.Add(calc.PointMirror(CenterInnerDiamArc.Points.First()));
                                            CenterInnerDiamArc.PipePath = SegmentPipePathType.Line;
                                            InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                            AdditionalClosingSegment = calc.AdditionalClosingSegment(InvoluteProfileLeft.Points.Last(), InvoluteProfileRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                            AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                            result.PipePathSegments.Add(InvoluteProfileRight);
                                            result.PipePathSegments.Add(CenterInnerDiamArc);
                                            result.PipePathSegments.Add(InvoluteProfileLeft);
                                            result.PipePathSegments.Add(AdditionalClosingSegment);
                                        }
                                        // Leaves the tool switch when toothTip matched none of the
                                        // three tests.
                                        break;
                                    }
                            }
                            // Leaves the bottom switch for the return.
                            break;
                        }
                    // For a rounded hub bottom only toothTip selects the branch. The root side is
                    // a full rounding from FullRoundingHub at the flank's first point, using the
                    // base diameter, half of FilletStartDiamHub and the tooth axis, and the bottom
                    // arc lies on the hub tip circle.
                    case InvoluteSplineBottom.Rounded:
                        {
                            throh.PartOfConnection = PartOfConnection.Hub;
                            throh.ThicknessDeviation = input.HubGeomObj.InvoluteDeviation;
                            throh.Delta = input.Delta;
                            if (toothTip == EdgeModification.None)
                            {
                                // The plain flank runs from the hub tip diameter to
                                // FilletStartDiamHub. If it has no points, the bottom is switched
                                // to Flat for the rest of this call and the loop retries, so the
                                // flat builder handles the same edge options.
                                PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, geomObj.HubTipDiamCircle.Radius * 2, geomObj.FilletStartDiamHub, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (involute1.Points.Count == 0)
                                {
                                    involuteSplineBottom = InvoluteSplineBottom.Flat;
                                    continue;
                                }
                                // The root rounding starts from the flank's first point, at the
                                // root end.
                                ToothRootRoundingRight = calc.FullRoundingHub(involute1.Points.First(), 2 * geomObj.BaseDiamCircle.Radius, geomObj.FilletStartDiamHub / 2, geomObj.ToothAxis, geomObj);
                                InvoluteProfileRight = involute1;
                                // The bottom arc starts at the flank's tip-end point on the hub
                                // tip radius.
                                CenterInnerDiamArc = calc.GetSplineBottom(InvoluteProfileRight.Points.Last(), geomObj.HubTipDiamCircle.Radius);
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                // Here the closing segment gets the hub root diameter and joins
                                // the mirrored root rounding's last point to the right root
                                // rounding's first point.
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubRootDiamCircle.Radius * 2, wheelCutter);
                                AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                result.PipePathSegments.Add(ToothRootRoundingRight);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(ToothRootRoundingLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);

                            }
                            else if (toothTip == EdgeModification.Chamfer)
                            {
                                // The tip chamfer search is given tip.SplineSideLength, and the
                                // chamfer point below uses tip.SplineDiamLength.
                                double? tempRad1 = calc.FindInvoluteRadiusForChamferInnerDiamHub(geomObj.BaseDiamCircle.Radius * 2, tip.SplineSideLength, geomObj.HubTipDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad1.HasValue)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                double rad1 = (double)tempRad1;
                                // The root rounding search still runs here; its radius, doubled,
                                // ends the flank on the root side, while the root shape itself
                                // comes from FullRoundingHub.
                                double? tempRad2 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, 2 * geomObj.HubRootDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad2.HasValue)
                                {
                                    toothRoot = EdgeModification.None;
                                    continue;
                                }
                                double rad2 = (double)tempRad2;
                                // Both contact radii are doubled to diameters here.
                                PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad1 * 2, rad2 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);
                                Circle circle1 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad2, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                // The root side is the full rounding from FullRoundingHub at the
                                // flank's first point, as in the plain branch.
                                ToothRootRoundingRight = calc.FullRoundingHub(involute1.Points.First(), 2 * geomObj.BaseDiamCircle.Radius, geomObj.FilletStartDiamHub / 2, geomObj.ToothAxis, geomObj);
                                InvoluteProfileRight = involute1;
                                // The tip chamfer is held in ToothRootChamferRight here and its
                                // mirror in ToothTipChamferLeft. It runs from the flank's tip end
                                // to its hub tip circle point, and the bottom arc starts there.
                                ToothRootChamferRight.Points.Add(InvoluteProfileRight.Points.Last());
                                ToothRootChamferRight.Points.Add(calc.ChamferOnInnerDiam(tip.SplineDiamLength, geomObj.HubTipDiamCircle, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation));
                                ToothRootChamferRight.PipePath = SegmentPipePathType.Line;
                                CenterInnerDiamArc = calc.GetSplineBottom(ToothRootChamferRight.Points.Last(), geomObj.HubTipDiamCircle.Radius);
                                ToothTipChamferLeft = calc.SegmentMirror(ToothRootChamferRight);
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                // Full chain: root full rounding, flank, tip chamfer, bottom arc,
                                // mirrored tip chamfer, left flank, mirrored root rounding,
                                // closing segment.
                                result.PipePathSegments.Add(ToothRootRoundingRight);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(ToothRootChamferRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(ToothTipChamferLeft);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(ToothRootRoundingLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            else if (toothTip == EdgeModification.Rounding)
                            {
                                // Root rounding search first, then tip rounding search; both
                                // radii, doubled, set the two ends of the flank.
                                double? tempRad1 = calc.FindInvoluteRadiusForRoundingOuterDiam(root.Rounding, geomObj.HubRootDiamCircle.Radius * 2, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad1.HasValue)
                                {
                                    toothRoot = EdgeModification.None;
                                    continue;
                                }
                                double rad1 = (double)tempRad1;
                                double? tempRad2 = calc.FindInvoluteRadiusForRoundingInnerDiamHub(tip.Rounding, 2 * geomObj.HubTipDiamCircle.Radius, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation);
                                if (!tempRad2.HasValue)
                                {
                                    toothTip = EdgeModification.None;
                                    continue;
                                }
                                double rad2 = (double)tempRad2;
                                // circle1 is the tip rounding and HubTipRouningPoint its point on
                                // the hub tip circle; the root side again comes from
                                // FullRoundingHub.
                                Circle circle1 = new Circle { Center = calc.FindRoundingCenterInnerDiam(rad2, tip.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = tip.Rounding };
                                Circle circle2 = new Circle { Center = calc.FindRoundingCenterOuterDiam(rad1, root.Rounding, geomObj.Module, geomObj.BaseDiamCircle.Radius * 2, alpha, z, delta, geomObj.InvoluteDeviation), Radius = root.Rounding };
                                PipePathPoint HubTipRouningPoint = calc.RoundingPointOnInnerDiam(circle1.Center, geomObj.HubTipDiamCircle, geomObj.HubTipDiamCircle.Center);
                                // Both contact radii are doubled to diameters here.
                                PipePathSegment involute1 = calc.InvoluteProfileRight(pointNumber, splineDegree, rad2 * 2, rad1 * 2, geomObj.BaseDiamCircle.Radius * 2, geomObj.Module, alpha, z, delta, geomObj.InvoluteDeviation);

                                // The full root rounding starts from the flank's first point, at
                                // the root end.
                                ToothRootRoundingRight = calc.FullRoundingHub(involute1.Points.First(), 2 * geomObj.BaseDiamCircle.Radius, geomObj.FilletStartDiamHub / 2, geomObj.ToothAxis, geomObj);
                                InvoluteProfileRight = involute1;
                                // The tip rounding runs from the flank's tip end to
                                // HubTipRouningPoint, and the bottom arc on the hub tip radius
                                // starts there.
                                ToothTipRoundingRight.Points.Add(InvoluteProfileRight.Points.Last());
                                ToothTipRoundingRight.Points.Add(calc.RoundingArc(circle1.Center, ToothTipRoundingRight.Points.First(), HubTipRouningPoint, circle1.Radius));
                                ToothTipRoundingRight.Points.Add(HubTipRouningPoint);
                                ToothTipRoundingRight.PipePath = SegmentPipePathType.Line;
                                CenterInnerDiamArc = calc.GetSplineBottom(ToothTipRoundingRight.Points.Last(), geomObj.HubTipDiamCircle.Radius);
                                ToothTipRoundingLeft = calc.SegmentMirror(ToothTipRoundingRight);
                                InvoluteProfileLeft = calc.SegmentMirror(InvoluteProfileRight);
                                ToothRootRoundingLeft = calc.SegmentMirror(ToothRootRoundingRight);
                                AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothRootRoundingLeft.Points.Last(), ToothRootRoundingRight.Points.First(), geomObj.HubTipDiamCircle.Radius * 2, wheelCutter);
                                AdditionalClosingSegment.PipePath = SegmentPipePathType.Line;
                                // Full chain: root rounding, flank, tip rounding, bottom arc,
                                // mirrored tip rounding, left flank, mirrored root rounding,
                                // closing segment.
                                result.PipePathSegments.Add(ToothRootRoundingRight);
                                result.PipePathSegments.Add(InvoluteProfileRight);
                                result.PipePathSegments.Add(ToothTipRoundingRight);
                                result.PipePathSegments.Add(CenterInnerDiamArc);
                                result.PipePathSegments.Add(ToothTipRoundingLeft);
                                result.PipePathSegments.Add(InvoluteProfileLeft);
                                result.PipePathSegments.Add(ToothRootRoundingLeft);
                                result.PipePathSegments.Add(AdditionalClosingSegment);
                            }
                            // Leaves the bottom switch for the return.
                            break;
                        }
                }

                // Reached on the first pass that does not continue; the result holds only that
                // pass's segments.
                return result;
            }
        }

    }







}
