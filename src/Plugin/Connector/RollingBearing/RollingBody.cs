/*
 * Holds a rolling body's pitch diameter, its per-row body count (1 unless set), an axial offset
 * and an output parameter object, all as internal properties.
 */
namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    class RollingBody : RollingBearingPart
    {
        internal double PitchDiameter_dm { get; set; }
        internal int NumberOfBodiesInARow_z { get; set; } = 1;
        internal double OffsetX { get; set; }

        internal RollingBodyEntityOutParameters Parameters {  get; set; }

        public override void CalculateOutParamenters()
        {

        }
    }
}
