namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Direction of the tooth helix; None for spur teeth.
    /// </summary>
    public enum AngleType
    {
        None,
        Left,
        Right,
    }
}
