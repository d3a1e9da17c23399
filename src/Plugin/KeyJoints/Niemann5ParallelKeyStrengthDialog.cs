/*
 * Parallel-key strength dialog subclass with nothing added beyond forwarding dialogEvents to base.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    class Niemann5ParallelKeyStrengthDialog : KeyJointParallelKeyStrengthDialog
    {
        public Niemann5ParallelKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {

        }
    }
}
