namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Helix direction of the pair as a whole: spur, or pinion and gear leaning each way.
    /// </summary>
    public enum ObjectsTypeAngle
    {
        Spurgears,
        Left,
        Right,
        LeftToRight,
        RightToLeft,
    }
}
