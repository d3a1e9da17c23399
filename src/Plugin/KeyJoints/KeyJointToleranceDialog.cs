/*
 * Builds the tolerance group of the key-joint dialog: three type-of-fit drop-downs and a button,
 * each subscribed to the dialog's change events. UpdateData first decides which drop-downs are
 * visible from the key type, the chosen standard and the creation type. It then either writes all
 * three selections into the input or loads them from it, depending on handler.IsSaved. FillOptions
 * tells recalculation whether the control that triggered it was one of the fit drop-downs.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointToleranceDialog
    {
        internal GroupControl Parent { get; }
        internal ParallelTypeOfFitSelect ParallelTypeOfFitSelect { get; }
        internal WoodruffTypeOfFitSelect WoodruffTypeOfFitSelect { get; }
        internal CylindricalVersion2TypeOfFitSelect CylindricalVersion2TypeOfFitSelect { get; set; }
        internal ButtonControl KeyJointToleranceModalWindowButton { get; }

        /// <summary>
        /// This is set to true on every saved pass of UpdateData, whether or not a value changed,
        /// and nothing in this class sets it back to false.
        /// </summary>
        public bool IsTypeOfFitChanged = false;

        internal KeyJointToleranceDialog(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            ParallelTypeOfFitSelect = Parent.Add(new ParallelTypeOfFitSelect());
            dialogEvents.SubscribeToChanges(ParallelTypeOfFitSelect);

            WoodruffTypeOfFitSelect = Parent.Add(new WoodruffTypeOfFitSelect());
            dialogEvents.SubscribeToChanges(WoodruffTypeOfFitSelect);

            CylindricalVersion2TypeOfFitSelect = Parent.Add(new CylindricalVersion2TypeOfFitSelect());
            dialogEvents.SubscribeToChanges(CylindricalVersion2TypeOfFitSelect);

            KeyJointToleranceModalWindowButton = new ButtonControl
            {
                Text = Resources.IDS_KeyJoint_Tolerance_ParallelKeyJoint_Params,
            };
            // The button is wrapped in a compact horizontal grid that is stretched to the group's
            // width.
            var grid = Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(KeyJointToleranceModalWindowButton));
            grid.HorizontalAlignment = HorizontalAlignment.Stretch;
            dialogEvents.SubscribeToChanges(KeyJointToleranceModalWindowButton);
        }

        /// <summary>
        /// This adds a numeric input that accepts variables, subscribed with false as the second
        /// argument.
        /// </summary>
        private NumericInputControl AddNumeric(DialogEvents dialogEvents, string name)
        {
            var input = Parent.Add(new NumericInputControl
            {
                Label = name,
                AllowVariable = true
            });

            dialogEvents.SubscribeToChanges(input, false);

            return input;
        }

        /// <summary>
        /// This adds the tolerance control's grid to the group and returns the control, so the
        /// caller can drive it through its own UpdateData.
        /// </summary>
        internal ParameterToleranceControl AddTolerance(DialogEvents dialogEvents, string name, bool canSelectFromList = true)
        {
            var toleranceControl = new ParameterToleranceControl(name, dialogEvents, canSelectFromList);
            Parent.Add(toleranceControl.Parent);
            return toleranceControl;
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input;
            var type = input.CommonParameters.KeyType;
            // Going by the code, this is true exactly when KeyCreationType equals Standard, and
            // each of the three drop-downs needs it to be shown.
            var notIsCreationStandard = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
            var tolerancesInput = input.ParallelKey.Tolerances;

            WoodruffTypeOfFitSelect.IsVisible =
                type == KeyType.Woodruff
                && (handler.KeyModelData.GeneralModelData.StandardForWoodruffKey == StandardForWoodruffKey.ISO3912 || handler.KeyModelData.GeneralModelData.StandardForWoodruffKey == StandardForWoodruffKey.DIN6888)
                && notIsCreationStandard;

            // This is visible only for a cylindrical key under GOST3128, version 2.
            CylindricalVersion2TypeOfFitSelect.IsVisible =
                type == KeyType.Cylindrical
                && handler.KeyModelData.GeneralModelData.StandardForCylindricalKey == StandardForCylindricalKey.GOST3128
                && notIsCreationStandard
                && input.Cylindrical.Key.GOST3128Vesion == KeyFormTypeForGOST3128.Version_2;

            // The parallel drop-down is the fallback. It is computed after the other two because
            // it reads their IsVisible values. It is hidden for Taper and Tangential keys, and for
            // cylindrical GOST3128 version 3.
            ParallelTypeOfFitSelect.IsVisible =
                !WoodruffTypeOfFitSelect.IsVisible
                && notIsCreationStandard
                && !(type == KeyType.Cylindrical
                    && handler.KeyModelData.GeneralModelData.StandardForCylindricalKey == StandardForCylindricalKey.GOST3128
                    && input.Cylindrical.Key.GOST3128Vesion == KeyFormTypeForGOST3128.Version_3)
                && !CylindricalVersion2TypeOfFitSelect.IsVisible
                && type != KeyType.Taper
                && type != KeyType.Tangential;

            // All three selections are written regardless of which drop-downs are visible.
            if (handler.IsSaved)
            {
                tolerancesInput.TypeOfFit = ParallelTypeOfFitSelect.SelectedEnum;
                handler.Input.Woodruff.Tolerances.TypeOfFitForWoodruffISO3912DIN6888 = WoodruffTypeOfFitSelect.SelectedEnum;
                handler.Input.Cylindrical.Tolerances.TypeOfFitForCylindricalGOST3128Version2 = CylindricalVersion2TypeOfFitSelect.SelectedEnum;
                IsTypeOfFitChanged = true;
            }

            else
            {
                ParallelTypeOfFitSelect.Load(tolerancesInput.TypeOfFit);
                WoodruffTypeOfFitSelect.Load(handler.Input.Woodruff.Tolerances.TypeOfFitForWoodruffISO3912DIN6888);
                CylindricalVersion2TypeOfFitSelect.Load(handler.Input.Cylindrical.Tolerances.TypeOfFitForCylindricalGOST3128Version2);
            }
        }

        /// <summary>
        /// Any other sender sets TypeOfFitChanged to false, overwriting an earlier value.
        /// </summary>
        internal void FillOptions(KeyJointRecalculateOptions options, object sender)
        {
            options.TypeOfFitChanged =
                sender == ParallelTypeOfFitSelect
                || sender == WoodruffTypeOfFitSelect
                || sender == CylindricalVersion2TypeOfFitSelect;
        }
    }

    internal class ParallelGeometryCalculationSelect : EnumSelectControl<GeometryCalculationWithTolerances>
    {
        public ParallelGeometryCalculationSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Tolerance_GeometryCalculation;
        }
    }
}
