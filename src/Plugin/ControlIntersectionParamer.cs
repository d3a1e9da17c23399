namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether gearing intersections are checked when mechanisms are searched.
    /// </summary>
    public enum ControlIntersectionParamer
    {
        NonControl,
        Control,
    }
}
