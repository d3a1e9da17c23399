namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Axial tooth form (form of the generatrix) by GOST 19326: I, II or III.
    /// </summary>
    public enum BevelDepthwiseTaperGost
    {
        FormI,
        FormII,
        FormIII
    }
}
