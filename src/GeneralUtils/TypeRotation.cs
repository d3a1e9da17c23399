namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// Side of the tooth profile (or direction of rotation) a profile point is computed for.
    /// </summary>
    public enum TypeRotation
    {
        Left,
        Right,
    }
}
