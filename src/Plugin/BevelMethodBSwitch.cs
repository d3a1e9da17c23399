namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Variant of method B of ISO 10300 for the strength analysis of bevel gears.
    /// </summary>
    public enum BevelMethodBSwitch
    {
        MethodB1,
        MethodB2
    }
}
