namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Standard of the bevel accuracy analysis.
    /// </summary>
    public enum BevelAccuracyStandard
    {
        Gost1758,
        Iso17485,
        Din3965
    }
}
