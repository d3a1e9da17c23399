/*
 * Shows an editable OptimisationInput in a modal dialog and reports on the search that runs from
 * it. FillDialog copies stored input, or defaults when none is stored, into the controls. GetInput
 * and GetTypeCalculation read the controls back. UpdateControlsBusy and UpdateControlsIdle switch
 * between two states: one where only Stop can be pressed, and one where the input and Start are
 * editable. While a search runs, UpdateProgress and ShowStepExceededWarning change only the two
 * text controls. StartButton and StopButton are public, and no click handler is attached to them
 * in this class.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// The modal window of the profile-shift optimisation: the input of the search, the buttons
    /// that start and stop it, and the progress of the running search.
    /// </summary>
    internal class OptimisationWindow : ModalDialog
    {
        private readonly EnumSelectControl<AnalysisType> _typeSelect;
        private readonly EnumSelectControl<OptimisationMethodType> _methodSelect;
        private readonly NumericInputControl _pinionTopThickness;
        private readonly NumericInputControl _gearTopThickness;
        private readonly NumericInputControl _shiftPositiveLimit;
        private readonly NumericInputControl _shiftNegativeLimit;
        private readonly NumericInputControl _step;
        private readonly NumericInputControl _maximumStepNumber;
        private readonly NumericInputControl _axialOverlap;
        private readonly ToggleControl _specifiedPlots;
        private readonly StaticTextControl _progress;
        private readonly StaticTextControl _stepExceededWarning;

        public ButtonControl StartButton { get; }

        public ButtonControl StopButton { get; }

        public OptimisationWindow() : base(Resources.IDS_OptimisationWindowTitle)
        {
            var group = new GroupControl { Orientation = GroupControlOrientation.Vertical };

            // Pinion gets the pinion label, and every other analysis type gets the gear label.
            _typeSelect = group.Add(new EnumSelectControl<AnalysisType>(type => type == AnalysisType.Pinion ? Resources.IDS_PinionLabel : Resources.IDS_GearLabel)
                { Label = Resources.IDS_OptimisationType });
            // The label function ignores its argument, so every method value is shown with the
            // same Step text.
            _methodSelect = group.Add(new EnumSelectControl<OptimisationMethodType>(method => Resources.IDS_Step)
                { Label = Resources.IDS_OptimisationMethodSelection });
            _pinionTopThickness = group.Add(new NumericInputControl { Label = Resources.IDS_NormalThicknessTopLabel + ", " + Resources.IDS_PinionLabel });
            _gearTopThickness = group.Add(new NumericInputControl { Label = Resources.IDS_NormalThicknessTopLabel + ", " + Resources.IDS_GearLabel });
            _shiftPositiveLimit = group.Add(new NumericInputControl { Label = Resources.IDS_PositiveShiftLimit });
            _shiftNegativeLimit = group.Add(new NumericInputControl { Label = Resources.IDS_OffsetLabel + ", min" });
            _step = group.Add(new NumericInputControl { Label = Resources.IDS_Step });
            _maximumStepNumber = group.Add(new NumericInputControl { Label = Resources.IDS_StepNumber, IsIntegral = true });
            _axialOverlap = group.Add(new NumericInputControl { Label = Resources.IDS_OverlapCoefficients });
            _specifiedPlots = group.Add(new ToggleControl { Text = Resources.IDS_Plots });

            // These lower bounds keep the step strictly positive and the step count at least one.
            // The count control is also integral.
            _step.SetRange(1e-6, double.MaxValue);
            _maximumStepNumber.SetRange(1, int.MaxValue);

            StartButton = group.Add(new ButtonControl { Text = Resources.IDS_StartOptimisation });
            StopButton = group.Add(new ButtonControl { Text = Resources.IDS_StopOptimisation });
            _progress = group.Add(new StaticTextControl());
            // The warning stays hidden until ShowStepExceededWarning is called. UpdateControlsBusy
            // hides it again when the next search starts.
            _stepExceededWarning = group.Add(new StaticTextControl { Text = Resources.IDS_OptimisationStepsExceededLimit, IsVisible = false });

            this.AppendTab(group, Resources.IDS_OffsetOptimisation);
        }

        /// <summary>
        /// Shows the optimisation input and the plot calculation type of the gearing.
        /// </summary>
        internal void FillDialog(DialogData parameters)
        {
            // With no stored input, the defaults of a fresh OptimisationInput are shown, so each
            // control always receives a value.
            var input = parameters.OptimisationInput ?? new OptimisationInput();
            _typeSelect.SelectedEnum = input.Type;
            _methodSelect.SelectedEnum = input.OptimisationMethodType;
            _pinionTopThickness.Value = input.PinionTopThicknessCoefficient;
            _gearTopThickness.Value = input.GearTopThicknessCoefficient;
            _shiftPositiveLimit.Value = input.ShiftPositiveLimit;
            _shiftNegativeLimit.Value = input.ShiftNegativeLimit;
            _step.Value = input.Step;
            _maximumStepNumber.Value = input.MaximumStepNumber;
            _axialOverlap.Value = input.AxialOverlapCoefficient;
            // Only Specified checks the toggle. GetTypeCalculation maps an unchecked toggle back
            // to Normal, so any other plot type comes back as Normal after a round trip through
            // the dialog.
            _specifiedPlots.IsChecked = parameters.TypeCalculationPlot == TypeCalculationPlot.Specified;
        }

        /// <summary>
        /// Builds a new instance from the controls each time it is called. The cast truncates the
        /// step count toward zero, so 7.9 would become 7.
        /// </summary>
        internal OptimisationInput GetInput()
        {
            return new OptimisationInput
            {
                Type = _typeSelect.SelectedEnum,
                OptimisationMethodType = _methodSelect.SelectedEnum,
                PinionTopThicknessCoefficient = _pinionTopThickness.Value,
                GearTopThicknessCoefficient = _gearTopThickness.Value,
                ShiftPositiveLimit = _shiftPositiveLimit.Value,
                ShiftNegativeLimit = _shiftNegativeLimit.Value,
                Step = _step.Value,
                MaximumStepNumber = (int)_maximumStepNumber.Value,
                AxialOverlapCoefficient = _axialOverlap.Value
            };
        }

        internal TypeCalculationPlot GetTypeCalculation()
        {
            // Anything other than a checked toggle yields Normal.
            return _specifiedPlots.IsChecked == true ? TypeCalculationPlot.Specified : TypeCalculationPlot.Normal;
        }

        /// <summary>
        /// No search runs: the input can be edited and a search started.
        /// </summary>
        internal void UpdateControlsIdle()
        {
            // Re-enables the input that UpdateControlsBusy disabled. Start and Stop are always set
            // opposite to each other, so only one of them can be pressed.
            SetInputEnabled(true);
            StartButton.IsEnabled = true;
            StopButton.IsEnabled = false;
        }

        /// <summary>
        /// A search runs: only stopping it is possible.
        /// </summary>
        internal void UpdateControlsBusy()
        {
            SetInputEnabled(false);
            StartButton.IsEnabled = false;
            StopButton.IsEnabled = true;
            // Clears the warning of the previous search, so it is not shown while the new one
            // runs.
            _stepExceededWarning.IsVisible = false;
            // This placeholder text stays until the first UpdateProgress call replaces it.
            _progress.Text = Resources.IDS_OperationInProgress;
        }

        /// <summary>
        /// Shows the step the search has reached: the shifts it tries and the stress they give.
        /// </summary>
        internal void UpdateProgress(OptimisationStepProgress step)
        {
            // A null step is ignored, and the previous progress text stays.
            if (step == null)
                return;

            // Builds one line from the iteration, both shifts and the maximum stress. The three
            // values are passed to Utils.ToString with 3 as its second argument.
            _progress.Text = $"{Resources.IDS_OptimisationStep} {step.Iteration}: " +
                             $"{Resources.IDS_PinionLabel} {Utils.ToString(step.CurrentOffsetPinion, 3)}, " +
                             $"{Resources.IDS_GearLabel} {Utils.ToString(step.CurrentOffsetGear, 3)}, " +
                             $"σ {Utils.ToString(step.CurrentStressMaximum, 3)}";
        }

        internal void ShowStepExceededWarning()
        {
            // Only shows the warning and leaves the buttons as they are. The idle or busy state
            // still has to be set separately.
            _stepExceededWarning.IsVisible = true;
        }

        /// <summary>
        /// Covers every input control, but not the buttons or the two text controls, which the
        /// callers set themselves.
        /// </summary>
        private void SetInputEnabled(bool isEnabled)
        {
            _typeSelect.IsEnabled = isEnabled;
            _methodSelect.IsEnabled = isEnabled;
            _pinionTopThickness.IsEnabled = isEnabled;
            _gearTopThickness.IsEnabled = isEnabled;
            _shiftPositiveLimit.IsEnabled = isEnabled;
            _shiftNegativeLimit.IsEnabled = isEnabled;
            _step.IsEnabled = isEnabled;
            _maximumStepNumber.IsEnabled = isEnabled;
            _axialOverlap.IsEnabled = isEnabled;
            _specifiedPlots.IsEnabled = isEnabled;
        }
    }
}
