/*
 * Offers a drop-down of the standard bevel modules from the GOST 19326 list. A helper parses the
 * selected entry's text, in invariant culture, as a number.
 */
using System.Linq;
using System.Globalization;

using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BevelModuleSelectControl : EnumerableSelectControl
	{
		public BevelModuleSelectControl() : base(StandardValuesLoader.Instance.BevelModulesGost19326)
		{
		}

		public bool TryGetSelectedModule(out double value)
		{
			double val;
			// This fails with a value of 0 when nothing is selected or the entry's text does not
			// parse.
			if (SelectedIndex != -1 && double.TryParse(SelectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
			{
				value = val;
				return true;
			}
			value = 0;
			return false;
		}
	}
}
