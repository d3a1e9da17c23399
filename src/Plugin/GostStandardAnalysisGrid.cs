/*
 * Builds the result grids of the geometrical analysis for three standard families (DIN/ISO, a
 * numerical computation and GOST), plus the GOST tables that fill and show them. Each grid
 * constructor appends rows one by one, and each row helper places its controls at the current
 * rowCount and then advances it, so the call order in a constructor is the on-screen row order. A
 * grid hands out its Current table through GetTable. That table writes computed values into the
 * grid's rows in ShowResults and decides what stays visible in UpdateControlsVisibility.
 * LoadDataFromControls works the other way, copying what the user set in the rows back into the
 * control parameters.
 */
namespace TFlex.Gears.Plugin
{
    using System;
    using TFlex.Dialogs;
    using TFlex.Gears.GeneralUtils;
    using TFlex.Gears.Plugin.Properties;
    using static TFlex.Model.Units.StandardUnits.Length;

    /// <summary>
    /// Result grid for the DIN/ISO analysis: chord sizes, general normal, roller measurement, tooth
    /// shift and overlap ratios, with header captions chosen by isRack.
    /// </summary>
    internal class DinIsoStandardAnalysisGrid : StandardAnalysisGridControl
    {
        public AnalysisGridRow Offset { get; protected set; }
        public DefaultParameterPair SizeD { get; protected set; }
        public ParameterPair DimensionM { get; protected set; }
        public ParameterPair LengthChord { get; protected set; }
        public ParameterPair HeightChord { get; protected set; }
        public ParameterPair YLengthChordScy { get; protected set; }
        public ParameterPair YHeightChordHcy { get; protected set; }

        /// <summary>
        /// Value and limit controls for both pinion and gear; the Upper row that follows is an
        /// unlabeled second line placed directly under it.
        /// </summary>
        public NumericParameterLimitPair LimitNumberTeethInGeneralNormalLower { get; protected set; }
        public AnalysisGridRow LimitNumberTeethInGeneralNormalUpper { get; protected set; }
        public AnalysisGridRow Depth { get; protected set; }
        public ParameterPair GeneralNormalLength { get; protected set; }

        public StaticTextControl OverlapCoefficientsTitle { get; }
        public SingleParameter OverlapRatioCoefficient { get; protected set; } // Осевой коэффициент перекрытия
        public SingleParameter TransverseOverlapCoefficient { get; protected set; } // Торцевой коэффициент перекрытия
        public SingleParameter GenerallOverlapCoefficient { get; protected set; }    // Общий коэффициент перекрытия
        /// <summary>
        /// Table that drives this grid; GetTable returns it, so it is null until some caller
        /// assigns it.
        /// </summary>
        public IsoDin21771 Current { get; set; }

        public DinIsoStandardAnalysisGrid(bool isRack)
        {
            // The order of these calls is the order of rows on screen, because every helper writes
            // at rowCount and then increments it; moving a call moves its row.
            LengthChord = AddFullRowInfoParameters(Resources.IDS_DinIsoLengthChordLabel, Resources.IDS_LengthChord);//длина хорды;
            HeightChord = AddFullRowInfoParameters(Resources.IDS_DinIsoHeightChordLabel, Resources.IDS_HeightChord);//"высота хорды"
            YLengthChordScy = AddFullRowInfoParameters("scᵧ", Constants.GeometricalAnalysis.YLengthChordScy_hint);//"длина хорды"
            YHeightChordHcy = AddFullRowInfoParameters("hcᵧ", Constants.GeometricalAnalysis.YHeightChordHcy_hint);//"высота хорды"
            GeneralNormalLength = AddFullRowInfoParameters(Resources.IDS_DinIsoGeneralNormalLengthLabel, Resources.IDS_CommonNormalSize);//"общая нормаль",
            LimitNumberTeethInGeneralNormalLower = AddNumericParamLimitPair(Resources.IDS_DinIsoNumberTeethInGeneralNormalLabel, Resources.IDS_NumberTeethInGeneralNormal);//"число зубьев в общей нормали"
            // Empty label and hint: this row only adds a second line under the teeth-count row
            // above it.
            LimitNumberTeethInGeneralNormalUpper = AddRow("", "");

            // Depth is a full row with limits and a custom limit hint, unlike the chord rows,
            // which have no limit cells.
            Depth = AddRow(Resources.IDS_DepthAnalysisParameterLabel, Resources.IDS_DepthAnalysisParameter, Millimeter);//"ширина зубчатого венца/Depth of gear rim" 
            Depth.SetCustomLimitHint(Resources.IDS_DepthAnalysisParameterHint);
            DimensionM = AddFullRowInfoParameters(Resources.IDS_DinIsoRollerDimensionLabel, Resources.IDS_RollerDimension);//"размер для контроля по радиальному биению зубчатого внешнего зацепления/Dimension over rollers (balls)",
            // Goes through the override below, so both roller diameter fields start at 0 mm; false
            // keeps the values non-integral.
            SizeD = AddDefaultInfoParameters(Resources.IDS_DinIsoRollerDiameterSizeLabel, Resources.IDS_RollerDiameterSize, false);//"диаметр ролика для измерений в осевом сечении зубчатого колеса/Roller diameter",
            Offset = AddRow("Xmₙ", Resources.IDS_Shift, Millimeter);//"индекс ПК"

            // Title row that heads the three overlap ratio rows added after it.
            OverlapCoefficientsTitle = AddTitleLabel(Resources.IDS_OverlapCoefficients);//"Коэффициенты перекрытия"
            TransverseOverlapCoefficient = AddParameter(Resources.IDS_EndOverlapCoefficientLabel, Resources.IDS_EndOverlapCoefficient); //"Торцевой коэффициент перекрытия"
            OverlapRatioCoefficient = AddParameter(Resources.IDS_AxialOverlapCoefficientLabel, Resources.IDS_AxialOverlapCoefficient);   //"Осевой коэффициент перекрытия"                                                                                                                                                                                                  
            GenerallOverlapCoefficient = AddParameter(Resources.IDS_GeneralOverlapCoefficientLabel, Resources.IDS_GeneralOverlapCoefficient); //"Общий коэффициент перекрытия"

            // Only the header captions depend on isRack; the rows built above are the same either
            // way.
            if (isRack)
                HeaderStaticTexts.SetHeaderLabelsTextByRack();
            else
                HeaderStaticTexts.SetHeaderLabelsTextByOriginal();
        }
        /// <summary>
        /// Puts the label in column 0, the pinion value in column 1 and the gear value in column 3,
        /// leaving the limit columns 2 and 4 empty; the pair is created in millimetres.
        /// </summary>
        protected ParameterPair AddFullRowInfoParameters(string label, string hint)
        {
            ParameterPair param = new ParameterPair(label, hint, Millimeter);

            TableRowElements.Add(param);
            SetControl(rowCount, 0, param.Label);
            SetControl(rowCount, 1, param.Pinion);
            SetControl(rowCount, 3, param.Gear);
            rowCount++;

            return param;
        }

        /// <summary>
        /// Lets the base class build and place the pair, then resets both the pinion and the gear
        /// field to 0 in millimetres.
        /// </summary>
        protected override DefaultParameterPair AddDefaultInfoParameters(string label, string hint, bool isIntegral = false)
        {
            var param = base.AddDefaultInfoParameters(label, hint, isIntegral);
            param.Pinion.SetValue(0, null, Millimeter);
            param.Gear.SetValue(0, null, Millimeter);
            return param;
        }

        /// <summary>
        /// Unlike the info rows, this fills all five columns: label, pinion value, pinion limit,
        /// gear value and gear limit.
        /// </summary>
        protected NumericParameterLimitPair AddNumericParamLimitPair(string label, string hint)
        {
            NumericParameterLimitPair param = new NumericParameterLimitPair(label, hint);

            TableRowElements.Add(param);
            SetControl(rowCount, 0, param.Label);
            SetControl(rowCount, 1, param.Pinion.Value);
            SetControl(rowCount, 2, param.Pinion.Limit);
            SetControl(rowCount, 3, param.Gear.Value);
            SetControl(rowCount, 4, param.Gear.Limit);
            rowCount++;

            return param;
        }

        public override StandardAnalysisTable GetTable() => Current;

        /// <summary>
        /// Runs the base copy first, then adds the two DIN/ISO inputs held by this grid, the teeth
        /// count in the general normal and the roller diameter, both into
        /// parameters.DinIsoParameters.
        /// </summary>
        internal override void LoadDataFromControls(StandardizedControlParameters parameters)
        {
            base.LoadDataFromControls(parameters);

            DinIsoStandardizedControlParameters del = parameters.DinIsoParameters;

            LimitNumberTeethInGeneralNormalLower.LoadFromControls(del.NumberOfTeethInGeneralNormalPair);
            SizeD.LoadFromControls(del.SizeDUnits);
        }
    }

    /// <summary>
    /// Result grid for the numerical computation; here the teeth count in the general normal is
    /// picked from a list, and chord sizes are given both as circular and as normal chords.
    /// </summary>
    internal class NumericalStandardAnalysisGrid : StandardAnalysisGridControl
    {
        public ListGridRow NumberTeethInGeneralNormalList { get; protected set; }
        public AnalysisGridRow LimitNumberTeethInGeneralNormalUpper { get; protected set; }
        public AnalysisGridRow Depth { get; protected set; }
        public AnalysisGridRow LimitSizeDUpper { get; protected set; }
        public AnalysisGridRow LimitSizeDLower { get; protected set; }
        public ParameterPair LengthChord { get; protected set; }
        public ParameterPair HeightChord { get; protected set; }
        public ParameterPair LengthNormalChord { get; protected set; }
        public ParameterPair HeightNormalChord { get; protected set; }
        public ParameterPair DimensionM { get; protected set; }
        public ParameterPair GeneralNormalLength { get; protected set; }

        /// <summary>
        /// Returned by GetTable as a StandardAnalysisTable; null until assigned.
        /// </summary>
        public NumericalComputationTable Current { get; set; }

        public NumericalStandardAnalysisGrid(bool isRack)
        {
            GeneralNormalLength = AddFullRowInfoParameters(Resources.IDS_GeneralNormalLengthLabel, Resources.IDS_CommonNormalSize);//длина общей нормали
            // A list row: LoadDataFromControls reads back the selected position on each side, not
            // a numeric value.
            NumberTeethInGeneralNormalList = AddListParameterRow(Resources.IDS_NumberTeethInGeneralNormalLabel, Resources.IDS_NumberTeethInGeneralNormal);//число зубьев в общей нормали
            LimitNumberTeethInGeneralNormalUpper = AddRow("", "");
            // Unlike the DIN/ISO grid, Depth is added here without a unit argument.
            Depth = AddRow(Resources.IDS_DepthAnalysisParameterLabel, Resources.IDS_DepthAnalysisParameter); // ширина зубчатого венца
            Depth.SetCustomLimitHint(Resources.IDS_DepthAnalysisParameterHint);
            DimensionM = AddFullRowInfoParameters(Resources.IDS_RollerDimensionLabel, Resources.IDS_RollerDimension);//размер для контроля по радиальному биению зубчатого внешнего зацепления
            // The roller diameter spans two rows; the second, added next, has an empty label and
            // hint.
            LimitSizeDUpper = AddRow(Resources.IDS_RollerDiameterSizeLabel, Resources.IDS_RollerDiameterSize);// диаметр ролика, касающегося боковых профилей зубьев
            LimitSizeDLower = AddRow("", "");
            LengthChord = AddFullRowInfoParameters(Resources.IDS_LengthChordLabel, Resources.IDS_LengthChord); //длина окружной хорды
            HeightChord = AddFullRowInfoParameters(Resources.IDS_HeightChordLabel, Resources.IDS_HeightChord); //высота до окружной хорды
            LengthNormalChord = AddFullRowInfoParameters(Resources.IDS_LengthNormalChordLabel, Resources.IDS_LengthNormalChord); //длина нормальной хорды
            HeightNormalChord = AddFullRowInfoParameters(Resources.IDS_HeightNormalChordLabel, Resources.IDS_HeightNormalChord);//высота до нормальной хорды

            if (isRack)
                HeaderStaticTexts.SetHeaderLabelsTextByRack();
            else
                HeaderStaticTexts.SetHeaderLabelsTextByOriginal();
        }

        public override StandardAnalysisTable GetTable() => Current;

        internal override void LoadDataFromControls(StandardizedControlParameters parameters)
        {
            base.LoadDataFromControls(parameters);
            // Stores positions in the list, so the parameters receive an index rather than the
            // teeth count itself.
            parameters.SelectedPinionNumberOfTeethInGeneralNormal = NumberTeethInGeneralNormalList.Pinion.GetSelectedItemIndex();
            parameters.SelectedGearNumberOfTeethInGeneralNormal = NumberTeethInGeneralNormalList.Gear.GetSelectedItemIndex();
        }

        /// <summary>
        /// Same column layout as the DIN/ISO helper (label, pinion in column 1, gear in column 3),
        /// but the pair is built without a unit.
        /// </summary>
        protected ParameterPair AddFullRowInfoParameters(string label, string hint)
        {
            ParameterPair param = new ParameterPair(label, hint);
            TableRowElements.Add(param);
            SetControl(rowCount, 0, param.Label);
            SetControl(rowCount, 1, param.Pinion);
            SetControl(rowCount, 3, param.Gear);
            rowCount++;
            return param;
        }
    }

    /// <summary>
    /// Results grid of the GOST 16532 and GOST 19274 geometrical analyses: control sizes, the
    /// curvature radii and diameters that bound the active profile, the interference parameter
    /// and the overlap ratios.
    /// </summary>
    internal class GostStandardAnalysisGrid : StandardAnalysisGridControl
    {
        public AnalysisGridRow LimitGeneralNormalLength { get; protected set; }
        public DefaultParameterPair NumberTeethInGeneralNormal { get; protected set; }
        public ParameterPair DimensionM { get; protected set; }
        public ParameterPair SizeD { get; protected set; }
        public ParameterPair LengthChord { get; protected set; }
        public ParameterPair HeightChord { get; protected set; }
        public AnalysisGridRow NormalThicknessTop { get; protected set; }
        public AnalysisGridRow Offset { get; protected set; }
        public AnalysisGridRow TopDiameter { get; protected set; }
        public AnalysisGridRow BottomDiameter { get; protected set; }
        public AnalysisGridRow CurvatureRadiusAtPointsDefiningChord { get; protected set; }
        public AnalysisGridRow CurvatureRadiusAtPointsDefiningNormalUpper { get; protected set; }
        public AnalysisGridRow CurvatureRadiusAtPointsDefiningNormalLower { get; protected set; }
        public AnalysisGridRow CurvatureRadiusAtContactPointsUpper { get; protected set; }
        public AnalysisGridRow CurvatureRadiusAtContactPointsLower { get; protected set; }
        public AnalysisGridRow CurvatureRadiusAtBoundaryPoints { get; protected set; }
        /// <summary>
        /// One set of controls with a limit instead of a pinion/gear pair; Gost16532 and Gost19274
        /// differ in whether its Limit is shown.
        /// </summary>
        public ParameterLimitControls InterferentionParameter { get; protected set; }

        public StaticTextControl OverlapCoefficientsTitle { get; }
        public ParameterLimitControls EndOverlapCoefficient { get; protected set; }
        public ParameterLimitControls AxialOverlapCoefficient { get; protected set; }
        public SingleParameter GenerallOverlapCoefficient { get; protected set; }
        /// <summary>
        /// Table that fills this grid; set from outside and returned by GetTable.
        /// </summary>
        public GostTable Current { get; set; }

        public GostStandardAnalysisGrid(bool isRack)
        {
            // Here the general normal length is a row with limits; GostTable hides its limit cells
            // whenever their value is infinite.
            LimitGeneralNormalLength = AddRow(Resources.IDS_GeneralNormalLengthLabel, Resources.IDS_CommonNormalSize, Millimeter);
            LimitGeneralNormalLength.SetCustomLimitHint(Resources.IDS_GeneralNormalLimitHint);
            // true makes the teeth count integral; a checked lock on it makes the typed value the
            // one used, see LoadFromControl.
            NumberTeethInGeneralNormal = AddDefaultInfoParameters(Resources.IDS_NumberTeethInGeneralNormalLabel, Resources.IDS_NumberTeethInGeneralNormal, true);
            // These four info rows are built from predefined descriptors instead of separate label
            // and hint strings.
            DimensionM = AddInfoParameters(Constants.GeometricalAnalysis.DimensionM);
            SizeD = AddInfoParameters(Constants.GeometricalAnalysis.SizeD);
            LengthChord = AddInfoParameters(Constants.GeometricalAnalysis.LengthChord);
            HeightChord = AddInfoParameters(Constants.GeometricalAnalysis.HeightChord);
            NormalThicknessTop = AddRow(Resources.IDS_NormalThicknessTopLabel, Resources.IDS_NormalThicknessTop, Millimeter);
            NormalThicknessTop.SetCustomLimitHint(Resources.IDS_NormalThicknessTopToothLimitLabel);
            Offset = AddRow("Xmₙ", Resources.IDS_Shift, Millimeter);

            // The limits of the diameters are the curvature radii at the top and bottom points.
            TopDiameter = AddRow(Resources.IDS_TipDiameterLabel, Resources.IDS_TipDiameter, Millimeter);
            TopDiameter.SetTopPointHint();
            BottomDiameter = AddRow(Resources.IDS_BottomDiameterLabel, Resources.IDS_BottomDiameter, Millimeter);
            BottomDiameter.SetBottomPointHint();

            // Values for the upper and the lower limit of the size take two rows; the second row
            // has no label of its own.
            CurvatureRadiusAtPointsDefiningChord = AddRow(Resources.IDS_CurvatureRadiusAtPointsDefiningChordLabel, Resources.IDS_CurvatureRadiusAtPointsDefiningChord, Millimeter);
            CurvatureRadiusAtPointsDefiningNormalUpper = AddRow(Resources.IDS_CurvatureRadiusAtPointsDefiningNormalLabel, Resources.IDS_CurvatureRadiusAtPointsDefiningNormal, Millimeter);
            // The lower-limit row reuses the hint of the labeled upper row.
            CurvatureRadiusAtPointsDefiningNormalLower = AddRow("", Resources.IDS_CurvatureRadiusAtPointsDefiningNormal, Millimeter);
            CurvatureRadiusAtContactPointsUpper = AddRow(Resources.IDS_CurvatureRadiusAtContactPointsLabel, Resources.IDS_CurvatureRadiusAtContactPoints, Millimeter);
            CurvatureRadiusAtContactPointsLower = AddRow("", Resources.IDS_CurvatureRadiusAtContactPoints, Millimeter);
            CurvatureRadiusAtBoundaryPoints = AddRow(Resources.IDS_CurvatureRadiusAtBoundaryPointsLabel, Resources.IDS_CurvatureRadiusAtBoundaryPoints, Millimeter);
            // A single value with a limit rather than a pinion/gear pair.
            InterferentionParameter = AddSingleControlsRow(Resources.IDS_InterferentionParameterLabel, Resources.IDS_InterferentionParameter);

            OverlapCoefficientsTitle = AddTitleLabel(Resources.IDS_OverlapCoefficients);
            EndOverlapCoefficient = AddSingleControlsRow(Resources.IDS_EndOverlapCoefficientLabel, Resources.IDS_EndOverlapCoefficient);
            AxialOverlapCoefficient = AddSingleControlsRow(Resources.IDS_AxialOverlapCoefficientLabel, Resources.IDS_AxialOverlapCoefficient);
            // The general overlap ratio is a plain value row with no limit, unlike the two ratios
            // above it.
            GenerallOverlapCoefficient = AddParameter(Resources.IDS_GeneralOverlapCoefficientLabel, Resources.IDS_GeneralOverlapCoefficient);

            if (isRack)
                HeaderStaticTexts.SetHeaderLabelsTextByRack();
            else
                HeaderStaticTexts.SetHeaderLabelsTextByOriginal();
        }

        public override StandardAnalysisTable GetTable() => Current;

        /// <summary>
        /// Keeps the teeth counts in the general normal that the user fixed; a checked lock means
        /// the typed value is used instead of the computed one.
        /// </summary>
        internal override void LoadDataFromControls(StandardizedControlParameters parameters)
        {
            base.LoadDataFromControls(parameters);
            // Pinion and gear are handled the same way, each into its own parameter object.
            LoadFromControl(NumberTeethInGeneralNormal.Pinion, parameters.PinionNumberOfTeethInGeneralNormal);
            LoadFromControl(NumberTeethInGeneralNormal.Gear, parameters.GearNumberOfTeethInGeneralNormal);
        }

        /// <summary>
        /// UseValue is true only for a checked lock; any other state counts as not fixed. The value
        /// is written either way and rounded by Math.Round, which rounds halves to even: 3.6
        /// becomes 4, 2.5 becomes 2.
        /// </summary>
        private static void LoadFromControl(NumericInputControl control, IntDefaultParameter parameter)
        {
            parameter.UseValue = control.LockState == CheckState.Checked;
            parameter.Value = (int)Math.Round(control.Value);
        }
    }

    /// <summary>
    /// Fills a GostStandardAnalysisGrid with GOST results and sets which rows are shown; subclasses
    /// narrow the visibility rules for their own standard.
    /// </summary>
    internal class GostTable : StandardAnalysisTable
    {
        /// <summary>
        /// Kept with its concrete type so this table and its subclasses can reach GOST-only rows;
        /// the same grid also goes to the base constructor.
        /// </summary>
        protected GostStandardAnalysisGrid Grid;
        /// <summary>
        /// Protected, so tables are created only through subclasses such as Gost16532 and
        /// Gost19274.
        /// </summary>
        protected GostTable(GostStandardAnalysisGrid grid) : base(grid) => Grid = grid;

        public override void ShowResults(ComputedData data, DialogData dialogData)
        {
            GostStanardizedAnalysisData gost = data.GostGeometricalData;

            // Without GOST data the whole grid is hidden and no row is touched, so rows keep
            // whatever they held before.
            if (gost == null)
            {
                Grid.IsVisible = false;
                return;
            }
            // Made visible again before filling, since an earlier call may have hidden it.
            Grid.IsVisible = true;

            Grid.Offset.Fill(gost.Offset);
            Grid.SizeD.Fill(gost.SizeD);
            Grid.DimensionM.Fill(gost.DimensionM);
            Grid.LengthChord.Fill(gost.LengthChord);
            Grid.HeightChord.Fill(gost.HeightChord);
            Grid.NormalThicknessTop.Fill(gost.NormalThicknessTop);
            Grid.CurvatureRadiusAtPointsDefiningChord.Fill(gost.CurvatureRadiusAtPointsDefiningChord);
            // Each lower/upper row pair gets the result for its own limit; the upper row is the
            // labeled one.
            Grid.CurvatureRadiusAtPointsDefiningNormalLower.Fill(gost.CurvatureRadiusAtPointsDefiningNormalForLowerLimit);
            Grid.CurvatureRadiusAtPointsDefiningNormalUpper.Fill(gost.CurvatureRadiusAtPointsDefiningNormalForUpperLimit);
            Grid.CurvatureRadiusAtContactPointsLower.Fill(gost.CurvatureRadiusAtContactPointsForLowerLimit);
            Grid.CurvatureRadiusAtContactPointsUpper.Fill(gost.CurvatureRadiusAtContactPointsForUpperLimit);
            Grid.TopDiameter.Fill(gost.TopDiameter);
            Grid.BottomDiameter.Fill(gost.BottomDiameter);
            Grid.CurvatureRadiusAtBoundaryPoints.Fill(gost.CurvatureRadiusAtBoundaryPoints);
            Grid.InterferentionParameter.Fill(gost.IneteferentionParameter);
            Grid.EndOverlapCoefficient.Fill(gost.EndOverlapCoefficient);
            Grid.AxialOverlapCoefficient.Fill(gost.AxialOverlapCoefficient);
            Grid.GenerallOverlapCoefficient.Fill(gost.GenerallOverlapCoefficient);
            Grid.LimitGeneralNormalLength.Fill(gost.GeneralNormalLength);

            // The stored lock state and typed teeth counts for both sides are passed to Fill
            // together with the computed count.
            var gearPinion = dialogData.OperatingCharacteristics.StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal;
            var gearWheel = dialogData.OperatingCharacteristics.StandardizedControlParameters.GearNumberOfTeethInGeneralNormal;
            Grid.NumberTeethInGeneralNormal.Fill(gost.NumberTeethInGeneralNormal, gearPinion, gearWheel);
        }

        /// <summary>
        /// Calls the base first, then applies the full-mode rules, and applies the rack rules last
        /// so their hiding wins. For example, InterferentionParameter is set to isFullMode below
        /// and then forced off for a rack.
        /// </summary>
        public override void UpdateControlsVisibility(DialogData dialogData)
        {
            base.UpdateControlsVisibility(dialogData);

            bool isFullMode = dialogData.GearEditMode == GearEditMode.Full;
            // Every curvature radius row is shown only in the full edit mode.
            foreach (var control in new[] {
                Grid.CurvatureRadiusAtPointsDefiningChord, Grid.CurvatureRadiusAtPointsDefiningNormalLower,
                Grid.CurvatureRadiusAtPointsDefiningNormalUpper, Grid.CurvatureRadiusAtContactPointsUpper,
                Grid.CurvatureRadiusAtContactPointsLower, Grid.CurvatureRadiusAtBoundaryPoints })
            {
                control.IsVisible = isFullMode;
            }

            Grid.GenerallOverlapCoefficient.IsVisible = isFullMode;
            Grid.InterferentionParameter.IsVisible = isFullMode;
            Grid.EndOverlapCoefficient.IsVisible = isFullMode;
            Grid.AxialOverlapCoefficient.IsVisible = isFullMode;

            // The gear-side limit of the shift is shown only for an external type in full mode; &
            // on two bools is a plain logical and.
            Grid.Offset.GearControls.Limit.IsVisible = dialogData.Type == TFlex.Gears.GeneralUtils.Type.External & isFullMode;

            // A limit whose value is infinite is hidden. For example, double.PositiveInfinity
            // hides that cell, while 12.5 leaves it as the base set it.
            HideInfiniteNumeric(Grid.LimitGeneralNormalLength.PinionControls.Limit);
            HideInfiniteNumeric(Grid.LimitGeneralNormalLength.GearControls.Limit);

            // For a rack, the gear-side controls of the diameters, curvature radii, general
            // normal, teeth count and roller sizes are hidden, leaving the pinion side; the
            // interference parameter is hidden entirely.
            if (dialogData.Type == TFlex.Gears.GeneralUtils.Type.Rack)
            {
                Grid.CurvatureRadiusAtPointsDefiningChord.GearControls.IsVisible = false;
                Grid.CurvatureRadiusAtPointsDefiningNormalLower.GearControls.IsVisible = false;
                Grid.CurvatureRadiusAtPointsDefiningNormalUpper.GearControls.IsVisible = false;
                Grid.CurvatureRadiusAtContactPointsUpper.GearControls.IsVisible = false;
                Grid.CurvatureRadiusAtContactPointsLower.GearControls.IsVisible = false;
                Grid.CurvatureRadiusAtBoundaryPoints.GearControls.IsVisible = false;
                Grid.TopDiameter.GearControls.IsVisible = false;
                Grid.BottomDiameter.GearControls.IsVisible = false;
                Grid.InterferentionParameter.IsVisible = false;
                Grid.NumberTeethInGeneralNormal.Gear.IsVisible = false;

                Grid.LimitGeneralNormalLength.GearControls.IsVisible = false;
                Grid.SizeD.Gear.IsVisible = false;
                Grid.DimensionM.Gear.IsVisible = false;
            }
        }

        /// <summary>
        /// Only ever hides: a finite value does not make the control visible again.
        /// </summary>
        private static void HideInfiniteNumeric(NumericInputControl limit)
        {
            if (double.IsInfinity(limit.Value))
                limit.IsVisible = false;
        }
    }

    /// <summary>
    /// Visibility for GOST 16532: after the common rules, the interference limit and the lower
    /// contact-point radius row are hidden in every mode.
    /// </summary>
    internal class Gost16532 : GostTable
    {
        public Gost16532(GostStandardAnalysisGrid grid) : base(grid)
        {
        }

        public override void UpdateControlsVisibility(DialogData dialogData)
        {
            base.UpdateControlsVisibility(dialogData);
            Grid.InterferentionParameter.Limit.IsVisible = false;
            Grid.CurvatureRadiusAtContactPointsLower.IsVisible = false;
        }
    }

    /// <summary>
    /// Visibility for GOST 19274: the interference limit and the lower contact-point radius row
    /// follow the full edit mode instead of being hidden.
    /// </summary>
    internal class Gost19274 : GostTable
    {
        public Gost19274(GostStandardAnalysisGrid grid) : base(grid)
        {
        }

        public override void UpdateControlsVisibility(DialogData dialogData)
        {
            base.UpdateControlsVisibility(dialogData);

            bool isFullMode = dialogData.GearEditMode == GearEditMode.Full;
            // Set after the base call, so this decides the final state of the Limit; for a rack,
            // the base hid the whole InterferentionParameter, and only its Limit is touched here.
            this.Grid.InterferentionParameter.Limit.IsVisible = isFullMode;
            this.Grid.CurvatureRadiusAtContactPointsLower.IsVisible = isFullMode;
        }
    }
}
