/*
 * Enum dropdown over TangentialKeywayToolType values; each item shows its KeyJointNames
 * description, reusing the parallel shaft keyway tool type label.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class TangentialKeywayToolTypeSelect : EnumSelectControl<TangentialKeywayToolType>
    {
        public TangentialKeywayToolTypeSelect()
            : base((it) => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType;
        }
    }
}
