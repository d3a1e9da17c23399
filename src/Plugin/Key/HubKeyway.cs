using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Класс с параметрами для создания шпоночной канавки на ступице.
    /// </summary>
    internal class HubKeyway
    {
        #region Поля и свойства.
        /// <summary>
        /// Длина шпоночной канавки.
        /// </summary>
        internal double HubKeywayLength_hKWL { get; set; }

        /// <summary>
        /// Ширина шпоночной канавки.
        /// </summary>
        internal double HubKeywayWidth_hKWW { get; set; }

        /// <summary>
        /// Высота шпоночной канавки.
        /// </summary>
        internal double HubKeywayHeight_hKWH { get; set; }

        /// <summary>
        /// Угол фаски.
        /// </summary>
        internal double HubKeywayFacetAngle { get; set; } = 45;

        /// <summary>
        /// Величина фаски / радиус скругления.
        /// </summary>
        internal double HubKeywayFacetValue { get; set; }

        /// <summary>
        /// Наружный диаметр построения ступицы.
        /// </summary>
        internal double HubConstructionOuterDiameter { get; set; }

        /// <summary>
        /// Смещение шпонки относительно торца ступицы.
        /// </summary>
        internal double HubKeywayOffsetFromSideFace_hKOfSF { get; set; }

        /// <summary>
        /// Смещение шпонки относительно края ступицы.
        /// </summary>
        internal double HubKeywayOffsetFromEndFace_hKOfEF { get; set; }

        /// <summary>
        /// Тангенциальное смещение шпонки.
        /// </summary>
        internal double HubKeywayTangentOffset_hKTO { get; set; }

        /// <summary>
        /// Угол поворота оси шпонки.
        /// </summary>
        internal double HubKeywayAngleOfRotation_hKAR { get; set; }

        /// <summary>
        /// Зазор канавки.
        /// </summary>
        internal double HubKeywayMinGap_hKMG { get; set; }

        /// <summary>
        /// Величина перехода по оси Х.
        /// </summary>
        internal double HubKeywayXAxisTransition_hXAT { get; set; }

        /// <summary>
        /// Величина перехода по оси Y.
        /// </summary>
        internal double HubKeywayYAxisTransition_hYAT { get; set; }

        /// <summary>
        /// Величина перехода по оси Z.
        /// </summary>
        internal double HubKeywayZAxisTransition_hZAT { get; set; }

        /// <summary>
        /// Величина поворота по оси X.
        /// </summary>
        internal double HubKeywayXAxisRotation_hXAR { get; set; }

        /// <summary>
        /// Величина поворота по оси Y.
        /// </summary>
        internal double HubKeywayYAxisRotation_hYAR { get; set; }

        /// <summary>
        /// Величина поворота по оси Z.
        /// </summary>
        internal double HubKeywayZAxisRotation_hZAR { get; set; }

        /// <summary>
        /// Наличие отверстия.
        /// </summary>
        internal bool IsBoreCreated { get; set; }

        /// <summary>
        /// Тип сопрягаемой поверхности.
        /// </summary>
        internal TypeOfConnectedSurface TypeOfConnectedSurface { get; set; }

        /// <summary>
        /// Тип сопрягаемого направления.
        /// </summary>
        internal KeyDirectionBinding KeyDirectionBinding { get; set; }

        /// <summary>
        /// Диаметр вала.
        /// </summary>
        internal double ShaftDiameter_shD { get; set; }

        /// <summary>
        /// Диаметр отверстия ступицы.
        /// </summary>
        internal double HubBoreDiameter_hBD { get; set; }

        /// <summary>
        /// Конечный диаметр отверстия ступицы.
        /// </summary>
        internal double HubBoreDiameter2_hBD2 { get; set; }

        /// <summary>
        /// Длина ступицы.
        /// </summary>
        internal double HubLength_hL { get; set; }

        /// <summary>
        /// Смещение ступицы.
        /// </summary>
        internal double HubOffset_hO { get; set; }

        /// <summary>
        /// Тип шпонки.
        /// </summary>
        internal KeyType KeyType { get; set; }

        /// <summary>
        /// Стандарт для призматической шпонки.
        /// </summary>
        internal StandardForParallelKey StandardForParallelKey { get; set; }

        /// <summary>
        /// Стандарт для сегментной шпонки.
        /// </summary>
        internal StandardForWoodruffKey StandardForWoodruffKey { get; set; }

        /// <summary>
        /// Стандарт для клиновой шпонки.
        /// </summary>
        internal StandardForTaperKey StandardForTaperKey { get; set; }

        /// <summary>
        /// Стандарт для тангенциальной шпонки.
        /// </summary>
        internal StandardForTangentialKey StandardForTangentialKey { get; set; }

        /// <summary>
        /// Стандарт для цилиндрической шпонки.
        /// </summary>
        internal StandardForCylindricalKey StandardForCylindricalKey { get; set; }

        /// <summary>
        /// Форма шпонки.
        /// </summary>
        internal KeyFormType KeyFormType { get; set; }

        /// <summary>
        /// Тип инструмента для шпоночной канавки.
        /// </summary>
        internal KeywayToolType KeywayToolType { get; set; }

        /// <summary>
        /// Клиновая шпонка перевернута?.
        /// </summary>
        internal bool IsKeyReversed { get; set; }

        /// <summary>
        /// Вариант построения канавки.
        /// </summary>
        internal KeyModification HubKeywayModification { get; set; }

        /// <summary>
        /// Величина поворота своей оси.
        /// </summary>
        internal List<double> RotationAngles { get; set; } = new List<double>();

        /// <summary>
        /// Тип фаски.
        /// </summary>
        internal KeyEdgeType HubKeyWayEdgeType { get; set; } = KeyEdgeType.Chamfered;

        /// <summary>
        /// Уклон для клиновой шпонки.
        /// </summary>
        internal double HubKeywaySlope_hKS { get; set; } = 100;

        /// <summary>
        /// Вертикальная плоскость отрисовки (меньшее из ширины и высоты шпонки).
        /// </summary>
        private double verticalPlaneDiameter;
        #endregion

        #region Методы.
        /// <summary>
        /// Метод, заменяющий Evaluate для вычислений длины, ширины и высоты шпоночной канавки.
        /// </summary>
        /// <returns>Возвращает класс со всеми данными шпонки, необходимыми для построения и создания спецификации.</returns>
        public KeyOutParameters CalculationHubKeywayOutParameters()
        {
            var parameters = new KeyOutParameters();
            // The tangent offset is reset here so that only the tangential branch can set it to a
            // nonzero value.
            parameters.KeywayTangentOffset = 0;
            parameters.ShaftDiameter = ShaftDiameter_shD;
            parameters.IsBoreCreated = IsBoreCreated;

            if (HubKeywayWidth_hKWW < HubKeywayHeight_hKWH)
            {
                // verticalPlaneDiameter must be fixed before the key-type dispatch. Every profile
                // method reads it, and the tangential method changes width and height afterwards,
                // so for that key the guide planes still use the smaller of the values as they
                // were before the swap.
                verticalPlaneDiameter = HubKeywayWidth_hKWW;
            }
            else
            {
                verticalPlaneDiameter = HubKeywayHeight_hKWH;
            }

            var originalWidth = HubKeywayWidth_hKWW;
            var originalHeight = HubKeywayHeight_hKWH;

            //Создание фантома шпонки.
            switch (KeyType)
            {
                case KeyType.Parallel:                          //Призматическая шпонка.
                    CalculationHubParallelKeywayOutParameters(parameters);
                    break;

                case KeyType.Woodruff:                          //Сегментная шпонка.
                    CalculationHubWoodruffKeywayOutParameters(parameters);
                    break;

                case KeyType.Taper:                             //Клиновая шпонка.
                    CalculationHubTaperKeywayOutParameters(parameters);
                    break;

                case KeyType.Tangential:
                    CalculationHubTangentialKeywayOutParameters(parameters);
                    break;

                case KeyType.Cylindrical:
                    CalculationHubCylindricalKeywayOutParameters(parameters);
                    break;
            }

            // The order of these two calls matters. SetHiddenRotationBodyForHubBorePlane appends
            // points to HubBorePlanePoints, and CalculationHubBore clears that list whenever a
            // bore exists. So the hidden-body profile reaches the output only when IsBoreCreated
            // is false; otherwise it is replaced by the bore surface profile.
            SetHiddenRotationBodyForHubBorePlane(parameters);
            CalculationHubBore(parameters);                     //Создание поверхности для отверстия ступицы.
            HubKeywayWidth_hKWW = originalWidth;
            HubKeywayHeight_hKWH = originalHeight;

            // The end-face offset is taken from the X translation, not from
            // HubKeywayOffsetFromEndFace_hKOfEF. The minimum gap is always passed as zero.
            parameters.KeywayOffsetFromEndFace = HubKeywayXAxisTransition_hXAT;
            parameters.KeyXAxisTranslation = HubKeywayXAxisTransition_hXAT;
            parameters.KeywayMinGap = 0;

            if (!IsBoreCreated)
            {
                parameters.KeywayOffsetFromSideFace = HubKeywayOffsetFromSideFace_hKOfSF;         //Смещение шпонки относительно торцевой грани ступицы.
            }
            else
            {
                // With a bore, the side-face offset is re-based from the hub's construction centre
                // to the shaft surface. For example, offset 5, outer diameter 80 and shaft 40 give
                // 5 - 40 + 20 = -15, and the local coordinate system offset on the next line is 5
                // + 20 = 25. Without a bore the raw offset is passed through unchanged, and
                // LCSOffset is not written here at all.
                parameters.KeywayOffsetFromSideFace = HubKeywayOffsetFromSideFace_hKOfSF - HubConstructionOuterDiameter / 2 + ShaftDiameter_shD / 2;//Когда определяется только шпонка передается смещение центра построения ступицы относительно торца ступицы.
                parameters.LCSOffset = HubKeywayOffsetFromSideFace_hKOfSF + ShaftDiameter_shD / 2;
            }

            parameters.KeyYAxisTranslation = HubKeywayYAxisTransition_hYAT;
            parameters.KeyZAxisTranslation = HubKeywayZAxisTransition_hZAT;

            parameters.KeyXAxisRotation = HubKeywayXAxisRotation_hXAR;
            parameters.KeyYAxisRotation = HubKeywayYAxisRotation_hYAR;

            parameters.KeyYAxisRotationForNativeFragment = HubKeywayYAxisRotation_hYAR;
            parameters.KeyZAxisRotationForNativeFragment = HubKeywayZAxisRotation_hZAR;

            // The angles are copied one by one after clearing, so whatever the output list held
            // before is dropped and the result matches RotationAngles exactly. An empty
            // RotationAngles gives an empty list.
            parameters.RotationAngles.Clear();
            for (var i = 0; i < RotationAngles.Count; ++i)
            {
                parameters.RotationAngles.Add(RotationAngles[i]);
            }

            // Specification data is filled with empty values; see SetHubKeywayPrototypeVariables.
            parameters.KeyPrototypeVariables = SetHubKeywayPrototypeVariables();     //Заполнение переменных для дальнейшего создания спецификации.

            return parameters;
        }

        /// <summary>
        /// Метод, который обрабатывает значения призматической шпонки и кладет в класс.
        /// </summary>
        /// <param name="parameters">Параметры шпоночного соединения, которые изменяются.</param>
        private void CalculationHubParallelKeywayOutParameters(KeyOutParameters parameters)
        {
            //Горизонтальная плоскость.
            //Левый профиль.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneLeftSideRadius = 0;                                                              //Постановка радиуса для сторон профиля.
            //Правый профиль.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneRightSideRadius = 0;                                                             //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.HoriziontalPlaneExtrusionValue = HubKeywayHeight_hKWH;

            //Вертикальная плоскость.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, 0));                      //Точка профиля.
            // The intermediate points at quarter, half and three-quarter height split the right
            // end edge into four segments. The closing point at minus a quarter of the length does
            // the same for the bottom edge.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.25));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.50));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.75));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH));               //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH));              //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            //Задание величины выдавливания.
            parameters.VerticalPlaneExtrusionValue = HubKeywayWidth_hKWW;

            //Боковая левая плоскость.
            //Левый профиль.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));                                                     //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH));           //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                                  //Точка профиля.
            //Правый профиль.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                                 //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH));          //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));                                                    //Точка профиля.
            parameters.LeftSidePlaneRadius = 0;                                                                         //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.LeftSidePlaneExtrusionValue = HubKeywayLength_hKWL;
            // Parallel, taper and tangential keys extrude the side profile by the full length in
            // both directions. Woodruff and cylindrical keys set only the forward value.
            parameters.LeftSidePlaneReverseExtrusionValue = HubKeywayLength_hKWL;

            //Дополнительная вертикальная плоскость для соориентированности шпонки на чертеже.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));           //Точки профиля.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));         //Точки профиля.

            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 8));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                               //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftRadius = 0;                                                           //Постановка радиуса для сторон профиля.

            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                         //Точки профиля.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 8, 0, 0));                         //Точки профиля.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, 0, 0));                                                 //Точки профиля.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, 0));                          //Точки профиля.

            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, 0));                           //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 8));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightRadius = 0;                                                          //Постановка радиуса для сторон профиля.

            // The parallel key adds its two top facet edges only when facets are enabled globally.
            // Their lengths run in opposite directions, so the two routes form one loop.
            if (CommonSettings.UseFacets)
            {
                parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                       new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH), TypeOfEdge.Line));

                parameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                        new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH), TypeOfEdge.Line));
            }

            parameters.EdgeBlendType = HubKeyWayEdgeType;
            parameters.EdgeBlendFirstParameter = HubKeywayFacetValue;       //Значение фаски.
            parameters.EdgeBlendSecondParameter = HubKeywayFacetAngle;      //Угол фаски.
            // The X rotation gets the shared extra angle for native entities, which is the same
            // for parallel, Woodruff, taper and cylindrical keys.
            parameters.KeywayAngleOfRotation = HubKeywayXAxisRotation_hXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;      //Поворот по оси.
        }

        /// <summary>
        /// Метод, который обрабатывает значения сегментной шпонки и кладет в класс.
        /// </summary>
        /// <param name="parameters">Параметры шпоночного соединения, которые изменяются.</param>
        private void CalculationHubWoodruffKeywayOutParameters(KeyOutParameters parameters)
        {
            // The Woodruff profile exchanges length and width relative to the other key types:
            // length runs along Y, width along X. The lists are cleared first so that no points
            // from an earlier call on the same output are mixed in.
            parameters.HoriziontalPlaneLeftSidePoints.Clear();
            parameters.HoriziontalPlaneRightSidePoints.Clear();
            parameters.VerticalPlanePoints.Clear();
            parameters.LeftSidePlaneLeftSidePoints.Clear();
            parameters.LeftSidePlaneRightSidePoints.Clear();

            //Горизонтальная плоскость.
            //Левый профиль.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayLength_hKWL / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 2, -HubKeywayLength_hKWL / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 2, HubKeywayLength_hKWL / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, HubKeywayLength_hKWL / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneLeftSideRadius = 0;                                                              //Постановка радиуса для сторон профиля.
            //Правый профиль.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayLength_hKWL / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 2, HubKeywayLength_hKWL / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 2, -HubKeywayLength_hKWL / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -HubKeywayLength_hKWL / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneRightSideRadius = 0;                                                             //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.HoriziontalPlaneExtrusionValue = HubKeywayHeight_hKWH;

            //Вертикальная плоскость.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 2, 0, 0));                       //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 2, 0, HubKeywayHeight_hKWH * 0.25));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 2, 0, HubKeywayHeight_hKWH * 0.5));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 2, 0, HubKeywayHeight_hKWH * 0.75));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 2, 0, HubKeywayHeight_hKWH));                //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 2, 0, HubKeywayHeight_hKWH));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 2, 0, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, 0));
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
            //Задание величины выдавливания.
            parameters.VerticalPlaneExtrusionValue = HubKeywayLength_hKWL;

            //Боковая левая плоскость.
            //Левый профиль.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));                                         //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayLength_hKWL / 2, 0));                 //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayLength_hKWL / 2, HubKeywayHeight_hKWH));      //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                  //Точка профиля.
            //Правый профиль.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                         //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayLength_hKWL / 2, HubKeywayHeight_hKWH));              //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayLength_hKWL / 2, 0));                         //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));                             //Точка профиля.
            parameters.LeftSidePlaneRadius = 0;                                                                         //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.LeftSidePlaneExtrusionValue = HubKeywayWidth_hKWW;

            //Верхняя дополнительная вертикальная плоскость для соориентированности шпонки на чертеже.
            //Верхний профиль.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 4, 0, verticalPlaneDiameter / 2));           //Точки профиля.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, verticalPlaneDiameter / 2));          //Точки профиля.

            //Левая дополнительная вертикальная плоскость для соориентированности шпонки на чертеже.
            //Левый профиль.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, verticalPlaneDiameter / 2));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, verticalPlaneDiameter / 4));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, 0));                               //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftRadius = 0;                                                           //Постановка радиуса для сторон профиля.

            //Нижняя дополнительная вертикальная плоскость для соориентированности шпонки на чертеже.
            //Нижний профиль.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, 0));                         //Точки профиля.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 4, 0, 0));                          //Точки профиля.

            //Правая дополнительная вертикальная плоскость для соориентированности шпонки на чертеже.
            //Правый профиль.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 4, 0, 0));                           //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 4, 0, verticalPlaneDiameter / 4));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 4, 0, verticalPlaneDiameter / 2));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightRadius = 0;                                                          //Постановка радиуса для сторон профиля.

            // Unlike the parallel key, the Woodruff facet edges are added whether or not
            // CommonSettings.UseFacets is set.
            parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayWidth_hKWW / 2, -HubKeywayLength_hKWL / 2, HubKeywayHeight_hKWH), new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayWidth_hKWW / 2, HubKeywayLength_hKWL / 2, HubKeywayHeight_hKWH), TypeOfEdge.Line));
            parameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayWidth_hKWW / 2, HubKeywayLength_hKWL / 2, HubKeywayHeight_hKWH), new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayWidth_hKWW / 2, -HubKeywayLength_hKWL / 2, HubKeywayHeight_hKWH), TypeOfEdge.Line));

            parameters.EdgeBlendType = HubKeyWayEdgeType;
            parameters.EdgeBlendFirstParameter = HubKeywayFacetValue;       //Значение фаски.
            parameters.EdgeBlendSecondParameter = HubKeywayFacetAngle;      //Угол фаски.
            parameters.KeywayAngleOfRotation = HubKeywayXAxisRotation_hXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;      //Поворот по оси.
            // The Woodruff, taper and cylindrical keys pass the Z rotation here as well. The
            // parallel key sets it only through the native-fragment field.
            parameters.KeyZAxisRotation = HubKeywayZAxisRotation_hZAR;
        }

        /// <summary>
        /// Метод, который обрабатывает значения клиновой шпонки и кладет в класс.
        /// </summary>
        /// <param name="parameters">Параметры шпоночного соединения, которые изменяются.</param>
        private void CalculationHubTaperKeywayOutParameters(KeyOutParameters parameters)
        {
            //Горизонтальная плоскость.
            //Левый профиль.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneLeftSideRadius = 0;                                                              //Постановка радиуса для сторон профиля.
            //Правый профиль.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneRightSideRadius = 0;                                                             //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.HoriziontalPlaneExtrusionValue = HubKeywayHeight_hKWH;

            //Вертикальная плоскость.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, 0));                      //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.25));            //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.50));            //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.75));            //Точка профиля.
            //Учитывание изменения положения шпонки.
            if (IsKeyReversed)
            {
                parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH));                      //Точка профиля.
                // The taper drop is length divided by slope. For example, length 100 with slope
                // 100 gives 1, so a height of 10 becomes 9 at the thin end. IsKeyReversed chooses
                // which end is thin. A slope of zero makes the drop infinite.
                parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH - HubKeywayLength_hKWL / HubKeywaySlope_hKS));          //Точка профиля.
            }
            else
            {
                parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH - HubKeywayLength_hKWL / HubKeywaySlope_hKS));                      //Точка профиля.
                parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH));          //Точка профиля.
            }
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
                                                                                                                        //Задание величины выдавливания.
            parameters.VerticalPlaneExtrusionValue = HubKeywayWidth_hKWW;

            //Боковая левая плоскость.
            //Левый профиль.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));                                                     //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH));           //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                                  //Точка профиля.
            //Правый профиль.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                                 //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH));          //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));                                                    //Точка профиля.
            parameters.LeftSidePlaneRadius = 0;                                                                         //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.LeftSidePlaneExtrusionValue = HubKeywayLength_hKWL;
            parameters.LeftSidePlaneReverseExtrusionValue = HubKeywayLength_hKWL;

            //Дополнительная вертикальная плоскость для соориентированности шпонки на чертеже.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));           //Точки профиля.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));          //Точки профиля.

            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                               //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftRadius = 0;                                                           //Постановка радиуса для сторон профиля.

            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                         //Точки профиля.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, 0));                          //Точки профиля.

            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, 0));                           //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightRadius = 0;                                                          //Постановка радиуса для сторон профиля.

            // Both top side edges of the taper keyway follow the slope, so each facet edge runs
            // from the thin end to the thick end. Both are added to the upper-left route, and the
            // upper-right route stays empty for this key type.
            if (IsKeyReversed)
            {
                parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2,
                                                                                                                HubKeywayHeight_hKWH - HubKeywayLength_hKWL / HubKeywaySlope_hKS),
                                                                        new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                        TypeOfEdge.Line));
                parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2,
                                                                                                                    HubKeywayHeight_hKWH - HubKeywayLength_hKWL / HubKeywaySlope_hKS),
                                                                        new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                        TypeOfEdge.Line));
            }
            else
            {
                parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                      new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH - HubKeywayLength_hKWL / HubKeywaySlope_hKS),
                                                                      TypeOfEdge.Line));
                parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                      new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH - HubKeywayLength_hKWL / HubKeywaySlope_hKS),
                                                                      TypeOfEdge.Line));
            }

            parameters.EdgeBlendType = HubKeyWayEdgeType;
            parameters.EdgeBlendFirstParameter = HubKeywayFacetValue;       //Значение фаски.
            parameters.EdgeBlendSecondParameter = HubKeywayFacetAngle;      //Угол фаски.
            parameters.KeywayAngleOfRotation = HubKeywayXAxisRotation_hXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;      //Поворот по оси.
            parameters.KeyZAxisRotation = HubKeywayZAxisRotation_hZAR;
        }

        /// <summary>
        /// Метод, который обрабатывает значения тангенциальной шпонки и кладет в класс.
        /// </summary>
        /// <param name="parameters">Параметры шпоночного соединения, которые изменяются.</param>
        private void CalculationHubTangentialKeywayOutParameters(KeyOutParameters parameters)
        {
            // The tangential key swaps its dimensions on this object itself, not on a copy: height
            // becomes twice the old width, and width becomes the old height. For example, width 10
            // and height 7 become height 20 and width 7. The swap persists, so
            // SetHiddenRotationBodyForHubBorePlane and CalculationHubBore later in the same call
            // see the swapped values; the original values are put back when that call ends.
            var tmp = HubKeywayHeight_hKWH;
            HubKeywayHeight_hKWH = HubKeywayWidth_hKWW*2;
            HubKeywayWidth_hKWW = tmp;
            //Горизонтальная плоскость.
            //Левый профиль.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneLeftSideRadius = 0;                                                              //Постановка радиуса для сторон профиля.
            //Правый профиль.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneRightSideRadius = 0;                                                             //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.HoriziontalPlaneExtrusionValue = HubKeywayHeight_hKWH;

            //Вертикальная плоскость.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, 0));                      //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.25));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.50));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH * 0.75));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH));               //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH));              //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            //Задание величины выдавливания.
            parameters.VerticalPlaneExtrusionValue = HubKeywayWidth_hKWW;

            //Боковая левая плоскость.
            //Левый профиль.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));                                                     //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH));           //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                                  //Точка профиля.
            //Правый профиль.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, HubKeywayHeight_hKWH));                                 //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH));          //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));                                                    //Точка профиля.
            parameters.LeftSidePlaneRadius = 0;                                                                         //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.LeftSidePlaneExtrusionValue = HubKeywayLength_hKWL;
            parameters.LeftSidePlaneReverseExtrusionValue = HubKeywayLength_hKWL;

            //Вертикальная доп плоскость
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));           //Точки профиля.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));          //Точки профиля.

            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                               //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftRadius = 0;                                                           //Постановка радиуса для сторон профиля.

            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                         //Точки профиля.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, 0));                          //Точки профиля.

            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, 0));                           //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 4));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, verticalPlaneDiameter / 2));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightRadius = 0;                                                          //Постановка радиуса для сторон профиля.

            //Фаски.
            if (!parameters.IsBoreCreated && CommonSettings.UseFacets)
            {
                parameters.KeyFacetRouteUpperRightSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                      new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, -HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH), TypeOfEdge.Line));
            }

            if (CommonSettings.UseFacets) 
            { 
            
                parameters.KeyFacetRouteUpperLeftSide.Add(new FacetEdge(new TFlex.Model.Model3D.Geometry.Point3D(-HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH),
                                                                     new TFlex.Model.Model3D.Geometry.Point3D(HubKeywayLength_hKWL / 2, HubKeywayWidth_hKWW / 2, HubKeywayHeight_hKWH), TypeOfEdge.Line));
            }

            parameters.EdgeBlendType = HubKeyWayEdgeType;
            parameters.EdgeBlendFirstParameter = HubKeywayFacetValue;       //Значение фаски.
            parameters.EdgeBlendSecondParameter = HubKeywayFacetAngle;      //Угол фаски.
            // The tangential keyway is turned a fixed 90 degrees from the X rotation, not by the
            // shared extra angle the other key types use.
            parameters.KeywayAngleOfRotation = HubKeywayXAxisRotation_hXAR + 90;      //Поворот по оси.
            // Only the tangential key writes a nonzero tangent offset. Every other key type keeps
            // the zero set at the start of CalculationHubKeywayOutParameters.
            parameters.KeywayTangentOffset = HubKeywayYAxisTransition_hYAT;           //Тангенциальное смещение на Y.
            parameters.IsTangentialKeyJoint = true;                                                 //Является ли ступица тангенциальной (для прокидывания)?

            parameters.KeyYAxisTranslationForNativeFragment = 0;
            // The native fragment is lowered by the swapped height, which is twice the original
            // width.
            parameters.KeyZAxisTranslationForNativeFragment = -HubKeywayHeight_hKWH;
            parameters.KeyZAxisRotation = 0;
            if (!parameters.IsBoreCreated)
            {
                parameters.KeyYAxisTranslationForNativeFragment = 0;
                // Without a bore, the central coordinate system is pulled in by the facet value.
                // For example, swapped width 7 with facet 1 gives -(3.5 - 1) = -2.5; with a bore
                // it is -3.5.
                parameters.KeyYAxisTranslationForCentralLCS = -(HubKeywayWidth_hKWW / 2 - HubKeywayFacetValue);
            }
            else
            {
                parameters.KeyYAxisTranslationForNativeFragment = 0;
                parameters.KeyYAxisTranslationForCentralLCS = -HubKeywayWidth_hKWW / 2;
            }
        }

        /// <summary>
        /// Метод, который обрабатывает значения цилиндрической шпонки и кладет в класс.
        /// </summary>
        /// <param name="parameters">Параметры шпоночного соединения, которые изменяются.</param>
        private void CalculationHubCylindricalKeywayOutParameters(KeyOutParameters parameters)
        {
            //Горизонтальная плоскость.
            //Левый профиль.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneLeftSideRadius = 0;                                                              //Постановка радиуса для сторон профиля.
            //Правый профиль.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                                  //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, HubKeywayWidth_hKWW / 2, 0));          //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, -HubKeywayWidth_hKWW / 2, 0));         //Точка профиля.
            parameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                                 //Точка профиля.
            parameters.HoriziontalPlaneRightSideRadius = 0;                                                             //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.HoriziontalPlaneExtrusionValue = HubKeywayWidth_hKWW;

            //Вертикальная плоскость.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, 0));                      //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayWidth_hKWW * 0.25));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayWidth_hKWW * 0.50));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayWidth_hKWW * 0.75));//Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayWidth_hKWW));               //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, HubKeywayWidth_hKWW));              //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, 0));                         //Точка профиля.
            parameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));                                             //Точка профиля.
            //Задание величины выдавливания.
            parameters.VerticalPlaneExtrusionValue = HubKeywayWidth_hKWW;

            //Боковая левая плоскость.
            //Левый профиль.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));                                                     //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -HubKeywayWidth_hKWW / 2, HubKeywayWidth_hKWW));           //Точка профиля.
            parameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, HubKeywayWidth_hKWW));                                  //Точка профиля.
            //Правый профиль.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, HubKeywayWidth_hKWW));                                 //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, HubKeywayWidth_hKWW));          //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, HubKeywayWidth_hKWW / 2, 0));                              //Точка профиля.
            parameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));                                                    //Точка профиля.
            // A corner radius of half the width turns the square side profile into a circle of
            // diameter equal to the width.
            parameters.LeftSidePlaneRadius = HubKeywayWidth_hKWW / 2;                                                                   //Постановка радиуса для сторон профиля.
            //Задание величины выдавливания.
            parameters.LeftSidePlaneExtrusionValue = HubKeywayLength_hKWL;

            //Дополнительная вертикальная плоскость для соориентированности шпонки на чертеже.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH / 2));           //Точки профиля.
            parameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH / 2));          //Точки профиля.

            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH / 2));       //Точки профиля.
            // This point sits half the width times tan 30 degrees in from the left end. For
            // example, width 10 gives about 2.89.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint((-HubKeywayLength_hKWL / 2 + HubKeywayWidth_hKWW / 2 * Math.Tan(Utilities.ToRadians(30))), 0, 0));       //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint((-HubKeywayLength_hKWL / 2) + HubKeywayWidth_hKWW * 0.500, 0, 0));                               //Точки профиля.
            parameters.VerticalAdditionalPlaneLeftRadius = 0;                                                           //Постановка радиуса для сторон профиля.

            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint((-HubKeywayLength_hKWL / 2 + HubKeywayWidth_hKWW * 0.500), 0, 0));                         //Точки профиля.
            // The bottom guide line stops short of the right end by the facet value, and the right
            // guide closes the gap at zero height.
            parameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2 - HubKeywayFacetValue, 0, 0));                          //Точки профиля.

            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2 - HubKeywayFacetValue, 0, 0));                           //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, 0));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 2, 0, HubKeywayHeight_hKWH / 2));   //Точки профиля.
            parameters.VerticalAdditionalPlaneRightRadius = 0;                                                          //Постановка радиуса для сторон профиля.

            // The cylindrical key sets no edge blend type or facet edges, so those fields keep
            // whatever the output object already holds.
            parameters.KeywayAngleOfRotation = HubKeywayXAxisRotation_hXAR + KeysCommonConstants.AdditionalRotationAngleForNativeEntity;      //Поворот по оси.
            parameters.KeyZAxisRotation = HubKeywayZAxisRotation_hZAR;
        }

        /// <summary>
        /// Метод, который обрабатывает значения шпонок и кладет в класс для вырезания необходимого фантома поверхности ступицы.
        /// </summary>
        /// <param name="parameters">Параметры шпоночного соединения, которые изменяются.</param>
        private void SetHiddenRotationBodyForHubBorePlane(KeyOutParameters parameters)
        {
            // The hidden cutting body is raised by half the keyway height. For example, height 8
            // puts its base at 4.
            var addHeight = HubKeywayHeight_hKWH / 2;//Смещение вырезаемого тела по высоте на половину высоты канавки.
            // The body's height is a quarter of the smaller of width and height. For example,
            // width 10 and height 8 give a height of 2, and the top edge then sits at 6.
            var rWidth = HubKeywayWidth_hKWW < HubKeywayHeight_hKWH ? HubKeywayWidth_hKWW : HubKeywayHeight_hKWH;

            if (KeyType == KeyType.Woodruff)
            {
                // For the Woodruff key, the body spans a quarter of the width on each side,
                // because its profiles swap length and width.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, HubKeywayWidth_hKWW / 4 + addHeight));                   //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 4, 0, HubKeywayWidth_hKWW / 4 + addHeight));   //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(HubKeywayWidth_hKWW / 4, 0, addHeight));                            //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, addHeight));                           //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(-HubKeywayWidth_hKWW / 4, 0, HubKeywayWidth_hKWW / 4 + addHeight));  //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, HubKeywayWidth_hKWW / 4 + addHeight));                   //Точки профиля.
            }
            else
            {
                // For the other key types, the body spans a quarter of the length on each side of
                // the origin.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, rWidth / 4 + addHeight));                   //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, rWidth / 4 + addHeight));   //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(HubKeywayLength_hKWL / 4, 0, addHeight));                            //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, addHeight));                           //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(-HubKeywayLength_hKWL / 4, 0, rWidth / 4 + addHeight));  //Точки профиля.
                parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, rWidth / 4 + addHeight));                   //Точки профиля.
            }
        }

        /// <summary>
        /// Метод, который обрабатывает значения и заполняет фантом ступицы внутренней поверхностью, которая будет сопрягаться с шпоночным соединением.
        /// </summary>
        /// <param name="parameters">Параметры шпоночного соединения, которые изменяются.</param>
        private void CalculationHubBore(KeyOutParameters parameters)
        {
            // Without a bore there is no mating surface, and HubBorePlanePoints keeps the hidden
            // rotation-body profile added just before this call.
            if (!IsBoreCreated)//Если отверстие не создано, сопрягаемую ось не строим.
            {
                return;
            }
            parameters.HubBorePlanePoints.Clear();

            // a and b are the axial limits of the bore profile on either side of the keyway
            // origin. For example, hub length 50 with offset 10 gives a = 40 and b = -40.
            var a = (HubLength_hL - HubOffset_hO);
            var b = (HubOffset_hO - HubLength_hL);
            //Для цилиндрической шпонки другое задание смещения построения, поэтому расчет по этой ступице "a" и "b" противоположен.
            if (KeyType == KeyType.Cylindrical)
            {
                // For the cylindrical key, the construction origin sits differently, so the limits
                // are taken from the offset instead. With length 50 and offset 10 this gives a =
                // 10 and b = -40.
                b = -(HubLength_hL - HubOffset_hO);
                a = HubOffset_hO;
            }
            //Определение радиуса для построения сопрягаемой поверхности.
            var r = ShaftDiameter_shD / 2 + HubKeywayOffsetFromSideFace_hKOfSF;
            //Определение расположения сопрягаемой поверхности.
            if (TypeOfConnectedSurface == TypeOfConnectedSurface.Cylinder)
            {
                //Для тангенциальной шпонки необходимо использовать построение для цилиндрической поверхности с определенными поправками.
                if (KeyType == KeyType.Tangential)
                {
                    // For the tangential key, r uses the height after the swap, that is twice the
                    // original width. The profile is also moved sideways by half of the swapped
                    // width so that it lines up with the tangential key, which is offset from the
                    // centre plane.
                    r = ShaftDiameter_shD / 2 - HubKeywayHeight_hKWH;
                    var width = -HubKeywayWidth_hKWW / 2;
                    //Левый профиль.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, width, (ShaftDiameter_shD / 2) - r));       //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(a, width, (ShaftDiameter_shD / 2) - r));      //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(a, width, -r));                             //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(b, width, -r));                             //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(b, width, (ShaftDiameter_shD / 2) - r));      //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, width, (ShaftDiameter_shD / 2) - r));       //Точка профиля.
                }
                else if (KeyType == KeyType.Woodruff)
                {
                    //Левый профиль.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, (ShaftDiameter_shD / 2) - r));       //Точка профиля.
                    // The Woodruff profile runs along Y instead of X, because its horizontal and
                    // side profiles below exchange length and width.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, a, (ShaftDiameter_shD / 2) - r));      //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, a, -r));                             //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, b, -r));                             //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, b, (ShaftDiameter_shD / 2) - r));      //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, (ShaftDiameter_shD / 2) - r));       //Точка профиля.
                }
                else
                {
                    //Левый профиль.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, (ShaftDiameter_shD / 2) - r));       //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(a, 0, (ShaftDiameter_shD / 2) - r));      //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(a, 0, -r));                             //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(b, 0, -r));                             //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(b, 0, (ShaftDiameter_shD / 2) - r));      //Точка профиля.
                    parameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, (ShaftDiameter_shD / 2) - r));       //Точка профиля.
                }
            }
            else
            {
                var hub = new List<Point2D>();
                var center = new Point2D(0, 0);
                // Half of the cone's full taper angle, in degrees, with a sign that is positive
                // when the far diameter is larger. For example, diameters 40 and 50 over length 50
                // give atan2(10, 50) = 11.31 degrees, so 5.65 degrees; with the diameters swapped
                // it is -5.65. Equal diameters give 0, which makes the conical branch reduce to a
                // flat profile.
                var dopAngle = (HubBoreDiameter2_hBD2 > HubBoreDiameter_hBD ? (1) : (-1)) * Utilities.ToDegrees(Math.Atan2(Math.Abs(HubBoreDiameter_hBD - HubBoreDiameter2_hBD2), HubLength_hL)) / 2;
                // Despite its name, surfR holds the mean diameter, which is why the profile halves
                // it again below. Diameters 40 and 50 give surfR = 45 and a mid-length radius of
                // 22.5.
                var surfR = (HubBoreDiameter_hBD + HubBoreDiameter2_hBD2) / 2;
                r = (surfR / 2) + HubKeywayOffsetFromSideFace_hKOfSF;
                // This is the axial shift that compensates for tilting the profile by dopAngle. It
                // is half the keyway height times the sine of the angle. For example, height 10 at
                // 5.65 degrees gives about 0.49.
                var hubDop = HubKeywayHeight_hKWH * Math.Sin(Utilities.ToRadians(dopAngle)) / 2;

                if (KeyType == KeyType.Woodruff)
                {
                    hub.Add(new Point2D(0, (surfR / 2) - r));
                    hub.Add(new Point2D(a, (HubBoreDiameter_hBD / 2) - r));
                    hub.Add(new Point2D(a, -r));
                    hub.Add(new Point2D(b, -r));
                    hub.Add(new Point2D(b, (HubBoreDiameter2_hBD2 / 2) - r));
                    hub.Add(new Point2D(0, (surfR / 2) - r));
                    // The Woodruff profile lies along the other axis and takes its end diameters
                    // in reverse order. The tilt angle and its compensating shift are negated here
                    // so that the cone still leans the same way after the point mapping below.
                    dopAngle *= -1;
                    hubDop *= -1;
                }
                else
                {
                    hub.Add(new Point2D(0, (surfR / 2) - r));
                    hub.Add(new Point2D(a, (HubBoreDiameter2_hBD2 / 2) - r));
                    hub.Add(new Point2D(a, -r));
                    hub.Add(new Point2D(b, -r));
                    hub.Add(new Point2D(b, (HubBoreDiameter_hBD / 2) - r));
                    hub.Add(new Point2D(0, (surfR / 2) - r));
                }

                if (KeyDirectionBinding == KeyDirectionBinding.ToSurface)
                {
                    for (var j = 0; j < hub.Count; ++j)
                    {
                        // When the key is bound to the surface, each profile point is rotated
                        // about the origin by the negative half-angle, so the cut follows the
                        // cone's generatrix and not the hub axis. Then hubDop is subtracted along
                        // the key's length axis.
                        hub.ElementAt(j).RotateAround(center, -dopAngle);
                        if (KeyType == KeyType.Woodruff)
                        {
                            parameters.HubBorePlanePoints.Add(new PipePathPoint(0, hub.ElementAt(j).X - hubDop, hub.ElementAt(j).Y));   //Точка профиля.
                        }
                        else
                        {
                            parameters.HubBorePlanePoints.Add(new PipePathPoint(hub.ElementAt(j).X - hubDop, 0, hub.ElementAt(j).Y));   //Точка профиля.
                        }
                    }
                }
                else
                {
                    for (var j = 0; j < hub.Count; ++j)
                    {
                        if (KeyType == KeyType.Woodruff)
                        {
                            parameters.HubBorePlanePoints.Add(new PipePathPoint(0, hub.ElementAt(j).X, hub.ElementAt(j).Y));   //Точка профиля.
                        }
                        else
                        {
                            parameters.HubBorePlanePoints.Add(new PipePathPoint(hub.ElementAt(j).X, 0, hub.ElementAt(j).Y));   //Точка профиля.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод для заполнения класса с переменными, необходимыми для создания спецификации.
        /// </summary>
        public KeyPrototypeVariables SetHubKeywayPrototypeVariables()
        {
            // All specification names and classifications are empty, and every flag is zero, so
            // this key produces no specification entry of its own.
            return new KeyPrototypeVariables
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
        #endregion
    }
}
