
namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор стороны угла шлица для которой ставится размер
    /// </summary>
    internal class MultAngleEnterSelect : EnumSelectControl<MultAngle>
    {
        /// <summary>
        /// Lists every MultAngle value, with text taken from GetDescription.
        /// </summary>
        public MultAngleEnterSelect() : base(ShaftNames.GetDescription)
        {
        }
    }
}
