namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tool that cuts a cylindrical gear: a hob (milling cutter), a rack with rounded tips, a gear
    /// shaper cutter, or the profile given by the standard without a tool. Reference is named by
    /// the tool-control switches, which leave the shown controls as they are for it.
    /// </summary>
    public enum GearManufacturingType
    {
        MillingCutter,
        RoundedRack,
        GearCutter,
        AtStandard,
        Reference,
    }
}
