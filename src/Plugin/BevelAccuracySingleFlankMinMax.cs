namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Upper or lower limit of a single-flank composite tolerance.
    /// </summary>
    public enum BevelAccuracySingleFlankMinMax
    {
        Min,
        Max
    }
}
