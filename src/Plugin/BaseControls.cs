/*
 * Builds a tree of dialog sections. Each instance owns a GroupControl that receives its child
 * controls. Nested sections added through AddBase have their group placed inside this one and are
 * recorded, so LoadData, LoadDataFromControls, UpdateAvailability and LoadFromIntermediate recurse
 * into them. Select and toggle controls are wired so that a user change notifies the shared
 * IControlsData.
 */
using System.Collections.Generic;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin {
    internal class BaseControls {
        public IControlsData ControlsData { get; private set; }
        public GroupControl Parent { get; private set; }
        /// <summary>
        /// Holds only nested sections added by AddBase. Plain controls from Add are not tracked, so
        /// the virtual methods reach them only through overrides.
        /// </summary>
        private readonly List<BaseControls> _baseControls;

        /// <summary>
        /// Without a parent, the section gets a fresh empty group, which a caller's AddBase can
        /// later attach to its own group.
        /// </summary>
        public BaseControls(IControlsData controlsData) : this(controlsData, new GroupControl()) { }
        public BaseControls(IControlsData controlsData, GroupControl parent) {
            ControlsData = controlsData;
            Parent = parent;
            _baseControls = new List<BaseControls>();
        }

        internal virtual void LoadData(DialogData data) {
            foreach (var item in _baseControls) item.LoadData(data);
        }
        internal virtual void LoadDataFromControls(DialogData data) {
            foreach (var item in _baseControls) item.LoadDataFromControls(data);
        }
        internal virtual void UpdateAvailability() {
            foreach (var item in _baseControls) item.UpdateAvailability();
        }
        internal virtual void LoadFromIntermediate(GearData gearData, DialogData data) {
            foreach (var item in _baseControls) item.LoadFromIntermediate(gearData, data);
        }

        internal T Add<T>(T control) where T : BaseControl {
            Parent.Children.Add(control);
            return control;
        }
        internal T AddBase<T>(T control) where T : BaseControls {
            // The nested section's group, not the section object itself, becomes the visible child
            // of this group.
            Parent.Children.Add(control.Parent);
            _baseControls.Add(control);
            return control;
        }
        internal T AddSelect<T>(T control, bool lockable = false) where T : SelectControl {
            Parent.Children.Add(control);
            control.SelectedItemChanged += (sender, args) => OnControlInputChanged();
            // Lockable selects also report lock toggles as input changes, besides selection
            // changes.
            if (lockable) {
                control.LockMode = ToolVisibility.ToolTip;
                control.LockBehavior = ControlLockBehavior.Uncheck;
                control.LockedChanged += (sender, args) => OnControlInputChanged();
            }
            return control;
        }
        internal T AddToggle<T>(T control) where T : ToggleControl {
            Parent.Children.Add(control);
            control.CheckedChanged += (s, a) => OnControlInputChanged();
            return control;
        }

        /// <summary>
        /// Runs for every wired control event: the input change is signalled first, then
        /// availability is recomputed.
        /// </summary>
        private void OnControlInputChanged() {
            ControlsData.TriggerInputChanged(null);
            ControlsData.UpdateAvailability();
        }
    }
}
