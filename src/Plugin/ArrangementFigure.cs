namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Shaft arrangement figure of ISO 6336-1 for the mesh misalignment.
    /// </summary>
    public enum ArrangementFigure
    {
        TypeA,
        TypeB,
        TypeC,
        TypeD,
        TypeE,
    }
}
