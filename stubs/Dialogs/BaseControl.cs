// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the common base of the property-panel controls.
// Nothing is drawn; a control keeps what is set on it and raises its events, so a run can drive it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TFlex.Dialogs
{
    /// <summary>A property-panel control: label, visibility, enabled and lock state, children.</summary>
    public class BaseControl
    {
        private int _suppressCount;
        private CheckState _lockState;
        private bool _isEnabled = true;

        public BaseControl()
        {
            Children = new ControlCollection(this);
        }

        /// <summary>Name a run can look the control up by (see <see cref="FindControl"/>).</summary>
        public string Name { get; set; }
        public string Label { get; set; }
        public LabelPosition LabelPosition { get; set; }
        public LabelPadding LabelPadding { get; set; }
        public bool AutoAddLabelColon { get; set; } = true;
        public string HintText { get; set; }
        public string ExtendedHintText { get; set; }
        public object Tag { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsReadOnly { get; set; }
        public bool IsFocused { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public Padding Padding { get; set; }
        public double MinWidth { get; set; }
        public double MaxWidth { get; set; }
        public double MinHeight { get; set; }
        public double MaxHeight { get; set; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }

        /// <summary>The control this one was added to, or null.</summary>
        public BaseControl Parent { get; internal set; }

        /// <summary>The controls added to this one, in the order they were added.</summary>
        public ControlCollection Children { get; }

        /// <summary>Whether the lock toggle is shown.</summary>
        public ToolVisibility LockMode { get; set; }
        public ControlLockBehavior LockBehavior { get; set; }

        /// <summary>State of the lock toggle; a change raises <see cref="LockedChanged"/>.</summary>
        public CheckState LockState
        {
            get => _lockState;
            set
            {
                if (_lockState == value)
                    return;
                _lockState = value;
                OnLockedChanged(value);
            }
        }

        public event EventHandler<LockedChangedEventArgs> LockedChanged;

        /// <summary>True while a <see cref="SuppressEvents"/> scope of this control is open.</summary>
        public bool AreEventsSuppressed => _suppressCount > 0;

        /// <summary>Holds back this control's events until the returned scope is disposed.</summary>
        public EventSuppressor SuppressEvents()
        {
            _suppressCount++;
            return new EventSuppressor(() => _suppressCount--);
        }

        protected virtual void OnLockedChanged(CheckState state)
        {
            if (!AreEventsSuppressed)
                LockedChanged?.Invoke(this, new LockedChangedEventArgs(state));
        }

        /// <summary>Raises <paramref name="handler"/> unless events are suppressed.</summary>
        protected void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (!AreEventsSuppressed)
                handler?.Invoke(this, args);
        }

        /// <summary>This control and every control below it, depth first.</summary>
        public IEnumerable<BaseControl> Descendants()
        {
            foreach (var child in OwnedControls())
            {
                if (child == null)
                    continue;
                yield return child;
                foreach (var sub in child.Descendants())
                    yield return sub;
            }
        }

        /// <summary>Controls held by this one: its children and, for layouts, the controls placed in it.</summary>
        protected virtual IEnumerable<BaseControl> OwnedControls() => Children;

        /// <summary>Finds a control below this one by its name or its label (first match), or null.</summary>
        public BaseControl FindControl(string nameOrLabel)
        {
            return Descendants().FirstOrDefault(c => c.Name == nameOrLabel)
                ?? Descendants().FirstOrDefault(c => c.Label == nameOrLabel);
        }

        /// <summary>Finds a control of type <typeparamref name="T"/> below this one by name or label, or null.</summary>
        public T FindControl<T>(string nameOrLabel) where T : BaseControl
        {
            return Descendants().OfType<T>().FirstOrDefault(c => c.Name == nameOrLabel)
                ?? Descendants().OfType<T>().FirstOrDefault(c => c.Label == nameOrLabel);
        }

        public override string ToString() => GetType().Name + (Label != null ? ": " + Label : "");
    }

    /// <summary>The children of a control; adding a control sets its parent.</summary>
    public class ControlCollection : Collection<BaseControl>
    {
        private readonly BaseControl _owner;

        internal ControlCollection(BaseControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, BaseControl item)
        {
            base.InsertItem(index, item);
            if (item != null)
                item.Parent = _owner;
        }

        protected override void SetItem(int index, BaseControl item)
        {
            if (this[index] != null && this[index].Parent == _owner)
                this[index].Parent = null;
            base.SetItem(index, item);
            if (item != null)
                item.Parent = _owner;
        }

        protected override void RemoveItem(int index)
        {
            if (this[index] != null && this[index].Parent == _owner)
                this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                if (item != null && item.Parent == _owner)
                    item.Parent = null;
            base.ClearItems();
        }
    }

    /// <summary>Scope returned by <see cref="BaseControl.SuppressEvents"/>; disposing it lets events through again.</summary>
    public sealed class EventSuppressor : IDisposable
    {
        private Action _release;

        internal EventSuppressor(Action release)
        {
            _release = release;
        }

        public void Dispose()
        {
            _release?.Invoke();
            _release = null;
        }
    }
}
