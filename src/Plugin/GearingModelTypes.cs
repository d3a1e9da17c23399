namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which models of a gearing are built or changed.
    /// </summary>
    public enum GearingModelTypes
    {
        _3D,
        _3DAnd2D,
        Model2D,
        EnvolventeOnly,
        WithContour,
        Both,
    }
}
