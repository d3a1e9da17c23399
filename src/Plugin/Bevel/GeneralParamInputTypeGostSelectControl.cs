/*
 * Offers a selector for the GOST general-parameter input type, showing descriptions.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class GeneralParamInputTypeGostSelectControl : EnumSelectControl<BevelGeneralParamInputTypeGost>
	{
		public GeneralParamInputTypeGostSelectControl() : base(it => it.GetDescription())
		{
			Label = Resources.IDS_BevelGearing_Main_GostInputType;
		}

		internal void Load(BevelGearPair bevelGear)
		{
			var input = bevelGear.Parameters;
			Load(input.MainGearingInput.GeneralParamInputTypeGost);
			// ByTable stays in the list but is enabled only when the geometry input allows table
			// lookup.
			enumPairs[BevelGeneralParamInputTypeGost.ByTable].IsEnabled = input.GeometryCalcInput.IsEnableByTable;
		}
	}
}
