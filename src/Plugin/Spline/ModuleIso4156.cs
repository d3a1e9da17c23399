/*
 * Fifteen ISO4156 module names, M025 first, in increasing order of their digits; inserting one
 * shifts every later value.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum ModuleIso4156
    {
        M025,   // 0
        M050,   // 1
        M075,   // 2
        M100,   // 3
        M125,   // 4
        M150,   // 5
        M175,   // 6
        M200,   // 7
        M250,   // 8
        M300,   // 9
        M400,   // 10
        M500,   // 11
        M600,   // 12
        M800,   // 13
        M1000   // 14
    }
}
