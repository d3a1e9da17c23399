/*
 * Enum drop-downs for key-joint options. Each one shows its items through
 * KeyJointNames.GetDescription, and all except one take their label from resources.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeywaysToCreateSelect : EnumSelectControl<KeywaysToCreate>
    {
        public KeywaysToCreateSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Model_KeywaysToCreate;
        }
    }

    /// <summary>
    /// This drop-down offers the same KeywaysToCreate values as KeywaysToCreateSelect, but its
    /// constructor sets no label.
    /// </summary>
    internal class KeywaysToCreateSelect2 : EnumSelectControl<KeywaysToCreate>
    {
        public KeywaysToCreateSelect2() : base(it => KeyJointNames.GetDescription(it))
        {
        }
    }

    internal class KeyDirectionBindingSelect : EnumSelectControl<KeyDirectionBinding>
    {
        public KeyDirectionBindingSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding;
        }
    }

    internal class KeyParallelTypeOfConnectionSelect : EnumSelectControl<TypeOfConnection>
    {
        public KeyParallelTypeOfConnectionSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfConnection;
        }
    }
}
