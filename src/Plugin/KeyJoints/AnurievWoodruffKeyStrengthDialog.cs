/*
 * Woodruff-key strength dialog subclass whose UpdateData override has an empty body, so a call to
 * it through this type changes no controls or input.
 */
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class AnurievWoodruffKeyStrengthDialog : KeyJointWoodruffKeyStrengthDialog
    {
        public AnurievWoodruffKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {

        }

        internal override void UpdateData(KeyJointDialogHandler handler)
        {

        }
    }
}
