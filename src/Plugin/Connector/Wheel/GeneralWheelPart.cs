/*
 * Cuts chamfers and roundings into the corners of a closed rotation profile held in
 * Parameters.RotationEntitySections. Each corner number is the index of a section, and
 * GetEntityIndex finds its neighbours with wrap-around. AddInnerFacets and AddOuterFacets pick
 * fixed corners and pass a facet description to AddEdgeFacet, which chooses between the plain
 * chamfer, the angled chamfer and the rounding methods. Each of these reads three points: the
 * penultimate point of the previous section, the first point of the corner section and the second
 * point of the next section. It computes cut points on the two edges between them, and only then
 * rewrites the corner section and the shared end points of both neighbours in place, so the
 * sections stay joined end to start.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Sections are edited in place. Each corner method reads all its points and computes both cuts
    /// before writing anything, so an early false or return leaves the profile as it was.
    /// </summary>
    internal class GeneralWheelPart : WheelPart
    {
        /// <summary>
        /// Holds the profile sections that every corner operation edits. The corner methods index
        /// Section[0], Section[1] and Section[Count - 2] without checks, so the collection must not
        /// be empty and each section must hold at least two points.
        /// </summary>
        internal RotationEntityOutParameters Parameters { get; set; }
        internal bool MergeIntoOneEntity { get; set; }


        /// <summary>
        /// Wraps a neighbour index by one step only. With 8 sections, -1 maps to 7, 8 maps to 0 and
        /// 3 stays 3. Any negative index gives the last index, so -2 also gives 7, and any index at
        /// or past Count gives 0. This is how corner 0's predecessor and the last corner's
        /// successor close the loop.
        /// </summary>
        protected virtual int GetEntityIndex(int index)
        {
            if (index < 0)
                return Parameters.RotationEntitySections.Count - 1;
            if (index < Parameters.RotationEntitySections.Count)
                return index;
            return 0;
        }

        /// <summary>
        /// Создает фаски на внутренних гранях детали.
        /// </summary>
        /// <returns>True, если операция выполнена успешно.</returns>
        public bool AddInnerFacets(WheelTypeModelData typeModelData)
        {
            // Both calls always run, so a failure at corner 5 does not stop corner 3. The result
            // is false if either call fails.
            var success = true;
            // Both sides share one edge object and neither flips IsFacetReversed, unlike the outer
            // pair, so corners 5 and 3 get the same orientation flags.
            WheelFacetEdge leftFacet = typeModelData.UniversalConstructionEdge, rightFacet = typeModelData.UniversalConstructionEdge;
            if (!AddEdgeFacet(5, rightFacet))
                success = false;
            if (!AddEdgeFacet(3, leftFacet))
                success = false;
            return success;
        }

        /// <summary>
        /// Создает фаски на внешних гранях детали.
        /// </summary>
        /// <returns>True, если операция выполнена успешно.</returns>
        public bool AddOuterFacets(WheelTypeModelData typeModelData)
        {
            // Same pattern as the inner pair: corner 7, then corner 1. Both are attempted, and the
            // result is false if either one reports failure.
            var success = true;
            // The right edge takes the opposite reversal flag, as on the hub's outer edges, so the
            // two corners mirror each other.
            WheelFacetEdge leftFacet = typeModelData.UniversalConstructionEdge,
                rightFacet = new WheelFacetEdge(typeModelData.UniversalConstructionEdge) { IsFacetReversed = !typeModelData.UniversalConstructionEdge.IsFacetReversed };
            if (!AddEdgeFacet(7, leftFacet))
                success = false;
            if (!AddEdgeFacet(1, rightFacet))
                success = false;
            return success;
        }

        /// <summary>
        /// Applies one facet description to a corner. Edge types other than Chamfered and Rounded
        /// change nothing and count as success. isMirrored affects only the binding choice of the
        /// length-and-angle chamfer.
        /// </summary>
        public virtual bool AddEdgeFacet(int corner, WheelFacetEdge wheelFacetEdge, bool isMirrored = false)
        {
            if (wheelFacetEdge.EdgeType == FacetEdgeType.Chamfered)
            {
                // In the two-length branch below, Facet1EdgeValue becomes value1 (cut on the
                // incoming edge) and Facet2EdgeValue becomes value2 when the side is Left XOR
                // reversed. Otherwise the two values are swapped.
                if (wheelFacetEdge.ParametersType == FacetParametersType.LengthAngle)
                {
                    // The binding is ToEnd when an odd number of these are true: the side is Left,
                    // IsFacetReversed, isMirrored. == binds tighter than ^, so the side test is
                    // evaluated first. Example: Left, not reversed, mirrored gives true ^ false ^
                    // true = false, which selects ToStart.
                    TypeOfFacetAngleBinding facetAngleBinding = wheelFacetEdge.FacetEdgeSide == FacetEdgeSide.Left ^ wheelFacetEdge.IsFacetReversed ^ isMirrored
                            ? TypeOfFacetAngleBinding.ToEnd : TypeOfFacetAngleBinding.ToStart;
                    return AddChamferWithAngle(corner, wheelFacetEdge.FacetEdgeValue, wheelFacetEdge.FacetEdgeAngle, facetAngleBinding);
                }
                else
                    return AddChamfer(corner, wheelFacetEdge.FacetEdgeSide == FacetEdgeSide.Left ^ wheelFacetEdge.IsFacetReversed 
                        ? wheelFacetEdge.Facet1EdgeValue : wheelFacetEdge.Facet2EdgeValue, wheelFacetEdge.FacetEdgeSide == FacetEdgeSide.Left ^ wheelFacetEdge.IsFacetReversed 
                        ? wheelFacetEdge.Facet2EdgeValue : wheelFacetEdge.Facet1EdgeValue);
            };
            // The rounding size comes from RadiusValue. AddRounding treats zero as nothing to do.
            if (wheelFacetEdge.EdgeType == FacetEdgeType.Rounded)
                return AddRounding(corner, wheelFacetEdge.RadiusValue);
            return true;
        }

        /// <summary>
        /// Создает скругление на указанной угловой точке модели.
        /// </summary>
        /// <param name="corner">Номер угловой точки модели: 1 - верхняя правая, 2 - нижняя правая и т.д.</param>
        /// <param name="value">Радиус скругления.</param>
        /// <returns>True, если операция выполнена успешно.</returns>
        public virtual bool AddRounding(int corner, double value)
        {
            var cornerCopy = corner;
            // A zero value leaves the profile unchanged and reports success.
            if (Utilities.DoublesAreEqual(value, 0))
                return true;
            // The incoming edge runs from the previous section's penultimate point to this
            // section's first point. The outgoing edge runs from there to the next section's
            // second point. The previous section's last point and the next section's first point
            // are the shared joints rewritten below.
            Point2D previousPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1))
                .Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 2].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 2].Z);
            if (previousPoint == null)
                return false;
            Point2D cornerPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].X, Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].Z);
            if (cornerPoint == null)
                return false;
            Point2D nextPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[1].X, Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[1].Z);
            if (nextPoint == null)
                return false;
            // Both cut points are computed before any write, so a null from EndOffset or
            // StartOffset returns false with the sections untouched.
            LineSegment prevLine = new LineSegment(previousPoint, cornerPoint);
            LineSegment nextLine = new LineSegment(cornerPoint, nextPoint);
            Point2D cuttedFromPrevLinePoint = LineSegment.EndOffset(prevLine, value, LineSegment.LineOffsetDirection.Inward);
            if (cuttedFromPrevLinePoint == null)
                return false;
            Point2D cuttedFromNextLinePoint = LineSegment.StartOffset(nextLine, value, LineSegment.LineOffsetDirection.Inward);
            if (cuttedFromNextLinePoint == null)
                return false;
            // Unlike the chamfer, this appends a point. A two-point section [A, B] becomes
            // [prevCut, B, nextCut]: the old Section[1] stays where it was and carries the
            // Rounding value, while the appended point is immediately moved to the outgoing cut.
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].X = cuttedFromPrevLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].Z = cuttedFromPrevLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section.Add(new PipePathPoint(cornerPoint.X, 0, cornerPoint.Y));
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section.ElementAt(1).Rounding = value;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[2].X = cuttedFromNextLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[2].Z = cuttedFromNextLinePoint.Y;
            // The neighbours' joints move onto the same cuts. This keeps the previous section
            // ending where this one starts, and the next section starting where this one ends.
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 1].X = cuttedFromPrevLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 1].Z = cuttedFromPrevLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[0].X = cuttedFromNextLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[0].Z = cuttedFromNextLinePoint.Y;
            return true;
        }
        /// <summary>
        /// Создает фаску на указанной угловой точке модели.
        /// </summary>
        /// <param name="corner">Номер угловой точки модели: 1 - верхняя правая, 2 - нижняя правая и т.д.</param>
        /// <param name="value1">Размер фаски вдоль одной из линий, образующих угол.</param>
        /// <param name="value2">Размер фаски вдоль другой линии.</param>
        /// <returns>True, если операция выполнена успешно.</returns>
        public virtual bool AddChamfer(int corner, double value1, double value2)
        {
            var cornerCopy = corner;
            // If either size is zero, the chamfer is skipped entirely and the method reports
            // success.
            if (Utilities.DoublesAreEqual(value1, 0) || Utilities.DoublesAreEqual(value2, 0))
                return true;
            Point2D previousPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1))
                .Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 2].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 2].Z);
            if (previousPoint == null)
                return false;
            Point2D cornerPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].X, Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].Z);
            if (cornerPoint == null)
                return false;
            // nextPoint comes from the next section's Section[1], so the outgoing edge reaches
            // past this section. This section's own Section[1] is only written here, never read.
            Point2D nextPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[1].X, Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[1].Z);
            if (nextPoint == null)
                return false;
            LineSegment prevLine = new LineSegment(previousPoint, cornerPoint);
            LineSegment nextLine = new LineSegment(cornerPoint, nextPoint);
            // value1 is cut on the incoming edge and value2 on the outgoing one. If the offsets
            // measure distance from the corner along each edge, a corner at (10, 0) with previous
            // point (0, 0), next point (10, -10), value1 = 2 and value2 = 3 gives cuts at (8, 0)
            // and (10, -3).
            Point2D cuttedFromPrevLinePoint = LineSegment.EndOffset(prevLine, value1, LineSegment.LineOffsetDirection.Inward);
            if (cuttedFromPrevLinePoint == null)
                return false;
            Point2D cuttedFromNextLinePoint = LineSegment.StartOffset(nextLine, value2, LineSegment.LineOffsetDirection.Inward);
            if (cuttedFromNextLinePoint == null)
                return false;
            // The corner section keeps its point count. Its first two points become the ends of
            // the straight cut, and the neighbours' joints follow as in AddRounding.
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].X = cuttedFromPrevLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].Z = cuttedFromPrevLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[1].X = cuttedFromNextLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[1].Z = cuttedFromNextLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 1].X = cuttedFromPrevLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 1].Z = cuttedFromPrevLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[0].X = cuttedFromNextLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[0].Z = cuttedFromNextLinePoint.Y;
            return true;
        }

        /// <summary>
        /// Создает фаску на указанной угловой точке модели.
        /// </summary>
        /// <param name="corner">Номер угловой точки модели: 1 - верхняя правая, 2 - нижняя правая и т.д.</param>
        /// <param name="value1">Размер фаски вдоль одной из линий, образующих угол.</param>
        /// <param name="value2">Размер фаски вдоль другой линии.</param>
        public void AddChamfer(int corner, double value1, double value2, Circle circle)
        {
            // Without a circle this is the plain chamfer. Its bool result is dropped, because this
            // overload returns nothing.
            if (circle is null)
            {
                AddChamfer(corner, value1, value2);
                return;
            }

            // Reads the same three points as AddChamfer. Nothing is written until both cuts exist
            // and the circle test has been made.
            Point2D previousPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1))
                .Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].Z);
            if (previousPoint is null)
                return;

            Point2D cornerPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(corner).Section[0].X, Parameters.RotationEntitySections.ElementAt(corner).Section[0].Z);
            if (cornerPoint is null)
                return;

            Point2D nextPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].X, Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].Z);
            if (nextPoint is null)
                return;

            LineSegment prevLine = new LineSegment(previousPoint, cornerPoint);
            LineSegment nextLine = new LineSegment(cornerPoint, nextPoint);
            var p1 = LineSegment.GetIntersection(prevLine, circle);
            var p2 = LineSegment.GetIntersection(nextLine, circle);

            Point2D cuttedFromPrevLinePoint = LineSegment.EndOffset(prevLine, value1, LineSegment.LineOffsetDirection.Inward);
            if (cuttedFromPrevLinePoint is null)
                return;

            Point2D cuttedFromNextLinePoint = LineSegment.StartOffset(nextLine, value2, LineSegment.LineOffsetDirection.Inward);
            if (cuttedFromNextLinePoint is null)
                return;

            // Tests whether the straight chamfer, from the incoming cut to the outgoing cut, meets
            // the circle. If it does not, the method falls back to the plain chamfer at the end.
            var isect = LineSegment.GetIntersection(new LineSegment(cuttedFromPrevLinePoint, cuttedFromNextLinePoint), circle);

            if (isect != null)
            {
                // Case where the hit is nearer the previous point. That point, the previous
                // section's penultimate one, is removed, and the chamfer now starts at the hit and
                // still ends at the outgoing cut. Because the removal comes first, the later Count
                // - 1 already refers to the shortened list, so the joint written is still the last
                // point.
                if (Point2D.GetDistance(previousPoint, isect) < Point2D.GetDistance(nextPoint, isect))
                {
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.RemoveAt(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2);

                    Parameters.RotationEntitySections.ElementAt(corner).Section[0].X = isect.X;
                    Parameters.RotationEntitySections.ElementAt(corner).Section[0].Z = isect.Y;
                    Parameters.RotationEntitySections.ElementAt(corner).Section[1].X = cuttedFromNextLinePoint.X;
                    Parameters.RotationEntitySections.ElementAt(corner).Section[1].Z = cuttedFromNextLinePoint.Y;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = isect.X;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = isect.Y;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = cuttedFromNextLinePoint.X;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = cuttedFromNextLinePoint.Y;
                }
                else
                {
                    // Case where the hit is nearer the next point, or at equal distance. The next
                    // section's second point is removed, the chamfer runs from the incoming cut to
                    // the hit, and the next section now starts at the hit.
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section.RemoveAt(1);

                    Parameters.RotationEntitySections.ElementAt(corner).Section[0].X = cuttedFromPrevLinePoint.X;
                    Parameters.RotationEntitySections.ElementAt(corner).Section[0].Z = cuttedFromPrevLinePoint.Y;
                    Parameters.RotationEntitySections.ElementAt(corner).Section[1].X = isect.X;
                    Parameters.RotationEntitySections.ElementAt(corner).Section[1].Z = isect.Y;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = cuttedFromPrevLinePoint.X;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = cuttedFromPrevLinePoint.Y;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = isect.X;
                    Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = isect.Y;
                }
            }
            else
                AddChamfer(corner, value1, value2);
        }

        /// <summary>
        /// Создает фаску с указанным углом наклона в указанный угловой точке модели.
        /// </summary>
        /// <param name="corner">Номер угловой точки модели: 1 - верхняя правая, 2 - нижняя правая и т.д.</param>
        /// <param name="facetAngleBinding">Направление привязки фаски: 0 - к начальной, 1 - к конечной точке грани.</param>
        /// <returns>True, если операция выполнена успешно.</returns>
        public virtual bool AddChamferWithAngle(int corner, double value, double angle, TypeOfFacetAngleBinding facetAngleBinding = TypeOfFacetAngleBinding.ToStart)
        {
            var cornerCopy = corner;
            // A zero length or a non-positive angle is a no-op that reports success.
            if (Utilities.DoublesAreEqual(value, 0) || angle <= 0)
                return true;
            Point2D previousPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1))
                .Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 2].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 2].Z);
            if (previousPoint == null)
                return false;
            Point2D cornerPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].X, Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].Z);
            if (cornerPoint == null)
                return false;
            Point2D nextPoint = new Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[1].X, Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[1].Z);
            if (nextPoint == null)
                return false;
            LineSegment prevLine = new LineSegment(previousPoint, cornerPoint);
            LineSegment nextLine = new LineSegment(cornerPoint, nextPoint);
            // Only one of the two blocks below runs. Any other binding value leaves both cuts
            // null, and the method returns false further down.
            Point2D cuttedFromPrevLinePoint = null, cuttedFromNextLinePoint = null;
            if (facetAngleBinding == TypeOfFacetAngleBinding.ToStart)
            {
                // ToStart cuts the length on the incoming edge. l points from the corner to that
                // cut, and two chamfer lines through the cut are tried, at -l.Angle + angle and at
                // -l.Angle - angle. The first one that meets the outgoing edge gives the other
                // end, with bLeft tried first.
                cuttedFromPrevLinePoint = LineSegment.EndOffset(prevLine, value, LineSegment.LineOffsetDirection.Inward);
                if (cuttedFromPrevLinePoint == null)
                    return false;
                ConstructionLine l = new ConstructionLine(cornerPoint, cuttedFromPrevLinePoint);
                ConstructionLine bLeft = new ConstructionLine(cuttedFromPrevLinePoint, -l.Angle + angle);
                ConstructionLine bRight = new ConstructionLine(cuttedFromPrevLinePoint, -l.Angle - angle);
                var cut = LineSegment.GetIntersection(nextLine, bLeft);
                if (cut == null)
                    cut = LineSegment.GetIntersection(nextLine, bRight);
                cuttedFromNextLinePoint = cut;
            }
            if (facetAngleBinding == TypeOfFacetAngleBinding.ToEnd)
            {
                // ToEnd mirrors this: the length is cut on the outgoing edge, and the two angled
                // lines from that cut are intersected with the incoming edge.
                cuttedFromNextLinePoint = LineSegment.StartOffset(nextLine, value, LineSegment.LineOffsetDirection.Inward);
                if (cuttedFromNextLinePoint == null)
                    return false;
                ConstructionLine l = new ConstructionLine(cornerPoint, cuttedFromNextLinePoint);
                ConstructionLine bLeft = new ConstructionLine(cuttedFromNextLinePoint, -l.Angle + angle);
                ConstructionLine bRight = new ConstructionLine(cuttedFromNextLinePoint, -l.Angle - angle);
                var cut = LineSegment.GetIntersection(prevLine, bLeft);
                if (cut == null)
                    cut = LineSegment.GetIntersection(prevLine, bRight);
                cuttedFromPrevLinePoint = cut;
            }
            // If either end is missing, for example when neither angled line reaches the other
            // edge, the method stops before any write.
            if (cuttedFromPrevLinePoint == null || cuttedFromNextLinePoint == null)
                return false;
            // The writes match AddChamfer: the corner section's first two points take the two
            // ends, and the neighbours' joints move to match them.
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].X = cuttedFromPrevLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[0].Z = cuttedFromPrevLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[1].X = cuttedFromNextLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(cornerCopy).Section[1].Z = cuttedFromNextLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 1].X = cuttedFromPrevLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy - 1)).Section.Count - 1].Z = cuttedFromPrevLinePoint.Y;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[0].X = cuttedFromNextLinePoint.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(cornerCopy + 1)).Section[0].Z = cuttedFromNextLinePoint.Y;
            return true;
        }
    }
}
