using System;
using System.Windows;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;

namespace TFlex.Gears.Plugin.Interface
{
    public partial class ProgressWindow : Window
    {
        public bool IsCancellable { get; private set; }

        /// <summary>
        /// Static timer is shared by every instance; each window adds its Tick handler when its delay
        /// starts and removes it when the tick fires or it closes, so a tick reaches only the windows
        /// still waiting to be shown.
        /// </summary>
        private static readonly WinForms.Timer timer = new WinForms.Timer();
        private Action _onClose;
        private bool _isClosed = false;
        
        public ProgressWindow(bool isCancellable)
        {
            IsCancellable = isCancellable;
            InitializeComponent();
            Loaded += (a, b) => this.PrepareDialogWindow();
        }

        /// <summary>
        /// Fires once: the timer stops before showing, and a window closed within the delay is
        /// never shown.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            timer.Stop();
            timer.Tick -= OnTimerTick;
            if (!_isClosed)
            {
                ShowDialog();
            }
        }
        
        /// <summary>
        /// Flag the window closed before anything else so a pending tick will not show it.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _isClosed = true;
            timer.Stop();
            timer.Tick -= OnTimerTick;
            // _onClose is set by ShowAfterDelay; a window closed without it has nothing to run.
            _onClose?.Invoke();
            _onClose = null;
        }

        /// <summary>
        /// Shows the window modally after millis ms unless it is closed earlier; onClose runs once
        /// on close.
        /// </summary>
        internal void ShowAfterDelay(int millis, Action onClose)
        {
            timer.Interval = millis;
            _onClose = onClose;
            timer.Tick += OnTimerTick;
            timer.Start();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            // Guards the click even though the button is also disabled through binding.
            if (IsCancellable)
            {
                Close();
            }
        }
    }
}
