/*
 * Icon-only selector over the edge element types; the constructor gives every item the icon that
 * EdgeElementInputBase.GetIconByType returns for its enum value.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа для граней вала
    /// </summary>
    internal class EdgeTypeSelect : EnumSelectControl<EdgeElements>
    {
        public EdgeTypeSelect() : base(ShaftNames.GetDescription)
        {
            SetupIconOnlyMode();

            foreach (var item in Items)
            {
                EdgeElements type = GetEnumByItem(item);
                item.Icon = EdgeElementInputBase.GetIconByType(type);
            }
        }
    }
}
