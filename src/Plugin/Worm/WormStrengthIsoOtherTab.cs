/*
 * Builds the "other" section of the ISO/DIN worm strength dialog in one labelled group. It holds
 * an accuracy-grade select, a bearing-type select, three bearing spacings, a rim thickness and an
 * ambient temperature, each subscribed to DialogEvents. UpdateData syncs them with the Other part
 * of the strength input. For the two selects it copies control values into the model when IsSaved
 * is true and loads model values into the controls otherwise, and it passes the same flag to each
 * numeric input.
 */
using TFlex.Dialogs;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoOtherTab
    {
        /// <summary>
        /// The constructor replaces this initial instance with a group carrying the other-tab title
        /// before any control is added.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();
        internal WormAccordingAccuracyGradeDINByIso14521Select AccuracyGradeDIN { get; }
        internal WormBearingTypeByIso14521Select BearingType { get; }
        /// <summary>
        /// These three length inputs and the rim thickness use LockMode Auto with the
        /// AllExceptCurrent lock behaviour; the ambient temperature input has neither setting.
        /// </summary>
        public NumericInputControl BearingSpacing_l1 { get; }
        public NumericInputControl BearingSpacing_l11 { get; }
        public NumericInputControl BearingSpacing_l12 { get; }
        public NumericInputControl RimThickness_sk { get; }
        public NumericInputControl AmbientTemperature_Theta0 { get; }

        public WormStrengthIsoOtherTab(DialogEvents dialogEvents)
        {
            #region Управляющие элементы
            Parent = new GroupControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_Title,
            };
            // Controls are added to Parent in this order: the two selects, then the four lengths,
            // then the temperature.
            AccuracyGradeDIN = Parent.Add(new WormAccordingAccuracyGradeDINByIso14521Select());
            dialogEvents.SubscribeToChanges(AccuracyGradeDIN);

            BearingType = Parent.Add(new WormBearingTypeByIso14521Select());
            dialogEvents.SubscribeToChanges(BearingType);

            BearingSpacing_l1 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1,
                AllowVariable = true,
                Unit = StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.Auto,
                LockBehavior = ControlLockBehavior.AllExceptCurrent,
            });
            // The false argument is passed for every numeric input, while the two selects use the
            // single-argument call.
            dialogEvents.SubscribeToChanges(BearingSpacing_l1, false);

            BearingSpacing_l11 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11,
                AllowVariable = true,
                Unit = StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.Auto,
                LockBehavior = ControlLockBehavior.AllExceptCurrent,
            });
            dialogEvents.SubscribeToChanges(BearingSpacing_l11, false);

            BearingSpacing_l12 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12,
                AllowVariable = true,
                Unit = StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.Auto,
                LockBehavior = ControlLockBehavior.AllExceptCurrent,
            });
            dialogEvents.SubscribeToChanges(BearingSpacing_l12, false);

            RimThickness_sk = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_RimThickness,
                AllowVariable = true,
                Unit = StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.Auto,
                LockBehavior = ControlLockBehavior.AllExceptCurrent,
            });
            dialogEvents.SubscribeToChanges(RimThickness_sk, false);

            AmbientTemperature_Theta0 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_AmbientTemperature,
                AllowVariable = true,
                Unit = StandardUnits.Temperature.CelsiusDegree,
            });
            dialogEvents.SubscribeToChanges(AmbientTemperature_Theta0, false);

            #endregion
        }

        /// <summary>
        /// Unlike the lubricant tab, this update applies no enabling or visibility rules; it only
        /// moves values between the controls and the model.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var strInput = dialogHandler.Input.StrengthInput.IsoAndDin.Other;
            // The accuracy grade and the bearing type go through separate IsSaved branches with
            // the same logic: on save SelectedEnum is written to the model, and on load the model
            // value is passed to Load.
            if (dialogHandler.IsSaved)
            {
                strInput.AccordingAccuracyGradeDIN = AccuracyGradeDIN.SelectedEnum;
            }
            else
            {
                AccuracyGradeDIN.Load(strInput.AccordingAccuracyGradeDIN);
            }

            if (dialogHandler.IsSaved)
            {
                strInput.BearingType = BearingType.SelectedEnum;
            }
            else
            {
                BearingType.Load(strInput.BearingType);
            }


            // These spacings are read from IsoAndDin.Other, a different path from the GloboidAGMA
            // properties used by the AGMA dialog's spacing inputs.
            BearingSpacing_l1.UpdateData(strInput.BearingSpacing_l1, dialogHandler.IsSaved);
            BearingSpacing_l11.UpdateData(strInput.BearingSpacing_l11, dialogHandler.IsSaved);
            BearingSpacing_l12.UpdateData(strInput.BearingSpacing_l12, dialogHandler.IsSaved);
            RimThickness_sk.UpdateData(strInput.RimThickness_sk, dialogHandler.IsSaved);
            AmbientTemperature_Theta0.UpdateData(strInput.AmbientTemperature_Theta0, dialogHandler.IsSaved);
        }
    }
}
