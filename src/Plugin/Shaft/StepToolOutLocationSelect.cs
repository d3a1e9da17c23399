using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Позиция выреза
    /// </summary>
    internal class StepToolOutLocationSelect : EnumSelectControl<StepToolOutLocation>
    {
        /// <summary>
        /// Tool-out location selector; a colon is added to its label automatically.
        /// </summary>
        public StepToolOutLocationSelect() : base(GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_StepToolOutLocationLabel;
            AutoAddLabelColon = true;
        }
    }
}
