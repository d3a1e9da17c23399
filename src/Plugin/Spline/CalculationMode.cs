/*
 * Spline calculation modes Check, LengthCalc and DiamCalc, with ordinals 0 to 2.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum CalculationMode
    {
        Check,
        LengthCalc,
        DiamCalc
    }
}
