/*
 * Gives the optimisation calculation access to its BackgroundWorker. Cancellation is read from
 * CancellationPending, and each step's progress is passed through ReportProgress with a fixed zero
 * percentage.
 */
using System.ComponentModel;

namespace TFlex.Gears.Plugin
{
    internal class OptimisationContext
    {
        private BackgroundWorker _worker;

        public OptimisationContext(BackgroundWorker worker)
        {
            _worker = worker;
        }

        public bool IsCancelled()
        {
            return _worker.CancellationPending;
        }

        public void UpdateProgress(OptimisationStepProgress progress)
        {
            _worker.ReportProgress(0, progress);
        }
    }
}
