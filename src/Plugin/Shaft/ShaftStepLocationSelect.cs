/*
 * Selector over StepLocation with the column type label; unless setIcons is false, item 0 gets the
 * outer-edges icon and item 1 the inner-edges icon.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftCommandIcons;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Gets or sets value for StepLocation
    /// </summary>
    internal class ShaftStepLocationSelect : EnumSelectControl<StepLocation>
    {
        public ShaftStepLocationSelect(bool setIcons = true) : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Main_ColumnType;
            if (setIcons)
            {
                Items[0].Icon = ShaftOuterEdgesIcon;
                Items[1].Icon = ShaftInnerEdgesIcon;
            }
        }
    }
}
