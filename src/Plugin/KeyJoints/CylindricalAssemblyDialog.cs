/*
 * Builds the assembly tab of the cylindrical key joint: standard gauge and length lists, custom
 * key diameter and length, shaft diameter, key count and a toggle that switches off key length
 * recalculation. UpdateData works in two modes chosen by handler.IsSaved. On save it copies
 * control values into the cylindrical assembly input; otherwise it loads them back and sets
 * enabled and visible states. The length list's own UpdateData runs later in the same pass and
 * refines the stored length index and current length. The flag set by the toggle handler is
 * consumed on a later pass.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Параметры сборки
    /// </summary>
    class CylindricalAssemblyDialog : KeyJointAbstractDialog
    {
        internal AvailableGaugeSelectControl AvailableGaugesSelect { get; }

        internal CylinderKeyJointLengthSelect KeyLengthSelect { get; }

        public ToggleControl IgnoreKeyLengthCalculation { get; }

        internal NumericInputControl ShaftDiameterNumeric { get; }

        internal NumericInputControl NumberOfKeysNumeric { get; }

        public NumericInputControl KeyLengthNumeric { get; }

        public NumericInputControl KeyDiameterNumeric { get; }

        /// <summary>
        /// Set when the user flips the recalculation toggle. Cleared once the length list has been
        /// reselected against the new lengths.
        /// </summary>
        private bool IsIgnoreKeyLengthCalculationChanged { get; set; }

        /// <summary>
        /// Mirrors the input's flag between passes. A toggle change resets it to false, so the
        /// reselection waits until the input reports the lengths as current again.
        /// </summary>
        public bool IsLengthsActual { get; set; }

        /// <summary>
        /// Only carried between the input and the dialog; this class does not compute it.
        /// </summary>
        public double MinLength { get; set; }

        internal CylindricalAssemblyDialog(DialogEvents dialogEvents)
        {
            //Диаметр шпонки
            KeyDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Woodruff_Assembly_KeyDiameter);

            //Длина шпонки
            KeyLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyLength);

            //Доступные калибры
            AvailableGaugesSelect = Parent.Add(new AvailableGaugeSelectControl()
            {
                Label = Resources.IDS_KeyJoint_Cylindrical_Assembly_AvailableGauges,
            });
            dialogEvents.SubscribeToChanges(AvailableGaugesSelect);

            //Длина цилиндрической шпонки
            KeyLengthSelect = Parent.Add(new CylinderKeyJointLengthSelect());
            dialogEvents.SubscribeToChanges(KeyLengthSelect);

            //Отключить перерасчёт длины шпонки
            IgnoreKeyLengthCalculation = Parent.Add(new ToggleControl()
            {
                Text = Resources.IDS_KeyJoint_Parallel_Assembly_IgnoreKeyLengthCalculation,
            });
            IgnoreKeyLengthCalculation.CheckedChanged += IgnoreKeyLengthCalculation_CheckedChanged;
            dialogEvents.SubscribeToChanges(IgnoreKeyLengthCalculation);

            //Диаметр вала
            ShaftDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Cylindrical_Assembly_ShaftDiameter);

            //Количество шпонок 
            NumberOfKeysNumeric = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_KeyJoint_Cylindrical_Assembly_NumberOfKeys,
                AllowVariable = true,
                IsIntegral = true,
                HasUpDown = true,
            });
            dialogEvents.SubscribeToChanges(NumberOfKeysNumeric, false);
        }

        /// <summary>
        /// Marks the length list as stale, so the reselection in UpdateData fires once fresh
        /// lengths arrive.
        /// </summary>
        private void IgnoreKeyLengthCalculation_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            IsIgnoreKeyLengthCalculationChanged = true;
            IsLengthsActual = false;
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input.Cylindrical;
            var isStandardKey = handler.Input.Cylindrical.Model.KeyCreationType == KeyCreationType.Standard;

            if (handler.IsSaved)
            {
                input.Assembly.GaugeNumber = AvailableGaugesSelect.SelectedIndex;
                input.Assembly.LengthIndex = KeyLengthSelect.SelectedIndex;
                input.Assembly.IgnoreKeyLengthCalculation = IgnoreKeyLengthCalculation.IsChecked.GetValueOrDefault();
                input.Assembly.IsLengthsActual = IsLengthsActual;
                input.Assembly.MinLength = MinLength;
            }
            else
            {
                // The shaft diameter is editable only when neither a native shaft nor a native hub
                // is selected.
                ShaftDiameterNumeric.IsEnabled = !input.ShaftKeyway.IsNativeShaftSelected && !input.HubKeyway.IsNativeHubSelected;
                AvailableGaugesSelect.Load(input.Assembly.AvailableGauges, input.Assembly.GaugeNumber);
                // This load uses the stored index. For standard keys, KeyLengthSelect.UpdateData
                // below reloads the list by matching the current length.
                KeyLengthSelect.Load(input.Assembly.AvailableLengths, input.Assembly.LengthIndex);
                IgnoreKeyLengthCalculation.IsChecked = input.Assembly.IgnoreKeyLengthCalculation;
                // The toggle shows only when the strength calculation is solving for key length.
                IgnoreKeyLengthCalculation.IsVisible = handler.Input.Strength.CalculationTarget == CalculationTarget.KeyLength;
                IsLengthsActual = input.Assembly.IsLengthsActual;
                MinLength = input.Assembly.MinLength;

            }

            // Runs on the first pass after a toggle change in which the lengths are current. The
            // list moves to the index of the previous current length in the new list, and that
            // index is written to the input at once.
            if (IsIgnoreKeyLengthCalculationChanged && IsLengthsActual)
            {
                KeyLengthSelect.SelectedIndex = input.FindCurrentKeyLengthNewIndex(input.Assembly.CurrentLength);
                input.Assembly.LengthIndex = KeyLengthSelect.SelectedIndex;
                IsIgnoreKeyLengthCalculationChanged = false;
            }

            // Keeps the key count within 1 to 8 before it is saved or shown. An entry of 0 becomes
            // 1, and 12 becomes 8.
            if (NumberOfKeysNumeric.Value < 1)
            {
                NumberOfKeysNumeric.Set(1, false);
            }

            if (NumberOfKeysNumeric.Value > 8)
            {
                NumberOfKeysNumeric.Set(8, false);
            }

            // On save for standard keys, this overwrites the LengthIndex stored above with the
            // selection clamped to 0 and sets the current length from it.
            KeyLengthSelect.UpdateData(handler);

            // Each numeric either writes its value into the given parameter or displays that
            // parameter, depending on IsSaved.
            ShaftDiameterNumeric.UpdateData(input.Assembly.ShaftDiameter, handler.IsSaved);
            NumberOfKeysNumeric.UpdateData(input.Assembly.NumberOfKeys, handler.IsSaved);
            KeyLengthNumeric.UpdateData(input.Assembly.CustomLength, handler.IsSaved);
            KeyDiameterNumeric.UpdateData(input.Assembly.CustomDiameter, handler.IsSaved);

            // Standard keys take gauge and length from lists; custom keys take a typed length and
            // diameter instead.
            if (isStandardKey)
            {
                AvailableGaugesSelect.IsVisible = true; //Доступные калибры
                KeyLengthSelect.IsVisible = true; //Длина цилиндрической шпонки
                KeyLengthNumeric.IsVisible = false; //Длина цилиндрической шпонки
                KeyDiameterNumeric.IsVisible = false; //Диаметр цилиндрической шпонки
            }
            else
            {
                AvailableGaugesSelect.IsVisible = false; //Доступные калибры
                KeyLengthSelect.IsVisible = false; //Длина цилиндрической шпонки
                KeyLengthNumeric.IsVisible = true; //Длина цилиндрической шпонки
                KeyDiameterNumeric.IsVisible = true; //Диаметр цилиндрической шпонки
            }

            // When only the key is created there is no shaft, so the key count and shaft diameter
            // are hidden.
            if (input.Model.CreateOnlyKey)
            {
                NumberOfKeysNumeric.IsVisible = false; //Количество шпонок 
                ShaftDiameterNumeric.IsVisible = false; //Диаметр вала
            }
            else
            {
                NumberOfKeysNumeric.IsVisible = true; //Количество шпонок 
                ShaftDiameterNumeric.IsVisible = true; //Диаметр вала
            }
        }
    }
}
