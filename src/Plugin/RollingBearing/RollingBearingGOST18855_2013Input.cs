/*
 * Has no members, so Assign takes another instance and changes nothing.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    public class RollingBearingGOST18855_2013Input
    {
        public void Assign (RollingBearingGOST18855_2013Input other)
        {
        }
    }
}
