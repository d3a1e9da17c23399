/*
 * Provides two dialog groups for the shaft plugin. PreviewTab wraps a ShaftIllustrator WinForms
 * control in a dialog group through a NativeControl and redraws the shaft contour from the
 * handler. StrengthMainSettings creates and lays out numeric inputs for the moduli, density and
 * allowed stresses, plus a density-load toggle and a calculation button. Its UpdateData copies
 * values from the handler's strength input into these controls. The toggle writes back to that
 * input through its change handler, using the handler saved by the last UpdateData call.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    class PreviewTab
    {
        internal TFlex.Dialogs.GroupControl Parent { get; } = new TFlex.Dialogs.GroupControl();

        //Preview
        internal ShaftIllustrator ShaftPreview { get; set; }

        public System.Windows.Forms.TableLayoutPanel ShaftSchemePanel { get; private set; } = new System.Windows.Forms.TableLayoutPanel();

        public PreviewTab()
        {
            ShaftPreview = new ShaftIllustrator(true)
            {
                MinimumSize = new System.Drawing.Size(300, 300),
                Location = new System.Drawing.Point(0, 0)
            };
            ShaftSchemePanel.Controls.Clear();

            ShaftSchemePanel.Controls.Add(ShaftPreview);
            var IllustrationControl = new TFlex.Dialogs.NativeControl();
            IllustrationControl.Window = new TFlex.Dialogs.WinFormsWindow(ShaftPreview);
            Parent.AddControlsToParrent(IllustrationControl);
            // The illustration control was just added, so Count - 1 is its index; the Expanded
            // fill type applies to that child.
            Parent.SetChildFillType(Parent.Children.Count - 1, TFlex.Dialogs.GroupControlFillType.Expanded);
        }

        public void UpdateData(ShaftDialogHandler handler)
        {
            ShaftPreview.UpadateShaftContour(handler);
        }
    }


    class StrengthMainSettings
    {
        /// <summary>
        /// Assigned by UpdateData before it sets UseDensity.IsChecked, so the CheckedChanged
        /// handler has a handler when it fires from there.
        /// </summary>
        ShaftDialogHandler _handler;
        internal TFlex.Dialogs.NumericInputControl Density { get; }
        internal TFlex.Dialogs.NumericInputControl ElasticityModulus { get; }
        internal TFlex.Dialogs.NumericInputControl RigidityModulus { get; }
        internal TFlex.Dialogs.NumericInputControl ShearStressAllowed { get; }
        internal TFlex.Dialogs.NumericInputControl BendingStressAllowed { get; }
        internal TFlex.Dialogs.NumericInputControl TorsionalStressAllowed { get; }
        internal TFlex.Dialogs.NumericInputControl TensionStressAllowed { get; }

        internal TFlex.Dialogs.ToggleControl UseDensity { get; }
        internal TFlex.Dialogs.ButtonControl StrengthCalculation { get; private set; }
        internal TFlex.Dialogs.GroupControl Parent { get; } = new TFlex.Dialogs.GroupControl();

        public StrengthMainSettings(DialogEvents dialogEvents)
        {
            Density = dialogEvents.AddNumeric(Resources.IDS_Shaft_Strength_Density, false);
            ElasticityModulus = dialogEvents.AddNumeric(Resources.IDS_Shaft_Strength_ElasticityModulus, false);
            // A lower bound of 1e-6 keeps the moduli and the allowed stresses strictly positive.
            // Density gets no range here.
            ElasticityModulus.Range = new Range(1e-6, double.MaxValue);
            RigidityModulus = dialogEvents.AddNumeric(Resources.IDS_Shaft_Strength_RigidityModulus, false);
            RigidityModulus.Range = new Range(1e-6, double.MaxValue);

            ShearStressAllowed = dialogEvents.AddNumeric(Resources.IDS_Shaft_StrengthShearAllowedDesignation, false);
            ShearStressAllowed.HintText = Resources.IDS_Shaft_StrengthShearAllowedHint;
            ShearStressAllowed.Range = new Range(1e-6, double.MaxValue);
            BendingStressAllowed = dialogEvents.AddNumeric(Resources.IDS_Shaft_StrengthBendingAllowedDesignation, false);
            BendingStressAllowed.HintText = Resources.IDS_Shaft_StrengthBendingAllowedHint;
            BendingStressAllowed.Range = new Range(1e-6, double.MaxValue);
            TorsionalStressAllowed = dialogEvents.AddNumeric(Resources.IDS_Shaft_StrengthTorsionAllowedDesignation, false);
            TorsionalStressAllowed.HintText = Resources.IDS_Shaft_StrengthTorsionAllowedHint;
            TorsionalStressAllowed.Range = new Range(1e-6, double.MaxValue);
            TensionStressAllowed = dialogEvents.AddNumeric(Resources.IDS_Shaft_StrengthTensionAllowedDesignation, false);
            TensionStressAllowed.HintText = Resources.IDS_Shaft_StrengthTensionAllowedHint;
            TensionStressAllowed.Range = new Range(1e-6, double.MaxValue);


            UseDensity = new ToggleControl() { Label = Resources.IDS_Shaft_Strength_DensityLoad };

            StrengthCalculation = new TFlex.Dialogs.ButtonControl();
            dialogEvents.SubscribeToChanges(StrengthCalculation); //Для кнопки

            StrengthCalculation.Text = Resources.IDS_Shaft_Strength_CalculationButton;


            var settingsGroup = new GroupControl();
            // The four allowed stresses go into a nested group. Parent lists the moduli, density,
            // toggle, that group and the button, in that order.
            settingsGroup.AddControlsToParrent(TensionStressAllowed, BendingStressAllowed, ShearStressAllowed, TorsionalStressAllowed);
            
            Parent.AddControlsToParrent(ElasticityModulus, RigidityModulus, Density, UseDensity, settingsGroup, StrengthCalculation);


            UseDensity.CheckedChanged += UseDensityUPD;
            // The toggle starts disabled, and nothing in this class enables it.
            UseDensity.IsEnabled = false;
        }

        public void UpdateData(ShaftDialogHandler handler)
        {
            _handler = handler;
            var strengthInput = handler.Shaft.Input.Strength;
            bool isSaved = handler.IsSaved;

            // Each input receives its matching strength value together with the same isSaved flag.
            Density.UpdateData(strengthInput.Density, isSaved);
            ElasticityModulus.UpdateData(strengthInput.ElasticityModulus, isSaved);
            RigidityModulus.UpdateData(strengthInput.RigidityModulus, isSaved);
            TensionStressAllowed.UpdateData(strengthInput.TensionStressAllowed, isSaved);
            BendingStressAllowed.UpdateData(strengthInput.BendingStressAllowed, isSaved);
            ShearStressAllowed.UpdateData(strengthInput.ShearStressAllowed, isSaved);
            TorsionalStressAllowed.UpdateData(strengthInput.TorsionalStressAllowed, isSaved);
            // The toggle is refreshed from the input only when not saved; when saved it keeps its
            // own state. Setting it can fire UseDensityUPD, which writes the same value back.
            if (!isSaved)
            {
                UseDensity.IsChecked = strengthInput.UseDensity;
            }
        }

        private void UseDensityUPD(object sender, EventArgs args)
        {
            // A null IsChecked is stored as false.
            _handler.Shaft.Input.Strength.UseDensity = UseDensity.IsChecked.GetValueOrDefault();
        }

    }
}
