namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Member of a bevel gear pair: the pinion or the wheel.
    /// </summary>
    public enum BevelToothType
    {
        Pinion,
        Wheel
    }
}
