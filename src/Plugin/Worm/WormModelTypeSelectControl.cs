/*
 * Icon-only selector with a left label for how the pair is specified, by ratio or by tooth
 * numbers. It starts on TeethNumber until the main geometry group's UpdateData loads the stored
 * mode.
 */
using TFlex.Dialogs;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Контрол для выбора типа
    /// </summary>
    internal class WormModelTypeSelectControl : EnumSelectControl<WormRatioInputType>
    {
        public WormModelTypeSelectControl()
        {
            Label         = Resources.IDS_ModelRadioBtnsLbl;
            LabelPosition = LabelPosition.Left;

            SetupIconOnlyMode();
            AddIconItem(WormRatioInputType.Ratio, "ModelRatio", Resources.IDS_GearRatioItem, false);
            AddIconItem(WormRatioInputType.TeethNumber, "ModelTeethNumber", Resources.IDS_TeethNumberItem, false);

            SelectedEnum = WormRatioInputType.TeethNumber;
        }
    }
}
