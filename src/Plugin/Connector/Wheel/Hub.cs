/*
 * Builds the half-profile of a wheel hub as point lists in eight route sections, with a full
 * 360-degree rotation angle, and then cuts fillets and chamfers into the corners of that profile.
 * CalculationHubOutParameters must run first. It fills the outer contour, the inner contour and
 * both end faces from the hub's diameters, lengths and step lists, then copies offset, rotation
 * and reference settings into Parameters. The facet methods afterwards edit those same point lists
 * in place. They find a corner through InnerStepsFacets or OuterStepsFacets, or through a point
 * index the caller passes. Each point keeps the axial position in X and the radius (half a
 * diameter) in Z.
 */
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Класс, хранящий все значения для ступицы.
    /// </summary>
    internal class Hub : GeneralWheelPart
    {
        /// <summary>
        /// Creates the section list that every calculation below indexes by position. The code uses
        /// indices 0 through 7, so HubPartsNumber has to be at least eight or ElementAt throws.
        /// </summary>
        public Hub() : base()
        {
            Parameters = new RotationEntityOutParameters();
            // Sections start empty here. CalculationHubOutParameters only appends to them and
            // never clears them, so each further call adds another set of points after the
            // existing ones.
            for (int i = 0; i < WheelConstants.HubPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
        }

        /// <summary>
        /// Returns the same axial offset that CalculationHubOutParameters copies into
        /// Parameters.XAxisTranslation.
        /// </summary>
        public double GetHubXOffsetValue()
        {
            return HubOriginXOffsetValue_hOXOV;
        }

        #region РАСЧЕТЫ

        #region РАСЧЕТ ПАРАМЕТРОВ КАРКАСА ОБОДА

        /// <summary>
        /// Метод, который рассчитывает координаты контуров эскиза ступицы.
        /// </summary>
        public void CalculationHubOutParameters()
        {
            // The outer contour goes into section 0 and runs left to right from X = 0.
            if (CommonSettings.WheelHasHubOuterSteps)
            {
                SetOuterMultiStepsGeometryParameters();
            }
            else
            {
                // Without outer steps, SetOuterGeometryParameters still switches to the stepped
                // routine when inner steps are enabled. With empty outer step lists that routine
                // yields the same two points as the plain one, but non-empty outer step lists are
                // then used.
                SetOuterGeometryParameters(CommonSettings.WheelHasHubInnerSteps);
            }

            // The inner contour goes into section 4 and runs right to left. Sections 0 to 7
            // therefore follow one another as one loop in index order: outer contour, right face,
            // inner contour, left face.
            if (CommonSettings.WheelHasHubInnerSteps)
            {
                SetInnerMultiStepsGeometryParameters();
            }
            else
            {
                SetInnerGeometryParameters();
            }

            // The end faces read the first and last points of sections 0 and 4, so they must be
            // built after both contours. Built earlier, they would not find the contour ends.
            SetLeftSide();
            SetRightSide();

            // Only section 4's point order is reversed here. The end faces were already computed
            // from its right-to-left order, so their coordinates are not affected by the reversal.
            if (IsHubReversed)
            {
                this.Parameters.RotationEntitySections.ElementAt(4).ReversePointsInSection();
            }

            #region ВСПОМОГАТЕЛЬНЫЕ ПЕРЕМЕННЫЕ
            // Full-revolution settings starting at angle zero. The X translation is the hub's
            // axial offset, and the Y and Z translations are fixed at zero.
            Parameters.RotationEntitySectionRotationAngleValue = 360d;
            Parameters.RotationEntitySectionRotationStartAngle = 0d;

            Parameters.XAxisTranslation = HubOriginXOffsetValue_hOXOV;
            Parameters.YAxisTranslation = 0d;
            Parameters.ZAxisTranslation = 0d;

            // The three rotations are passed through unchanged from the hub's own values.
            Parameters.XAxisRotation = HubRotationXValue_hRXV;
            Parameters.YAxisRotation = HubRotationYValue_hRYV;
            Parameters.ZAxisRotation = HubRotationZValue_hRZV;

            // The merge flag and the reference id and flag are copied as they stand, for the
            // consumer of Parameters.
            Parameters.MergeIntoOneEntity = MergeIntoOneEntity;
            Parameters.RelatedReferenceId = RelatedReferenceId;
            Parameters.IsReferenceChanged = IsReferenceChanged;
            #endregion


            // Both helper calls run only after every section and setting above has been filled in.
            Parameters.CreateHuddenRotationSubtractEntitySections();
            Parameters.CreateHuddenExtrusionSubtractEntitySections();

            // Внутренний контур ступицы без ступеней.
            void SetInnerGeometryParameters()
            {
                // The swap writes back into the hub's own properties, so on a reversed hub the two
                // diameters stay exchanged after the call. For example, left 40 and right 50
                // become left 50 and right 40, and the section gets (hL, 20) then (0, 25).
                if (IsHubReversed)
                {
                    double tmpDiameter = HubLeftInnerDiameter_hLID;
                    HubLeftInnerDiameter_hLID = HubRightInnerDiameter_hRID;
                    HubRightInnerDiameter_hRID = tmpDiameter;
                }

                // Two points, right end first: (HubLength_hL, right radius) then (0, left radius).
                this.Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(HubLength_hL, 0, HubRightInnerDiameter_hRID / 2));
                this.Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, HubLeftInnerDiameter_hLID / 2));
            }

            // Внутренний контур ступицы со ступенями (обход справа налево).
            void SetInnerMultiStepsGeometryParameters()
            {
                double leftDiameter = 0d;
                double rightDiameter = 0d;
                double totalLength = 0d;
                double currentLength = 0d;
                double stepDiameter = 0d;
                // The step count comes from the length list. Both diameter lists are indexed by
                // the same step numbers, so each needs at least as many entries.
                int stepsCount = HubInnerStepLength_hISL.Count;

                // With no steps, the contour falls back to the plain inner diameters and
                // HubLength_hL, which gives the same two points as the plain routine but without
                // its reversal swap.
                if (stepsCount == 0)
                {
                    leftDiameter = HubLeftInnerDiameter_hLID;
                    rightDiameter = HubRightInnerDiameter_hRID;
                    totalLength = HubLength_hL;
                }
                else
                {
                    // With steps, the overall length is the sum of the step lengths, not
                    // HubLength_hL. The right end uses the last step's right diameter and the left
                    // end the first step's left diameter.
                    leftDiameter = HubInnerStepLeftDiameter_hISLD.FirstOrDefault();
                    rightDiameter = HubInnerStepRightDiameter_hISRD.LastOrDefault();
                    totalLength = HubInnerStepLength_hISL.Sum();
                }

                currentLength = totalLength;

                // The walk starts at the far right end (X = total length) and subtracts step
                // lengths on the way left.
                this.Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(totalLength, 0, rightDiameter / 2));
                // Each boundary between step i-1 and step i adds two points at the same X: step
                // i's left diameter, then step i-1's right diameter, which forms a radial
                // shoulder. For example, lengths [10, 20], left diameters [30, 40] and right
                // diameters [35, 45] give (30, 22.5), (10, 20), (10, 17.5), (0, 15). In general n
                // steps give 2n points.
                for (int i = stepsCount - 1; i >= 1; i--)
                {
                    currentLength -= HubInnerStepLength_hISL[i];
                    stepDiameter = HubInnerStepLeftDiameter_hISLD[i];
                    this.Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(currentLength, 0, stepDiameter / 2));
                    stepDiameter = HubInnerStepRightDiameter_hISRD[i - 1];
                    this.Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(currentLength, 0, stepDiameter / 2));
                }
                // The last point always sits at X = 0, which SetLeftSide reads as the inner left
                // corner.
                this.Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, leftDiameter / 2));
            }

            // Внешний контур ступицы без ступеней.
            void SetOuterGeometryParameters(bool hasInnerSteps)
            {
                // Delegates entirely to the stepped outer routine. That routine returns the same
                // two-point line when the outer step lists are empty.
                if (hasInnerSteps)
                {
                    SetOuterMultiStepsGeometryParameters();
                    return;
                }

                // A straight outer line at radius hOD/2 from X = 0 to HubLength_hL.
                this.Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, HubOuterDiameter_hOD / 2));
                this.Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(HubLength_hL, 0, HubOuterDiameter_hOD / 2));
            }

            // Внешний контур ступицы со ступенями (обход слева направо).
            void SetOuterMultiStepsGeometryParameters()
            {
                double leftDiameter = 0d;
                double rightDiameter = 0d;
                double totalLength = 0d;
                double currentLength = 0d;
                double stepDiameter = 0d;
                // Mirrors the inner routine. The count comes from the length list, and both outer
                // diameter lists must have at least that many entries.
                int stepsCount = HubOuterStepLength_hOSL.Count;

                if (stepsCount == 0)
                {
                    leftDiameter = HubOuterDiameter_hOD;
                    rightDiameter = HubOuterDiameter_hOD;
                    totalLength = HubLength_hL;
                }
                else
                {
                    // The left end takes the first step's left diameter, the right end the last
                    // step's right diameter, and the length is the sum of the step lengths.
                    leftDiameter = HubOuterStepLeftDiameter_hOSLD.FirstOrDefault();
                    rightDiameter = HubOuterStepRightDiameter_hOSRD.LastOrDefault();
                    totalLength = HubOuterStepLength_hOSL.Sum();
                }

                currentLength = 0d;

                this.Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, leftDiameter / 2));
                // After each step i, two points are added at the running length: step i's right
                // diameter, then step i+1's left diameter. For example, lengths [10, 20], left
                // diameters [50, 60] and right diameters [55, 65] give (0, 25), (10, 27.5), (10,
                // 30), (30, 32.5).
                for (int i = 0; i < stepsCount - 1; i++)
                {
                    currentLength += HubOuterStepLength_hOSL[i];
                    stepDiameter = HubOuterStepRightDiameter_hOSRD[i];
                    this.Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(currentLength, 0, stepDiameter / 2));
                    stepDiameter = HubOuterStepLeftDiameter_hOSLD[i + 1];
                    this.Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(currentLength, 0, stepDiameter / 2));
                }
                // The final point at the total length is what SetRightSide reads as the outer
                // right corner.
                this.Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(totalLength, 0, rightDiameter / 2));
            }

            // Левый торец ступицы.
            void SetLeftSide()
            {
                // The left face lies at X = 0. The outer contour's first point is its left end,
                // and the inner contour's last point is its left end because that contour runs
                // right to left.
                double outerLeftZ = this.Parameters.RotationEntitySections.ElementAt(0).Section.FirstOrDefault().Z;
                double innerLeftZ = this.Parameters.RotationEntitySections.ElementAt(4).Section.LastOrDefault().Z;

                // Sections 5 and 7 each hold two identical points, at the inner and outer left
                // corners, and section 6 spans the face from the inner radius to the outer radius.
                // This carries the loop from the end of the inner contour back to the start of the
                // outer contour.
                this.Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, innerLeftZ));
                this.Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, innerLeftZ));

                this.Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, innerLeftZ));
                this.Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, outerLeftZ));

                this.Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, outerLeftZ));
                this.Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, outerLeftZ));
            }

            // Правый торец ступицы.
            void SetRightSide()
            {
                // The outer contour's last point is its right end, and the inner contour's first
                // point is its right end.
                double outerRightZ = this.Parameters.RotationEntitySections.ElementAt(0).Section.LastOrDefault().Z;
                double innerRightZ = this.Parameters.RotationEntitySections.ElementAt(4).Section.FirstOrDefault().Z;
                // The X of the whole right face comes from the inner contour's first point, that
                // is, its total length. The X of the outer contour's last point is not used.
                double rightX = this.Parameters.RotationEntitySections.ElementAt(4).Section.FirstOrDefault().X;

                // Sections 1 and 3 hold repeated single points at the outer and inner right
                // corners, and section 2 runs from the outer radius down to the inner radius.
                // Together they link the end of section 0 to the start of section 4.
                this.Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(rightX, 0, outerRightZ));
                this.Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(rightX, 0, outerRightZ));

                this.Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(rightX, 0, outerRightZ));
                this.Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(rightX, 0, innerRightZ));

                this.Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(rightX, 0, innerRightZ));
                this.Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(rightX, 0, innerRightZ));
            }
        }

        /// <summary>
        /// Метод, возвращающий зеркальную грань ступени для развёрнутой ступицы.
        /// </summary>
        /// <param name="corner">Грань ступени.</param>
        public int ReverseCorner(int corner)
        {
            // On a hub that is not reversed, every corner value passes through unchanged.
            if (!IsHubReversed)
            {
                return corner;
            }

            // On a reversed hub, left and right swap while up and down stay the same. For example,
            // LeftDown maps to RightDown. Any value outside these four cases is returned as is.
            switch (corner)
            {
                case (int)WheelFacetsCorners.LeftUp:
                    return (int)WheelFacetsCorners.RightUp;
                case (int)WheelFacetsCorners.RightUp:
                    return (int)WheelFacetsCorners.LeftUp;
                case (int)WheelFacetsCorners.LeftDown:
                    return (int)WheelFacetsCorners.RightDown;
                case (int)WheelFacetsCorners.RightDown:
                    return (int)WheelFacetsCorners.LeftDown;
                default:
                    return corner;
            }
        }

        #endregion РАСЧЕТ ПАРАМЕТРОВ КАРКАСА ОБОДА

        #region РАСЧЕТ ВСТАВКИ ЭЛЕМЕНТОВ РЕБРОВ ОБОДА

        /// <summary>
        /// Метод, который вставляет на место указанной грани фаску или скругление.
        /// </summary>
        /// <param name="side"></param>
        /// <param name="wheelFacetEdge"></param>
        /// <param name="typeModelData"></param>
        private bool AddMiddleFacet(int side, WheelFacetEdge wheelFacetEdge, WheelTypeModelData typeModelData)
        {
            // EntityIndex selects which entry of typeModelData.HubModelDatas supplies the number
            // of points contributed by disks or spokes.
            int entityIndex = wheelFacetEdge.StepAddress.EntityIndex;
            int currentPointIndex = 0;
            // For a side that is neither an inner nor an outer step, the start index stays 0.
            if (side == (int)EntityType.Hub_Inner_Step)
            {
                // Получение начального индекса создаваемой грани
                currentPointIndex = this.InnerStepsFacets.GetStartPointIndex(wheelFacetEdge.StepAddress,
                                                                             wheelFacetEdge.FacetEdgeSide);
            }
            if (side == (int)EntityType.Hub_Outer_Step)
            {
                // Получение начального индекса создаваемой грани
                currentPointIndex = this.OuterStepsFacets.GetStartPointIndex(wheelFacetEdge.StepAddress,
                                                                             wheelFacetEdge.FacetEdgeSide);

                // Смещение индекса для соответствия ребру с врезаемым контуром
                currentPointIndex += this.OuterStepsFacets.AddConnectedElementsPoints(wheelFacetEdge.StepAddress, wheelFacetEdge.FacetEdgeSide,
                                                                              typeModelData.HubModelDatas[entityIndex].NumberOfPointsFromDisksOrSpokes);
            }

            // The facet values are read only after the optional recompute below, so the chamfer
            // always uses the current values.
            if (wheelFacetEdge.EdgeType == FacetEdgeType.Chamfered)
            {
                // Length-and-angle parameters recompute both chamfer values before use, so any values set
                // earlier by hand are replaced.
                if (wheelFacetEdge.ParametersType == FacetParametersType.LengthAngle)
                {
                    wheelFacetEdge.SetFacet1EdgeValue();
                    wheelFacetEdge.SetFacet2EdgeValue();
                }

                // The XOR chooses the order of the values. Left and not reversed, or right and
                // reversed, passes (Facet1, Facet2). Right and not reversed, or left and reversed,
                // passes them swapped. The first value goes to the segment before the corner and
                // the second to the segment after it.
                return AddMiddleChamfer(side, currentPointIndex, (wheelFacetEdge.FacetEdgeSide == FacetEdgeSide.Left ^
                                                                 wheelFacetEdge.IsFacetReversed) ? wheelFacetEdge.Facet1EdgeValue : wheelFacetEdge.Facet2EdgeValue,
                                                                (wheelFacetEdge.FacetEdgeSide == FacetEdgeSide.Left ^
                                                                 wheelFacetEdge.IsFacetReversed) ? wheelFacetEdge.Facet2EdgeValue : wheelFacetEdge.Facet1EdgeValue);
            }

            // A rounding uses one radius for both segments around the corner.
            if (wheelFacetEdge.EdgeType == FacetEdgeType.Rounded)
            {
                return AddMiddleRounding(side, currentPointIndex, wheelFacetEdge.RadiusValue);
            }

            // Any other edge type leaves the contour untouched and still reports success.
            return true;
        }

        /// <summary>
        /// Метод, который вставляет на место указанной грани скругление.
        /// </summary>
        /// <param name="side"></param>
        /// <param name="stepAddress"></param>
        /// <param name="facetEdgeSide"></param>
        /// <param name="value"></param>
        public bool AddMiddleRounding(int side, TFlex.Gears.Plugin.Wheel.StepAddress stepAddress, FacetEdgeSide facetEdgeSide, double value)
        {
            // A zero radius is a no-op that counts as success.
            if (value == 0)
            {
                return true;
            }

            int currentPointIndex = 0;
            // Unlike AddMiddleFacet, this overload adds no offset for disk or spoke points on
            // outer steps. The index is the pack's start index as it stands.
            if (side == (int)EntityType.Hub_Inner_Step)
            {
                // Получение начального индекса создаваемой грани
                currentPointIndex = this.InnerStepsFacets.GetStartPointIndex(stepAddress, facetEdgeSide);
            }
            if (side == (int)EntityType.Hub_Outer_Step)
            {
                // Получение начального индекса создаваемой грани
                currentPointIndex = this.OuterStepsFacets.GetStartPointIndex(stepAddress, facetEdgeSide);
            }

            // The corner is the middle of three consecutive points at the start index, +1 and +2.
            // If fewer than three points exist from there, the list indexer throws. The point's Z
            // becomes the 2D Y.
            Point2D point1 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex].Z);
            if (point1 == null)
            {
                return false;
            }

            Point2D point2 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].Z);
            if (point2 == null)
            {
                return false;
            }

            Point2D point3 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 2].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 2].Z);
            if (point3 == null)
            {
                return false;
            }

            // The first segment ends at the corner and the second starts there, so both offsets
            // are taken relative to the corner point.
            LineSegment lineSegment1 = new LineSegment(point1, point2);
            LineSegment lineSegment2 = new LineSegment(point2, point3);

            // EndOffset on the first segment and StartOffset on the second give the points on
            // either side of the corner. A null from either returns false before the section is
            // changed, so a failed call leaves the contour as it was.
            Point2D tmpPoint1 = LineSegment.EndOffset(lineSegment1, value, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint1 == null)
            {
                return false;
            }

            Point2D tmpPoint2 = LineSegment.StartOffset(lineSegment2, value, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint2 == null)
            {
                return false;
            }

            // Edit order: the corner at +1 is moved to the first offset point, then a copy of the
            // original corner carrying the Rounding value is inserted at +2, then the second
            // offset point at +3. So p1, p2, p3 become p1, t1, p2 (rounded), t2, p3. Two points
            // are added, which shifts the index of every later point in the section.
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].X = tmpPoint1.X;
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].Z = tmpPoint1.Y;

            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.Insert(currentPointIndex + 2, new PipePathPoint(point2.X, 0, point2.Y));
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.ElementAt(currentPointIndex + 2).Rounding = value;

            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.Insert(currentPointIndex + 3, new PipePathPoint(tmpPoint2.X, 0, tmpPoint2.Y));

            return true;
        }

        /// <summary>
        /// Метод, который вставляет на место указанной грани фаску.
        /// </summary>
        /// <param name="side"></param>
        /// <param name="stepAddress"></param>
        /// <param name="facetEdgeSide"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        public bool AddMiddleChamfer(int side, TFlex.Gears.Plugin.Wheel.StepAddress stepAddress, FacetEdgeSide facetEdgeSide, double value1, double value2)
        {
            // If either value is zero, the whole chamfer is skipped, even when the other value is
            // nonzero.
            if (value1 == 0 || value2 == 0)
            {
                return true;
            }

            // Resolves the start index the same way as the rounding overload, with no disk or
            // spoke offset.
            int currentPointIndex = 0;
            if (side == (int)EntityType.Hub_Inner_Step)
            {
                // Получение начального индекса создаваемой грани
                currentPointIndex = this.InnerStepsFacets.GetStartPointIndex(stepAddress, facetEdgeSide);
            }
            if (side == (int)EntityType.Hub_Outer_Step)
            {
                // Получение начального индекса создаваемой грани
                currentPointIndex = this.OuterStepsFacets.GetStartPointIndex(stepAddress, facetEdgeSide);
            }

            // Reads the same three consecutive points. The middle one is the corner that the
            // chamfer replaces.
            Point2D point1 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex].Z);
            if (point1 == null)
            {
                return false;
            }

            Point2D point2 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].Z);
            if (point2 == null)
            {
                return false;
            }

            Point2D point3 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 2].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 2].Z);
            if (point3 == null)
            {
                return false;
            }

            LineSegment lineSegment1 = new LineSegment(point1, point2);
            LineSegment lineSegment2 = new LineSegment(point2, point3);

            // The first value sets the cut on the segment before the corner and the second on the
            // segment after it. Either result being null aborts the call with the section
            // unchanged.
            Point2D tmpPoint1 = LineSegment.EndOffset(lineSegment1, value1, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint1 == null)
            {
                return false;
            }

            Point2D tmpPoint2 = LineSegment.StartOffset(lineSegment2, value2, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint2 == null)
            {
                return false;
            }

            // The corner becomes the first offset point and the second offset point is inserted
            // right after it. So p1, p2, p3 become p1, t1, t2, p3: one point is added and the
            // original corner disappears.
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].X = tmpPoint1.X;
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[currentPointIndex + 1].Z = tmpPoint1.Y;

            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.Insert(currentPointIndex + 2, new PipePathPoint(tmpPoint2.X, 0, tmpPoint2.Y));

            return true;
        }

        /// <summary>
        /// Метод, который вставляет на место указанной грани скругление.
        /// </summary>
        /// <param name="startPointIndex">Индекс первой точки ребра.</param>
        /// <param name="value">Величина скругления.</param>
        /// <returns>Логическое.</returns>
        public bool AddMiddleRounding(int side, int startPointIndex, double value)
        {
            // This overload takes the start index directly. AddMiddleFacet passes an index that
            // already includes the disk or spoke offset for outer steps.
            if (value == 0)
            {
                return true;
            }

            // Three consecutive points from startPointIndex are needed. The 2D Y coordinate is
            // taken from the section point's Z, which holds the radius.
            Point2D point1 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex].Z);
            if (point1 == null)
            {
                return false;
            }

            Point2D point2 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].Z);
            if (point2 == null)
            {
                return false;
            }

            Point2D point3 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 2].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 2].Z);
            if (point3 == null)
            {
                return false;
            }

            LineSegment lineSegment1 = new LineSegment(point1, point2);
            LineSegment lineSegment2 = new LineSegment(point2, point3);

            // The same radius offsets both segments. A null result returns false before any point
            // is moved or inserted.
            Point2D tmpPoint1 = LineSegment.EndOffset(lineSegment1, value, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint1 == null)
            {
                return false;
            }

            Point2D tmpPoint2 = LineSegment.StartOffset(lineSegment2, value, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint2 == null)
            {
                return false;
            }

            // The offset's 2D Y is written back into Z, matching how the points were read.
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].X = tmpPoint1.X;
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].Z = tmpPoint1.Y;

            // Inserting at +2 before +3 keeps the order: first offset point, rounded corner copy,
            // second offset point.
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.Insert(startPointIndex + 2, new PipePathPoint(point2.X, 0, point2.Y));
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.ElementAt(startPointIndex + 2).Rounding = value;

            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.Insert(startPointIndex + 3, new PipePathPoint(tmpPoint2.X, 0, tmpPoint2.Y));

            return true;
        }

        /// <summary>
        /// Метод, который вставляет на место указанной грани фаску.
        /// </summary>
        /// <param name="startPointIndex">Индекс первой точки ребра.</param>
        /// <param name="value1">Величина фаски первой грани.</param>
        /// <param name="value2">Величина фаски второй грани.</param>
        /// <returns>Логическое.</returns>
        public bool AddMiddleChamfer(int side, int startPointIndex, double value1, double value2)
        {
            // A zero on either side skips the chamfer and reports success.
            if (value1 == 0 || value2 == 0)
            {
                return true;
            }

            // Reads three consecutive points from startPointIndex. The middle point is the corner
            // to be cut.
            Point2D point1 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex].Z);
            if (point1 == null)
            {
                return false;
            }

            Point2D point2 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].Z);
            if (point2 == null)
            {
                return false;
            }

            Point2D point3 = new Point2D(this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 2].X,
                                         this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 2].Z);
            if (point3 == null)
            {
                return false;
            }

            LineSegment lineSegment1 = new LineSegment(point1, point2);
            LineSegment lineSegment2 = new LineSegment(point2, point3);

            // The first and second values may differ, so an asymmetric chamfer cuts a different
            // distance on each segment.
            Point2D tmpPoint1 = LineSegment.EndOffset(lineSegment1, value1, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint1 == null)
            {
                return false;
            }

            Point2D tmpPoint2 = LineSegment.StartOffset(lineSegment2, value2, LineSegment.LineOffsetDirection.Inward);
            if (tmpPoint2 == null)
            {
                return false;
            }

            // The moved corner and the single inserted point leave the section one point longer,
            // so later indices shift by one.
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].X = tmpPoint1.X;
            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section[startPointIndex + 1].Z = tmpPoint1.Y;

            this.Parameters.RotationEntitySections.ElementAt(GetEntityIndex(side)).Section.Insert(startPointIndex + 2, new PipePathPoint(tmpPoint2.X, 0, tmpPoint2.Y));

            return true;
        }

        #endregion РАСЧЕТ ВСТАВКИ ЭЛЕМЕНТОВ РЕБРОВ ОБОДА
        #endregion РАСЧЕТЫ
        #region СВОЙСТВА

        /// <summary>
        /// Длина ступицы (hL).
        /// </summary>
        internal double HubLength_hL { get; set; }

        /// <summary>
        /// Левый внутренний диаметр ступицы.
        /// </summary>
        internal double HubLeftInnerDiameter_hLID { get; set; }

        /// <summary>
        /// Правый внутренний диаметр ступицы (hRID).
        /// </summary>
        internal double HubRightInnerDiameter_hRID { get; set; }

        /// <summary>
        /// Внешний диаметр ступицы (hOD).
        /// </summary>
        internal double HubOuterDiameter_hOD { get; set; }

        /// <summary>
        /// Все данные об универсальных гранях.
        /// </summary>
        public WheelFacetEdge UniversalEdge { get; set; } = null;

        /// <summary>
        /// Смещение ступицы по оси X (hOXOV).
        /// </summary>
        internal double HubOriginXOffsetValue_hOXOV { get; set; }

        /// <summary>
        /// Поворот профиля колеса вокруг оси X (hRXV).
        /// </summary>
        internal double HubRotationXValue_hRXV { get; set; }

        /// <summary>
        /// Поворот профиля колеса вокруг оси Y (hRYV).
        /// </summary>
        internal double HubRotationYValue_hRYV { get; set; }

        /// <summary>
        /// Поворот профиля колеса вокруг оси Z (hRZV).
        /// </summary>
        internal double HubRotationZValue_hRZV { get; set; }

        /// <summary>
        /// Длины пролётов для ступеней ступицы.
        /// </summary>
        public List<double> HubInnerStepLength_hISL { get; set; } = new List<double>();

        /// <summary>
        /// Левые внутренние диаметры для ступеней ступицы.
        /// </summary>
        public List<double> HubInnerStepLeftDiameter_hISLD { get; set; } = new List<double>();

        /// <summary>
        /// Правые внутренние диаметры для ступеней ступицы.
        /// </summary>
        public List<double> HubInnerStepRightDiameter_hISRD { get; set; } = new List<double>();

        /// <summary>
        /// Locates facets on inner steps. Its start indices are resolved against the inner-step
        /// contour selected by GetEntityIndex(side).
        /// </summary>
        public WheelFacetEdgesPack InnerStepsFacets { get; set; } = new WheelFacetEdgesPack();

        /// <summary>
        /// Длины пролётов для ступеней ступицы.
        /// </summary>
        public List<double> HubOuterStepLength_hOSL { get; set; } = new List<double>();

        /// <summary>
        /// Левые внешние диаметры для ступеней ступицы.
        /// </summary>
        public List<double> HubOuterStepLeftDiameter_hOSLD { get; set; } = new List<double>();

        /// <summary>
        /// Правые внешние диаметры для ступеней ступицы.
        /// </summary>
        public List<double> HubOuterStepRightDiameter_hOSRD { get; set; } = new List<double>();

        /// <summary>
        /// Locates facets on outer steps. For AddMiddleFacet it also reports how many extra points
        /// disks or spokes add before a facet, through AddConnectedElementsPoints.
        /// </summary>
        public WheelFacetEdgesPack OuterStepsFacets { get; set; } = new WheelFacetEdgesPack();

        /// <summary>
        /// Привязан ли диски\спицы к ступице.
        /// </summary>
        internal bool HasBinding { get; set; }

        /// <summary>
        /// Развёрнута ли ступица.
        /// </summary>
        internal bool IsHubReversed { get; set; } = false;

        /// <summary>
        /// ID привязки осевой линии к обоим ребрам ступицы.
        /// </summary>
        internal ulong RelatedReferenceId { get; set; } = 0;

        /// <summary>
        /// Параметр "Обновление выполнено".
        /// </summary>
        internal bool IsReferenceChanged { get; set; } = false;

        #endregion СВОЙСТВА
    }
}
