/*
 * Shows the left and right tilt directions as an icon-only toolbar that starts on the first item,
 * Left, and reports every selection change to the shared controls data.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    internal class AngleTiltSelectControl : EnumSelectControl<AngleType>
    {
        public AngleTiltSelectControl(IControlsData controlsData)
        {
            Mode = SelectControlMode.ToolBar;
            AddIconItem(AngleType.Left, "TiltLeft", Properties.Resources.IDS_LeftLeaningAngleLabel);
            AddIconItem(AngleType.Right, "TiltRight", Properties.Resources.IDS_RightLeaningAngleLabel);
            SetupIconOnlyMode();
            SelectedIndex = 0;

            // Passes the selector itself as sender, while the other handlers in the leaning group
            // pass null.
            SelectedItemChanged += (sender, e) => controlsData.TriggerInputChanged(sender);
        }
    }
}
