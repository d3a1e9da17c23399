namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which member takes the offset found from the centre distance.
    /// </summary>
    public enum CenterDistanceOffsetModel
    {
        Pinion,
        Gear,
    }
}
