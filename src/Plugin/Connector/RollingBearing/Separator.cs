/*
 * Base for separator parts, holding the output parameters subclasses fill in.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class Separator : RollingBearingPart
    {
        internal SeparatorEntityOutParameters Parameters { get; set; }
    }
}
