/*
 * Enum dropdown over KeyFormTypeForDIN6885_3 values; each item shows its KeyJointNames
 * description, under the parallel key version label.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class Din6885_3KeyVersionSelect : EnumSelectControl<KeyFormTypeForDIN6885_3>
    {
        public Din6885_3KeyVersionSelect()
            : base((it) => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Key_Version;
        }
    }
}
