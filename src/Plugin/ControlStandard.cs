namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Standard of the control (measurement) dimensions.
    /// </summary>
    public enum ControlStandard
    {
        None,
        Gost16532,
        Gost19274,
        DinIso21771,
        NumericalComputation,
    }
}
