/*
 * Builds the accuracy part of the worm gearing dialog: a standard selector and the GOST and DIN
 * subgroups, all in one group control with their changes reported to the dialog events. UpdateData
 * works in the direction given by handler.IsSaved. When saved, it copies the selected standard
 * into the input. Otherwise it loads the stored standard, enables only the standards that match
 * the worm type, and locks the selector unless tolerances are calculated as nominal. The GOST and
 * DIN subgroups are then updated in either direction.
 */
using TFlex.Dialogs;
using TFlex.Gears.Worm;
using static TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormAccuracyDialog
    {
        internal GroupControl Parent { get; } = new GroupControl();

        internal AccuracyStandardSelect AccuracyStandardSelect { get; }

        internal WormAccuracyGostDialog Gost { get; }

        internal WormAccuracyDinDialog Din { get; }

        public WormAccuracyDialog(DialogEvents dialogEvents)
        {
            AccuracyStandardSelect = Parent.Add(new AccuracyStandardSelect());

            dialogEvents.SubscribeToChanges(AccuracyStandardSelect);

            // The GOST and DIN subgroups are added after the selector, so they appear below it
            // inside Parent.
            Gost = new WormAccuracyGostDialog(dialogEvents);
            Parent.Add(Gost.Parent);

            Din = new WormAccuracyDinDialog(dialogEvents);
            Parent.Add(Din.Parent);
        }

        internal void UpdateData(WormDialogHandler handler)
        {
            var isNominal = handler.Input.GeometryInput.ToleranceCalcType == ToleranceCalcType.Nominal;
            var isGlobo = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

            if (handler.IsSaved)
            {
                handler.Input.AccuracyInput.AccuracyStandard = AccuracyStandardSelect.SelectedEnum;
            }
            else
            {
                AccuracyStandardSelect.Load(handler.Input.AccuracyInput.AccuracyStandard);
                // Cylindrical worms get Gost367571 and Din3974And3967 and lose Gost16502; globoid
                // worms get the reverse. Exactly one family is offered for each worm type.
                if (!isGlobo)
                {
                    AccuracyStandardSelect.SetEnumItemEnabled(AccuracyStandard.Gost367571, true);
                    AccuracyStandardSelect.SetEnumItemEnabled(AccuracyStandard.Din3974And3967, true);
                    AccuracyStandardSelect.SetEnumItemEnabled(AccuracyStandard.Gost16502, false);
                }
                else
                {
                    AccuracyStandardSelect.SetEnumItemEnabled(AccuracyStandard.Gost367571, false);
                    AccuracyStandardSelect.SetEnumItemEnabled(AccuracyStandard.Din3974And3967, false);
                    AccuracyStandardSelect.SetEnumItemEnabled(AccuracyStandard.Gost16502, true);
                }
                // With any tolerance calculation type other than Nominal, the selector stays
                // visible but cannot be changed.
                if (isNominal)
                {
                    AccuracyStandardSelect.IsEnabled = true;
                }
                else
                {
                    AccuracyStandardSelect.IsEnabled = false;
                }
            }

            // Both subgroups are updated on every call and in both directions, whichever standard
            // is selected.
            Gost.UpdateData(handler);
            Din.UpdateData(handler);
        }
    }
}
