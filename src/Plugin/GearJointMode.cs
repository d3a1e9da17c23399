namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether the pair is tied by a gear joint.
    /// </summary>
    public enum GearJointMode
    {
        None,
        HasJoint,
    }
}
