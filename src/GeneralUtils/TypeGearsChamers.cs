namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// How a tooth chamfer is given: by a length and an angle, or by two offsets.
    /// </summary>
    public enum TypeGearsChamers
    {
        LengthAngle,
        Offsets,
    }
}
