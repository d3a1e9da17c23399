/*
 * Base for coefficient tabs that save controls to DialogData and reload them with typed defaults.
 */
namespace TFlex.Gears.Plugin
{
	abstract class BaseGearPairCoefficientControls<TDefaults> : BaseCoefficientControls
	{
		internal abstract void SaveToDialogData(DialogData dialogData);

		internal abstract void LoadFromData(DialogData dialogData, TDefaults defaults);
	}
}
