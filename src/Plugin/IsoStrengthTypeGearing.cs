namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Spur or helical gearing in the ISO strength calculation.
    /// </summary>
    public enum IsoStrengthTypeGearing
    {
        SpurGears,
        HelicalGears,
    }
}
