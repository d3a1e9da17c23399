/*
 * DIN 3974/3967 accuracy panel for worm gearing, built on the shared DIN accuracy base with the
 * pinion grade relabelled for the worm. UpdateData either copies the worm and wheel grades, the
 * same-as-worm lock and the two DIN 3967 settings into the DIN accuracy input, or loads them into
 * the controls. Loading also sets the panel's visibility and allows editing only in nominal
 * tolerance mode.
 */
using static TFlex.Gears.Plugin.Bevel.GearingDialog;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormAccuracyDinDialog : BaseAccuracyDinParams
    {
        public WormAccuracyDinDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            PinionAccuracyGradeSelect.Label = Resources.IDS_WormGearing_Accuracy_Din_GradeWorm;

            // The start-analysis button from the base class is registered with the dialog events
            // here as well.
            dialogEvents.SubscribeToChanges(StartAnalysisButton);
        }

        internal void UpdateData(WormDialogHandler handler)
        {
            var accuracyInput = handler.Input.AccuracyInput.Din;

            bool isNominalToleranceMode = handler.Input.GeometryInput.ToleranceCalcType == ToleranceCalcType.Nominal;
            bool isGlobid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

            if (handler.IsSaved)
            {
                // A checked lock on the wheel grade is stored as the wheel using the worm's grade.
                accuracyInput.AccuracyGradeSameAsWorm = WheelAccuracyGradeSelect.LockState == global::TFlex.Dialogs.CheckState.Checked;
                // Empty selections fall back to grade 7 for the wheel and the worm, and to 21 for
                // Din3967Toleranzereiche.
                accuracyInput.AccuracyGradeWheel = WheelAccuracyGradeSelect.Current ?? 7;
                accuracyInput.AccuracyGradeWorm = PinionAccuracyGradeSelect.Current ?? 7;
                accuracyInput.Din3967Abmassreiche = Din3967AbmassreicheSelect.SelectedEnum;
                accuracyInput.Din3967Toleranzereiche = Din3967ToleranzereicheSelect.Current ?? 21;
            }
            else
            {
                // The panel shows only for the DIN 3974/3967 standard on a cylindrical worm;
                // visibility is set only while loading, not while saving.
                Parent.IsVisible = handler.Input.AccuracyInput.AccuracyStandard == AccuracyStandard.Din3974And3967 && !isGlobid;

                // Values are set with events suppressed so that loading does not trigger change
                // handling.
                using (PinionAccuracyGradeSelect.SuppressEvents())
                {
                    PinionAccuracyGradeSelect.Current = accuracyInput.AccuracyGradeWorm;
                }

                using (WheelAccuracyGradeSelect.SuppressEvents())
                {
                    WheelAccuracyGradeSelect.Current = accuracyInput.AccuracyGradeWheel;
                    WheelAccuracyGradeSelect.LockState = accuracyInput.AccuracyGradeSameAsWorm ? global::TFlex.Dialogs.CheckState.Checked : global::TFlex.Dialogs.CheckState.Unchecked;
                    // The hint is shown only while the wheel grade is tied to the worm grade.
                    WheelAccuracyGradeSelect.HintText = accuracyInput.AccuracyGradeSameAsWorm ? Resources.IDS_WormGearing_Accuracy_Din_SameAsWorm : "";
                }

                Din3967AbmassreicheSelect.Load(accuracyInput.Din3967Abmassreiche);

                using (Din3967ToleranzereicheSelect.SuppressEvents())
                {
                    Din3967ToleranzereicheSelect.Current = accuracyInput.Din3967Toleranzereiche;
                }

                // Outside nominal tolerance mode every DIN input and the start-analysis button are
                // disabled, so the loaded values stay read-only.
                if (isNominalToleranceMode)
                {
                    WheelAccuracyGradeSelect.IsEnabled = true;
                    PinionAccuracyGradeSelect.IsEnabled = true;
                    Din3967AbmassreicheSelect.IsEnabled = true;
                    Din3967ToleranzereicheSelect.IsEnabled = true;
                    StartAnalysisButton.IsEnabled = true;
                }
                else
                {
                    WheelAccuracyGradeSelect.IsEnabled = false;
                    PinionAccuracyGradeSelect.IsEnabled = false;
                    Din3967AbmassreicheSelect.IsEnabled = false;
                    Din3967ToleranzereicheSelect.IsEnabled = false;
                    StartAnalysisButton.IsEnabled = false;
                }
            }
        }
    }
}
