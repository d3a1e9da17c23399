/*
 * Drop-down of DIN6888KeyRow enum values, each shown by its KeyJointNames description under a
 * resource label.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class DIN6888KeyRowSelect : EnumSelectControl<DIN6888KeyRow>
	{
		internal DIN6888KeyRowSelect() : base(it => KeyJointNames.GetDescription(it))
		{
            Label = Resources.IDS_KeyJoint_Woodruff_Assembly_DIN6888_Row;
		}
	}
}
