using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Сущность кольца конического подшипника
    /// </summary>
    class ConeRollingBearingRing : Ring
    {

    }
}
