namespace TFlex.Gears.Plugin.Spline
{
    public enum InvTolClassISO4156 // головные отклонения классы точности 
    {
        Four,   // 0 - INVOLUTE_TA_TOOLS_4
        Five,   // 1 - INVOLUTE_TA_TOOLS_5
        Six,    // 2 - INVOLUTE_TA_TOOLS_6
        Seven   // 3 - INVOLUTE_TA_TOOLS_7
    }
}
