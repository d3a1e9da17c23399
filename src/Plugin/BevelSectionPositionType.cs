namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Plane of the tooth sections: normal or transverse.
    /// </summary>
    public enum BevelSectionPositionType
    {
        Normal,
        Transverse
    }
}
