namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Standard of the geometric calculation.
    /// </summary>
    public enum GeometricCalculationStandard
    {
        Gost,
        DinIso,
    }
}
