namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Kind of backlash tolerance by GOST 1758. The value is the 1-based row number of the
    /// standard's tables (h is 1).
    /// </summary>
    public enum BevelBacklashAccuracyTypeGost1758
    {
        h = 1,
        d,
        c,
        b,
        a
    }
}
