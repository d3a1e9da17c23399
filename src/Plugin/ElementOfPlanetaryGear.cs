namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Member of a single-row planetary mechanism.
    /// </summary>
    public enum ElementOfPlanetaryGear
    {
        SunPinion,
        SatellitGear,
        CrownInternalGear,
    }
}
