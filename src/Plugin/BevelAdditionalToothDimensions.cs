namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether additional tooth elements are created.
    /// </summary>
    public enum BevelAdditionalToothDimensions
    {
        Create
    }
}
