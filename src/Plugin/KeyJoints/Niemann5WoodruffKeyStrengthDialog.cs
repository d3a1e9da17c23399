/*
 * Keeps a key-joint strength dialog and the shared strength input in step. UpdateData lets the
 * base class run first. It then clamps torque and geometry inputs into consistent ranges, copies
 * material constants into the stress model data, and computes the maximum friction torque, which
 * becomes the top of the friction torque slider. Every value control is then bound to its input
 * parameter, and the handler's IsSaved flag picks the direction of the remaining work: control
 * selections are written into the input, or stored input is loaded back into the controls along
 * with visibility and enablement. Labels, the Woodruff method restrictions and hints are applied
 * last, on both passes.
 */
using System;
using System.Linq;

using TFlex.Dialogs;
using TFlex.Gears;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Dialog page whose controls cover parallel, Woodruff, taper and tangential key options, with
    /// visibility decided per key type and calculation method in UpdateData. It adds no
    /// construction logic of its own, and all its behaviour runs through the UpdateData override.
    /// </summary>
    class Niemann5WoodruffKeyStrengthDialog : KeyJointWoodruffKeyStrengthDialog
    {
        internal CalculationTargetSelectControl CalculationTargetSelect { get; }
        internal WoodruffCalculationTargetSelectControl WoodruffCalculationTargetSelect { get; }
        internal TangentialCalculationTargetSelectControl TangentialCalculationTargetSelect { get; }
        internal ParallelCalculationMethodSelectControl ParallelCalculationMethodSelectControl { get; }
        internal WoodruffCalculationMethodSelectControl WoodruffCalculationMethodSelectControl { get; }
        internal TaperCalculationMethodSelectControl TaperCalculationMethodSelectControl { get; }
        internal TangentialCalculationMethodSelectControl TangentialCalculationMethodSelectControl { get; }
        internal CylindricalCalculationMethodSelectControl CylindricalCalculationMethodSelectControl { get; }

        /// <summary>
        /// The shared safety factor is shown exactly when KeySafetyFactor is hidden, so the user
        /// sees either this single value or the three per-part values below, never both sets.
        /// </summary>
        internal NumericInputControl SafetyFactor { get; }
        internal NumericInputControl KeySafetyFactor { get; }
        internal NumericInputControl ShaftSafetyFactor { get; }
        internal NumericInputControl HubSafetyFactor { get; }
        /// <summary>
        /// When checked and the page is saved, this sets UseOneSafetyFactor in the input. On the
        /// next load, that flag hides the three per-part factors.
        /// </summary>
        internal ToggleControl UseOneSafetyFactorToggle { get; }
        internal NumericInputControl KeyMaterialStressLimit { get; }
        internal NumericInputControl ShaftMaterialStressLimit { get; }
        internal NumericInputControl HubMaterialStressLimit { get; }
        internal NumericInputControl FrictionFactor { get;  }
        internal NumericInputControl OverloadFactor { get; }
        /// <summary>
        /// Read into IsPreloadEnabled on save. It is visible only for taper keys calculated with
        /// the Acherkan method.
        /// </summary>
        internal ToggleControl PreloadToggle { get; }
        internal NumericInputControl ActiveKeyLengthOnShaft { get; }
        internal NumericInputControl ActiveKeyLengthOnHub { get; }
        internal NumericInputControl MaximumTorque { get; }
        /// <summary>
        /// Chooses between the current fit and the maximum possible fit when the friction torque is
        /// computed. It is forced to UsingMaxPossibleFit and disabled whenever the
        /// tolerance-derived interference is zero or negative.
        /// </summary>
        internal MaxInterferenceFitCalculationPrincipleControl FrictionTorqueCalculationControl { get; }
        /// <summary>
        /// Slider plus numeric group bound to the friction torque, with a range running from 0 to
        /// the MaximalFrictionTorque computed in UpdateData.
        /// </summary>
        internal SliderNumericGroup FrictionTorque { get; }
        internal TypeOfLoadOfDrivingMachineSelectControl TypeOfLoadOfDrivingMachineSelectControl { get; }
        internal TypeOfLoadOfDrivenMachineSelectControl TypeOfLoadOfDrivenMachineSelectControl { get; }
        internal NumericInputControl DynamicFactor_KA { get; }
        internal TypeOfLoadSelectControl TypeOfLoadSelectControl { get; }
        /// <summary>
        /// Slider and plain numeric control both bound to the same MaximumReverseTorque parameter.
        /// The slider group is always hidden and only the numeric control is shown, for DIN6892B
        /// parallel keys.
        /// </summary>
        internal SliderNumericGroup MaximumReverseTorqueSlider { get; }
        internal NumericInputControl MaximumReverseTorque { get; }
        /// <summary>
        /// Logarithmic slider groups. Reverses are bound to the range 100 to 1e10, and torque peaks
        /// to the range 100 to 1e8.
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfReverses { get; }
        internal SliderNumericLogGroup FrequencyOfTorquePeaks { get; }
        internal NumericInputControl ShaftKeywayEdgeFacet_S1 { get; }
        internal NumericInputControl HubKeywayEdgeFacet_S2 { get; }
        internal NumericInputControl HubBigDiameter_D2 { get; }
        internal NumericInputControl HubSmallDiameter_D1 { get; }
        internal NumericInputControl DistanceToForceLoadPoint_a0 { get; }
        internal NumericInputControl ActiveHubLength_c { get; }
        internal NumericInputControl HubLength_c0 { get; }
        internal NumericInputControl HubLength_c1 { get; }
        /// <summary>
        /// Bound to the range 0 to 100. Its parent is enabled only while the active hub length 'c'
        /// is locked, meaning not entered by hand.
        /// </summary>
        internal SliderNumericGroup LoadPointPosition { get; }
        internal NumericInputControl InnerShaftDiameter { get; }
        internal KeyMaterialTypeSelectControl KeyMaterialTypeSelectControl { get; }
        internal ShaftMaterialTypeSelectControl ShaftMaterialTypeSelectControl { get; }
        internal HubMaterialTypeSelectControl HubMaterialTypeSelectControl { get; }
        /// <summary>
        /// The same control type serves both shaft and hub. Its Plastic selection switches the
        /// matching stress-limit label to yield point, and any other selection switches it to
        /// tensile strength.
        /// </summary>
        internal MaterialPlasticityTypeSelectControl ShaftMaterialPlasticityTypeSelectControl { get; }
        internal MaterialPlasticityTypeSelectControl HubMaterialPlasticityTypeSelectControl { get; }
        internal NumericInputControl KeyNotchFactor { get; }
        internal NumericInputControl ShaftNotchFactor { get; }
        /// <summary>
        /// Three pressure toggles. On save they are copied so that at least one of the three flags
        /// stays true whenever one was true before.
        /// </summary>
        internal ToggleControl IsPressureOnKeyTakenIntoAccount { get; }
        internal ToggleControl IsPressureOnShaftTakenIntoAccount { get; }
        internal ToggleControl IsPressureOnHubTakenIntoAccount { get; }
        /// <summary>
        /// Bound to the input like the other numerics, but always hidden on load.
        /// </summary>
        internal NumericInputControl CalculationPrecision { get; }
        internal NumericInputControl NumberOfGraphicPoints { get; }
        internal ToggleControl IsShaftHubSlidingAllowed { get; }

        #region Constructors

        /// <summary>
        /// Hands the dialog events to the base class. All control setup and data flow happen in
        /// UpdateData.
        /// </summary>
        public Niemann5WoodruffKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
        }

        #endregion

        /// <summary>
        /// Runs once per pass. When handler.IsSaved is true, control selections are written into
        /// handler.Input.Strength. Otherwise the stored input is pushed into the controls and
        /// visibility is rebuilt. The clamping, friction torque and value binding before the branch
        /// run in both cases.
        /// </summary>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // The base update runs before anything here, so the values it prepares are already in
            // place when this method clamps and binds.
            base.UpdateData(handler);

            // True only for the Standard key creation type. The Woodruff block at the end uses it
            // to allow or block the Niemann4 and Niemann5 methods.
            bool userKeysMode = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;

            // Параметры
            KeyJointStrengthInput strengthInput = handler.Input.Strength;
            // Largest interference between the shaft upper limit and the hub lower limit, scaled
            // by 1000. Example: 0.020015 − 0.020000 = 0.000015, times 1000 gives 0.015. Zero or a
            // negative value means no interference and disables the fit-principle control below.
            double frictionFitMax = (handler.Input.ParallelKey.Tolerances.Parameters.ShaftDiameter.UpperLimitValue.Value - handler.Input.ParallelKey.Tolerances.Parameters.HubDiameter.LowerLimitValue.Value) * 1000;

            // Выбор блокировки
            handler.Input.Strength.IsKeyLengthOnShaftInputManual = (ActiveKeyLengthOnShaft.LockState == CheckState.UnChecked);
            handler.Input.Strength.IsKeyLengthOnHubInputManual = (ActiveKeyLengthOnHub.LockState == CheckState.UnChecked);

            // The maximum torque is never left below the operating torque. Example: with an
            // operating torque of 150 and a stored maximum of 100, the maximum becomes 150. It
            // also serves as the upper bound of the reverse-torque slider.
            if (strengthInput.MaximumTorque.Value < handler.Input.OperatingCharacteristics.Torque)
                strengthInput.MaximumTorque.Set(handler.Input.OperatingCharacteristics.Torque);

            // Keeps the hub small diameter D1 at least 0.01/1000 (1e-5) above the shaft diameter.
            // Example: a shaft of 0.03 gives a D1 of at least 0.03001.
            if (strengthInput.HubSmallDiameter_D1.Value < handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 0.01 / 1000)
                strengthInput.HubSmallDiameter_D1.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 0.01 / 1000);
            // D2 is raised to D1 when it is smaller. This runs after the D1 clamp, so D2 is
            // compared with the already corrected D1.
            if (strengthInput.HubBigDiameter_D2.Value < strengthInput.HubSmallDiameter_D1.Value)
                strengthInput.HubBigDiameter_D2.Set(strengthInput.HubSmallDiameter_D1);
            // Negative load-point distances are reset to 0.
            if (strengthInput.DistanceToForceLoadPoint_a0.Value < 0)
                strengthInput.DistanceToForceLoadPoint_a0.Set(0);

            // Задали 'c', 'c0', и подставили расчетную длину
            switch (handler.KeyModelData.GeneralModelData.KeyType)
            {
                // For parallel keys, both hub lengths 'c' and 'c0' are capped at the key length
                // kL. Other key types skip the cap.
                case KeyType.Parallel:
                    if (strengthInput.ActiveHubLength_c.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
                        strengthInput.ActiveHubLength_c.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                    if (strengthInput.HubLength_c0.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
                        strengthInput.HubLength_c0.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                    break;
                case KeyType.Woodruff:
                    // For Woodruff keys the cap is the key width kW instead of the length.
                    // Example: with kW 0.006 and a 'c' of 0.01, 'c' becomes 0.006.
                    if (strengthInput.ActiveHubLength_c.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW)
                        strengthInput.ActiveHubLength_c.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                    if (strengthInput.HubLength_c0.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW)
                        strengthInput.HubLength_c0.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                    break;
            }

            // The floors run after the caps, so a cap below 1e-5 is still lifted back to 1e-5 and
            // no hub length reaches zero.
            if (strengthInput.ActiveHubLength_c.Value < 0.01 / 1000)
                strengthInput.ActiveHubLength_c.Set(0.01 / 1000);

            if (strengthInput.HubLength_c0.Value < 0.01 / 1000)
                strengthInput.HubLength_c0.Set(0.01 / 1000);

            if (strengthInput.HubLength_c1.Value < 0.01 / 1000)
                strengthInput.HubLength_c1.Set(0.01 / 1000);

            // The inner (bore) diameter is clamped to the range 0 to shD − 1e-5. Example: with shD
            // 0.03 and an inner diameter of 0.04, it becomes 0.02999.
            if (strengthInput.InnerShaftDiameter.Value < 0)
                strengthInput.InnerShaftDiameter.Set(0);
            if (strengthInput.InnerShaftDiameter.Value >= handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 0.01 / 1000)
                strengthInput.InnerShaftDiameter.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 0.01 / 1000);

            // With the native shaft selected, the inner diameter comes from the shaft keyway and
            // cannot be edited. This assignment runs after the clamp above, so the keyway value
            // replaces the clamped one.
            if (handler.KeyModelData.ShaftKeywayModelData.IsNativeShaftSelected)
            {
                strengthInput.InnerShaftDiameter.Set(handler.Input.ParallelKey.ShaftKeyway.ShaftInnerDiameter);
                InnerShaftDiameter.IsEnabled = false;
            }
            else
            {
                InnerShaftDiameter.IsEnabled = true;
            }

            // With the native hub selected, 'c1' and D1 are taken from the assembly and hub keyway
            // and locked. 'c1' is also copied to the model's hub length at shaft diameter, which
            // the friction torque call below reads.
            if (handler.KeyModelData.HubKeywayModelData.IsNativeHubSelected)
            {
                strengthInput.HubLength_c1.Set(handler.Input.ParallelKey.Assembly.HubLength);
                handler.KeyModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = strengthInput.HubLength_c1;
                strengthInput.HubSmallDiameter_D1.Set(handler.KeyModelData.HubKeywayModelData.HubOuterDiameter);
                HubLength_c1.IsEnabled = false;
                HubSmallDiameter_D1.IsEnabled = false;
            }
            else
            {
                HubLength_c1.IsEnabled = true;
                HubSmallDiameter_D1.IsEnabled = true;
            }

            // Without positive interference there is no current fit to calculate with. The control
            // is therefore fixed to the maximum possible fit and disabled. With positive
            // interference the user may choose either principle.
            if (frictionFitMax <= 0)
            {
                FrictionTorqueCalculationControl.IsEnabled = false;
                FrictionTorqueCalculationControl.SelectedEnum = MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;
            }
            else
            {
                FrictionTorqueCalculationControl.IsEnabled = true;
            }

            // Рассчитываем MaximalFrictionTorque
            handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor = handler.Input.OperatingCharacteristics.ShaftMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue = handler.Input.OperatingCharacteristics.ShaftMaterial.ElasticModulus;
            handler.KeyModelData.StressCalculationModelData.HubPoissonFactor = handler.Input.OperatingCharacteristics.HubMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.HubElasticityValue = handler.Input.OperatingCharacteristics.HubMaterial.ElasticModulus;

            bool isStressChecked;
            bool isFreezingShrinkageOccured;

            // The flag that picks the current fit is read from the stored input, not from the
            // control. In the save pass, the control's selection is copied into the input only
            // later, in the IsSaved branch. The result is stored in both the input and the model
            // data.
            strengthInput.MaximalFrictionTorque = KeyStressCalculationMethodDIN6892B.CalculateMaxFrictionTorque(      // Расчет максимального момента трения
                                                                            handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD,
                                                                            strengthInput.InnerShaftDiameter.Value,
                                                                            handler.KeyModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD,
                                                                            handler.KeyModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD,
                                                                            handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor,
                                                                            handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue,
                                                                            handler.KeyModelData.StressCalculationModelData.HubPoissonFactor,
                                                                            handler.KeyModelData.StressCalculationModelData.HubElasticityValue,
                                                                            handler.KeyModelData.StressCalculationModelData.ShaftMaterialStressLimit,
                                                                            handler.KeyModelData.StressCalculationModelData.HubMaterialStressLimit,
                                                                            frictionFitMax,                                                 // Расчет для посадки с максимальным натягом
                                                                            handler.Input.Strength.MaxInterferenceFitCalculationPrinciple == MaxInterferenceFitCalculationPrinciple.UsingCurrentFit,
                                                                            out isStressChecked,                                            // Перегрузка осевой силы и трения на валу или втулке
                                                                            out isFreezingShrinkageOccured                                  // Прессование вала и втулки при сборке
                                                                         );
            // Mirrored into the model data so that model-side calculations see the same friction
            // torque as the slider bound below.
            handler.KeyModelData.StressCalculationModelData.MaximalFrictionTorque = strengthInput.MaximalFrictionTorque;

            // Связываем контролы с данными Input'а
            SafetyFactor.UpdateData(strengthInput.SafetyFactor, handler.IsSaved);
            KeySafetyFactor.UpdateData(strengthInput.KeySafetyFactor, handler.IsSaved);
            ShaftSafetyFactor.UpdateData(strengthInput.ShaftSafetyFactor, handler.IsSaved);
            HubSafetyFactor.UpdateData(strengthInput.HubSafetyFactor, handler.IsSaved);
            KeyMaterialStressLimit.UpdateData(strengthInput.KeyMaterialStressLimit, handler.IsSaved);
            ShaftMaterialStressLimit.UpdateData(strengthInput.ShaftMaterialStressLimit, handler.IsSaved);
            HubMaterialStressLimit.UpdateData(strengthInput.HubMaterialStressLimit, handler.IsSaved);
            FrictionFactor.UpdateData(strengthInput.FrictionFactor, handler.IsSaved);
            OverloadFactor.UpdateData(strengthInput.OverloadFactor, handler.IsSaved);
            ActiveKeyLengthOnShaft.UpdateData(strengthInput.ActiveKeyLengthOnShaft, handler.IsSaved);
            ActiveKeyLengthOnHub.UpdateData(strengthInput.ActiveKeyLengthOnHub, handler.IsSaved);
            MaximumTorque.UpdateData(strengthInput.MaximumTorque, handler.IsSaved);
            // The slider's upper bound is the friction torque just computed. If that result is 0,
            // the range collapses to 0..0.
            FrictionTorque.UpdateData(handler.IsSaved, strengthInput.FrictionTorque, new Range(0, strengthInput.MaximalFrictionTorque));
            DynamicFactor_KA.UpdateData(strengthInput.DynamicFactor_KA, handler.IsSaved, false);
            // The reverse-torque range ends at MaximumTorque, which the check above keeps at or
            // above the operating torque.
            MaximumReverseTorqueSlider.UpdateData(handler.IsSaved, strengthInput.MaximumReverseTorque, new Range(0, strengthInput.MaximumTorque));
            MaximumReverseTorque.UpdateData(strengthInput.MaximumReverseTorque, handler.IsSaved);
            FrequencyOfReverses.UpdateData(handler.IsSaved, strengthInput.FrequencyOfReverses, new Range(100, 10000000000));
            FrequencyOfTorquePeaks.UpdateData(handler.IsSaved, strengthInput.FrequencyOfTorquePeaks, new Range(100, 100000000));
            ShaftKeywayEdgeFacet_S1.UpdateData(strengthInput.ShaftKeywayEdgeFacet_S1, handler.IsSaved);
            HubKeywayEdgeFacet_S2.UpdateData(strengthInput.HubKeywayEdgeFacet_S2, handler.IsSaved);
            HubBigDiameter_D2.UpdateData(strengthInput.HubBigDiameter_D2, handler.IsSaved);
            HubSmallDiameter_D1.UpdateData(strengthInput.HubSmallDiameter_D1, handler.IsSaved);
            DistanceToForceLoadPoint_a0.UpdateData(strengthInput.DistanceToForceLoadPoint_a0, handler.IsSaved);
            ActiveHubLength_c.UpdateData(strengthInput.ActiveHubLength_c, handler.IsSaved);
            HubLength_c0.UpdateData(strengthInput.HubLength_c0, handler.IsSaved);
            HubLength_c1.UpdateData(strengthInput.HubLength_c1, handler.IsSaved);
            // The load-point range is fixed at 0 to 100.
            LoadPointPosition.UpdateData(handler.IsSaved, strengthInput.LoadPointPosition, new Range(0, 100));
            InnerShaftDiameter.UpdateData(strengthInput.InnerShaftDiameter, handler.IsSaved);
            ShaftNotchFactor.UpdateData(strengthInput.ShaftNotchFactor, handler.IsSaved);
            // The allowed shaft notch factor depends on the shaft material selection. Flake
            // graphite iron allows 1.1 to 1.4, and every other material allows 1.3 to 1.7.
            if (ShaftMaterialTypeSelectControl.SelectedEnum == ShaftMaterialType.FlakeGraphiteIron)
            {
                ShaftNotchFactor.SetRange(1.1, 1.4);
            }
            else
            {
                ShaftNotchFactor.SetRange(1.3, 1.7);
            }
            // Clamps the control value into the range just set. Example: 1.5 with flake graphite
            // iron becomes 1.4, and 1.2 with any other material becomes 1.3.
            if (ShaftNotchFactor.Value > ShaftNotchFactor.Max)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Max;
            }
            if (ShaftNotchFactor.Value < ShaftNotchFactor.Min)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Min;
            }
            KeyNotchFactor.UpdateData(strengthInput.KeyNotchFactor, handler.IsSaved);
            // Bound a second time so the clamped value passes through the same UpdateData as the
            // first binding.
            ShaftNotchFactor.UpdateData(strengthInput.ShaftNotchFactor, handler.IsSaved);
            CalculationPrecision.UpdateData(strengthInput.CalculationPrecision, handler.IsSaved);
            NumberOfGraphicPoints.UpdateData(strengthInput.NumberOfGraphicPoints, handler.IsSaved);
                                    
            // Save pass: selections and toggle states are read from the controls into the input.
            // The else branch does the reverse and also rebuilds visibility and enablement.
            if (handler.IsSaved)
            {
                #region Woodruff key

                // Woodruff key
                strengthInput.CalculationTargetForWoodruffKey = WoodruffCalculationTargetSelect.SelectedEnum;
                strengthInput.CalculationMethodForWoodruffKey = WoodruffCalculationMethodSelectControl.SelectedEnum;
                strengthInput.IsPreloadEnabled = PreloadToggle.IsChecked == true;
                strengthInput.UseOneSafetyFactor = UseOneSafetyFactorToggle.IsChecked == true;

                #endregion

                #region DIN6892B (general parameters)

                strengthInput.MaxInterferenceFitCalculationPrinciple = FrictionTorqueCalculationControl.SelectedEnum;

                #endregion

                #region DIN6892B (Dynamic factor)

                strengthInput.TypeOfLoadOfDrivingMachine = TypeOfLoadOfDrivingMachineSelectControl.SelectedEnum;
                strengthInput.TypeOfLoadOfDrivenMachine = TypeOfLoadOfDrivenMachineSelectControl.SelectedEnum;

                #endregion

                #region DIN6892B (Type of load)

                strengthInput.TypeOfLoad = TypeOfLoadSelectControl.SelectedEnum;
                // Without reverse, both reverse-torque controls are zeroed. The reverse frequency
                // is reset to 100, the lower end of its range, and then rebound with the same
                // range so the slider reflects the reset.
                if (strengthInput.TypeOfLoad == TypeOfLoad.WithoutReverse)
                {
                    MaximumReverseTorqueSlider.ParameterValueNumeric.Set(0, false);
                    MaximumReverseTorque.Set(0, false);
                    FrequencyOfReverses.ParameterValueNumeric.Set(100, false);
                    FrequencyOfReverses.UpdateData(handler.IsSaved, strengthInput.FrequencyOfReverses, new Range(100, 10000000000));
                }

                #endregion

                #region DIN6892B (material type)

                strengthInput.KeyMaterialType = KeyMaterialTypeSelectControl.SelectedEnum;
                strengthInput.ShaftMaterialType = ShaftMaterialTypeSelectControl.SelectedEnum;
                strengthInput.HubMaterialType = HubMaterialTypeSelectControl.SelectedEnum;
                strengthInput.ShaftMaterialPlasticityType = ShaftMaterialPlasticityTypeSelectControl.SelectedEnum;
                strengthInput.HubMaterialPlasticityType = HubMaterialPlasticityTypeSelectControl.SelectedEnum;

                #endregion

                #region DIN6892B (other)

                // Both flags follow the lock convention: an unchecked lock means manual entry is
                // on.
                strengthInput.IsManualActiveHubLengthInputOn = ActiveHubLength_c.LockState == CheckState.UnChecked;
                strengthInput.IsManualDynamicFactorInputOn = DynamicFactor_KA.LockState == CheckState.UnChecked;
                // Each pressure flag takes its checkbox value only while one of the other two
                // flags is true, and the checks run in order on the updated values. Example: all
                // three on and all three unchecked gives key = false, then shaft = false (hub is
                // still true), and hub stays true because key and shaft are now false.
                if (strengthInput.IsPressureOnShaftTakenIntoAccount || strengthInput.IsPressureOnHubTakenIntoAccount)
                    strengthInput.IsPressureOnKeyTakenIntoAccount = IsPressureOnKeyTakenIntoAccount.IsChecked == true;
                if (strengthInput.IsPressureOnKeyTakenIntoAccount || strengthInput.IsPressureOnHubTakenIntoAccount)
                    strengthInput.IsPressureOnShaftTakenIntoAccount = IsPressureOnShaftTakenIntoAccount.IsChecked == true;
                if (strengthInput.IsPressureOnKeyTakenIntoAccount || strengthInput.IsPressureOnShaftTakenIntoAccount)
                    strengthInput.IsPressureOnHubTakenIntoAccount = IsPressureOnHubTakenIntoAccount.IsChecked == true;
                strengthInput.IsShaftHubSlidingAllowed = IsShaftHubSlidingAllowed.IsChecked == true;

                // Inside the SuppressEvents scope, the lock state is read into the visibility flag
                // and the slider is shown or hidden. An unchecked lock means the slider is
                // visible.
                using (FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    strengthInput.IsFrequencyOfTorquePeaksSliderVisible = FrequencyOfTorquePeaks.ParameterValueNumeric.LockState == CheckState.UnChecked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }
                using (FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    strengthInput.IsFrequencyOfReversesSliderVisible = FrequencyOfReverses.ParameterValueNumeric.LockState == CheckState.UnChecked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }
                using (FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {
                    strengthInput.IsFrictionTorqueSliderVisible = FrictionTorque.ParameterValueNumeric.LockState == CheckState.UnChecked;
                    FrictionTorque.ChangeSliderVisibility();
                }

                #endregion
            }
            else
            {
                // The load pass takes the key type from CommonParameters, while the clamping
                // switch above uses the model's GeneralModelData.KeyType.
                KeyType keyType = handler.Input.CommonParameters.KeyType;

                #region DIN6892B (other and general parameters)

                // The machine load-type selectors are disabled while the dynamic factor K_A is
                // entered by hand.
                TypeOfLoadOfDrivingMachineSelectControl.IsEnabled = !strengthInput.IsManualDynamicFactorInputOn;
                TypeOfLoadOfDrivenMachineSelectControl.IsEnabled = !strengthInput.IsManualDynamicFactorInputOn;

                #endregion

                #region Woodruff key

                // The Woodruff target and method selectors are loaded in every case but shown only
                // for Woodruff keys.
                WoodruffCalculationTargetSelect.Load(strengthInput.CalculationTargetForWoodruffKey);
                WoodruffCalculationTargetSelect.IsVisible = keyType == KeyType.Woodruff;

                WoodruffCalculationMethodSelectControl.Load(strengthInput.CalculationMethodForWoodruffKey);
                WoodruffCalculationMethodSelectControl.IsVisible = keyType == KeyType.Woodruff;

                // The preload toggle is set inside a SuppressEvents scope. The
                // single-safety-factor toggle below is set without one.
                using (PreloadToggle.SuppressEvents())
                {
                    PreloadToggle.IsChecked = strengthInput.IsPreloadEnabled;
                }
                UseOneSafetyFactorToggle.IsChecked = strengthInput.UseOneSafetyFactor;

                #endregion

                #region DIN6892B (selected values)

                FrictionTorqueCalculationControl.Load(strengthInput.MaxInterferenceFitCalculationPrinciple);
                TypeOfLoadOfDrivingMachineSelectControl.Load(strengthInput.TypeOfLoadOfDrivingMachine);
                TypeOfLoadOfDrivenMachineSelectControl.Load(strengthInput.TypeOfLoadOfDrivenMachine);
                TypeOfLoadSelectControl.Load(strengthInput.TypeOfLoad);
                KeyMaterialTypeSelectControl.Load(strengthInput.KeyMaterialType);
                ShaftMaterialTypeSelectControl.Load(strengthInput.ShaftMaterialType);
                HubMaterialTypeSelectControl.Load(strengthInput.HubMaterialType);
                ShaftMaterialPlasticityTypeSelectControl.Load(strengthInput.ShaftMaterialPlasticityType);
                HubMaterialPlasticityTypeSelectControl.Load(strengthInput.HubMaterialPlasticityType);

                // 'c' and 'c0' always get opposite lock states. With manual active length on, 'c'
                // is unlocked and 'c0' locked. With it off, the reverse applies, so exactly one of
                // the two is editable.
                using (ActiveHubLength_c.SuppressEvents())
                {
                    ActiveHubLength_c.LockState = strengthInput.IsManualActiveHubLengthInputOn ? CheckState.UnChecked : CheckState.Checked;
                }
                using (HubLength_c0.SuppressEvents())
                {
                    HubLength_c0.LockState = strengthInput.IsManualActiveHubLengthInputOn ? CheckState.Checked : CheckState.UnChecked;
                }

                IsPressureOnKeyTakenIntoAccount.IsChecked = strengthInput.IsPressureOnKeyTakenIntoAccount;
                IsPressureOnShaftTakenIntoAccount.IsChecked = strengthInput.IsPressureOnShaftTakenIntoAccount;
                IsPressureOnHubTakenIntoAccount.IsChecked = strengthInput.IsPressureOnHubTakenIntoAccount;
                IsShaftHubSlidingAllowed.IsChecked = strengthInput.IsShaftHubSlidingAllowed;
                // The sliding option is shown only for parallel keys using DIN6892B.
                IsShaftHubSlidingAllowed.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                #endregion

                #region DIN6892B (Safety factor)

                // The per-part safety factors appear only for parallel keys with DIN6892B when
                // UseOneSafetyFactor is off. Example: for a Woodruff key KeySafetyFactor is
                // hidden, so the single SafetyFactor is shown.
                UseOneSafetyFactorToggle.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                KeySafetyFactor.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !strengthInput.UseOneSafetyFactor);
                ShaftSafetyFactor.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !strengthInput.UseOneSafetyFactor);
                HubSafetyFactor.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !strengthInput.UseOneSafetyFactor);
                SafetyFactor.IsVisible = !KeySafetyFactor.IsVisible;

                #endregion

                #region DIN6892B (Permissible load)

                // This predicate recurs throughout the branch. It is true for parallel keys with
                // DIN6892B, Niemann4 or Niemann5, or for Woodruff keys with Niemann4 or Niemann5.
                // Because && binds tighter than ||, each key type is paired only with its own
                // method list.
                KeyMaterialStressLimit.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                    ||
                                                    keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                    strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                                    );

                // The shaft and hub stress limits are needed only for parallel keys with DIN6892B.
                // The key limit above is also shown for the Niemann methods.
                ShaftMaterialStressLimit.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                HubMaterialStressLimit.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                #endregion

                // The friction factor is shown for taper and tangential keys. Preload is shown
                // only for taper keys with Acherkan, and the overload factor only for tangential
                // keys with Kulick.
                FrictionFactor.IsVisible = (keyType == KeyType.Taper || keyType == KeyType.Tangential);
                PreloadToggle.IsVisible = (keyType == KeyType.Taper && strengthInput.CalculationMethodForTaperKey == CalculationMethodForTaperKey.Acherkan);
                OverloadFactor.IsVisible = (keyType == KeyType.Tangential && strengthInput.CalculationMethodForTangentialKey == CalculationMethodForTangentialKey.Kulick);
                // The active key lengths appear only for DIN6892B parallel keys whose target is
                // the maximum stress or the maximum torque.
                ActiveKeyLengthOnShaft.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && (strengthInput.CalculationTarget == CalculationTarget.MaximumStress || strengthInput.CalculationTarget == CalculationTarget.MaximumTorque));
                ActiveKeyLengthOnHub.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && (strengthInput.CalculationTarget == CalculationTarget.MaximumStress || strengthInput.CalculationTarget == CalculationTarget.MaximumTorque));
                MaximumTorque.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                             strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                             strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                            ||
                                           keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                            strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                          );
                // The maximum torque can be edited for parallel and Woodruff keys and is greyed
                // out for all other key types.
                MaximumTorque.IsEnabled = (keyType == KeyType.Parallel || keyType == KeyType.Woodruff);

                #region DIN6892B (Friction torque and connection strength)

                // The friction torque group, slider plus numeric, is shown only for DIN6892B
                // parallel keys.
                FrictionTorque.SetGroupVisibility(keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                #endregion

                // The dynamic factor K_A uses the shared parallel-or-Woodruff Niemann predicate.
                DynamicFactor_KA.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                              strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                              strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                              ||
                                              keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                              strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                              );

                // The type-of-load selector is shown only for DIN6892B parallel keys, and its
                // value drives the enablement of the reverse controls below.
                TypeOfLoadSelectControl.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                #region DIN6892B (Type of Load)

                // The reverse-torque slider group is always hidden. Its parent is still enabled
                // only for loads with reverse, matching the numeric control.
                MaximumReverseTorqueSlider.SetGroupVisibility(false);
                MaximumReverseTorqueSlider.Parent.IsEnabled = strengthInput.TypeOfLoad == TypeOfLoad.WithReverse;

                // The numeric reverse torque is visible for DIN6892B parallel keys and editable
                // only when the load type is WithReverse.
                MaximumReverseTorque.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                MaximumReverseTorque.IsEnabled = strengthInput.TypeOfLoad == TypeOfLoad.WithReverse;

                // The reverse frequency group follows the same DIN6892B visibility rule and
                // WithReverse enablement rule as the reverse torque.
                FrequencyOfReverses.SetGroupVisibility(keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                FrequencyOfReverses.Parent.IsEnabled = strengthInput.TypeOfLoad == TypeOfLoad.WithReverse;

                #endregion

                // The torque-peak frequency uses the shared parallel-or-Woodruff Niemann
                // predicate. Reverses, by contrast, are limited to DIN6892B.
                FrequencyOfTorquePeaks.SetGroupVisibility(keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                          strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                          strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                          ||
                                                          keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                          strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                                          );

                // The keyway edge facets S1 and S2 apply only to DIN6892B parallel keys. The hub
                // diameters D1 and D2 below also appear for the Niemann methods.
                ShaftKeywayEdgeFacet_S1.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                HubKeywayEdgeFacet_S2.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                HubBigDiameter_D2.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                 strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                 strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                 ||
                                               keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                              );
                HubSmallDiameter_D1.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                 strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                 strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                 ||
                                                keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                               );
                // The load-point distance a0 follows the shared Niemann predicate, like D1 and D2.
                DistanceToForceLoadPoint_a0.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                ||
                                                         keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                                       );

                // 'c' and 'c0' follow the shared Niemann predicate, while 'c1' is limited to
                // DIN6892B parallel keys.
                ActiveHubLength_c.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                ||
                                                keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                              );
                HubLength_c0.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5
                                                                                )
                                                                                ||
                                                keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)

                                              );
                HubLength_c1.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                LoadPointPosition.SetGroupVisibility(keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                     strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                     strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                     ||
                                                     keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                     strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                                     );
                // The load-point controls can be used only while 'c' is locked. Entering 'c' by
                // hand disables them.
                LoadPointPosition.Parent.IsEnabled = ActiveHubLength_c.LockState != CheckState.UnChecked;
                LoadPointPosition.SetGroupVisibility(false);

                #region DIN6892B (Principle of calculation of maximum interference fit)

                // The fit principle and the inner shaft diameter appear only for DIN6892B parallel
                // keys whose target is the maximum torque.
                FrictionTorqueCalculationControl.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B &&
                                                              strengthInput.CalculationTarget == CalculationTarget.MaximumTorque);
                InnerShaftDiameter.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B &&
                                                strengthInput.CalculationTarget == CalculationTarget.MaximumTorque);

                #endregion

                // The machine load-type selectors follow the shared Niemann predicate, and their
                // enablement depends on the manual K_A flag set near the top of this branch.
                TypeOfLoadOfDrivingMachineSelectControl.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                                     strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                                     strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                                     ||
                                                                     keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                                     strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                                                     );
                TypeOfLoadOfDrivenMachineSelectControl.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                                     ||
                                                                    keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                                    strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                                                    );
                // The key material type is shown under the shared Niemann predicate, while the
                // shaft and hub material types are shown only for DIN6892B parallel keys.
                KeyMaterialTypeSelectControl.IsVisible = (keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                          strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                          strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                                                                                          ||
                                                            keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                            strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)
                                                         );
                ShaftMaterialTypeSelectControl.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                HubMaterialTypeSelectControl.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                // The plasticity selectors are limited to DIN6892B parallel keys, and their
                // selection also sets the stress-limit labels after this branch.
                ShaftMaterialPlasticityTypeSelectControl.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                HubMaterialPlasticityTypeSelectControl.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                // Both notch factors are limited to DIN6892B parallel keys. The shaft range still
                // changes with the material selection in both passes.
                KeyNotchFactor.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                ShaftNotchFactor.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                // The pressure toggles are visible only for DIN6892B parallel keys, whatever the
                // target.
                IsPressureOnKeyTakenIntoAccount.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                IsPressureOnShaftTakenIntoAccount.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                IsPressureOnHubTakenIntoAccount.IsVisible = (keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                // The pressure toggles can be changed only when the target is the stress or the
                // key length.
                IsPressureOnKeyTakenIntoAccount.IsEnabled = (strengthInput.CalculationTarget == CalculationTarget.MaximumStress || strengthInput.CalculationTarget == CalculationTarget.KeyLength);
                IsPressureOnShaftTakenIntoAccount.IsEnabled = (strengthInput.CalculationTarget == CalculationTarget.MaximumStress || strengthInput.CalculationTarget == CalculationTarget.KeyLength);
                IsPressureOnHubTakenIntoAccount.IsEnabled = (strengthInput.CalculationTarget == CalculationTarget.MaximumStress || strengthInput.CalculationTarget == CalculationTarget.KeyLength);

                // Precision and graphic point count are bound above but are never shown on this
                // page.
                CalculationPrecision.IsVisible = false;
                NumberOfGraphicPoints.IsVisible = false;
                // This reverses the mapping used on save: a stored visible flag becomes an
                // unchecked lock, and ChangeSliderVisibility then shows the slider. Doing it under
                // SuppressEvents keeps the lock change from acting as a user edit.
                using (FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfTorquePeaks.ParameterValueNumeric.LockState = strengthInput.IsFrequencyOfTorquePeaksSliderVisible ? CheckState.UnChecked : CheckState.Checked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }
                using (FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfReverses.ParameterValueNumeric.LockState = strengthInput.IsFrequencyOfReversesSliderVisible ? CheckState.UnChecked : CheckState.Checked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }
                using (FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {
                    FrictionTorque.ParameterValueNumeric.LockState = strengthInput.IsFrictionTorqueSliderVisible ? CheckState.UnChecked : CheckState.Checked;
                    FrictionTorque.ChangeSliderVisibility();
                }
            }
            // This runs after both branches, so the label always follows the plasticity selection
            // that is current at that point: yield point for Plastic, tensile strength otherwise.
            if (ShaftMaterialPlasticityTypeSelectControl.SelectedEnum == MaterialPlasticityType.Plastic)
            {
                ShaftMaterialStressLimit.Label = Resources.IDS_KeyJoint_Strength_ShaftMaterialYieldPoint;
            }
            else
            {
                ShaftMaterialStressLimit.Label = Resources.IDS_KeyJoint_Strength_ShaftMaterialTensileStrength;
            }
            if (HubMaterialPlasticityTypeSelectControl.SelectedEnum == MaterialPlasticityType.Plastic)
            {
                HubMaterialStressLimit.Label = Resources.IDS_KeyJoint_Strength_HubMaterialYieldPoint;
            }
            else
            {
                HubMaterialStressLimit.Label = Resources.IDS_KeyJoint_Strength_HubMaterialTensileStrength;
            }

            #region Woodruff Key

            // This runs after both branches, so it overrides whatever selection was loaded. When
            // the key creation type is not Standard, Niemann4 and Niemann5 are disabled. A
            // selection of either falls back to Anuriev, which is written to the input and
            // reloaded into the control.
            if (!userKeysMode)
            {
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann4, false);
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann5, false);
                if (WoodruffCalculationMethodSelectControl.SelectedEnum == CalculationMethodForWoodruffKey.Niemann4 ||
                    WoodruffCalculationMethodSelectControl.SelectedEnum == CalculationMethodForWoodruffKey.Niemann5)
                {
                    strengthInput.CalculationMethodForWoodruffKey = CalculationMethodForWoodruffKey.Anuriev;
                    WoodruffCalculationMethodSelectControl.Load(strengthInput.CalculationMethodForWoodruffKey);
                }
            }
            else
            {
                // For Standard creation both Niemann methods are enabled again, undoing a block
                // left over from an earlier pass.
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann4, true);
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann5, true);
            }

            #endregion

            // Called last, after every control's value, visibility, label and method availability
            // has been settled for this pass.
            SetHints(handler);
        }
    }
}
