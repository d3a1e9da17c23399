namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Helix tolerances of DIN 3962 part 2, in the order of the columns of its table.
    /// </summary>
    internal enum Din3962Teil2Parameters
    {
        ParameterFBeta,
        Parameter_fHBeta,
        Parameter_fBetaf,
    }
}
