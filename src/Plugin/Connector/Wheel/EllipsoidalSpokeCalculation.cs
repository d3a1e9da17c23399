/*
 * Computes the 2D construction of one spoke sector of a wheel with ellipsoidal spokes. From the
 * input dimensions it builds a chain of points on lines and circles around the origin, stores them
 * in OutputForConstruction, and stores arcs with start and end points for the opening outline in
 * OutputForPreview. Calculate first checks the spoke count and the rim length. It then builds the
 * sector line l1, the rim points, the hub points (two variants chosen by the inner-radius type),
 * the spoke edge line l6 through point11 and point15, and finally the dimension offsets and the
 * preview roundings. Each step uses points from earlier steps, so their order matters, and a
 * failed checked intersection returns GeometryCalculationFailed with the outputs partly filled.
 */
using System;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /*тут все расчеты эллипсоидных спиц*/
    public class EllipsoidalSpokeCalculation
    {
        /// <summary>
        /// The only constructor replaces this initializer's instance at once. Calculate reads every
        /// dimension from here and also writes RiffLength back into it.
        /// </summary>
        public EllipsoidalSpokeCalculationInput Input { get; set; } = new EllipsoidalSpokeCalculationInput();
        /// <summary>
        /// Calculate fills this step by step. On an early return it keeps the points from the steps
        /// already done, plus any values left from an earlier call.
        /// </summary>
        public EllipsoidalSpokeCalculationOutputForConstruction OutputForConstruction { get; set; } = new EllipsoidalSpokeCalculationOutputForConstruction();
        /// <summary>
        /// The preview arcs are written only near the end of Calculate, so they are set only after
        /// the rim and spoke geometry before them succeeded.
        /// </summary>
        public EllipsoidalSpokeCalculationOutputForPreview OutputForPreview { get; set; } = new EllipsoidalSpokeCalculationOutputForPreview();

        public EllipsoidalSpokeCalculation(EllipsoidalSpokeCalculationInput input)
        {
            Input = input;
        }

        /// <summary>
        /// Returns Ok after filling both outputs. It returns NotEnoughSpokes below three spokes,
        /// GeneralUnspecifiedError when the rim length is shorter than the extra rim offset, and
        /// GeometryCalculationFailed when a checked intersection gives no result.
        /// </summary>
        public EllipsoidalSpokesConstructionResult Calculate()
        {

            #region проверка корректности задавания геометрии
            // Three is the minimum, so the input's default NumberOfSpokes of 1 fails here.
            if (Input.NumberOfSpokes < 3)
                return EllipsoidalSpokesConstructionResult.NotEnoughSpokes;
            // This is checked before the offset is added below. For example, RiffLength 5 with
            // offset 8 is rejected, while 8 with 8 passes and becomes 16.
            if (Input.RiffLength < Input.AdditionalRiffOuterOffset)
                return EllipsoidalSpokesConstructionResult.GeneralUnspecifiedError;
            #endregion

            #region Пересчет геометрии
            // This changes the caller's Input: a second Calculate on the same object adds the
            // offset again, e.g. 10 with offset 2 becomes 12, then 14. All rim circles below use
            // the enlarged length.
            Input.RiffLength += Input.AdditionalRiffOuterOffset;
            // Only the type-0 branch replaces this copy. The other branch and its inner roundings
            // use the input value as given.
            OutputForConstruction.OuterHubRounding = Input.OuterHubRounding; // сделано для того чтобы возвращать обратно слегка отредактированное скругление

            // a is 80% of the ellipse inner length, and half of it is the spoke half-width at the
            // rim end (point15). For example, length 20 gives 10 at the hub end (point11) and 8 at
            // the rim end.
            double a = 0.8 * Input.SpokeEllipseInnerLenght;
            // b is 40% of the rim rounding and becomes the radius of the preview roundings where
            // the spoke edge meets the rim, e.g. 20 gives 8.
            double b = 0.4 * Input.OuterRimRounding;
            #endregion
            // This local flag is set to true, so the dimension block below always runs.
            bool CalculateDimension = true;

            Point2D point1 = new Point2D(0, 0);
            // This is 90 minus half the angular pitch: N = 6 gives 90 - 30 = 60 degrees, and N = 4
            // gives 45. The result is passed as the angle of l1 through the origin.
            double alphaDegrees = 90 - 180.0 / Input.NumberOfSpokes;
            ConstructionLine l1 = new ConstructionLine(point1, alphaDegrees);

            // Three circles about the origin: the outer diameter, the rim's inner edge at R -
            // RiffLength (with the already enlarged RiffLength), and R - OuterRimRounding, where
            // the rim rounding centres lie.
            Circle OEdGeom = new Circle(Input.OuterDiameter / 2, 0, 0);
            Circle IEdGeom = new Circle(Input.OuterDiameter / 2 - Input.RiffLength, 0, 0);
            Circle OEdRound = new Circle(Input.OuterDiameter / 2 - Input.OuterRimRounding, 0, 0);
            // point5 is where l1 meets the circle of rounding centres. A null result ends the
            // calculation.
            OutputForConstruction.point5 = Point2D.LineCircleIntersectionWithConstrain(l1, OEdRound, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
            if (OutputForConstruction.point5 == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            Circle roundPoint = new Circle(Input.OuterRimRounding, OutputForConstruction.point5.X, OutputForConstruction.point5.Y);

            // Turning l1 by asin(r / (R - r)) gives the line from the origin that touches a circle
            // of radius r around point5, which lies at distance R - r. For example, R = 200 and r
            // = 20 give asin(20/180) = 6.38 degrees, so 60 becomes 66.38.
            ConstructionLine l2 = new ConstructionLine(point1, alphaDegrees + Utilities.ToDegrees(Math.Asin(Input.OuterRimRounding / (Input.OuterDiameter / 2 - Input.OuterRimRounding))));
            // point6 is l2 on the same rounding-centre circle, and l3 then runs from the origin
            // through it.
            OutputForConstruction.point6 = Point2D.LineCircleIntersectionWithConstrain(l2, OEdRound, 0, OutputForConstruction.point5.X, 0, Input.OuterDiameter / 2);
            if (OutputForConstruction.point6 == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            ConstructionLine l3 = new ConstructionLine(point1, OutputForConstruction.point6);

            // point7outer and point7inner are where l3 crosses the outer diameter and the rim's
            // inner edge. The perpendiculars to l3 at them build point19, point20, point23 and
            // point24.
            OutputForConstruction.point7outer = Point2D.LineCircleIntersectionWithConstrain(l3, OEdGeom, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
            OutputForConstruction.point7inner = Point2D.LineCircleIntersectionWithConstrain(l3, IEdGeom, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
            if (OutputForConstruction.point7outer == null || OutputForConstruction.point7inner == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            // These three lengths give the hub rounding used by the type-0 branch. With t = 180/N
            // degrees they reduce to Pqtss2 = InnerDiameter / (2(1 - sin t)). For example, N = 6
            // and InnerDiameter = 100 give 57.74, 28.87 and 100.
            double additionalline1OffsetDs1 = Input.InnerDiameter / (Math.Cos(Utilities.ToRadians(90 - alphaDegrees)) * 2);
            double additionalline1DistancePqSs = additionalline1OffsetDs1 * Math.Sin(Utilities.ToRadians(90 - alphaDegrees));
            double additionalline1DistancePqtss2 = (additionalline1OffsetDs1 + additionalline1DistancePqSs) / Math.Cos(Utilities.ToRadians(90 - alphaDegrees));

            // These fresh placeholders keep the outputs non-null for the branch not taken. Type 0
            // leaves point8Ainner, point8Aouter, point32 and point33 at these defaults.
            OutputForConstruction.point8 = new Point2D();
            OutputForConstruction.point8Ainner = new Point2D();
            OutputForConstruction.point8Aouter = new Point2D();
            OutputForConstruction.point12outer = new Point2D();
            OutputForConstruction.point12inner = new Point2D();
            ConstructionLine perpandicularToAdditionalline = new ConstructionLine();
            ConstructionLine perpandicularToAdditionalline2 = new ConstructionLine();
            OutputForConstruction.point32 = new Point2D();
            OutputForConstruction.point33 = new Point2D();
            // For type value 0, the hub rounding is derived rather than taken from input, and
            // point8, its centre, sits on the y axis. With the numbers above the rounding is 100 -
            // 50 = 50, point8 = (0, 100) and point12outer = (0, 50), and point12inner adds half
            // the ellipse inner length.
            if ((int)Input.EllipseSpokeInnerRadiusType == 0)
            {
                OutputForConstruction.OuterHubRounding = additionalline1DistancePqtss2 - Input.InnerDiameter / 2;
                OutputForConstruction.point8 = new Point2D(0, Input.InnerDiameter / 2 + OutputForConstruction.OuterHubRounding);
                OutputForConstruction.point12outer = new Point2D(0, OutputForConstruction.point8.Y - OutputForConstruction.OuterHubRounding);
                OutputForConstruction.point12inner = new Point2D(0, OutputForConstruction.point8.Y - OutputForConstruction.OuterHubRounding + Input.SpokeEllipseInnerLenght / 2);
            }
            else
            {
                // Other types keep the input hub rounding H and place point8 at distance D/2 + H
                // from the origin, turned from the y axis by 180/N minus asin(H / (D/2 + H)). For
                // example, N = 6, D = 100 and H = 10 give 60 at 30 - 9.59 = 20.41 degrees, so
                // point8 ≈ (20.92, 56.23).
                double additionalLine2LengthP8Ox = Input.InnerDiameter / 2 + OutputForConstruction.OuterHubRounding;
                double additionalLine2AngleP8OxQ = 90 - alphaDegrees - Utilities.ToDegrees(Math.Asin(OutputForConstruction.OuterHubRounding / additionalLine2LengthP8Ox));
                OutputForConstruction.point8 = new Point2D(additionalLine2LengthP8Ox * Math.Sin(Utilities.ToRadians(additionalLine2AngleP8OxQ)), additionalLine2LengthP8Ox * Math.Cos(Utilities.ToRadians(additionalLine2AngleP8OxQ)));
                ConstructionLine Additionalline = new ConstructionLine(0, 0, OutputForConstruction.point8.X, OutputForConstruction.point8.Y);
                // On the ray through point8, point8Ainner is at radius (D + ellipse inner
                // length)/2 and point8Aouter at D/2. The perpendiculars at these two points later
                // take the place of type 0's horizontal lines.
                OutputForConstruction.point8Ainner = Point2D.LineCircleIntersectionWithConstrain(Additionalline, new Circle((Input.InnerDiameter + Input.SpokeEllipseInnerLenght) / 2, 0, 0), 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
                OutputForConstruction.point8Aouter = Point2D.LineCircleIntersectionWithConstrain(Additionalline, new Circle(Input.InnerDiameter / 2, 0, 0), 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
                if (OutputForConstruction.point8Aouter == null || OutputForConstruction.point8Ainner == null)
                    return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

                perpandicularToAdditionalline = Point2D.GetPerpendicularThroughtAPoint(Additionalline, OutputForConstruction.point8Ainner);
                perpandicularToAdditionalline2 = Point2D.GetPerpendicularThroughtAPoint(Additionalline, OutputForConstruction.point8Aouter);
                // Unlike in type 0, these hub-side points do not depend on the hub rounding.
                OutputForConstruction.point12outer = new Point2D(0, Input.InnerDiameter / 2);
                OutputForConstruction.point12inner = new Point2D(0, Input.InnerDiameter / 2 + Input.SpokeEllipseInnerLenght / 2);
            }
            // small8Ciecle, of radius OuterHubRounding around point8, is used only in the type-0
            // preview to find point43.
            Circle small8Ciecle = new Circle(OutputForConstruction.OuterHubRounding, OutputForConstruction.point8.X, OutputForConstruction.point8.Y);
            // point9 comes from l1 and point8, and l4 joins them. point11 is taken on l4 half the
            // ellipse inner length from point9, which sets the spoke's half-width at the hub end.
            OutputForConstruction.point9 = Point2D.LineIntersectionWithPerpendicularThroughtAPoint(l1, OutputForConstruction.point8);
            ConstructionLine l4 = new ConstructionLine(OutputForConstruction.point8, OutputForConstruction.point9);

            Circle point10 = new Circle(Input.SpokeEllipseInnerLenght / 2, OutputForConstruction.point9.X, OutputForConstruction.point9.Y); // временная окружность
            OutputForConstruction.point11 = Point2D.LineCircleIntersectionWithConstrain(l4, point10, 0, OutputForConstruction.point9.X, 0, Input.OuterDiameter / 2);
            if (OutputForConstruction.point11 == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            // point13 is built from l1 and point6 in the same way as point9. If point9 is not
            // closer to the origin than point13, the spoke would have zero or negative length
            // along l1, so the calculation stops.
            OutputForConstruction.point13 = Point2D.LineIntersectionWithPerpendicularThroughtAPoint(l1, OutputForConstruction.point6);
            if (Point2D.GetDistance(point1, OutputForConstruction.point9) >= Point2D.GetDistance(point1, OutputForConstruction.point13))
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            ConstructionLine l5 = new ConstructionLine(OutputForConstruction.point6, OutputForConstruction.point13);

            // point15 lies on l5 at a/2 from point13, as the rim-end counterpart of point11. l6
            // through point11 and point15 is the spoke edge line used for point22, point24 and the
            // roundings.
            Circle point14 = new Circle(a / 2, OutputForConstruction.point13.X, OutputForConstruction.point13.Y); // временная окружность
            OutputForConstruction.point15 = Point2D.LineCircleIntersectionWithConstrain(l5, point14, 0, OutputForConstruction.point13.X, 0, Input.OuterDiameter / 2);
            if (OutputForConstruction.point15 == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            ConstructionLine l6 = new ConstructionLine(OutputForConstruction.point11, OutputForConstruction.point15);

            // The perpendicular to l3 at point7outer meets the horizontal at y = D/2 in point19.
            // The same pattern at point7inner with y = D/2 - RiffLength gives point20.
            ConstructionLine perpendicularl3p7 = Point2D.GetPerpendicularThroughtAPoint(l3, OutputForConstruction.point7outer);
            ConstructionLine l7y = new ConstructionLine(new Point2D(0, Input.OuterDiameter / 2), 0);
            Point2D point19xy;
            Point2D.LinesIntersection(perpendicularl3p7, l7y, out point19xy);
            OutputForConstruction.point19 = new Point2D(point19xy);

            ConstructionLine perpendicularl3p7b1 = Point2D.GetPerpendicularThroughtAPoint(l3, OutputForConstruction.point7inner);
            ConstructionLine lt1y = new ConstructionLine(new Point2D(0, Input.OuterDiameter / 2 - Input.RiffLength), 0);
            Point2D point20xy;
            Point2D.LinesIntersection(perpendicularl3p7b1, lt1y, out point20xy);
            OutputForConstruction.point20 = new Point2D(point20xy);

            // Horizontal lines through the hub points. Type 0 cuts l1 and l6 with them to get
            // point21 and point22.
            ConstructionLine lxRiffHorizontal = new ConstructionLine(OutputForConstruction.point12outer, 0);
            ConstructionLine lxRiffHorizontalRound = new ConstructionLine(OutputForConstruction.point12inner, 0);
            Point2D point21xy;
            Point2D point22xy;
            if ((int)Input.EllipseSpokeInnerRadiusType == 0)
            {
                Point2D.LinesIntersection(l1, lxRiffHorizontal, out point21xy);
                Point2D.LinesIntersection(l6, lxRiffHorizontalRound, out point22xy);
                OutputForConstruction.point21 = new Point2D(point21xy);
                OutputForConstruction.point22 = new Point2D(point22xy);
            }
            else
            {
                // Other types cut l1 and l6 with the perpendiculars at point8Aouter and
                // point8Ainner instead. point32 and point33 are where those perpendiculars meet
                // the horizontals.
                Point2D.LinesIntersection(l1, perpandicularToAdditionalline2, out point21xy);
                Point2D.LinesIntersection(l6, perpandicularToAdditionalline, out point22xy);

                Point2D point32xy;
                Point2D.LinesIntersection(lxRiffHorizontal, perpandicularToAdditionalline2, out point32xy);
                Point2D point33sxy;
                Point2D.LinesIntersection(lxRiffHorizontalRound, perpandicularToAdditionalline, out point33sxy);

                OutputForConstruction.point21 = new Point2D(point21xy);
                OutputForConstruction.point22 = new Point2D(point22xy);
                OutputForConstruction.point32 = new Point2D(point32xy);
                OutputForConstruction.point33 = new Point2D(point33sxy);
            }

            // point23 and point24 close the rim side: l1 and l6 each meet the perpendicular to l3
            // at the matching rim point. point25 and point26 are the two rim radii on the y axis.
            Point2D point23xy;
            Point2D.LinesIntersection(l1, perpendicularl3p7, out point23xy);
            OutputForConstruction.point23 = new Point2D(point23xy);
            Point2D point24xy;
            Point2D.LinesIntersection(l6, perpendicularl3p7b1, out point24xy);
            OutputForConstruction.point24 = new Point2D(point24xy);
            OutputForConstruction.point25 = new Point2D(0, Input.OuterDiameter / 2);
            OutputForConstruction.point26 = new Point2D(0, Input.OuterDiameter / 2 - Input.RiffLength);

            if (CalculateDimension)
            {
                // Offsets are interpolated linearly by distance from the origin, from zero at
                // point22 to the full OuterDiameterOffset at point24. For example, |p22| = 60,
                // |p24| = 180, |p15| = 150 and offset 10 give 10 * 90 / 120 = 7.5. Equal radii for
                // point22 and point24 make the divisor zero.
                double pointp24lengthOp24 = Utilities.Hypot(OutputForConstruction.point24.X, OutputForConstruction.point24.Y);
                OutputForConstruction.point24Offset = Input.OuterDiameterOffset;
                double pointp15lengthOp15 = Utilities.Hypot(OutputForConstruction.point15.X, OutputForConstruction.point15.Y);
                double pointp11lengthOp11 = Utilities.Hypot(OutputForConstruction.point11.X, OutputForConstruction.point11.Y);
                double pointp22lengthOp22 = Utilities.Hypot(OutputForConstruction.point22.X, OutputForConstruction.point22.Y);
                OutputForConstruction.point15Offset = OutputForConstruction.point24Offset * (pointp15lengthOp15 - pointp22lengthOp22) / (pointp24lengthOp24 - pointp22lengthOp22);
                OutputForConstruction.point11Offset = OutputForConstruction.point24Offset * (pointp11lengthOp11 - pointp22lengthOp22) / (pointp24lengthOp24 - pointp22lengthOp22);
                // Half the slope angle over that span: offset 10 over 120 gives atan(10/120) =
                // 4.76 degrees, stored as 2.38.
                OutputForConstruction.angleOfSlope = Utilities.ToDegrees(Math.Atan2(Input.OuterDiameterOffset, pointp24lengthOp24 - pointp22lengthOp22)) / 2;
                double pointp23lengthOp23 = Utilities.Hypot(OutputForConstruction.point23.X, OutputForConstruction.point23.Y);
                OutputForConstruction.point23Offset = Input.OuterDiameterOffset;
                double pointp13lengthOp13 = Utilities.Hypot(OutputForConstruction.point13.X, OutputForConstruction.point13.Y);
                double pointp9lengthOp9 = Utilities.Hypot(OutputForConstruction.point9.X, OutputForConstruction.point9.Y);
                double pointp21lengthOp21 = Utilities.Hypot(OutputForConstruction.point21.X, OutputForConstruction.point21.Y);
                // The same interpolation along l1, from point21 (zero) to point23 (full offset),
                // gives the offsets for point13 and point9.
                OutputForConstruction.point13Offset = OutputForConstruction.point23Offset * (pointp13lengthOp13 - pointp21lengthOp21) / (pointp23lengthOp23 - pointp21lengthOp21);
                OutputForConstruction.point9Offset = OutputForConstruction.point23Offset * (pointp9lengthOp9 - pointp21lengthOp21) / (pointp23lengthOp23 - pointp21lengthOp21);
                // Each profile angle is 90 minus the atan2 of the Y rise over the leftward X run
                // of the segment point9 to point11 (and point13 to point15).
                OutputForConstruction.angleOfProfule2 = 90 - Utilities.ToDegrees(Math.Atan2(OutputForConstruction.point11.Y - OutputForConstruction.point9.Y, OutputForConstruction.point9.X - OutputForConstruction.point11.X));
                OutputForConstruction.angleOfProfule3 = 90 - Utilities.ToDegrees(Math.Atan2(OutputForConstruction.point15.Y - OutputForConstruction.point13.Y, OutputForConstruction.point13.X - OutputForConstruction.point15.X));
            }

            // point27 is l1 on the outer diameter, and point28 is where the perpendicular to l1
            // there meets the perpendicular to l3 at point7outer.
            OutputForConstruction.point27 = Point2D.LineCircleIntersectionWithConstrain(l1, OEdGeom, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
            ConstructionLine perpandicularToPoint27 = Point2D.GetPerpendicularThroughtAPoint(l1, OutputForConstruction.point27);
            OutputForConstruction.point28 = new Point2D();
            Point2D point28xy;
            if (!Point2D.LinesIntersection(perpandicularToPoint27, perpendicularl3p7, out point28xy))
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;
            OutputForConstruction.point28 = new Point2D(point28xy);

            // The enlarged diameter is at least 1% plus 0.001 over OuterDiameter. For example, D =
            // 400 with offset 1 gives 402, which is raised to 404.001, while offset 5 gives 410,
            // which is kept.
            double outOfEdgeDim = Input.OuterDiameter + Input.AdditionalRiffOuterOffset * 2;
            if (outOfEdgeDim < Input.OuterDiameter * 1.01 + 0.001)
                outOfEdgeDim = Input.OuterDiameter * 1.01 + 0.001;

            Circle oedIncreased = new Circle(outOfEdgeDim / 2, 0, 0);
            // point34 is l1 at the enlarged radius, and point35 is that radius on the y axis.
            // point36 is where the perpendicular to l1 at point34 meets the horizontal through
            // point35.
            OutputForConstruction.point34 = Point2D.LineCircleIntersectionWithConstrain(l1, oedIncreased, 0, outOfEdgeDim / 2, 0, outOfEdgeDim / 2);
            if (OutputForConstruction.point34 == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            OutputForConstruction.point35 = new Point2D(0, outOfEdgeDim / 2);
            ConstructionLine perpandicularToPoint34 = Point2D.GetPerpendicularThroughtAPoint(l1, OutputForConstruction.point34);
            ConstructionLine l8x = new ConstructionLine(OutputForConstruction.point35, 0);
            Point2D point36xy;
            if (!Point2D.LinesIntersection(perpandicularToPoint34, l8x, out point36xy))
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;
            OutputForConstruction.point36 = new Point2D(point36xy);

            Point2D point39xy;
            // point39 is built like point19, but here a failed intersection stops the calculation.
            // point40 is the outer radius on the y axis.
            ConstructionLine perpandicularToPoint7outer = Point2D.GetPerpendicularThroughtAPoint(l3, OutputForConstruction.point7outer);
            if (!Point2D.LinesIntersection(perpandicularToPoint7outer, l7y, out point39xy))
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;
            OutputForConstruction.point39 = new Point2D(point39xy);

            OutputForConstruction.point40 = new Point2D(0, Input.OuterDiameter / 2);

            // The same perpendicular-and-horizontal pattern at InnerConstructionDiameter/2 gives
            // point29, point30 and point31.
            Circle oedReduced2 = new Circle(Input.InnerConstructionDiameter / 2, 0, 0);
            OutputForConstruction.point29 = Point2D.LineCircleIntersectionWithConstrain(l1, oedReduced2, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
            if (OutputForConstruction.point29 == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            ConstructionLine perpandicularToPoint29 = Point2D.GetPerpendicularThroughtAPoint(l1, OutputForConstruction.point29);
            OutputForConstruction.point30 = new Point2D(0, Input.InnerConstructionDiameter / 2);
            ConstructionLine l9x = new ConstructionLine(OutputForConstruction.point30, 0);
            Point2D point31xy;
            if (!Point2D.LinesIntersection(perpandicularToPoint29, l9x, out point31xy))
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;
            OutputForConstruction.point31 = new Point2D(point31xy);

            // тут будет  видна только внешняя кромка
            ConstructionLine l6Offset = ConstructionLine.GetOffsetLine(l6, b, EntityOffsetDirection.TopLeft);
            // The centre of a rounding of radius b that touches both l6 and the rim's inner edge
            // lies b away from each: on l6 shifted by b, and on the circle of radius inner rim
            // radius minus b. point37 is that centre.
            Circle oedReduced_1 = new Circle(Input.OuterDiameter / 2 - Input.RiffLength - b, 0, 0);
            Point2D point37 = Point2D.LineCircleIntersectionWithConstrain(l6Offset, oedReduced_1, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
            if (point37 == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            // The perpendicular from point37 onto l6 gives point38, the rounding's tangent point
            // on the spoke edge.
            ConstructionLine lb1 = Point2D.GetPerpendicularThroughtAPoint(l6Offset, point37);
            Point2D point38;
            if (!Point2D.LinesIntersection(l6, lb1, out point38))
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;
            // тут будет  видна только внешняя кромка конец

            Point2D PRounding = Point2D.LineCircleIntersectionWithConstrain(new ConstructionLine(point1, point37), IEdGeom, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
            // PRounding, where the ray from the origin through point37 meets the rim's inner edge,
            // is the rounding's tangent point on the rim.
            if (PRounding == null)
                return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

            // Right-hand arcs use the computed points, and left-hand arcs mirror them by negating
            // X, so the outline is symmetric about the y axis. The rim arc runs from PRounding to
            // its mirror.
            OutputForPreview.OuterCircle = new Circle(IEdGeom);
            OutputForPreview.OuterCircleStartPoint = new Point2D(PRounding);
            OutputForPreview.OuterCircleEndPoint = new Point2D(-PRounding.X, PRounding.Y);
            OutputForPreview.OuterLeftRounding = new Circle(b, -point37.X, point37.Y);
            OutputForPreview.OuterLeftRoundingStartPoint = new Point2D(-PRounding.X, PRounding.Y);
            OutputForPreview.OuterLeftRoundingEndPoint = new Point2D(-point38.X, point38.Y);
            OutputForPreview.OuterRightRounding = new Circle(b, point37);
            OutputForPreview.OuterRightRoundingStartPoint = new Point2D(point38);
            OutputForPreview.OuterRightRoundingEndPoint = new Point2D(PRounding);

            // Type 0 has a single inner rounding centred at point8, with radius point8.Y -
            // point12inner.Y, which equals OuterHubRounding minus half the ellipse inner length,
            // e.g. 50 - 10 = 40.
            if ((int)Input.EllipseSpokeInnerRadiusType == 0)
            {
                double pointo12lengthOp12 = OutputForConstruction.point8.Y;
                double pointo12lengthOp12_ = OutputForConstruction.point12inner.Y;
                double pointdp8lengthOp8 = pointo12lengthOp12 - pointo12lengthOp12_;

                // lb2 is l6 shifted by that radius, and lb3 is its perpendicular through point8.
                // point43, where lb3 meets the circle of radius OuterHubRounding around point8,
                // ends the arc, and its mirror starts it.
                ConstructionLine lb2 = ConstructionLine.GetOffsetLine(l6, pointdp8lengthOp8, EntityOffsetDirection.TopLeft);
                ConstructionLine lb3 = Point2D.GetPerpendicularThroughtAPoint(lb2, OutputForConstruction.point8);
                Point2D point43 = Point2D.LineCircleIntersectionWithConstrain(lb3, small8Ciecle, 0, Input.OuterDiameter / 2, 0, Input.OuterDiameter / 2);
                if (point43 == null)
                    return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

                OutputForPreview.InnerRounding = new Circle(pointdp8lengthOp8, OutputForConstruction.point8);
                OutputForPreview.InnerRoundingEndPoint = new Point2D(point43);
                OutputForPreview.InnerRoundingStartPoint = new Point2D(-point43.X, point43.Y);
            }
            else
            {
                // Other types use two roundings of radius OuterHubRounding minus half the ellipse
                // inner length, e.g. 15 - 10 = 5. Their centre must lie that far from both point11
                // and point8Ainner, so it is taken from the intersections of two equal circles
                // around them. The one farther from the origin is kept, and a null choice fails.
                double innerRadiusesLeftRoundingRadius = OutputForConstruction.OuterHubRounding - Input.SpokeEllipseInnerLenght / 2;
                Circle InnerRadiusesOLeftRounding = new Circle(innerRadiusesLeftRoundingRadius, OutputForConstruction.point11);
                Circle InnerRadiusesAInner = new Circle(innerRadiusesLeftRoundingRadius, OutputForConstruction.point8Ainner);
                Point2D InnerRadiusesLeftRoundingCenter, InnerRadiusesLeftRoundingCenter2;
                Point2D.CircleCircleIntersection(InnerRadiusesOLeftRounding, InnerRadiusesAInner, out InnerRadiusesLeftRoundingCenter, out InnerRadiusesLeftRoundingCenter2);
                Point2D innerRadiusesLeftRoundingRadiusCenter = Point2D.ChoosePoint(InnerRadiusesLeftRoundingCenter, InnerRadiusesLeftRoundingCenter2, Point2D.PointSelectionRule.FarthestFromZero);
                if (innerRadiusesLeftRoundingRadiusCenter == null)
                    return EllipsoidalSpokesConstructionResult.GeometryCalculationFailed;

                OutputForPreview.InnerLeftRounding = new Circle(innerRadiusesLeftRoundingRadius, -innerRadiusesLeftRoundingRadiusCenter.X, innerRadiusesLeftRoundingRadiusCenter.Y);
                OutputForPreview.InnerLeftRoundingStartPoint = new Point2D(-OutputForConstruction.point11.X, OutputForConstruction.point11.Y);
                OutputForPreview.InnerLeftRoundingEndPoint = new Point2D(-OutputForConstruction.point8Ainner.X, OutputForConstruction.point8Ainner.Y);
                // The inner circle arc has radius D/2 plus half the ellipse inner length and runs
                // from point8Ainner's mirror to point8Ainner. The right rounding goes from
                // point8Ainner to point11, and the left one mirrors it.
                OutputForPreview.InnerCircle = new Circle(OutputForConstruction.point12inner.Y, 0, 0);
                OutputForPreview.InnerCircleStartPoint = new Point2D(-OutputForConstruction.point8Ainner.X, OutputForConstruction.point8Ainner.Y);
                OutputForPreview.InnerCircleEndPoint = new Point2D(OutputForConstruction.point8Ainner);
                OutputForPreview.InnerRightRounding = new Circle(innerRadiusesLeftRoundingRadius, innerRadiusesLeftRoundingRadiusCenter);
                OutputForPreview.InnerRightRoundingStartPoint = new Point2D(OutputForConstruction.point8Ainner);
                OutputForPreview.InnerRightRoundingEndPoint = new Point2D(OutputForConstruction.point11);
            }

            // Ok is reached only after every checked step produced a point.
            return EllipsoidalSpokesConstructionResult.Ok;
        }
    }
}
