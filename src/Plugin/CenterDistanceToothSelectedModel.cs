namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which tooth number is found from the centre distance; None when both are given.
    /// </summary>
    public enum CenterDistanceToothSelectedModel
    {
        None,
        Pinion,
        Gear,
        ByRatio,
    }
}
