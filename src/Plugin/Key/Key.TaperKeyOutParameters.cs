/*
 * Fills a KeyOutParameters object with the sketch points, section radii, extrusion depths and
 * chamfer edge routes that describe one taper key, in the form chosen by KeyFormType and sized
 * from the key's dimension fields. Each form builds the same kinds of pieces: a plan outline split
 * at x = 0 into two halves, a side profile in the plane y = 0 whose top falls by 1 in KeySlope_kS,
 * two half cross-sections at x = 0, and chains of FacetEdge segments along the edges to be
 * blended. Types 1 to 4 hand the hidden construction to
 * SetHiddenCylinderForVerticalAdditionalPlane. Types 5 and 6 instead lift the key by Elevation on
 * a rounded foot and write the additional vertical plane points themselves. Points are only
 * appended, so the result relies on the lists in KeyOutParameters being empty on entry, and the
 * method ends by clearing IsTangentialKeyJoint.
 */
using System;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using System.Windows;
using System.Windows.Controls;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Key;
using System.Windows.Forms;
using TFlex.Gears;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class Key
    {
        /// <summary>
        /// Calculation taper key parameters
        /// </summary>
        private void CalculationTaperKeyOutParameters(KeyOutParameters KeyOutParameters)
        {
            // Holds the smaller of KeyAssemblyWidth_kAW and KeyHeight_kH. Only the Type5 and Type6
            // cases read it, and there half of it is the top of the additional vertical plane.
            // Example: AW 10 and H 8 give 8, so that top sits at z = 4. The initial 0 is never
            // used, because one branch below always overwrites it.
            Double SmallestValue = 0;
            // On a tie the else branch takes KeyHeight_kH, which is the same number, so equal
            // width and height give the same result either way.
            if (KeyAssemblyWidth_kAW < KeyHeight_kH)
            {
                SmallestValue = KeyAssemblyWidth_kAW;
            }
            else
            {
                SmallestValue = KeyHeight_kH;
            }
            // Coordinates put x along the key length centred on x = 0, y across the width with the
            // side faces at ±AW/2, and z upward from the base at z = 0. Below, L is KeyLength_kL,
            // AW is KeyAssemblyWidth_kAW, H is KeyHeight_kH, HH is KeyHeadHeight_kHH, NW is
            // KeyNominalWidth_kNW and S is KeySlope_kS. A KeyFormType value with no case leaves
            // every list untouched. Casting L, HH and S to double keeps each halving and division
            // in floating point.
            switch (KeyFormType)
            {
                // Type1 carries a head. The plan runs from x = -L/2 to L/2 + NW, and the head
                // between x = L/2 and L/2 + NW rises to HH with a bevelled front. The body top
                // between x = -L/2 and L/2 falls along the slope. Both plan radii are 0, so every
                // plan corner stays sharp.
                case KeyFormType.Type1:
                    {
                        // The left half walks (0,-AW/2), (-L/2,-AW/2), (-L/2,AW/2), (0,AW/2). The
                        // right half starts at (0,AW/2), where this one ends, and comes back to
                        // (0,-AW/2), so the two halves together trace one closed rectangle split
                        // at x = 0.
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));  // добавление точек первого сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(- ((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(- ((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0; // задание радиуса сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));                      // добавление точек второго сечения горизонтальной плоскости
                        // The right half reaches past L/2 by NW, the span the head occupies in the
                        // side profile; with L 100 and NW 10 it ends at x = 60.
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, 0));
                        // The right half ends at (0,-AW/2), the left half's first point, which
                        // closes the plan.
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0; // задание радиуса сечения
                        // Extruding the plan to HH rather than H gives it the height of the
                        // tallest point in the side profile, the head top.
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = (double)KeyHeadHeight_kHH; // задание высоты выступа ключа                       
                        // The side profile is a closed polyline that starts and ends at the
                        // origin. It runs along the base to the head front, up the front to H,
                        // along the bevel to the head top, back over the head to x = L/2, down to
                        // the slope, along the slope to x = -L/2, down to the base, and home
                        // through (-L/4, 0, 0).
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));   // добавление точек вертикального сечения
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, 0, KeyHeight_kH));
                        // The bevel's upper corner sits back from the head front by (HH - H) times
                        // the tangent of KeyHeadFacetAngle, which passes through
                        // Utilities.ToRadians before Math.Tan. Example: L 100, NW 10, HH 12, H 8
                        // and an angle whose tangent is 1 give 60 - 4 × 1 = 56. An angle of 0 puts
                        // the corner straight above the front edge.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), 0, KeyHeadHeight_kHH));                          
                        // Back along the head top to x = L/2, where the head's rear face drops to
                        // the sloped body top.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL / 2), 0, KeyHeadHeight_kHH));
                        // At x = L/2 the slope stands H/S above H, and at x = -L/2 it stands (L -
                        // H)/S below H. The two offsets add up to L/S, a fall of 1 in S over the
                        // length L. Example: L 100, H 8 and S 100 give 8.08 at the head and 7.08
                        // at the rear end.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL / 2), 0, KeyHeight_kH + ((double)KeyHeight_kH/ ((double)KeySlope_kS))));
                        // The division is done in double, so an S of 0 gives infinite or NaN
                        // heights here instead of throwing.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 , 0, KeyHeight_kH - (((double)KeyLength_kL - KeyHeight_kH) / ((double)KeySlope_kS))));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, 0));
                        // The return to the start runs along the base through x = -L/4. The
                        // closing base edge is therefore split into collinear pieces at x = -L/4
                        // and x = 0, without changing the outline's shape.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 4, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                        // The side profile's extrusion depth equals the full width AW, the same
                        // span the plan outline covers across y.
                        KeyOutParameters.VerticalPlaneExtrusionValue = (double)KeyAssemblyWidth_kAW; // задание глубины выдавливаний

                        // добавление точек первого сечения левой боковой вертикальной плоскости                    
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));                     
                        // At x = 0 the cross-section is split at y = 0. This half runs from the
                        // axis out to y = -AW/2, up the side face to HH and back to the axis. The
                        // next half starts at that end point and mirrors it on the +y side, so the
                        // two close one rectangle AW wide and HH tall.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyHeadHeight_kHH));

                        // добавление точек второго сечения левой боковой вертикальной плоскости
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyHeadHeight_kHH));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));                
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.LeftSidePlaneRadius = 0; // задание радиуса сечения левой боковой вертикальной плоскости                    
                        // Forward extrusion is twice the length and reverse extrusion is one
                        // length; with L 100 that is 200 and 100. The headless forms Type2 to
                        // Type4 use L for both.
                        KeyOutParameters.LeftSidePlaneExtrusionValue = (double)KeyLength_kL * 2; // задание длины выдавливаний                      
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = (double)KeyLength_kL; //задание величины обратного выдавливания   

                        // скрытые построения для определения полностью входит ли ось даного вала в пределы выдавливания шпонки для дальнейшего вычитания
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);
                       
                        // скос по краям

                        //верхнее ребро

                        if (StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            //передняя часть выступа клина
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)) , -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH), TypeOfEdge.Line));
                            // Together with the edge just before it, these form a chain on the -y
                            // face: across the head top from x = L/2 to the bevel corner, down the
                            // bevel to the front at H, then down the front to the base. The whole
                            // chain is skipped for GOSTR50536 and ISO2492, which leaves only the
                            // base edge below.
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), TypeOfEdge.Line));
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));                            
                        }
                        // Added for every standard: the base edge on the -y face, from the head
                        // front at x = L/2 + NW back to x = -L/2. Each edge starts where the
                        // previous one ends, so when the head edges are present the route is one
                        // continuous chain.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, 0), new TFlex.Model.Model3D.Geometry.Point3D(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));

                        // The +y face uses the same standard test, so both faces get matching
                        // routes.
                        if(StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH), TypeOfEdge.Line));
                            KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), TypeOfEdge.Line));

                            KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), new Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));
                        }              
                        // The base edge mirrored at y = +AW/2, again added for every standard.
                        KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, 0), new Point3D(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));

                        //нижнее ребро
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + ((double)KeyHeight_kH / (double)KeySlope_kS)), new Point3D(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (((double)KeyLength_kL - KeyHeight_kH) / (double)KeySlope_kS)), TypeOfEdge.Line));
                        // Each face, the -y one just above and the +y one here, gets one straight
                        // edge along the sloped top. It runs from the high end at x = L/2 to the
                        // low end at x = -L/2, using the same heights as the side profile, so each
                        // edge lies on the profile's slope.
                        KeyOutParameters.KeyFacetRouteLowerRightSide.Add(new FacetEdge(new Point3D(((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + ((double)KeyHeight_kH / (double)KeySlope_kS)), new Point3D(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (((double)KeyLength_kL - KeyHeight_kH) / (double)KeySlope_kS)), TypeOfEdge.Line));

                        // Every form copies these three blend settings unchanged from KeyEdgeType,
                        // KeyFacetValue and KeyFacetAngle; only the points and routes differ
                        // between the cases.
                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;

                // Type2 has no head and both ends rounded. The plan spans x = -L/2 to L/2, both
                // plan halves take radius AW/2, and the top falls from H at x = L/2 to H - L/S at
                // x = -L/2.
                case KeyFormType.Type2:
                    {
                        // The plan halves match Type1's, except that the right half stops at x =
                        // L/2; only the radii make the ends round.
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));  // добавление точек первого сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        // A radius of AW/2 on a half whose end is AW wide lets the two corners at
                        // that end meet in one semicircle; with AW 10 the radius is 5. The base
                        // facet route below puts Circle edges at x = ±(L/2 - AW/2), where that
                        // rounding begins.
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = (double)KeyAssemblyWidth_kAW / 2; // задание радиуса сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));                      // добавление точек второго сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = (double)KeyAssemblyWidth_kAW / 2; // задание радиуса сечения
                        // Without a head the plan needs only the key height H.
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = (double)KeyHeight_kH; // задание высоты выступа ключа                       
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));   // добавление точек вертикального сечения
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, 0));
                        // The front end face at x = L/2 is split into four steps at quarter
                        // heights. The points are collinear, so the face remains one straight
                        // edge. Example: H 8 gives points at 2, 4, 6 and 8.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.25));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.5));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.75));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH));
                        // The slope runs straight from H at the front to H - L/S at the rear; with
                        // H 8, L 100 and S 100 the rear end stands at 7.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS)));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, 0));

                        // As in Type1, the base returns home through x = -L/4, which closes the
                        // profile at the origin.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 4, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.VerticalPlaneExtrusionValue = (double)KeyAssemblyWidth_kAW; // задание глубины выдавливаний

                        // добавление точек первого сечения левой боковой вертикальной плоскости                    
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        // The cross-section halves reach only H here, not HH.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyHeight_kH));

                        // добавление точек второго сечения левой боковой вертикальной плоскости
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyHeight_kH));
                        // The +y half mirrors the -y half and ends at the origin, the first point
                        // of the -y half.
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.LeftSidePlaneRadius = 0; // задание радиуса сечения левой боковой вертикальной плоскости                    
                        // One L forward and one L reverse, where the head forms use 2L forward.
                        KeyOutParameters.LeftSidePlaneExtrusionValue = (double)KeyLength_kL; // задание длины выдавливаний  
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = (double)KeyLength_kL; //задание величины обратного выдавливания 

                        // скрытые построения для определения полностью входит ли ось даного вала в пределы выдавливания шпонки для дальнейшего вычитания
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);

                        // скос по краям

                        //верхнее ребро
                        //передняя часть
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(-(double)KeyLength_kL / 2 + ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS) + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), new Point3D((double)KeyLength_kL / 2 - ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), TypeOfEdge.Line));
                        // The rounded front end crosses the tilted top face, and a plan semicircle
                        // cut by an inclined plane is an elliptical arc, which matches the Ellipse
                        // edge type. The edge goes from the -y face to the +y face, with both ends
                        // at z = H - AW/(2S).
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 - ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), new TFlex.Model.Model3D.Geometry.Point3D(((double)KeyLength_kL / 2 - ((double)KeyAssemblyWidth_kAW) / 2), (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), TypeOfEdge.Ellipse));
                        // Back along the +y face from x = L/2 - AW/2, down the slope to x = -L/2 +
                        // AW/2, ending at the same heights as the first edge.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(((double)KeyLength_kL / 2 - ((double)KeyAssemblyWidth_kAW) / 2), (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW) / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), TypeOfEdge.Line));
                        // The rear Ellipse edge ends at the first edge's start point, which closes
                        // the loop around the top face. This form has no standard test, so the
                        // loop is always complete.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW) / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), TypeOfEdge.Ellipse));

                        //нижнее ребро
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, 0), new Point3D((double)KeyLength_kL / 2 - ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));
                        // The base route repeats the loop at z = 0. The face there is flat, so its
                        // rounded ends are Circle edges instead of Ellipse edges.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(((double)KeyLength_kL) / 2 - ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, 0), new Point3D(((double)KeyLength_kL) / 2 - ((double)KeyAssemblyWidth_kAW) / 2, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Circle));
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(((double)KeyLength_kL) / 2 - ((double)KeyAssemblyWidth_kAW) / 2, (KeyAssemblyWidth_kAW) / 2, 0), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW) / 2, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));
                        // The rear Circle edge returns to the base route's start at (-L/2 + AW/2,
                        // -AW/2, 0).
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW) / 2, (KeyAssemblyWidth_kAW) / 2, 0), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW) / 2, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Circle));

                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;

                // Type3 keeps the Type2 side profile and heights but has square ends. Both plan
                // radii are 0, so the plan is a plain L by AW rectangle and the routes reach the
                // full ends at x = ±L/2.
                case KeyFormType.Type3:
                    {
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));  // добавление точек первого сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0; // задание радиуса сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));                      // добавление точек второго сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        // Zero radius on the front half too, so both ends are square.
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0; // задание радиуса сечения
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = (double)KeyHeight_kH; // задание высоты выступа ключа                       
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));   // добавление точек вертикального сечения
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.25));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.5));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.75));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS)));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, 0));

                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 4, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.VerticalPlaneExtrusionValue = (double)KeyAssemblyWidth_kAW; // задание глубины выдавливаний

                        // добавление точек первого сечения левой боковой вертикальной плоскости                    
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyHeight_kH));

                        // добавление точек второго сечения левой боковой вертикальной плоскости
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.LeftSidePlaneRadius = 0; // задание радиуса сечения левой боковой вертикальной плоскости                    
                        KeyOutParameters.LeftSidePlaneExtrusionValue = (double)KeyLength_kL; // задание длины выдавливаний  
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = (double)KeyLength_kL; //задание величины обратного выдавливания 

                        // скрытые построения для определения полностью входит ли ось даного вала в пределы выдавливания шпонки для дальнейшего вычитания
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);

                        // скос по краям

                        //верхнее ребро
                        //передняя часть
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(-(double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS), new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), TypeOfEdge.Line));
                        // The end edges across the key at x = L/2 and x = -L/2 are added only for
                        // standards other than GOSTR50536 and ISO2492. For those two standards the
                        // route keeps just the two long edges on opposite faces and no longer
                        // forms one closed loop.
                        if(StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            // The front cross edge at full height H, from the -y face to the +y
                            // face, linking the two long edges.
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), TypeOfEdge.Line));

                        }
                        // Back along the +y face, from the high front end to the low rear end at H
                        // - L/S.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), new Point3D(-(double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS), TypeOfEdge.Line));
                        if(StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            // The rear cross edge at the low end, returning to the first edge's
                            // start and closing the loop.
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(-(double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS), new Point3D(-(double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS), TypeOfEdge.Line));

                        }

                        //нижнее ребро
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(-(double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, 0), new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));
                        // The base route follows the same rectangle at z = 0, and its two end
                        // edges are dropped under the same standard test.
                        if (StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, 0), new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));

                        }
                        // The long base edge on the +y face, added for every standard.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, 0), new Point3D(-(double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));
                        if (StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(-(double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, 0), new Point3D(-(double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));

                        }
                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;

                // Type4 is rounded at the rear and square at the front: only the x < 0 plan half
                // gets radius AW/2. Its routes therefore pair a straight cross edge at x = L/2
                // with an Ellipse or Circle arc at x = -L/2 + AW/2. The cross edge is still
                // subject to the standard test, while the arc is added for every standard.
                case KeyFormType.Type4:
                    {
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));  // добавление точек первого сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = (double)KeyAssemblyWidth_kAW / 2; // задание радиуса сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));                      // добавление точек второго сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        // The square front half matches the straight cross edges at x = L/2 in the
                        // routes below.
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0; // задание радиуса сечения
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = (double)KeyHeight_kH; // задание высоты выступа ключа                       
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));   // добавление точек вертикального сечения
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.25));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.5));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.75));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS)));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, 0));

                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 4, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.VerticalPlaneExtrusionValue = (double)KeyAssemblyWidth_kAW; // задание глубины выдавливаний

                        // добавление точек первого сечения левой боковой вертикальной плоскости                    
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyHeight_kH));

                        // добавление точек второго сечения левой боковой вертикальной плоскости
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.LeftSidePlaneRadius = 0; // задание радиуса сечения левой боковой вертикальной плоскости                    
                        // One L each way, as in Type2 and Type3.
                        KeyOutParameters.LeftSidePlaneExtrusionValue = (double)KeyLength_kL; // задание длины выдавливаний  
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = (double)KeyLength_kL; //задание величины обратного выдавливания 

                        // скрытые построения для определения полностью входит ли ось даного вала в пределы выдавливания шпонки для дальнейшего вычитания
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);

                        // скос по краям

                        //верхнее ребро
                        //передняя часть
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(-(double)KeyLength_kL / 2 + ((double)KeyAssemblyWidth_kAW / 2), -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS) + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), TypeOfEdge.Line));
                        // The long edge above starts where the rear rounding begins, at x = -L/2 +
                        // AW/2, and climbs to the square front at full height H. With L 100, AW
                        // 10, H 8 and S 100 its start is x = -45, z = 7.05. The front cross edge
                        // in this block is dropped for GOSTR50536 and ISO2492.
                        if (StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), TypeOfEdge.Line));

                        }
                        // Back along the +y face to the start of the rear rounding.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW / 2), (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS) + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), TypeOfEdge.Line));
                        // The rear Ellipse arc has no standard test. For GOSTR50536 and ISO2492
                        // the route is therefore open only at the front, between the two long
                        // edges.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW / 2), (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS) + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW / 2), -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH - (double)KeyLength_kL / (double)KeySlope_kS + (((double)KeyAssemblyWidth_kAW) / 2 * (double)KeyLength_kL / ((double)KeySlope_kS * (double)KeyLength_kL))), TypeOfEdge.Ellipse));

                        //нижнее ребро
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW / 2), -(KeyAssemblyWidth_kAW) / 2, 0), new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));
                        // The base route at z = 0 follows the same pattern: the front cross edge
                        // depends on the standard, and the rear Circle arc does not.
                        if(StandardForTaperKey != StandardForTaperKey.GOSTR50536 && StandardForTaperKey != StandardForTaperKey.ISO2492)
                        {
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, 0), new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));

                        }
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, 0), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW / 2), (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));
                        // The Circle arc at the flat base ends at the base route's first point.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW / 2), (KeyAssemblyWidth_kAW) / 2, 0), new Point3D(-((double)KeyLength_kL / 2) + ((double)KeyAssemblyWidth_kAW / 2), -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Circle));

                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;

                // Type5 is the Type1 head form raised by Elevation. Every top height of the side
                // profile gains Elevation while its base points stay at z = 0, and the
                // cross-section halves get a foot rounded by FootRadius. The hidden vertical plane
                // points are written here directly rather than through
                // SetHiddenCylinderForVerticalAdditionalPlane, and the head routes carry no
                // standard test.
                case KeyFormType.Type5:
                    {
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));  // добавление точек первого сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0; // задание радиуса сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));                      // добавление точек второго сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0; // задание радиуса сечения
                        // The plan must reach the raised head top; HH 12 with Elevation 3 gives
                        // 15.
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = (double)KeyHeadHeight_kHH + Elevation; // задание высоты выступа ключа                       
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));   // добавление точек вертикального сечения
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, 0, 0));
                        // Only the upper points shift by Elevation. The front face now runs from z
                        // = 0 to H + Elevation, and the profile grows by Elevation under the slope
                        // and the head.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW, 0, KeyHeight_kH + Elevation));
                        // The bevel offset still uses HH - H without Elevation. Both ends of the
                        // bevel rise by the same amount, so their difference is unchanged.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), 0, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL / 2), 0, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL / 2), 0, KeyHeight_kH + ((double)KeyHeight_kH / ((double)KeySlope_kS)) + Elevation));
                        // Elevation is added before the slope offset is taken off, so the rear end
                        // keeps the Type1 fall of L/S one level higher. With the Type1 example and
                        // Elevation 3, the slope runs from 11.08 to 10.08.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, KeyHeight_kH + Elevation - (((double)KeyLength_kL - KeyHeight_kH) / ((double)KeySlope_kS))));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 4, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                        // The extrusion depth is again the full width AW; raising the profile does
                        // not change it.
                        KeyOutParameters.VerticalPlaneExtrusionValue = (double)KeyAssemblyWidth_kAW; // задание глубины выдавливаний

                        // добавление точек первого сечения левой боковой вертикальной плоскости                    
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, Elevation));
                        // The foot point sits on z = Elevation at y =
                        // -(AW/2)·2·FootRadius·Elevation/(AW/2)/(AW/2)/2, evaluated left to right,
                        // which reduces to -2·FootRadius·Elevation/AW. Example: AW 10, FootRadius
                        // 2 and Elevation 3 give y = -1.2. With Elevation 0 the foot point
                        // coincides with the first point, at the origin.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2 * 2 * FootRadius * Elevation / (KeyAssemblyWidth_kAW / 2) / (KeyAssemblyWidth_kAW / 2) / 2, Elevation));
                        // Index 1 is the foot point just added, and the rounding is set on it
                        // after the Add. Because every Add appends, that index finds the foot
                        // point only when LeftSidePlaneLeftSidePoints was empty when this case
                        // began.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.ElementAt(1).Rounding = FootRadius;
                        // From the foot the outline drops to the outer base corner at z = 0,
                        // climbs the side face to HH + Elevation and returns to the axis. The
                        // right half below starts at that axis point and ends at this half's first
                        // point, so together the two halves close the section.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyHeadHeight_kHH + Elevation));

                        // добавление точек второго сечения левой боковой вертикальной плоскости
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        // The mirror foot point on the +y half. Here it is the fourth point added,
                        // hence ElementAt(3) on the next line, again assuming the list started
                        // empty.
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2 * 2 * FootRadius * Elevation / (KeyAssemblyWidth_kAW / 2) / (KeyAssemblyWidth_kAW / 2) / 2, Elevation));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.ElementAt(3).Rounding = FootRadius;
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, Elevation));

                        KeyOutParameters.LeftSidePlaneRadius = 0; // задание радиуса сечения левой боковой вертикальной плоскости                    
                        // The same 2L forward and L reverse as Type1; with L 100 that is 200 and
                        // 100.
                        KeyOutParameters.LeftSidePlaneExtrusionValue = (double)KeyLength_kL * 2; // задание длины выдавливаний                      
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = (double)KeyLength_kL; //задание величины обратного выдавливания                                   

                        // скрытые построения для вычислений с добавлением дополнительной вертикальной плоскости
                        KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint((double)KeyLength_kL / 2 / 2, 0, SmallestValue / 2));
                        // The additional vertical plane is a rectangle in y = 0 centred on the
                        // key: x runs from -L/4 to L/4 and z from Elevation up to half of
                        // SmallestValue. It is given as top, left, bottom and right point lists.
                        // Example: L 100, AW 10, H 8 and Elevation 3 give x = ±25, with z from 3
                        // to 4.
                        KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, SmallestValue / 2));

                        // Each side list starts at the point where the previous one ended, in the
                        // order top, left, bottom, right. The four lists therefore chain around
                        // the rectangle and end at the first top point.
                        KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, SmallestValue / 2));
                        KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        // Zero radii on the left and right lists keep the rectangle's corners
                        // sharp.
                        KeyOutParameters.VerticalAdditionalPlaneLeftRadius = 0;

                        KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, Elevation));

                        KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, SmallestValue / 2));
                        KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;

                        // скос по краям

                        //верхнее ребро

                        //передняя часть выступа клина
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation), TypeOfEdge.Line));
                        // This is the head chain on the -y face: across the head top, down the
                        // bevel, and down the front to z = 0, with every height raised by
                        // Elevation. There is no standard test in this form, and no base edge
                        // follows the chain as it does in Type1.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation), TypeOfEdge.Line));
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, -(KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));

                        // The +y face gets the same three head edges.
                        KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation), TypeOfEdge.Line));
                        KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW - ((double)KeyHeadHeight_kHH - KeyHeight_kH) * Math.Tan(Utilities.ToRadians(KeyHeadFacetAngle)), (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation), TypeOfEdge.Line));
                        KeyOutParameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation), new TFlex.Model.Model3D.Geometry.Point3D((double)KeyLength_kL / 2 + KeyNominalWidth_kNW, (KeyAssemblyWidth_kAW) / 2, 0), TypeOfEdge.Line));


                        //нижнее ребро
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation + ((double)KeyHeight_kH / (double)KeySlope_kS)), new Point3D(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation - (((double)KeyLength_kL - KeyHeight_kH) / (double)KeySlope_kS)), TypeOfEdge.Line));
                        // As in Type1, each face gets one straight edge along the sloped top, here
                        // raised by Elevation; the -y one is just above.
                        KeyOutParameters.KeyFacetRouteLowerRightSide.Add(new FacetEdge(new Point3D(((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation + ((double)KeyHeight_kH / (double)KeySlope_kS)), new Point3D(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation - (((double)KeyLength_kL - KeyHeight_kH) / (double)KeySlope_kS)), TypeOfEdge.Line));

                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;

                // Type6 is the Type3 square body raised by Elevation, with the same foot sections
                // and hidden rectangle as Type5. Its side profile has no head, its top route holds
                // only the two long edges with no standard test, and no base route is filled.
                case KeyFormType.Type6:
                    {
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));  // добавление точек первого сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0; // задание радиуса сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));                      // добавление точек второго сечения горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0; // задание радиуса сечения
                        // The plan extrusion reaches H + Elevation, the height of the raised front
                        // end.
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = (double)KeyHeight_kH + Elevation; // задание высоты выступа ключа                       
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));   // добавление точек вертикального сечения
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, 0));
                        // The quarter-height points shift up by Elevation while the face still
                        // starts at z = 0, so the lowest step is longer than the rest. H 8 and
                        // Elevation 3 give 0, 5, 7, 9 and 11.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.25 + Elevation));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.5 + Elevation));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH * 0.75 + Elevation));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2, 0, (double)KeyHeight_kH + Elevation));
                        // The rear end sits at H + Elevation - L/S, for example 8 + 3 - 1 = 10
                        // with L 100 and S 100.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, KeyHeight_kH - ((double)KeyLength_kL / (double)KeySlope_kS) + Elevation));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2, 0, 0));

                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 4, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));

                        KeyOutParameters.VerticalPlaneExtrusionValue = (double)KeyAssemblyWidth_kAW; // задание глубины выдавливаний

                        // добавление точек первого сечения левой боковой вертикальной плоскости                    
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, Elevation));
                        // The foot point comes from the same formula as in Type5,
                        // -2·FootRadius·Elevation/AW.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2 * 2 * FootRadius * Elevation / (KeyAssemblyWidth_kAW / 2) / (KeyAssemblyWidth_kAW / 2) / 2, Elevation));
                        // Index 1 is the foot point, which holds only when the list started empty.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.ElementAt(1).Rounding = FootRadius;
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -(KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyHeadHeight_kHH + Elevation));

                        // добавление точек второго сечения левой боковой вертикальной плоскости
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, KeyHeadHeight_kHH + Elevation));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2, 0));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, (KeyAssemblyWidth_kAW) / 2 * 2 * FootRadius * Elevation / (KeyAssemblyWidth_kAW / 2) / (KeyAssemblyWidth_kAW / 2) / 2, Elevation));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.ElementAt(3).Rounding = FootRadius;
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, Elevation));

                        KeyOutParameters.LeftSidePlaneRadius = 0; // задание радиуса сечения левой боковой вертикальной плоскости                    
                        // The same forward and reverse lengths as Type5.
                        KeyOutParameters.LeftSidePlaneExtrusionValue = (double)KeyLength_kL * 2; // задание длины выдавливаний                      
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = (double)KeyLength_kL; //задание величины обратного выдавливания                                   

                        // скрытые построения для вычислений с добавлением дополнительной вертикальной плоскости
                        KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint((double)KeyLength_kL / 2 / 2, 0, SmallestValue / 2));
                        // The same hidden rectangle as Type5: x = ±L/4, with z from Elevation to
                        // half of SmallestValue.
                        KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, SmallestValue / 2));

                        KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, SmallestValue / 2));
                        KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneLeftRadius = 0;

                        KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, Elevation));

                        KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, Elevation));
                        KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(((double)KeyLength_kL) / 2 / 2, 0, SmallestValue / 2));
                        KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;

                        // скос по краям
                        //верхнее ребро
                        //передняя часть
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D(-(double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation - ((double)KeyLength_kL / (double)KeySlope_kS)), new Point3D((double)KeyLength_kL / 2, -(KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation), TypeOfEdge.Line));
                        // The second long edge starts at the front end on the +y face, not where
                        // the first edge ended. The two edges on opposite faces therefore do not
                        // join into one chain.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new Point3D((double)KeyLength_kL / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation), new Point3D(-((double)KeyLength_kL) / 2, (KeyAssemblyWidth_kAW) / 2, KeyHeight_kH + Elevation - ((double)KeyLength_kL / (double)KeySlope_kS)), TypeOfEdge.Line));

                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                    }
                    break;
            }

            // This is set after the switch, so it is false for every form, including a KeyFormType
            // value with no case.
            KeyOutParameters.IsTangentialKeyJoint = false;
        }
    }
}
