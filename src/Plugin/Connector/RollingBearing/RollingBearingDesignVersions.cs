namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Design versions of cylindrical roller bearings; each value is the design digit of the
    /// designation that GetGOSTDesignVersion reads, so the rings compare it with DesignVersion.
    /// </summary>
    internal enum RollingBearingDesignVersions
    {
        Cylindr1 = 1,
        Cylindr2 = 2,
        Cylindr4 = 4,
        Cylindr5 = 5
    }
}
