/*
 * Enum dropdown over KeywayToolType values; each item shows its KeyJointNames description, under
 * the shaft keyway tool type label.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeywayToolTypeSelect : EnumSelectControl<KeywayToolType>
    {
        public KeywayToolTypeSelect()
            : base((it) => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType;
        }
    }
}
