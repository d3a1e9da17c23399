/*
 * Separator output parameters, reusing rotation-entity outputs with no members added.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    class SeparatorEntityOutParameters : RotationEntityOutParameters
    {

    }
}
