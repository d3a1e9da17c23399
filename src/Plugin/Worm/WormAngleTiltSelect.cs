/*
 * Icon-only selector for the worm lead angle tilt, with Left and Right items. Left is added first,
 * so SelectedIndex 0 makes it the initial choice.
 */
using TFlex.Dialogs;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormAngleTiltSelect : EnumSelectControl<WormLeadAngleTilt>
    {
        public WormAngleTiltSelect()
        {
            Mode = SelectControlMode.IconView;
            AddIconItem(WormLeadAngleTilt.Left, "TiltLeft", Resources.IDS_WormGearing_Main_WormReferenceLeadAngle_Left, false);
            AddIconItem(WormLeadAngleTilt.Right, "TiltRight", Resources.IDS_WormGearing_Main_WormReferenceLeadAngle_Right, false);
            SetupIconOnlyMode();
            SelectedIndex = 0;
        }
    }
}
