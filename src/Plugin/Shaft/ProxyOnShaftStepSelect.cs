
namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Gets or sets value for choose modification
    /// </summary>
    internal class ProxyOnShaftStepSelect : EnumSelectControl<ShaftStepModification>
    {
        /// <summary>
        /// Step modification selector, listing every ShaftStepModification value.
        /// </summary>
        public ProxyOnShaftStepSelect() : base(ShaftNames.GetDescription)
        {
        }
    }
}
