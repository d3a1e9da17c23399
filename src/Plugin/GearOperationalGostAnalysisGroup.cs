using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Mating gear or rack variant, adding a toggle that ties its values to the pinion.
    /// </summary>
    internal class GearOperationalGostAnalysisGroup : PinionOperationalGostAnalysisGroup
    {
        public ToggleControl SameAsPinionControl { get; private set; }

        public GearOperationalGostAnalysisGroup(StandardValuesLoader loader) :
            base(loader, ToothType.Gear)
        {
            Label = Resources.IDS_GearLabel;

            SameAsPinionControl = new ToggleControl
            {
                Text = Resources.IDS_SameAsPinion,
                CheckState = CheckState.Unchecked,
            };

            // Added straight to Children after the base controls, so UpdateLock can skip it while
            // toggling the others.
            SameAsPinionControl.CheckedChanged += OnCheckedChanged;
            Children.Add(SameAsPinionControl);
        }

        private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            UpdateLock();
        }

        /// <summary>
        /// Disables the other controls while the toggle is checked and enables them while it is
        /// unchecked. Stored SameAsPinionGearParameters maps to the same state, so that a stored
        /// true gives a checked toggle.
        /// </summary>
        private void UpdateLock()
        {
            var sameAsPinion = SameAsPinionControl.CheckState == CheckState.Checked;
            foreach (var child in Children)
            {
                if (child != SameAsPinionControl)
                {
                    child.IsEnabled = !sameAsPinion;
                }
            }
        }

        /// <summary>
        /// Only the caption changes for a rack; the inputs stay the same.
        /// </summary>
        internal void UpdateAvailabilityGear(bool isRack)
        {
            if (isRack)
            {
                Label = Resources.IDS_RackLabel;
            }
            else
            {
                Label = Resources.IDS_GearLabel;
            }
        }

        internal void LoadData(GostOperatingParameters parameters)
        {
            // When shared, pinion values are shown and the toggle is checked, so the fields are
            // disabled.
            if (parameters.SameAsPinionGearParameters)
            {
                LoadData(parameters.Pinion);
                SameAsPinionControl.CheckState = CheckState.Checked;
            }
            else
            {
                LoadData(parameters.Gear);
                SameAsPinionControl.CheckState = CheckState.Unchecked;
            }

            // Called explicitly because the toggle may already be in the target state, in which
            // case CheckedChanged would not fire.
            UpdateLock();
        }

        internal void LoadDataFromControls(GostOperatingParameters parameters)
        {
            // Gear values are always saved, even when shared. The checked toggle is stored as
            // "same as pinion", as the load maps it.
            LoadDataFromControls(parameters.Gear);
            var sameAsPinion = SameAsPinionControl.CheckState == CheckState.Checked;
            parameters.SameAsPinionGearParameters = sameAsPinion;
        }
    }
}
