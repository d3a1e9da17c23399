namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Position of a contact line in the zone of action.
    /// </summary>
    public enum BevelContactLineInTheZoneOfActionType
    {
        Tip,
        Middle,
        Root
    }
}
