namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Variant of the base tangent length calculation.
    /// </summary>
    public enum CalculationVariant
    {
        Basic,
        Standart,
        Alterntive,
    }
}
