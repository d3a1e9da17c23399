/*
 * Builds an icon-only selector over AnalysisType that offers a pinion item and a gear item with
 * resource labels, and starts with the pinion selected.
 */
using static TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
    class AnalysisGearSelection : EnumSelectControl<AnalysisType>
    {
        public AnalysisGearSelection()
        {
            SetupIconOnlyMode();
            AddIconItem(AnalysisType.Pinion, "Pinion", IDS_PinionLabel, false, 16);
            AddIconItem(AnalysisType.Gear, "Gear", IDS_GearLabel, false, 16);

            SelectedEnum = AnalysisType.Pinion;
        }
    }
}
