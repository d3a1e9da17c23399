/*
 * Builds the results table of nominal gear geometry and fills it from calculated gear data. The
 * constructor adds rows in a fixed order through the base table's add helpers, so that order is
 * also the on-screen row order. LoadFromData copies values from GearData and records two flags
 * from DialogData. UpdateAvailability then uses those flags, the edit mode and the
 * ShowDinIso21711Deviations toggle to decide which rows are visible and which header labels are
 * used. Checking or unchecking that toggle re-runs UpdateAvailability.
 */
using System.Collections.Generic;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;
using Range = TFlex.Dialogs.Range;

namespace TFlex.Gears.Plugin
{
    internal class NominalGeneralParametersControls : BaseResultsTable
    {
        /// <summary>
        /// Each pair is created with its lock tool hidden. For the five diameter pairs,
        /// UpdateAvailability hides only the Gear side on rack gears.
        /// </summary>
        public NumericControlPair PitchDiameter { get; }
        public NumericControlPair BasicDiameter { get; }
        public NumericControlPair DaDiameter { get; }
        public NumericControlPair DfDiameter { get; }
        public NumericControlPair WorkDiameter { get; }
        public NumericControlPair NormalPitchToothThickness { get; }
        public NumericControlPair TransversePitchToothThickness { get; }


        /// <summary>
        /// These are single inputs rather than pairs, and like the pairs they never show a lock
        /// tool.
        /// </summary>
        public Dialogs.NumericInputControl NormalPitch { get; }
        public Dialogs.NumericInputControl TransversePitch { get; }


        public NumericWithStaticText CentralDistance { get; }

        public NumericWithStaticText GearingAngle { get; }

        public NumericWithStaticText EpsilonAlfa { get; }

        public NumericWithStaticText EpsilonBeta { get; }

        public NumericWithStaticText EpsilonGamma { get; }


        /// <summary>
        /// These three rows are created with isReadonly set to false, unlike the rows above, and
        /// they have public setters.
        /// </summary>
        public NumericWithStaticText BacklashJbn { get; set; }

        public NumericWithStaticText BacklashJwt { get; set; }

        public NumericWithStaticText BacklashJr { get; set; }

        public SaveReportControls SaveReportControls { get; private set; }

        public Dialogs.ToggleControl ShowDinIso21711Deviations { get; }

        /// <summary>
        /// These rows are shown only when _isNotDin21773 is true, the edit mode is Full and
        /// ShowDinIso21711Deviations is checked.
        /// </summary>
        public NumericWithStaticText BacklashJbnMax { get; }
        public NumericWithStaticText BacklashJbnMiddle { get; }
        public NumericWithStaticText BacklashJbnMin { get; }

        /// <summary>
        /// True only when the loaded control standard is DinIso21771 and UseDin21773 is off. It is
        /// set in LoadFromData and stays false until then.
        /// </summary>
        bool _isNotDin21773;

        public NominalGeneralParametersControls()
        {
            PitchDiameter = AddPair(Constants.NominalParameters.PitchDiameter);
            BasicDiameter = AddPair(Constants.NominalParameters.BasicDiameter);
            DaDiameter = AddPair(Constants.NominalParameters.DaDiameter);
            DfDiameter = AddPair(Constants.NominalParameters.DfDiameter);
            WorkDiameter = AddPair(Constants.NominalParameters.WorkDiameter);
            NormalPitchToothThickness = AddPair(Constants.NominalParameters.NormalPitchToothThickness);
            TransversePitchToothThickness = AddPair(Constants.NominalParameters.TransversePitchToothThickness);

            NormalPitch = Add(Constants.NominalParameters.NormalPitch);
            TransversePitch = Add(Constants.NominalParameters.TransversePitch);

            CentralDistance = AddNumericWithStaticText(Constants.NominalParameters.CentralDistance);

            GearingAngle = AddNumericWithStaticText(Constants.NominalParameters.GearingAngle);

            EpsilonAlfa = AddNumericWithStaticText(Constants.NominalParameters.EpsilonAlfa);

            EpsilonBeta = AddNumericWithStaticText(Constants.NominalParameters.EpsilonBeta);

            EpsilonGamma = AddNumericWithStaticText(Constants.NominalParameters.EpsilonGamma);

            
            BacklashJbn = AddNumericWithStaticText(Constants.NominalParameters.BacklashJbn, isReadonly: false);
            BacklashJwt = AddNumericWithStaticText(Constants.NominalParameters.BacklashJwt, isReadonly: false);
            BacklashJr = AddNumericWithStaticText(Constants.NominalParameters.BacklashJr, isReadonly: false);

            AddSaveReportControls();

            ShowDinIso21711Deviations = AddToggle(Resources.IDS_NominalGeneralParams_ShowDinIso21711Deviations);
            BacklashJbnMax = AddNumericWithStaticText(Constants.GeometricalAnalysis.BacklashJbnMax, isReadonly: false);
            BacklashJbnMiddle = AddNumericWithStaticText(Constants.GeometricalAnalysis.BacklashJbnMiddle, isReadonly: false);
            BacklashJbnMin = AddNumericWithStaticText(Constants.GeometricalAnalysis.BacklashJbnMin, isReadonly: false);


            // This runs before any data is loaded, so _isNotDin21773 is still false and the toggle
            // and the JbnMax, JbnMiddle and JbnMin rows start hidden.
            UpdateAvailability();

            // A check change only re-evaluates visibility, because the stored flags do not depend
            // on the toggle.
            ShowDinIso21711Deviations.CheckedChanged += OnCheckedChanged;
        }

        private void OnCheckedChanged(object sender, Dialogs.CheckedChangedEventArgs e)
        {
            UpdateAvailability();
        }

        private void AddSaveReportControls()
        {
            SaveReportControls = new SaveReportControls();
            // The report controls take one whole row spanning three grid columns. currentRow is
            // advanced so that the toggle and backlash rows added afterwards land below it.
            CoeffGrid.SetControl(currentRow, 0, SaveReportControls);
            CoeffGrid.SetColumnSpan(currentRow, 0, 3);
            currentRow++;
        }

        internal NumericControlPair AddPair(Constants.ParameterNameInfo info)
        {
            // Wraps the base overload, passing true, and sets LockMode to Never so no lock tool is
            // shown for the row.
            var pair = AddPair(info, true);
            pair.LockMode = Dialogs.ToolVisibility.Never;
            return pair;
        }

        internal Dialogs.NumericInputControl Add(Constants.ParameterNameInfo info)
        {
            var control = AddSingleParameter(info, true);
            control.LockMode = Dialogs.ToolVisibility.Never;
            return control;
        }

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            base.LoadFromData(dialogData, gearData);

            var ngp = gearData.NominalGeneralParameters;
            Set(PitchDiameter, ngp.PitchDiameter);
            Set(BasicDiameter, ngp.BasicDiameter);
            Set(DaDiameter, ngp.DaDiameter);
            Set(DfDiameter, ngp.DfDiameter);
            Set(WorkDiameter, ngp.WorkDiameter);

            Set(NormalPitchToothThickness, ngp.NormalPitchToothThickness);
            Set(TransversePitchToothThickness, ngp.TransversePitchToothThickness);

            Set(NormalPitch, ngp.NormalPitch);
            Set(TransversePitch, ngp.TransversePitch);

            Set(CentralDistance.NumericControl, ngp.CentralDistance);
            Set(GearingAngle.NumericControl, ngp.GearingAngle);
            Set(EpsilonAlfa.NumericControl, ngp.EpsilonAlfa);
            Set(EpsilonBeta.NumericControl, ngp.EpsilonBeta);
            Set(EpsilonGamma.NumericControl, ngp.EpsilonGamma);


            // Backlash values come from the ISO size-deviation results rather than from
            // NominalGeneralParameters.
            var ig = gearData.IsoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard;

            Set(BacklashJbn.NumericControl, ig.BacklashJbn);
            Set(BacklashJwt.NumericControl, ig.BacklashJwt);
            Set(BacklashJr.NumericControl, ig.BacklashJr);



            var standardizedControl = dialogData.OperatingCharacteristics.StandardizedControlParameters;

            // The flags set here change the dialog only when UpdateAvailability runs next, because
            // this method does not call it.
            _isNotDin21773 = standardizedControl.ControlStandard == ControlStandard.DinIso21771 && !standardizedControl.UseDin21773;

            _isRack = dialogData.Type == Type.Rack;

            var igb = gearData.IntermediateParameters.IsoFirstCalculationBacklash;

            // These three rows are given an explicit millimetre unit, unlike the other rows set
            // here.
            Set(BacklashJbnMax.NumericControl, igb.BacklashJbnMax, StandardUnits.Length.Millimeter);
            Set(BacklashJbnMiddle.NumericControl, igb.BacklashJbnMiddle, StandardUnits.Length.Millimeter);
            Set(BacklashJbnMin.NumericControl, igb.BacklashJbnMin, StandardUnits.Length.Millimeter);
        }

        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();

            // Example: in Full mode, with DinIso21771 loaded without Din21773 and the toggle
            // checked, the toggle and the three Jbn limit rows are visible. In any other mode, all
            // of them and the eight rows below are hidden.
            var isFull = (_mode == GearEditMode.Full);

            ShowDinIso21711Deviations.IsVisible = _isNotDin21773 & isFull;

            foreach (var control in new[] { BacklashJbnMax, BacklashJbnMiddle, BacklashJbnMin })
            {
                // Because & binds tighter than &&, this reads as _isNotDin21773 && (checked &
                // isFull). An unchecked or indeterminate toggle counts as false.
                control.IsVisible = _isNotDin21773 && ShowDinIso21711Deviations.IsChecked.GetValueOrDefault() & isFull;
            }


            foreach (var control in new[] { CentralDistance, GearingAngle, EpsilonAlfa, EpsilonBeta, EpsilonGamma, BacklashJbn, BacklashJwt, BacklashJr })
            {
                control.IsVisible = isFull;
            }

            // Outside Full mode, the Gear side of the diameter pairs keeps whatever visibility it
            // already had.
            if (isFull)
            {
                //параметры не отображаются для реечных колёс
                foreach (var control in new[] { PitchDiameter, BasicDiameter, DaDiameter, DfDiameter, WorkDiameter })
                {
                    control.Gear.IsVisible = !_isRack;
                }
            }

            // Header texts are reset on every call, so switching between rack and non-rack data
            // relabels the headers.
            if (_isRack)
            {
                SetHeaderLabelsTextByRack();
            }
            else
            {
                SetHeaderLabelsTextByOriginal();
            }
        }
    }
}
