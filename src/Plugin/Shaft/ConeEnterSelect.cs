
namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор стороны конуса для которой ставится размер
    /// </summary>
    internal class ConeEnterSelect : EnumSelectControl<ConeEnter>
    {
        /// <summary>
        /// Lists every ConeEnter value, with text taken from GetDescription.
        /// </summary>
        public ConeEnterSelect() : base(ShaftNames.GetDescription)
        {
        }
    }
}
