namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Kind of initial data for the tooth profile parameters (ISO 23509 data type I or II).
    /// </summary>
    public enum BevelInitionalDataForToothProfileParametersType
    {
        DataTypeI,
        DataTypeII
    }
}
