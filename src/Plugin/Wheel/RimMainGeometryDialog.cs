/*
 * Builds the rim geometry page of a wheel dialog and keeps it in step with the rim data held by a
 * `WheelDialogHandler`. The constructor creates every control on `Parent` and registers each one
 * with the shared `DialogEvents`, so edits raise the dialog's change handling. `UpdateData` is
 * then called for the selected rim. It either writes the control values into `handler.Input.Rim`
 * (when the handler reports `IsSaved`) or loads them back. After that it recomputes visibility,
 * binding modes and leading-axis state. For a bevel gear with a start binding, local functions
 * derive minimum and maximum limits for rim length, crown offset and pitch cone top distance from
 * the rim's 2D preview outline and the connected hub's outer diameter.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Базовый класс для интерфейса создания геометрии объекта, обод
    /// </summary>
    internal class RimMainGeometryDialog : WheelEntityAbstractDialog
    {
        #region Fields

        /// <summary>
        /// Toggle упрощённого просмотра
        /// </summary>
        internal ToggleControl SimplifiedPreviewToggle { get; }

        /// <summary>
        /// Параметр длины обода
        /// </summary>
        internal NumericInputControlWithHint LengthNumeric { get; }

        /// <summary>
        /// Выбор сложного обода
        /// </summary>
        internal ToggleControl IsCompoundToggle { get; }

        /// <summary>
        /// Внутренння диаметр
        /// </summary>
        internal NumericInputControl InnerDiameterNumeric { get; }

        /// <summary>
        /// Внешний диаметр
        /// </summary>
        internal NumericInputControl OuterDiameterNumeric { get; }

        /// <summary>
        /// Средний диаметр
        /// </summary>
        internal NumericInputControl MiddleDiameterNumeric { get; }

        /// <summary>
        /// Внутренний диаметр зуба
        /// </summary>
        internal NumericInputControl InnerToothTipDiameterNumeric { get; }

        /// <summary>
        /// Длина зуба
        /// </summary>
        internal NumericInputControl ToothFaceLengthNumeric { get; }

        /// <summary>
        /// Длинна прорезки
        /// </summary>
        internal NumericInputControl ToolGapNumeric { get; }

        /// <summary>
        /// Угол вершин зубьев
        /// </summary>
        internal NumericInputControl ConeAngle { get; }

        /// <summary>
        /// Внутренний диаметр конуса выступов
        /// </summary>
        internal NumericInputControl InnerInsideConeDiameter { get; }

        /// <summary>
        /// Внешний диаметр конуса выступов
        /// </summary>
        internal NumericInputControl InnerOutsideConeDiameter { get; }

        /// <summary>
        /// Диаметр вершин, при обработке
        /// </summary>
        internal NumericInputControl OuterInsideConeDiameter { get; }

        /// <summary>
        /// Диаметр вершин существующих зубьев
        /// </summary>
        internal NumericInputControl OuterOutsideConeDiameter { get; }

        /// <summary>
        /// Выбор типа позиционирования конического колеса
        /// </summary>
        internal BevelGearPositioningTypeSelect BevelGearPositioningTypeSelect { get; }

        /// <summary>
        /// Смещение корончатого венца
        /// </summary>
        internal NumericInputControlWithHint CrownOffset { get; }

        /// <summary>
        /// Расстояние до вершины делительного конуса
        /// </summary>
        internal NumericInputControlWithHint PitchConeTopDistance { get; }

        /// <summary>
        /// Ширина корончатого венца
        /// </summary>
        internal NumericInputControl CrownWidth { get; }

        /// <summary>
        /// Выбор стороны торца, на котором расположено зубчатое колесо
        /// </summary>
        internal InternalGearSideSelect InternalGearSideSelect { get; }

        /// <summary>
        /// Координата X ступени стартовой
        /// </summary>
        internal NumericInputControl OffsetXNumeric { get; }

        /// <summary>
        /// Координата X стартового обода
        /// </summary>
        internal NumericInputControl OffsetGearXNumeric { get; }

        /// <summary>
        /// Начальная групп отрисовки рамок
        /// </summary>
        internal EntityBindingFrame EntityStartBindingGroup { get; }

        /// <summary>
        /// Конечная групп отрисовки рамок
        /// </summary>
        internal EntityBindingFrame EntityEndBindingGroup { get; }

        /// <summary>
        /// Имя обода передачи
        /// </summary>
        internal WheelNameControl RimNameControl { get; }

        /// <summary>
        /// Имя ступени обода
        /// </summary>
        internal WheelNameControl RimStepNameControl { get; }

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates the controls in a fixed sequence, each added to `Parent` in the order written
        /// here. Each input is routed through `dialogEvents`, either by an explicit
        /// `SubscribeToChanges` call or through the `AddNumeric` and `AddNumericWithHint` helpers
        /// that receive it. No values are loaded here; `UpdateData` fills the controls once a rim
        /// is selected.
        /// </summary>
        public RimMainGeometryDialog(DialogEvents dialogEvents)
        {
            // Stored on the base class before any control is created, so the inherited state is
            // set by the time the first control is added.
            DialogEvents = dialogEvents;
            // The object initializer sets the label before the control is passed to `Parent.Add`,
            // whose return value is kept as the property.
            RimNameControl = Parent.Add(new WheelNameControl
            {
                Label = Resources.IDS_WheelRimName
            });
            // The name control handles its own text changes through its `NameControl_TextChanged`
            // method. It is also subscribed to the dialog events on the next line, so both paths
            // fire on an edit.
            RimNameControl.TextChanged += RimNameControl.NameControl_TextChanged;
            dialogEvents.SubscribeToChanges(RimNameControl);

            RimStepNameControl = Parent.Add(new WheelNameControl
            {
                Label = Resources.IDS_ShaftStepName
            });
            RimStepNameControl.TextChanged += RimStepNameControl.NameControl_TextChanged;
            dialogEvents.SubscribeToChanges(RimStepNameControl);

            // Toggles are registered explicitly because they are added with `Parent.Add` rather
            // than through a numeric helper.
            SimplifiedPreviewToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_Wheel_Rim_SimlifiedPreview });
            dialogEvents.SubscribeToChanges(SimplifiedPreviewToggle);

            IsCompoundToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_Wheel_Rim_IsCompound });
            dialogEvents.SubscribeToChanges(IsCompoundToggle);

            // Hinted numeric inputs carry a construction hint value that `SetHintState` later
            // passes to the preview. Focus changes on these three hinted inputs (length, crown
            // offset, pitch cone distance) also call `TriggerInputChanged`, not only value edits.
            LengthNumeric = AddNumericWithHint(dialogEvents, Resources.IDS_Wheel_Rim_Length, WheelElementConstructionHint.WheelRimBaseLength);
            LengthNumeric.FocusChanged += TriggerInputChanged;

            // Plain numeric inputs are created and subscribed by `AddNumeric`, so no separate
            // `SubscribeToChanges` call follows them.
            OuterDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_OuterDiameter);
            MiddleDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_MiddleDiameter);
            InnerDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_InnerDiameter);

            // Both offset inputs are created with the same resource label. `UpdateData` binds them
            // to `OffsetsX` and `OffsetGearsX` respectively.
            OffsetXNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_OffsetX);
            OffsetGearXNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_OffsetX);

            // Enum selectors are added directly and then subscribed, in the same way as the
            // toggles.
            InternalGearSideSelect = Parent.Add(new InternalGearSideSelect());
            dialogEvents.SubscribeToChanges(InternalGearSideSelect);

            InnerToothTipDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_ToothDiameter);

            ToothFaceLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_ToothFaceLength);

            ToolGapNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_ToolGapNumeric);

            // These cone inputs are filled in `UpdateData` from the rim's cone tip angle and cone
            // diameter parameters.
            ConeAngle = AddNumeric(dialogEvents, Resources.IDS_Wheel_ConeAngle);
            InnerInsideConeDiameter = AddNumeric(dialogEvents, Resources.IDS_Wheel_InnerInsideConeDiameter);
            InnerOutsideConeDiameter = AddNumeric(dialogEvents, Resources.IDS_Wheel_InnerOutsideConeDiameter);
            OuterInsideConeDiameter = AddNumeric(dialogEvents, Resources.IDS_Wheel_OuterInsideConeDiameter);
            OuterOutsideConeDiameter = AddNumeric(dialogEvents, Resources.IDS_Wheel_OuterOutsideConeDiameter);

            // The selected positioning type controls whether `CrownOffset` is shown; that choice
            // is made at the end of `UpdateData`.
            BevelGearPositioningTypeSelect = Parent.Add(new BevelGearPositioningTypeSelect());
            dialogEvents.SubscribeToChanges(BevelGearPositioningTypeSelect);

            // The crown offset and pitch cone top distance inputs get their min/max limits from
            // the local geometry functions in `UpdateData`, but only for a bevel rim with a start
            // binding.
            CrownOffset = AddNumericWithHint(dialogEvents, Resources.IDS_Wheel_CrownOffset, WheelElementConstructionHint.WheelRimBevelGearCrownOffset);
            CrownOffset.FocusChanged += TriggerInputChanged;

            PitchConeTopDistance = AddNumericWithHint(dialogEvents, "Расстояние до вершины делительного конуса", WheelElementConstructionHint.WheelRimPitchConeTopDistance);
            PitchConeTopDistance.FocusChanged += TriggerInputChanged;

            CrownWidth = AddNumeric(dialogEvents, Resources.IDS_Wheel_CrownWidth);

            // Each binding frame adds its own group to `Parent`. The nested initializer sets
            // `HeaderText` on the frame's `Parent` group, not on the dialog. The `false` argument
            // is passed through unchanged to both frames.
            EntityStartBindingGroup = new EntityBindingFrame(Parent, dialogEvents, false) { Parent = { HeaderText = Resources.IDS_Wheel_Model_Start_Binding_Position } };
            EntityEndBindingGroup = new EntityBindingFrame(Parent, dialogEvents, false) { Parent = { HeaderText = Resources.IDS_Wheel_Model_End_Binding_Position } };
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Synchronises the page with the rim selected in `handler.SelectionData.Rim`. After the
        /// range check, the rim's data is written or read by `index`, with `stepIndex` fixed at 0.
        /// Step order matters: binding groups are refreshed first, then save/load, then binding
        /// modes, numeric values, visibility, and finally the bevel limits. The bevel limits read
        /// the preview outline that already exists for this rim.
        /// </summary>
        public void UpdateData(WheelDialogHandler handler)
        {
            // `isSaved` chooses the direction of every transfer below. When true, control values
            // go into the rim data; when false, data goes into the controls.
            var isSaved = handler.IsSaved;
            // The index is captured once, and every local function closes over it. All of them
            // therefore read the same entry of `Preview2DRims`, `RimModelDatas` and the rim input
            // lists.
            var index = handler.SelectionData.Rim.SelectedElementIndex;

            // Upper limit for rim length. It intersects the rim's end edge (through outline points
            // 3 and 4) with the line at the hub's outer radius, then measures along X from outline
            // point 0. For example, with point 0 at X = 10 and the intersection at X = 55, the
            // limit is 45.
            double GetBevelMaxRimLength()
            {
                // Outline points are taken by position with `ElementAt`, so the preview outline
                // must hold at least five points (indices 0 to 4).
                var rimStartPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(0).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(0).Y);
                var rimEndPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).Y);
                var rimFootPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).Y);

                var rimLine = new ConstructionLine(rimEndPoint, rimFootPoint);

                // With no connected hub, the diameter stays 0, so the hub line passes through (0,
                // 0) instead of a hub radius.
                var hubIndex = -1;
                var hubOuterDiameter = 0.0;

                if (handler.WheelModelData.RimModelDatas[index].ConnectedHubs.Count > 0)
                {
                    // Only the first connected hub is used, even when several are listed.
                    hubIndex = handler.WheelModelData.RimModelDatas[index].ConnectedHubs.FirstOrDefault();

                    hubOuterDiameter = handler.WheelModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD;
                }

                // A line through (0, hubOuterDiameter / 2) with angle 0. For a hub outer diameter
                // of 80, it passes through (0, 40).
                var hubLine = new ConstructionLine(new Point2D(0, hubOuterDiameter / 2), 0);

                Point2D intersectionPoint;
                // Only the out point is used; the return value of `LinesIntersection` is not
                // checked.
                Point2D.LinesIntersection(rimLine, hubLine, out intersectionPoint);

                // `Math.Abs` makes the result a distance, whichever side of the start point the
                // intersection lies on.
                var bevelGearLength = Math.Abs(intersectionPoint.X - rimStartPoint.X);

                return bevelGearLength;
            }

            // Lower limit for rim length. It intersects the rim's end edge (points 3 and 4) with a
            // foot cone line through (lineCrownX, 0), then measures along X from outline point 0.
            // Here `coneSide` stays 1, so the foot cone line's angle argument is always 180 −
            // ConeFootAngle_deltaF; for deltaF = 30 that is 150.
            double GetBevelMinRimLength()
            {
                var wheelmodeldata = handler.WheelModelData;

                // This value stays 0 unless the rim's binding type is `MoveGearToWheel`, so in
                // that case the cone line starts at the origin.
                var lineCrownXIntersectionPointValue = 0.0;

                var coneSide = 1.0;

                var rimStartPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(0).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(0).Y);

                var firstEndPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).Y);
                var bottomPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).Y);
                // The start of the cone line on X depends on the crown direction. With
                // LeadingOffsetX = 5, RimOriginXValue = 20 and RimLength_rL = 30, it is −5 + 20 =
                // 15 normally, and 5 + 30 + 20 = 55 when the crown is reversed.
                if (wheelmodeldata.RimModelDatas[index].TypeOfBindingWithGear
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    lineCrownXIntersectionPointValue = -wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                   + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                    if (wheelmodeldata.RimModelDatas[index].IsGearCrownReversed)
                    {
                        lineCrownXIntersectionPointValue = wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                       + wheelmodeldata.RimModelDatas[index].RimLength_rL
                                       + wheelmodeldata.RimModelDatas[index].RimOriginXValue;
                    }
                }

                var lineBevel = new ConstructionLine(
                    new Point2D(lineCrownXIntersectionPointValue, 0),
                    180 - coneSide * handler.WheelModelData.RimModelDatas[index].ConeFootAngle_deltaF);

                Point2D intersectionPoint;
                Point2D.LinesIntersection(
                    new ConstructionLine(firstEndPoint, bottomPoint),
                    lineBevel,
                    out intersectionPoint);

                // Measured from outline point 0, like the upper limit, so both rim length bounds
                // share the same reference.
                var bevelGearLength = Math.Abs(intersectionPoint.X - rimStartPoint.X);

                return bevelGearLength;
            }

            // Upper limit for crown offset. It intersects the outer rim edge (points 1 and 2) with
            // the hub-radius line and measures along X from point 2. For example, with point 2 at
            // X = 25 and the intersection at X = 70, the limit is 45. Without a connected hub, the
            // hub line goes through (0, 0).
            double GetBevelMaxCrownOffset()
            {
                var crownStartPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).Y);
                var rimOuterLeftPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).Y);
                var rimOuterRightPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).Y);

                // `crownPoint` is the same outline point 2 that also serves as the right end of
                // the outer edge.
                var crownPoint = crownStartPoint;

                var rimOuterLine = new ConstructionLine(rimOuterLeftPoint, rimOuterRightPoint);

                var hubIndex = -1;
                var hubOuterDiameter = 0.0;

                if (handler.WheelModelData.RimModelDatas[index].ConnectedHubs.Count > 0)
                {
                    hubIndex = handler.WheelModelData.RimModelDatas[index].ConnectedHubs.FirstOrDefault();

                    hubOuterDiameter = handler.WheelModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD;
                }

                var hubLine = new ConstructionLine(new Point2D(0, hubOuterDiameter / 2), 0);

                Point2D intersectionPoint;
                Point2D.LinesIntersection(rimOuterLine, hubLine, out intersectionPoint);

                var bevelGearMaxOffsetValue = Math.Abs(intersectionPoint.X - crownPoint.X);

                return bevelGearMaxOffsetValue;
            }

            // Lower limit for crown offset. A foot cone line is built in the same way as for the
            // minimum rim length. It is intersected with both the outer rim edge (points 1–2) and
            // the end edge (points 3–4), and the larger of the two offsets wins.
            double GetBevelMinCrownOffset()
            {
                var wheelmodeldata = handler.WheelModelData;
                var lineCrownXIntersectionPointValue = 0.0;

                var coneSide = 1.0;

                var crownStartPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).Y);
                var leftRimPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).Y);
                var firstEndPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).Y);
                var secondEndPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).Y);
                var bottomPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).Y);
                var crownPoint = crownStartPoint;

                if (wheelmodeldata.RimModelDatas[index].TypeOfBindingWithGear
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    // The same crown-direction choice as in `GetBevelMinRimLength`:
                    // −LeadingOffsetX + origin, or LeadingOffsetX + RimLength_rL + origin when
                    // reversed.
                    lineCrownXIntersectionPointValue = -wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                   + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                    if (wheelmodeldata.RimModelDatas[index].IsGearCrownReversed)
                    {
                        lineCrownXIntersectionPointValue = wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                       + wheelmodeldata.RimModelDatas[index].RimLength_rL
                                       + wheelmodeldata.RimModelDatas[index].RimOriginXValue;
                    }
                }

                // `coneSide` is not flipped in this function, so the angle argument is always 180
                // − ConeFootAngle_deltaF.
                var lineBevel = new ConstructionLine(
                    new Point2D(lineCrownXIntersectionPointValue, 0),
                    180 - coneSide * handler.WheelModelData.RimModelDatas[index].ConeFootAngle_deltaF);

                Point2D intersectionPoint;
                // `intersectionPoint` lies on the end edge of the rim outline.
                Point2D.LinesIntersection(
                    new ConstructionLine(secondEndPoint, bottomPoint),
                    lineBevel,
                    out intersectionPoint);

                Point2D leftIntersectionPoint;
                // `leftIntersectionPoint` lies on the outer edge, between points 1 and 2.
                Point2D.LinesIntersection(
                    new ConstructionLine(leftRimPoint, firstEndPoint),
                    lineBevel,
                    out leftIntersectionPoint);

                // The comparison uses absolute X values. The end-edge candidate also subtracts the
                // rim length. For example, with outer-edge X = 40, crown X = 25, end-edge X = 80
                // and length 30, the candidates are 15 and 25, so the minimum is 25.
                var minValue = Math.Max(
                    (Math.Abs(leftIntersectionPoint.X) - Math.Abs(crownPoint.X)),
                    (Math.Abs(intersectionPoint.X) - Math.Abs(crownPoint.X) - wheelmodeldata.RimModelDatas[index].RimLength_rL));

                return minValue;
            }

            // Upper limit for pitch cone top distance. It takes where the outer rim edge meets the
            // hub-radius line and measures along X to the point where the pitch cone line crosses
            // the axis. The pitch cone line's angle argument uses ConePitchAngle_delta.
            double GetBevelMaxPitchConeTopDistance()
            {
                var wheelmodeldata = handler.WheelModelData;
                var rimOuterLeftPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).Y);
                var rimOuterRightPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).Y);

                var rimOuterLine = new ConstructionLine(rimOuterLeftPoint, rimOuterRightPoint);

                var hubIndex = -1;
                var hubOuterDiameter = 0.0;

                if (handler.WheelModelData.RimModelDatas[index].ConnectedHubs.Count > 0)
                {
                    hubIndex = handler.WheelModelData.RimModelDatas[index].ConnectedHubs.FirstOrDefault();

                    hubOuterDiameter = handler.WheelModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD;
                }

                var hubLine = new ConstructionLine(new Point2D(0, hubOuterDiameter / 2), 0);

                Point2D intersectionPoint;
                Point2D.LinesIntersection(rimOuterLine, hubLine, out intersectionPoint);

                // Both start values are chosen by the same rule, so they always end up equal. Each
                // is 0 unless the binding type is `MoveGearToWheel`.
                var lineCrownXIntersectionPointValue = 0.0;
                var pitchConeCrownXIntersectionPointValue = 0.0;
                var coneSide = 1.0;
                if (handler.WheelModelData.RimModelDatas[index].TypeOfBindingWithGear
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    lineCrownXIntersectionPointValue = -handler.WheelModelData.RimModelDatas[index].LeadingOffsetX
                                   + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                    pitchConeCrownXIntersectionPointValue = -wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                                + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                    if (wheelmodeldata.RimModelDatas[index].IsGearCrownReversed)
                    {
                        lineCrownXIntersectionPointValue = wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                       + wheelmodeldata.RimModelDatas[index].RimLength_rL
                                       + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                        pitchConeCrownXIntersectionPointValue = wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                       + wheelmodeldata.RimModelDatas[index].RimLength_rL
                                       + wheelmodeldata.RimModelDatas[index].RimOriginXValue;
                    }
                }

                // The cone direction depends only on the crown reversal flag, independent of the
                // binding type. For ConePitchAngle_delta = 20, the angle argument is 160 normally
                // and 200 when the crown is reversed.
                if (wheelmodeldata.RimModelDatas[index].IsGearCrownReversed)
                {
                    coneSide = -1;
                }

                var pitchConeLine = new ConstructionLine(
                    new Point2D(lineCrownXIntersectionPointValue, 0),
                    180 - coneSide * wheelmodeldata.RimModelDatas[index].ConePitchAngle_delta);

                var pitchConeBevelLine = new ConstructionLine(
                    new Point2D(pitchConeCrownXIntersectionPointValue, 0),
                    180 - coneSide * wheelmodeldata.RimModelDatas[index].ConeFootAngle_deltaF);

                // The distance runs from the hub intersection to the pitch line's X-axis crossing
                // reported by `XValueIntersectionWithAxis`. For example, with the intersection at
                // X = 60 and the crossing at X = 15, the result is 45.
                var PitchBevelMaxLength = Math.Abs(intersectionPoint.X - pitchConeLine.XValueIntersectionWithAxis);

                return PitchBevelMaxLength;
            }

            // Lower limit for pitch cone top distance. The foot cone line is intersected with the
            // outer rim edge (points 1–2) and with the end edge (points 3–4). Each X is measured
            // to the pitch line's axis crossing, with the rim length subtracted from the end-edge
            // distance. The larger of the two values is returned.
            double GetBevelMinPitchConeTopDistance()
            {
                var wheelmodeldata = handler.WheelModelData;
                var rimOuterLeftPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(1).Y);
                var rimOuterRightPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(2).Y);
                var secondEndPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(3).Y);
                var bottomPoint = new Point2D(
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).X,
                    handler.WheelModelData.Preview2DRims[index].Points.ElementAt(4).Y);

                // Although named `firstEndLine`, this line runs through outline points 3 and 4,
                // the same end edge used by the rim length limits.
                var firstEndLine = new ConstructionLine(secondEndPoint, bottomPoint);

                var rimOuterLine = new ConstructionLine(rimOuterLeftPoint, rimOuterRightPoint);

                var lineCrownXIntersectionPointValue = 0.0;
                var pitchConeCrownXIntersectionPointValue = 0.0;
                var coneSide = 1.0;
                if (handler.WheelModelData.RimModelDatas[index].TypeOfBindingWithGear
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    lineCrownXIntersectionPointValue = -handler.WheelModelData.RimModelDatas[index].LeadingOffsetX
                                   + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                    pitchConeCrownXIntersectionPointValue = -wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                                + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                    if (wheelmodeldata.RimModelDatas[index].IsGearCrownReversed)
                    {
                        lineCrownXIntersectionPointValue = wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                       + wheelmodeldata.RimModelDatas[index].RimLength_rL
                                       + wheelmodeldata.RimModelDatas[index].RimOriginXValue;

                        pitchConeCrownXIntersectionPointValue = wheelmodeldata.RimModelDatas[index].LeadingOffsetX
                                       + wheelmodeldata.RimModelDatas[index].RimLength_rL
                                       + wheelmodeldata.RimModelDatas[index].RimOriginXValue;
                    }
                }

                if (wheelmodeldata.RimModelDatas[index].IsGearCrownReversed)
                {
                    coneSide = -1;
                }

                var pitchConeLine = new ConstructionLine(
                    new Point2D(lineCrownXIntersectionPointValue, 0),
                    180 - coneSide * wheelmodeldata.RimModelDatas[index].ConePitchAngle_delta);

                var pitchConeBevelLine = new ConstructionLine(
                    new Point2D(pitchConeCrownXIntersectionPointValue, 0),
                    180 - coneSide * wheelmodeldata.RimModelDatas[index].ConeFootAngle_deltaF);

                Point2D intersectionPoint;
                // This intersection uses the foot cone line (ConeFootAngle_deltaF), while the
                // reference X comes from the pitch cone line.
                Point2D.LinesIntersection(rimOuterLine, pitchConeBevelLine, out intersectionPoint);

                Point2D intersectionPoint2;
                Point2D.LinesIntersection(firstEndLine, pitchConeBevelLine, out intersectionPoint2);

                // For example, with the outer-edge hit at X = 50, the axis crossing at X = 15, the
                // end-edge hit at X = 90 and a length of 30, the candidates are 35 and 45, so the
                // result is 45.
                var PitchBevelMaxLength = Math.Max(
                    Math.Abs(intersectionPoint.X - pitchConeLine.XValueIntersectionWithAxis),
                    (Math.Abs(intersectionPoint2.X - pitchConeLine.XValueIntersectionWithAxis) - wheelmodeldata.RimModelDatas[index].RimLength_rL));

                return PitchBevelMaxLength;
            }

            // Registers the three hinted inputs with the model's preview hint. It is called only
            // when `WheelModelData` exists.
            void SetHintState()
            {
                handler.Input.Model.PreviewHint.SetHint(CrownOffset);
                handler.Input.Model.PreviewHint.SetHint(LengthNumeric);
                handler.Input.Model.PreviewHint.SetHint(PitchConeTopDistance);
            }

            // Every per-step list below is read and written at step 0 only.
            var stepIndex = 0;

            var rim = handler.Input.Rim;

            // The upper bound passed is rim.Count. The rest of the update runs only for an index
            // this check accepts.
            var inRange = Utils.InRange(index, 0, rim.Count);

            if (!inRange)
            {
                return;
            }

            // `rimId` identifies the rim independently of its position. It is used for binding
            // lookups and for loading the binding objects, while most other data is addressed by
            // `index`.
            var rimId = handler.Wheel.Input.Rim.IDs[index];

            var innerRimIndex = 0;

            // Model data can be absent. In that case no current index is recorded, no hints are
            // set, and the inner diameter is simply shown.
            if (handler.WheelModelData != null)
            {
                // Records the selected rim as current in the shared model data.
                handler.WheelModelData.CurrentRimIndex = index;

                // Uses the first connected inner rim, or −1 when the rim has none.
                innerRimIndex = handler.WheelModelData.RimModelDatas[index].ConnectedInnerRims.Count > 0 ?
                                handler.WheelModelData.RimModelDatas[index].ConnectedInnerRims[0] :
                                -1;

                SetHintState();
            }

            // The ID is cast to `ulong` for `SelectedRimId`; the unshown lists store it in another
            // type.
            handler.Wheel.Input.Rim.SelectedRimId = (ulong)handler.Wheel.Input.Rim.IDs[index];

            // `inRange` is always true at this point because of the early return, so these
            // controls are made visible unconditionally.
            LengthNumeric.IsVisible = inRange;
            OuterDiameterNumeric.IsVisible = inRange;
            // This reads the toggle as it stands at this point, which is before the load branch
            // below sets it from stored data. Moving that load earlier would change which value
            // decides this visibility.
            MiddleDiameterNumeric.IsVisible = inRange && (IsCompoundToggle.CheckState == default(CheckState));

            if (handler.WheelModelData != null)
            {
                // An inner diameter is shown only when disks or spokes are attached. Single rims
                // check their own connections, while compound rims check the first connected
                // inner rim.
                if (handler.WheelModelData.RimModelDatas[index].TypeOfRim == TypeOfRim.Single)
                {
                    InnerDiameterNumeric.IsVisible = inRange && ((handler.WheelModelData.RimModelDatas[index].ConnectedDisks.Count != 0)
                        || (handler.WheelModelData.RimModelDatas[index].ConnectedSpokes.Count != 0));
                }
                else
                {
                    InnerDiameterNumeric.IsVisible = inRange && ((handler.WheelModelData.InnerRimModelDatas[innerRimIndex].ConnectedDisks.Count != 0)
                        || (handler.WheelModelData.InnerRimModelDatas[innerRimIndex].ConnectedSpokes.Count != 0));
                }
            }
            else
            {
                // With no model data there are no connection lists to inspect, so the inner
                // diameter stays visible.
                InnerDiameterNumeric.IsVisible = inRange;
            }

            EntityStartBindingGroup.Parent.IsVisible = inRange;
            EntityEndBindingGroup.Parent.IsVisible = inRange;

            // The binding frames refresh before the leading-axis check, because
            // `IsLeadingAxisChanged` is read right after these calls.
            EntityStartBindingGroup.UpdateData(handler, BindingPosition.Start);
            EntityEndBindingGroup.UpdateData(handler, BindingPosition.End);

            // The flag is handled once: it is cleared first, then the model's leading axis is
            // updated.
            if (EntityStartBindingGroup.IsLeadingAxisChanged)
            {
                EntityStartBindingGroup.IsLeadingAxisChanged = false;

                // With no leading binding the axis falls back to X. A leading binding owned by a
                // rim takes the frame's selected axis and marks the reference changed. A binding
                // owned by any other entity clears that mark.
                if (handler.Input.Model.BindingMaster.LeadingBinding == null)
                {
                    handler.Input.Model.LeadingAxis = LeadingAxis.X;
                }
                else if (handler.Input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Rim)
                {
                    handler.Input.Model.LeadingAxis = EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum;
                    handler.Input.Model.IsLeadingReferenceChanged = true;
                }
                else
                {
                    handler.Input.Model.IsLeadingReferenceChanged = false;
                }
            }

            // The save and load branches move the same fields in opposite directions: names,
            // positioning type, leading axis, compound and preview flags, axis reversal, binding
            // objects and internal gear side. Adding a field to one branch without the other
            // breaks the round trip.
            if (isSaved)
            {
                // A name is transferred only when the name list has an entry at this index. The
                // step name likewise needs step 0 to exist for this rim.
                if (Utils.InRange(index, 0, rim.Names.Count))
                {
                    RimNameControl.SaveWheelElementName(rim.Names[index]);
                }

                if (rim.OuterStepNames.DoesStepIndexExist(index, stepIndex))
                {
                    RimStepNameControl.SaveWheelElementName(rim.OuterStepNames.Get(index, stepIndex));
                }

                rim.BevelGearPositioningTypes.Set(index, stepIndex, BevelGearPositioningTypeSelect.SelectedEnum);
                rim.LeadingAxes.Set(index, stepIndex, EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum);
                rim.IsCompoundRim.Set(index, stepIndex, IsCompoundToggle.IsChecked.GetValueOrDefault());
                rim.SimplifiedPreview.Set(index, stepIndex, SimplifiedPreviewToggle.IsChecked.GetValueOrDefault());

                // The axis reversal is stored as the start frame's button state; the end frame has
                // no reversal state here.
                rim.IsAxisDirectionReversed.Set(index, stepIndex, EntityStartBindingGroup.IsChangeAxisDirectionButtonActive);

                // Only the first selected object of each frame is stored, cast to `Object3D`. With
                // nothing selected, null is stored at this index.
                handler.Wheel.RimStartBindingArray.SetValue(
                    EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.FirstOrDefault()?.ModelObject
                    as Object3D, index);
                handler.Wheel.RimEndBindingArray.SetValue(
                    EntityEndBindingGroup.CircleEdgeOrLCSSelect.Objects.FirstOrDefault()?.ModelObject
                    as Object3D, index);

                rim.InternalGearSides.Set(index, stepIndex, InternalGearSideSelect.SelectedEnum);
            }
            else
            {
                if (Utils.InRange(index, 0, rim.Names.Count))
                {
                    RimNameControl.LoadWheelElementName(rim.Names[index]);
                }

                if (rim.OuterStepNames.DoesStepIndexExist(index, stepIndex))
                {
                    RimStepNameControl.LoadWheelElementName(rim.OuterStepNames.Get(index, stepIndex));
                }

                BevelGearPositioningTypeSelect.Load(rim.BevelGearPositioningTypes.Get(index, stepIndex));
                EntityStartBindingGroup.LeadingAxisSelect.Load(rim.LeadingAxes.Get(index, stepIndex));
                EntityStartBindingGroup.IsChangeAxisDirectionButtonActive = rim.IsAxisDirectionReversed.Get(index, stepIndex);

                // The toggles are set inside a `SuppressEvents` scope, so loading stored values is
                // kept separate from the change notifications a user edit produces.
                using (IsCompoundToggle.SuppressEvents())
                {
                    IsCompoundToggle.IsChecked = rim.IsCompoundRim.Get(index, stepIndex);
                }

                using (SimplifiedPreviewToggle.SuppressEvents())
                {
                    SimplifiedPreviewToggle.IsChecked = rim.SimplifiedPreview.Get(index, stepIndex);
                }

                // Only the `Clear` runs while events are suppressed. The `Add` below runs after
                // the scope ends.
                using (EntityStartBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                {
                    EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                }

                // The binding objects are read back by `rimId`, while the save branch writes them
                // by `index`.
                if (handler.Wheel.RimStartBindingArray.GetValue(rimId) != null)
                {
                    EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.RimStartBindingArray.GetValue(rimId));
                }

                using (EntityEndBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                {
                    EntityEndBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                }

                if (handler.Wheel.RimEndBindingArray.GetValue(rimId) != null)
                {
                    EntityEndBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.RimEndBindingArray.GetValue(rimId));
                }

                InternalGearSideSelect.Load(rim.InternalGearSides.Get(index, stepIndex));
            }

            // The bindings are looked up by rim ID and position. Either one may be null when that
            // end of the rim is unbound.
            var bindingStart = handler.Input.Model.BindingMaster.GetBindingByItemData(
                WheelEntity.Rim, rimId, BindingPosition.Start);
            var bindingEnd = handler.Input.Model.BindingMaster.GetBindingByItemData(
                  WheelEntity.Rim, rimId, BindingPosition.End);

            // A binding to a plugin-created external operation switches its group (start or end)
            // to plugin entity mode. Every other case uses native mode.
            if (bindingStart != null
                && rim.TypeOfBindingWithGears.Get(index, stepIndex) == TypeOfBindingWithGear.MoveGearToWheel)
            {
                // Plugin entity mode is used only for a start binding on a `MoveGearToWheel` rim
                // whose bound document object is an `ExternalOperation`. A non-null binding to any
                // other object falls back to native mode.
                if (handler.Document.GetObjectById(bindingStart.ObjectId) is ExternalOperation extOp)
                {
                    // The selection control is filled from the external operation before the frame
                    // switches mode.
                    UpdateObjectSelected(extOp, EntityStartBindingGroup.ObjectSelected);
                    EntityStartBindingGroup.SetPluginEntityMode(true, false);
                }
                else
                {
                    EntityStartBindingGroup.SetNativeMode();
                }
            }
            else
            {
                EntityStartBindingGroup.SetNativeMode();
            }

            // The end group applies the same rule as the start group, with all three conditions
            // folded into one test.
            if (bindingEnd != null
                && rim.TypeOfBindingWithGears.Get(index, stepIndex) == TypeOfBindingWithGear.MoveGearToWheel
                && handler.Document.GetObjectById(bindingEnd.ObjectId) is ExternalOperation endOp)
            {
                UpdateObjectSelected(endOp, EntityEndBindingGroup.ObjectSelected);
                EntityEndBindingGroup.SetPluginEntityMode(true, false);
            }
            else
            {
                EntityEndBindingGroup.SetNativeMode();
            }

            // Each numeric input saves into or loads from its parameter at this index, following
            // `isSaved`.
            LengthNumeric.UpdateData(rim.Lengths.GetParameter(index), isSaved, true);
            OuterDiameterNumeric.UpdateData(rim.OuterDiameters.GetParameter(index), isSaved, true);
            MiddleDiameterNumeric.UpdateData(rim.MiddleDiameters.GetParameter(index), isSaved, true);
            InnerDiameterNumeric.UpdateData(rim.InnerDiameters.GetParameter(index), isSaved, true);
            InnerToothTipDiameterNumeric.UpdateData(rim.InnerToothTipDiameters.GetParameter(index), isSaved, true);
            ToothFaceLengthNumeric.UpdateData(rim.ToothFaceLengths.GetParameter(index), isSaved, true);
            ToolGapNumeric.UpdateData(rim.ToolGaps.GetParameter(index), isSaved, true);
            OffsetXNumeric.UpdateData(rim.OffsetsX.GetParameter(index), isSaved, true);
            OffsetGearXNumeric.UpdateData(rim.OffsetGearsX.GetParameter(index), isSaved, true);

            // Runs after the length and offset inputs above, so the start and end points use the
            // values just saved or loaded. With an offset of 10 and a length of 40, the start is
            // 10 and the end is 50.
            rim.StartPoint.Parameters.ElementAt(index).Value = rim.OffsetsX.GetParameter(index).Value;

            rim.EndPoint.Parameters.ElementAt(index).Value = rim.OffsetsX.GetParameter(index).Value + rim.Lengths.GetParameter(index).Value;

            ConeAngle.UpdateData(rim.ConeTipAngles.GetParameter(index), isSaved, true);

            InnerInsideConeDiameter.UpdateData(rim.InnerInsideConeDiameters.GetParameter(index), isSaved, true);
            InnerOutsideConeDiameter.UpdateData(rim.InnerOutsideConeDiameters.GetParameter(index), isSaved, true);
            OuterInsideConeDiameter.UpdateData(rim.OuterInsideConeDiameters.GetParameter(index), isSaved, true);

            CrownOffset.UpdateData(rim.CrownOffsets.GetParameter(index), isSaved, true);
            CrownWidth.UpdateData(rim.CrownWidths.GetParameter(index), isSaved, true);

            PitchConeTopDistance.UpdateData(rim.PitchConeTopDistances.GetParameter(index), isSaved, true);

            // The edit-in-context buttons are hidden on this page for both binding frames.
            EntityStartBindingGroup.EditInContextButton.IsVisible = false;
            EntityEndBindingGroup.EditInContextButton.IsVisible = false;

            // The icon follows the reversal state loaded or kept above: `ReverseClick` when
            // active, otherwise `Reverse`.
            EntityStartBindingGroup.ChangeAxisDirectionButton.Icon
                = EntityStartBindingGroup.IsChangeAxisDirectionButtonActive ? CommonData.ReverseClick : CommonData.Reverse;

            // The axis selector appears only in the frame that holds the model's leading binding.
            // That binding must belong to a rim at this same index and position, and
            // `IsLeadingBindingLCS` must report true.
            EntityStartBindingGroup.LeadingAxisSelect.IsVisible = handler.Input.Model.BindingMaster.HasLeadingBinding()
                                                                  && handler.Input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Rim
                                                                  && handler.Input.Model.BindingMaster.LeadingBinding.OwnerIndex == index
                                                                  && handler.Input.Model.BindingMaster.LeadingBinding.BindingPosition == BindingPosition.Start
                                                                  && handler.Input.Model.BindingMaster.IsLeadingBindingLCS();

            EntityEndBindingGroup.LeadingAxisSelect.IsVisible = handler.Input.Model.BindingMaster.HasLeadingBinding()
                                                                && handler.Input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Rim
                                                                && handler.Input.Model.BindingMaster.LeadingBinding.OwnerIndex == index
                                                                && handler.Input.Model.BindingMaster.LeadingBinding.BindingPosition == BindingPosition.End
                                                                && handler.Input.Model.BindingMaster.IsLeadingBindingLCS();

            // This marker uses `IsLeadingBinding` with the rim ID, while the selector above
            // compares `OwnerIndex` with the list index.
            EntityStartBindingGroup.LeadingBindingIndication.IsVisible
                = handler.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Rim, rimId, BindingPosition.Start);
            EntityEndBindingGroup.LeadingBindingIndication.IsVisible
                = handler.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Rim, rimId, BindingPosition.End);

            // Simplified preview is offered only for a bevel gear on a rim that has no binding at
            // step 0.
            SimplifiedPreviewToggle.IsVisible = rim.TypeOfGearOnRims.Get(index, stepIndex) == TypeOfGearOnRim.Bevel && !rim.HasBinding.Get(index, stepIndex);

            // The bevel limits are set only when the start frame has a selected object and the
            // gear is bevel; otherwise the inputs keep their previous limits. These functions read
            // `Preview2DRims` and `RimModelDatas` at this index.
            if (EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Count > 0
                && rim.TypeOfGearOnRims.Get(index, stepIndex) == TypeOfGearOnRim.Bevel)
            {
                // Rim length is bounded by the hub line above and the foot cone line below; crown
                // offset uses the same two lines against the outer edge.
                LengthNumeric.SetMax(GetBevelMaxRimLength());
                LengthNumeric.SetMin(GetBevelMinRimLength());
                CrownOffset.SetMax(GetBevelMaxCrownOffset());
                CrownOffset.SetMin(GetBevelMinCrownOffset());
                // Pitch cone top distance takes its lower limit from the foot cone intersections
                // and its upper limit from the hub intersection.
                PitchConeTopDistance.SetMin(GetBevelMinPitchConeTopDistance());
                PitchConeTopDistance.SetMax(GetBevelMaxPitchConeTopDistance());
            }

            // The crown offset input is shown only when the positioning type is `CrownOffset`.
            // This visibility is not set anywhere else in this class.
            CrownOffset.IsVisible = BevelGearPositioningTypeSelect.SelectedEnum == BevelGearPositioningType.CrownOffset;
        }

        #endregion Methods
    }
}
