/*
 * Builds the per-tooth tab of the operational strength analysis dialog. It holds selectors for
 * material type, strength quality grade and material determination, a yield strength field, flank
 * and fillet roughness groups, three lockable accuracy deviation fields in micrometres and a
 * lockable base thickness field. Edits flow out through the shared IControlsData: selector changes
 * refresh availability and then signal an input change, while numeric edits only signal the
 * change. LoadData and LoadDataFromControls copy between an IsoToothOperatingParameters object and
 * the controls in opposite directions. LoadFromIntermediate feeds computed accuracy defaults from
 * GearData into the deviation fields.
 */
using TFlex.Dialogs;
using TFlex.Gears;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Base type shared by the pinion and gear tabs. OperationalDinAnalysisControls.SetLabels takes
    /// both through this type. The ToothType given at construction decides which side of each
    /// accuracy pair is read.
    /// </summary>
    internal class BaseOperationalIsoAnalysisGroup : BaseOperationalAnalysisTabGroup
    {
        private readonly IControlsData _controlsData;
        /// <summary>
        /// Read only by GetValue in LoadFromIntermediate: Pinion selects the pinion half of a pair,
        /// and any other value selects the gear half.
        /// </summary>
        private ToothType _toothType;
        
        public IsoMaterialTypeSelectControl MaterialTypeSelectControl { get; private set; }
        public IsoMaterialsDeterminationTypeSelectControl MaterialsDeterminationTypeSelectControl { get; private set; }
        public IsoStrengthTypeQualitySelectControl StrengthTypeQuality { get; private set; }
        public NumericInputControl YieldStrengthControl { get; private set; }
        public RoughnessListGroup FilletRoughnessSelectControl { get; private set; }
        public RoughnessListGroup FlankSurfaceRoughnessSelectControl { get; private set; }
        public NumericInputControl PitchError { get; private set; }
        public NumericInputControl ToothAngleError { get; private set; }
        public NumericInputControl ToothGradeAngleError { get; private set; }
        public NumericInputControl BaseThickness { get; private set; }

        //==============================================================

        public BaseOperationalIsoAnalysisGroup(IControlsData controlsData, ToothType toothType)
        {
            _toothType = toothType;
            _controlsData = controlsData;

            MaterialTypeSelectControl = this.Add(new IsoMaterialTypeSelectControl());
            StrengthTypeQuality = this.Add(new IsoStrengthTypeQualitySelectControl());
            MaterialsDeterminationTypeSelectControl = this.Add(new IsoMaterialsDeterminationTypeSelectControl());
            YieldStrengthControl = this.Add(new NumericInputControl { Label = Properties.Resources.IDS_YieldStressStrength, Unit = StandardUnits.Pressure.Megapascal });

            AddTitle(Properties.Resources.IDS_ManufacturingAccuracy);

            FlankSurfaceRoughnessSelectControl = this.Add(new RoughnessListGroup(controlsData, Properties.Resources.IDS_OperationalIsoAnalysis_RoughnessFlank));
            FilletRoughnessSelectControl = this.Add(new RoughnessListGroup(controlsData, Properties.Resources.IDS_OperationalIsoAnalysis_RoughnessFilletSurface));

            // The three deviation fields share one setup: micrometre unit, lock toggled from the
            // context menu, LockMode Disabled, variables allowed, and AddClearOnUnlock registered
            // right after creation.
            PitchError = this.Add(new NumericInputControl
            {
                Label = Constants.StrengthAnalysis.fpb,
                HintText = Constants.StrengthAnalysis.fpb_hint,
                Unit = StandardUnits.Length.Micrometer,
                LockBehavior = ControlLockBehavior.ViaContextMenu,
                LockMode = ToolVisibility.Disabled,
                AllowVariable = true
            });
            PitchError.AddClearOnUnlock();
            ToothAngleError = this.Add(new NumericInputControl
            {
                Label = Constants.StrengthAnalysis.fHBetaT,
                HintText = Constants.StrengthAnalysis.fHBetaT_hint,
                Unit = StandardUnits.Length.Micrometer,
                LockBehavior = ControlLockBehavior.ViaContextMenu,
                LockMode = ToolVisibility.Disabled,
                AllowVariable = true
            });
            ToothAngleError.AddClearOnUnlock();
            ToothGradeAngleError = this.Add(new NumericInputControl
            {
                Label = Constants.StrengthAnalysis.fHBetaT6,
                HintText = Constants.StrengthAnalysis.fHBetaT_hint6,
                Unit = StandardUnits.Length.Micrometer,
                LockBehavior = ControlLockBehavior.ViaContextMenu,
                LockMode = ToolVisibility.Disabled,
                AllowVariable = true
            });
            ToothGradeAngleError.AddClearOnUnlock();

            AddTitle(Properties.Resources.IDS_OperationalIsoParameters_GeomParams);
            // The second argument is an empty string. Unlike the deviation fields, this field's
            // lock toggle also raises an input change (see the handler below).
            BaseThickness = this.AddLockNumericControl(Properties.Resources.IDS_BaseThickness, "");

            // Handlers are attached only after every control exists, so the assignments made while
            // building the controls do not reach these handlers.
            MaterialTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
            MaterialsDeterminationTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
            StrengthTypeQuality.SelectedItemChanged += OnSelectedItemChanged;
            YieldStrengthControl.ChangesApplied += OnValueChanged;
            PitchError.ChangesApplied += OnValueChanged;
            ToothAngleError.ChangesApplied += OnValueChanged;
            ToothGradeAngleError.ChangesApplied += OnValueChanged;

            // Toggling the lock of a deviation field only refreshes availability and does not
            // signal an input change, whereas BaseThickness does both.
            PitchError.LockedChanged += (sender, e) => controlsData.UpdateAvailability();
            ToothAngleError.LockedChanged += (sender, e) => controlsData.UpdateAvailability();
            ToothGradeAngleError.LockedChanged += (sender, e) => controlsData.UpdateAvailability();
            BaseThickness.LockedChanged += (sender, e) => { controlsData.UpdateAvailability(); controlsData.TriggerInputChanged(null); };
        }
        /// <summary>
        /// Numeric edits signal an input change with a null argument but, unlike selector changes,
        /// do not refresh availability first.
        /// </summary>
        private void OnValueChanged(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }
        /// <summary>
        /// Availability is refreshed before the input change is signalled, so dependent controls
        /// are updated before anything reacts to the new input.
        /// </summary>
        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
            _controlsData.TriggerInputChanged(null);
        }
        /// <summary>
        /// Fills the controls from a tooth's parameters. The selectors and yield strength are
        /// written inside SuppressEvents scopes. Each roughness group receives its value together
        /// with its custom-selected flag. The deviation fields go through UpdateData with false,
        /// the opposite flag to LoadDataFromControls.
        /// </summary>
        protected void LoadData(IsoToothOperatingParameters tooth)
        {
            using (MaterialTypeSelectControl.SuppressEvents())
            using (MaterialsDeterminationTypeSelectControl.SuppressEvents())
            using (StrengthTypeQuality.SuppressEvents())
            using (YieldStrengthControl.SuppressEvents())
            {
                MaterialTypeSelectControl.SelectedEnum = tooth.IsoMaterialsAbbreviation;
                MaterialsDeterminationTypeSelectControl.SelectedEnum = tooth.MaterialsDeterminationType;
                StrengthTypeQuality.SelectedEnum = tooth.IsoStrengthTypeQuality;
                YieldStrengthControl.Set(tooth.YieldStrength);
            }
            FlankSurfaceRoughnessSelectControl.LoadData(tooth.FlankSurfaceRoughness, tooth.CustomFlankSurfaceRoughnessSelected);
            FilletRoughnessSelectControl.LoadData(tooth.FilletSurfaceRoughness, tooth.CustomFilletSurfaceRoughnessSelected);
            PitchError.UpdateData(tooth.ParameterFpb, false);
            ToothAngleError.UpdateData(tooth.ParameterFhBeta, false);
            ToothGradeAngleError.UpdateData(tooth.ParameterFhBetaGrade, false);
        }
        /// <summary>
        /// Reverse of LoadData. For each roughness group the value is read back first, and then its
        /// CustomValueSelected flag is copied into the matching tooth property. The deviation
        /// fields reuse UpdateData with the flag set to true.
        /// </summary>
        internal void LoadDataFromControls(IsoToothOperatingParameters tooth)
        {
            tooth.IsoMaterialsAbbreviation = MaterialTypeSelectControl.SelectedEnum;
            tooth.MaterialsDeterminationType = MaterialsDeterminationTypeSelectControl.SelectedEnum;
            tooth.IsoStrengthTypeQuality = StrengthTypeQuality.SelectedEnum;
            tooth.YieldStrength.SetValue(YieldStrengthControl);
            FilletRoughnessSelectControl.LoadDataFromControls(tooth.FilletSurfaceRoughness);
            tooth.CustomFilletSurfaceRoughnessSelected = FilletRoughnessSelectControl.CustomValueSelected;
            FlankSurfaceRoughnessSelectControl.LoadDataFromControls(tooth.FlankSurfaceRoughness);
            tooth.CustomFlankSurfaceRoughnessSelected = FlankSurfaceRoughnessSelectControl.CustomValueSelected;
            PitchError.UpdateData(tooth.ParameterFpb, true);
            ToothAngleError.UpdateData(tooth.ParameterFhBeta, true);
            ToothGradeAngleError.UpdateData(tooth.ParameterFhBetaGrade, true);
        }
        //----------------------------------------------------------


        internal override void LoadFromIntermediate(GearData gearData)
        {
            // Picks one side of a pinion/gear pair: for a pair holding 8.5 for the pinion and 9.0
            // for the gear, a Pinion tab gets 8.5 and a Gear tab gets 9.0.
            double GetValue(AccuracyDataPair pair) => _toothType == ToothType.Pinion ? pair.Pinion.Value : pair.Gear.Value;

            AccuracyAnalysisResults accuracyAnalysisResults = gearData.AccuracyAnalysisResults;

            IsoStandardizedAccuracyAnalysisData isoAccuracyData = accuracyAnalysisResults.Iso;
            // ISO results take precedence: when Iso is present, the return skips the DIN branch
            // entirely. When both are null, the fields and label keep their current state.
            if (isoAccuracyData != null)
            {
                LoadFromIntermediate(PitchError, GetValue(isoAccuracyData.ISO1328PitchDeviations.Parameter_fpb));
                LoadFromIntermediate(ToothAngleError, GetValue(isoAccuracyData.ISO1328HelixDeviations.Parameter_fHBetaT));
                LoadFromIntermediate(ToothGradeAngleError, GetValue(isoAccuracyData.ISO1328HelixDeviations.Parameter_fHBetaT6));
                // The grade field's label is replaced according to which standard supplied the
                // data. This also overrides any label set when the dialog was built.
                ToothGradeAngleError.Label = Properties.Resources.IDS_ToothSixGradeAngleError;
                return;
            }

            DinStandardizedAccuracyAnalysisData dinAccuracyData = accuracyAnalysisResults.Din;
            if (dinAccuracyData != null)
            {
                LoadFromIntermediate(PitchError, GetValue(dinAccuracyData.Din3962DataTeil1.Parameter_fpe));
                LoadFromIntermediate(ToothAngleError, GetValue(dinAccuracyData.Din3962DataTeil2.Parameter_fHBeta));
                LoadFromIntermediate(ToothGradeAngleError, GetValue(dinAccuracyData.Din3962DataTeil2.Parameter_fHBeta5));
                ToothGradeAngleError.Label = Properties.Resources.IDS_ToothFiveGradeAngleError;
            }
        }
        /// <summary>
        /// Sets the default in micrometres while events are suppressed. If the field's lock is
        /// checked, any entered value is then cleared, leaving only the new default.
        /// </summary>
        private void LoadFromIntermediate(NumericInputControl numericInput, double value)
        {
            using (numericInput.SuppressEvents())
            {
                numericInput.SetDefaultValue(value, StandardUnits.Length.Micrometer);
                if (numericInput.LockState == CheckState.Checked)
                    numericInput.ClearValue();
            }
        }
        /// <summary>
        /// The base class update runs first, then the up/down buttons of all five numeric fields
        /// are rechecked inside SuppressEvents scopes.
        /// </summary>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();

            using (YieldStrengthControl.SuppressEvents())
            using (PitchError.SuppressEvents())
            using (ToothAngleError.SuppressEvents())
            using (ToothGradeAngleError.SuppressEvents())
            using (BaseThickness.SuppressEvents())
            {
                YieldStrengthControl.CheckUpDownButtons();
                PitchError.CheckUpDownButtons();
                ToothAngleError.CheckUpDownButtons();
                ToothGradeAngleError.CheckUpDownButtons();
                BaseThickness.CheckUpDownButtons();
            }
        }
    }
}
