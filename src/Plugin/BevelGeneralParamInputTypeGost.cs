namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether the general GOST parameters are entered or taken from the standard's tables.
    /// </summary>
    public enum BevelGeneralParamInputTypeGost
    {
        Input,
        ByTable
    }
}
