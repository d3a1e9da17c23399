namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Position of the contact pattern relative to the mid bearing span.
    /// </summary>
    public enum ContactPatternPositionVariants
    {
        InTowardsMidBearingSpan,
        InAwayFromMidBearingSpan,
    }
}
