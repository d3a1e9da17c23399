namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tooth form of a bevel gear by GOST 19624 (straight) and GOST 19326 (circular).
    /// </summary>
    public enum BevelToothFormTypeGost
    {
        Straight,
        Circle
    }
}
