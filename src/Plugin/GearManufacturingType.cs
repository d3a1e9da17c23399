namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tool that cuts a cylindrical gear: a hob (milling cutter), a rack with rounded tips, a gear
    /// shaper cutter, or the profile given by the standard without a tool.
    /// </summary>
    public enum GearManufacturingType
    {
        MillingCutter,
        RoundedRack,
        GearCutter,
        AtStandard,
    }
}
