namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tooth form of a bevel gear by ISO 23509.
    /// </summary>
    public enum BevelToothFormType
    {
        Straight,
        Oblique,
        HelicalConstAngle,
        Spiral,
        Hypoid
    }
}
