using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Control dimensions tab of the worm dialog: the standard of the measurement (GOST or DIN
    /// for a cylindrical worm, GOST for a globoid one), the roller diameters, chord heights and
    /// the number of teeth spanned, and the button that opens the computed control dimensions.
    /// The roller and chord fields show the computed values until the user unlocks them.
    /// </summary>
    internal class WormStandardControllDialog
    {
        internal GroupControl Parent { get; } = new GroupControl();

        internal EnumSelectControl<StandardParametersType> StandardSelect { get; }

        internal NumericInputControl GostRollDiameter_D { get; }

        internal NumericInputControl DinHeightChord_h { get; }
        internal NumericInputControl DinHeightChordWheel_h { get; }
        internal NumericInputControl DinRollDiameter_D { get; }
        internal NumericInputControl DinRollDiameterWheel_D { get; }
        internal NumericInputControl DinWheelMeasureTeethNumber_k { get; }

        internal ButtonControl ParamsButton { get; }

        public WormStandardControllDialog(DialogEvents dialogEvents)
        {
            StandardSelect = Parent.Add(new EnumSelectControl<StandardParametersType>(it => it.GetDescription())
            {
                Label = Resources.IDS_WormGearing_StandardControll_Type
            });
            dialogEvents.SubscribeToChanges(StandardSelect);

            GostRollDiameter_D = AddNumeric(dialogEvents, Resources.IDS_WormGearing_StandardControll_Gost_RollDiameter_D);

            DinHeightChord_h = AddNumeric(dialogEvents, Resources.IDS_WormGearing_StandardControll_Din_HeightChord_h);
            DinHeightChordWheel_h = AddNumeric(dialogEvents, Resources.IDS_WormGearing_StandardControll_Din_HeightChordWheel_h);
            DinRollDiameter_D = AddNumeric(dialogEvents, Resources.IDS_WormGearing_StandardControll_Din_RollDiameter_D);
            DinRollDiameterWheel_D = AddNumeric(dialogEvents, Resources.IDS_WormGearing_StandardControll_Din_RollDiameterWheel_D);
            DinWheelMeasureTeethNumber_k = AddNumeric(dialogEvents, Resources.IDS_WormGearing_StandardControll_Din_WheelMeasureTeethNumber_k);
            DinWheelMeasureTeethNumber_k.IsIntegral = true;
            DinWheelMeasureTeethNumber_k.HasUpDown = true;
            DinWheelMeasureTeethNumber_k.Range = new Range(1, Range.AnyRealValue.Max);

            ParamsButton = new ButtonControl { Text = Resources.IDS_WormGearing_StandardControll_Button_Name };
            Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(ParamsButton));
            dialogEvents.SubscribeToChanges(ParamsButton);
        }

        private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
        {
            var control = Parent.Add(new NumericInputControl
            {
                Label = label,
                AllowVariable = true,
                LockMode = ToolVisibility.Visible,
                LockBehavior = ControlLockBehavior.Persistent,
                LockState = CheckState.Checked,
                Range = new Range(0, Range.AnyRealValue.Max)
            });
            dialogEvents.SubscribeToChanges(control);
            return control;
        }

        /// <summary>
        /// When the handler is saving, the controls are written into the control dimensions
        /// input; otherwise the input is shown and only the fields of the chosen standard are
        /// visible.
        /// </summary>
        internal void UpdateData(WormDialogHandler dialogHandler)
        {
            var input = dialogHandler.Input.StandardControllInput;
            bool save = dialogHandler.IsSaved;

            if (save)
            {
                input.Standard = StandardSelect.SelectedEnum;
                input.Din.UserTeethNumber_k = DinWheelMeasureTeethNumber_k.LockState != CheckState.Checked;
            }
            else
            {
                // A cylindrical worm is measured by GOST or DIN, a globoid one by GOST only.
                bool isGloboid = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
                StandardSelect.SetEnumItemVisible(StandardParametersType.Gost, !isGloboid);
                StandardSelect.SetEnumItemVisible(StandardParametersType.Din, !isGloboid);
                StandardSelect.SetEnumItemVisible(StandardParametersType.GloboidGost, isGloboid);
                StandardSelect.Load(input.Standard);

                GostRollDiameter_D.IsVisible = input.Standard == StandardParametersType.Gost;
                bool isDin = input.Standard == StandardParametersType.Din;
                DinHeightChord_h.IsVisible = isDin;
                DinHeightChordWheel_h.IsVisible = isDin;
                DinRollDiameter_D.IsVisible = isDin;
                DinRollDiameterWheel_D.IsVisible = isDin;
                DinWheelMeasureTeethNumber_k.IsVisible = isDin;

                using (DinWheelMeasureTeethNumber_k.SuppressEvents())
                {
                    DinWheelMeasureTeethNumber_k.LockState = input.Din.UserTeethNumber_k ? CheckState.Unchecked : CheckState.Checked;
                }
            }

            GostRollDiameter_D.UpdateData(input.Gost.RollDiameter_D, save);
            DinHeightChord_h.UpdateData(input.Din.HeightChord_h, save);
            DinHeightChordWheel_h.UpdateData(input.Din.HeightChordWheel_h, save);
            DinRollDiameter_D.UpdateData(input.Din.RollDiameter_D, save);
            DinRollDiameterWheel_D.UpdateData(input.Din.RollDiameterWheel_D, save);
            DinWheelMeasureTeethNumber_k.UpdateData(input.Din.WheelMeasureTeethNumber_k, save);
        }
    }
}
