namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which backlash the user enters: mean or outer, normal or transverse.
    /// </summary>
    public enum BevelTypeBacklashInput
    {
        MeanNormalBacklash,
        MeanTransverseBacklash,
        OuterNormalBacklash,
        OuterTransverseBacklash
    }
}
