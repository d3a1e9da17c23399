namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Which gear of a pair the rim carries, as the entity number of the gear's facet parameters:
    /// 0 for the pinion (or worm) and 1 for the gear (or wheel), like the gear entity enums.
    /// </summary>
    public enum GearFacetParameters
    {
        Pinion = 0,
        Gear = 1
    }
}
