/*
 * Runs the offset optimisation from a modal window on a BackgroundWorker supplied by the caller.
 * ShowWindow first copies the dialog controls into the temporary gear pair and attaches the worker
 * handlers, then shows the window. After the window closes, it stores the window's input and plot
 * type on the pair, detaches the handlers and cancels any run still active. Start runs
 * CalculationOffsetOptimisation on the worker against that pair, and progress is forwarded to the
 * window. A completed run that is neither cancelled nor failed, and that returns non-null
 * GearData, replaces OptimisationResult.
 */
using System.ComponentModel;

namespace TFlex.Gears.Plugin
{
    internal class OptimisationDialogHandler
    {
        private readonly OptimisationWindow _window;
        private readonly BackgroundWorker _worker;
        private readonly ControlsHandler _controlsHandler;
        private readonly AnimationGearing _tempPair;

        /// <summary>
        /// Keeps the last successful result; it is not cleared when a later run is cancelled or
        /// fails.
        /// </summary>
        public GearData OptimisationResult { get; set; }

        public OptimisationDialogHandler(
            BackgroundWorker backgroundWorker, 
            AnimationGearing tempPair, 
            ControlsHandler controlsHandler)
        {
            _controlsHandler = controlsHandler;
            _tempPair = tempPair;
            _window = new OptimisationWindow();
            _worker = backgroundWorker;

            _window.StartButton.Clicked += OnStartButtonClicked;
            _window.StopButton.Clicked += OnStopButtonClicked;
        }

        public bool ShowWindow()
        {
            // Controls are copied into the pair before FillDialog, so the window opens with the
            // current edits.
            _controlsHandler.UpdateGearPairFromControls();
            _worker.DoWork += OnDoWork;
            _worker.ProgressChanged += OnProgressChanged;
            _worker.RunWorkerCompleted += OnOptimisationCompleted;
            _worker.ProgressChanged += OnProgressChanged;
            _window.UpdateControlsIdle();
            _window.FillDialog(_tempPair.GearPair.Parameters);
            var result = _window.ShowDialog();
            // The input and plot type are saved even when the dialog result is false.
            _tempPair.GearPair.Parameters.OptimisationInput = _window.GetInput();
            _tempPair.GearPair.Parameters.TypeCalculationPlot = _window.GetTypeCalculation();
            _worker.ProgressChanged -= OnProgressChanged;
            _worker.RunWorkerCompleted -= OnOptimisationCompleted;
            _worker.DoWork -= OnDoWork;
            _worker.ProgressChanged -= OnProgressChanged;
            // Runs the worker still has going are cancelled when the window closes. The handlers
            // were detached just before, so the completion of such a run no longer changes
            // OptimisationResult.
            CancelWork();
            return result;
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var step = e.UserState as OptimisationStepProgress;
            if (step != null)
            {
                _window.UpdateProgress(step);
                // The warning appears once the iteration reaches MaximumStepNumber. For example,
                // with a maximum of 50, steps 50, 51 and so on each trigger it.
                if (step.Iteration >= _tempPair.GearPair.Parameters.OptimisationInput.MaximumStepNumber)
                {
                    _window.ShowStepExceededWarning();
                }
            }
        }

        private void OnOptimisationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _window.UpdateControlsIdle();
            if (!e.Cancelled && e.Error == null)
            {
                var data = e.Result as GearData;
                if (data != null)
                {
                    OptimisationResult = data;
                }
            }
        }

        private void OnStartButtonClicked(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            // The window switches to busy even when the worker is already running. RunWorkerAsync
            // is called only while the worker is idle, because BackgroundWorker throws if it is
            // started while busy.
            _window.UpdateControlsBusy();
            if (!_worker.IsBusy)
            {
                // Controls and window input are read again, so the run uses the latest edits.
                _controlsHandler.UpdateGearPairFromControls();
                _tempPair.GearPair.Parameters.OptimisationInput = _window.GetInput();
                _worker.RunWorkerAsync();
            }
        }

        private void OnStopButtonClicked(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            CancelWork();
        }

        private void CancelWork()
        {
            // Cancellation is requested only once per run; later Stop clicks or the close in
            // ShowWindow do nothing while a cancellation is pending.
            if (_worker.IsBusy && !_worker.CancellationPending)
            {
                _worker.CancelAsync();
            }
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            var options = new CalculationOptions() { ComputePlots = true };
            OptimisationContext context = new OptimisationContext(_worker);
            // The calculator works on the temporary pair and reports through the context, which
            // polls cancellation on this worker.
            CalculationOffsetOptimisation calculator = new CalculationOffsetOptimisation(_tempPair.GearPair, options, context);
            var optimisationResult = calculator.Optimize();
            // A null result leaves e.Result as null, and OnOptimisationCompleted ignores that
            // case.
            if (optimisationResult != null)
                e.Result = optimisationResult;
        }
    }
}
