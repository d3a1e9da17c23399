/*
 * Builds the strength-standard group: a standard selector above the ISO/DIN and globoid AGMA
 * sub-dialogs. UpdateData saves or loads the chosen standard, then enables the standards and shows
 * the sub-dialog that fit the worm type, and finally passes the update down to both sub-dialogs.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class StrengthStandardParams
    {
        internal GroupControl Parent { get; } = new GroupControl();
        internal StrengthStandardSelect StrengthStandardSelect { get; }
        internal WormStrengthIsoDialog Iso { get; }
        internal GloboidWormStrengthAGMADialog GloboidAGMA { get; }


        public StrengthStandardParams(DialogEvents dialogEvents)
        {
            Parent = new GroupControl() { Label = Resources.IDS_WormGearing_Strength_StandardStrength_Title };

            // Выбор стандарта расчета прочности
            StrengthStandardSelect = Parent.Add(new StrengthStandardSelect());
            dialogEvents.SubscribeToChanges(StrengthStandardSelect);

            Iso = new WormStrengthIsoDialog(dialogEvents);
            GloboidAGMA = new GloboidWormStrengthAGMADialog(dialogEvents);
            Parent.Add(Iso.Parent);
            Parent.Add(GloboidAGMA.Parent);
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            if (dialogHandler.IsSaved)
            {
                // The standard is written before the sub-dialogs update, so nested tabs that read
                // StrengthInput.Standard, such as the wheel material tab, see the new choice.
                dialogHandler.Input.StrengthInput.Standard = StrengthStandardSelect.SelectedEnum;
            }
            else
            {
                StrengthStandardSelect.Load(dialogHandler.Input.StrengthInput.Standard);
            }

            bool isGlobid = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

            // Cylindrical worms allow ISO/TS 14521 and DIN 3996 only; globoid worms allow AGMA
            // 6135-A02 only.
            if (!isGlobid)
            {
                StrengthStandardSelect.SetEnumItemEnabled(WormStrengthStandard.IsoTs14521, true);
                StrengthStandardSelect.SetEnumItemEnabled(WormStrengthStandard.Din3996, true);
                StrengthStandardSelect.SetEnumItemEnabled(WormStrengthStandard.AGMA6135A02, false);
            }
            else
            {
                StrengthStandardSelect.SetEnumItemEnabled(WormStrengthStandard.IsoTs14521, false);
                StrengthStandardSelect.SetEnumItemEnabled(WormStrengthStandard.Din3996, false);
                StrengthStandardSelect.SetEnumItemEnabled(WormStrengthStandard.AGMA6135A02, true);
            }

            Iso.Parent.IsVisible = !isGlobid;
            GloboidAGMA.Parent.IsVisible = isGlobid;

            // Both sub-dialogs are updated even when hidden, so their stored values are still
            // saved or loaded.
            Iso.UpdateData(dialogHandler);
            GloboidAGMA.UpdateData(dialogHandler);
        }
    }
}
