namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which input geometry of a pinion or gear is drawn in 2D: the whole contour of the teeth.
    /// </summary>
    public enum InputGeometryType
    {
        IsAllContour,
    }
}
