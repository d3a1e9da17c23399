/*
 * Process-wide registry of machinery labels keyed by string, reached through the static Instance.
 * Adding under an existing key disposes the old label and stores the new one; removing a key
 * disposes its label. A 20000 ms timer, started in the private constructor, sweeps the registry
 * and disposes and drops each label whose Document is null. This is how labels detached by the
 * generators are finally released. Clear disposes and drops every label that is neither disposed
 * nor handled.
 */
using System.Collections.Concurrent;
using System.Timers;

namespace TFlex.Gears.Plugin.Machinery
{
    using System.Collections.Generic;
    using TFlex.Model;

    internal class MachineryLabelsHolder
    {
        #region Fields

        public static MachineryLabelsHolder Instance { get; private set; } = new MachineryLabelsHolder();

        protected ConcurrentDictionary<string, MachineryLabelBase> _labels
            = new ConcurrentDictionary<string, MachineryLabelBase>();

        protected Timer AutoDisposableTimer { get; } = new Timer(20000);
        #endregion

        #region Constructors

        private MachineryLabelsHolder()
        {
            this.AutoDisposableTimer.Elapsed += AutoDisposableTimer_Elapsed;
            this.AutoDisposableTimer.Start();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Stopping during the sweep keeps a slow pass from overlapping the next tick. Enumerating
        /// a ConcurrentDictionary while other threads change it does not throw.
        /// </summary>
        private void AutoDisposableTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            AutoDisposableTimer.Stop();
            var labelsForDisposable = new List<string>();
            foreach (var pair in _labels)
            {
                if (pair.Value.Document == null)
                {
                    pair.Value.Dispose();
                    labelsForDisposable.Add(pair.Key);
                }
            }
            foreach (var item in labelsForDisposable)
            {
                _labels.TryRemove(item, out var label);
            }

            this.AutoDisposableTimer.Start();
        }

        internal void Clear()
        {
            List<string> keysList = new List<string>();
            foreach (var pair in _labels)
            {
                // Labels that are already disposed, or still handled, keep their entries.
                if (!pair.Value.IsDisposed && !pair.Value.IsHandled)
                {
                    pair.Value.Dispose();
                    keysList.Add(pair.Key);
                }
            }

            foreach (var key in keysList)
            {
                _labels.TryRemove(key, out var value);
            }
        }

        /// <summary>
        /// With an existing key, the old label is disposed and the new one takes its place;
        /// otherwise the new label is added.
        /// </summary>
        internal void AddLabel(string key, MachineryLabelBase label, bool clearFirst = false)
        {
            if (_labels.ContainsKey(key))
            {
                ChangeLabel(key, label);
                return;
            }
            _labels.TryAdd(key, label);
        }

        private void ChangeLabel(string key, MachineryLabelBase label)
        {
            _labels[key].Dispose();
            _labels[key] = label;
            return;
        }

        internal void RemoveLabel(string key)
        {
            if (!_labels.ContainsKey(key)) return;

            // The stored label is disposed before its entry is removed.
            _labels[key]?.Dispose();
            _labels.TryRemove(key, out MachineryLabelBase _);
        }

        /// <summary>
        /// Returns null for an unknown key; the generators check for that before using the label.
        /// </summary>
        internal MachineryLabelBase GetLabel(string key)
        {
            if (!_labels.ContainsKey(key)) return null;
            return _labels[key];
        }

        #endregion
    }
}
