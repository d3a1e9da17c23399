namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// How the involute points are found.
    /// </summary>
    public enum TypeCalculationEvol
    {
        Analytical,
        Numerical,
        AtThickness,
    }
}
