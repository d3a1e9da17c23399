namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Application areas with typical single-flank composite values by ISO 17485.
    /// </summary>
    public enum BevelAccuracyIsoSingleFlankTypicalValues
    {
        PassengerCar,
        Truck,
        Industrial,
        Aircraft
    }
}
