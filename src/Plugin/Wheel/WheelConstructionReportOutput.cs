using System.Windows.Forms;

using TFlex.Model;
using TFlex.Model.Localization;
using TFlex.Model.Machining;


using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Geometry.Bodies;
using TFlex.Model.Model3D.Visualization;
using TFlex.Model.Serialization;
using TFlex.Structure;

using TFlex.UIComponents;
using TFlex.UIComponents.Parameters;
using TFlex.UIComponents.Parameters.ControlItems;
using TFlex.UIComponents.Parameters.UserControlItems;
using TFlex.UIComponents.Parameters.Selection;

using TFlex.Gears.Plugin.Connector.Wheel;

using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Wheel.Profile;
using TFlex.Gears.Plugin.Wheel.UI;

using TFlex.Gears.Plugin.Machinery.UI;
using TFlex.Model.Structure;
using TFlex.Reports;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Result of a wheel build report. IsOk starts true, and DetailWithErrors holds the wheel part
    /// that had errors, if any.
    /// </summary>
    public class WheelConstructionReportOutput
    {
        public bool IsOk { get; set; } = true;

        public WheelPartDetail DetailWithErrors { get; set; }
    }
}
