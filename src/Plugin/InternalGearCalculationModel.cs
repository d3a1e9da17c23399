namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Model of the calculation of an internal gearing. DialogData stores it in documents, so the
    /// default (zero) value has to be a member.
    /// </summary>
    public enum InternalGearCalculationModel
    {
        Default = 0,
    }
}
