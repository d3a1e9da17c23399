/*
 * Computes the 2D outline of one slot shape that is mirrored about the +Y axis between two
 * concentric circles, with a fillet of radius Rounding at each of its four corners. Calculate
 * reads Input. It fills OutputForConstruction with contact and corner points for the right half,
 * and OutputForPreview with the arcs of the whole outline. It returns false as soon as a needed
 * intersection is null, and any outputs assigned before that point stay set. Construct the object
 * with an input, call Calculate, then read both outputs.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class SegmentSlotCalculation
    {
        /// <summary>
        /// The constructor replaces this default with its argument, so a null input makes Calculate
        /// throw on its first read.
        /// </summary>
        public SegmentSlotCalculationInput Input { get; set; } = new SegmentSlotCalculationInput();
        public SegmentSlotCalculationOutputForConstruction OutputForConstruction { get; set; } = new SegmentSlotCalculationOutputForConstruction();
        public SegmentSlotCalculationOutputForPreview OutputForPreview { get; set; } = new SegmentSlotCalculationOutputForPreview();

        public SegmentSlotCalculation(SegmentSlotCalculationInput input)
        {
            this.Input = input;
        }

        public bool Calculate()
        {
            // This is the pitch in degrees. Example: NumberOfSlots = 4 gives 90, which puts the
            // ray below at 90 - 45 = 45 degrees. NumberOfSlots = 0 gives positive infinity rather
            // than an exception, because the division is done in double.
            double angleBetweenSlots = 360.0 / this.Input.NumberOfSlots;

            // This ray runs from the origin half a pitch clockwise of +Y, the axis the outline is
            // mirrored about. With the default of one slot the angle is -90, which points down,
            // outside the first-quadrant limits passed below.
            ConstructionLine halfUnitSlotRayLine = new ConstructionLine(new Point2D(0, 0), (90.0 - angleBetweenSlots / 2));

            Circle innerDiameterCircle = new Circle(this.Input.InnerDiameter / 2.0, 0, 0);
            Circle outerDiameterCircle = new Circle(this.Input.OuterDiameter / 2.0, 0, 0);

            // A fillet of radius Rounding that touches the inner circle from outside has its
            // centre on this enlarged circle.
            Circle innerGapCircle = new Circle((this.Input.InnerDiameter / 2.0) + this.Input.Rounding, 0, 0);

            // These are the ray's hits on each circle, with limits of 0 to the radius on both
            // axes. Example: an inner diameter of 20 with a 45-degree ray gives about (7.071,
            // 7.071).
            Point2D innerGapPoint = Point2D.LineCircleIntersectionWithConstrain(halfUnitSlotRayLine, innerDiameterCircle, 0, this.Input.InnerDiameter / 2.0, 0, this.Input.InnerDiameter / 2.0);
            Point2D basePointForOuterRectangle = Point2D.LineCircleIntersectionWithConstrain(halfUnitSlotRayLine, outerDiameterCircle, 0, this.Input.OuterDiameter / 2.0, 0, this.Input.OuterDiameter / 2.0);

            if (innerGapPoint == null || basePointForOuterRectangle == null)
            {
                return false;
            }

            // These perpendiculars to the ray at the two hits let the side-line points below be
            // measured square to the ray.
            ConstructionLine orthogonalLineToInnerPoint = Point2D.GetPerpendicularThroughtAPoint(halfUnitSlotRayLine, innerGapPoint);
            ConstructionLine orthogonalLineToOuterPoint = Point2D.GetPerpendicularThroughtAPoint(halfUnitSlotRayLine, basePointForOuterRectangle);

            // Each half-gap circle crosses the perpendicular at two points, half a gap from the
            // ray on either side, and the NearestPositiveToYAxis rule picks one of them. The side
            // line through the chosen points therefore lies GapAtInnerDiameter/2 from the ray at
            // the inner circle and GapAtOuterDiameter/2 at the outer one.
            Circle gapAroundinnerPoint = new Circle(this.Input.GapAtInnerDiameter / 2, innerGapPoint.X, innerGapPoint.Y);
            Circle gapAroundbasePointForOuterRectangle = new Circle(this.Input.GapAtOuterDiameter / 2, basePointForOuterRectangle.X, basePointForOuterRectangle.Y);

            Point2D innerRectangleLinePoint = Point2D.LineCircleIntersectionWithConstrain(orthogonalLineToInnerPoint, gapAroundinnerPoint, Point2D.PointSelectionRule.NearestPositiveToYAxis);
            Point2D outerRectangleLinePoint = Point2D.LineCircleIntersectionWithConstrain(orthogonalLineToOuterPoint, gapAroundbasePointForOuterRectangle, Point2D.PointSelectionRule.NearestPositiveToYAxis);

            if (innerRectangleLinePoint == null || outerRectangleLinePoint == null)
            {
                return false;
            }

            // нижняя линия прямоугольника
            ConstructionLine constructionLine = new ConstructionLine(innerRectangleLinePoint.X, innerRectangleLinePoint.Y, outerRectangleLinePoint.X, outerRectangleLinePoint.Y);

            // линия смещенная на радиус скругления от нижней линии
            ConstructionLine offsetedConstructionLine = ConstructionLine.GetOffsetLine(constructionLine, this.Input.Rounding, EntityOffsetDirection.Left);

            // This is the inner fillet centre: it is Rounding from the side line, on the offset
            // line, and Rounding outside the inner circle, so the fillet touches both. The limits
            // here span the full InnerDiameter, not the radius.
            Point2D levelerTopRoundingCentreConcept = Point2D.LineCircleIntersectionWithConstrain(offsetedConstructionLine, innerGapCircle, 0, this.Input.InnerDiameter, 0, this.Input.InnerDiameter);

            if (levelerTopRoundingCentreConcept == null)
            {
                return false;
            }

            // The radial line through the centre meets the inner circle where the fillet touches
            // it, which gives InnerRoundingStartPoint.
            ConstructionLine innerLineForRoundingHeightCalculation = new ConstructionLine(0, 0, levelerTopRoundingCentreConcept.X, levelerTopRoundingCentreConcept.Y);

            this.OutputForConstruction.InnerRoundingStartPoint = Point2D.LineCircleIntersectionWithConstrain(innerLineForRoundingHeightCalculation, innerDiameterCircle, 0, this.Input.InnerDiameter / 2.0, 0, this.Input.InnerDiameter / 2.0);

            // For the outer corner, the centre is Rounding from the side line and Rounding inside
            // the outer circle. Its radial line then gives OuterRoundingStartPoint on the outer
            // circle.
            Circle outerDiameterCircleWithRoundingRadius = new Circle((this.Input.OuterDiameter / 2.0) - (this.Input.Rounding), 0, 0);

            Point2D outerRoundingCentrePoint = Point2D.LineCircleIntersectionWithConstrain(offsetedConstructionLine, outerDiameterCircleWithRoundingRadius, 0, this.Input.OuterDiameter, 0, this.Input.OuterDiameter);

            if (this.OutputForConstruction.InnerRoundingStartPoint == null || outerRoundingCentrePoint == null)
            {
                return false;
            }

            ConstructionLine outerLineForRoundingHeightCalculation = new ConstructionLine(0, 0, outerRoundingCentrePoint.X, outerRoundingCentrePoint.Y);

            this.OutputForConstruction.OuterRoundingStartPoint = Point2D.LineCircleIntersectionWithConstrain(outerLineForRoundingHeightCalculation, outerDiameterCircle, 0, this.Input.OuterDiameter / 2.0, 0, this.Input.OuterDiameter / 2.0);

            if (this.OutputForConstruction.OuterRoundingStartPoint == null)
            {
                return false;
            }

            // These are the horizontal lines tangent to each circle at its top point, (0, radius).
            ConstructionLine OuterDiameterLine = new ConstructionLine(new Point2D(0, this.Input.OuterDiameter / 2.0), 0);
            ConstructionLine InnerDiameterLine = new ConstructionLine(new Point2D(0, this.Input.InnerDiameter / 2.0), 0);

            Point2D upperRightPointConcept = Point2D.LineCircleIntersectionWithConstrain(constructionLine, outerDiameterCircle, 0, this.Input.OuterDiameter, 0, this.Input.OuterDiameter);
            Point2D lowerRightPointConcept = Point2D.LineCircleIntersectionWithConstrain(constructionLine, innerDiameterCircle, 0, this.Input.InnerDiameter, 0, this.Input.InnerDiameter);

            // The calculation stops here if the side line misses either circle.
            if (upperRightPointConcept == null || lowerRightPointConcept == null)
            {
                return false;
            }

            // средняя перпендикулярная линия на внутреннем скруглении
            Point2D midInnerRoundingPoint = new Point2D(this.OutputForConstruction.InnerRoundingStartPoint.X / 2.0, (this.OutputForConstruction.InnerRoundingStartPoint.Y + this.Input.InnerDiameter / 2.0) / 2.0);
            // средняя перпендикулярная линия на внешнем скруглении
            Point2D midOuterRoundingPoint = new Point2D(this.OutputForConstruction.OuterRoundingStartPoint.X / 2.0, (this.OutputForConstruction.OuterRoundingStartPoint.Y + this.Input.OuterDiameter / 2.0) / 2.0);

            ConstructionLine midOrthogonalInnerLineTraineeInner = new ConstructionLine(0, this.Input.InnerDiameter / 2.0, this.OutputForConstruction.InnerRoundingStartPoint.X, this.OutputForConstruction.InnerRoundingStartPoint.Y);
            ConstructionLine midOrthogonalOuterLineTraineeOuter = new ConstructionLine(0, this.Input.OuterDiameter / 2.0, this.OutputForConstruction.OuterRoundingStartPoint.X, this.OutputForConstruction.OuterRoundingStartPoint.Y);

            // The chord from (0, radius) to the fillet contact point has a perpendicular bisector
            // through the origin. By symmetry, the bisector meets the horizontal tangent where
            // that tangent crosses the circle's tangent at the contact point. InnerLeftPoint and
            // OuterLeftPoint are these tangent crossings for the inner and outer arcs.
            ConstructionLine midOrthogonalLineInner = Point2D.GetPerpendicularThroughtAPoint(midOrthogonalInnerLineTraineeInner, midInnerRoundingPoint);
            ConstructionLine midOrthogonalLineOuter = Point2D.GetPerpendicularThroughtAPoint(midOrthogonalOuterLineTraineeOuter, midOuterRoundingPoint);

            Point2D leveler1PointConcept;
            Point2D.LinesIntersection(InnerDiameterLine, midOrthogonalLineInner, out leveler1PointConcept);
            this.OutputForConstruction.InnerLeftPoint = new Point2D(leveler1PointConcept.X, leveler1PointConcept.Y);

            Point2D tempPoint;
            Point2D.LinesIntersection(OuterDiameterLine, midOrthogonalLineOuter, out tempPoint);
            this.OutputForConstruction.OuterLeftPoint = new Point2D(tempPoint.X, tempPoint.Y);

            ConstructionLine orthogonalLineInnerConcept;
            // A perpendicular from each fillet centre to the offset line is also square to the
            // parallel side line, so its foot on the side line is the fillet's contact point with
            // that line.
            orthogonalLineInnerConcept = Point2D.GetPerpendicularThroughtAPoint(offsetedConstructionLine, levelerTopRoundingCentreConcept);

            ConstructionLine orthogonalLineOuterConcept;
            orthogonalLineOuterConcept = Point2D.GetPerpendicularThroughtAPoint(offsetedConstructionLine, outerRoundingCentrePoint);

            // левая крайняя точка внутреннего скругления
            Point2D leveler1Point;
            Point2D.LinesIntersection(constructionLine, orthogonalLineInnerConcept, out leveler1Point);

            // левая крайняя точка внешнего скругления
            Point2D leveler2Point;
            Point2D.LinesIntersection(constructionLine, orthogonalLineOuterConcept, out leveler2Point);

            // The perpendicular to the radial line at a contact point is the circle's tangent
            // there. Its crossing with the side line gives InnerPoint and OuterPoint, the corners
            // that the fillets round off.
            ConstructionLine innerRoundingCenter = Point2D.GetPerpendicularThroughtAPoint(innerLineForRoundingHeightCalculation, this.OutputForConstruction.InnerRoundingStartPoint);
            ConstructionLine outerRoundingCenter = Point2D.GetPerpendicularThroughtAPoint(outerLineForRoundingHeightCalculation, this.OutputForConstruction.OuterRoundingStartPoint);

            Point2D lowerRightPoint;
            Point2D.LinesIntersection(constructionLine, innerRoundingCenter, out lowerRightPoint);
            this.OutputForConstruction.InnerPoint = new Point2D(lowerRightPoint.X, lowerRightPoint.Y);

            Point2D upperRightPoint;
            Point2D.LinesIntersection(constructionLine, outerRoundingCenter, out upperRightPoint);
            this.OutputForConstruction.OuterPoint = new Point2D(upperRightPoint.X, upperRightPoint.Y);

            // The preview arcs run around the outline in this order: inner arc, inner right
            // fillet, outer right fillet, outer arc, outer left fillet, inner left fillet. Each
            // arc ends where the next one starts, except between the two fillets on each side,
            // where a straight side runs from leveler1Point to leveler2Point or their mirrors.
            this.OutputForPreview.InnerCircle = innerDiameterCircle;
            this.OutputForPreview.InnerCircleStartPoint = new Point2D(-this.OutputForConstruction.InnerRoundingStartPoint.X, this.OutputForConstruction.InnerRoundingStartPoint.Y);
            this.OutputForPreview.InnerCircleEndPoint = new Point2D(this.OutputForConstruction.InnerRoundingStartPoint.X, this.OutputForConstruction.InnerRoundingStartPoint.Y);

            this.OutputForPreview.InnerRightRounding = new Circle(this.Input.Rounding, levelerTopRoundingCentreConcept.X, levelerTopRoundingCentreConcept.Y);
            this.OutputForPreview.InnerRightRoundingStartPoint = new Point2D(this.OutputForConstruction.InnerRoundingStartPoint.X, this.OutputForConstruction.InnerRoundingStartPoint.Y);
            this.OutputForPreview.InnerRightRoundingEndPoint = new Point2D(leveler1Point.X, leveler1Point.Y);

            this.OutputForPreview.OuterRightRounding = new Circle(this.Input.Rounding, outerRoundingCentrePoint.X, outerRoundingCentrePoint.Y);
            this.OutputForPreview.OuterRightRoundingStartPoint = new Point2D(leveler2Point.X, leveler2Point.Y);
            this.OutputForPreview.OuterRightRoundingEndPoint = new Point2D(this.OutputForConstruction.OuterRoundingStartPoint.X, this.OutputForConstruction.OuterRoundingStartPoint.Y);

            this.OutputForPreview.OuterCircle = outerDiameterCircle;
            this.OutputForPreview.OuterCircleStartPoint = new Point2D(this.OutputForConstruction.OuterRoundingStartPoint.X, this.OutputForConstruction.OuterRoundingStartPoint.Y);
            this.OutputForPreview.OuterCircleEndPoint = new Point2D(-this.OutputForConstruction.OuterRoundingStartPoint.X, this.OutputForConstruction.OuterRoundingStartPoint.Y);

            // The left-side arcs mirror the right-side ones across the Y axis by negating X.
            this.OutputForPreview.OuterLeftRounding = new Circle(this.Input.Rounding, -outerRoundingCentrePoint.X, outerRoundingCentrePoint.Y);
            this.OutputForPreview.OuterLeftRoundingStartPoint = new Point2D(-this.OutputForConstruction.OuterRoundingStartPoint.X, this.OutputForConstruction.OuterRoundingStartPoint.Y);
            this.OutputForPreview.OuterLeftRoundingEndPoint = new Point2D(-leveler2Point.X, leveler2Point.Y);

            this.OutputForPreview.InnerLeftRounding = new Circle(this.Input.Rounding, -levelerTopRoundingCentreConcept.X, levelerTopRoundingCentreConcept.Y);
            this.OutputForPreview.InnerLeftRoundingStartPoint = new Point2D(-leveler1Point.X, leveler1Point.Y);
            this.OutputForPreview.InnerLeftRoundingEndPoint = new Point2D(-this.OutputForConstruction.InnerRoundingStartPoint.X, this.OutputForConstruction.InnerRoundingStartPoint.Y);

            return true;
        }
    }
}
