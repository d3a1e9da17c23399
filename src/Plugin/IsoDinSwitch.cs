namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Chooses the ISO 6336 or the DIN 3990 variant of a strength formula.
    /// </summary>
    public enum IsoDinSwitch
    {
        Iso,
        Din,
    }
}
