/*
 * Enum dropdown over KeyFormTypeForGOST10748 values; each item shows its KeyJointNames
 * description, under the parallel key version label.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class Gost10748KeyVersionSelect : EnumSelectControl<KeyFormTypeForGOST10748>
    {
        public Gost10748KeyVersionSelect()
            : base((it) => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Key_Version;
        }
    }
}
