/*
 * Selector over ToothUseType with ShaftNames descriptions, labelled from resources with
 * AutoAddLabelColon turned on.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ToothUseTypeSelect : EnumSelectControl<ToothUseType>
    {
        public ToothUseTypeSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_ToothGearing;

            AutoAddLabelColon = true;
        }
    }
}
