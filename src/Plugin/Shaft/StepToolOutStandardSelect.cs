
namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор выреда для ступени
    /// </summary>
    internal class StepToolOutStandardSelect : EnumSelectControl<EdgeToolOutStandard>
    {
        public StepToolOutStandardSelect() : base(ShaftNames.GetDescription)
        {
            // Unlike the sibling selectors, this constructor sets no Label; only AutoAddLabelColon
            // is turned on.
            AutoAddLabelColon = true;
        }
    }
}
