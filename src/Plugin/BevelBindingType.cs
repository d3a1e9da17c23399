namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the bevel pair is bound in the assembly: not bound, by the wheel, by the pinion or by both axes.
    /// </summary>
    public enum BevelBindingType
    {
        NonBinding,
        ByWheel,
        ByPinion,
        ByTwoAxis
    }
}
