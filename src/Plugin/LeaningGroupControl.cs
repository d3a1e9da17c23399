/*
 * Builds a one-row, three-column group for the tooth leaning angle: an angle input in degrees that
 * also accepts variables, the left/right tilt selector and a chevron check box. Each of the three
 * reports changes to the shared controls data, and the angle input reports only when its changes
 * are applied. LoadDialogData fills the controls from dialog data with events suppressed, and
 * LoadDialogDataFromControls writes them back. UpdateAvailability hides the tilt selector and the
 * chevron while the angle is zero. AddLeaningAngleInformationValue offers a computed tip angle in
 * the input's value list for bevel gear elements.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class LeaningGroupControl : GridControl
    {
        public NumericInputControl LeaningAngleControl { get; }
        public AngleTiltSelectControl LeaningAngleRadioButtons { get; }
        public ToggleControl ChevronButton { get; }

        public LeaningGroupControl(IControlsData controlsData)
        {
            RowCount = 1;
            ColumnCount = 3;
            Label = Properties.Resources.IDS_LeaningAngleItem;
            LabelPosition = LabelPosition.Left;

            LeaningAngleControl = new NumericInputControl
            {
                AllowVariable = true,
                Unit = TFlex.Model.Units.StandardUnits.Angle.Degree,
            };
            SetControl(0, 0, LeaningAngleControl);

            LeaningAngleRadioButtons = new AngleTiltSelectControl(controlsData);
            SetControl(0, 1, LeaningAngleRadioButtons);

            ChevronButton = new ToggleControl()
            {
                Type = ToggleControlType.CheckBox,
                Icon = Utils.LoadIcon("AngleTypeChevron"),
                HintText = Properties.Resources.IDS_ShevronLeaningAngleLabel,
            };
            SetControl(0, 2, ChevronButton);

            // Columns 1 and 2, the tilt selector and the chevron, size to their content.
            SetAutoWidth(1);
            SetAutoWidth(2);

            ChevronButton.CheckedChanged += (sender, args) => controlsData.TriggerInputChanged(null);
            LeaningAngleControl.ChangesApplied += (s, e) => controlsData.TriggerInputChanged(null);
        }

        public void LoadDialogDataFromControls(DialogData data)
        {
            data.ToothLeaningAngle.SetValue(LeaningAngleControl);
            data.AngleType = LeaningAngleRadioButtons.SelectedEnum;
            // A null check state counts as no chevron.
            data.ChevronInput.HasChevron = ChevronButton.IsChecked.GetValueOrDefault();
        }

        internal void LoadDialogData(DialogData data)
        {
            // Suppressing events on all three controls keeps the load from firing three
            // input-changed notifications.
            using (LeaningAngleControl.SuppressEvents())
            using (LeaningAngleRadioButtons.SuppressEvents())
            using (ChevronButton.SuppressEvents())
            {
                LeaningAngleControl.Set(data.ToothLeaningAngle);
                LeaningAngleRadioButtons.SelectedEnum = data.AngleType;
                ChevronButton.IsChecked = data.ChevronInput.HasChevron;
            }
        }

        internal void LockControlsForEditMode(CylindricalBuildVersion version)
        {
            // The chevron can be switched only when the build version is not CleanObjects.
            ChevronButton.IsEnabled = (version != CylindricalBuildVersion.CleanObjects);
        }

        internal void UpdateAvailability()
        {
            // Zero is tested with the tolerance of DoublesAreEqual, so a tiny leftover angle also
            // counts as zero.
            bool notZeroLeaningAngle = !Utils.DoublesAreEqual(0, LeaningAngleControl.Value);

            ChevronButton.IsVisible = notZeroLeaningAngle;
            LeaningAngleRadioButtons.IsVisible = notZeroLeaningAngle;
            if (!ChevronButton.IsVisible)
            {
                if (ChevronButton.IsChecked.GetValueOrDefault())
                {
                    // Clears a chevron that would otherwise stay checked while hidden; events are
                    // suppressed so no input change is reported.
                    using (ChevronButton.SuppressEvents())
                    {
                        ChevronButton.IsChecked = false;
                    }
                }
            }
        }

        internal void AddLeaningAngleInformationValue(Model model, GearData gearData)
        {
            using (LeaningAngleControl.SuppressEvents())
            {
                // The list is rebuilt on every call, so an earlier tip angle never stays behind;
                // Normal mode applies when nothing is offered.
                LeaningAngleControl.ValueList.Clear();
                LeaningAngleControl.ValueListMode = ValueListMode.Normal;

                // Offers a value only for a bevel gear element with a nonzero estimated leaning
                // angle and a tip angle that is finite and between 0 and 90 inclusive.
                if (model == Model.BevelGearElement
                    && gearData.EstimatedParameters.RadToothLeaningAngle != 0
                    && !double.IsNaN(gearData.InformationParameters.ToothLeaningAngleForTip)
                    && !double.IsInfinity(gearData.InformationParameters.ToothLeaningAngleForTip)
                    && gearData.InformationParameters.ToothLeaningAngleForTip >= 0
                    && gearData.InformationParameters.ToothLeaningAngleForTip <= 90)
                {
                    LeaningAngleControl.ValueList.Add(new ValueListItem(Utils.ToString(gearData.InformationParameters.ToothLeaningAngleForTip, 6, false)));
                    LeaningAngleControl.ValueListMode = ValueListMode.Control;
                }
            }
        }
    }
}
