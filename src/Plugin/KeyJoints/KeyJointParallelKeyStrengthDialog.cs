
/*
 * Passes dialog events to the base strength dialog and adds no controls of its own.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointParallelKeyStrengthDialog : KeyJointStrengthDialog
    {
        public KeyJointParallelKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
        }        
        /// <summary>
        /// Empty override, so a derived dialog's base.UpdateData call reads no control values here.
        /// </summary>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
        }
    }
}
