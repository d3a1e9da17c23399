namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether mechanism solutions outside the tolerance are kept.
    /// </summary>
    public enum IncludeNonToleranceSolution
    {
        NonInclude,
        Include,
    }
}
