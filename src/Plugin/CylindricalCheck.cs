/*
 * Prompts to convert prototypes only for build version zero; any other version returns false
 * without asking.
 */
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Cylindrical;

namespace TFlex.Gears.Plugin
{
	internal class CylindricalCheck
	{
		internal static bool AskUpdatePrototypes(CylindricalBuildVersion buildVersion)
		{
			return buildVersion == 0 && AlertUtils.ShowQuestion(Properties.Resources.IDS_Cylindrical_ConvertPrototypesMessage);
		}
	}
}
