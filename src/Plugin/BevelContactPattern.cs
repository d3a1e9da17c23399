namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the contact pattern is verified (ISO 10300, face load factor).
    /// </summary>
    public enum BevelContactPattern
    {
        EachGearSetInItsHousingUnderFullLoad,
        EachGearSetUnderLightTestLoad,
        SampleGearSetAndEstimatedForFullLoad
    }
}
