namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Error codes that the generators of wheels, shafts, bearings and springs log; the logger
    /// stores them as integers and WheelEnumNames gives their text.
    /// </summary>
    public enum GeneratorErrorCode
    {
        None = 0,
        General = 1,
        Calculation = 2
    }
}
