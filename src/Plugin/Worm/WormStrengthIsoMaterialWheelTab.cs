/*
 * Wheel material sub-tab with one material-type select for each strength standard, ISO/TS 14521
 * and DIN 3996. UpdateData disables aluminium bronze when the lubricant additive is polyglycol and
 * shows the select matching the current standard. It then saves or loads both selects, whichever
 * one is visible.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoMaterialWheelTab
    {
        internal GroupControl Parent { get; } = new GroupControl();
        internal MaterialTypeByIso14521Select MaterialTypeIso { get; }
        internal MaterialTypeByDIN3996Select MaterialTypeDin { get; }

        public WormStrengthIsoMaterialWheelTab(DialogEvents dialogEvents)
        {
            Parent = new GroupControl() { Label = Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Title };

            // Тип материала колеса
            MaterialTypeIso = Parent.Add(new MaterialTypeByIso14521Select());
            dialogEvents.SubscribeToChanges(MaterialTypeIso);

            // Тип материала колеса
            MaterialTypeDin = Parent.Add(new MaterialTypeByDIN3996Select());
            dialogEvents.SubscribeToChanges(MaterialTypeDin);
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            // В случае выбора Polyglycol исключим выбор AluminiumBronze
            if (dialogHandler.Input.StrengthInput.IsoAndDin.Lubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            {
                MaterialTypeIso.SetEnumItemEnabled(WormWheelMaterialTypeByIso14521.AluminiumBronze, false);
                MaterialTypeDin.SetEnumItemEnabled(WormWheelMaterialTypeByDIN3996.AluminiumBronze, false);
            }
            else
            {
                // Any other additive enables aluminium bronze again, undoing an earlier disable.
                MaterialTypeIso.SetEnumItemEnabled(WormWheelMaterialTypeByIso14521.AluminiumBronze, true);
                MaterialTypeDin.SetEnumItemEnabled(WormWheelMaterialTypeByDIN3996.AluminiumBronze, true);
            }

            // Only these two standards change visibility; for any other standard, such as AGMA,
            // both selects keep their previous visibility.
            if (dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.IsoTs14521)
            {
                MaterialTypeIso.IsVisible = true;
                MaterialTypeDin.IsVisible = false;
            }
            if (dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.Din3996)
            {
                MaterialTypeIso.IsVisible = false;
                MaterialTypeDin.IsVisible = true;
            }

            // Both material types are saved or loaded whichever select is shown, so switching the
            // standard keeps the other value.
            if (dialogHandler.IsSaved)
            {
                // The ISO select's value goes to WormWheelMaterialType and the DIN select's value
                // to WormWheelMaterialTypeDin.
                dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialType = MaterialTypeIso.SelectedEnum;
            }
            else
            {
                MaterialTypeIso.Load(dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialType);
            }

            if (dialogHandler.IsSaved)
            {
                dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialTypeDin = MaterialTypeDin.SelectedEnum;
            }
            else
            {
                MaterialTypeDin.Load(dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialTypeDin);
            }
        }
    }
}
