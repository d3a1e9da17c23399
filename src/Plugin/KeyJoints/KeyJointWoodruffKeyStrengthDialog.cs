/*
 * Woodruff-key strength dialog base that adds no controls; its UpdateData override does nothing,
 * leaving real behaviour to subclasses such as the Universal one.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class KeyJointWoodruffKeyStrengthDialog : KeyJointStrengthDialog
    {
        public KeyJointWoodruffKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {

        }

        internal override void UpdateData(KeyJointDialogHandler handler)
        {

        }
    }
}
