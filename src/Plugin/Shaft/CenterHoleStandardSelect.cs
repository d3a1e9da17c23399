/*
 * Selector over CenterHoleStandardTypes with descriptions from ShaftNames; the constructor sets
 * its label and hides the entries at positions 5, 6, 7 and 11.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class CenterHoleStandardSelect : EnumSelectControl<CenterHoleStandardTypes>
    {
        public CenterHoleStandardSelect() : base((type) => ShaftNames.GetDescription(type))
        {
            Label = Resources.IDS_Shaft_Geometry_CenterHoleStandard;
            Items[11].IsVisible = false;
            Items[7].IsVisible = false;
            Items[6].IsVisible = false;
            Items[5].IsVisible = false;
        }
    }
}
