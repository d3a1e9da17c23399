/*
 * Enum dropdown over KeyFormTypeForGOST29175ISOR773ISO2491 values; each item shows its
 * KeyJointNames description, under the shared parallel key version label.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class IsoR773KeyVersionSelect : EnumSelectControl<KeyFormTypeForGOST29175ISOR773ISO2491>
    {
        public IsoR773KeyVersionSelect()
            : base((it) => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Key_Version;
        }
    }
}
