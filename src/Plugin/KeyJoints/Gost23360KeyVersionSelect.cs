/*
 * Enum dropdown over KeyFormTypeForGOST23360 values; each item shows its KeyJointNames
 * description, under the parallel key version label.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class Gost23360KeyVersionSelect : EnumSelectControl<KeyFormTypeForGOST23360>
    {
        public Gost23360KeyVersionSelect()
            : base((it) => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Key_Version;
        }
    }
}
