namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the tooth thickness limits of the ISO accuracy analysis are entered: as thicknesses, or through the mean or outer normal backlash.
    /// </summary>
    public enum BevelIsoAccuracyThicknessInputType
    {
        ByThickness,
        ByMeanNormalBacklash,
        ByOuterNormalBacklash
    }
}
