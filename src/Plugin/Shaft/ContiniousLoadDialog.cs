/*
 * Edits a load spread along the shaft in a strength-input dialog. Its position is given either by
 * start and end coordinates or by centre and length, its magnitude either as a specific value or
 * as a full value, and it also has a load plane and angle. The constructor builds the controls and
 * lays them out in a grid. UpdateData or UpdateDataForGearing then copies the selected
 * ContinuiousLoadInput into them, and SetRanges bounds the coordinates by the total shaft length.
 * Paired toggles choose each input mode: TogglesClicked writes the choice into the load, then
 * ToggleUpdate and SetEnable resync which pair member is checked and which inputs are editable.
 * Plane and angle values are also written back into the load object.
 */
using System;
using TFlex.Model.Units;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    class ContiniousLoadDialog : StrengthInputValues
    {
        internal NumericInputControl RelativeCoordinateNumeric { get; }
        internal NumericInputControl StartCoordinateNumeric { get; }
        internal NumericInputControl AbsoluteCoordinateNumeric { get; }
        internal NumericInputControl LengthNumeric { get; }
        internal NumericInputControl StartCoordNumeric { get; }
        internal NumericInputControl EndCoordNumeric { get; }
        internal NumericInputControl FullLoadValueNumeric { get; }
        internal NumericInputControl SpecificLoadNumeric { get; }
        internal LoadPlaneSelect LoadPlaneSelect { get; }
        internal NumericInputControl AngleNumeric { get; }
        //-----------Labels-----------
        internal StaticTextControl LoadTypeLabel { get; }
        internal StaticTextControl LoadStartEndLabel { get; }
        internal StaticTextControl LoadCenterLengthLabel { get;}
        internal StaticTextControl FullLoadValueLabel { get; }
        internal StaticTextControl LoadPlaneLabel { get; }
        internal StaticTextControl SpecificLoadLabel { get; }
        internal StaticTextControl RelativeCoordinateLabel { get; }
        internal StaticTextControl StartCoordinateLabel { get; }
        /// <summary>
        /// Two complementary pairs: CenterLength/StartEnd choose the position mode and
        /// SpecificLoad/FullLoad choose the magnitude mode. Loading and ToggleUpdate keep exactly
        /// one member of each pair checked.
        /// </summary>
        internal ToggleControl CenterLengthToggle { get; }
        internal ToggleControl StartEndToggle { get; }
        internal ToggleControl SpecificLoadToggle { get; }
        internal ToggleControl FullLoadToggle { get; }
        private SeparatorControl separator { get; }
        private GridControl grid { get; }
        /// <summary>
        /// Applied by SetNumericWidth to seven of the numeric inputs; the relative-coordinate and
        /// start-coordinate inputs keep their default width.
        /// </summary>
        private int numericMinWidth = 80;

        public ContiniousLoadDialog(DialogEvents dialogEvents, bool isGearingDisplayMode = false) : base(dialogEvents, isGearingDisplayMode)
        {
            LoadTypeLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_LoadType, true);
            LoadStartEndLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_ContiniousLoadStartEnd, true);
            LoadCenterLengthLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_ContiniousLoadCenterLength, true);
            LoadPlaneLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_AngleInput, true);
            FullLoadValueLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_FullLoadValue, true);
            SpecificLoadLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_SpecificLoadValue, true);
            StartCoordinateLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_StartCoordinate, true);
            RelativeCoordinateLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_RelativeCoordinate, true);
            AbsoluteCoordinateNumeric = new NumericInputControl();
            // Starts disabled, and no method in this class enables it, since SetEnable never
            // touches it.
            AbsoluteCoordinateNumeric.IsEnabled = false;
            LengthNumeric = new NumericInputControl();
            StartCoordNumeric = new NumericInputControl();
            EndCoordNumeric = new NumericInputControl();
            LoadPlaneSelect = new LoadPlaneSelect();
            AngleNumeric = new NumericInputControl();
            FullLoadValueNumeric = new NumericInputControl();
            SpecificLoadNumeric = new NumericInputControl();
            RelativeCoordinateNumeric = new NumericInputControl();
            StartCoordinateNumeric = new NumericInputControl();

            Utils.SetNumericPrecisionByGeneralSettings(AbsoluteCoordinateNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(LengthNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(StartCoordNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(EndCoordNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(AngleNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(FullLoadValueNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(SpecificLoadNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(RelativeCoordinateNumeric);
            Utils.SetNumericPrecisionByGeneralSettings(StartCoordinateNumeric);
            // Runs after the general-settings precision, so its fixed 0.01 replaces that setting
            // for the controls it lists.
            SetPrecision();

            separator = new SeparatorControl();

            SetNumericWidth();

            CenterLengthToggle = new ToggleControl();
            StartEndToggle = new ToggleControl();
            SpecificLoadToggle = new ToggleControl();
            FullLoadToggle = new ToggleControl();

            // Registers the editable inputs and all four toggles with dialogEvents for change
            // notification; AbsoluteCoordinateNumeric is not registered.
            dialogEvents.SubscribeControlsToChanges(LoadPlaneSelect, AngleNumeric, FullLoadValueNumeric, SpecificLoadNumeric);
            dialogEvents.SubscribeControlsToChanges(RelativeCoordinateNumeric, StartCoordinateNumeric, LengthNumeric, StartCoordNumeric, EndCoordNumeric);
            dialogEvents.SubscribeControlsToChanges(CenterLengthToggle, StartEndToggle, SpecificLoadToggle, FullLoadToggle);

            // The grid is 9 rows by 4 columns. Rows 0–1 hold the magnitude modes, rows 3–4 the
            // position modes (two values plus a toggle), rows 5–6 the extra coordinates and row 8
            // the angle and plane selector; rows 2 and 7 are separators. Row indices are kept only
            // for rows that later get a column span.
            grid = new GridControl("PointLoadDataAuxGrid", 9, 4);
            int gridRowIndex = grid.SetControlsToGridRow(0, SpecificLoadLabel, SpecificLoadNumeric, null, SpecificLoadToggle);
            int gridRowIndexFullLoad = grid.SetControlsToGridRow(1, FullLoadValueLabel, FullLoadValueNumeric, null, FullLoadToggle);
            int gridRowSeparator1 = grid.SetControlsToGridRow(2, new SeparatorControl());
            grid.SetControlsToGridRow(3, LoadStartEndLabel, StartCoordNumeric, EndCoordNumeric, StartEndToggle);
            grid.SetControlsToGridRow(4, LoadCenterLengthLabel, AbsoluteCoordinateNumeric, LengthNumeric, CenterLengthToggle);
            // The start-coordinate and relative-coordinate rows have no toggle; SetEnable enables
            // them together with the centre/length mode.
            int gridRowStartCoordinate = grid.SetControlsToGridRow(5, StartCoordinateLabel, StartCoordinateNumeric);
            int gridRowRelativeCoordinate = grid.SetControlsToGridRow(6, RelativeCoordinateLabel, RelativeCoordinateNumeric);
            int gridRowSeparator2 = grid.SetControlsToGridRow(7, separator);
            int gridRowLoadPlane = grid.SetControlsToGridRow(8, LoadPlaneLabel, AngleNumeric, LoadPlaneSelect);
            // Spans stretch rows with fewer controls across the unused columns, and both
            // separators span all four columns.
            grid.SetColumnSpan(gridRowIndexFullLoad, 1, 3);
            grid.SetColumnSpan(gridRowLoadPlane, 2, 2);
            grid.SetColumnSpan(gridRowStartCoordinate, 1, 3);
            grid.SetColumnSpan(gridRowRelativeCoordinate, 1, 3);
            grid.SetColumnSpan(gridRowIndex, 1, 2);
            grid.SetColumnSpan(gridRowIndexFullLoad, 1, 2);
            grid.SetColumnSpan(gridRowSeparator1, 0, 4);
            grid.SetColumnSpan(gridRowSeparator2, 0, 4);
            // Column 0 (labels) and column 3 (toggles) size to their content.
            grid.SetAutoWidth(0);
            grid.SetAutoWidth(3);

            var frame = new FrameControl();
            frame.HeaderText = Resources.IDS_Shaft_Strength_LoadInputFrameHeader;
            frame.Add(grid);
            frame.Add(IsUsedInCalculation);
            frame.Add(IsVisibleOnGraph);
            Parent.Add(frame);

            // Gearing display mode hides the relative coordinate, the start/end row, the centre
            // label, AbsoluteCoordinateNumeric, the two position toggles, both base checkboxes and
            // the second separator. LengthNumeric, the magnitude rows and the start-coordinate row
            // stay, and the angle row is forced visible.
            if (_isGearingDisplayMode)
            {
                RelativeCoordinateLabel.IsVisible = false;
                RelativeCoordinateNumeric.IsVisible = false;

                LoadCenterLengthLabel.IsVisible = false;
                AbsoluteCoordinateNumeric.IsVisible = false;
                CenterLengthToggle.IsVisible = false;

                StartEndToggle.IsVisible = false;
                EndCoordNumeric.IsVisible = false;
                StartCoordNumeric.IsVisible = false;
                LoadStartEndLabel.IsVisible = false;

                IsUsedInCalculation.IsVisible = false;
                IsVisibleOnGraph.IsVisible = false;
                separator.IsVisible = false;

                LoadPlaneSelect.IsVisible = true;
                AngleNumeric.IsVisible = true;
                LoadPlaneLabel.IsVisible = true;
                LoadPlaneSelect.IsVisible = true;
            }
        }

        internal override void UpdateData(ShaftDialogHandler handler)
        {
            base.UpdateData(handler);

            // Passed to every control's UpdateData together with its value; SetVisible runs only
            // when it is false.
            var IsSaved = handler.IsSaved;

            // Returns after base.UpdateData when the selected strength element is another kind,
            // leaving these controls as they were.
            ContinuiousLoadInput continuiousLoad = handler.Shaft.Input.Strength.SelectedElement as ContinuiousLoadInput;
            if (continuiousLoad == null)
                return;

            // Visibility is recomputed only in the unsaved state, so with IsSaved true the plane,
            // angle and toggle visibility stay as last set.
            if (!IsSaved)
                SetVisible(handler);

            //Load values
            AbsoluteCoordinateNumeric.UpdateData(continuiousLoad.AbsoluteCoordinate, IsSaved);
            RelativeCoordinateNumeric.UpdateData(continuiousLoad.RelativeCoordinate, IsSaved);
            StartCoordinateNumeric.UpdateData(continuiousLoad.StartPointCoordinate, IsSaved);
            FullLoadValueNumeric.UpdateData(continuiousLoad.NominalLoadValue, IsSaved);
            LengthNumeric.UpdateData(continuiousLoad.Length, IsSaved);
            StartCoordNumeric.UpdateData(continuiousLoad.StartCoordinate, IsSaved);
            EndCoordNumeric.UpdateData(continuiousLoad.EndCoordinate, IsSaved);
            SpecificLoadNumeric.UpdateData(continuiousLoad.SpecificLoadValue, IsSaved);
            AngleNumeric.UpdateData(continuiousLoad.Angle, IsSaved);
            // The toggles load as complementary pairs: CenterCoordAndLengthDefined true checks
            // CenterLengthToggle and clears StartEndToggle, and SpecificLoadDefined does the same
            // for its pair.
            CenterLengthToggle.Load(continuiousLoad.CenterCoordAndLengthDefined);
            SpecificLoadToggle.Load(continuiousLoad.SpecificLoadDefined);
            FullLoadToggle.Load(!continuiousLoad.SpecificLoadDefined);
            StartEndToggle.Load(!continuiousLoad.CenterCoordAndLengthDefined);
            // SetEnable runs before UpdateAngleNumeric, so for the XY or XZ plane the angle input
            // ends up disabled by UpdateAngleNumeric, whatever SetEnable chose.
            SetEnable(continuiousLoad, false);
            // The plane returned by the selector is stored back in the load. UpdateAngleNumeric
            // then reads the selector, so the angle follows that stored plane.
            continuiousLoad.Plane = this.LoadPlaneSelect.UpdateData(continuiousLoad.Plane, IsSaved);
            UpdateAngleNumeric(continuiousLoad, IsSaved);

            // Ranges are computed last, from the values just loaded into the controls.
            SetRanges(handler);
        }

        /// <summary>
        /// The gearing variant fills the inputs without SetVisible or SetRanges. Here
        /// AbsoluteCoordinateNumeric is fed from RelativeCoordinate, and RelativeCoordinateNumeric
        /// and StartCoordinateNumeric are not loaded.
        /// </summary>
        internal override void UpdateDataForGearing(StrengthInputElement strengthElement, bool isSaved)
        {
            base.UpdateDataForGearing(strengthElement, isSaved);
            ContinuiousLoadInput continiousLoadInput = strengthElement as ContinuiousLoadInput;
            if (continiousLoadInput == null)
                return;

            AbsoluteCoordinateNumeric.UpdateData(continiousLoadInput.RelativeCoordinate, isSaved);
            FullLoadValueNumeric.UpdateData(continiousLoadInput.NominalLoadValue, isSaved);
            LengthNumeric.UpdateData(continiousLoadInput.Length, isSaved);
            StartCoordNumeric.UpdateData(continiousLoadInput.StartCoordinate, isSaved);
            EndCoordNumeric.UpdateData(continiousLoadInput.EndCoordinate, isSaved);
            SpecificLoadNumeric.UpdateData(continiousLoadInput.SpecificLoadValue, isSaved);
            AngleNumeric.UpdateData(continiousLoadInput.Angle, isSaved);
            CenterLengthToggle.Load(continiousLoadInput.CenterCoordAndLengthDefined);
            SpecificLoadToggle.Load(continiousLoadInput.SpecificLoadDefined);
            FullLoadToggle.Load(!continiousLoadInput.SpecificLoadDefined);
            StartEndToggle.Load(!continiousLoadInput.CenterCoordAndLengthDefined);
            continiousLoadInput.Plane = this.LoadPlaneSelect.UpdateData(continiousLoadInput.Plane, isSaved);
            UpdateAngleNumeric(continiousLoadInput, isSaved);
            // Runs last with isFromGearing true. Every input is then enabled by its mode flag
            // alone, even for an externally provided load, and the plane selector and angle are
            // always enabled, replacing any lock UpdateAngleNumeric set for XY or XZ.
            SetEnable(continiousLoadInput, isFromGearing: true);
        }
        
        /// <summary>
        /// Clamps start to at least 0 and end to at most the shaft length L, then bounds each
        /// control by the other's current value: end in [start, L], start in [0, end], centre in
        /// [length/2, L − length/2]. With L = 500, a start of −5 and an end of 600 become 0 and
        /// 500. A length of 100 limits the centre to [50, 450].
        /// </summary>
        internal override void SetRanges(ShaftDialogHandler handler)
        {
            double totalShaftLength = handler.Shaft.Input.Geometry.TotalShaftLength;
            if (StartCoordNumeric.Value < 0)
                StartCoordNumeric.Value = 0;
            if (EndCoordNumeric.Value > totalShaftLength)
                EndCoordNumeric.Value = totalShaftLength;
            (EndCoordNumeric.Range, EndCoordNumeric.HintText) = ShaftUtils.NumericHintRangeGeneration(StartCoordNumeric.Value, totalShaftLength, false, true, 0.00001);
            (StartCoordNumeric.Range, StartCoordNumeric.HintText) = ShaftUtils.NumericHintRangeGeneration(0, EndCoordNumeric.Value, true, false, 0.00001);

            (AbsoluteCoordinateNumeric.Range, AbsoluteCoordinateNumeric.HintText) = ShaftUtils.NumericHintRangeGeneration(0 + (LengthNumeric.Value / 2), totalShaftLength - (LengthNumeric.Value / 2), true, true, 0.00001);
            
            // The length's upper bound is twice the centre's distance to the nearer shaft end,
            // which keeps the load on the shaft. For a centre of 120 with L = 500, min(120, 380) =
            // 120, giving a limit of 240.
            double loadCenterLength = AbsoluteCoordinateNumeric.Value;
            double loadCenterRightLength = totalShaftLength - AbsoluteCoordinateNumeric.Value;
            double loadCenterFarthestLength;
            if (loadCenterLength > loadCenterRightLength)
                loadCenterFarthestLength = loadCenterRightLength;
            else
                loadCenterFarthestLength = loadCenterLength;
            (LengthNumeric.Range, LengthNumeric.HintText) = ShaftUtils.NumericHintRangeGeneration(0, loadCenterFarthestLength * 2, false, true, 0.00001);

            (AngleNumeric.Range, AngleNumeric.HintText) = ShaftUtils.NumericHintRangeGeneration(0, 360, true, true, 0.00001);
        }

        /// <summary>
        /// MinWidth is set for the seven numerics that SetPrecision also covers.
        /// </summary>
        private void SetNumericWidth()
        {
            AbsoluteCoordinateNumeric.MinWidth = numericMinWidth;
            LengthNumeric.MinWidth = numericMinWidth;
            StartCoordNumeric.MinWidth = numericMinWidth;
            EndCoordNumeric.MinWidth = numericMinWidth;
            AngleNumeric.MinWidth = numericMinWidth;
            FullLoadValueNumeric.MinWidth = numericMinWidth;
            SpecificLoadNumeric.MinWidth = numericMinWidth;
        }

        /// <summary>
        /// Gives a fixed 0.01 precision to seven inputs; RelativeCoordinateNumeric and
        /// StartCoordinateNumeric keep the general-settings precision.
        /// </summary>
        private void SetPrecision()
        {
            double precision = 0.01;
            LengthNumeric.Precision = precision;
            SpecificLoadNumeric.Precision = precision;
            FullLoadValueNumeric.Precision = precision;
            EndCoordNumeric.Precision = precision;
            StartCoordNumeric.Precision = precision;
            AbsoluteCoordinateNumeric.Precision = precision;
            AngleNumeric.Precision = precision;
        }

        /// <summary>
        /// XZ forces the load's own angle to 90° and XY forces it to 0°, and both lock the input.
        /// Any other plane shows the stored angle, editable unless the load is externally provided.
        /// </summary>
        private void UpdateAngleNumeric(ContinuiousLoadInput load, bool isSaved)
        {
            if (LoadPlaneSelect.SelectedEnum == LoadPlane.XZ)
            {
                load.Angle.Set(90, null, StandardUnits.Angle.Degree);
                AngleNumeric.UpdateData(load.Angle, isSaved);
                AngleNumeric.IsEnabled = false;
            }
            else if (LoadPlaneSelect.SelectedEnum == LoadPlane.XY)
            {
                load.Angle.Set(0, null, StandardUnits.Angle.Degree);
                AngleNumeric.UpdateData(load.Angle, isSaved);
                AngleNumeric.IsEnabled = false;
            }
            else
            {
                AngleNumeric.UpdateData(load.Angle, isSaved);
                AngleNumeric.IsEnabled = !load.IsExternalyProvided;
            }
        }
        /// <summary>
        /// Each input is enabled when its mode flag selects it and the load is not externally
        /// provided; isFromGearing lifts the external check. For example, with
        /// CenterCoordAndLengthDefined true, the relative, start-coordinate and length inputs
        /// enable while start/end disable. A null load leaves everything unchanged.
        /// </summary>
        private void SetEnable(ContinuiousLoadInput load, bool isFromGearing)
        {
            if (load == null)
                return;
            RelativeCoordinateNumeric.IsEnabled = load.CenterCoordAndLengthDefined && (!load.IsExternalyProvided || isFromGearing);
            StartCoordinateNumeric.IsEnabled = load.CenterCoordAndLengthDefined && (!load.IsExternalyProvided || isFromGearing);
            LengthNumeric.IsEnabled = load.CenterCoordAndLengthDefined && (!load.IsExternalyProvided || isFromGearing);
            StartCoordNumeric.IsEnabled = !load.CenterCoordAndLengthDefined && (!load.IsExternalyProvided || isFromGearing);
            EndCoordNumeric.IsEnabled = !load.CenterCoordAndLengthDefined && (!load.IsExternalyProvided || isFromGearing);
            FullLoadValueNumeric.IsEnabled = !load.SpecificLoadDefined && (!load.IsExternalyProvided || isFromGearing);
            SpecificLoadNumeric.IsEnabled = load.SpecificLoadDefined && (!load.IsExternalyProvided || isFromGearing);
            LoadPlaneSelect.IsEnabled = (!load.IsExternalyProvided) || isFromGearing;
            AngleNumeric.IsEnabled = (!load.IsExternalyProvided) || isFromGearing;
        }

        /// <summary>
        /// Reads the element as the broader LoadInput. For a torque load it hides plane, angle and
        /// separator, and writes angle 0° and plane XY into the load through the selector. Other
        /// load types show them. The mode toggles are hidden for externally provided loads.
        /// </summary>
        private void SetVisible(ShaftDialogHandler handler)
        {
            var IsSaved = handler.IsSaved;
            LoadInput load = handler.Shaft.Input.Strength.SelectedElement as LoadInput;
            if (load == null)
                return;
            if (load.Type == LoadTypes.Torque)
            {
                LoadPlaneLabel.IsVisible = false;
                AngleNumeric.IsVisible = false;
                load.Angle.Set(0, null, StandardUnits.Angle.Degree);
                AngleNumeric.Load(load.Angle);
                LoadPlaneSelect.IsVisible = false;
                LoadPlaneSelect.Load(LoadPlane.XY);
                load.Plane = this.LoadPlaneSelect.SelectedEnum;
                separator.IsVisible = false;
            }
            else
            {
                LoadPlaneLabel.IsVisible = true;
                AngleNumeric.IsVisible = true;
                LoadPlaneSelect.IsVisible = true;
                separator.IsVisible = true;
            }
            StartEndToggle.IsVisible = !load.IsExternalyProvided;
            SpecificLoadToggle.IsVisible = !load.IsExternalyProvided;
            FullLoadToggle.IsVisible = !load.IsExternalyProvided;
            CenterLengthToggle.IsVisible = !load.IsExternalyProvided;
        }

        /// <summary>
        /// Re-checks both pairs from the load so each pair stays complementary. SuppressEvents
        /// keeps these programmatic IsChecked changes from raising the toggles' events.
        /// </summary>
        internal void ToggleUpdate(ContinuiousLoadInput load)
        {
            using(CenterLengthToggle.SuppressEvents())
                CenterLengthToggle.IsChecked = load.CenterCoordAndLengthDefined;
            using (StartEndToggle.SuppressEvents())
                StartEndToggle.IsChecked = !load.CenterCoordAndLengthDefined;
            using (SpecificLoadToggle.SuppressEvents())
                SpecificLoadToggle.IsChecked = load.SpecificLoadDefined;
            using (FullLoadToggle.SuppressEvents())
                FullLoadToggle.IsChecked = !load.SpecificLoadDefined;
        }

        /// <summary>
        /// IsChecked is nullable, so an unset toggle reads as false, and for the negated toggles
        /// !null stays null and also gives false. For example, checking StartEndToggle sets
        /// CenterCoordAndLengthDefined false; ToggleUpdate then clears CenterLengthToggle, and
        /// SetEnable swaps which position inputs are editable.
        /// </summary>
        internal override void TogglesClicked(ShaftDialogHandler handler, ToggleControl toggle)
        {
            base.TogglesClicked(handler, toggle);
            ContinuiousLoadInput load = handler.Shaft.Input.Strength.SelectedElement as ContinuiousLoadInput;
            if (load == null)
                return;
            if (toggle == CenterLengthToggle)
                load.CenterCoordAndLengthDefined = CenterLengthToggle.IsChecked.GetValueOrDefault();
            else if (toggle == StartEndToggle)
                load.CenterCoordAndLengthDefined = (!StartEndToggle.IsChecked).GetValueOrDefault();
            else if (toggle == SpecificLoadToggle)
                load.SpecificLoadDefined = SpecificLoadToggle.IsChecked.GetValueOrDefault();
            else if (toggle == FullLoadToggle)
                load.SpecificLoadDefined = (!FullLoadToggle.IsChecked).GetValueOrDefault();
            ToggleUpdate(load);
            SetEnable(load, false);
        }
    }
}
