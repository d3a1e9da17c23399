/*
 * Edits the GOST operating parameters of one gear member: the pinion by default, or the gear when
 * the derived group passes ToothType.Gear. LoadData copies a StandardizedOperatingToothParameters
 * object into the controls with their events suppressed and then calls UpdateAvailability once.
 * LoadDataFromControls writes every control back into the same kind of object. UpdateAvailability
 * is the shared refresh that the hardening toggle, the load-type selector and the lock switches
 * all trigger. LoadFromIntermediate feeds the computed fpb accuracy value in as the tolerance
 * control's default.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class PinionOperationalGostAnalysisGroup : BaseOperationalAnalysisTabGroup
    {
        /// <summary>
        /// Decides which side of each AccuracyDataPair LoadFromIntermediate reads: Pinion reads the
        /// pinion value, and any other type reads the gear value.
        /// </summary>
        private readonly ToothType _toothType;
        public HardeningEnabledToggleControl HardeningEnabledControl { get; private set; }
        public HardeningTypeSelectControl HardeningTypeSelectControl { get; private set; }
        public ManufacturingSelectControl ManufacturingControl { get; private set; }
        public GostLoadSelectControl GostLoadSelectControl { get; private set; }
        public NumericInputControl SecondObjectTorqueControl { get; private set; }
        public NumericInputControl CoefficientYnControl { get; private set; }
        public HardnessGroup HardnessGroup { get; private set; }
        public HardnessGroup BodyHardnessGroup { get; private set; }
        public RoughnessSelectControl WorkingSurfaceRoughnessSelectControl { get; private set; }
        public RoughnessSelectControl FilletSurfaceRoughnessSelectControl { get; private set; }
        public NumericInputControl ToothPitchLimitToleranceControl { get; private set; }
        public NumericInputControl YieldStrengthControl { get; private set; }

        public PinionOperationalGostAnalysisGroup(StandardValuesLoader loader, ToothType type)
        {
            _toothType = type;

            Label = Resources.IDS_PinionLabel;
            HardeningEnabledControl = Add(new HardeningEnabledToggleControl());

            // The control starts hidden; UpdateAvailability shows it only while the hardening
            // toggle is checked.
            HardeningTypeSelectControl = Add(new HardeningTypeSelectControl { IsVisible = false });

            AddTitle(Resources.IDS_Hardness);
            HardnessGroup = Add(new HardnessGroup() { Label = Resources.IDS_SurfaceHardness });
            BodyHardnessGroup = Add(new HardnessGroup { Label = Resources.IDS_BodyHardness });

            Add(new StaticTextControl { Text = Resources.IDS_StrengthAnalysis_Gost_Roughness, });

            WorkingSurfaceRoughnessSelectControl = new RoughnessSelectControl(loader);
            // The roughness selectors go through AddUnitsGroup, which wraps each one with its own
            // label and roughness-unit label, and the wrapper is added to Children directly
            // instead of through Add.
            base.Children.Add(AddUnitsGroup(WorkingSurfaceRoughnessSelectControl, Resources.IDS_StrengthAnalysis_Gost_Roughness_Working, Resources.IDS_RoughnessLabel));

            FilletSurfaceRoughnessSelectControl = new RoughnessSelectControl(loader);
            base.Children.Add(AddUnitsGroup(FilletSurfaceRoughnessSelectControl, Resources.IDS_StrengthAnalysis_Gost_Roughness_Fillet, Resources.IDS_RoughnessLabel));

            ManufacturingControl = Add(new ManufacturingSelectControl());

            // Yield strength has a lock switch that starts unchecked; a lock change triggers
            // UpdateAvailability, which refreshes its up/down buttons.
            YieldStrengthControl = Add(new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.Pressure.Megapascal,
                LockBehavior = ControlLockBehavior.Switch,
                LockState = CheckState.Unchecked,
                LockMode = ToolVisibility.HelpVisible,
                HintText = Resources.IDS_YieldStrength,
                Label = Resources.IDS_YieldStrengthLabel,
            });
            YieldStrengthControl.LockedChanged += (s, e) => UpdateAvailability();

            AddSeparator();

            GostLoadSelectControl = Add(new GostLoadSelectControl());
            SecondObjectTorqueControl = Add(new NumericInputControl
            {
                Label = Resources.IDS_OtherGearingTorque,
                Unit = TFlex.Model.Units.StandardUnits.Torque.NewtonMeter,
            });
            SecondObjectTorqueControl.LockedChanged += (s, e) => UpdateAvailability();

            CoefficientYnControl = Add(new NumericInputControl
            {
                Label = Resources.IDS_CoefficientYn_Label,
                HintText = Resources.IDS_CoefficientYn_,
            });
            CoefficientYnControl.LockedChanged += (s, e) => UpdateAvailability();

            // The fpb tolerance accepts variables and has a lock switch; its default is supplied
            // from the accuracy results by LoadFromIntermediate.
            ToothPitchLimitToleranceControl = Add(new NumericInputControl
            {
                Label = Constants.StrengthAnalysis.fpb,
                HintText = Resources.IDS_ToothPitchLimitTolerance,
                Unit = TFlex.Model.Units.StandardUnits.Length.Micrometer,
                LockBehavior = ControlLockBehavior.Switch,
                LockMode = ToolVisibility.HelpVisible,
                AllowVariable = true
            });
            // The entered tolerance is cleared when the lock is released, in addition to the
            // availability refresh below.
            ToothPitchLimitToleranceControl.AddClearOnUnlock();
            ToothPitchLimitToleranceControl.LockedChanged += (s, e) => UpdateAvailability();

            HardeningEnabledControl.CheckedChanged += (s, e) => UpdateAvailability();
            GostLoadSelectControl.SelectedItemChanged += OnGostLoadSelectedItemChanged;
        }

        /// <summary>
        /// Recomputes visibility from the current control states, so it gives the same result
        /// however it is reached: after a load, a toggle change, a lock change or a load-type
        /// change.
        /// </summary>
        internal override void UpdateAvailability()
        {
            // An indeterminate toggle (IsChecked null) counts as unchecked, so the hardening type
            // stays hidden.
            HardeningTypeSelectControl.IsVisible = HardeningEnabledControl.IsChecked ?? false;

            using (SecondObjectTorqueControl.SuppressEvents())
            using (CoefficientYnControl.SuppressEvents())
            using (ToothPitchLimitToleranceControl.SuppressEvents())
            using (YieldStrengthControl.SuppressEvents())
            {
                // The other gearing's torque and the Yn coefficient apply only to two-sided load.
                // For example, switching the load type from Twosided to any other value hides both
                // controls, but their values are kept and still saved.
                if (GostLoadSelectControl.SelectedEnum == TypeGostLoadOnObject.Twosided)
                {
                    SecondObjectTorqueControl.IsVisible = true;
                    CoefficientYnControl.IsVisible = true;
                }
                else
                {
                    SecondObjectTorqueControl.IsVisible = false;
                    CoefficientYnControl.IsVisible = false;
                }

                // The buttons of all four numeric controls are refreshed, not only the two whose
                // visibility changes here.
                SecondObjectTorqueControl.CheckUpDownButtons();
                CoefficientYnControl.CheckUpDownButtons();
                ToothPitchLimitToleranceControl.CheckUpDownButtons();
                YieldStrengthControl.CheckUpDownButtons();
            }
        }

        protected void OnGostLoadSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            UpdateAvailability();
        }

        /// <summary>
        /// Hardness and roughness groups load themselves. The enum selections and numeric values
        /// are then set under suppression, so the handlers that call UpdateAvailability do not fire
        /// midway with a mix of old and new values.
        /// </summary>
        internal void LoadData(StandardizedOperatingToothParameters tooth)
        {
            HardnessGroup.LoadData(tooth.SurfaceHardness, tooth.SurfaceHardnessType);
            BodyHardnessGroup.LoadData(tooth.BodyHardness, tooth.BodyHardnessType);
            WorkingSurfaceRoughnessSelectControl.LoadData(tooth.Roughness);
            FilletSurfaceRoughnessSelectControl.LoadData(tooth.RoughnessFillet);

            using (HardeningEnabledControl.SuppressEvents())
            using (HardeningTypeSelectControl.SuppressEvents())
            using (ManufacturingControl.SuppressEvents())
            using (GostLoadSelectControl.SuppressEvents())
            {
                HardeningEnabledControl.SelectedEnum = tooth.SurfaceHardeningEnabled;
                HardeningTypeSelectControl.SelectedEnum = tooth.SurfaceHardeningType;

                ManufacturingControl.SelectedEnum = tooth.TypeBlankManufacturing;
                GostLoadSelectControl.SelectedEnum = tooth.GostLoadType;
            }

            using (SecondObjectTorqueControl.SuppressEvents())
            using (CoefficientYnControl.SuppressEvents())
            using (YieldStrengthControl.SuppressEvents())
            {
                SecondObjectTorqueControl.Set(tooth.OtherGearingTorque);
                CoefficientYnControl.Set(tooth.CoefficientYn);
                YieldStrengthControl.Set(tooth.YieldStrength);
            }

            // Passing false loads the fpb parameter into the control; LoadDataFromControls makes
            // the same call with true to store it back.
            ToothPitchLimitToleranceControl.UpdateData(tooth.ParameterFpb, false);

            // A single refresh is needed here because the suppressed handlers did not update
            // visibility during the load.
            UpdateAvailability();
        }

        /// <summary>
        /// This is the reverse of LoadData. Every field is written, including the torque and Yn
        /// values that are hidden when the load is not two-sided, and the hardening type even when
        /// hardening is switched off.
        /// </summary>
        internal void LoadDataFromControls(StandardizedOperatingToothParameters tooth)
        {
            tooth.SurfaceHardness.SetValue(HardnessGroup.NumericControl);
            tooth.SurfaceHardnessType = HardnessGroup.GetSelectedUnits();

            tooth.BodyHardness.SetValue(BodyHardnessGroup.NumericControl);
            tooth.BodyHardnessType = BodyHardnessGroup.GetSelectedUnits();

            tooth.Roughness = WorkingSurfaceRoughnessSelectControl.GetRoughness();
            tooth.RoughnessFillet = FilletSurfaceRoughnessSelectControl.GetRoughness();

            tooth.SurfaceHardeningEnabled = HardeningEnabledControl.SelectedEnum;
            tooth.SurfaceHardeningType = HardeningTypeSelectControl.SelectedEnum;

            tooth.TypeBlankManufacturing = ManufacturingControl.SelectedEnum;
            tooth.GostLoadType = GostLoadSelectControl.SelectedEnum;

            tooth.OtherGearingTorque.SetValue(SecondObjectTorqueControl);
            ToothPitchLimitToleranceControl.UpdateData(tooth.ParameterFpb, true);

            tooth.CoefficientYn.SetValue(CoefficientYnControl);

            tooth.YieldStrength.SetValue(YieldStrengthControl);
        }

        /// <summary>
        /// When there are no GOST accuracy results, the method returns without touching the
        /// tolerance control.
        /// </summary>
        internal override void LoadFromIntermediate(GearData gearData)
        {
            double GetValue(AccuracyDataPair pair)
            {
                // The value is read from the Gost1643 smooth-operation norm's fpb pair for the
                // side selected by the tooth type.
                return _toothType == ToothType.Pinion ? pair.Pinion.Value : pair.Gear.Value;
            }

            var data = gearData.AccuracyAnalysisResults.Gost;
            if (data != null)
            {
                LoadFromIntermediate(ToothPitchLimitToleranceControl, GetValue(data.Gost1643SmoothOperationsNorm.Parameter_fpb));
            }
        }

        /// <summary>
        /// Sets the computed value as the control's default in micrometres, the same unit the
        /// tolerance control uses. Events are suppressed, so feeding in results does not run
        /// UpdateAvailability.
        /// </summary>
        private void LoadFromIntermediate(NumericInputControl numericInput, double value)
        {
            using (numericInput.SuppressEvents())
            {
                numericInput.SetDefaultValue(value, TFlex.Model.Units.StandardUnits.Length.Micrometer);
                // While the lock is checked, the current value is cleared after the new default is
                // set.
                if (numericInput.LockState == CheckState.Checked)
                {
                    numericInput.ClearValue();
                }
            }
        }
    }

    /// <summary>
    /// A selector over blank manufacturing types that starts on casting until LoadData sets the
    /// stored type.
    /// </summary>
    internal class ManufacturingSelectControl : EnumSelectControl<TypeBlankManufacturing>
    {
        public ManufacturingSelectControl()
            : base((TypeBlankManufacturing v) => v.GetDescription())
        {
            Label = Resources.IDS_BlankManufacturingType;
            SelectedEnum = TypeBlankManufacturing.casting;
        }
    }
}
