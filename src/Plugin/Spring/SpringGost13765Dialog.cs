/*
 * Builds and refreshes the panels of a compression spring calculation dialog. The constructor
 * creates seven nested control groups and hands each one the shared DialogEvents and one
 * GroupControl from the base class. Each group puts its controls into that container and
 * subscribes them to change notifications. UpdateData takes the spring input from the handler and
 * recalculates it when the handler is saved. It then tells each group to copy values from that
 * same input object into its controls. Only the geometry group writes back into the input, storing
 * the modes returned by its selectors.
 */
using TFlex.Dialogs;

using TFlex.Gears;

using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Spring
{
    /// <summary>
    /// Dialog for the compression spring input type: it holds one control group per panel and
    /// drives their refresh from a single UpdateData call.
    /// </summary>
    internal class SpringGost13765Dialog : MachinerySpringDialog
    {
        /// <summary>
        /// Each group receives the same DialogEvents, so changes from every panel are reported
        /// through one channel. Each group also gets its own container from the base class
        /// (Geometry, Material, GeometryCalculated, OperationCharacteristics, Loads, Stresses,
        /// CalculatedFactors), and only ever adds controls to that container.
        /// </summary>
        public SpringGost13765Dialog()
        {
            _geometryControls = new GeometryControls(this.DialogEvents, base.Geometry);
            _materialControls = new MaterialControls(this.DialogEvents, base.Material);
            _calculatedGeometry = new CalculatedGeometry(this.DialogEvents, base.GeometryCalculated);
            _operatingControls = new OperationalControls(this.DialogEvents, base.OperationCharacteristics);
            _loadControls = new LoadControls(this.DialogEvents, base.Loads);
            _stressControls = new StressControls(this.DialogEvents, base.Stresses);
            _factorsControls = new Factors(this.DialogEvents, base.CalculatedFactors);
        }

        /// <summary>
        /// This is a direct cast rather than 'as', so a handler of another type throws
        /// InvalidCastException here. Only a null handler reaches the early return below.
        /// </summary>
        internal override void UpdateData(BaseDialogHandler baseHandler)
        {
            var handler = (MachinerySpringDialogHandler)baseHandler;
            if (handler == null)
                return;

            // 'as' yields null for any other input type, so the whole refresh is skipped and the
            // controls keep their previous values.
            var spring = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
            if (spring == null)
                return;

            // Recalculate runs before any group reads the input, so every group below sees values
            // produced by one and the same recalculation. When the handler is not saved, the
            // groups show the values as they already stand.
            if (handler.IsSaved)
            {
                spring.Recalculate();
            }

            // The geometry group goes first and is the only one that assigns to the spring input,
            // storing the modes its selectors return. The groups after it only read from the
            // input.
            _geometryControls.UpdateData(handler);
            _materialControls.UpdateData(handler);
            _operatingControls.UpdateData(handler);
            _loadControls.UpdateData(handler);
            _stressControls.UpdateData(handler);
            _calculatedGeometry.UpdateData(handler);
            _factorsControls.UpdateData(handler);
        }
        /// <summary>
        /// One field per panel group. Each is created once in the constructor and never reassigned,
        /// so the controls live as long as the dialog.
        /// </summary>
        GeometryControls _geometryControls;
        MaterialControls _materialControls;
        CalculatedGeometry _calculatedGeometry;
        OperationalControls _operatingControls;
        LoadControls _loadControls;
        StressControls _stressControls;
        Factors _factorsControls;

        /// <summary>
        /// Input geometry panel. A 9-row, 3-column grid of label, value and optional selector sits
        /// beside two frames for start and end coils and a winding direction selector. Its
        /// UpdateData also decides which inputs are editable.
        /// </summary>
        class GeometryControls
        {

            #region Данные окна

            /// <summary>
            /// Kept as a field, unlike the other labels, which are locals of the constructor,
            /// because UpdateData sets its visibility on each refresh.
            /// </summary>
            private StaticTextControl _threeWireLabel;

            private NumericInputControl LooseLengthNumeric { get; set; }

            /// <summary>
            /// Shows the length chosen by MaintanceLengthModeSelect. SetEnabled makes it editable
            /// only when that mode is CustomLength.
            /// </summary>
            NumericInputControl MaintanceLengthNumeric { get; set; } = new NumericInputControl();

            NumericInputControl WireDiameter_dNumeric { get; set; }

            NumericInputControl TurnsNumberNumeric { get; set; }

            NumericInputControl PitchNumeric { get; set; }

            NumericInputControl StartClosedCoilsNumeric { get; set; }

            NumericInputControl EndClosedCoilsNumeric { get; set; }

            NumericInputControl StartGroundCoilsNumeric { get; set; }

            NumericInputControl EndGroundCoilsNumeric { get; set; }

            NumericInputControl StartTransitionCoilsNumeric { get; set; }

            NumericInputControl EndTransitionCoilsNumeric { get; set; }

            NumericInputControl StartDiameterNumeric { get; set; }

            NumericInputControl EndDiameterNumeric { get; set; }

            NumericInputControl StartAngleNumeric { get; set; }

            /// <summary>
            /// Placed in the last grid row together with _threeWireLabel. UpdateData sets both to
            /// invisible on every refresh.
            /// </summary>
            NumericInputControl ThreeWireAngle { get; set; }

            /// <summary>
            /// Picks which length (min load, max load, working load, loose or custom) appears in
            /// MaintanceLengthNumeric. The choice is stored back in the input's
            /// MaintanceLengthMode.
            /// </summary>
            MaintanceLengthModeSelect MaintanceLengthModeSelect { get; set; } = new MaintanceLengthModeSelect();

            CompressionSpringThreadDirectonSelect DirectionSelect { get; set; } = new CompressionSpringThreadDirectonSelect();

            /// <summary>
            /// Shows the outer, mean or inner diameter, depending on DiameterInputSelect.
            /// </summary>
            NumericInputControl InputDiameterNumeric { get; set; } = new NumericInputControl();

            SpringDiameterInputSelect DiameterInputSelect { get; set; } = new SpringDiameterInputSelect();

            /// <summary>
            /// Decides which two of pitch, turns number and loose length are editable; see
            /// SetEnabled.
            /// </summary>
            GeometryInputModeSelect InputModeSelect { get; set; } = new GeometryInputModeSelect();

            #endregion Данные окна

            public GeometryControls(DialogEvents dialogEvents, GroupControl parent)
            {
                #region Создание элементов управления

                // These labels are locals: they go into the first grid column and are never
                // touched again after layout.
                var InputModeLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_GeometryInputMode,
                    AutoAddLabelColon = true
                };

                var SpringDiametersLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_DiameterInputMode,
                    AutoAddLabelColon = true
                };

                var SpringLengthLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_SpringLengthMode,
                    AutoAddLabelColon = true
                };

                var WireDiameterLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_WireDiameter,
                    AutoAddLabelColon = true
                };

                var TurnsNumberLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_TurnsNumber,
                    AutoAddLabelColon = true
                };

                var PitchLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_Pitch,
                    AutoAddLabelColon = true
                };

                var StartAngleLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_StartAngle,
                    AutoAddLabelColon = true
                };

                var InputMode_lBlTicktLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_LooseSpringLength,
                    AutoAddLabelColon = true
                };


                _threeWireLabel = new StaticTextControl
                {
                    Text = Properties.Resources.IDS_CompressionSpring_Geometry_ThreeWireAngle,
                    AutoAddLabelColon = true
                };

                // Grid value controls are created bare, because the label comes from the grid row.
                // The coil controls below get their label from AddNumeric instead, since they sit
                // in frames rather than in the grid.
                WireDiameter_dNumeric = new NumericInputControl();
                TurnsNumberNumeric = new NumericInputControl();
                PitchNumeric = new NumericInputControl();

                // The start and end controls share the same label text. The user tells them apart
                // only by the header of the frame each one is placed in.
                StartClosedCoilsNumeric =
                    dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_ClosedCoils, false);
                EndClosedCoilsNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_ClosedCoils, false);
                StartGroundCoilsNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_GroundCoils, false);
                EndGroundCoilsNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_GroundCoils, false);
                StartAngleNumeric = new NumericInputControl();


                LooseLengthNumeric = new NumericInputControl();
                ThreeWireAngle = new NumericInputControl();

                // Row indices into the 9-row grid created below. Adding a row means adding a
                // constant here and raising the row count passed to GridControl.
                const int InputModeRow = 0;
                const int SpringDiametersRow = 1;
                const int SpringLengthRow = 2;
                const int WireDiameterRow = 3;
                const int TurnsNumberRow = 4;
                const int PitchRow = 5;
                const int InputMode_lBlTicktRow = 6;
                const int StartAngleRow = 7;
                const int ThreeWireAngleRow = 8;

                #endregion

                #region Размещение элементов управления на форме
                // Nine rows and three columns: label, value control, and a selector or null.
                var CylinderDimensionGrid = new GridControl("CylinderDimensionsGrid", 9, 3);

                // A null third cell leaves the selector column empty for this row.
                CylinderDimensionGrid.SetControlsToGridRow(InputModeRow,
                    InputModeLabel, InputModeSelect, null);

                // The diameter and length rows are the only ones that use the third column,
                // holding the mode selector next to the value it controls.
                CylinderDimensionGrid.SetControlsToGridRow(SpringDiametersRow,
                    SpringDiametersLabel, InputDiameterNumeric, DiameterInputSelect);

                CylinderDimensionGrid.SetControlsToGridRow(SpringLengthRow,
                    SpringLengthLabel, MaintanceLengthNumeric, MaintanceLengthModeSelect);

                CylinderDimensionGrid.SetControlsToGridRow(WireDiameterRow,
                    WireDiameterLabel, WireDiameter_dNumeric, null);

                CylinderDimensionGrid.SetControlsToGridRow(TurnsNumberRow,
                    TurnsNumberLabel, TurnsNumberNumeric, null);

                CylinderDimensionGrid.SetControlsToGridRow(PitchRow,
                    PitchLabel, PitchNumeric, null);

                CylinderDimensionGrid.SetControlsToGridRow(InputMode_lBlTicktRow,
                    InputMode_lBlTicktLabel, LooseLengthNumeric, null);

                CylinderDimensionGrid.SetControlsToGridRow(StartAngleRow,
                    StartAngleLabel, StartAngleNumeric, null);

                CylinderDimensionGrid.SetControlsToGridRow(ThreeWireAngleRow,
                    _threeWireLabel, ThreeWireAngle, null);


                // The span is applied to exactly the rows whose third cell is null (rows 0 and 3
                // to 8). Rows 1 and 2 are left alone because their third cell holds a selector.
                CylinderDimensionGrid.SetColumnSpan(InputModeRow, 1, 2);
                CylinderDimensionGrid.SetColumnSpan(WireDiameterRow, 1, 2);
                CylinderDimensionGrid.SetColumnSpan(TurnsNumberRow, 1, 2);
                CylinderDimensionGrid.SetColumnSpan(PitchRow, 1, 2);
                CylinderDimensionGrid.SetColumnSpan(StartAngleRow, 1, 2);
                CylinderDimensionGrid.SetColumnSpan(InputMode_lBlTicktRow, 1, 2);
                CylinderDimensionGrid.SetColumnSpan(ThreeWireAngleRow, 1, 2);


                // Start-coil frame: closed and ground coil counts for the start of the spring.
                FrameControl StartTurnsGroup = new FrameControl
                {
                    HeaderText = TFlex.Gears.Plugin.Properties.Resources.IDS_CompressionSpring_Geometry_StartTurns
                };
                StartTurnsGroup.AddControlsToParrent(StartClosedCoilsNumeric, StartGroundCoilsNumeric);

                // The end-coil frame mirrors the start frame, using the End* controls.
                FrameControl EndTurnsGroup = new FrameControl
                {
                    HeaderText = TFlex.Gears.Plugin.Properties.Resources.IDS_CompressionSpring_Geometry_EndTurns
                };
                EndTurnsGroup.AddControlsToParrent(EndClosedCoilsNumeric, EndGroundCoilsNumeric);

                // Changes from these controls are reported through the dialog events.
                // LooseLengthNumeric is part of this list as well.
                dialogEvents.SubscribeControlsToChanges(InputModeSelect, InputDiameterNumeric, DirectionSelect, DiameterInputSelect, MaintanceLengthNumeric, LooseLengthNumeric, WireDiameter_dNumeric, TurnsNumberNumeric, PitchNumeric, StartClosedCoilsNumeric, EndClosedCoilsNumeric, StartGroundCoilsNumeric, EndGroundCoilsNumeric, StartAngleNumeric, MaintanceLengthModeSelect);
                // The container receives, in this order, the grid, the start frame, the end frame
                // and the direction selector, which sits outside the grid.
                parent.AddControlsToParrent(CylinderDimensionGrid, StartTurnsGroup, EndTurnsGroup, DirectionSelect);
                #endregion

            }
            /// <summary>
            /// Copies the input's values into the controls, round-trips the four mode selectors,
            /// and then refreshes hints, enabled states and visibility. The saved flag is passed
            /// unchanged to every control.
            /// </summary>
            internal void UpdateData(MachinerySpringDialogHandler handler)
            {
                // Any other input type leaves this panel untouched.
                var geom = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
                if (geom == null)
                    return;

                bool saved = handler.IsSaved;

                // Both controls pick their parameter using the modes stored in the input on entry,
                // before the selectors are refreshed below. If a selector returns a different
                // mode, these two show the old mode's value until the next UpdateData.
                InputDiameterNumeric.UpdateData(SelectDiameterData(geom), saved);
                MaintanceLengthNumeric.UpdateData(SelectLengthInput(geom), saved);

                LooseLengthNumeric.UpdateData(geom.LooseLength, saved);

                WireDiameter_dNumeric.UpdateData(geom.WireDiameter, saved);
                TurnsNumberNumeric.UpdateData(geom.TurnsNumber, saved);
                PitchNumeric.UpdateData(geom.Pitch, saved);
                StartClosedCoilsNumeric.UpdateData(geom.StartClosedCoils, saved);
                EndClosedCoilsNumeric.UpdateData(geom.EndClosedCoils, saved);
                StartGroundCoilsNumeric.UpdateData(geom.StartGroundCoils, saved);
                EndGroundCoilsNumeric.UpdateData(geom.EndGroundCoils, saved);
                StartAngleNumeric.UpdateData(geom.StartAngle, saved);
                // Each selector's UpdateData returns a mode, and that return value is stored back
                // into the input. After this call the input holds whatever the selector reports.
                geom.MaintanceLengthMode = MaintanceLengthModeSelect.UpdateData(geom.MaintanceLengthMode, saved);

                // The winding direction, diameter mode and input mode are stored back the same way
                // as the length mode.
                geom.Directon = DirectionSelect.UpdateData(geom.Directon, saved);
                geom.DiameterInputMode = DiameterInputSelect.UpdateData(geom.DiameterInputMode, saved);
                geom.InputMode = InputModeSelect.UpdateData(geom.InputMode, saved);
                geom.MaintanceLengthMode = MaintanceLengthModeSelect.UpdateData(geom.MaintanceLengthMode, saved);
                // Hints and enabled states run after the modes are stored, so they reflect the
                // modes just written to the input.
                SetHintsToDiameterItems(geom);
                SetHintsToLengthItems(geom);
                SetEnabled(geom);
                // A constant false, so the three-wire angle row is hidden after every refresh.
                bool vis = false;
                ThreeWireAngle.IsVisible = vis;
                _threeWireLabel.IsVisible = vis;
            }

            /// <summary>
            /// Writes a "value unit" hint on every diameter item, so the user can see all three
            /// diameters without switching modes. For example, a mean diameter of 20 whose unit
            /// short name is mm gives the hint "20 mm".
            /// </summary>
            private void SetHintsToDiameterItems(CompressionSpringInput geom)
            {
                // Items are indexed by the enum's integer value, so the selector's items must be
                // in the same order as the SpringDiameterInput values. Every value must also be
                // handled in SelectDiameterData, or value is null and reading value.Value throws.
                foreach (var diamType in Utils.GetEnumArray<SpringDiameterInput>())
                {
                    var value = SelectDiameterData(diamType, geom);

                    // Each hint is set inside its own SuppressEvents scope, which is disposed
                    // before the next item is handled.
                    using (DiameterInputSelect.SuppressEvents())
                    {
                        DiameterInputSelect.Items[(int)diamType].HintText = string.Format("{0} {1}", value.Value, value.Unit.ShortName);
                    }
                }
            }

            /// <summary>
            /// Same approach as the diameter hints, applied to the five MaintanceLengthMode items.
            /// Item order must match the enum's integer values.
            /// </summary>
            private void SetHintsToLengthItems(CompressionSpringInput geom)
            {
                foreach (var maintanceLengthMode in Utils.GetEnumArray<MaintanceLengthMode>())
                {
                    var value = SelectLengthInput(maintanceLengthMode, geom);
                    using (MaintanceLengthModeSelect.SuppressEvents())
                    {
                        MaintanceLengthModeSelect.Items[(int)maintanceLengthMode].HintText = string.Format("{0} {1}", value.Value, value.Unit.ShortName);
                    }
                }
            }
            /// <summary>
            /// Uses the mode currently stored in the input. The two-argument overload lets the hint
            /// loop ask for any mode.
            /// </summary>
            private DoubleUnitParameter SelectDiameterData(CompressionSpringInput compressionGeom)
            {
                return SelectDiameterData(compressionGeom.DiameterInputMode, compressionGeom);
            }
            /// <summary>
            /// Maps a diameter mode to the matching parameter of the input. An unhandled value
            /// returns null, which callers do not check.
            /// </summary>
            private DoubleUnitParameter SelectDiameterData(SpringDiameterInput diamType, CompressionSpringInput compressionGeom)
            {
                switch (diamType)
                {
                    case SpringDiameterInput.Outer:
                        return compressionGeom.OuterDiameter;
                    case SpringDiameterInput.Mean:
                        return compressionGeom.MeanDiameter;
                    case SpringDiameterInput.Inner:
                        return compressionGeom.InnerDiameter;
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Uses the mode stored in the input, as the diameter overload does.
            /// </summary>
            private DoubleUnitParameter SelectLengthInput(CompressionSpringInput compressionGeom)
            {
                return SelectLengthInput(compressionGeom.MaintanceLengthMode, compressionGeom);
            }

            /// <summary>
            /// Maps each of the five length modes to its length parameter. The default returns
            /// null, which the hint loop and MaintanceLengthNumeric.UpdateData receive unchecked.
            /// </summary>
            private DoubleUnitParameter SelectLengthInput(MaintanceLengthMode maintanceLengthMode,
               CompressionSpringInput compressionGeom)
            {
                switch (maintanceLengthMode)
                {
                    case MaintanceLengthMode.MinLoad:
                        return compressionGeom.MinLoadLength;
                    case MaintanceLengthMode.MaxLoad:
                        return compressionGeom.MaxLoadLength;
                    case MaintanceLengthMode.WorkingLoad:
                        return compressionGeom.WorkingLoadLength;
                    case MaintanceLengthMode.LooseLength:
                        return compressionGeom.LooseSpringLength;
                    case MaintanceLengthMode.CustomLength:
                        return compressionGeom.CustomMaintanceLength;
                    default:
                        return null;
                }

            }

            /// <summary>
            /// Sets the editable state of four controls from the modes in the input. Wire diameter,
            /// coil counts and start angle are not touched here.
            /// </summary>
            private void SetEnabled(CompressionSpringInput geom)
            {
                var inputMode = geom.InputMode;
                // Only a custom length can be typed in. The other four modes show a length taken
                // from the input.
                MaintanceLengthNumeric.IsEnabled = geom.MaintanceLengthMode ==
                                                   MaintanceLengthMode.CustomLength;

                // Each handled mode enables exactly two of pitch, loose length and turns number,
                // and disables the third. For example, LengthPitch disables TurnsNumberNumeric.
                // Any other value falls to the default and leaves all three states as they were.
                switch (inputMode)
                {
                    case GeometryInputMode.PitchNumber:
                        PitchNumeric.IsEnabled = true;
                        LooseLengthNumeric.IsEnabled = false;
                        TurnsNumberNumeric.IsEnabled = true;
                        break;
                    case GeometryInputMode.LengthPitch:
                        PitchNumeric.IsEnabled = true;
                        LooseLengthNumeric.IsEnabled = true;
                        TurnsNumberNumeric.IsEnabled = false;
                        break;
                    case GeometryInputMode.LengthTurns:
                        PitchNumeric.IsEnabled = false;
                        LooseLengthNumeric.IsEnabled = true;
                        TurnsNumberNumeric.IsEnabled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Calculated geometry panel: fourteen numeric controls that show turns, deformations,
        /// lengths, pitch and single-turn deflection taken from the input.
        /// </summary>
        class CalculatedGeometry
        {
            NumericInputControl WorkingTurns_nNumeric { get; set; }

            NumericInputControl TotalTurns_n1Numeric { get; set; }

            NumericInputControl PreDeformation_s1Numeric { get; set; }

            NumericInputControl WorkingDeformation_s2Numeric { get; set; }

            NumericInputControl Maxdeformation_s3Numeric { get; set; }


            NumericInputControl SpringLengthWithoutLoad_l0Numeric { get; set; }

            NumericInputControl SpringLengthWithoutLoad_l0tickNumeric { get; set; }

            NumericInputControl SpringLengthPreDeformation_l1Numeric { get; set; }

            NumericInputControl SpringLengthWorkingDeformation_l2Numeric { get; set; }

            NumericInputControl MaxDeformationLength_l3Numeric { get; set; }

            NumericInputControl SpringLoosePitch_tNumeric { get; set; }

            NumericInputControl ExtendedSpringLengthNumeric { get; set; }

            /// <summary>
            /// This control and the next one show the same input value. UpdateData shows only one
            /// of them, depending on the preload F0.
            /// </summary>
            NumericInputControl MaxDeflectionOfSingleTurn_s3tickNumeric { get; set; }

            NumericInputControl MaxdeflectionOfSingleTurns3twotickNumeric { get; set; }


            public CalculatedGeometry(DialogEvents dialogEvents, GroupControl parent)
            {
                // Every control here is created through AddNumeric, which supplies its label, and
                // is then added to the container and subscribed in the same order.
                WorkingTurns_nNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_WorkingTurns, false);
                TotalTurns_n1Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_TotalTurns, false);
                PreDeformation_s1Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_Predeformation, false);
                WorkingDeformation_s2Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_WorkingDeformation, false);
                Maxdeformation_s3Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_MaxDeformation, false);

                SpringLengthWithoutLoad_l0Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_LengthWithoutLoad_l0, false);
                SpringLengthWithoutLoad_l0tickNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_LengthWithoutLoadExtension_l0tick, false);
                SpringLengthPreDeformation_l1Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_Predeformation_l1, false);
                SpringLengthWorkingDeformation_l2Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_WorkingDeformationLength, false);
                MaxDeformationLength_l3Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_MaxDeformationLength, false);

                SpringLoosePitch_tNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_LoosePitch_t, false);
                ExtendedSpringLengthNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_ExtendedLength_l, false);
                // Both single-turn deflection controls use the same label resource, so the user
                // sees the same text whichever one is visible.
                MaxDeflectionOfSingleTurn_s3tickNumeric = dialogEvents.AddNumeric(
                   TFlex.Gears.Plugin.Properties.Resources.IDS_CompressionSpring_Geometry_MaxDeflectionOfSingleTurns3tick, false);
                MaxdeflectionOfSingleTurns3twotickNumeric = dialogEvents.AddNumeric(
                   TFlex.Gears.Plugin.Properties.Resources.IDS_CompressionSpring_Geometry_MaxDeflectionOfSingleTurns3tick, false);

                parent.AddControlsToParrent(
                WorkingTurns_nNumeric,
                TotalTurns_n1Numeric,

                PreDeformation_s1Numeric,
                WorkingDeformation_s2Numeric,
                Maxdeformation_s3Numeric,

                SpringLengthWithoutLoad_l0Numeric,
                SpringLengthWithoutLoad_l0tickNumeric,
                SpringLengthPreDeformation_l1Numeric,
                SpringLengthWorkingDeformation_l2Numeric,
                MaxDeformationLength_l3Numeric,

                SpringLoosePitch_tNumeric,
                ExtendedSpringLengthNumeric,

                MaxDeflectionOfSingleTurn_s3tickNumeric,
                MaxdeflectionOfSingleTurns3twotickNumeric);

                dialogEvents.SubscribeControlsToChanges(
                    WorkingTurns_nNumeric,
                    TotalTurns_n1Numeric,
                    PreDeformation_s1Numeric,
                    WorkingDeformation_s2Numeric,
                    Maxdeformation_s3Numeric,
                    SpringLengthWithoutLoad_l0Numeric,
                    SpringLengthWithoutLoad_l0tickNumeric,
                    SpringLengthPreDeformation_l1Numeric,
                    SpringLengthWorkingDeformation_l2Numeric,
                    MaxDeformationLength_l3Numeric,
                    SpringLoosePitch_tNumeric,
                    ExtendedSpringLengthNumeric,
                    MaxDeflectionOfSingleTurn_s3tickNumeric,
                    MaxdeflectionOfSingleTurns3twotickNumeric);
            }

            /// <summary>
            /// Copies each calculated value into its control, then uses the preload to decide which
            /// of the two single-turn deflection controls to show.
            /// </summary>
            internal void UpdateData(MachinerySpringDialogHandler handler)
            {
                var geom = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
                if (geom == null)
                    return;

                bool saved = handler.IsSaved;

                WorkingTurns_nNumeric.UpdateData(geom.WorkingTurns_n, saved);
                TotalTurns_n1Numeric.UpdateData(geom.TotalTurns_n1, saved);
                PreDeformation_s1Numeric.UpdateData(geom.PreDeformation_s1, saved);
                WorkingDeformation_s2Numeric.UpdateData(geom.WorkingDeformation_s2, saved);
                Maxdeformation_s3Numeric.UpdateData(geom.MaxDeformation_s3, saved);

                SpringLengthWithoutLoad_l0Numeric.UpdateData(geom.SpringLengthWithoutLoad_l0, saved);
                SpringLengthWithoutLoad_l0tickNumeric.UpdateData(geom.SpringLengthWithoutLoad_l0tick, saved);
                SpringLengthPreDeformation_l1Numeric.UpdateData(geom.SpringLengthByPreDeformation_l1, saved);
                SpringLengthWorkingDeformation_l2Numeric.UpdateData(geom.SpringLengthByWorkingDeformation_l2, saved);
                MaxDeformationLength_l3Numeric.UpdateData(geom.MaximalDeformationLength_l3, saved);

                SpringLoosePitch_tNumeric.UpdateData(geom.SpringLoosePitch_t, saved);
                ExtendedSpringLengthNumeric.UpdateData(geom.ExtendedSpringLength_l, saved);
                MaxDeflectionOfSingleTurn_s3tickNumeric.UpdateData(geom.MaxDeflectionOfSingleTurn_s3tick, saved);
                // Fed from the same property as the line above, so the two controls always hold
                // equal values.
                MaxdeflectionOfSingleTurns3twotickNumeric.UpdateData(geom.MaxDeflectionOfSingleTurn_s3tick, saved);
                var load = geom.PreStressLoad_F0;

                // F0 equal to 0 shows the first control and F0 greater than 0 shows the second. A
                // negative F0 makes both comparisons false and hides both.
                MaxDeflectionOfSingleTurn_s3tickNumeric.IsVisible = load.Value == 0;
                MaxdeflectionOfSingleTurns3twotickNumeric.IsVisible = load.Value > 0;
            }
        }

        /// <summary>
        /// Material panel with two values: shear modulus G and a density value.
        /// </summary>
        class MaterialControls
        {
            NumericInputControl ShearModulus_GNumeric { get; set; }

            NumericInputControl DynamicDensity_pNumeric { get; set; }

            public MaterialControls(DialogEvents dialogEvents, GroupControl parent)
            {
                #region Create

                // The shear modulus label text comes from a resource in the spline joint section,
                // not from the compression spring resources.
                ShearModulus_GNumeric =
                    dialogEvents.AddNumeric(TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Material_ShearModulus, false);
                DynamicDensity_pNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Material_DynamicDensity, false);

                parent.AddControlsToParrent(
                    ShearModulus_GNumeric,
                    DynamicDensity_pNumeric);

                dialogEvents.SubscribeControlsToChanges(ShearModulus_GNumeric, DynamicDensity_pNumeric);
                #endregion
            }

            /// <summary>
            /// Plain copy of two input values into their controls. Nothing is written back.
            /// </summary>
            internal void UpdateData(MachinerySpringDialogHandler handler)
            {
                var geom = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
                if (geom == null)
                    return;

                bool saved = handler.IsSaved;
                ShearModulus_GNumeric.UpdateData(geom.ShearModulus_G, saved);
                DynamicDensity_pNumeric.UpdateData(geom.DynamicDensity_p, saved);
            }
        }
        /// <summary>
        /// Operating panel: working stroke, forces F1 to F3, critical and maximum velocity, and
        /// endurance.
        /// </summary>
        class OperationalControls
        {
            NumericInputControl OperatingRun_hNumeric { get; set; }

            NumericInputControl WorkingDeformationForce_F2Numeric { get; set; }


            NumericInputControl MaxDeformationForce_F3Numeric { get; set; }


            NumericInputControl PretensionDeformationForce_F1Numeric { get; set; }

            NumericInputControl EnduranceNfNumeric { get; set; }

            NumericInputControl MaxVelocity_vmax { get;  set; }

            NumericInputControl CriticalVelocity_vkNumeric { get; set; }

            public OperationalControls(DialogEvents dialogEvents, GroupControl parent)
            {

                #region Create
                // The order of creation, of adding to the container and of subscription differ.
                // The order passed to AddControlsToParrent is the order used when the controls are
                // added to the container.
                OperatingRun_hNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_OperatingRun, false);
                WorkingDeformationForce_F2Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_WorkingDeformationForce, false);
                MaxDeformationForce_F3Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Loads_MaxDeformationForce_F3, false);
                PretensionDeformationForce_F1Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Geometry_PretensionDeformationForce, false);
                CriticalVelocity_vkNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Operational_CriticalVelocity_vk, false);
                EnduranceNfNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Operation_Endurance, false); ;
                MaxVelocity_vmax = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Operation_MaxVelocity_vmax, false);

                parent.AddControlsToParrent(OperatingRun_hNumeric,
                WorkingDeformationForce_F2Numeric,
                MaxDeformationForce_F3Numeric,
                PretensionDeformationForce_F1Numeric,
                CriticalVelocity_vkNumeric,
                EnduranceNfNumeric,
                MaxVelocity_vmax);
                #endregion

                #region Subscribe
                dialogEvents.SubscribeControlsToChanges(PretensionDeformationForce_F1Numeric,
                MaxDeformationForce_F3Numeric,
                WorkingDeformationForce_F2Numeric,
                OperatingRun_hNumeric,
                CriticalVelocity_vkNumeric,
                EnduranceNfNumeric);
                #endregion
            }
            /// <summary>
            /// Copies the operating values. F1, F2 and F3 are also shown by LoadControls, so the
            /// same input value appears in two panels.
            /// </summary>
            internal void UpdateData(MachinerySpringDialogHandler handler)
            {
                var geom = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
                if (geom == null)
                    return;

                bool saved = handler.IsSaved;

                // The operating run control shows the input's WorkingStroke_h.
                OperatingRun_hNumeric.UpdateData(geom.WorkingStroke_h, saved);
                WorkingDeformationForce_F2Numeric.UpdateData(geom.WorkingDeformationForce_F2, saved);
                MaxDeformationForce_F3Numeric.UpdateData(geom.MaxDeformationForce_F3, saved); ;
                PretensionDeformationForce_F1Numeric.UpdateData(geom.PretensionDeformationForce_F1, saved); ;
                MaxVelocity_vmax.UpdateData(geom.MaxVelocity_vmax, saved);
                CriticalVelocity_vkNumeric.UpdateData(geom.CriticalVelocity_vk, saved); ;
                // Endurance is the only UpdateData call in this file that passes a third argument
                // (true).
                EnduranceNfNumeric.UpdateData(geom.Endurance_Nf, saved, true);
            }
        }
        /// <summary>
        /// Load panel: forces F1, F2, F3 and the preload F0.
        /// </summary>
        class LoadControls
        {
            /// <summary>
            /// The property initializers create controls that the constructor replaces with the
            /// ones AddNumeric returns. Only the AddNumeric instances are added to the container
            /// and subscribed.
            /// </summary>
            NumericInputControl Load_F1Numeric { get; set; } = new NumericInputControl();

            NumericInputControl Load_F2Numeric { get; set; } = new NumericInputControl();

            NumericInputControl PreStressLoad_F0Numeric { get; set; } = new NumericInputControl();

            NumericInputControl MaxDeformationForce_F3Numeric { get; set; } = new NumericInputControl();

            public LoadControls(DialogEvents dialogEvents, GroupControl parent)
            {
                #region Create

                Load_F1Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Loads_PredeformationForce_F1, false);
                Load_F2Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Loads_WorkingDeformationForce_F2, false);
                PreStressLoad_F0Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Loads_PreStressForce_F0, false);
                MaxDeformationForce_F3Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Loads_MaxDeformationForce_F3, false);

                parent.AddControlsToParrent(
                    Load_F1Numeric,
                    Load_F2Numeric,
                    PreStressLoad_F0Numeric,
                    MaxDeformationForce_F3Numeric);

                dialogEvents.SubscribeControlsToChanges(
                    Load_F1Numeric,
                    Load_F2Numeric,
                    PreStressLoad_F0Numeric,
                    MaxDeformationForce_F3Numeric);
                #endregion
            }

            /// <summary>
            /// Copies the four loads. F0 shown here is the same value that
            /// CalculatedGeometry.UpdateData compares with zero to pick a deflection control.
            /// </summary>
            internal void UpdateData(MachinerySpringDialogHandler handler)
            {
                var geom = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
                if (geom == null)
                    return;

                bool saved = handler.IsSaved;
                // F1 and F2 read the same input properties as the pretension and working force
                // controls in OperationalControls.
                Load_F1Numeric.UpdateData(geom.PretensionDeformationForce_F1, saved);
                Load_F2Numeric.UpdateData(geom.WorkingDeformationForce_F2, saved);
                PreStressLoad_F0Numeric.UpdateData(geom.PreStressLoad_F0, saved);
                MaxDeformationForce_F3Numeric.UpdateData(geom.MaxDeformationForce_F3, saved);

            }

        }
        /// <summary>
        /// Stress panel with three shear stresses. Its labels come from
        /// SpringGOST13765TableSelection.ElementNames rather than from the plugin resources.
        /// </summary>
        class StressControls
        {
            NumericInputControl PredeformationStress_tau1Numeric { get; set; } = new NumericInputControl();

            /// <summary>
            /// Despite the tau1 in its name, this control is labelled with and bound to the working
            /// deformation stress tau2.
            /// </summary>
            NumericInputControl WorkingDeformationStress_tau1Numeric { get; set; } = new NumericInputControl();

            NumericInputControl Stress_tau3Numeric { get; set; } = new NumericInputControl();

            public StressControls(DialogEvents dialogEvents, GroupControl parent)
            {
                #region Create

                PredeformationStress_tau1Numeric = dialogEvents.AddNumeric(SpringGOST13765TableSelection.ElementNames.IDS_SpringCalculation_Gost13765Term_SpringStressByPreDeformation_tau1, false);
                WorkingDeformationStress_tau1Numeric = dialogEvents.AddNumeric(SpringGOST13765TableSelection.ElementNames.IDS_SpringCalculation_Gost13765Term_SpringStressByWorkingDeformation_tau2, false);
                Stress_tau3Numeric = dialogEvents.AddNumeric(SpringGOST13765TableSelection.ElementNames.IDS_SpringCalculation_Gost13765Term_MaxTangentSpringStress_tau3, false);

                parent.AddControlsToParrent(
                    PredeformationStress_tau1Numeric,
                    WorkingDeformationStress_tau1Numeric,
                    Stress_tau3Numeric);

                dialogEvents.SubscribeControlsToChanges(
                    PredeformationStress_tau1Numeric,
                    WorkingDeformationStress_tau1Numeric,
                    Stress_tau3Numeric);
                #endregion
            }

            /// <summary>
            /// Plain copy of the three stresses into their controls. Nothing is written back.
            /// </summary>
            internal void UpdateData(MachinerySpringDialogHandler handler)
            {
                var geom = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
                if (geom == null)
                    return;

                bool saved = handler.IsSaved;

                PredeformationStress_tau1Numeric.UpdateData(geom.PreDeformationStress_tau1, saved);
                WorkingDeformationStress_tau1Numeric.UpdateData(geom.WorkingDeformationStress_tau2, saved);
                Stress_tau3Numeric.UpdateData(geom.Stress_tau3, saved);

            }


        }
        /// <summary>
        /// Derived factors panel: rigidity, single-turn rigidity, index, the delta factor,
        /// curvature factor, mass, volume and stored energy.
        /// </summary>
        class Factors
        {

            NumericInputControl SpringRigidity_cNumeric { get; set; }

            NumericInputControl SingleTurnRigidity_c1Numeric { get; set; }

            NumericInputControl SpringIndex_iNumeric { get; set; }

            NumericInputControl RopeSqueezeFactor_deltaNumeric { get; set; }

            NumericInputControl CurvenessFactor_kNumeric { get; set; }

            NumericInputControl SpringMass_mNumeric  { get; set; }


            NumericInputControl SpringVolume_VNumeric { get; set; }

            NumericInputControl MaxStoredEnergy_UNumeric { get; set; }


            /// <summary>
            /// Eight controls created through AddNumeric, then added to the container and
            /// subscribed in the same order.
            /// </summary>
            public Factors(DialogEvents dialogEvents, GroupControl parent)
            {

                #region Create
                SpringRigidity_cNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_Rigidity_c, false);
                SingleTurnRigidity_c1Numeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_SingleTurnRigidity_c1, false);
                SpringIndex_iNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_Index_i, false);
                RopeSqueezeFactor_deltaNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_RopeSqueeze_delta, false);
                CurvenessFactor_kNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_CurvenessFactor_c, false);
                SpringMass_mNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_SpringMass, false);

                SpringVolume_VNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_SpringVolume, false);
                MaxStoredEnergy_UNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_CompressionSpring_Factors_MaxStoredEnergy_U, false);

                parent.AddControlsToParrent(
                SpringRigidity_cNumeric,
                SingleTurnRigidity_c1Numeric,
                SpringIndex_iNumeric,
                RopeSqueezeFactor_deltaNumeric,
                CurvenessFactor_kNumeric,
                SpringMass_mNumeric,
                SpringVolume_VNumeric,
                MaxStoredEnergy_UNumeric);
                #endregion
                #region Subscribe
                dialogEvents.SubscribeControlsToChanges(
               SpringRigidity_cNumeric,
                SingleTurnRigidity_c1Numeric,
                SpringIndex_iNumeric,
                RopeSqueezeFactor_deltaNumeric,
                CurvenessFactor_kNumeric,
                SpringMass_mNumeric,
                SpringVolume_VNumeric,
                MaxStoredEnergy_UNumeric);
                #endregion

            }
            /// <summary>
            /// Copies each factor from the input into its control. Unlike the other groups'
            /// UpdateData, this one is public.
            /// </summary>
            public void UpdateData(MachinerySpringDialogHandler handler)
            {
                var geom = handler.SpringOperation.Input.Data as CompressionSpringGost13765Input;
                if (geom == null)
                    return;

                bool saved = handler.IsSaved;

                SpringRigidity_cNumeric.UpdateData(geom.SpringRigidity_c, saved);
                SingleTurnRigidity_c1Numeric.UpdateData(geom.SingleTurnRigidity_c1, saved);
                SpringIndex_iNumeric.UpdateData(geom.SpringIndex_i, saved);
                RopeSqueezeFactor_deltaNumeric.UpdateData(geom.RopeSqueezeFactor_Delta, saved);
                CurvenessFactor_kNumeric.UpdateData(geom.CurvenessFactor_k, saved);
                SpringMass_mNumeric.UpdateData(geom.SpringMass_m, saved);
                SpringVolume_VNumeric.UpdateData(geom.SpringVolume_V, saved);
                MaxStoredEnergy_UNumeric.UpdateData(geom.MaxStoredEnergy_U, saved);

            }
        }

        /// <summary>
        /// Builds short designation strings, each with an optional leading comma and space, for
        /// joining after other text.
        /// </summary>
        internal class Designations
        {
            public Designations()
            {
              
            }

            /// <summary>
            /// The designation strings are written with escape sequences. LooseLength and
            /// WireDiameter return them as they are, apart from the optional prefix.
            /// </summary>
            internal string l0tick = "l\x2080'";

            internal string d = "\x0064";
            /// <summary>
            /// With addComma true the result is ", " followed by l0tick; with false it is l0tick
            /// alone.
            /// </summary>
            internal string LooseLength(bool addComma)
            {
                return (addComma ? ", " : string.Empty) + l0tick;
            }
            /// <summary>
            /// Same pattern as LooseLength, applied to d: ", " + d when addComma is true, otherwise
            /// d.
            /// </summary>
            internal string WireDiameter(bool addComma)
            {
                return (addComma ? ", " : string.Empty) + d;
            }
        }

    }

}
