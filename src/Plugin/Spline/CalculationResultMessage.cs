/*
 * Internal calculation outcome: Passed (0) or NotPassed (1).
 */
namespace TFlex.Gears.Plugin.Spline
{
    internal enum CalculationResultMessage
    {
       Passed,
       NotPassed
    }
}
