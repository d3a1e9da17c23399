namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the GOST coefficient Ka is obtained: given as a coefficient or computed by formula.
    /// </summary>
    public enum BevelGostCoefficientKaCalcType
    {
        ByCoefficient,
        ByFormula
    }
}
