namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Backlash tolerance type of GOST 10242-81. The number is the row of the standard's tables, in the order of PairingsTypeGost10242.
    /// </summary>
    public enum BacklashAccuracyTypeGost10242
    {
        h = 1,
        d = 2,
        c = 3,
        b = 4,
        a = 5,
    }
}
