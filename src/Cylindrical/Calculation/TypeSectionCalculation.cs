namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Section a tooth value is computed in.
    /// </summary>
    public enum TypeSectionCalculation
    {
        General,
        Pitch,
        Secondary,
    }
}
