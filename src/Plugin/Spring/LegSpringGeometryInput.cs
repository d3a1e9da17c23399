namespace TFlex.Gears.Plugin.Spring
{
    /// <summary>
    /// Holds no fields of its own; it adds nothing to the base input.
    /// </summary>
    internal class LegSpringGeometryInput : SpringInputBase
    {
    }
}
