/*
 * Icon-only selector of shaft step types. UpdateIcons gives each item the icon that
 * ShaftStepInputBase.GetIconByType returns for its type and the given location, and the
 * constructor starts with External.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Gets or sets value for choose step type
    /// </summary>
    internal class ShaftStepTypeSelect : EnumSelectControl<ShaftStepTypes>
    {
        public ShaftStepTypeSelect() : base(ShaftNames.GetDescription)
        {
            SetupIconOnlyMode();
            UpdateIcons(StepLocation.External);
        }

        internal void UpdateIcons(StepLocation location)
        {
            foreach (SelectControlItem item in Items)
            {
                ShaftStepTypes type = GetEnumByItem(item);
                item.Icon = ShaftStepInputBase.GetIconByType(type, location);
            }
        }
    }
}
