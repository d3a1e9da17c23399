namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Speed of the gearing animation: half, regular or double the speed of the operating mode.
    /// </summary>
    public enum AnimationSpeed
    {
        HalfSpeed,
        Regular,
        Double,
    }
}
