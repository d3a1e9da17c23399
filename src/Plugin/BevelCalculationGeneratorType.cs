namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the tooth flank is generated: by the Tredgold approximation or by the spherical involute.
    /// </summary>
    public enum BevelCalculationGeneratorType
    {
        ByTregoldApproximation,
        BySphericalEvol
    }
}
