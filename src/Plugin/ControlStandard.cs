namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Standard of the control (measurement) dimensions: GOST 16532 for external gearing and
    /// GOST 19274 for internal gearing, DIN/ISO 21771, or a numerical computation.
    /// </summary>
    public enum ControlStandard
    {
        Gost16532,
        Gost19274,
        DinIso21771,
        NumericalComputation,
    }
}
