/*
 * Computes a three-sided slot shape bounded by the horizontal tangent to the inner circle at (0,
 * r), a slanted line (topLine) set by the two gaps, and the outer circle, with a fillet of radius
 * Rounding at each of the three corners. topLine is derived from the inner circle's tangent one
 * pitch counterclockwise of +Y, shifted by each gap. Calculate fills OutputForConstruction with
 * seven corner, contact and control points, and OutputForPreview with three fillet arcs and the
 * outer arc. It returns false when a needed intersection is null, and any points assigned before
 * that stay set.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class TangentialSlotCalculation
    {
        public TangentialSlotCalculationInput Input { get; set; } = new TangentialSlotCalculationInput();
        public TangentialSlotCalculationOutputForConstruction OutputForConstruction { get; set; } = new TangentialSlotCalculationOutputForConstruction();
        public TangentialSlotCalculationOutputForPreview OutputForPreview { get; set; } = new TangentialSlotCalculationOutputForPreview();

        public TangentialSlotCalculation(TangentialSlotCalculationInput input)
        {
            this.Input = input;
        }

        public bool Calculate()
        {
            // The gap lines are offset toward BottomRight, unless the pitch exceeds 90 degrees
            // (three or fewer slots), in which case they go toward TopRight.
            EntityOffsetDirection down = EntityOffsetDirection.BottomRight;
            double angleBetweenSlots = 360.0 / this.Input.NumberOfSlots;
            if (angleBetweenSlots > 90.0)
            {
                down = EntityOffsetDirection.TopRight;
            }

            ConstructionLine gradeLine;

            // A pitch of exactly 90 would give an angle of 180, so the horizontal line is built at
            // 0 instead. Otherwise the line leaves the origin at pitch + 90 degrees, one pitch
            // counterclockwise of +Y. Example: six slots give a pitch of 60 and a 150-degree line.
            if (Utilities.DoublesAreEqual(angleBetweenSlots, 90.0, double.Epsilon))
            {
                gradeLine = new ConstructionLine(new Point2D(0, 0), 0);
            }
            else
            {
                gradeLine = new ConstructionLine(new Point2D(0, 0), angleBetweenSlots + 90.0);
            }

            Circle innerDiameterCircle = new Circle(this.Input.InnerDiameter / 2.0, 0, 0);
            Circle outerDiameterCircle = new Circle(this.Input.OuterDiameter / 2.0, 0, 0);
            Point2D gradeLineCircleIntersection = new Point2D();

            // The limits keep the hit on the line's ray side: the upper half for pitches below 90,
            // the left half at exactly 90, and the lower half between 90 and 180. Example: six
            // slots with an inner diameter of 20 give about (-8.660, 5). For one or two slots (a
            // pitch of 360 or 180), no branch assigns, so the default-constructed point remains
            // and the null check does not stop the calculation.
            if (angleBetweenSlots >= 0 && angleBetweenSlots < 90)
            {
                gradeLineCircleIntersection = Point2D.LineCircleIntersectionWithConstrain(
                    gradeLine,
                    innerDiameterCircle,
                    -outerDiameterCircle.radius,
                    outerDiameterCircle.radius,
                    0,
                    outerDiameterCircle.radius);
            }
            else if (Utilities.DoublesAreEqual(angleBetweenSlots, 90.0, double.Epsilon))
            {
                gradeLineCircleIntersection = Point2D.LineCircleIntersectionWithConstrain(
                    gradeLine,
                    innerDiameterCircle,
                    -outerDiameterCircle.radius,
                    0,
                    -outerDiameterCircle.radius,
                    outerDiameterCircle.radius);
            }
            else if (angleBetweenSlots > 90 && angleBetweenSlots < 180)
            {
                gradeLineCircleIntersection = Point2D.LineCircleIntersectionWithConstrain(
                    gradeLine,
                    innerDiameterCircle,
                    -outerDiameterCircle.radius,
                    outerDiameterCircle.radius,
                    -outerDiameterCircle.radius,
                    0);
            }

            if (gradeLineCircleIntersection == null)
            {
                return false;
            }

            // The perpendicular to the radial line at that hit is the inner circle's tangent
            // there. The perpendicular to the 90-degree line through (0, r) is the horizontal
            // tangent at the inner circle's top.
            ConstructionLine orthogonalLineThroughGradeLineCircleIntersection = Point2D.GetPerpendicularThroughtAPoint(gradeLine, gradeLineCircleIntersection);
            Point2D upperLinePoint = new Point2D(0, this.Input.InnerDiameter / 2.0);
            ConstructionLine orthogonalLineInOriginOfCoordinates = Point2D.GetPerpendicularThroughtAPoint(new ConstructionLine(new Point2D(0, 0), 90), upperLinePoint);

            // The tangent is shifted toward down by each gap. The copy shifted by
            // GapAtOuterDiameter meets the outer circle, and the copy shifted by
            // GapAtInnerDiameter meets the inner circle, both limited to y of 0 or more. topLine
            // passes through these two hits.
            ConstructionLine outsideLine = ConstructionLine.GetOffsetLine(orthogonalLineThroughGradeLineCircleIntersection, this.Input.GapAtOuterDiameter, down);
            ConstructionLine insideLine = ConstructionLine.GetOffsetLine(orthogonalLineThroughGradeLineCircleIntersection, this.Input.GapAtInnerDiameter, down);

            Point2D innerIntersection = Point2D.LineCircleIntersectionWithConstrain(
                outsideLine,
                outerDiameterCircle,
                -this.Input.OuterDiameter / 2.0,
                this.Input.OuterDiameter / 2.0,
                0,
                this.Input.OuterDiameter / 2.0);
            Point2D outerIntersection = Point2D.LineCircleIntersectionWithConstrain(
                insideLine,
                innerDiameterCircle,
                -this.Input.OuterDiameter / 2.0,
                this.Input.OuterDiameter / 2.0,
                0,
                this.Input.OuterDiameter / 2.0);

            if (innerIntersection == null || outerIntersection == null)
            {
                return false;
            }

            ConstructionLine topLine = new ConstructionLine(innerIntersection.X, innerIntersection.Y, outerIntersection.X, outerIntersection.Y);

            Point2D innerLineMoveDownPoint;
            // Point7 is where topLine crosses the horizontal tangent, the corner between the two
            // straight sides.
            Point2D.LinesIntersection(topLine, orthogonalLineInOriginOfCoordinates, out innerLineMoveDownPoint);

            if (innerLineMoveDownPoint == null)
            {
                return false;
            }

            this.OutputForConstruction.Point7 = new Point2D(innerLineMoveDownPoint.X, innerLineMoveDownPoint.Y);

            Circle outerDiameterCircleWithBorderRadius = new Circle(this.Input.OuterDiameter / 2 - this.Input.Rounding, 0, 0);

            // The side of topLine used for the fillet offset comes from its angle, normalised to
            // 0..360: an angle from 90 to 270 inclusive gives Top, and any other gives Bottom.
            // Example: -30 becomes 330 and gives Bottom; 150 gives Top.
            EntityOffsetDirection elipseUp = EntityOffsetDirection.Bottom;
            double angleOfTheConstructiveLine = topLine.GetAngle();

            if (angleOfTheConstructiveLine < 0)
            {
                angleOfTheConstructiveLine += 360;
            }

            if (angleOfTheConstructiveLine >= 90 && angleOfTheConstructiveLine <= 270)
            {
                elipseUp = EntityOffsetDirection.Top;
            }

            ConstructionLine offsetConstructionLine = ConstructionLine.GetOffsetLine(topLine, this.Input.Rounding, elipseUp);
            // A point that is Rounding from topLine and R - Rounding from the origin, found in the
            // first quadrant, is the centre of a fillet that touches topLine and the outer circle
            // from inside.
            Point2D leftRoundingCentrePoint = Point2D.LineCircleIntersectionWithConstrain(
                offsetConstructionLine,
                outerDiameterCircleWithBorderRadius,
                0,
                outerDiameterCircle.radius,
                0,
                outerDiameterCircle.radius);

            if (leftRoundingCentrePoint == null)
            {
                return false;
            }

            // The radial line through that centre meets the outer circle at the fillet's contact
            // point, Point3. The outer circle's tangent at Point3 then meets topLine at Point2,
            // the corner this fillet rounds off.
            ConstructionLine orthogonalLineDownFromLeftCentreRounding = new ConstructionLine(0, 0, leftRoundingCentrePoint.X, leftRoundingCentrePoint.Y);

            Point2D lowerRightPointConcept = Point2D.LineCircleIntersectionWithConstrain(
                orthogonalLineDownFromLeftCentreRounding,
                outerDiameterCircle,
                0,
                outerDiameterCircle.radius,
                0,
                outerDiameterCircle.radius);

            if (lowerRightPointConcept == null)
            {
                return false;
            }

            this.OutputForConstruction.Point3 = new Point2D(lowerRightPointConcept.X, lowerRightPointConcept.Y);

            Point2D innerLeftPointConcept;

            Point2D.LinesIntersection(
                Point2D.GetPerpendicularThroughtAPoint(orthogonalLineDownFromLeftCentreRounding, lowerRightPointConcept),
                topLine,
                out innerLeftPointConcept);

            if (innerLeftPointConcept == null)
            {
                return false;
            }

            this.OutputForConstruction.Point2 = new Point2D(innerLeftPointConcept.X, innerLeftPointConcept.Y);

            // Point1 is where topLine itself reaches radius R - Rounding, taken in the upper half.
            this.OutputForConstruction.Point1 = Point2D.LineCircleIntersectionWithConstrain(
                topLine,
                outerDiameterCircleWithBorderRadius,
                -outerDiameterCircle.radius,
                outerDiameterCircle.radius,
                0,
                outerDiameterCircle.radius);

            if (this.OutputForConstruction.Point1 == null)
            {
                return false;
            }

            // The same fillet construction is used at the corner of the horizontal tangent and the
            // outer circle. The tangent offset toward Top by Rounding, together with the R -
            // Rounding circle, gives the centre. Point5 is the contact point on the outer circle,
            // and Point6 is where the outer tangent at Point5 crosses the horizontal tangent.
            ConstructionLine offsetOrthogonalLineInOriginOfCoordinates = ConstructionLine.GetOffsetLine(orthogonalLineInOriginOfCoordinates, this.Input.Rounding, EntityOffsetDirection.Top);
            Point2D rightRoundingCentrePoint = Point2D.LineCircleIntersectionWithConstrain(
                offsetOrthogonalLineInOriginOfCoordinates,
                outerDiameterCircleWithBorderRadius,
                0,
                outerDiameterCircle.radius,
                0,
                outerDiameterCircle.radius);

            if (rightRoundingCentrePoint == null)
            {
                return false;
            }

            ConstructionLine orthogonalLineDownFromRigthCentreRounding = new ConstructionLine(0, 0, rightRoundingCentrePoint.X, rightRoundingCentrePoint.Y);

            Point2D lowerLeftPointConcept = Point2D.LineCircleIntersectionWithConstrain(orthogonalLineDownFromRigthCentreRounding, outerDiameterCircle, 0, outerDiameterCircle.radius, 0, outerDiameterCircle.radius);

            if (lowerLeftPointConcept == null)
            {
                return false;
            }

            this.OutputForConstruction.Point5 = new Point2D(lowerLeftPointConcept.X, lowerLeftPointConcept.Y);
            Point2D secondConcept;

            Point2D.LinesIntersection(
                Point2D.GetPerpendicularThroughtAPoint(orthogonalLineDownFromRigthCentreRounding, lowerLeftPointConcept),
                orthogonalLineInOriginOfCoordinates,
                out secondConcept);

            if (secondConcept == null)
            {
                return false;
            }

            this.OutputForConstruction.Point6 = new Point2D(secondConcept.X, secondConcept.Y);

            // The chord from Point3 to Point5 has a perpendicular bisector through the origin. The
            // bisector meets the outer tangent at Point5 where the tangents at Point3 and Point5
            // cross, which gives Point4 for the outer arc between them.
            ConstructionLine angleLine = new ConstructionLine(lowerRightPointConcept.X, lowerRightPointConcept.Y, lowerLeftPointConcept.X, lowerLeftPointConcept.Y);
            Point2D servicePoint = new Point2D((lowerRightPointConcept.X + lowerLeftPointConcept.X) / 2, (lowerRightPointConcept.Y + lowerLeftPointConcept.Y) / 2);

            ConstructionLine orthogonalLineToASegment = Point2D.GetPerpendicularThroughtAPoint(angleLine, servicePoint);

            Point2D lowerDiameterIntersection;

            Point2D.LinesIntersection(
                Point2D.GetPerpendicularThroughtAPoint(new ConstructionLine(0, 0, lowerLeftPointConcept.X, lowerLeftPointConcept.Y), lowerLeftPointConcept),
                orthogonalLineToASegment,
                out lowerDiameterIntersection);

            if (lowerDiameterIntersection == null)
            {
                return false;
            }

            this.OutputForConstruction.Point4 = new Point2D(lowerDiameterIntersection.X, lowerDiameterIntersection.Y);

            // The two offset lines cross at the centre of the fillet at the Point7 corner, which
            // is Rounding from both straight sides. Dropping perpendiculars from each fillet
            // centre onto the straight sides gives the contact points: maxLevel1 and maxLevel2 for
            // that fillet, maxLevel for the right fillet, and tempPoint for the left fillet.
            Point2D leveler1PointConcept;
            Point2D.LinesIntersection(offsetConstructionLine, offsetOrthogonalLineInOriginOfCoordinates, out leveler1PointConcept);

            Point2D maxLevel;
            Point2D.LinesIntersection(
                Point2D.GetPerpendicularThroughtAPoint(offsetOrthogonalLineInOriginOfCoordinates, rightRoundingCentrePoint),
                orthogonalLineInOriginOfCoordinates,
                out maxLevel);

            Point2D tempPoint;

            Point2D.LinesIntersection(
                Point2D.GetPerpendicularThroughtAPoint(offsetConstructionLine, leftRoundingCentrePoint),
                topLine,
                out tempPoint);

            Point2D maxLevel1;

            Point2D.LinesIntersection(
                Point2D.GetPerpendicularThroughtAPoint(offsetOrthogonalLineInOriginOfCoordinates, leveler1PointConcept),
                orthogonalLineInOriginOfCoordinates,
                out maxLevel1);

            Point2D maxLevel2;

            Point2D.LinesIntersection(
                Point2D.GetPerpendicularThroughtAPoint(offsetConstructionLine, leveler1PointConcept),
                topLine,
                out maxLevel2);

            // The preview outline runs in this order: the corner fillet from topLine to the
            // horizontal side, the right fillet to Point5, the outer arc from Point5 to Point3,
            // and the left fillet back to topLine. The straight sides join maxLevel1 to maxLevel
            // and tempPoint to maxLevel2.
            this.OutputForPreview.InnerRounding = new Circle(this.Input.Rounding, leveler1PointConcept.X, leveler1PointConcept.Y);
            this.OutputForPreview.InnerRoundingStartPoint = new Point2D(maxLevel2.X, maxLevel2.Y);
            this.OutputForPreview.InnerRoundingEndPoint = new Point2D(maxLevel1.X, maxLevel1.Y);
            this.OutputForPreview.OuterRightRounding = new Circle(this.Input.Rounding, rightRoundingCentrePoint.X, rightRoundingCentrePoint.Y);
            this.OutputForPreview.OuterRightRoundingStartPoint = new Point2D(maxLevel.X, maxLevel.Y);
            this.OutputForPreview.OuterRightRoundingEndPoint = new Point2D(lowerLeftPointConcept.X, lowerLeftPointConcept.Y);
            this.OutputForPreview.OuterCircle = outerDiameterCircle;
            this.OutputForPreview.OuterCircleStartPoint = new Point2D(lowerLeftPointConcept.X, lowerLeftPointConcept.Y);
            this.OutputForPreview.OuterCircleEndPoint = new Point2D(lowerRightPointConcept.X, lowerRightPointConcept.Y);
            this.OutputForPreview.OuterLeftRounding = new Circle(this.Input.Rounding, leftRoundingCentrePoint.X, leftRoundingCentrePoint.Y);
            this.OutputForPreview.OuterLeftRoundingStartPoint = new Point2D(lowerRightPointConcept.X, lowerRightPointConcept.Y);
            this.OutputForPreview.OuterLeftRoundingEndPoint = new Point2D(tempPoint.X, tempPoint.Y);

            return true;
        }
    }
}
