namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Basic rack profile standard.
    /// </summary>
    public enum ContourStandard
    {
        Gost13755,
        Gost9587,
        ISO,
        DIN,
        User,
    }
}
