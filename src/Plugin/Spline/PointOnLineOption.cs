namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Internal relation of a point to a line: OnLine, Bellow, Upper, LeftFromVertical or
    /// RightFromVertical.
    /// </summary>
    internal enum PointOnLineOption
    {
        OnLine,
        Bellow,
        Upper,
        LeftFromVertical,
        RightFromVertical
    }
}
