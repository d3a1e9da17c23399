namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Which of the standard's formulas is used.
    /// </summary>
    public enum TypeFormula
    {
        Defining,
        GeneralFormula,
    }
}
