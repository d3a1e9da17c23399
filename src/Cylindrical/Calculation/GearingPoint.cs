namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// End of the active line of action: where the teeth come into mesh and where they leave it.
    /// </summary>
    public enum GearingPoint
    {
        Entrance,
        Exit,
    }
}
