namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the tooth contours are brought to one arc.
    /// </summary>
    public enum BevelToothToSpaceConversionType
    {
        BySpaceThickness
    }
}
