using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// Drop-down for the side from which the profile of the wheel is seen, with names from WheelEnumNames.
    /// </summary>
    internal class ProfileViewSelect : EnumSelectControl<ProfileView>
    {
        public ProfileViewSelect() : base(WheelEnumNames.GetDescription)
        {
            Label = Resources.IDS_Wheel_ProfileViewSelect;
        }
    }
}
