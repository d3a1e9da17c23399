namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Depthwise tooth taper by ISO 23509.
    /// </summary>
    public enum BevelDepthwiseTaper
    {
        Standard,
        UniformDepth,
        ConstantSlotWidth,
        ModifiedSlotWidth
    }
}
