namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Corners of the section of a hub or rim, numbered like HubPart: "up" is the outer side,
    /// "down" the inner side.
    /// </summary>
    internal enum WheelFacetsCorners
    {
        RightUp = HubPart.RIGHT_OUTER_CORNER,
        RightDown = HubPart.RIGHT_INNER_CORNER,
        LeftDown = HubPart.LEFT_INNER_CORNER,
        LeftUp = HubPart.LEFT_OUTER_CORNER
    }
}
