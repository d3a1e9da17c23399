/*
 * Parallel-key strength dialog subclass; it only forwards dialogEvents to its base constructor.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    class AcherkanParallelKeyStrengthDialog : KeyJointParallelKeyStrengthDialog
    {
        public AcherkanParallelKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {

        }
    }
}
