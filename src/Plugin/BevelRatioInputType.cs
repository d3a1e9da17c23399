namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether the gear ratio is entered directly or follows from the numbers of teeth.
    /// </summary>
    public enum BevelRatioInputType
    {
        Ratio,
        TeethNumber
    }
}
