namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Whether the stresses are computed for the positions where the teeth are out of contact
    /// (a pair whose total overlap is below 1).
    /// </summary>
    public enum CalculateNonContactVariant
    {
        Calculate,
        NotCalculate,
    }
}
