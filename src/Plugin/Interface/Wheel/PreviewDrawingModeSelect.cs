using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// Drop-down for the way the preview is drawn (two views or one), with names from WheelEnumNames.
    /// </summary>
    internal class PreviewDrawingModeSelect : EnumSelectControl<PreviewDrawingMode>
    {
        public PreviewDrawingModeSelect() : base(WheelEnumNames.GetDescription)
        {
            Label = Resources.IDS_Wheel_PreviewDrawingModeSelect;
        }
    }
}
