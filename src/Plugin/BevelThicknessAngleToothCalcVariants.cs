namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Where the tooth and space thickness angles of the virtual gear are computed.
    /// </summary>
    public enum BevelThicknessAngleToothCalcVariants
    {
        InEachSection
    }
}
