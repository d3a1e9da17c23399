/*
 * Hub load side names matching Key LoadPosition: Hinten, Mitte and Vorn.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum HubLoadSide
    {
        Hinten,    // 0
        Mitte,     // 1
        Vorn       // 2
    }
}
