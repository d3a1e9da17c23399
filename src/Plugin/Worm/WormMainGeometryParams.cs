/*
 * Builds the main worm-gear geometry input group and keeps it in step with the handler's
 * MainParamsInput. The constructor adds every control to one GroupControl in display order and
 * registers each with DialogEvents right after creating it. UpdateData runs in one of two
 * directions, chosen by dialogHandler.IsSaved. When it is true, control values are copied back
 * into the input model. When it is false, the model is loaded into the controls, and visibility,
 * enablement, list selectability and validity are recomputed from the calculation standard, the
 * worm type and the computed gear data. Paired handlers keep the worm and wheel tooth-count lock
 * buttons mutually exclusive.
 */
using TFlex.Dialogs;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Holds only controls; all model state lives in the handler's input that is passed to
    /// UpdateData on each pass.
    /// </summary>
    internal class WormMainGeometryParams
    {
        // Параметры
        public GroupControl Parent { get; }

        public WormModelTypeSelectControl ModelTypeSelectControl { get; }

        /// <summary>
        /// Numeric field combined with a list of standard ratios; UpdateData makes the list
        /// selectable only under GOST 19650.
        /// </summary>
        public NumericOrSelectGroup RatioNumericSelect { get; }

        public NumericInputControl WormTeeth { get; }

        public NumericInputControl WheelTeeth { get; }

        public WormBasicRelativeParametersInputType InputType { get; }

        public WormInputTypeGostSelect InputTypeGost { get; }

        /// <summary>
        /// Center distance field paired with the GOST 2144 list of standard center distances; the
        /// field starts at 100 mm.
        /// </summary>
        internal NumericOrSelectGroup CenterDistanceNumericSelect { get; }

        public NumericInputControl WheelProfileShiftCoefficient { get; }

        public NumericInputControl GostProfileShiftCoefficient { get; }

        public NumericInputControl WormReferenceDiameter { get; }

        /// <summary>
        /// Diameter quotient field paired with the GOST 19672 list; it is visible only for a GOST
        /// cylindrical worm.
        /// </summary>
        internal NumericOrSelectGroup DiameterQuotientNumericSelect { get; }

        public NumericInputControl WormReferenceLeadAngle { get; }

        /// <summary>
        /// Tilt direction shown beside the lead angle value in the same grid row.
        /// </summary>
        public WormAngleTiltSelect WormAngleTiltSelect { get; }

        public NumericInputControl WormDepth { get; }

        public NumericInputControl GloboidWormEffHalfAngle { get; }

        public NumericInputControl WheelDepth { get; }

        public NumericInputControl AxialBacklash { get; }

        /// <summary>
        /// The order of the Add calls fixes the on-screen order. Each control is subscribed to
        /// dialogEvents immediately after it is created, so its edits reach the dialog.
        /// </summary>
        public WormMainGeometryParams(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            ModelTypeSelectControl = Parent.Add(new WormModelTypeSelectControl());
            dialogEvents.SubscribeToChanges(ModelTypeSelectControl);

            // The ratio group takes its list from StandardValuesLoader's GOST 2144 ratio table and
            // allows a variable in its numeric part.
            RatioNumericSelect = new NumericOrSelectGroup(dialogEvents, StandardValuesLoader.Instance.WormRatioGost2144)
            {
                Label = Resources.IDS_WormGearing_Main_Ratio,
                Numeric = { AllowVariable = true },
            };
            // The group object itself is not a control, so only its Parent container goes into the
            // layout.
            Parent.Add(RatioNumericSelect.Parent);

            // Worm and wheel tooth counts sit side by side in a wrap panel that has one shared
            // label on the left.
            var teethNumberColumn = Parent.Add(new WrapPanelControl
            {
                Label         = Resources.IDS_TeethNumberLabel,
                LabelPosition = LabelPosition.Left,
            });
            // Integer input whose lock button acts as a radio button. Together with WheelTeeth it
            // chooses which tooth count is driven, and UpdateData stores that choice in
            // RatioToothSelectedModel.
            WormTeeth = teethNumberColumn.Add(new NumericInputControl
            {
                Label           = Resources.IDS_WormGearing_Worm,
                IsIntegral      = true,
                AllowVariable   = true,
                LockMode        = ToolVisibility.Button,
                LockBehavior    = ControlLockBehavior.RadioButton,
                MinWidth        = 120,
            });
            // Keeps the worm lock state the opposite of the wheel lock state.
            WormTeeth.LockedChanged += OnWormTeethLockedChanged;
            dialogEvents.SubscribeToChanges(WormTeeth, false);

            WheelTeeth = teethNumberColumn.Add(new NumericInputControl
            {
                Label           = Resources.IDS_WormGearing_Wheel,
                IsIntegral      = true,
                AllowVariable   = true,
                LockMode        = ToolVisibility.Button,
                LockBehavior    = ControlLockBehavior.RadioButton,
                MinWidth        = 120,
            });
            WheelTeeth.LockedChanged += OnWheelTeethLockedChanged;
            dialogEvents.SubscribeToChanges(WheelTeeth, false);

            InputType = Parent.Add(new WormBasicRelativeParametersInputType());
            dialogEvents.SubscribeToChanges(InputType);

            InputTypeGost = Parent.Add(new WormInputTypeGostSelect());
            dialogEvents.SubscribeToChanges(InputTypeGost);

            // The 100 default is in millimetres, because the numeric part is given the millimetre
            // unit.
            CenterDistanceNumericSelect = new NumericOrSelectGroup(dialogEvents, StandardValuesLoader.Instance.WormCenterDistanceGost2144)
            {
                Label = Resources.IDS_WormGearing_Main_CenterDistance,
                DefaultValue = 100,
                Numeric = { Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter, AllowVariable = true },
            };
            Parent.Add(CenterDistanceNumericSelect.Parent);

            WheelProfileShiftCoefficient = Parent.Add(new NumericInputControl
            {
                Label         = Resources.IDS_WormGearing_Main_ProfileShiftCoefficientWheel,
                AllowVariable = true,
            });
            dialogEvents.SubscribeToChanges(WheelProfileShiftCoefficient, false);

            GostProfileShiftCoefficient = Parent.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_Main_GostProfileShiftCoefficient,
                AllowVariable = true,
            });
            dialogEvents.SubscribeToChanges(GostProfileShiftCoefficient, false);

            WormReferenceDiameter = Parent.Add(new NumericInputControl
            {
                Label         = Resources.IDS_WormGearing_Main_WormReferenceDiameter,
                AllowVariable = true,
            });
            dialogEvents.SubscribeToChanges(WormReferenceDiameter, false);

            // Starts at 9. CanSelectValue is set here once; UpdateData changes only the group's
            // visibility.
            DiameterQuotientNumericSelect = new NumericOrSelectGroup(dialogEvents, StandardValuesLoader.Instance.WormDiameterQuotientGost19672)
            {
                Label = Resources.IDS_WormGearing_Main_DiameterQuotient,
                DefaultValue = 9,
                CanSelectValue = true,
                Numeric = { AllowVariable = true },
            };
            Parent.Add(DiameterQuotientNumericSelect.Parent);

            // One-row, two-column grid with a left label: the lead angle value goes in column 0
            // and the tilt selector in column 1.
            var angleGrid  = Parent.Add(new GridControl("ReferenceAngleGrid", 1, 2)
                {Label = Resources.IDS_WormGearing_Main_WormReferenceLeadAngle, LabelPosition = LabelPosition.Left});
            WormReferenceLeadAngle = new NumericInputControl{AllowVariable = true};
            angleGrid.SetControl(0,0, WormReferenceLeadAngle);
            dialogEvents.SubscribeToChanges(WormReferenceLeadAngle, false);
            WormAngleTiltSelect = new WormAngleTiltSelect();
            angleGrid.SetControl(0,1, WormAngleTiltSelect);
            // Only the tilt column gets auto width.
            angleGrid.SetAutoWidth(1);
            dialogEvents.SubscribeToChanges(WormAngleTiltSelect);

            // Worm depth, globoid effective half-angle and wheel depth all carry radio-style lock
            // buttons.
            WormDepth = Parent.Add(new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                Label = Resources.IDS_WormGearing_Main_WormDepth,
                AllowVariable = true,
                LockMode        = ToolVisibility.Button,
                LockBehavior    = ControlLockBehavior.RadioButton,
            });
            dialogEvents.SubscribeToChanges(WormDepth, false);

            GloboidWormEffHalfAngle = Parent.Add(new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.Angle.Degree,
                Label = Resources.IDS_WormGearing_Main_GloboidWormEffHalfAngle,
                AllowVariable = true,
                LockMode        = ToolVisibility.Button,
                LockBehavior    = ControlLockBehavior.RadioButton,
            });
            dialogEvents.SubscribeToChanges(GloboidWormEffHalfAngle, false);

            WheelDepth = Parent.Add(new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                Label = Resources.IDS_WormGearing_Main_WheelDepth,
                AllowVariable = true,
                LockMode        = ToolVisibility.Button,
                LockBehavior    = ControlLockBehavior.RadioButton,
            });
            dialogEvents.SubscribeToChanges(WheelDepth, false);

            AxialBacklash = Parent.Add(new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                Label = Resources.IDS_WormGearing_Main_AxialBacklash,
                AllowVariable = true,
            });
            dialogEvents.SubscribeToChanges(AxialBacklash, false);
        }

        /// <summary>
        /// Gives the wheel the opposite lock state: if the worm is Locked, the wheel becomes
        /// Undefined; otherwise the wheel becomes Locked. Events on WheelTeeth are suppressed so
        /// this assignment does not fire OnWheelTeethLockedChanged, which would flip the worm back.
        /// </summary>
        private void OnWormTeethLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (WheelTeeth.SuppressEvents())
            {
                WheelTeeth.LockState = WormTeeth.LockState == CheckState.Locked ? CheckState.Undefined : CheckState.Locked;
            }
        }

        /// <summary>
        /// Mirror of the worm handler. Suppressing WormTeeth events stops the two handlers from
        /// triggering each other endlessly.
        /// </summary>
        private void OnWheelTeethLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (WormTeeth.SuppressEvents())
            {
                WormTeeth.LockState = WheelTeeth.LockState == CheckState.Locked ? CheckState.Undefined : CheckState.Locked;
            }
        }

        /// <summary>
        /// Call with IsSaved true to write control values into MainParamsInput, or with IsSaved
        /// false to refresh the controls from it. Most UpdateData calls on controls below take the
        /// same flag and move data in the matching direction. Layout rules (visibility, enablement,
        /// limits) are applied only on the load pass, except GloboidWormEffHalfAngle visibility and
        /// DiameterQuotient visibility, which are set on every pass.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var inputData = dialogHandler.Input.MainParamsInput;
            // isGost holds only for GOST 19650, and isGloboid only for a globoid worm; together
            // they decide which inputs appear.
            bool isGost = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
            bool isGloboid = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;


            // Save pass: store the four enum selections in the model.
            if (dialogHandler.IsSaved)
            {
                inputData.WormRatioInputType = ModelTypeSelectControl.SelectedEnum;
                inputData.InputType = InputType.SelectedEnum;
                inputData.InputTypeGost = InputTypeGost.SelectedEnum;
                inputData.LeadAngleTilt = WormAngleTiltSelect.SelectedEnum;
            }
            else
            {
                // Load pass: show the stored selections in the controls.
                ModelTypeSelectControl.Load(inputData.WormRatioInputType);

                InputType.Load(inputData.InputType);
                // For a cylindrical worm, InputType appears for non-GOST standards and
                // InputTypeGost for GOST; for a globoid worm both are hidden.
                InputType.IsVisible = !isGost && !isGloboid;

                InputTypeGost.Load(inputData.InputTypeGost);
                InputTypeGost.IsVisible = isGost && !isGloboid;

                // When both the wheel and the worm bindings hold values, the two modes "by
                // reference lead angle and shift" and "by reference diameter and shift" are
                // disabled; with either binding empty they stay available.
                var isPairBinding = dialogHandler.Gear.WheelBinding.HasValue() && dialogHandler.Gear.WormBinding.HasValue();
                InputType.SetEnumItemEnabled(BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift, !isPairBinding);
                InputType.SetEnumItemEnabled(BasicRelativeParametersInputType.ByReferenceDiameterAndShift, !isPairBinding);

                WormAngleTiltSelect.Load(inputData.LeadAngleTilt);
            }


            if (!dialogHandler.IsSaved)
            {
                // Enablement comes from the model. The standard-value list is selectable only when
                // the field is enabled and the standard is GOST; for example, an enabled field
                // under a non-GOST standard accepts typed values only.
                RatioNumericSelect.IsEnabled = inputData.IsRatioEnabled;
                RatioNumericSelect.CanSelectValue = RatioNumericSelect.IsEnabled & isGost;
            }

            // The user-ratio flag goes to the group by reference, and whatever the group leaves in
            // it is written back on both passes.
            bool isUserRatio = inputData.IsUserRatio;
            RatioNumericSelect.UpdateData(inputData.Ratio, ref isUserRatio, dialogHandler.IsSaved);
            inputData.IsUserRatio = isUserRatio;

            WormTeeth.UpdateData(inputData.WormTeethNumber, dialogHandler.IsSaved);
            WheelTeeth.UpdateData(inputData.WheelTeethNumber, dialogHandler.IsSaved);
            if (dialogHandler.IsSaved)
            {
                // The worm lock alone records the choice: Undefined stores 0, and any other state
                // stores 1. The load branch reads the value back through the Worm member.
                inputData.RatioToothSelectedModel = (WormRatioToothSelectedModel)(WormTeeth.LockState == CheckState.Undefined ? 0 : 1);
            }
            else
            {
                // Events on both tooth controls are suppressed, so setting the lock states here
                // does not run the mutual-exclusion handlers or raise change notifications while
                // loading.
                using (WormTeeth.SuppressEvents())
                using (WheelTeeth.SuppressEvents())
                {
                    var isTeethNumberMode = inputData.WormRatioInputType == WormRatioInputType.TeethNumber;
                    // Lock buttons are hidden in TeethNumber mode and shown as buttons in Ratio
                    // mode.
                    WormTeeth.LockMode = isTeethNumberMode ? ToolVisibility.NotVisible : ToolVisibility.Button;
                    WheelTeeth.LockMode = isTeethNumberMode ? ToolVisibility.NotVisible : ToolVisibility.Button;
                    // When Worm is stored, the worm is Undefined and the wheel Locked; otherwise
                    // the states are reversed.
                    var isWormSelected = inputData.RatioToothSelectedModel == WormRatioToothSelectedModel.Worm;
                    WormTeeth.LockState = isWormSelected ? CheckState.Undefined : CheckState.Locked;
                    WheelTeeth.LockState = isWormSelected ? CheckState.Locked : CheckState.Undefined;
                }
            }


            if (!dialogHandler.IsSaved)
            {
                // Center distance is always enabled for a globoid worm and otherwise follows the
                // model rule; its GOST 2144 list is selectable only when it is enabled under GOST.
                CenterDistanceNumericSelect.IsEnabled = inputData.IsCenterDistanceEnabled(dialogHandler.Gear) | isGloboid;
                CenterDistanceNumericSelect.CanSelectValue = CenterDistanceNumericSelect.IsEnabled & isGost;
            }
            // Like the ratio flag, this one is written back on both passes.
            bool isUserCenterDistance = inputData.IsUserCenterDistance;
            CenterDistanceNumericSelect.UpdateData(inputData.CenterDistance, ref isUserCenterDistance, dialogHandler.IsSaved);
            inputData.IsUserCenterDistance = isUserCenterDistance;

            WheelProfileShiftCoefficient.UpdateData(inputData.WheelProfileShiftCoefficient, dialogHandler.IsSaved);

            GostProfileShiftCoefficient.UpdateData(inputData.GostProfileShiftCoefficient, dialogHandler.IsSaved);

            WormReferenceDiameter.UpdateData(inputData.ReferenceDiameter, dialogHandler.IsSaved);

            WormReferenceLeadAngle.UpdateData(inputData.ReferenceLeadAngle, dialogHandler.IsSaved);

            // The quotient group is visible only for a GOST cylindrical worm.
            DiameterQuotientNumericSelect.Parent.IsVisible = isGost && !isGloboid;
            bool isUserDiameterQuotient = inputData.IsUserDiameterQuotient;
            DiameterQuotientNumericSelect.UpdateData(inputData.DiameterQuotient, ref isUserDiameterQuotient, dialogHandler.IsSaved);
            // Unlike the ratio and center-distance flags, the diameter-quotient flag is stored
            // only on the save pass.
            if (dialogHandler.IsSaved)
            {
                inputData.IsUserDiameterQuotient = isUserDiameterQuotient;
            }

            if (!dialogHandler.IsSaved)
            {
                // For a cylindrical worm, the wheel shift coefficient is shown for non-GOST
                // standards and the GOST shift coefficient for GOST; for a globoid worm both are
                // hidden. Each field is enabled only when the model treats it as manual.
                WheelProfileShiftCoefficient.IsEnabled             = inputData.IsWheelProfileShiftCoefficientManual;
                WheelProfileShiftCoefficient.IsVisible             = !isGost && !isGloboid;
                GostProfileShiftCoefficient.IsVisible              = isGost && !isGloboid;
                GostProfileShiftCoefficient.IsEnabled              = inputData.IsGostProfileShiftCoefficientManual(dialogHandler.Input);
                if (isGost)
                {
                    // The worm shift x comes from the last computed data through null-conditional
                    // access. If there is no computation yet, shift is null and the field counts
                    // as valid; otherwise validity follows the value's range check.
                    var shift = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWorm_x;
                    GostProfileShiftCoefficient.IsValid = shift?.IsInRange() ?? true;
                }
                else
                {
                    // Outside GOST the shift field is hidden, so any earlier invalid mark is
                    // cleared.
                    GostProfileShiftCoefficient.IsValid = true;
                }
                WormReferenceDiameter.IsEnabled                    = inputData.IsWormReferenceDiameterManual;
                // The reference diameter is shown only for a non-GOST cylindrical worm, the same
                // condition as the non-GOST InputType.
                WormReferenceDiameter.IsVisible                    = dialogHandler.Input.GeometryInput.WormCalcStandard != WormCalcStandard.Gost19650 && !isGloboid;
                // The lead angle is editable only when the model marks it manual and the worm is
                // not globoid.
                WormReferenceLeadAngle.IsEnabled                   = inputData.IsWormReferenceLeadAngleManual(dialogHandler.Input) && !isGloboid;
            }

            WormDepth.UpdateData(inputData.WormDepth, dialogHandler.IsSaved);

            GloboidWormEffHalfAngle.UpdateData(inputData.GloboidWormEffHalfAngle, dialogHandler.IsSaved);
            // The half-angle is shown only for a globoid worm, and its visibility is reapplied on
            // both passes.
            GloboidWormEffHalfAngle.IsVisible = isGloboid;

            WheelDepth.UpdateData(inputData.WheelDepth, dialogHandler.IsSaved);
            if (!dialogHandler.IsSaved)
            {
                // Depth limits come from the computed face widths and are skipped when nothing has
                // been computed yet.
                var gearData = dialogHandler.ComputedWormData?.WormGearData;
                if (gearData != null)
                {
                    var faceWidth = gearData.WormStandardGeometricalParameters.FaceWidth;
                    if (!isGost)
                    {
                        // Outside GOST, the worm depth is bounded by the computed worm face width
                        // b1.
                        WormDepth.UpdateLimits(faceWidth.WormFaceWidth_b1, true);
                    }
                    else
                    {
                        // Under GOST the worm depth gets no limits from here, and its hint text is
                        // cleared.
                        WormDepth.HintText = "";
                    }

                    // The wheel depth is bounded by the computed rim width b2R under every
                    // standard.
                    WheelDepth.UpdateLimits(faceWidth.WheelRimWidth_b2R, true);
                }
            }

            AxialBacklash.UpdateData(inputData.AxialBacklash, dialogHandler.IsSaved);
            if (!dialogHandler.IsSaved)
            {
                // Axial backlash is shown for ISO/TR 10828 or for a globoid worm; the
                // non-short-circuit | evaluates both sides, which does not change the result.
                AxialBacklash.IsVisible = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.IsoTr10828 | isGloboid;
            }
        }
    }
}
