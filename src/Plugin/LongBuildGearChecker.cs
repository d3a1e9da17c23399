/*
 * Returns true at once when the operation is not long-running; otherwise it returns the result of
 * AlertUtils.ShowQuestion with the long-build message.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class LongBuildGearChecker
    {
        internal static bool Check(ILongRunningOperation operation)
        {
            if (!operation.IsLongRunning())
                return true;

            return AlertUtils.ShowQuestion(Resources.IDS_GearLongBuildMessage);
        }
    }
}
