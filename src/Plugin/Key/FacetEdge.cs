/*
 * Represents one edge of a facet route as a start point, an end point and an edge type.
 */
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Without an access modifier the class is internal, so only this assembly can use it.
    /// </summary>
    class FacetEdge
    {
        internal Point3D FacetStartPoint { get; set; }
        internal Point3D FacetEndPoint { get; set; }
        internal TypeOfEdge FacetEdgeType { get; set; }

        /// <summary>
        /// This overload leaves FacetEdgeType at the enum's default value, the member whose numeric
        /// value is zero.
        /// </summary>
        public FacetEdge(Point3D facetStartPipePathPoint, Point3D facetEndPipePathPoint)
        {
            FacetStartPoint = facetStartPipePathPoint;
            FacetEndPoint = facetEndPipePathPoint;
        }

        public FacetEdge(Point3D facetStartPipePathPoint, Point3D facetEndPipePathPoint, TypeOfEdge facetEdgeType)
        {
            FacetStartPoint = facetStartPipePathPoint;
            FacetEndPoint = facetEndPipePathPoint;
            FacetEdgeType = facetEdgeType;
        }
    }
}
