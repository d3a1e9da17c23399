namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Cutting of the wheel teeth by GOST 19326: one-sided or two-sided.
    /// </summary>
    public enum BevelWheelCutterTypeGost
    {
        OneSided,
        TwoSided
    }
}
