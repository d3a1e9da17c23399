/*
 * Offers the strength standards, each labelled by its description, ordered by language: GOST first
 * for the Russian version, ISO first otherwise, with DIN second in both lists.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	class OperatingStandardSelectControl : EnumSelectControl<StandaridizedOperatingStandard>
	{
		public OperatingStandardSelectControl() : base(val => val.GetDescription(), GetEnumItems())
		{
			Label = Resources.IDS_StrengthStandard;
		}

		/// <summary>
		/// The array order sets the order of the items.
		/// </summary>
		private static StandaridizedOperatingStandard[] GetEnumItems()
		{
			if (LorroRex.CurrentInstance.IsRussianVersion)
			{
				return new StandaridizedOperatingStandard[]
				{
					StandaridizedOperatingStandard.Gost213254,
					StandaridizedOperatingStandard.Din3990,
					StandaridizedOperatingStandard.Iso6336,
				};
			}
			else
			{
				return new StandaridizedOperatingStandard[]
				{
					StandaridizedOperatingStandard.Iso6336,
					StandaridizedOperatingStandard.Din3990,
					StandaridizedOperatingStandard.Gost213254,
				};
			}
		}
	}
}
