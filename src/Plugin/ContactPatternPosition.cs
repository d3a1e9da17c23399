namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Figure of ISO 6336-1 used for the mesh misalignment estimate.
    /// </summary>
    public enum ContactPatternPosition
    {
        FigureA,
        FigureB,
        FigureC,
        FigureD,
        FigureE,
        FigureF,
    }
}
