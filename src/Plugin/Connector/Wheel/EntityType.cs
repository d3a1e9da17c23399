namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Sides of a hub section that carry steps, numbered like HubPart.
    /// </summary>
    internal enum EntityType
    {
        Hub_Outer_Step = HubPart.OUTER_SIDE,
        Hub_Inner_Step = HubPart.INNER_SIDE
    }
}
