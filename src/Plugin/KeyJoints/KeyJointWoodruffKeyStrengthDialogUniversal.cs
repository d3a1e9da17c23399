/*
 * Builds a strength-calculation page for parallel and Woodruff key joints and keeps it in step
 * with the KeyJointStrengthInput held by the dialog handler. The constructor creates each control,
 * adds it to Parent and ties it to dialogEvents. UpdateData first clamps stored inputs against
 * shaft, hub and key geometry and copies material constants into the stress model data. Then,
 * depending on handler.IsSaved, it either reads control selections and lock states into the input
 * or loads the input into the controls and recomputes visibility and enabling from key type and
 * calculation method. Last it limits the Woodruff method list for non-standard keys and refreshes
 * hints.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// One page serves both key types; the key type and selected calculation method decide which
    /// controls are shown on each load.
    /// </summary>
    class KeyJointWoodruffKeyStrengthDialogUniversal : KeyJointWoodruffKeyStrengthDialog
    {
        /// <summary>
        /// Shown only when the common key type is Woodruff; its selection is saved to
        /// CalculationTargetForWoodruffKey.
        /// </summary>
        internal WoodruffCalculationTargetSelectControl WoodruffCalculationTargetSelect { get; }
        /// <summary>
        /// Shown only for Woodruff keys; for non-standard keys its Niemann4 and Niemann5 items are
        /// disabled in UpdateData.
        /// </summary>
        internal WoodruffCalculationMethodSelectControl WoodruffCalculationMethodSelectControl { get; }
        internal NumericInputControl SafetyFactor { get; }
        internal NumericInputControl KeyMaterialStressLimit { get; }
        internal NumericInputControl MaximumTorque { get; }
        internal TypeOfLoadOfDrivingMachineSelectControl TypeOfLoadOfDrivingMachineSelectControl { get; }
        internal TypeOfLoadOfDrivenMachineSelectControl TypeOfLoadOfDrivenMachineSelectControl { get; }
        /// <summary>
        /// Has an optional lock; its unlocked state is saved as IsManualDynamicFactorInputOn, which
        /// disables both machine load-type selectors on load.
        /// </summary>
        internal NumericInputControl DynamicFactor_KA { get; }
        /// <summary>
        /// Slider with a numeric field; the numeric's lock state decides whether the slider is
        /// shown and is stored as IsFrequencyOfTorquePeaksSliderVisible.
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfTorquePeaks { get; }
        internal NumericInputControl HubBigDiameter_D2 { get; }
        internal NumericInputControl HubSmallDiameter_D1 { get; }
        internal NumericInputControl DistanceToForceLoadPoint_a0 { get; }
        /// <summary>
        /// Locked in opposite state to HubLength_c0; only this control's lock is saved, as
        /// IsManualActiveHubLengthInputOn.
        /// </summary>
        internal NumericInputControl ActiveHubLength_c { get; }
        internal NumericInputControl HubLength_c0 { get; }
        /// <summary>
        /// Disabled and filled from the assembly's hub length when a native hub is selected;
        /// visible only for parallel keys using DIN6892B.
        /// </summary>
        internal NumericInputControl HubLength_c1 { get; }
        internal KeyMaterialTypeSelectControl KeyMaterialTypeSelectControl { get; }


        /// <summary>
        /// Select controls are added through Parent.Add and subscribed with SubscribeToChanges
        /// explicitly, while AddNumeric and AddSliderNumericLog receive dialogEvents themselves.
        /// </summary>
        public KeyJointWoodruffKeyStrengthDialogUniversal(DialogEvents dialogEvents) : base(dialogEvents)
        {
            WoodruffCalculationTargetSelect = Parent.Add(new WoodruffCalculationTargetSelectControl());
            dialogEvents.SubscribeToChanges(WoodruffCalculationTargetSelect);

            WoodruffCalculationMethodSelectControl = Parent.Add(new WoodruffCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(WoodruffCalculationMethodSelectControl);

            SafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_SafetyFactor);
            SafetyFactor.SetRange(1, 5);

            KeyMaterialStressLimit = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint);
            // The lower bound is a tiny positive value rather than 0, so the stress limit entered
            // here stays strictly above zero.
            KeyMaterialStressLimit.SetRange(0.00001, 2000);

            // No range is set here; UpdateData instead raises the stored maximum torque to at
            // least the operating torque.
            MaximumTorque = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumTorque);

            TypeOfLoadOfDrivingMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivingMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivingMachineSelectControl);

            TypeOfLoadOfDrivenMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivenMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivenMachineSelectControl);

            DynamicFactor_KA = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_DynamicFactor_KA);
            DynamicFactor_KA.SetRange(1, 10);
            // Optional lock that the user unlocks by hand; SubscribeToLockChanges reports toggles,
            // and the unlocked state means the factor is entered manually.
            DynamicFactor_KA.LockMode = ToolVisibility.Optional;
            DynamicFactor_KA.LockBehavior = ControlLockBehavior.ManualUnlock;
            dialogEvents.SubscribeToLockChanges(DynamicFactor_KA);

            FrequencyOfTorquePeaks = AddSliderNumericLog(dialogEvents, Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks);

            HubBigDiameter_D2 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2);

            HubSmallDiameter_D1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1);

            DistanceToForceLoadPoint_a0 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0);

            ActiveHubLength_c = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveHubLength_c);
            // Same optional manual-unlock lock as DynamicFactor_KA, also subscribed for lock
            // changes.
            ActiveHubLength_c.LockMode = ToolVisibility.Optional;
            ActiveHubLength_c.LockBehavior = ControlLockBehavior.ManualUnlock;
            dialogEvents.SubscribeToLockChanges(ActiveHubLength_c);

            // HubLength_c0 gets a lock but no lock subscription of its own; Link pairs it with
            // ActiveHubLength_c, and UpdateData sets the two locks opposite from one flag.
            HubLength_c0 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubLength_c0);
            HubLength_c0.LockMode = ToolVisibility.Optional;
            HubLength_c0.LockBehavior = ControlLockBehavior.ManualUnlock;
            Link(ActiveHubLength_c, HubLength_c0);

            HubLength_c1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubLength_c1);

            KeyMaterialTypeSelectControl = Parent.Add(new KeyMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(KeyMaterialTypeSelectControl);
        }

        /// <summary>
        /// Reads handler.Input (ParallelKey, Strength, CommonParameters, OperatingCharacteristics)
        /// and handler.KeyModelData sub-objects, so all must be present. Clamping and material
        /// copying run on every call before the save/load branch; the Woodruff method restriction
        /// and SetHints run after it in both directions.
        /// </summary>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // Taken from the parallel-key model even when the key is Woodruff; it only gates the
            // Niemann4 and Niemann5 Woodruff methods at the end.
            bool isStandardKey = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;

            KeyJointStrengthInput strengthInput = handler.Input.Strength;

            // Used for visibility below; the geometry clamp switch reads a different field,
            // KeyModelData.GeneralModelData.KeyType.
            KeyType keyType = handler.Input.CommonParameters.KeyType;

            // Maximum torque may not be below the operating torque, e.g. stored 50 with operating
            // torque 80 becomes 80.
            if (strengthInput.MaximumTorque.Value < handler.Input.OperatingCharacteristics.Torque)
            {
                strengthInput.MaximumTorque.Set(handler.Input.OperatingCharacteristics.Torque);
            }

            // D1 is kept just above the shaft diameter: shaft 30 and D1 25 gives D1 = 30.00001.
            if (strengthInput.HubSmallDiameter_D1.Value < handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 0.00001)
            {
                strengthInput.HubSmallDiameter_D1.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 0.00001);
            }

            // Runs after the D1 clamp, so D2 is compared with the corrected D1; with D1 = 30.00001
            // and D2 28, D2 becomes D1.
            if (strengthInput.HubBigDiameter_D2.Value < strengthInput.HubSmallDiameter_D1.Value)
            {
                strengthInput.HubBigDiameter_D2.Set(strengthInput.HubSmallDiameter_D1);
            }

            // Negative load-point distances are raised to 0.
            if (strengthInput.DistanceToForceLoadPoint_a0.Value < 0)
            {
                strengthInput.DistanceToForceLoadPoint_a0.Set(0);
            }

            // Caps the active and overall hub lengths at the key's bearing length: key length for
            // parallel keys, key width for Woodruff keys. Any other key type skips this cap.
            switch (handler.KeyModelData.GeneralModelData.KeyType)
            {
                case KeyType.Parallel:
                    {
                        // Example: key length 40 and active hub length 45 gives 40.
                        if (strengthInput.ActiveHubLength_c.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)  
                        {
                            strengthInput.ActiveHubLength_c.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                        }

                        if (strengthInput.HubLength_c0.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
                        {
                            strengthInput.HubLength_c0.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                        }
                        break;
                    }
                case KeyType.Woodruff:
                    {
                        // Woodruff keys use the key width as the cap instead of a length.
                        if (strengthInput.ActiveHubLength_c.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW) 
                        {
                            strengthInput.ActiveHubLength_c.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                        }

                        if (strengthInput.HubLength_c0.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW)
                        {
                            strengthInput.HubLength_c0.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                        }
                        break;
                    }
            }

            // Runs after the upper cap, so if the key length or width is 0 or negative the lower
            // bound 0.00001 wins over it.
            if (strengthInput.ActiveHubLength_c.Value < 0.00001)
            {
                strengthInput.ActiveHubLength_c.Set(0.00001);
            }

            if (strengthInput.HubLength_c0.Value < 0.00001)
            {
                strengthInput.HubLength_c0.Set(0.00001);
            }

            // HubLength_c1 only has this lower bound; no upper cap applies to it.
            if (strengthInput.HubLength_c1.Value < 0.00001)
            {
                strengthInput.HubLength_c1.Set(0.00001);
            }

            // Inner shaft diameter is held in 0 to shaft diameter minus 0.00001, e.g. shaft 30 and
            // inner 30 becomes 29.99999.
            if (strengthInput.InnerShaftDiameter.Value < 0)
            {
                strengthInput.InnerShaftDiameter.Set(0);
            }

            if (strengthInput.InnerShaftDiameter.Value >= handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 0.00001)
            {
                strengthInput.InnerShaftDiameter.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 0.00001);
            }

            // For a native shaft the inner diameter is overwritten from the shaft keyway after the
            // clamps above, so that value is taken as given.
            if (handler.KeyModelData.ShaftKeywayModelData.IsNativeShaftSelected)
            {
                strengthInput.InnerShaftDiameter.Set(handler.Input.ParallelKey.ShaftKeyway.ShaftInnerDiameter);
            }

            // For a native hub, c1 and D1 are taken from the assembly and hub keyway, replacing
            // the values clamped above, and their controls are disabled; otherwise both controls
            // are enabled again.
            if (handler.KeyModelData.HubKeywayModelData.IsNativeHubSelected)
            {
                strengthInput.HubLength_c1.Set(handler.Input.ParallelKey.Assembly.HubLength);
                // The stress model's hub length at shaft diameter is assigned only in this
                // native-hub branch.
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

            // Material constants are copied on every call, whether saving or loading, so the
            // stress model follows the currently chosen shaft and hub materials.
            handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor = handler.Input.OperatingCharacteristics.ShaftMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue = handler.Input.OperatingCharacteristics.ShaftMaterial.ElasticModulus;
            handler.KeyModelData.StressCalculationModelData.HubPoissonFactor = handler.Input.OperatingCharacteristics.HubMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.HubElasticityValue = handler.Input.OperatingCharacteristics.HubMaterial.ElasticModulus;

            // Each numeric control is synced with its parameter and told handler.IsSaved; the
            // values exchanged are the ones already clamped above.
            SafetyFactor.UpdateData(strengthInput.SafetyFactor, handler.IsSaved);

            KeyMaterialStressLimit.UpdateData(strengthInput.KeyMaterialStressLimit, handler.IsSaved);

            MaximumTorque.UpdateData(strengthInput.MaximumTorque, handler.IsSaved);

            DynamicFactor_KA.UpdateData(strengthInput.DynamicFactor_KA, handler.IsSaved, false);

            // The frequency range 100 to 100000000 is applied on every update rather than in the
            // constructor.
            FrequencyOfTorquePeaks.UpdateData(handler.IsSaved, 
                                              strengthInput.FrequencyOfTorquePeaks, 
                                              new TFlex.Dialogs.Range(100, 100000000));

            HubBigDiameter_D2.UpdateData(strengthInput.HubBigDiameter_D2, handler.IsSaved);

            HubSmallDiameter_D1.UpdateData(strengthInput.HubSmallDiameter_D1, handler.IsSaved);

            DistanceToForceLoadPoint_a0.UpdateData(strengthInput.DistanceToForceLoadPoint_a0, handler.IsSaved);

            ActiveHubLength_c.UpdateData(strengthInput.ActiveHubLength_c, handler.IsSaved);

            HubLength_c0.UpdateData(strengthInput.HubLength_c0, handler.IsSaved);

            HubLength_c1.UpdateData(strengthInput.HubLength_c1, handler.IsSaved);

            // Save direction: enum selections and lock states are read from the controls into the
            // input.
            if (handler.IsSaved)
            {
                strengthInput.CalculationTargetForWoodruffKey = WoodruffCalculationTargetSelect.SelectedEnum;

                strengthInput.CalculationMethodForWoodruffKey = WoodruffCalculationMethodSelectControl.SelectedEnum;

                strengthInput.TypeOfLoadOfDrivingMachine = TypeOfLoadOfDrivingMachineSelectControl.SelectedEnum;

                strengthInput.TypeOfLoadOfDrivenMachine = TypeOfLoadOfDrivenMachineSelectControl.SelectedEnum;

                strengthInput.KeyMaterialType = KeyMaterialTypeSelectControl.SelectedEnum;

                // Unchecked lock means manual entry; HubLength_c0's lock is not saved, because on
                // load it is derived from this same flag.
                strengthInput.IsManualActiveHubLengthInputOn = ActiveHubLength_c.LockState == CheckState.Unchecked;

                strengthInput.IsManualDynamicFactorInputOn = DynamicFactor_KA.LockState == CheckState.Unchecked;

                // Reading the lock state and changing slider visibility happen inside a
                // SuppressEvents scope, closed by the using block.
                using (var eventSuppressor = FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    // Unchecked numeric lock maps to a visible slider; the load branch applies the
                    // inverse mapping.
                    strengthInput.IsFrequencyOfTorquePeaksSliderVisible = FrequencyOfTorquePeaks.ParameterValueNumeric.LockState == CheckState.Unchecked;

                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }
            }
            else
            {
                // Load direction: the machine load-type selectors are editable only while the
                // dynamic factor is not entered manually.
                TypeOfLoadOfDrivingMachineSelectControl.IsEnabled = strengthInput.IsManualDynamicFactorInputOn == false;

                TypeOfLoadOfDrivenMachineSelectControl.IsEnabled = strengthInput.IsManualDynamicFactorInputOn == false;

                // Woodruff target and method selectors are loaded in any case but shown only for
                // Woodruff keys.
                WoodruffCalculationTargetSelect.Load(strengthInput.CalculationTargetForWoodruffKey);
                WoodruffCalculationTargetSelect.IsVisible = keyType == KeyType.Woodruff;

                WoodruffCalculationMethodSelectControl.Load(strengthInput.CalculationMethodForWoodruffKey);
                WoodruffCalculationMethodSelectControl.IsVisible = keyType == KeyType.Woodruff;

                TypeOfLoadOfDrivingMachineSelectControl.Load(strengthInput.TypeOfLoadOfDrivingMachine);
                TypeOfLoadOfDrivenMachineSelectControl.Load(strengthInput.TypeOfLoadOfDrivenMachine);
                KeyMaterialTypeSelectControl.Load(strengthInput.KeyMaterialType);

                // One flag sets both locks oppositely: manual input on gives c Unchecked and c0
                // Checked, off gives c Checked and c0 Unchecked.
                using (var eventSuppressor = ActiveHubLength_c.SuppressEvents())
                {
                    ActiveHubLength_c.LockState = strengthInput.IsManualActiveHubLengthInputOn ? CheckState.Unchecked : CheckState.Checked;
                }

                using (var eventSuppressor = HubLength_c0.SuppressEvents())
                {
                    HubLength_c0.LockState = strengthInput.IsManualActiveHubLengthInputOn ? CheckState.Checked : CheckState.Unchecked;
                }

                // Visibility rule repeated for most controls below: shown for parallel keys with
                // DIN6892B, Niemann4 or Niemann5, or Woodruff keys with Niemann4 or Niemann5; e.g.
                // a Woodruff key with Anuriev hides them. Changing the rule means editing each
                // copy.
                KeyMaterialStressLimit.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                                   (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                    strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                MaximumTorque.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                            strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                            strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                           (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                            strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                // Enabled for both parallel and Woodruff key types; any other type disables it.
                MaximumTorque.IsEnabled = keyType == KeyType.Parallel || keyType == KeyType.Woodruff;

                DynamicFactor_KA.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                               strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                               strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                              (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                               strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                FrequencyOfTorquePeaks.SetGroupVisibility((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                           strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                           strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                                          (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                           strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                HubBigDiameter_D2.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                               (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                HubSmallDiameter_D1.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                  strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                  strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                                 (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                  strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                DistanceToForceLoadPoint_a0.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                          strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                          strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                                         (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                          strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                ActiveHubLength_c.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                               (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                HubLength_c0.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                           strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                           strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                          (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                           strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                // Narrower than the shared rule: only parallel keys with DIN6892B show c1, never
                // Woodruff keys.
                HubLength_c1.IsVisible = keyType == KeyType.Parallel && strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                TypeOfLoadOfDrivingMachineSelectControl.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                                      strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                                      strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                                                     (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                                      strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                TypeOfLoadOfDrivenMachineSelectControl.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                                    strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                                                   (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                                    strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                KeyMaterialTypeSelectControl.IsVisible = ((keyType == KeyType.Parallel && (strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B ||
                                                                                           strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 ||
                                                                                           strengthInput.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)) ||
                                                          (keyType == KeyType.Woodruff && (strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 ||
                                                                                           strengthInput.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5)));

                // Inverse of the save mapping: a stored visible slider gives an Unchecked numeric
                // lock, then slider visibility is refreshed under suppressed events.
                using (var eventSuppressor = FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfTorquePeaks.ParameterValueNumeric.LockState = strengthInput.IsFrequencyOfTorquePeaksSliderVisible ? CheckState.Unchecked : CheckState.Checked;

                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }
            }

            // Applies after either branch: non-standard keys lose the Niemann4 and Niemann5
            // Woodruff methods, and a selected one falls back to Anuriev in both input and
            // control; standard keys get them enabled again.
            if (isStandardKey == false)
            {
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann4, false);
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann5, false);

                // Checks the control's selection, not the input; when saving, this fallback
                // overrides the value just copied from the control.
                if (WoodruffCalculationMethodSelectControl.SelectedEnum == CalculationMethodForWoodruffKey.Niemann4 || 
                    WoodruffCalculationMethodSelectControl.SelectedEnum == CalculationMethodForWoodruffKey.Niemann5)
                {
                    strengthInput.CalculationMethodForWoodruffKey = CalculationMethodForWoodruffKey.Anuriev;
                    WoodruffCalculationMethodSelectControl.Load(strengthInput.CalculationMethodForWoodruffKey);
                }
            }
            else
            {
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann4, true);
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann5, true);
            }

            // SetHints runs after all values, states and method restrictions above have been
            // applied.
            SetHints(handler);
        }
    }
}
