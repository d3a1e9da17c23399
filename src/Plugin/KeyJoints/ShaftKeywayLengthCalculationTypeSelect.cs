/*
 * Enum drop-down for ShaftKeywayLengthCalculationType whose items are captioned by
 * KeyJointNames.GetDescription and whose label comes from resources.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
	internal class ShaftKeywayLengthCalculationTypeSelect : EnumSelectControl<ShaftKeywayLengthCalculationType>
	{
		internal ShaftKeywayLengthCalculationTypeSelect() : base((ShaftKeywayLengthCalculationType it) => KeyJointNames.GetDescription(it))
		{
			Label = Resources.IDS_KeyJoint_Taper_ShaftKeyway_LengthCalculationType;
		}
	}
}
