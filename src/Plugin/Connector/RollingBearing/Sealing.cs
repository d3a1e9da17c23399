/*
 * Asks externally supplied rotation parameters to create hidden rotation and extrusion subtract
 * sections; Parameters is never created here, so it must be set first.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class Sealing : RollingBearingPart
    {
        internal RotationEntityOutParameters Parameters { get; set; }     

        public override void CalculateOutParamenters()
        {
            Parameters.CreateHuddenRotationSubtractEntitySections();
            Parameters.CreateHuddenExtrusionSubtractEntitySections();
        }
    }
}
