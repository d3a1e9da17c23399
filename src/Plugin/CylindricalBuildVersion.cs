namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Version of the cylindrical prototypes a gearing was built with. Zero is the old one (CylindricalCheck asks to convert it).
    /// </summary>
    public enum CylindricalBuildVersion
    {
        CleanObjects = 0,
        Version1 = 1,
    }
}
