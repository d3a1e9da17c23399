/*
 * Four ISO spline tolerance grades, Forth to Seventh; InvTolClassISO4156 lists the same four
 * grades as Four to Seven at the same ordinals.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum IsoSplineTolerance
    {
        Forth, // 0 - INVOLUTE_DPRESET_ISO_TOLERANCE_1
        Fifth, // 1 - INVOLUTE_DPRESET_ISO_TOLERANCE_2
        Sixth, // 2 - INVOLUTE_DPRESET_ISO_TOLERANCE_3
        Seventh // 3 - INVOLUTE_DPRESET_ISO_TOLERANCE_4
    }
}
