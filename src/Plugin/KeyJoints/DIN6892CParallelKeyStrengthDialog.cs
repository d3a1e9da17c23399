/*
 * Parallel-key strength dialog subclass adding nothing; dialogEvents go straight to the base
 * constructor.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    class DIN6892CParallelKeyStrengthDialog : KeyJointParallelKeyStrengthDialog
    {
        public DIN6892CParallelKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {

        }
    }
}
