namespace TFlex.Gears.Plugin.Spline
{
    public enum MaterialProp
    {
        /// <summary>
        /// Sprode (0) means brittle and Ductile (1) means plastic, which is the reverse of the
        /// order in MaterialPlasticityType.
        /// </summary>
        Sprode, // 0 - Material_properties_1  // хрупкие
        Ductile // 1 - Material_properties_2  // пластичные
    }
}
