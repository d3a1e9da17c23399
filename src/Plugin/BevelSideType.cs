namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Flank of the tooth: the drive side or the coast side.
    /// </summary>
    public enum BevelSideType
    {
        DriveSide,
        CoastSide
    }
}
