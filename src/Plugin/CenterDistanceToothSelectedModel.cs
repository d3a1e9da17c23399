namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which tooth number the user gives when the centre distance is given: the pinion's, the
    /// gear's, or neither (both follow from the centre distance and the gear ratio).
    /// </summary>
    public enum CenterDistanceToothSelectedModel
    {
        None,
        Pinion,
        Gear,
    }
}
