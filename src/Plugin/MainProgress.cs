/*
 * Wraps the active main window's status-bar progress in a disposable object. The constructor
 * starts the progress with the given total, each Step advances it once and shows its message, and
 * Dispose ends it and clears the prompt. The async helpers run synchronously through RunSync, each
 * with a 10 ms delay. Progress is locked between calls and unlocked only while stepping or
 * disposing.
 */
using System;
using System.Threading.Tasks;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class MainProgress : IDisposable
    {
        private uint total;
        private uint currentStep;
        private StatusBar statusBar;

        public MainProgress(uint step, uint total)
        {
            this.total = total;
            currentStep = 0;
            statusBar = Application.ActiveMainWindow.StatusBar;
            AsyncHelpers.RunSync(() => CreateStatus(step, total));
        }

        private async Task CreateStatus(uint step, uint total)
        {
            statusBar.StartProgress(total, step);
            await Task.Delay(10);
            statusBar.LockProgress();
        }

        public void Step(string message)
        {
            // Counts steps locally; the status bar keeps its own position.
            currentStep++;
            AsyncHelpers.RunSync(() => UpdateStatusAsync(message));
        }

        private async Task UpdateStatusAsync(string text)
        {
            statusBar.UnlockProgress();
            statusBar.Prompt = text;
            statusBar.StepProgress();
            statusBar.LockProgress();
            await Task.Delay(10);
        }

        public void Dispose()
        {
            statusBar.UnlockProgress();
            statusBar.Prompt = string.Empty;
            statusBar.EndProgress();
        }
    }
}
