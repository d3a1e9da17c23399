/*
 * Fills a caller-supplied KeyOutParameters with the geometry and flags for a tangential key. For
 * the Type1 form it appends point outlines, extrusion depths, a facet edge and blend settings, and
 * passes the object to a hidden-cylinder helper. All of these come from the key length kL,
 * assembly width kAW, height kH and slope kS. The key is centred on the origin in X and Y, with
 * its base at Z = 0. Points are added to the existing lists rather than replacing them, so a
 * second call on the same object would append a duplicate set.
 */
using System.Windows;
using System.Windows.Media.Media3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Key
{
    partial class Key
    {
        /// <summary>
        /// Fills KeyOutParameters for a tangential key. Outlines and blend settings are produced
        /// only for the Type1 form; every form still gets the neutral height, X offset and joint
        /// flag below.
        /// </summary>
        private void CalculationTangentialKeyOutParameters(KeyOutParameters KeyOutParameters)
        {
            // Any form other than Type1 skips the whole geometry block and leaves the point lists
            // and edge list as they were passed in.
            if (this.KeyFormType == KeyFormType.Type1)
            {
                #region Построения плоскости выдавливания по горизонтальной оси (под высоту Е)

                // The left outline spans X from -kL/2 to 0 across the full width and starts and
                // ends on the X = 0 seam. For example, kL = 100 and kAW = 20 give (0,-10),
                // (-50,-10), (-50,10), (0,10).
                KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(
                    new PipePathPoint(
                        0d,
                        -KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(
                    new PipePathPoint(
                        -KeyLength_kL / 2d,
                        -KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(
                    new PipePathPoint(
                        -KeyLength_kL / 2d,
                        KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(
                    new PipePathPoint(
                        0d,
                        KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0d;

                // The right outline mirrors the left one. It starts at (0, kAW/2), where the left
                // outline ended, and finishes at (0, -kAW/2), where the left outline began, so
                // together the two halves trace the full kL by kAW rectangle.
                KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(
                    new PipePathPoint(
                        0d,
                        KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(
                    new PipePathPoint(
                        KeyLength_kL / 2d,
                        KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(
                    new PipePathPoint(
                        KeyLength_kL / 2d,
                        -KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(
                    new PipePathPoint(
                        0d,
                        -KeyAssemblyWidth_kAW / 2d,
                        0d));
                KeyOutParameters.HoriziontalPlaneRightSideRadius = 0d;

                // Both horizontal halves share one extrusion depth, the full key height kH.
                KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyHeight_kH;
                #endregion

                #region Построения плоскости выдавливания по вертикальной оси (под высоту Н)

                // This profile lies in the XZ plane (Y = 0) and is traced as a closed loop that
                // starts and ends at the origin.
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                        0d,
                        0d,
                        0d));
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                        KeyLength_kL / 2d,
                        0d,
                        0d));
                // The right end face at X = kL/2 is split into four equal rises of kH/4. With kH =
                // 20 the points are at Z = 5, 10, 15 and 20.
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                        KeyLength_kL / 2d,
                        0d,
                        KeyHeight_kH * 0.25));
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                       KeyLength_kL / 2d,
                       0d,
                       KeyHeight_kH * 0.5));
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                       KeyLength_kL / 2d,
                       0d,
                       KeyHeight_kH * 0.75));
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                       KeyLength_kL / 2d,
                       0d,
                       KeyHeight_kH));
                // The top edge slopes down from the right end to the left end by kL/kS. For
                // example, kL = 100, kH = 20 and kS = 100 give a drop from (50, 20) to (-50, 19).
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                       -KeyLength_kL / 2d,
                       0d,
                       KeyHeight_kH - (KeyLength_kL / KeySlope_kS)));
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                       -KeyLength_kL / 2d,
                       0d,
                       0d));
                // Returning along the base through X = -kL/4 and then to the origin repeats the
                // first point, which closes the profile.
                KeyOutParameters.VerticalPlanePoints.Add(
                   new PipePathPoint(
                       -KeyLength_kL / 4d,
                       0d,
                       0d));
                KeyOutParameters.VerticalPlanePoints.Add(
                    new PipePathPoint(
                        0d,
                        0d,
                        0d));
                // The XZ profile is extruded through the whole assembly width kAW.
                KeyOutParameters.VerticalPlaneExtrusionValue = KeyAssemblyWidth_kAW;
                #endregion

                #region Построение плоскости выдавливания по Y0Z на левой стороне

                // This outline lies in the YZ plane at X = 0 and covers Y from -kAW/2 to 0 over
                // the full height kH. It starts and ends at Y = 0 on the centre line.
                KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(
                        new PipePathPoint(
                            0d,
                            0d,
                            0d));
                KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(
                        new PipePathPoint(
                            0d,
                            -KeyAssemblyWidth_kAW / 2d,
                            0d));
                KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(
                        new PipePathPoint(
                            0d,
                            -KeyAssemblyWidth_kAW / 2d,
                            KeyHeight_kH));
                KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(
                        new PipePathPoint(
                            0d,
                            0d,
                            KeyHeight_kH));

                // This outline is the +Y counterpart. It begins at (0, 0, kH), where the previous
                // outline ended, and ends at the origin, where that outline began, so the pair
                // forms one kAW by kH rectangle split at Y = 0.
                KeyOutParameters.LeftSidePlaneRightSidePoints.Add(
                    new PipePathPoint(
                            0d,
                            0d,
                            KeyHeight_kH));
                KeyOutParameters.LeftSidePlaneRightSidePoints.Add(
                    new PipePathPoint(
                            0d,
                            KeyAssemblyWidth_kAW / 2d,
                            KeyHeight_kH));
                KeyOutParameters.LeftSidePlaneRightSidePoints.Add(
                    new PipePathPoint(
                            0d,
                            KeyAssemblyWidth_kAW / 2d,
                            0d));
                KeyOutParameters.LeftSidePlaneRightSidePoints.Add(
                    new PipePathPoint(
                            0d,
                            0d,
                            0d));

                KeyOutParameters.LeftSidePlaneRadius = 0d;
                // The forward and reverse extrusion values are both 2·kL, far more than the key's
                // half-length kL/2 on either side of X = 0. With kL = 100 each value is 200.
                KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL * 2;
                KeyOutParameters.LeftSidePlaneReverseExtrusionValue = KeyLength_kL * 2;
                #endregion

                #region Вырезы для скругления
                // The helper receives the same KeyOutParameters instance after the outlines are
                // filled, so anything it writes is stored next to them.
                SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);
                #endregion

                #region Добавление условной грани

                // The conventional facet edge runs the full length along the bottom (Z = 0). The
                // Left modification puts it on the -Y side; any other modification puts it on
                // the +Y side.
                if (this.KeyModification == KeyModification.Left)
                {
                    // With kL = 100 and kAW = 20, this edge runs from (-50, -10, 0) to (50, -10,
                    // 0). The other branch uses Y = +10 instead.
                    KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(
                        new FacetEdge(
                            new TFlex.Model.Model3D.Geometry.Point3D(
                            -KeyLength_kL / 2d,
                            -KeyAssemblyWidth_kAW / 2d,
                            0d),
                            new TFlex.Model.Model3D.Geometry.Point3D(
                            KeyLength_kL / 2d,
                            -KeyAssemblyWidth_kAW / 2d,
                            0d),
                            TypeOfEdge.Line));
                }
                else
                {
                    KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(
                        new FacetEdge(
                            new TFlex.Model.Model3D.Geometry.Point3D(
                            -KeyLength_kL / 2d,
                            KeyAssemblyWidth_kAW / 2d,
                            0d),
                            new TFlex.Model.Model3D.Geometry.Point3D(
                            KeyLength_kL / 2d,
                            KeyAssemblyWidth_kAW / 2d,
                            0d),
                            TypeOfEdge.Line));
                }

                // The blend settings are copied straight from the key's edge settings.
                // KeyFacetValue goes to the first parameter and KeyFacetAngle to the second. They
                // are written only for Type1.
                KeyOutParameters.EdgeBlendType = KeyEdgeType;
                KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;

                #endregion
            }

            // The neutral height is set for every form and is half of TangentialKeyAssemblyHeight.
            // For example, an assembly height of 30 gives 15.
            KeyOutParameters.TangentialKeyNeutralHeight = TangentialKeyAssemblyHeight / 2d;
            
            // The X offset is copied through unchanged and, like the neutral height, is set
            // regardless of form.
            KeyOutParameters.TangentialKeyXOffset = TangentialKeyXOffset;

            #region Тип создания тангенциальной шпонки

            // Only a standard key is built as a joint. A custom key is made as a
            // standalone part.
            if (this.KeyCreationType == KeyCreationType.Standard)
                KeyOutParameters.IsTangentialKeyJoint = true;
            else
                KeyOutParameters.IsTangentialKeyJoint = false;

            #endregion

        }
    }
}
