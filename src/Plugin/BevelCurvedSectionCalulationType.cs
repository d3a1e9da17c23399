namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the thickness of a curved section is matched with its chord.
    /// </summary>
    public enum BevelCurvedSectionCalulationType
    {
        CurvedAndChordCorrection
    }
}
