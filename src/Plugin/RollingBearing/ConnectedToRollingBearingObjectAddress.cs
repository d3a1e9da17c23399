/*
 * Records whether a connected object exists, with its linked entity position and its binding
 * position.
 */
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    public class ConnectedToRollingBearingObjectAddress
    {
        public bool DoesExist { get; set; }
        public LinkedEntityPosition LinkedEntityPosition { get; set; }
        public BindingPosition BindingPosition { get; set; }
    }
}
