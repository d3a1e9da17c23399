namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether the tooth contact is localised (crowned) or not.
    /// </summary>
    public enum BevelContactSurfaceType
    {
        Localisation,
        NonLocalistion
    }
}
