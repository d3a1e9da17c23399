/*
 * Separator variant whose output calculation does nothing, leaving Parameters untouched.
 */
namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class ComplexSeparator : Separator
    {
        public override void CalculateOutParamenters()
        {
        }
    }
}
