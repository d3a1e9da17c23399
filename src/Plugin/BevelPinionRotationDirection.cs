namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Direction of rotation of the pinion.
    /// </summary>
    public enum BevelPinionRotationDirection
    {
        Clockwise,
        CounterClockwise
    }
}
