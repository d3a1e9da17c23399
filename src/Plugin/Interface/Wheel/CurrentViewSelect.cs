using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// Drop-down for the view shown when the preview has room for one plot only, with names from WheelEnumNames.
    /// </summary>
    internal class CurrentViewSelect : EnumSelectControl<ViewSelector>
    {
        public CurrentViewSelect() : base(WheelEnumNames.GetDescription)
        {
            Label = Resources.IDS_Wheel_ViewSelector;
        }
    }
}
