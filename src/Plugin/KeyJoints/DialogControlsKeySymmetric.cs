/*
 * Two enum drop-downs whose item texts come from KeyJointNames.GetDescription and whose labels
 * come from resources. The key-binding drop-down also sets its own lock behavior and lock mode.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class NumberOfKeyAssembliesSelect : EnumSelectControl<NumberOfKeyAssembles>
    {
        public NumberOfKeyAssembliesSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Assembly_NumberOfKeyAssemblies;
        }
    }

    internal class KeyBindingSelect : EnumSelectControl<KeyBinding>
    {
        public KeyBindingSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Model_KeyBinding;
            // When locked, this control shows colored text and uses the Disable visibility mode.
            LockBehavior = ControlLockBehavior.ColorText;
            LockMode = ToolVisibility.Disable;
        }
    }
}
