namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tool that cuts a cylindrical gear. The first four are the ones the tool list offers.
    /// </summary>
    public enum GearManufacturingType
    {
        MillingCutter,
        RoundedRack,
        GearCutter,
        AtStandard,
        Unknown,
        None,
        Reference,
    }
}
