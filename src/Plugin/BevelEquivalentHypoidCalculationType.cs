namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the equivalent (virtual) gear of a hypoid pair is computed.
    /// </summary>
    public enum BevelEquivalentHypoidCalculationType
    {
        DifferentLinearAngle,
        CommonLinearAngle,
        CommonLinearAngleByWheel
    }
}
