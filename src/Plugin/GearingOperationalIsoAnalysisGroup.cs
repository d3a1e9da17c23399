/*
 * Builds the meshing tab of the operational analysis dialog. It holds selectors for arrangement
 * figure, contact pattern position and torque position, then work parameters: load step number in
 * hours, lubricant viscosity class, and contact and bending stress safety factors. Selector
 * changes refresh availability through the shared IControlsData and then signal an input change,
 * while numeric edits only signal the change. LoadData and LoadDataFromControls move values
 * between the controls and the Gearing part of the operating parameters. UpdateAvailability ties
 * torque position visibility to the arrangement figure.
 */
using TFlex.Dialogs;
using TFlex.Gears;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    internal class GearingOperationalIsoAnalysisGroup : BaseOperationalAnalysisTabGroup
    {
        private readonly StandardValuesLoader _standardValuesLoader;
        private readonly IControlsData _controlsData;
        public ArrangementFigureSelectControl ArrangementFigureSelectControl { get; private set; }
        public ContactPatternPositionVariantsSelectControl ContactPatternPositionVariants { get; private set; }
        public TorquePositionVariantsSelectControl TorquePositionVariantsSelectControl { get; private set; }
        public NumericInputControl LoadStepNumberControl { get; private set; }
        public ISOLubricantViscosityClassSelectControl ISOLubricantViscosityClassSelectControl { get; private set; }
        public NumericInputControl ContactStressSafetyFactor { get; private set; }
        public NumericInputControl BendingStressSafetyFactor { get; private set; }

        //==============================================================

        public GearingOperationalIsoAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData)
        {
            _standardValuesLoader = loader;
            _controlsData = controlsData;

            Label = Properties.Resources.IDS_Meshing;

            ArrangementFigureSelectControl = this.Add(new ArrangementFigureSelectControl());
            ArrangementFigureSelectControl.Label = Properties.Resources.IDS_GearingWorkflow;
            ContactPatternPositionVariants = this.Add(new ContactPatternPositionVariantsSelectControl());
            TorquePositionVariantsSelectControl = this.Add(new TorquePositionVariantsSelectControl());

            AddSeparator();
            AddTitle(Properties.Resources.IDS_WorkParameters);

            // Whole numbers only, shown with an hour unit.
            LoadStepNumberControl = this.Add(new NumericInputControl { IsIntegral = true, Unit = StandardUnits.Time.Hour, Label = Properties.Resources.IDS_LoadStepNumber });
            ISOLubricantViscosityClassSelectControl = this.Add(new ISOLubricantViscosityClassSelectControl());
            ContactStressSafetyFactor = this.Add(new NumericInputControl { Label = Properties.Resources.IDS_ContactStressSafetyFactor });
            BendingStressSafetyFactor = this.Add(new NumericInputControl { Label = Properties.Resources.IDS_BendingStressSafetyFactor });

            ArrangementFigureSelectControl.SelectedItemChanged += OnSelectedItemChanged;
            ContactPatternPositionVariants.SelectedItemChanged += OnSelectedItemChanged;
            TorquePositionVariantsSelectControl.SelectedItemChanged += OnSelectedItemChanged;
            LoadStepNumberControl.ChangesApplied += OnValueChanged;
            ISOLubricantViscosityClassSelectControl.SelectedItemChanged += OnSelectedItemChanged;
            ContactStressSafetyFactor.ChangesApplied += OnValueChanged;
            BendingStressSafetyFactor.ChangesApplied += OnValueChanged;
        }
        //----------------------------------------------------------


        private void OnValueChanged(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }
        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
            _controlsData.TriggerInputChanged(null);
        }
        internal override void UpdateAvailability()
        {
            // The torque position selector is shown only for arrangement figures TypeD and TypeE:
            // choosing TypeD shows it, while any other figure hides it.
            TorquePositionVariantsSelectControl.IsVisible = ArrangementFigureSelectControl.SelectedEnum == ArrangementFigure.TypeD ||
                                                            ArrangementFigureSelectControl.SelectedEnum == ArrangementFigure.TypeE;

            // After the visibility update, the up/down buttons of the three numeric fields are
            // rechecked inside SuppressEvents scopes.
            using (LoadStepNumberControl.SuppressEvents())
            using (ContactStressSafetyFactor.SuppressEvents())
            using (BendingStressSafetyFactor.SuppressEvents())
            {
                LoadStepNumberControl.CheckUpDownButtons();
                ContactStressSafetyFactor.CheckUpDownButtons();
                BendingStressSafetyFactor.CheckUpDownButtons();
            }
        }
        /// <summary>
        /// Copies the Gearing sub-object into the controls. Only the first four controls have
        /// SuppressEvents scopes; the viscosity class and safety factors are set inside the same
        /// block without their own scope.
        /// </summary>
        internal void LoadData(IsoOperatingParameters isoParameters)
        {
            var data = isoParameters.Gearing;

            using (ArrangementFigureSelectControl.SuppressEvents())
            using (ContactPatternPositionVariants.SuppressEvents())
            using (TorquePositionVariantsSelectControl.SuppressEvents())
            using (LoadStepNumberControl.SuppressEvents())
            {
                ArrangementFigureSelectControl.SelectedEnum = data.ArrangementFigure;
                ContactPatternPositionVariants.SelectedEnum = data.ContactPatternPositionVariants;
                TorquePositionVariantsSelectControl.SelectedEnum = data.TorquePositionVariants;
                LoadStepNumberControl.Set(data.LoadStepNumber);
                ISOLubricantViscosityClassSelectControl.SelectedEnum = data.ISOLubricantViscosityClass;
                ContactStressSafetyFactor.Set(data.ContactStressSafetyFactor);
                BendingStressSafetyFactor.Set(data.BendingStressSafetyFactor);
            }
        }
        internal void LoadDataFromControls(IsoOperatingParameters isoParameters)
        {
            var data = isoParameters.Gearing;

            data.ArrangementFigure = ArrangementFigureSelectControl.SelectedEnum;
            data.ContactPatternPositionVariants = ContactPatternPositionVariants.SelectedEnum;
            data.TorquePositionVariants = TorquePositionVariantsSelectControl.SelectedEnum;

            // The load step number is written through SetValue from the control, while both safety
            // factors are copied as plain Value numbers.
            data.LoadStepNumber.SetValue(LoadStepNumberControl);
            data.ISOLubricantViscosityClass = ISOLubricantViscosityClassSelectControl.SelectedEnum;
            data.ContactStressSafetyFactor = ContactStressSafetyFactor.Value;
            data.BendingStressSafetyFactor = BendingStressSafetyFactor.Value;
        }
    }
}
