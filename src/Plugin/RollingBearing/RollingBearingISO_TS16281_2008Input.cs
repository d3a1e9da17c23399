/*
 * Has no members, so Assign takes another instance and changes nothing.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    public class RollingBearingISO_TS16281_2008Input
    {
        public void Assign (RollingBearingISO_TS16281_2008Input other)
        {
        }
    }
}
