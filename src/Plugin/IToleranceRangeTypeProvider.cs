namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Gives the tolerance range the geometric analysis is shown for.
    /// </summary>
    internal interface IToleranceRangeTypeProvider
    {
        ToleranceRangeType SelectedValue { get; }
    }
}
