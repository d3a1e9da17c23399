namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Backlash tolerance type of GOST 1643-81. The number is the row of the standard's tables, in the order of PairingsTypeGost1643.
    /// </summary>
    public enum BacklashAccuracyTypeGost1643
    {
        h = 1,
        d = 2,
        c = 3,
        b = 4,
        a = 5,
    }
}
