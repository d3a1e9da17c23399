namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether additional cone elements of the tooth are created.
    /// </summary>
    public enum BevelAdditionalConeDimensions
    {
        Create
    }
}
