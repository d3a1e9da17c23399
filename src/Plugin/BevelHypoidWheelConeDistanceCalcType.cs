namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the hypoid wheel cone distances and spiral angles are computed.
    /// </summary>
    public enum BevelHypoidWheelConeDistanceCalcType
    {
        ByISO23509
    }
}
