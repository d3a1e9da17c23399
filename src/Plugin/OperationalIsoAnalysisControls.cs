/*
 * Assembles the operational analysis tabs: pinion, gear and meshing groups are placed into the
 * base class tabs, then buttons are added and the gear tab's same-as-pinion checkbox is wired.
 * LoadData, LoadDialogDataFromControls and UpdateAvailability fan out to all three groups, while
 * accuracy defaults from GearData reach only the pinion and gear groups.
 * OperationalDinAnalysisControls reuses this layout, relabels the deviation fields with DIN
 * symbols, and reads and writes the Din parameter set instead of Iso.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    internal class OperationalIsoAnalysisControls : BaseOperationalAnalysisControls
    {
        public PinionOperationalIsoAnalysisGroup Pinion { get; private set; }
        public GearOperationalIsoAnalysisGroup Gear { get; private set; }
        public GearingOperationalIsoAnalysisGroup Gearing { get; private set; }
        //==============================================================

        public OperationalIsoAnalysisControls(StandardValuesLoader loader, IControlsData controlsData) : base(loader, controlsData)
        {
            // Each group is both exposed as a property and installed as the content of the
            // corresponding base class tab. The meshing group receives the base class loader field
            // rather than the constructor argument.
            pinionTab.Control = Pinion = new PinionOperationalIsoAnalysisGroup(loader, controlsData);
            gearTab.Control = Gear = new GearOperationalIsoAnalysisGroup(loader, controlsData);
            gearingTab.Control = Gearing = new GearingOperationalIsoAnalysisGroup(_standardValuesLoader, controlsData);

            AddButtons();

            Gear.SameAsPinionControl.Checked += OnGearOperatingGroupChecked;
        }
        //----------------------------------------------------------


        internal virtual void LoadData(DialogData data)
        {
            var standardized = data.OperatingCharacteristics.StandardizedOperatingParameters;
            var iso = standardized.Iso;

            Pinion.LoadData(iso);
            Gear.LoadData(iso);
            Gearing.LoadData(iso);
        }
        internal virtual void LoadDialogDataFromControls(DialogData data)
        {
            var iso = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

            Pinion.LoadDataFromControls(iso);
            Gear.LoadDataFromControls(iso);
            Gearing.LoadDataFromControls(iso);
        }
        internal virtual void UpdateAvailability(bool isRack)
        {
            Pinion.UpdateAvailability();
            Gear.UpdateAvailability();
            // The rack flag reaches only the gear group, through a second call made after its
            // general availability update.
            Gear.UpdateAvailabilityGear(isRack);

            Gearing.UpdateAvailability();
        }
        //----------------------------------------------------------


        internal void LoadfromIntermediate(GearData gearData)
        {
            Pinion.LoadFromIntermediate(gearData);
            Gear.LoadFromIntermediate(gearData);
        }
    }
    internal class OperationalDinAnalysisControls : OperationalIsoAnalysisControls
    {
        public OperationalDinAnalysisControls(StandardValuesLoader loader, IControlsData controlsData) : base(loader, controlsData)
        {
            // These labels are set once at construction. LoadFromIntermediate later replaces the
            // grade field's label according to whether ISO or DIN accuracy data is present.
            SetLabels(Gear);
            SetLabels(Pinion);
        }
        private void SetLabels(BaseOperationalIsoAnalysisGroup group)
        {
            group.PitchError.Label = Constants.StrengthAnalysis.fpe;
            group.PitchError.HintText = Constants.StrengthAnalysis.fpe_hint;
            group.ToothAngleError.Label = Constants.StrengthAnalysis.fHBeta;
            group.ToothAngleError.HintText = Constants.StrengthAnalysis.fHBeta_hint;
            group.ToothGradeAngleError.Label = Constants.StrengthAnalysis.fHBeta5;
            group.ToothGradeAngleError.HintText = Constants.StrengthAnalysis.fHBeta5_hint;
        }
        /// <summary>
        /// Same fan-out as the base method, but all three groups are loaded from the Din parameter
        /// set rather than Iso.
        /// </summary>
        internal override void LoadData(DialogData data)
        {
            var standardized = data.OperatingCharacteristics.StandardizedOperatingParameters;

            var parameters = standardized.Din;

            Pinion.LoadData(parameters);
            Gear.LoadData(parameters);
            Gearing.LoadData(parameters);
        }
        internal override void LoadDialogDataFromControls(DialogData data)
        {
            var parameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Din;

            Pinion.LoadDataFromControls(parameters);
            Gear.LoadDataFromControls(parameters);
            Gearing.LoadDataFromControls(parameters);
        }
    }
}
