namespace TFlex.Gears.Plugin.Spline
{
    public enum InvoluteSplineStandard  // цилиндрические шлицы с эвольвентным профилем зубьев
    {
        /// <summary>
        /// The positions match the INVOLUTE_DPRESET_INVOLUTE_STD resources 1 to 4.
        /// </summary>
        GOST6033,   // 0 - INVOLUTE_DPRESET_INVOLUTE_STD_1
        OST1_00086, // 1 - INVOLUTE_DPRESET_INVOLUTE_STD_2
        DIN5480,	// 2 - INVOLUTE_DPRESET_INVOLUTE_STD_3
        ISO4156     // 3 - INVOLUTE_DPRESET_INVOLUTE_STD_4
    }
}
