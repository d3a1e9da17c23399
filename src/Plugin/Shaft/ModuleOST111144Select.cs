using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа выреда ОСТ1 11144
    /// </summary>
    internal class ModuleOST111144Select : EnumSelectControl<ModuleOST111144>
    {
        /// <summary>
        /// Selector over ModuleOST111144, sharing its construction type label with the DIN
        /// selector.
        /// </summary>
        public ModuleOST111144Select() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_StepToolOutConstructionType;
            AutoAddLabelColon = true;
        }
    }
}
