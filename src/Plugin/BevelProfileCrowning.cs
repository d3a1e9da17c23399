namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Amount of profile crowning by ISO 10300.
    /// </summary>
    public enum BevelProfileCrowning
    {
        Low,
        High
    }
}
