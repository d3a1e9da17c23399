/*
 * Turns the shaft keyway's input dimensions, tool choice and placement into a KeyOutParameters
 * record of sketch point lists, extrusion depths, facet edge routes, edge-blend settings and
 * transforms. CalculationShaftKeywayOutParameters is the entry point: it creates a new record,
 * fills the placement and rotation fields shared by every key type, dispatches on KeyType to one
 * geometry builder, then adds the hidden hub-bore contour. Parallel and Taper both go through
 * AssembleShaftKeyway and CreateBaseKeywayBody, while Woodruff, Tangential and Cylindrical lay out
 * their own contours. The builders append points rather than replace them, and
 * AddRadiusCompensation edits points by list position, so the order of points in each list
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Класс, заполняющий информацию о шпоночных пазах вала
    /// </summary>
    internal class ShaftKeyway
    {
        /// <summary>
        /// Длина шпоночного паза вала
        /// </summary>
        internal double ShaftKeywayLength_shKWL { get; set; }

        /// <summary>
        /// Ширина шпоночного паза вала
        /// </summary>
        internal double ShaftKeywayWidth_shKWW { get; set; }

        /// <summary>
        /// Глубина шпоночного паза вала
        /// </summary>
        internal double ShaftKeywayHeight_shKWH { get; set; }

        /// <summary>
        /// Отступ оси шпоночного паза вала от внешнего края контура вала
        /// </summary>
        internal double ShaftKeywayOffset_shKWO { get; set; }

        /// <summary>
        /// Фаска шпоночного паза вала
        /// </summary>
        internal double ShaftKeywayFacetValue { get; set; }

        /// <summary>
        /// Угол фаски шпоночного паза вала
        /// </summary>
        internal double ShaftKeywayFacetAngle { get; set; } = 45;

        /// <summary>
        /// Высота конусного окончания призматической цилиндрический шпонки
        /// </summary>
        internal double KeyHeight { get; set; }

        /// <summary>
        /// Ширина конусного окончания цилиндрической шпонки
        /// </summary>
        internal double KeyWidth { get; set; }

        /// <summary>
        /// Длина конусного окончания цилиндрической шпонки
        /// </summary>
        internal double KeyLength { get; set; }

        /// <summary>
        /// Смещение шпоночного паза вала по оси Х
        /// </summary>
        internal double ShaftKeywayXAxisTransition_shXAT { get; set; }

        /// <summary>
        /// Смещение шпоночного паза вала по оси Y
        /// </summary>
        internal double ShaftKeywayYAxisTransition_shYAT { get; set; }

        /// <summary>
        /// Смещение шпоночного паза вала по оси Z
        /// </summary>
        internal double ShaftKeywayZAxisTransition_shZAT { get; set; }

        /// <summary>
        /// Поворот шпоночного паза вала вокруг оси Х
        /// </summary>
        internal double ShaftKeywayXAxisRotation_shXAR { get; set; }

        /// <summary>
        /// Поворот шпоночного паза вала вокруг оси Y
        /// </summary>
        internal double ShaftKeywayYAxisRotation_shYAR { get; set; }

        /// <summary>
        /// Поворот шпоночного паза вала вокруг оси Z
        /// </summary>
        internal double ShaftKeywayZAxisRotation_shZAR { get; set; }

        /// <summary>
        /// Углы поворота шпонок
        /// </summary>
        internal List<double> RotationAngles { get; set; } = new List<double>();


        #region ДАННЫЕ ДЛЯ ИНСТРУМЕНТА ВЫРЕЗАНИЯ ШПОНОЧНЫХ ПАЗОВ

        /// <summary>
        /// Read by the face-cutter branch of CreateBaseKeywayBody, where it is subtracted from half
        /// the keyway length to size the additional vertical profile. For example, a length of 40
        /// and a diameter of 25 give 20 − 25 = −5, which is then raised to the floor of 1.
        /// </summary>
        internal double CutterToolDiameter { get; set; }

        /// <summary>
        /// Used by the endmill branch of the tangential builder as the horizontal-plane extrusion
        /// depth, in place of the keyway depth. The vertical and side profiles of that branch still
        /// rise only to ShaftKeywayHeight_shKWH, so the two values can differ.
        /// </summary>
        internal double CutterToolHeight { get; set; }

        /// <summary>
        /// Passed through unchanged to KeywayOffsetFromSideFace during the common step, before any
        /// key-type builder runs.
        /// </summary>
        internal double ShaftKeywayOffsetFromSideFace_shKOfSF { get; set; }

        internal double ShaftKeywayOffsetFromEndFace_shKOfEF { get; set; }

        internal double ShaftKeywayTangentOffset_shKTO { get; set; }

        internal double ShaftKeywayAngleOfRotation_shKAR { get; set; }

        /// <summary>
        /// Copied into EdgeBlendType together with ShaftKeywayFacetValue and ShaftKeywayFacetAngle,
        /// which become the first and second blend parameters, in each branch that sets blending.
        /// The cylindrical builder sets no blend fields. If the property is never assigned, the
        /// value stays Chamfered.
        /// </summary>
        internal KeyEdgeType ShaftKeyWayEdgeType { get; set; } = KeyEdgeType.Chamfered;

        internal double ShaftKeywayMinGap_shKMG { get; set; }

        /// <summary>
        /// Chooses the contour layout in CreateBaseKeywayBody, in the tangential builder and in
        /// CalculationShaftTaperKeywayOutParametersOld. The first two give the WithWayout and
        /// WithoutWayout variants the same geometry. Only the last handles all four values
        /// separately. If the property is never assigned, it holds the enum's zero value.
        /// </summary>
        internal KeywayToolType KeywayToolType { get; set; }

        #endregion


        /// <summary>
        /// Copied to the record's ShaftDiameter in the common step. In the tangential face-cutter
        /// branch, half of it plus the Z transition becomes KeyZAxisTranslation. For example, a
        /// diameter of 50 and a Z transition of 2 give 25 + 2 = 27.
        /// </summary>
        internal double ShaftDiameter_shD { get; set; } = 0;

        /// <summary>
        /// Тип шпонки
        /// </summary>
        internal KeyType KeyType { get; set; }

        /// <summary>
        /// Стандарт для шпонок призматических
        /// </summary>
        internal StandardForParallelKey StandardForParallelKey { get; set; }

        /// <summary>
        /// Стандарт для шпонок сегментных
        /// </summary>
        internal StandardForWoodruffKey StandardForWoodruffKey { get; set; }

        /// <summary>
        /// Стандарт для шпонок клиновых
        /// </summary>
        internal StandardForTaperKey StandardForTaperKey { get; set; }

        /// <summary>
        /// Стандарт для шпонок тангенциальных
        /// </summary>
        internal StandardForTangentialKey StandardForTangentialKey { get; set; }

        /// <summary>
        ///  Стандарт для шпонок цилиндрических
        /// </summary>
        internal StandardForCylindricalKey StandardForCylindricalKey { get; set; }

        /// <summary>
        /// Исполнение шпоночного паза вала
        /// </summary>
        internal KeyFormType KeyFormType { get; set; }

        /// <summary>
        /// Перемычка шпонки
        /// </summary>
        internal bool IsKeyReversed { get; set; }

        /// <summary>
        /// Вычисленные реквизиты шпоночного паза вала в соответствии с типом шпоночного соединения
        /// </summary>
        /// <returns>Реквизиты шпоночного паза вала</returns>
        public KeyOutParameters CalculationShaftKeywayOutParameters()
        {
            // A fresh record is made on every call, so the points that the builders append never
            // mix with the points from an earlier calculation.
            var parameters = new KeyOutParameters();

            // The common fields are written before the type-specific builder on purpose. The
            // tangential face-cutter branch later overwrites KeyZAxisTranslation and subtracts 90
            // from KeyXAxisRotation, both of which are seeded here. Swapping the two calls would
            // lose those adjustments.
            CalculationShaftCommonKeywayOutParameters(parameters);
            // If the KeyType value has no case here, every contour list is left as the record was
            // created, yet the common fields and the hub-bore points are still filled in.
            switch (KeyType)
            {
                case KeyType.Parallel:
                    CalculationShaftParallelKeywayOutParameters(parameters);
                    break;
                case KeyType.Woodruff:
                    CalculationShaftWoodruffKeywayOutParameters(parameters);
                    break;
                // Taper keyways currently take the same geometry path as parallel ones: both
                // wrappers end in AssembleShaftKeyway.
                case KeyType.Taper:
                    CalculationShaftTaperKeywayOutParameters(parameters);
                    break;
                case KeyType.Tangential:
                    CalculationShaftTangentialKeywayOutParameters(parameters);
                    break;
                case KeyType.Cylindrical:
                    CalculationShaftCylindricalKeywayOutParameters(parameters);
                    break;
            }

            // This runs after every branch. It reads only the length, width, height and KeyType,
            // so the hub-bore contour does not depend on the tool type or the offsets.
            SetHiddenRotationBodyForHubBorePlane(parameters);

            return parameters;
        }

        /// <summary>
        /// Вычисленные реквизиты шпоночного паза вала призматического соединения
        /// </summary>
        /// <param name="parameters">Реквизиты шпоночного паза вала</param>
        private void CalculationShaftParallelKeywayOutParameters(KeyOutParameters parameters)
        {
            // A thin wrapper. All of the parallel-keyway geometry and rotation data comes from
            // AssembleShaftKeyway.
            AssembleShaftKeyway(parameters);
        }

        /// <summary>
        /// Помещение всех тел в компонент паза вала
        /// </summary>
        private void AssembleShaftKeyway(KeyOutParameters parameters)
        {
            // The contour lists must be filled before the rotation fields below. Those fields do
            // not depend on the geometry, but CalculationShaftKeywayOutParameters expects both to
            // be done when this method returns.
            CreateBaseKeywayBody(parameters);

            // The keyway angle is the X-axis rotation plus a fixed offset from
            // KeysCommonConstants. The Woodruff, cylindrical and
            // CalculationShaftTaperKeywayOutParametersOld paths add the same offset; the
            // tangential builder does not.
            parameters.KeywayAngleOfRotation = ShaftKeywayXAxisRotation_shXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;
            // Tangent offset is zeroed and the joint is flagged non-tangential. These two fields
            // distinguish this path from CalculationShaftTangentialKeywayOutParameters, which sets
            // the flag to true.
            parameters.KeywayTangentOffset = 0;
            parameters.IsTangentialKeyJoint = false;
            // Of the builders in this class, this one alone copies the Y-axis rotation into the
            // native-fragment rotation. The Woodruff, tangential and cylindrical paths leave that
            // field as the record created it.
            parameters.KeyYAxisRotationForNativeFragment = ShaftKeywayYAxisRotation_shYAR;
        }

        /// <summary>
        /// Построение базового тела шпоночного паза без скосов
        /// </summary>
        private void CreateBaseKeywayBody(KeyOutParameters parameters)
        {
            // Starts at half the keyway length. Each tool branch then shortens it and clamps it to
            // at least 1 before it sizes the additional vertical profile. For example, L = 40
            // starts at 20.
            var additionalLength = ShaftKeywayLength_shKWL / 2;

            // An endmill and a face cutter lay the slot out in different planes: for an endmill
            // the width runs along Y, and for a face cutter the depth runs along Y and the width
            // along Z. A tool type with no case leaves every list empty and sets no blend fields.
            switch (KeywayToolType)
            {
                case KeywayToolType.EndmillCutterWithoutWayout:
                case KeywayToolType.EndmillCutterWithWayout:
                    // Left half of the horizontal outline. It goes from the centre line out to x =
                    // −L/2 and back across the full width. For example, L = 40 and W = 12 give
                    // (0,−6), (−20,−6), (−20,6), (0,6). The radius recorded with it is half the
                    // width.
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSideRadius = ShaftKeywayWidth_shKWW / 2;

                    // The right half starts where the left half ends, at (0, W/2), and walks the
                    // other way. Read in sequence, the two lists close one loop, for example
                    // (0,6), (20,6), (20,−6), (0,−6) for L = 40 and W = 12.
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSideRadius = ShaftKeywayWidth_shKWW / 2;

                    // The horizontal outline is pushed down by the keyway depth H.
                    parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayHeight_shKWH;


                    // The XZ profile runs from the origin to x = L/2 + W/2, climbs the right edge
                    // in quarter steps of H, runs across the top to x = −L/2, and returns along
                    // the bottom through −L/4. With L = 40, W = 12 and H = 5, the right edge sits
                    // at x = 26 with z = 0, 1.25, 2.5, 3.75, 5. Entries 1 to 5 are those
                    // right-edge points, which AddRadiusCompensation moves by index.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH * 0.25));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH * 0.5));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH * 0.75));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH));
                    // The left end stays at −L/2 with no W/2 added, so this profile is longer on
                    // the right than on the left: 26 against −20 in the example above.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayHeight_shKWH));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));

                    // The vertical profile is extruded across the full slot width W.
                    parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

                    // The cross-section lies in the YZ plane at x = 0 and is split at y = 0 into
                    // two W/2-by-H rectangles. Each half is listed so that the left list ends
                    // where the right list begins.
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.LeftSidePlaneRadius = 0;
                    // The cross-section is extruded L + W/2 each way. For example, L = 40 and W =
                    // 12 give 46 forward and 46 back, which AddRadiusCompensation may lengthen
                    // further.
                    parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL + ShaftKeywayWidth_shKWW / 2;
                    parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL + ShaftKeywayWidth_shKWW / 2;

                    // Half the width is removed from the half-length, with a floor of 1 so that
                    // the additional profile always has a positive length. For example, L = 40 and
                    // W = 12 give 20 − 6 = 14, while L = 10 and W = 12 give 5 − 6 = −1, which
                    // becomes 1.
                    additionalLength -= ShaftKeywayWidth_shKWW / 2;
                    if (additionalLength < 1)
                    {
                        additionalLength = 1;
                    }

                    // The additional profile is a rectangle centred on x = 0, additionalLength
                    // long and W/2 high, split into top, left, bottom and right point runs. The
                    // side runs carry a midpoint at W/4. For example, a length of 14 and W = 12
                    // span x = ±7 and z = 0 to 6, with the midpoint at 3.
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(additionalLength / 2, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-additionalLength / 2, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-additionalLength / 2, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-additionalLength / 2, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneLeftRadius = 0;
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(additionalLength / 2, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(additionalLength / 2, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneRightRadius = 0;

                    // Facet routes are produced only when CommonSettings.UseFacets is on. When it
                    // is off, KeyFacetRouteLowerLeftSide stays empty, but the edge-blend fields
                    // below are still set.
                    if (CommonSettings.UseFacets)
                    {
                        // Four edges trace a stadium-shaped path at z = 0. A straight line runs
                        // along y = −W/2 between the arc centres at x = ±(L/2 − W/2), then a
                        // Circle edge crosses the right end, a line returns along y = +W/2, and a
                        // Circle edge closes the left end. For example, L = 40 and W = 12 give
                        // lines from x = −14 to 14.
                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Line));

                        // A Circle edge is given only by its two end points, which sit at the same
                        // x. The arc between them is left to the consumer of FacetEdge.
                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Circle));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Circle));

                    }
                    // These blend settings are written in both tool branches. With no explicit
                    // angle set, the second parameter carries the default of 45 from
                    // ShaftKeywayFacetAngle.
                    parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                    parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                    parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;

                    break;

                // The face-cutter layout turns the slot on its side. The horizontal outline lies
                // in the plane y = H/2 and spans the width along Z from 0 to W. For example, L =
                // 40, H = 5 and W = 12 give (0,2.5,0), (−20,2.5,0), (−20,2.5,12), (0,2.5,12).
                case KeywayToolType.FaceCutterWithoutWayout:
                case KeywayToolType.FaceCutterWithWayout:

                    // The left-half radius is still W/2, even though this outline's depth now runs
                    // along Y.
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.HoriziontalPlaneLeftSideRadius = ShaftKeywayWidth_shKWW / 2;

                    // The right half begins at z = W, where the left half ended, and returns to z
                    // = 0, so the two lists again close one loop.
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.HoriziontalPlaneRightSideRadius = ShaftKeywayWidth_shKWW / 2;

                    // Depth H is used for the extrusion, as in the endmill branch, even though the
                    // outline has moved to y = H/2.
                    parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayHeight_shKWH;


                    // The vertical profile now lies in the XY plane at z = 0, with y running from
                    // −H/2 to H/2 in quarter steps of H. Its right edge is at x = L/2, without the
                    // W/2 extension of the endmill case. For example, L = 40 and H = 5 give x = 20
                    // with y = −2.5, −1.25, 0, 1.25, 2.5.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.25, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.5, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.75, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));

                    // The extrusion is across the width W, the same amount as in the endmill
                    // branch, but along the axis normal to this XY profile.
                    parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

                    // The left list holds only the points y = −H/2 and y = +H/2 at z = 0, each
                    // entered twice. The right list traces the full H-by-W rectangle in the YZ
                    // plane at x = 0.
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneRadius = 0;
                    // Both side extrusions use the bare length L here, without the W/2 used in the
                    // endmill branch. For example, L = 40 gives 40 each way.
                    parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL;
                    parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL;

                    // The cutter diameter is subtracted instead of half the width, with the same
                    // floor of 1. For example, L = 40 and a diameter of 10 give 20 − 10 = 10,
                    // while a diameter of 25 gives −5, which is raised to 1.
                    additionalLength -= CutterToolDiameter;
                    if (additionalLength < 1)
                    {
                        additionalLength = 1;
                    }

                    // The additional rectangle here is H/2 high, with a midpoint at H/4, instead
                    // of W/2 high. For example, H = 5 spans z = 0 to 2.5.
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(additionalLength / 2, 0, ShaftKeywayHeight_shKWH / 2));
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-additionalLength / 2, 0, ShaftKeywayHeight_shKWH / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-additionalLength / 2, 0, ShaftKeywayHeight_shKWH / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-additionalLength / 2, 0, ShaftKeywayHeight_shKWH / 4));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneLeftRadius = 0;
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(additionalLength / 2, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(additionalLength / 2, 0, ShaftKeywayHeight_shKWH / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(additionalLength / 2, 0, ShaftKeywayHeight_shKWH / 2));
                    parameters.VerticalAdditionalPlaneRightRadius = 0;

                    // With facets on, eight edges make two stadium loops, one at y = −H/2 and one
                    // at y = +H/2. Each has lines along X at z = 0 and z = W and Circle edges at x
                    // = ±(L/2 − W/2). All eight go into KeyFacetRouteLowerLeftSide.
                    if (CommonSettings.UseFacets)
                    {
                        // The first four edges are the loop at y = −H/2. For example, L = 40 and W
                        // = 12 give lines from x = −14 to 14 at z = 0 and z = 12.
                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, 0),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                TypeOfEdge.Circle));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayHeight_shKWH / 2, 0),
                                                                                TypeOfEdge.Circle));

                        // The last four edges repeat the same loop at y = +H/2, in the same order.
                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, 0),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                TypeOfEdge.Circle));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH / 2, 0),
                                                                                TypeOfEdge.Circle));
                    }
                    // The face-cutter branch uses the same three blend assignments as the endmill
                    // branch.
                    parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                    parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                    parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Lengthens the right end of an already built endmill base body by W/2 when the keyway
        /// offset lies in (−W/2, 0] for form types Type1 to Type3. Any other case adds 0. Points
        /// are edited in place by position, so the horizontal list needs at least 3 points, the
        /// vertical list 6 and the facet route 3 edges. Otherwise ElementAt throws
        /// ArgumentOutOfRangeException, which happens for the facet route whenever UseFacets is
        /// off.
        /// </summary>
        private void AddRadiusCompensation(KeyOutParameters parameters)
        {
            // The amount stays 0 unless a form-type case below matches. Type4 and any other value
            // fall to default and leave the geometry unchanged, apart from adding zero.
            double KeywayRadiusCompensation = 0;

            // The three listed cases test the same condition; Type3 tests it in both of its
            // IsKeyReversed branches, so the flag does not change the result.
            switch (KeyFormType)
            {
                case KeyFormType.Type1:
                    // The condition holds for offsets from just above −W/2 up to 0. With W = 12:
                    // an offset of −3 gives 3 < 6, so W/2 = 6 is added. An offset of −6 gives 6 <
                    // 6, which is false, so 0 is added. An offset of 1 fails the first test, so 0
                    // is added.
                    if (ShaftKeywayOffset_shKWO <= 0 && -ShaftKeywayOffset_shKWO < ShaftKeywayWidth_shKWW / 2)
                    {
                        KeywayRadiusCompensation = ShaftKeywayWidth_shKWW / 2;
                    }
                    break;
                case KeyFormType.Type2:
                    if (ShaftKeywayOffset_shKWO <= 0 && -ShaftKeywayOffset_shKWO < ShaftKeywayWidth_shKWW / 2)
                    {
                        KeywayRadiusCompensation = ShaftKeywayWidth_shKWW / 2;
                    }
                    break;
                case KeyFormType.Type3:
                    // Both IsKeyReversed branches apply the identical offset test and the
                    // identical W/2 amount.
                    if (IsKeyReversed)
                    {
                        if (ShaftKeywayOffset_shKWO <= 0 && -ShaftKeywayOffset_shKWO < ShaftKeywayWidth_shKWW / 2)
                        {
                            KeywayRadiusCompensation = ShaftKeywayWidth_shKWW / 2;
                        }
                    }
                    else
                    {
                        if (ShaftKeywayOffset_shKWO <= 0 && -ShaftKeywayOffset_shKWO < ShaftKeywayWidth_shKWW / 2)
                        {
                            KeywayRadiusCompensation = ShaftKeywayWidth_shKWW / 2;
                        }
                    }
                    break;
                default:
                    break;
            }
            // Entries 1 and 2 of the right horizontal half are its two x = L/2 corners. Shifting
            // them moves the right end out. For example, 20 becomes 26 with a compensation of 6.
            parameters.HoriziontalPlaneRightSidePoints.ElementAt(1).X = parameters.HoriziontalPlaneRightSidePoints.ElementAt(1).X + KeywayRadiusCompensation;
            parameters.HoriziontalPlaneRightSidePoints.ElementAt(2).X = parameters.HoriziontalPlaneRightSidePoints.ElementAt(2).X + KeywayRadiusCompensation;
            // Entries 1 to 5 are the right-edge points of the vertical profile, at x = L/2 + W/2.
            // The origin at entry 0 and the left-side points stay where they are.
            parameters.VerticalPlanePoints.ElementAt(1).X = parameters.VerticalPlanePoints.ElementAt(1).X + KeywayRadiusCompensation;
            parameters.VerticalPlanePoints.ElementAt(2).X = parameters.VerticalPlanePoints.ElementAt(2).X + KeywayRadiusCompensation;
            parameters.VerticalPlanePoints.ElementAt(3).X = parameters.VerticalPlanePoints.ElementAt(3).X + KeywayRadiusCompensation;
            parameters.VerticalPlanePoints.ElementAt(4).X = parameters.VerticalPlanePoints.ElementAt(4).X + KeywayRadiusCompensation;
            parameters.VerticalPlanePoints.ElementAt(5).X = parameters.VerticalPlanePoints.ElementAt(5).X + KeywayRadiusCompensation;

            // Both side-extrusion depths grow by the same amount. For example, 46 becomes 52 with
            // a compensation of 6.
            parameters.LeftSidePlaneExtrusionValue = parameters.LeftSidePlaneExtrusionValue + KeywayRadiusCompensation;
            parameters.LeftSidePlaneReverseExtrusionValue = parameters.LeftSidePlaneReverseExtrusionValue + KeywayRadiusCompensation;

            // The first line's end, both ends of the right Circle edge and the second line's start
            // move together. This keeps the facet stadium joined at its shifted right end.
            parameters.KeyFacetRouteLowerLeftSide.ElementAt(0).FacetEndPoint.X = parameters.KeyFacetRouteLowerLeftSide.ElementAt(0).FacetEndPoint.X + KeywayRadiusCompensation;
            parameters.KeyFacetRouteLowerLeftSide.ElementAt(1).FacetStartPoint.X = parameters.KeyFacetRouteLowerLeftSide.ElementAt(1).FacetStartPoint.X + KeywayRadiusCompensation;
            parameters.KeyFacetRouteLowerLeftSide.ElementAt(1).FacetEndPoint.X = parameters.KeyFacetRouteLowerLeftSide.ElementAt(1).FacetEndPoint.X + KeywayRadiusCompensation;
            parameters.KeyFacetRouteLowerLeftSide.ElementAt(2).FacetStartPoint.X = parameters.KeyFacetRouteLowerLeftSide.ElementAt(2).FacetStartPoint.X + KeywayRadiusCompensation;
        }

        private void AddWayout(KeyOutParameters parameters)
        {
        }

        /// <summary>
        /// Вычисленные реквизиты шпоночного паза вала сегментного соединения
        /// </summary>
        /// <param name="parameters">Реквизиты шпоночного паза вала</param>
        private void CalculationShaftWoodruffKeywayOutParameters(KeyOutParameters parameters)
        {
            // The Woodruff outline is a plain rectangle: width along X, length along Y, split at y
            // = 0, with zero corner radius. For example, W = 6 and L = 20 give x = ±3, running
            // from y = 0 to −10 in the left list and from 0 to 10 in the right list.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 2, 0, 0));
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 2, -ShaftKeywayLength_shKWL / 2, 0));
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 2, -ShaftKeywayLength_shKWL / 2, 0));
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 2, 0, 0));
            parameters.HoriziontalPlaneLeftSideRadius = 0;

            // The right half starts at (−W/2, 0), where the left half ended, so the two lists form
            // one closed loop.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 2, 0, 0));
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 2, ShaftKeywayLength_shKWL / 2, 0));
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 2, ShaftKeywayLength_shKWL / 2, 0));
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 2, 0, 0));
            parameters.HoriziontalPlaneRightSideRadius = 0;

            // The outline is extruded by the keyway depth H.
            parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayHeight_shKWH;

            // The side cross-section in the XZ plane at y = 0 is W wide and W tall, not H tall.
            // For example, W = 6 gives x = ±3 and z = 0 to 6.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 2, 0, 0));
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 2, 0, 0));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));
            // The side profile's radius is half the width, for example 3 for W = 6. The endmill
            // base body uses 0 here.
            parameters.LeftSidePlaneRadius = ShaftKeywayWidth_shKWW / 2;
            // A single forward extrusion of the full length L is set here.
            // LeftSidePlaneReverseExtrusionValue keeps whatever value the record was created with.
            parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL;

            // This is the same stepped profile as in the endmill base body, turned into the YZ
            // plane at x = 0. Its right edge stays at y = L/2, with no W/2 extension.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 2, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH * 0.25));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH * 0.5));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH * 0.75));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 2, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 4, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
            // The vertical profile is extruded across the width W, along X.
            parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;
            // The additional rectangle spans y = ±L/4 and is W/2 high, with no floor applied to
            // its length. For example, L = 20 and W = 6 give y = ±5 and z = 0 to 3, with the
            // midpoint at 1.5.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 2));
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 2));
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 2));
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 4));
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 4, 0));
            parameters.VerticalAdditionalPlaneLeftRadius = 0;

            // The bottom and right runs continue the additional loop from its left side back up to
            // the top corner at (0, L/4, W/2).
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, -ShaftKeywayLength_shKWL / 4, 0));
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 4, 0));
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 4, 0));
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 4));
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(0, ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 2));
            parameters.VerticalAdditionalPlaneRightRadius = 0;

            // With facets on, each end of the slot at y = ±L/2 gets one Circle edge at z = H. The
            // edge spans x = ±√(W²/4 − (W/2 − H)²), the half-chord where the plane z = H cuts a
            // circle of radius W/2 centred at z = W/2. For example, W = 6 and H = 4 give √(9 − 1)
            // ≈ 2.83. If H is above W or below 0, the radicand is negative and Math.Sqrt gives
            // NaN.
            if (CommonSettings.UseFacets)
            {
                //Точки для верхней части полудиска
                parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(Math.Sqrt((Math.Pow(ShaftKeywayWidth_shKWW, 2)) / 4 - (Math.Pow(ShaftKeywayWidth_shKWW / 2 - ShaftKeywayHeight_shKWH, 2))), ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH),
                                                                        new TFlex.Model.Model3D.Geometry.Point3D(-Math.Sqrt((Math.Pow(ShaftKeywayWidth_shKWW, 2)) / 4 - (Math.Pow(ShaftKeywayWidth_shKWW / 2 - ShaftKeywayHeight_shKWH, 2))), ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH),
                                                                        TypeOfEdge.Circle));
                // The same chord is repeated at the opposite end, y = −L/2, and goes into the
                // upper-right route.
                parameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(Math.Sqrt((Math.Pow(ShaftKeywayWidth_shKWW, 2)) / 4 - (Math.Pow(ShaftKeywayWidth_shKWW / 2 - ShaftKeywayHeight_shKWH, 2))), -ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH),
                                                                        new TFlex.Model.Model3D.Geometry.Point3D(-Math.Sqrt((Math.Pow(ShaftKeywayWidth_shKWW, 2)) / 4 - (Math.Pow(ShaftKeywayWidth_shKWW / 2 - ShaftKeywayHeight_shKWH, 2))), -ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH),
                                                                        TypeOfEdge.Circle));
            }
            // Unlike the facet routes, these blend settings are set whether UseFacets is on or
            // off.
            parameters.EdgeBlendType = ShaftKeyWayEdgeType;
            parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
            parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
            // The Woodruff path uses the same constant angle offset and non-tangential flag as
            // AssembleShaftKeyway, but it leaves the native-fragment Y rotation untouched.
            parameters.KeywayAngleOfRotation = ShaftKeywayXAxisRotation_shXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;
            parameters.KeywayTangentOffset = 0;
            parameters.IsTangentialKeyJoint = false;

        }

        /// <summary>
        /// Вычисленные реквизиты шпоночного паза вала конического соединения
        /// </summary>
        /// <param name="parameters">Реквизиты шпоночного паза вала</param>
        private void CalculationShaftTaperKeywayOutParametersOld(KeyOutParameters parameters)
        {
            // Builds taper-keyway geometry with a separate layout for each of the four tool types,
            // then writes the shared rotation fields. Its facet routes are added whether UseFacets
            // is on or off. The EndmillCutterWithWayout branch writes back to
            // ShaftKeywayOffset_shKWO, so a negative offset stays at 0 for any later calculation
            // on this object.
            double additionalWidth = 0;
            // At 0.5, multiplying by this coefficient gives the same result as dividing the length
            // by 2. For example, L = 40 gives 20.
            double taperCoefficient = 0.5;
            // This surplus stays 0, so each x = L/2 + olderToolSurplus below equals L/2.
            double olderToolSurplus = 0;

            // This is the same window as in AddRadiusCompensation. With W = 12, an offset of −2
            // gives 2 < 6, so additionalWidth becomes 6. An offset of −6 or of 1 leaves it at 0.
            if (ShaftKeywayOffset_shKWO <= 0 && -ShaftKeywayOffset_shKWO < ShaftKeywayWidth_shKWW / 2)
            {
                additionalWidth = ShaftKeywayWidth_shKWW / 2;
            }

            // A tool type with no case leaves every contour list empty, but the rotation fields
            // after the switch are still set.
            switch (KeywayToolType)
            {
                // The left half keeps the plain −L/2 end. Only the right end takes the
                // additionalWidth extension.
                case KeywayToolType.EndmillCutterWithoutWayout:
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSideRadius = ShaftKeywayWidth_shKWW / 2;

                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    // The right end sits at L·0.5 + additionalWidth. For example, L = 40 and W =
                    // 12 give 26 with an offset of −2, and 20 with an offset of 1.
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSideRadius = ShaftKeywayWidth_shKWW / 2;

                    parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayHeight_shKWH;

                    // The vertical profile's right edge uses the same extended x as the horizontal
                    // outline, while the left side stays at −L/2.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth, 0, ShaftKeywayHeight_shKWH * 0.25));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth, 0, ShaftKeywayHeight_shKWH * 0.5));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth, 0, ShaftKeywayHeight_shKWH * 0.75));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth, 0, ShaftKeywayHeight_shKWH));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayHeight_shKWH));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.LeftSidePlaneRadius = 0;
                    // The side extrusion is asymmetric: the full L forward, and only L·0.5 +
                    // additionalWidth in reverse. For example, 40 and 26 for L = 40, W = 12 and an
                    // offset of −2.
                    parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL;
                    parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL * taperCoefficient + additionalWidth;

                    // The additional rectangle spans ±L/4 and is W/2 high. It is not derived from
                    // the width and is not clamped.
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneLeftRadius = 0;
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneRightRadius = 0;

                    // The lower facet stadium runs between arc centres at −L/2 + W/2 and L·0.5 −
                    // W/2 + additionalWidth. For example, L = 40, W = 12 and additionalWidth 6
                    // give −14 to 20.
                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL * taperCoefficient - ShaftKeywayWidth_shKWW / 2 + additionalWidth, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Line));

                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL * taperCoefficient - ShaftKeywayWidth_shKWW / 2 + additionalWidth, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL * taperCoefficient - ShaftKeywayWidth_shKWW / 2 + additionalWidth, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Circle));

                    // Here −L·0.5 is the same value as the −L/2 used in the other edges, so this
                    // line closes onto the left Circle edge.
                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL * taperCoefficient - ShaftKeywayWidth_shKWW / 2 + additionalWidth, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL * 0.5 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Line));

                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL * 0.5 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Circle));
                    parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                    parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                    parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
                    break;
                // The wayout endmill branch extends the left end by W/2 and the right end by the
                // offset plus W/2, instead of applying the additionalWidth window.
                case KeywayToolType.EndmillCutterWithWayout:
                    // A negative offset is replaced by 0 on the property itself. The change
                    // therefore outlasts this call and reaches everything on this object that
                    // reads the offset afterwards.
                    if (ShaftKeywayOffset_shKWO < 0)
                        ShaftKeywayOffset_shKWO = 0;
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    // The left end moves out to −L/2 − W/2. For example, L = 40 and W = 12 give
                    // −26.
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneLeftSideRadius = ShaftKeywayWidth_shKWW / 2;

                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    // The right end is at L/2 + offset + W/2. For example, L = 40, offset 3 and W
                    // = 12 give 29.
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.HoriziontalPlaneRightSideRadius = ShaftKeywayWidth_shKWW / 2;

                    parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayHeight_shKWH;

                    // The vertical profile follows the same extended ends: right at L/2 + offset +
                    // W/2, left at −L/2 − W/2. Its bottom midpoint is at −L/4 − W/2.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH * 0.25));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH * 0.5));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH * 0.75));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, 0, ShaftKeywayHeight_shKWH));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4 - ShaftKeywayWidth_shKWW / 2, 0, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));
                    parameters.LeftSidePlaneRadius = 0;
                    // The side extrusion is L + W/2 forward and L + offset + W/2 in reverse. For
                    // example, L = 40, W = 12 and offset 3 give 46 and 49.
                    parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL + ShaftKeywayWidth_shKWW / 2;
                    parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL + ShaftKeywayOffset_shKWO + ShaftKeywayWidth_shKWW / 2;

                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneLeftRadius = 0;
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneRightRadius = 0;

                    // The facet lines run from −L/2 to L/2 + offset, with Circle edges at those
                    // two x values. For example, L = 40 and offset 3 give −20 to 23.
                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Line));

                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Circle));

                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Line));

                    parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2, ShaftKeywayWidth_shKWW / 2, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayWidth_shKWW / 2, 0),
                                                                                TypeOfEdge.Circle));
                    parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                    parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                    parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
                    break;
                // In the face-cutter-without-wayout branch, the right-end points are added only
                // for form types Type1 to Type4. For any other form type, the right half holds
                // just its two x = 0 points and the vertical profile has no right edge.
                case KeywayToolType.FaceCutterWithoutWayout:
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.HoriziontalPlaneLeftSideRadius = ShaftKeywayWidth_shKWW / 2;

                    // The right half starts at z = W, where the left half ended. Its closing point
                    // at z = 0 is added after the form-type switch.
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    // The right end sits at x = L/2 + olderToolSurplus, which is L/2 because the
                    // surplus is 0.
                    switch (KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type2:
                        case KeyFormType.Type3:
                        case KeyFormType.Type4:
                            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + olderToolSurplus, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + olderToolSurplus, ShaftKeywayHeight_shKWH / 2, 0));
                            break;
                    }
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.HoriziontalPlaneRightSideRadius = ShaftKeywayWidth_shKWW / 2;

                    parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayHeight_shKWH;


                    // The vertical profile starts and ends at (0, −H/2). The right-edge points in
                    // quarter steps of H are added only inside the form-type switch that follows.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));

                    switch (KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type2:
                        case KeyFormType.Type3:
                        case KeyFormType.Type4:
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + olderToolSurplus, -ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + olderToolSurplus, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.25, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + olderToolSurplus, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.5, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + olderToolSurplus, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.75, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + olderToolSurplus, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH, 0));
                            break;
                    }

                    // The top-left corner, the bottom-left corner and the −L/4 midpoint close the
                    // profile back to its start for every form type.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));

                    parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

                    // Same side layout as the face-cutter branch of CreateBaseKeywayBody: two
                    // points at z = 0 each listed twice, and a full H-by-W rectangle in the right
                    // list.
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                    parameters.LeftSidePlaneRadius = 0;
                    // The forward side-extrusion depth is written only for Type1 to Type4. Any
                    // other form type leaves it as the record was created.
                    switch (KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type2:
                        case KeyFormType.Type3:
                        case KeyFormType.Type4:
                            // The forward depth is L/2, for example 20 for L = 40, against the
                            // full L in reverse.
                            parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL / 2 + olderToolSurplus;
                            break;
                    }

                    parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL;

                    // Here the additional rectangle spans z = W/4 to W/2, with its bottom at W/4
                    // instead of 0. The side runs therefore have two points each. For example, W =
                    // 12 gives z = 3 to 6 across x = ±L/4.
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneLeftRadius = 0;
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneRightRadius = 0;

                    // For Type1 to Type4, two straight facet lines are added, with no Circle
                    // edges. One goes at y = −H/2 into the lower-left route and one at y = +H/2
                    // into the lower-right route.
                    switch (KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type2:
                        case KeyFormType.Type3:
                        case KeyFormType.Type4:
                            // Each line runs from −L/2 + W/2 to L/2 − W/2 + olderToolSurplus. For
                            // example, L = 40 and W = 12 give −14 to 14.
                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                             -ShaftKeywayHeight_shKWH / 2,
                                                                                                                             0),
                                                                         new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + olderToolSurplus,
                                                                                                                  -ShaftKeywayHeight_shKWH / 2,
                                                                                                                  0),
                                                                         TypeOfEdge.Line));

                            parameters.KeyFacetRouteLowerRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                              ShaftKeywayHeight_shKWH / 2,
                                                                                                                              0),
                                                                          new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + olderToolSurplus,
                                                                                                                   ShaftKeywayHeight_shKWH / 2,
                                                                                                                   0),
                                                                          TypeOfEdge.Line));
                            break;
                    }
                    parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                    parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                    parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
                    break;
                // In the wayout face-cutter branch, the whole layout sits inside the form-type
                // switch. Form types other than Type1 to Type4 leave every list empty and set no
                // blend fields.
                case KeywayToolType.FaceCutterWithWayout:
                    switch (KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type2:
                        case KeyFormType.Type3:
                        case KeyFormType.Type4:
                            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                            parameters.HoriziontalPlaneLeftSideRadius = ShaftKeywayWidth_shKWW / 2;

                            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                            // The right end is L/2 + offset, and the offset is not clamped in this
                            // branch, so a negative offset shortens it. For example, L = 40 and
                            // offset −4 give 16.
                            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.HoriziontalPlaneRightSideRadius = ShaftKeywayWidth_shKWW / 2;

                            parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayHeight_shKWH;


                            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                            // The vertical profile's right edge uses the same L/2 + offset x, with
                            // y stepping in quarters of H from −H/2 to H/2.
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, -ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.25, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.5, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH * 0.75, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayOffset_shKWO, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2 + ShaftKeywayHeight_shKWH, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, -ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));

                            parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

                            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, ShaftKeywayWidth_shKWW));
                            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayHeight_shKWH / 2, 0));
                            parameters.LeftSidePlaneRadius = 0;
                            // The forward depth is L + offset and the reverse depth is L. For
                            // example, L = 40 and offset 3 give 43 and 40.
                            parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL + ShaftKeywayOffset_shKWO;

                            parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL;

                            // This additional rectangle is fixed at x = ±1 regardless of length,
                            // and is W/2 high with no midpoint. For example, W = 12 gives z = 0 to
                            // 6.
                            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(1, 0, ShaftKeywayWidth_shKWW / 2));
                            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-1, 0, ShaftKeywayWidth_shKWW / 2));
                            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-1, 0, ShaftKeywayWidth_shKWW / 2));
                            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-1, 0, 0));
                            parameters.VerticalAdditionalPlaneLeftRadius = 0;
                            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-1, 0, 0));
                            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(1, 0, 0));
                            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(1, 0, 0));
                            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(1, 0, ShaftKeywayWidth_shKWW / 2));
                            parameters.VerticalAdditionalPlaneRightRadius = 0;

                            // Eight edges form two stadium loops, at y = −H/2 and y = +H/2, with
                            // lines along X at z = 0 and z = W. The right arc centre is moved by
                            // the offset to L/2 − W/2 + offset. For example, L = 40, W = 12 and
                            // offset 3 give 17.
                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                             -ShaftKeywayHeight_shKWH / 2,
                                                                                                                             0),
                                                                         new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                  -ShaftKeywayHeight_shKWH / 2,
                                                                                                                  0),
                                                                         TypeOfEdge.Line));

                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                             -ShaftKeywayHeight_shKWH / 2,
                                                                                                                             0),
                                                                         new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                  -ShaftKeywayHeight_shKWH / 2,
                                                                                                                  ShaftKeywayWidth_shKWW),
                                                                         TypeOfEdge.Circle));

                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                             -ShaftKeywayHeight_shKWH / 2,
                                                                                                                             ShaftKeywayWidth_shKWW),
                                                                         new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                  -ShaftKeywayHeight_shKWH / 2,
                                                                                                                  ShaftKeywayWidth_shKWW),
                                                                         TypeOfEdge.Line));

                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                             -ShaftKeywayHeight_shKWH / 2,
                                                                                                                             ShaftKeywayWidth_shKWW),
                                                                         new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                  -ShaftKeywayHeight_shKWH / 2,
                                                                                                                  0),
                                                                         TypeOfEdge.Circle));

                            // The second loop, at y = +H/2, goes into the same lower-left route as
                            // the first, not into a separate right-side list.
                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                              ShaftKeywayHeight_shKWH / 2,
                                                                                                                              0),
                                                                          new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                   ShaftKeywayHeight_shKWH / 2,
                                                                                                                   0),
                                                                          TypeOfEdge.Line));

                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                             ShaftKeywayHeight_shKWH / 2,
                                                                                                                             0),
                                                                         new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                  ShaftKeywayHeight_shKWH / 2,
                                                                                                                  ShaftKeywayWidth_shKWW),
                                                                         TypeOfEdge.Circle));

                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2 + ShaftKeywayOffset_shKWO,
                                                                                                                              ShaftKeywayHeight_shKWH / 2,
                                                                                                                              ShaftKeywayWidth_shKWW),
                                                                          new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                   ShaftKeywayHeight_shKWH / 2,
                                                                                                                   ShaftKeywayWidth_shKWW),
                                                                          TypeOfEdge.Line));

                            parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                             ShaftKeywayHeight_shKWH / 2,
                                                                                                                             ShaftKeywayWidth_shKWW),
                                                                         new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2,
                                                                                                                  ShaftKeywayHeight_shKWH / 2,
                                                                                                                  0),
                                                                         TypeOfEdge.Circle));
                            parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                            parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                            parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
                            break;
                    }
                    break;
                default:
                    break;
            }

            // These rotation fields are written after the switch for every tool type, including
            // values that built no geometry. They use the same constant angle offset as
            // AssembleShaftKeyway.
            parameters.KeywayAngleOfRotation = ShaftKeywayXAxisRotation_shXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;
            parameters.KeywayTangentOffset = 0;
            parameters.IsTangentialKeyJoint = false;
        }

        /// <summary>
        /// The current taper path; it hands straight to AssembleShaftKeyway, so taper and parallel
        /// keyways come out the same.
        /// </summary>
        private void CalculationShaftTaperKeywayOutParameters(KeyOutParameters parameters)
        {
            AssembleShaftKeyway(parameters);
        }

        /// <summary>
        /// Вычисленные реквизиты шпоночного паза вала тангенционального соединения
        /// </summary>
        /// <param name="parameters">Реквизиты шпоночного паза вала</param>
        private void CalculationShaftTangentialKeywayOutParameters(KeyOutParameters parameters)
        {
            // Builds a tangential keyway and marks the joint as tangential. The endmill branch
            // extrudes the outline by CutterToolHeight, and the face-cutter branch by the keyway
            // depth. Afterwards the native-fragment transform is chosen by tool type, and the
            // face-cutter case also rewrites translation and rotation fields that were seeded in
            // the common step.
            switch (KeywayToolType)
            {
                case KeywayToolType.EndmillCutterWithoutWayout:
                case KeywayToolType.EndmillCutterWithWayout:
                    // These locals are int zero and are added into every Y coordinate, so they
                    // shift nothing. The int value is promoted to double in each sum.
                    var zAxusTransition = 0;
                    // The mill width used throughout this branch is just the keyway width W.
                    var addingOtherMillWidth = ShaftKeywayWidth_shKWW;
                    // The tool height becomes the horizontal-plane extrusion depth below.
                    var mixedZ = CutterToolHeight;

                    // The outline matches the endmill base body: W/2 either side of the centre
                    // line and ±L/2 long. For example, L = 40 and W = 12 give (0,−6), (−20,−6),
                    // (−20,6), (0,6).
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneLeftSideRadius = addingOtherMillWidth / 2;

                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.HoriziontalPlaneRightSideRadius = addingOtherMillWidth / 2;

                    // The extrusion depth comes from the cutter rather than the keyway. For
                    // example, H = 5 and a tool height of 8 give an extrusion of 8, while the
                    // vertical and side profiles still top out at z = 5.
                    parameters.HoriziontalPlaneExtrusionValue = mixedZ;

                    // The vertical profile's right edge is at L/2 + W/2 and its left end at −L/2,
                    // with z stepping in quarters of H, as in CreateBaseKeywayBody.
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, zAxusTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, zAxusTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, zAxusTransition, ShaftKeywayHeight_shKWH * 0.25));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, zAxusTransition, ShaftKeywayHeight_shKWH * 0.5));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, zAxusTransition, ShaftKeywayHeight_shKWH * 0.75));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, zAxusTransition, ShaftKeywayHeight_shKWH));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, zAxusTransition, ShaftKeywayHeight_shKWH));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, zAxusTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, zAxusTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, zAxusTransition, 0));

                    // The vertical profile is extruded across the full mill width W.
                    parameters.VerticalPlaneExtrusionValue = addingOtherMillWidth;

                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, zAxusTransition, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, zAxusTransition, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, zAxusTransition, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, addingOtherMillWidth / 2 + zAxusTransition, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, zAxusTransition, 0));
                    parameters.LeftSidePlaneRadius = 0;
                    // Both side-extrusion depths are L + W/2. For example, L = 40 and W = 12 give
                    // 46 each way.
                    parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL + addingOtherMillWidth / 2;

                    parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL + addingOtherMillWidth / 2;

                    // The additional rectangle's half-length is (L − W)/4. For example, L = 40 and
                    // W = 12 give 7, so it spans x = ±7 with no floor. If L is below W, the signs
                    // swap.
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint((ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, addingOtherMillWidth / 2));
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-(ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, addingOtherMillWidth / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-(ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, addingOtherMillWidth / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-(ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, addingOtherMillWidth / 4));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-(ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, 0));
                    parameters.VerticalAdditionalPlaneLeftRadius = 0;
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-(ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, 0));
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint((ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint((ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint((ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, addingOtherMillWidth / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint((ShaftKeywayLength_shKWL - addingOtherMillWidth) / 4, zAxusTransition, addingOtherMillWidth / 2));
                    parameters.VerticalAdditionalPlaneRightRadius = 0;

                    // With facets on, eight edges make two stadium loops with arc centres at ±(L/2
                    // − W/2). One loop is at z = 0 and the other at z = H, using the keyway depth
                    // rather than the cutter height.
                    if (CommonSettings.UseFacets)
                    {
                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                TypeOfEdge.Circle));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, 0),
                                                                                TypeOfEdge.Circle));

                        // The second loop repeats the first four edges at z = H, in the same
                        // order.
                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                TypeOfEdge.Circle));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + addingOtherMillWidth / 2, -addingOtherMillWidth / 2 + zAxusTransition, ShaftKeywayHeight_shKWH),
                                                                                TypeOfEdge.Circle));
                    }
                    parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                    parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                    parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
                    break;
                // The face-cutter branch reproduces the endmill layout of CreateBaseKeywayBody,
                // but with an unclamped ±L/4 additional rectangle. The later tool-type test gives
                // it a different native-fragment transform.
                case KeywayToolType.FaceCutterWithoutWayout:
                case KeywayToolType.FaceCutterWithWayout:
                    // The Y shift is int zero as well, and the depth used here is the keyway depth
                    // H.
                    var yAxisTransition = 0;
                    var mixedY = ShaftKeywayHeight_shKWH;

                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneLeftSideRadius = ShaftKeywayWidth_shKWW / 2;

                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.HoriziontalPlaneRightSideRadius = ShaftKeywayWidth_shKWW / 2;

                    // Here the horizontal extrusion, the vertical profile height and the side
                    // profile height all use H.
                    parameters.HoriziontalPlaneExtrusionValue = mixedY;

                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, yAxisTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, yAxisTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, yAxisTransition, mixedY * 0.25));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, yAxisTransition, mixedY * 0.5));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, yAxisTransition, mixedY * 0.75));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, yAxisTransition, mixedY));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, yAxisTransition, mixedY));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, yAxisTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, yAxisTransition, 0));
                    parameters.VerticalPlanePoints.Add(new PipePathPoint(0, yAxisTransition, 0));

                    parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, yAxisTransition, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, mixedY));
                    parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, yAxisTransition, mixedY));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, yAxisTransition, mixedY));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, mixedY));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0));
                    parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, yAxisTransition, 0));
                    parameters.LeftSidePlaneRadius = 0;
                    // The side extrusion is L + W/2 both ways, as in the endmill branch of
                    // CreateBaseKeywayBody.
                    parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL + ShaftKeywayWidth_shKWW / 2;

                    parameters.LeftSidePlaneReverseExtrusionValue = ShaftKeywayLength_shKWL + ShaftKeywayWidth_shKWW / 2;

                    // The additional rectangle spans ±L/4 and is W/2 high. Unlike
                    // CreateBaseKeywayBody, it is not sized from additionalLength and has no
                    // floor.
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, yAxisTransition, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, yAxisTransition, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, yAxisTransition, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, yAxisTransition, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, yAxisTransition, 0));
                    parameters.VerticalAdditionalPlaneLeftRadius = 0;
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, yAxisTransition, 0));
                    parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, yAxisTransition, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, yAxisTransition, 0));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, yAxisTransition, ShaftKeywayWidth_shKWW / 4));
                    parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, yAxisTransition, ShaftKeywayWidth_shKWW / 2));
                    parameters.VerticalAdditionalPlaneRightRadius = 0;

                    // With facets on, only the four-edge stadium at z = 0 is added. The endmill
                    // branch above adds a second loop at z = H.
                    if (CommonSettings.UseFacets)
                    {
                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                TypeOfEdge.Circle));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(ShaftKeywayLength_shKWL / 2 - ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                TypeOfEdge.Line));

                        parameters.KeyFacetRouteLowerLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                new TFlex.Model.Model3D.Geometry.Point3D(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2, -ShaftKeywayWidth_shKWW / 2 + yAxisTransition, 0),
                                                                                TypeOfEdge.Circle));
                    }
                    parameters.EdgeBlendType = ShaftKeyWayEdgeType;
                    parameters.EdgeBlendFirstParameter = ShaftKeywayFacetValue;
                    parameters.EdgeBlendSecondParameter = ShaftKeywayFacetAngle;
                    break;
                default:
                    break;
            }

            // The tangential angle is the bare X-axis rotation, without the constant offset that
            // the other builders add.
            parameters.KeywayAngleOfRotation = ShaftKeywayXAxisRotation_shXAR;
            parameters.KeywayTangentOffset = 0;
            // This flag is true only in this builder; the other builders set it to false.
            parameters.IsTangentialKeyJoint = true;

            // Both endmill variants share one native-fragment transform, and both face-cutter
            // variants, together with any other tool value, fall to the else branch.
            if (KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout || KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
            {
                // For endmills the native fragment is turned −90 about X and not translated.
                parameters.KeyXAxisRotationForNativeFragment = -90;

                parameters.KeyZAxisTranslationForNativeFragment = 0;
                parameters.KeyYAxisTranslationForNativeFragment = 0;
            }
            else
            {
                // For face cutters the native fragment is not rotated. It is moved along Z by the
                // Z transition and along Y by half the width.
                parameters.KeyXAxisRotationForNativeFragment = 0;

                // For example, a Z transition of 2 and W = 12 give fragment offsets of 2 along Z
                // and 6 along Y.
                parameters.KeyZAxisTranslationForNativeFragment = ShaftKeywayZAxisTransition_shZAT;
                parameters.KeyYAxisTranslationForNativeFragment = ShaftKeywayWidth_shKWW / 2;

                // This replaces the value copied in the common step with half the diameter plus
                // the Z transition. For example, D = 50 and a Z transition of 2 give 27.
                parameters.KeyZAxisTranslation = ShaftDiameter_shD / 2 + ShaftKeywayZAxisTransition_shZAT;

                // This subtracts from the X rotation seeded in the common step, so it relies on
                // that step having run first. For example, 30 becomes −60.
                parameters.KeyXAxisRotation -= 90;
            }
        }

        /// <summary>
        /// Вычисленные реквизиты шпоночного паза вала цилиндрического соединения
        /// </summary>
        /// <param name="parameters">Реквизиты шпоночного паза вала</param>
        private void CalculationShaftCylindricalKeywayOutParameters(KeyOutParameters parameters)
        {
            // The cylindrical outline is a zero-radius rectangle only ±L/4 long and W wide. The
            // later profiles use W as the height wherever the other types use H. For example, L =
            // 40 and W = 12 give x = ±10 and y = ±6.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, -ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneLeftSideRadius = 0;

            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, -ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
            parameters.HoriziontalPlaneRightSideRadius = 0;

            // The horizontal extrusion is the width W, not the depth H.
            parameters.HoriziontalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;


            // The vertical profile spans ±L/2, with its right edge stepping in quarters of W up to
            // z = W. For example, L = 40 and W = 12 give z = 0, 3, 6, 9, 12 at x = 20.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayWidth_shKWW * 0.25));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayWidth_shKWW * 0.5));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayWidth_shKWW * 0.75));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayWidth_shKWW));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayWidth_shKWW));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
            // The vertical profile is extruded across W, so its cross-section is W by W.
            parameters.VerticalPlaneExtrusionValue = ShaftKeywayWidth_shKWW;

            // The side cross-section in the YZ plane is W by W, with a radius of half the width.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, 0));
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, ShaftKeywayWidth_shKWW));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, ShaftKeywayWidth_shKWW / 2, 0));
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));
            parameters.LeftSidePlaneRadius = ShaftKeywayWidth_shKWW / 2;
            // A single forward extrusion of L is set. The reverse depth keeps the record's initial
            // value.
            parameters.LeftSidePlaneExtrusionValue = ShaftKeywayLength_shKWL;

            // The additional profile's top runs across the full length at z = H/2. Here H is used,
            // unlike the other cylindrical profiles.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayHeight_shKWH / 2));
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayHeight_shKWH / 2));
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayHeight_shKWH / 2));
            // The left run drops from (−L/2, H/2) to x = −L/2 + (W/2)·tan 30°, then steps along z
            // = 0 to −L/2 + W/2. For example, L = 40 and W = 12 give −20 + 6·0.577 ≈ −16.54, then
            // −14. Math.Tan expects radians, hence the conversion of 30.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW / 2 * Math.Tan(Utilities.ToRadians(30)), 0, 0));
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW * 0.5, 0, 0));
            parameters.VerticalAdditionalPlaneLeftRadius = 0;
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 2 + ShaftKeywayWidth_shKWW * 0.5, 0, 0));
            // The bottom stops ShaftKeywayFacetValue short of the right end, and the right run
            // then steps out to L/2 at z = 0 before rising to H/2. For example, L = 40 and a facet
            // value of 1 give 19, then 20.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 - ShaftKeywayFacetValue, 0, 0));
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2 - ShaftKeywayFacetValue, 0, 0));
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, 0));
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 2, 0, ShaftKeywayHeight_shKWH / 2));
            parameters.VerticalAdditionalPlaneRightRadius = 0;

            // No facet routes or edge-blend fields are set for cylindrical keyways; only the angle
            // and placement fields follow.
            parameters.KeywayAngleOfRotation = ShaftKeywayXAxisRotation_shXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;
            parameters.KeywayTangentOffset = 0;
            // Only this builder copies the Z-axis rotation into both the key and native-fragment Z
            // rotations.
            parameters.KeyZAxisRotation = ShaftKeywayZAxisRotation_shZAR;
            parameters.KeyZAxisRotationForNativeFragment = ShaftKeywayZAxisRotation_shZAR;
            parameters.IsTangentialKeyJoint = false;
            // The X translation is written only here; the common step does not set it.
            parameters.KeyXAxisTranslation = 0;
        }

        /// <summary>
        /// Заполнение общих реквизитов шпоночного паза вала
        /// </summary>
        /// <param name="parameters">Реквизиты шпоночного паза вала</param>
        private void CalculationShaftCommonKeywayOutParameters(KeyOutParameters parameters)
        {
            // Copies the inputs shared by every key type before any builder runs. Later builders
            // may overwrite some of these fields, as the tangential face-cutter branch does.
            parameters.ShaftDiameter = ShaftDiameter_shD;
            // The end-face offset in the record is taken from the X-axis transition.
            // ShaftKeywayOffsetFromEndFace_shKOfEF is not read.
            parameters.KeywayOffsetFromEndFace = ShaftKeywayXAxisTransition_shXAT;
            // The minimum gap is written as 0 whatever ShaftKeywayMinGap_shKMG holds.
            parameters.KeywayMinGap = 0;
            parameters.KeywayOffsetFromSideFace = ShaftKeywayOffsetFromSideFace_shKOfSF;
            // The Y and Z translations are seeded from the transitions. The tangential face-cutter
            // branch later replaces the Z value.
            parameters.KeyYAxisTranslation = ShaftKeywayYAxisTransition_shYAT;
            parameters.KeyZAxisTranslation = ShaftKeywayZAxisTransition_shZAT;
            // The X and Y rotations are seeded here. The tangential face-cutter branch later
            // subtracts 90 from the X value.
            parameters.KeyXAxisRotation = ShaftKeywayXAxisRotation_shXAR;
            parameters.KeyYAxisRotation = ShaftKeywayYAxisRotation_shYAR;

            // The record's list is emptied first so that it ends up holding exactly this object's
            // angles, copied one by one in the same order. An empty source leaves it empty.
            parameters.RotationAngles.Clear();
            for (int i = 0; i < RotationAngles.Count; i++)
            {
                parameters.RotationAngles.Add(RotationAngles[i]);
            }

            // Each calculation gets a new set of prototype variables from the public method at the
            // end of this class.
            parameters.KeyPrototypeVariables = SetShaftKeywayPrototypeVariables();
        }

        /// <summary>
        /// Заполнение скрытого тела вращения для ступицы
        /// </summary>
        /// <param name="KeyOutParameters">Выходные параметры шпонки</param>
        private void SetHiddenRotationBodyForHubBorePlane(KeyOutParameters KeyOutParameters)
        {
            // Adds a closed six-point contour in the XZ plane that starts and ends at the same
            // point on x = 0. Its base sits at z = H/2, and its height and length depend on
            // whether the key is Woodruff.
            var additionalWidth = ShaftKeywayHeight_shKWH / 2;
            // This variable holds the smaller of width and depth, despite its name. For example, W
            // = 12 and H = 5 give 5.
            var maxKeywayDiameter = ShaftKeywayWidth_shKWW < ShaftKeywayHeight_shKWH ? ShaftKeywayWidth_shKWW : ShaftKeywayHeight_shKWH;

            // Woodruff keys size the contour by width across X and length up Z. All other types
            // use length across X and the smaller of width and depth up Z.
            if (KeyType == KeyType.Woodruff)
            {
                // For Woodruff, the contour spans x = ±W/4 and z = H/2 to L/4 + H/2. For example,
                // W = 6, L = 20 and H = 4 give x = ±1.5 and z = 2 to 7.
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, ShaftKeywayLength_shKWL / 4 + additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 4, 0, ShaftKeywayLength_shKWL / 4 + additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(ShaftKeywayWidth_shKWW / 4, 0, additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 4, 0, additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(-ShaftKeywayWidth_shKWW / 4, 0, ShaftKeywayLength_shKWL / 4 + additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, ShaftKeywayLength_shKWL / 4 + additionalWidth));
            }
            else
            {
                // Otherwise it spans x = ±L/4 and z = H/2 to min(W, H)/4 + H/2. For example, L =
                // 40, W = 12 and H = 5 give x = ±10 and z = 2.5 to 3.75.
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, maxKeywayDiameter / 4 + additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, maxKeywayDiameter / 4 + additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(ShaftKeywayLength_shKWL / 4, 0, additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(-ShaftKeywayLength_shKWL / 4, 0, maxKeywayDiameter / 4 + additionalWidth));
                KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, maxKeywayDiameter / 4 + additionalWidth));
            }
        }

        /// <summary>
        /// Заполнение технологических реквизитов шпоночного паза вала
        /// </summary>
        /// <returns>Реквизиты шпоночного паза вала</returns>
        public KeyPrototypeVariables SetShaftKeywayPrototypeVariables()
        {
            // Each call returns a new instance with every specification name empty and every
            // inclusion and purchase flag at 0. The common step stores one such instance in each
            // calculated record.
            return new KeyPrototypeVariables()
            {
                SpecificationNameFull = "",
                SpecificationNameFullEn = "",
                SpecificationNameCommon = "",
                SpecificationNameUnique = "",
                IsPurchasable = 0,
                ClassificationInSpecification = "",
                IsIncludedIntoSp = 0,
                IsIncludedIntoAssembly = 0
            };
        }
    }
}
