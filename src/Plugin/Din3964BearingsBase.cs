namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Reference axis of the bearing layout in the DIN accuracy analysis.
    /// </summary>
    public enum Din3964BearingsBase
    {
        ParallelAxes,
        PinionsAxis,
        GearsAxis,
    }
}
