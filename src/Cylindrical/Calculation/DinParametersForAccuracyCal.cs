/*
 * Wraps one DoublePair, allocated at construction so it starts non-null.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    // Типы точности
    internal class DinParametersForAccuracyCal
    {
        public DoublePair DimensionLg { get; set; } = new DoublePair();
    }
}
