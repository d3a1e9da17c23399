namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Backlash tolerance type of GOST 9178-81. The number is the row of the standard's tables, in the order of PairingsTypeGost9178.
    /// </summary>
    public enum BacklashAccuracyTypeGost9178
    {
        h = 1,
        g = 2,
        f = 3,
        e = 4,
    }
}
