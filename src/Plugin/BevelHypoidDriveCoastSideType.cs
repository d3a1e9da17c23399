namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which hypoid flank is the drive side.
    /// </summary>
    public enum BevelHypoidDriveCoastSideType
    {
        DoNotChange,
        DriveSideIsLeft,
        DriveSideIsRight
    }
}
