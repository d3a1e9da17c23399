namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Internal relation of a point to a circle: within, on, or outside it.
    /// </summary>
    internal enum PointOnCircleOption
    {
        WithinCircle,
        OnCircle,
        OutsideCircle
    }
}
