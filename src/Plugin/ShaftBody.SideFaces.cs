using System.Linq;
using TFlex.Gears.Plugin.Key;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    partial class ShaftBody
    {
        /// <summary>
        /// The cylinder face that borders the given end face: the outer surface when outer is true,
        /// otherwise the bore. Null when no such face shares an edge with the end face.
        /// </summary>
        internal static ModelFace FindCylFaceBySideFace(ModelFace endFace, bool outer)
        {
            return GetNeighbourFaces(endFace)
                .FirstOrDefault(face => face.Surface is CylinderSurface && IsCylinderFaceInner(face) != outer);
        }

        /// <summary>
        /// The cone face that borders the given end face, outer or inner as asked; null when there
        /// is none.
        /// </summary>
        internal static ModelFace FindConeFaceBySideFace(ModelFace endFace, bool outer)
        {
            return GetNeighbourFaces(endFace)
                .FirstOrDefault(face => face.Surface is ConeSurface && IsConeFaceInner(face) != outer);
        }

        /// <summary>
        /// Kind of the surface on the asked side of the end face; a cylinder is preferred, and an
        /// end face with neither counts as a cylinder.
        /// </summary>
        internal static TypeOfConnectedSurface FindNearestSurfaceType(ModelFace endFace, bool outer)
        {
            if (FindCylFaceBySideFace(endFace, outer) == null && FindConeFaceBySideFace(endFace, outer) != null)
                return TypeOfConnectedSurface.Cone;

            return TypeOfConnectedSurface.Cylinder;
        }

        private static System.Collections.Generic.IEnumerable<ModelFace> GetNeighbourFaces(ModelFace endFace)
        {
            if (endFace == null)
                return Enumerable.Empty<ModelFace>();

            return endFace.Edges.OfType<ModelEdge>()
                .Select(edge => GetAnotherFace(edge, endFace))
                .Where(face => face != null)
                .Distinct();
        }
    }
}
