using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа с которым будет работать поле ввода
    /// </summary>
    internal class ThreadPitchSelect : EnumSelectControl<ThreadPitch>
    {
        /// <summary>
        /// Selector over ThreadPitch for the pitch value input.
        /// </summary>
        public ThreadPitchSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_ThreadPitchValueLabel;

            AutoAddLabelColon = true;
        }
    }
}
