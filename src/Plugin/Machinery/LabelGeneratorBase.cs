/*
 * Base class for label generators on a T-FLEX document. The labels themselves live in the shared
 * MachineryLabelsHolder; this class only tracks their string keys in two lists. Keys in the static
 * list have their anchor points refreshed by Update. Keys in the auto-hidable list are detached
 * from the document by a 2500 ms timer, whose running state the State setter controls. Each tick
 * calls AutoHideLabels, which stops the timer, sets Document to null on every unhandled
 * auto-hidable label, drops those keys and restarts the timer; the holder's own sweep later
 * disposes labels left without a document.
 */
namespace TFlex.Gears.Plugin.Machinery
{
    using System;
    using System.Collections.Generic;
    using System.Timers;
    using TFlex.Gears.Plugin.Shaft;
    using TFlex.Model;
    using TFlex.Model.Model3D.Visual;

    internal abstract class LabelGeneratorBase : IDisposable
    {
        #region Fields

        public bool IsSelectionLabelsOn => Settings.Instance.UseLabelsForSelection;

        public bool IsIllustrationLabelsOn => Settings.Instance.UseLabelsForCurrentIllustrationElements;

        protected readonly TFlex.Model.Document _assembly;


        /// <summary>
        /// Backing value for State; the timer handler reads it directly, so checking for a pause
        /// never goes back through the setter.
        /// </summary>
        private SelectionState _state { get; set; }

        internal SelectionState State
        {
            get { return _state; }
            set
            {
                // Any state other than these three leaves the timer as it was, running or stopped.
                if (value == SelectionState.PauseDispose)
                    AutoDisposableTimer.Stop();
                if (value == SelectionState.NoSelectionObject || value == SelectionState.SelectionNotAllowed)
                    AutoDisposableTimer.Start();
                _state = value;
            }
        }

        internal int CommandSelectionStateCode { get; set; }

        protected List<string> KeyHolderStatic { get; } = new List<string>();

        protected readonly object _lockStatic = new object();

        protected List<string> KeyHolderAutoHidable { get; } = new List<string>();

        /// <summary>
        /// Serializes AutoHideLabels, because System.Timers.Timer raises Elapsed on a thread-pool
        /// thread and that call can overlap a direct call from other code.
        /// </summary>
        private readonly object _lockAutoDispose = new object();

        /// <summary>
        /// Interval in milliseconds, read once when the constructor creates the timer.
        /// </summary>
        protected int AutoDisposableTimeValue { get; } = 2500;

        protected Timer AutoDisposableTimer { get; }



        public event EventHandler<TFlex.Model.Model3D.Visual.Label> Clicked;

        #endregion

        #region Constructors
        public LabelGeneratorBase(TFlex.Model.Document doc)
        {
            this._assembly = doc;
            this.AutoDisposableTimer = new Timer(AutoDisposableTimeValue);
            this.AutoDisposableTimer.Elapsed += AutoHideTimer_Elapsed;
        }
        #endregion

        #region Methods
        /// <summary>
        /// A tick that was already queued when State became PauseDispose still arrives here, so the
        /// state is checked again and the tick does nothing.
        /// </summary>
        internal void AutoHideTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this._state == SelectionState.PauseDispose)
                return;

            AutoHideLabels();
        }

        internal void AutoHideLabels()
        {
            lock (this._lockAutoDispose)
            {
                // The timer is stopped for the whole pass so no tick starts mid-loop. If the list
                // is empty, the early return leaves the timer stopped until a State change starts
                // it again.
                AutoDisposableTimer.Stop();
                if (KeyHolderAutoHidable.Count == 0) return;

                List<string> forDispose = new List<string>();
                foreach (var key in KeyHolderAutoHidable)
                {
                    var label = MachineryLabelsHolder.Instance.GetLabel(key);
                    if (label != null)
                    {
                        // Handled labels keep their key and are retried on a later tick. Keys
                        // whose label is no longer in the holder are also kept.
                        if (label.IsHandled) continue;
                        label.Document = null;
                        forDispose.Add(key);
                    }
                }

                // Keys are removed only after the first loop, because removing from a List while a
                // foreach walks it throws.
                foreach (var key in forDispose)
                {
                    KeyHolderAutoHidable.Remove(key);
                }

                AutoDisposableTimer.Start();
            }
        }

        /// <summary>
        /// Clears the holder shared by every generator, so any label in it that is neither disposed
        /// nor handled goes, not only this generator's.
        /// </summary>
        public void Dispose()
        {
            MachineryLabelsHolder.Instance.Clear();
        }

        /// <summary>
        /// Passes a label click on to Clicked subscribers; null args raise the event with a null
        /// label.
        /// </summary>
        protected void Label_Clicked(LabelEventArgs args)
        {
            Clicked?.Invoke(this, args?.Label);
        }

        /// <summary>
        /// Iteration runs under _lockStatic, so changes to KeyHolderStatic made under the same lock
        /// cannot collide with it. A key with no label in the holder is skipped by the
        /// null-conditional call.
        /// </summary>
        internal virtual void Update()
        {
            lock (this._lockStatic)
            {
                foreach (var key in KeyHolderStatic)
                {
                    var label = MachineryLabelsHolder.Instance.GetLabel(key);
                    label?.UpdateAnchorPoint();
                }
            }
        }
        #endregion
    }
}
