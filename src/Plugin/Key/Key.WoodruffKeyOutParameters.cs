/*
 * Fills the output parameter object with sketch outlines, extrusion depths, corner radii and edge
 * routes for a 3D key body, for key form Type1 or Type2 only. The outlines come in three groups: a
 * horizontal XY rectangle split into two halves along y, an XZ square split into two halves at x =
 * 0, and a YZ side profile plus a smaller extra rectangle. Each outline is a list of PipePathPoint
 * in traversal order. The two form types differ only in the side profile's bottom height and in
 * which circular facet edges are produced. Every list is appended to, so the object passed in is
 * expected to start with empty lists.
 */
using System;
using TFlex.Gears;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Key
{
	internal partial class Key
	{
        /// <summary>
        /// Reads the instance fields for width (kAW), length (kL), height (kH) and, for Type2, a
        /// bottom offset (kWO), and writes all results into the object passed in; nothing is
        /// returned.
        /// </summary>
        private void CalculationWoodruffKeyOutParameters(KeyOutParameters KeyOutParameters)
        {
            // Any other form type gets no geometry at all; only the joint flag is cleared before
            // leaving.
            if (KeyFormType != KeyFormType.Type1 && KeyFormType != KeyFormType.Type2)
            {
                KeyOutParameters.IsTangentialKeyJoint = false;
                return;
            }

            #region Точки для построения полутел
            // Both branches of this switch build the same horizontal outlines; the split by type
            // adds nothing here.
            switch (KeyFormType)
            {
                case KeyFormType.Type1:
                    {
                        // Left half of the horizontal rectangle, covering y from 0 to -L/2 across
                        // the full width; with W = 20 and L = 40 the corners are (10,0), (10,-20),
                        // (-10,-20), (-10,0).
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, -KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, -KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0.0;

                        // Mirror half for y from 0 to +L/2; it starts where the left half ends, at
                        // (-W/2, 0), so the two halves share the y = 0 seam.
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0.0;

                        // Both horizontal halves are extruded by the full key height.
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyHeight_kH;
                    }
                    break;
                case KeyFormType.Type2:
                    {
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, -KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, -KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0.0;

                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, KeyLength_kL / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, 0, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0.0;

                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyHeight_kH;
                    }
                    break;
            }
            #endregion
            #region Точки для построения левого бокового полутела

            #region Левый сегмент
            // Left segment of a square in the XZ plane (y = 0), covering x from -W/2 to 0 and z
            // from 0 to W.
            KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
            KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, 0, 0));
            KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(-KeyAssemblyWidth_kAW / 2, 0, KeyAssemblyWidth_kAW));
            KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyAssemblyWidth_kAW));

            // Right segment, traversed from the top at z = W back down to the origin, so the two
            // segments together close a W by W square through the points (0,0,0) and (0,0,W).
            KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyAssemblyWidth_kAW));
            KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, 0, KeyAssemblyWidth_kAW));
            KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(KeyAssemblyWidth_kAW / 2, 0, 0));
            KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));

            // Radius is half the width; for W = 20 that is 10, half of the square's 20 side.
            KeyOutParameters.LeftSidePlaneRadius = KeyAssemblyWidth_kAW / 2;
            #endregion

            // The XZ square is extruded along the full key length.
            KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL;

            #endregion

            #region Точки для построения основного бокового полутела
            switch (KeyFormType)
            {
                case KeyFormType.Type1:
                    {
                        // Type1 side profile in the YZ plane (x = 0): a closed L by H rectangle
                        // whose bottom lies at z = 0, starting and ending at the origin.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, 0));
                        // Extra points split the +L/2 edge into quarters of H; with H = 8 they sit
                        // at z = 2, 4, 6 before the top corner at 8.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, KeyHeight_kH * 1.0 / 4.0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, KeyHeight_kH * 1.0 / 2.0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, KeyHeight_kH * 3.0 / 4.0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, KeyHeight_kH));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, -KeyLength_kL / 2, KeyHeight_kH));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, -KeyLength_kL / 2, 0));
                        // An extra point at y = -L/4 on the bottom edge, before the outline closes
                        // at the origin.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, -KeyLength_kL / 4, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                    }
                    break;
                case KeyFormType.Type2:
                    {
                        // Type2 profile is the same outline with its bottom raised to z = kWO; the
                        // quarter points divide only the span from kWO to H, so H = 10 and kWO = 2
                        // give z = 2, 4, 6, 8, 10.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, KeyWhitneyOffset_kWO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, KeyWhitneyOffset_kWO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, (KeyHeight_kH - KeyWhitneyOffset_kWO) * 1.0 / 4.0 + KeyWhitneyOffset_kWO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, (KeyHeight_kH - KeyWhitneyOffset_kWO) * 1.0 / 2.0 + KeyWhitneyOffset_kWO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, (KeyHeight_kH - KeyWhitneyOffset_kWO) * 3.0 / 4.0 + KeyWhitneyOffset_kWO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, KeyLength_kL / 2, KeyHeight_kH));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, -KeyLength_kL / 2, KeyHeight_kH));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, -KeyLength_kL / 2, KeyWhitneyOffset_kWO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, -KeyLength_kL / 4, KeyWhitneyOffset_kWO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, KeyWhitneyOffset_kWO));
                    }
                    break;
            }

            // The side profile is extruded by the full width.
            KeyOutParameters.VerticalPlaneExtrusionValue = KeyAssemblyWidth_kAW;

            #region Дополнительное правое полутело
            // Extra rectangle in the YZ plane spanning y from -L/4 to L/4 and z from 0 to W/2,
            // given as four separate edge lists: top, left, bottom, right.
            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(0, KeyLength_kL / 4, KeyAssemblyWidth_kAW / 2));
            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(0, -KeyLength_kL / 4, KeyAssemblyWidth_kAW / 2));
            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(0, -KeyLength_kL / 4, KeyAssemblyWidth_kAW / 2));
            // The left and right edges each carry a midpoint at z = W/4; both radii are zero.
            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(0, -KeyLength_kL / 4, KeyAssemblyWidth_kAW / 4));
            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(0, -KeyLength_kL / 4, 0.0));
            KeyOutParameters.VerticalAdditionalPlaneLeftRadius = 0.0;
            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, -KeyLength_kL / 4, 0.0));
            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, KeyLength_kL / 4, 0.0));
            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(0, KeyLength_kL / 4, 0.0));
            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(0, KeyLength_kL / 4, KeyAssemblyWidth_kAW / 4));
            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(0, KeyLength_kL / 4, KeyAssemblyWidth_kAW / 2));
            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0.0;

            switch (KeyFormType)
            {
                case KeyFormType.Type1:
                    {
                        #region Создаем ребро от боковой части
                        // Half-chord of a circle of radius W/2 centred at z = W/2, taken at height
                        // z = H: x = sqrt(W²/4 - (W/2 - H)²). With W = 20 and H = 16: 100 - 36 =
                        // 64, so x = ±8. H must lie in [0, W], otherwise Math.Sqrt gets a negative
                        // argument and returns NaN. This edge runs across the y = +L/2 end.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), KeyLength_kL / 2, KeyHeight_kH), new Point3D(-Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), KeyLength_kL / 2, KeyHeight_kH), TypeOfEdge.Circle));
                        // Same chord across the opposite end, y = -L/2.
                        KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new Point3D(Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), -KeyLength_kL / 2, KeyHeight_kH), new Point3D(-Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), -KeyLength_kL / 2, KeyHeight_kH), TypeOfEdge.Circle));
                        #endregion
                        // Type1 blend settings are copied unchanged from the instance's edge type,
                        // facet value and facet angle.
                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;
                case KeyFormType.Type2:
                    {
                        #region Создаем ребра от боковых частей
                        // Type2 edges run down one side instead, from the chord at height H to the
                        // chord at height kWO; with W = 20, H = 16 and kWO = 2 that is from x = 8
                        // at z = 16 to x = 6 at z = 2 (100 - 64 = 36). The right-side edge is the
                        // same with x negated.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), KeyLength_kL / 2, KeyHeight_kH), new Point3D(Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyWhitneyOffset_kWO, 2)), KeyLength_kL / 2, KeyWhitneyOffset_kWO), TypeOfEdge.Circle));
                        KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new Point3D(-Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), KeyLength_kL / 2, KeyHeight_kH), new Point3D(-Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyWhitneyOffset_kWO, 2)), KeyLength_kL / 2, KeyWhitneyOffset_kWO), TypeOfEdge.Circle));

                        // The lower pair repeats the upper pair at y = -L/2.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), -KeyLength_kL / 2, KeyHeight_kH), new Point3D(Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyWhitneyOffset_kWO, 2)), -KeyLength_kL / 2, KeyWhitneyOffset_kWO), TypeOfEdge.Circle));
                        KeyOutParameters.KeyFacetRouteLowerRightSide.Add(new FacetEdge(new Point3D(-Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyHeight_kH, 2)), -KeyLength_kL / 2, KeyHeight_kH), new Point3D(-Math.Sqrt(Math.Pow(KeyAssemblyWidth_kAW, 2) / 4 - Math.Pow(KeyAssemblyWidth_kAW / 2 - KeyWhitneyOffset_kWO, 2)), -KeyLength_kL / 2, KeyWhitneyOffset_kWO), TypeOfEdge.Circle));
                        #endregion
                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;
            }
            #endregion

            #endregion
            #region Завершение
            // The joint flag is cleared on this path too, just as on the early exit, so every call
            // ends with it false.
            KeyOutParameters.IsTangentialKeyJoint = false;
            #endregion
        }
    }
}
