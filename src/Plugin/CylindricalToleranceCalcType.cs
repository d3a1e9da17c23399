namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tolerance limit the cylindrical geometry is computed at.
    /// </summary>
    public enum CylindricalToleranceCalcType
    {
        Upper,
        Middle,
        Lower,
    }
}
