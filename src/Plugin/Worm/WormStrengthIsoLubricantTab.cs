/*
 * Builds the lubricant section of the ISO/DIN worm strength dialog and keeps it in step with the
 * Lubrication part of the strength input. The constructor adds two enum selects, three toggles and
 * six numeric inputs to one labelled group and subscribes each to DialogEvents. UpdateData runs in
 * a fixed order. It first enables or disables the polyglycol additive from the wheel material and
 * standard. It then moves the lubrication and additive choices in the direction given by IsSaved.
 * Next it switches between the bath-related toggles and the spray-related inputs from the
 * resulting lubrication type, and finally it syncs the toggles and numeric values.
 */
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoLubricantTab
    {
        /// <summary>
        /// The constructor replaces this initial instance with a group carrying the lubricant tab
        /// title before any control is added.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();
        internal WormLubricationTypeByIso14521Select LubricationType { get; }
        internal WormLubricationAdditiveTypeByIso14521Select LubricationAdditiveType { get; }
        public NumericInputControl KinematicViscosity_nu40 { get; }
        public NumericInputControl KinematicViscosity_nu100 { get; }
        public NumericInputControl LubricantDensity_rooil { get; }
        /// <summary>
        /// Shown only when the lubrication type is not spray lubrication, like the two toggles
        /// after it.
        /// </summary>
        public ToggleControl WellRibbedHousingMadeOutOfCastIron { get; }
        public ToggleControl HousingWithFan { get; }
        public ToggleControl ImmersedWheel { get; }
        /// <summary>
        /// Shown only for spray lubrication, together with the outlet temperature and the spray
        /// quantity.
        /// </summary>
        public NumericInputControl OilEntranceTemperature_Thetain { get; }
        public NumericInputControl OilEntranceTemperature_Thetaout { get; }
        public NumericInputControl SprayQuantity_Qoil { get; }

        public WormStrengthIsoLubricantTab(DialogEvents dialogEvents)
        {
            #region Управляющие элементы
            Parent = new GroupControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_Title,
            };
            LubricationType = Parent.Add(new WormLubricationTypeByIso14521Select());
            dialogEvents.SubscribeToChanges(LubricationType);

            LubricationAdditiveType = Parent.Add(new WormLubricationAdditiveTypeByIso14521Select());
            dialogEvents.SubscribeToChanges(LubricationAdditiveType);

            KinematicViscosity_nu40 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity40,
                AllowVariable = true,
                Unit = StandardUnits.KinematicViscosity.SquareMillimeterPerSecond,
            });
            // Numeric inputs are subscribed with an extra false argument, while the selects and
            // toggles use the single-argument call.
            dialogEvents.SubscribeToChanges(KinematicViscosity_nu40, false);

            KinematicViscosity_nu100 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity100,
                AllowVariable = true,
                Unit = StandardUnits.KinematicViscosity.SquareMillimeterPerSecond,
            });
            dialogEvents.SubscribeToChanges(KinematicViscosity_nu100, false);

            LubricantDensity_rooil = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricantDensity,
                AllowVariable = true,
                Unit = StandardUnits.Density.GramPerCubicCentimeter,
            });
            dialogEvents.SubscribeToChanges(LubricantDensity_rooil, false);

            WellRibbedHousingMadeOutOfCastIron = Parent.Add(new ToggleControl()
            {
                Text = Resources.IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron,
            });
            dialogEvents.SubscribeToChanges(WellRibbedHousingMadeOutOfCastIron);

            HousingWithFan = Parent.Add(new ToggleControl()
            {
                Text = Resources.IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan,
            });
            dialogEvents.SubscribeToChanges(HousingWithFan);

            ImmersedWheel = Parent.Add(new ToggleControl()
            {
                Text = Resources.IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel,
            });
            dialogEvents.SubscribeToChanges(ImmersedWheel);

            OilEntranceTemperature_Thetain = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureIn,
                AllowVariable = true,
                Unit = StandardUnits.Temperature.CelsiusDegree,
            });
            dialogEvents.SubscribeToChanges(OilEntranceTemperature_Thetain,false);

            OilEntranceTemperature_Thetaout = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureOut,
                AllowVariable = true,
                Unit = StandardUnits.Temperature.CelsiusDegree,
            });
            dialogEvents.SubscribeToChanges(OilEntranceTemperature_Thetaout, false);

            SprayQuantity_Qoil = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_SprayQuantity,
                AllowVariable = true,
                Unit = StandardUnits.FlowRate.CubicMeterPerSecond,
            });
            dialogEvents.SubscribeToChanges(SprayQuantity_Qoil, false);

            #endregion
        }

        /// <summary>
        /// With IsSaved true the method copies control state into the model's Lubrication section;
        /// with it false it loads model values into the controls. The Polyglycol availability and
        /// the visibility switch are applied in both directions.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var strInput = dialogHandler.Input.StrengthInput.IsoAndDin.Lubrication;
            // Polyglycol is disabled only when the wheel material of the active standard is
            // aluminium bronze. The ISO material field counts only under IsoTs14521, and the DIN
            // field only under Din3996. For example, with standard Din3996, an ISO material of
            // AluminiumBronze and a DIN material of another type, polyglycol stays enabled.
            if ((dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze
                && dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.IsoTs14521) ||
                (dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.AluminiumBronze
                && dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.Din3996))
            {
                LubricationAdditiveType.SetEnumItemEnabled(WormLubricationAdditiveTypeByIso14521.Polyglycol, false);
            }
            else
            {
                LubricationAdditiveType.SetEnumItemEnabled(WormLubricationAdditiveTypeByIso14521.Polyglycol, true);
            }

            if (dialogHandler.IsSaved)
            {
                // Storing the selection here, before the visibility check below, lets a
                // just-changed lubrication type decide which inputs are shown in the same pass.
                strInput.LubricationType = LubricationType.SelectedEnum;
            }
            else
            {
                LubricationType.Load(strInput.LubricationType);
            }

            if (dialogHandler.IsSaved)
            {
                strInput.LubricationAdditiveType = LubricationAdditiveType.SelectedEnum;
            }
            else
            {
                LubricationAdditiveType.Load(strInput.LubricationAdditiveType);
            }
           

            // isVisible is true for every lubrication type except SprayLubrication. The three
            // housing toggles follow it and the three spray inputs follow its inverse, so exactly
            // one of the two sets is visible.
            bool isVisible = true;
            if (strInput.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
            {
                isVisible = false;
            }
            WellRibbedHousingMadeOutOfCastIron.IsVisible = isVisible;
            HousingWithFan.IsVisible = isVisible;
            ImmersedWheel.IsVisible = isVisible;
            OilEntranceTemperature_Thetain.IsVisible = !isVisible;
            OilEntranceTemperature_Thetaout.IsVisible = !isVisible;
            SprayQuantity_Qoil.IsVisible = !isVisible;


            if (dialogHandler.IsSaved)
            {
                // IsChecked is nullable, so GetValueOrDefault stores an unset toggle as false.
                strInput.WellRibbedHousingMadeOutOfCastIron = 
                    WellRibbedHousingMadeOutOfCastIron.IsChecked.GetValueOrDefault();
                strInput.HousingWithFan = HousingWithFan.IsChecked.GetValueOrDefault();
                strInput.ImmersedWheel = ImmersedWheel.IsChecked.GetValueOrDefault();
            }
            else
            {
                // On load each toggle is set inside its own SuppressEvents scope, which ends when
                // the using block disposes it, so the assignment is made with the control's events
                // suppressed.
                using (WellRibbedHousingMadeOutOfCastIron.SuppressEvents())
                {
                    WellRibbedHousingMadeOutOfCastIron.IsChecked = strInput.WellRibbedHousingMadeOutOfCastIron;
                }
                using (HousingWithFan.SuppressEvents())
                {
                    HousingWithFan.IsChecked = strInput.HousingWithFan;
                }
                using (ImmersedWheel.SuppressEvents())
                {
                    ImmersedWheel.IsChecked = strInput.ImmersedWheel;
                }
            }

            // These run after the visibility switch and regardless of it, so hidden inputs get the
            // same IsSaved handling as visible ones.
            KinematicViscosity_nu40.UpdateData(strInput.KinematicViscosity_nu40, dialogHandler.IsSaved);
            KinematicViscosity_nu100.UpdateData(strInput.KinematicViscosity_nu100, dialogHandler.IsSaved);
            LubricantDensity_rooil.UpdateData(strInput.LubricantDensity_rooil, dialogHandler.IsSaved);
            OilEntranceTemperature_Thetain.UpdateData(strInput.OilEntranceTemperature_Thetain, dialogHandler.IsSaved);
            OilEntranceTemperature_Thetaout.UpdateData(strInput.OilEntranceTemperature_Thetaout, dialogHandler.IsSaved);
            SprayQuantity_Qoil.UpdateData(strInput.SprayQuantity_Qoil, dialogHandler.IsSaved);
        }
    }
}
