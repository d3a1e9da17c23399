using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа модификации конструктивного элемента вала
    /// </summary>
    internal class ShaftModificationSelect : EnumSelectControl<ShaftModification>
    {
        /// <summary>
        /// Modification selector labelled with the modifications resource.
        /// </summary>
        public ShaftModificationSelect()
            : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_Modifications;
        }
    }
}
