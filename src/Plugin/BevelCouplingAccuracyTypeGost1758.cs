namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Kind of mating (coupling) by GOST 1758, from the smallest guaranteed backlash (H) to the
    /// largest (A). The value is the 1-based row number of the standard's tables.
    /// </summary>
    public enum BevelCouplingAccuracyTypeGost1758
    {
        H = 1,
        E,
        D,
        C,
        B,
        A
    }
}
