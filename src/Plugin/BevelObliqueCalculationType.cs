namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the oblique tooth is reduced to the virtual gear.
    /// </summary>
    public enum BevelObliqueCalculationType
    {
        EquivalentToothAngleConstant
    }
}
