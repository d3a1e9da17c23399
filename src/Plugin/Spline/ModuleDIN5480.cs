/*
 * Sixteen DIN5480 module names in increasing order of their digits; each value is the member's
 * position, so inserting one shifts every later member.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum ModuleDIN5480
    {
        M050,   // 0
        M060,   // 1
        M075,   // 2
        M080,   // 3
        M100,   // 4
        M125,   // 5
        M150,   // 6
        M175,   // 7
        M200,   // 8
        M250,   // 9
        M300,   // 10
        M400,   // 11
        M500,   // 12
        M600,   // 13
        M800,    // 14
        M1000   // 15
    }
}
