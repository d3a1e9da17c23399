namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Body of a bevel or worm gearing that is placed in the assembly; the order of the
    /// rotations of its placement depends on it.
    /// </summary>
    public enum GearingObject
    {
        BevelGearingPinion,
        BevelGearingWheel,
        WormGearingWorm,
        WormGearingWheel,
    }
}
