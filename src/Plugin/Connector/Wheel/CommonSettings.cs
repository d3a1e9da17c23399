/*
 * Holds global, writable wheel-building flags: hub inner and outer steps start enabled, while rim
 * steps, binding LCS display, welding, specification part names and preview calculation start
 * disabled.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public static class CommonSettings
    {
        public static bool WheelHasHubInnerSteps = true;
        public static bool WheelHasHubOuterSteps = true;
        public static bool WheelHasRimInnerSteps = false;
        public static bool WheelHasRimOuterSteps = false;
        public static bool ShowPermanentBindingLCS = false;
        public static bool AllowWelding = false;
        public static bool SetPartNamesForSpecification = false;
        public static bool UsePreviewCalculation = false;
    }
}
