namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which parts of the tooth profile are built: the fillet and the tip with the flank.
    /// </summary>
    public enum ContourVariant
    {
        ToothFilletAndTop,
    }
}
