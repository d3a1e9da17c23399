/*
 * Runs one computation at a time on a background worker while a progress window is shown, then
 * hands the result to a callback on the thread that built the handler. Start stores the work and
 * the callback as delegates, closes any previous window, opens a new one and starts the worker.
 * OnDoWork runs the stored work on the worker thread, and completion is sent back through the
 * Dispatcher captured at construction. Closing the window aborts a busy worker; the abortable
 * worker turns that abort into a cancelled result and gives its thread the creator's cultures.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Threading;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{ 
    internal class BackgroundOperationHandler
    {
        readonly AbortableBackgroundWorker _worker;
        ProgressWindow _window; 
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// Set by Start before the worker runs and cleared when it completes; the stored delegate
        /// captures the caller's work function.
        /// </summary>
        private DoWorkEventHandler _handler;
        private RunWorkerCompletedEventHandler _uiHandler;
        public BackgroundOperationHandler()
        {
            // Read on the constructing thread so the worker thread can format numbers and load
            // resources in the same cultures as the UI.
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;

            _worker = new AbortableBackgroundWorker(uiCulture, culture);
            _worker.DoWork += OnDoWork;
            _worker.RunWorkerCompleted += OnRunWorkerCompleted;
            // Completion is marshalled to this dispatcher, so the handler must be constructed on
            // the UI thread that should receive callbacks.
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On the dispatcher's own thread the completion runs at once; from any other thread
            // BeginInvoke queues it without waiting.
            if (Dispatcher.CurrentDispatcher == _dispatcher)
            {
                OnWorkerCompleted(sender, e);
            }
            else
            {
                _dispatcher.BeginInvoke(new RunWorkerCompletedEventHandler(OnWorkerCompleted), sender, e);
            }
        }

        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _window?.Close();
            _handler = null;
            if (_uiHandler != null)
            {
                // The handler is copied and cleared before the call, so a Start made from inside
                // the callback installs its own handler and this method does not wipe it.
                var uiHandler = _uiHandler;
                _uiHandler = null;
                uiHandler(sender, e);
            }
        }

        //performs in a separate thread
        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Depends on Start having set _handler before RunWorkerAsync.
            _handler(sender, e);
        }
       

        public void Start<T>(Func<T> work, Action<T> uiCallback, bool cancellable = true)
        {
            // Returns early only when both delegates are null.
            if (work == null && uiCallback == null)
            {
                return;
            }

            _handler = (sender, e) =>
            {
                e.Result = work.Invoke();
            };


            _uiHandler = (sender, e) =>
            {
                // A cancelled run (window closed before completion) never reaches the callback; a
                // failed run shows its error instead, as reading its result would rethrow it.
                if (e.Error != null)
                {
                    AlertUtils.ShowError(e.Error.Message);
                }
                else if (!e.Cancelled)
                {
                    uiCallback((T)e.Result);
                }
            };

            // Invoke waits on the window's own dispatcher until the previous window has closed.
            _window?.Dispatcher.Invoke(() =>
            {
                _window.Close();
            });

              _window = new ProgressWindow(cancellable);
            _window.SetTFlexDefaultOwner();
            _window.ShowAfterDelay(500, OnWindowClose);
           
            // BackgroundWorker throws InvalidOperationException here if the previous run is still
            // busy.
            _worker.RunWorkerAsync();
        }

        private void OnWindowClose()
        {
            if (_worker.IsBusy)
            {
                // Abort is only attempted while the worker is busy; the field is then nulled so
                // OnWorkerCompleted has no window left to close.
                _worker.Abort();
            }

            _window = null;
        }
    }

    public class AbortableBackgroundWorker : BackgroundWorker
    {
        readonly CultureInfo _uiCulture;
        readonly CultureInfo _culture;
        Thread _workerThread;

        public AbortableBackgroundWorker(CultureInfo uiCulture, CultureInfo culture)
        {
            _uiCulture = uiCulture;
            _culture = culture;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // The thread is stored so Abort can target it, and the cultures captured by the owner
            // are applied before the work starts.
            _workerThread = Thread.CurrentThread;
            _workerThread.CurrentUICulture = _uiCulture;
            _workerThread.CurrentCulture = _culture;

            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                // Setting Cancel makes the completion report Cancelled, and ResetAbort stops the
                // abort from propagating further once it has been caught.
                e.Cancel = true; 
                Thread.ResetAbort();
            }
        }

        public void Abort()
        {
            if (_workerThread != null)
            {
                // Thread.Abort raises ThreadAbortException inside the worker, and OnDoWork catches
                // it.
                _workerThread.Abort();
                _workerThread = null;
            }
        }
    }
}
