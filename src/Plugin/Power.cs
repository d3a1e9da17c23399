namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Exponents of the DIN/ISO formulas; the number is the exponent itself.
    /// </summary>
    internal enum Power
    {
        Two = 2,
    }
}
