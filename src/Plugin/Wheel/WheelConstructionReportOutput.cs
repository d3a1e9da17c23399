/*
 * Carries a construction outcome: IsOk starts true, and DetailWithErrors holds the wheel part
 * detail that had errors.
 */
using System.Windows.Forms;





using TFlex.Gears.Plugin.Connector.Wheel;

using TFlex.Gears.Plugin.Wheel;

using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Wheel
{
    public class WheelConstructionReportOutput
    {
        public bool IsOk { get; set; } = true;

        public WheelPartDetail DetailWithErrors { get; set; }
    }
}
