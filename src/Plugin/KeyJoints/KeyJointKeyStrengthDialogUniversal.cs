/*
 * Builds the strength-calculation panel of the key joint dialog and keeps it in step with the
 * strength input of a key joint. The constructor creates every control once, adds it to the base
 * Parent container and registers it with DialogEvents so that edits and lock toggles are reported.
 * UpdateData runs on each pass with a KeyJointDialogHandler. It first clamps
 * handler.Input.Strength values against the assembly geometry, recomputes the maximal friction
 * torque into both the input and StressCalculationModelData, and syncs the numeric controls. It
 * then either copies selector and toggle state into the input (handler.IsSaved) or loads the input
 * into the controls and sets their visibility from key type and calculation method. Finally it
 * relabels stress limits, limits the method choices for non-standard keys and calls SetHints.
 */
using System;

using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Every control is a get-only property assigned once in the constructor, so the instances
    /// UpdateData reads and writes on each pass are always the ones registered with DialogEvents;
    /// only MaximumReverseTorque also has a setter.
    /// </summary>
    internal class KeyJointKeyStrengthDialogUniversal : KeyJointStrengthDialog
    {
        #region Данные

        /// <summary>
        /// Target selector for key types other than Woodruff and tangential; its CalculationTarget
        /// decides whether the active key lengths, the friction torque principle and the inner
        /// shaft diameter are shown, and whether the pressure toggles can be edited.
        /// </summary>
        internal CalculationTargetSelectControl CalculationTargetSelect { get; }

        /// <summary>
        /// Woodruff keys store their target in a separate input field,
        /// CalculationTargetForWoodruffKey, so switching key type does not overwrite the target
        /// chosen for another type.
        /// </summary>
        internal WoodruffCalculationTargetSelectControl WoodruffCalculationTargetSelect { get; }

        /// <summary>
        /// Tangential counterpart of the Woodruff target selector, shown only when the key type is
        /// tangential.
        /// </summary>
        internal TangentialCalculationTargetSelectControl TangentialCalculationTargetSelect { get; }

        /// <summary>
        /// One method selector per key type; UpdateData loads all five but shows only the one
        /// matching the key type, and the parallel and Woodruff selections decide the visibility of
        /// most other controls.
        /// </summary>
        internal ParallelCalculationMethodSelectControl ParallelCalculationMethodSelectControl { get; }

        internal WoodruffCalculationMethodSelectControl WoodruffCalculationMethodSelectControl { get; }

        internal TaperCalculationMethodSelectControl TaperCalculationMethodSelectControl { get; }

        internal TangentialCalculationMethodSelectControl TangentialCalculationMethodSelectControl { get; }

        internal CylindricalCalculationMethodSelectControl CylindricalCalculationMethodSelectControl { get; }

        /// <summary>
        /// Single safety factor, shown exactly when KeySafetyFactor is hidden, so it stands in for
        /// the three separate factors below.
        /// </summary>
        internal NumericInputControl SafetyFactor { get; }

        internal NumericInputControl KeySafetyFactor { get; }

        internal NumericInputControl ShaftSafetyFactor { get; }

        internal NumericInputControl HubSafetyFactor { get; }

        /// <summary>
        /// Shown only for parallel keys under DIN6892B; when checked there, the key, shaft and hub
        /// factors are hidden and SafetyFactor is shown instead.
        /// </summary>
        internal ToggleControl UseOneSafetyFactorToggle { get; }

        /// <summary>
        /// Key material stress limit; unlike the shaft and hub limits its label is fixed at
        /// construction and is not switched by a plasticity selector.
        /// </summary>
        internal NumericInputControl KeyMaterialStressLimit { get; }

        /// <summary>
        /// Shaft and hub stress limits change their label between yield point and tensile strength
        /// at the end of each UpdateData pass, following the matching plasticity selector.
        /// </summary>
        internal NumericInputControl ShaftMaterialStressLimit { get; }

        internal NumericInputControl HubMaterialStressLimit { get; }

        internal NumericInputControl FrictionFactor { get; }

        internal NumericInputControl OverloadFactor { get; }

        internal ToggleControl PreloadToggle { get; }

        /// <summary>
        /// Lockable inputs: the lock state, not the value, is what UpdateData turns into
        /// IsKeyLengthOnShaftInputManual and IsKeyLengthOnHubInputManual on every pass.
        /// </summary>
        internal NumericInputControl ActiveKeyLengthOnShaft { get; }

        internal NumericInputControl ActiveKeyLengthOnHub { get; }

        internal NumericInputControl MaximumTorque { get; }

        /// <summary>
        /// Selects the MaxInterferenceFitCalculationPrinciple; UpdateData disables it and forces
        /// UsingMaxPossibleFit whenever the tolerance difference S is zero or negative.
        /// </summary>
        internal MaxInterferenceFitCalculationPrincipleControl FrictionTorqueCalculationControl { get; }

        /// <summary>
        /// Slider group with no fixed range: each UpdateData pass passes a range from 0 to the
        /// maximal friction torque it has just recomputed.
        /// </summary>
        internal SliderNumericGroup FrictionTorque { get; }

        internal TypeOfLoadOfDrivingMachineSelectControl TypeOfLoadOfDrivingMachineSelectControl { get; }

        internal TypeOfLoadOfDrivenMachineSelectControl TypeOfLoadOfDrivenMachineSelectControl { get; }

        /// <summary>
        /// Lockable factor limited to 1 to 10; an unchecked lock means manual input, which disables
        /// both machine load type selectors when the model is loaded into the form.
        /// </summary>
        internal NumericInputControl DynamicFactor_KA { get; }

        internal TypeOfLoadSelectControl TypeOfLoadSelectControl { get; }

        /// <summary>
        /// Slider group bound to the same input.MaximumReverseTorque parameter as the numeric field
        /// below; its own group is always hidden, and its range tops out at the current maximum
        /// torque.
        /// </summary>
        internal SliderNumericGroup MaximumReverseTorqueSlider { get; }

        /// <summary>
        /// Numeric field for the reverse torque, enabled only while the load type is WithReverse
        /// and zeroed when the saved load type is WithoutReverse.
        /// </summary>
        internal NumericInputControl MaximumReverseTorque { get; set; }

        /// <summary>
        /// Logarithmic slider groups; UpdateData gives reverses a range of 1E+2 to 1E+10 and torque
        /// peaks 1E+2 to 1E+8, and each slider's visibility follows the lock of its numeric part.
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfReverses { get; }

        internal SliderNumericLogGroup FrequencyOfTorquePeaks { get; }

        internal NumericInputControl ShaftKeywayEdgeFacet_S1 { get; }

        internal NumericInputControl HubKeywayEdgeFacet_S2 { get; }

        /// <summary>
        /// Kept no smaller than HubSmallDiameter_D1 by UpdateData, which in turn keeps D1 just
        /// above the shaft diameter.
        /// </summary>
        internal NumericInputControl HubBigDiameter_D2 { get; }

        internal NumericInputControl HubSmallDiameter_D1 { get; }

        internal NumericInputControl DistanceToForceLoadPoint_a0 { get; }

        internal NumericInputControl ActiveHubLength_c { get; }

        internal NumericInputControl HubLength_c1 { get; }

        /// <summary>
        /// Slider with range 0 to 100; its container is enabled only while ActiveHubLength_c is
        /// locked, and the slider group itself is hidden.
        /// </summary>
        internal SliderNumericGroup LoadPointPosition { get; }

        /// <summary>
        /// Kept between 0 and the shaft diameter minus 1E-5, or taken from the native shaft and
        /// disabled when one is selected.
        /// </summary>
        internal NumericInputControl InnerShaftDiameter { get; }

        internal KeyMaterialTypeSelectControl KeyMaterialTypeSelectControl { get; }

        internal ShaftMaterialTypeSelectControl ShaftMaterialTypeSelectControl { get; }

        internal HubMaterialTypeSelectControl HubMaterialTypeSelectControl { get; }

        /// <summary>
        /// The shaft and hub plasticity selectors are two instances of the same type told apart
        /// only by their Label; each one picks the label of the matching stress limit.
        /// </summary>
        internal MaterialPlasticityTypeSelectControl ShaftMaterialPlasticityTypeSelectControl { get; }

        internal MaterialPlasticityTypeSelectControl HubMaterialPlasticityTypeSelectControl { get; }

        /// <summary>
        /// Key notch factor has a fixed range of 1.1 to 1.4, while the shaft notch factor gets its
        /// range in UpdateData from the shaft material type.
        /// </summary>
        internal NumericInputControl KeyNotchFactor { get; }

        internal NumericInputControl ShaftNotchFactor { get; }

        /// <summary>
        /// Pressure toggles start checked; when saving, UpdateData lets each flag change only while
        /// another flag is already true, so once one of them is set, at least one stays set.
        /// </summary>
        internal ToggleControl IsPressureOnKeyTakenIntoAccount { get; }

        internal ToggleControl IsPressureOnShaftTakenIntoAccount { get; }

        internal ToggleControl IsPressureOnHubTakenIntoAccount { get; }

        /// <summary>
        /// Synced with the input on every pass but always hidden when the model is loaded into the
        /// form.
        /// </summary>
        internal NumericInputControl CalculationPrecision { get; }

        internal NumericInputControl NumberOfGraphicPoints { get; }

        internal ToggleControl IsShaftHubSlidingAllowed { get; }

        #endregion

        /// <summary>
        /// Creates the controls in a fixed order and registers each with dialogEvents. Selectors
        /// and toggles are added through Parent.Add and subscribed with SubscribeToChanges, numeric
        /// and slider fields come from the base helpers AddNumeric, AddSliderNumeric and
        /// AddSliderNumericLog, and lockable numerics are also subscribed with
        /// SubscribeToLockChanges so that toggling a lock is reported as well as editing the value.
        /// </summary>
        internal KeyJointKeyStrengthDialogUniversal(DialogEvents dialogEvents)
            : base(dialogEvents)
        {
            CalculationTargetSelect = Parent.Add(new CalculationTargetSelectControl());
            dialogEvents.SubscribeToChanges(CalculationTargetSelect);

            WoodruffCalculationTargetSelect = Parent.Add(new WoodruffCalculationTargetSelectControl());
            dialogEvents.SubscribeToChanges(WoodruffCalculationTargetSelect);

            TangentialCalculationTargetSelect = Parent.Add(new TangentialCalculationTargetSelectControl());
            dialogEvents.SubscribeToChanges(TangentialCalculationTargetSelect);

            ParallelCalculationMethodSelectControl = Parent.Add(new ParallelCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(ParallelCalculationMethodSelectControl);

            WoodruffCalculationMethodSelectControl = Parent.Add(new WoodruffCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(WoodruffCalculationMethodSelectControl);

            TaperCalculationMethodSelectControl = Parent.Add(new TaperCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(TaperCalculationMethodSelectControl);

            TangentialCalculationMethodSelectControl = Parent.Add(new TangentialCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(TangentialCalculationMethodSelectControl);

            CylindricalCalculationMethodSelectControl = Parent.Add(new CylindricalCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(CylindricalCalculationMethodSelectControl);

            // Starts unchecked; UpdateData later loads the stored UseOneSafetyFactor into it.
            UseOneSafetyFactorToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_KeyJoint_Strength_UseOneSafetyFactorToggle });
            dialogEvents.SubscribeToChanges(UseOneSafetyFactorToggle);

            SafetyFactor = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_SafetyFactor);
            // All four safety factors share the range 1 to 5, and SafetyFactor takes the place of
            // the other three when they are hidden.
            SafetyFactor.SetRange(1d, 5d);

            KeySafetyFactor = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_KeySafetyFactor);
            KeySafetyFactor.SetRange(1d, 5d);

            ShaftSafetyFactor = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_ShaftSafetyFactor);
            ShaftSafetyFactor.SetRange(1d, 5d);

            HubSafetyFactor = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_HubSafetyFactor);
            HubSafetyFactor.SetRange(1d, 5d);

            KeyMaterialStressLimit = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint);
            // The lower bound of 1E-5 keeps every material stress limit strictly positive; the
            // upper bound is 2000.
            KeyMaterialStressLimit.SetRange(1E-5d, 2000d);

            ShaftMaterialStressLimit = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_ShaftMaterialYieldPoint);
            ShaftMaterialStressLimit.SetRange(1E-5d, 2000d);

            HubMaterialStressLimit = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_HubMaterialYieldPoint);
            HubMaterialStressLimit.SetRange(1E-5d, 2000d);

            FrictionFactor = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_FrictionFactor);
            // Friction factor is kept above zero and at most 1.
            FrictionFactor.SetRange(1E-5d, 1d);

            OverloadFactor = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_OverloadFactor);
            // Overload factor range is 1 to 10, the same as DynamicFactor_KA.
            OverloadFactor.SetRange(1d, 10d);

            PreloadToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_KeyJoint_Strength_IsPreloadEnabled });
            dialogEvents.SubscribeToChanges(PreloadToggle);

            ActiveKeyLengthOnShaft = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnShaft);
            // The lock is set to DoesntAffect with Controlling behaviour and its toggling is
            // reported through SubscribeToLockChanges; UpdateData treats an unchecked lock as
            // manual key length input.
            ActiveKeyLengthOnShaft.LockMode = ToolVisibility.DoesntAffect;
            ActiveKeyLengthOnShaft.LockBehavior = ControlLockBehavior.Controlling;
            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnShaft);

            // Configured the same way as the shaft length, so the shaft and hub active key lengths
            // have independent manual flags.
            ActiveKeyLengthOnHub = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnHub);
            ActiveKeyLengthOnHub.LockMode = ToolVisibility.DoesntAffect;
            ActiveKeyLengthOnHub.LockBehavior = ControlLockBehavior.Controlling;
            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnHub);

            // No range is set here; UpdateData raises the stored maximum torque to at least the
            // operating torque instead.
            MaximumTorque = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_MaximumTorque);

            // Subscribed like the other selectors, so a change of principle is reported and the
            // next pass recomputes the maximal friction torque with the new setting.
            FrictionTorqueCalculationControl = Parent.Add(new MaxInterferenceFitCalculationPrincipleControl());
            dialogEvents.SubscribeToChanges(FrictionTorqueCalculationControl);

            // The range is left open here because its upper end depends on the maximal friction
            // torque computed in UpdateData.
            FrictionTorque = AddSliderNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_FrictionTorque);

            TypeOfLoadOfDrivingMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivingMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivingMachineSelectControl);

            TypeOfLoadOfDrivenMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivenMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivenMachineSelectControl);

            // Lockable like the active key lengths, with a range of 1 to 10; the lock state later
            // becomes IsManualDynamicFactorInputOn.
            DynamicFactor_KA = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_DynamicFactor_KA);
            DynamicFactor_KA.SetRange(1d, 10d);
            DynamicFactor_KA.LockMode = ToolVisibility.DoesntAffect;
            DynamicFactor_KA.LockBehavior = ControlLockBehavior.Controlling;
            dialogEvents.SubscribeToLockChanges(DynamicFactor_KA);

            TypeOfLoadSelectControl = Parent.Add(new TypeOfLoadSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadSelectControl);

            // The slider and the numeric field that follows use the same label and are bound to
            // the same input parameter in UpdateData.
            MaximumReverseTorqueSlider = AddSliderNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);

            MaximumReverseTorque = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);

            // Log slider ranges are not set here; UpdateData supplies them on every pass.
            FrequencyOfReverses = AddSliderNumericLog(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_FrequencyOfReverses);

            FrequencyOfTorquePeaks = AddSliderNumericLog(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks);

            // The keyway facets and hub geometry fields get no range; UpdateData clamps the
            // underlying input parameters instead.
            ShaftKeywayEdgeFacet_S1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftKeywayEdgeFacet_S1);

            HubKeywayEdgeFacet_S2 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubKeywayEdgeFacet_S2);

            HubBigDiameter_D2 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2);

            HubSmallDiameter_D1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1);

            DistanceToForceLoadPoint_a0 = AddNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0);

            ActiveHubLength_c = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveHubLength_c);

            HubLength_c1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubLength_c1);

            LoadPointPosition = AddSliderNumeric(
                dialogEvents,
                Resources.IDS_KeyJoint_Strength_LoadPointPosition);

            InnerShaftDiameter = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_InnerShaftDiameter);

            KeyMaterialTypeSelectControl = Parent.Add(new KeyMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(KeyMaterialTypeSelectControl);

            ShaftMaterialTypeSelectControl = Parent.Add(new ShaftMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(ShaftMaterialTypeSelectControl);

            HubMaterialTypeSelectControl = Parent.Add(new HubMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(HubMaterialTypeSelectControl);

            // The label is the only thing that marks this selector as the shaft one; the hub
            // selector below is the same type with another label.
            ShaftMaterialPlasticityTypeSelectControl = Parent.Add(new MaterialPlasticityTypeSelectControl
            {
                Label = Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeShaft,
            });
            dialogEvents.SubscribeToChanges(ShaftMaterialPlasticityTypeSelectControl);

            HubMaterialPlasticityTypeSelectControl = Parent.Add(new MaterialPlasticityTypeSelectControl
            {
                Label = Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeHub,
            });
            dialogEvents.SubscribeToChanges(HubMaterialPlasticityTypeSelectControl);

            // Fixed range of 1.1 to 1.4 plus a lock, subscribed like the other lockable factors.
            KeyNotchFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeyNotchFactor);
            KeyNotchFactor.SetRange(1.1d, 1.4d);
            KeyNotchFactor.LockMode = ToolVisibility.DoesntAffect;
            KeyNotchFactor.LockBehavior = ControlLockBehavior.Controlling;
            dialogEvents.SubscribeToLockChanges(KeyNotchFactor);

            // No range is set here because UpdateData picks one from the selected shaft material
            // on every pass.
            ShaftNotchFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftNotchFactor);
            ShaftNotchFactor.LockMode = ToolVisibility.DoesntAffect;
            ShaftNotchFactor.LockBehavior = ControlLockBehavior.Controlling;
            dialogEvents.SubscribeToLockChanges(ShaftNotchFactor);

            // Checked by default, so all three pressure contributions start enabled until the
            // model is loaded.
            IsPressureOnKeyTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_UsePressureOnKey,
                IsChecked = true,
            });
            dialogEvents.SubscribeToChanges(IsPressureOnKeyTakenIntoAccount);

            IsPressureOnShaftTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_UsePressureOnShaft,
                IsChecked = true,
            });
            dialogEvents.SubscribeToChanges(IsPressureOnShaftTakenIntoAccount);

            IsPressureOnHubTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_UsePressureOnHub,
                IsChecked = true,
            });
            dialogEvents.SubscribeToChanges(IsPressureOnHubTakenIntoAccount);

            // Precision and graph point count are created and synced but never made visible.
            CalculationPrecision = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_CalculationPrecision);

            NumberOfGraphicPoints = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_NumberOfPoints);

            // Unchecked by default; visible only for parallel keys using DIN6892B.
            IsShaftHubSlidingAllowed = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_IsShaftHubSlidingAllowed,
            });
            dialogEvents.SubscribeToChanges(IsShaftHubSlidingAllowed);
        }

        /// <summary>
        /// Runs in a fixed order. It clamps the strength input against the geometry and native
        /// parts, recomputes the maximal friction torque, and syncs every numeric control in the
        /// direction given by handler.IsSaved. It then either copies selections into the input or
        /// loads the input into the form and sets visibility. Last, it relabels the stress limits,
        /// limits the method choices and sets hints. Later steps read values fixed by earlier ones,
        /// for example the friction torque slider range or the reverse torque range, so reordering
        /// them changes results.
        /// </summary>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // Read from the parallel key model whatever the current key type is; it decides, at
            // the end of the pass, which calculation methods stay selectable.
            bool isStandardKeyModelSelected = handler.Input.ParallelKey.Model.KeyCreationType ==
                                              KeyCreationType.Standard;

            KeyJointStrengthInput input = handler.Input.Strength;
            // keyType from CommonParameters drives visibility in the load branch, while the
            // clamping switch below reads the key type from KeyModelData.GeneralModelData.
            KeyType keyType = handler.Input.CommonParameters.KeyType;
            // Upper limit of the shaft diameter minus lower limit of the hub diameter, times 1000.
            // For example, 20.021 and 20.000 give 0.021 × 1000 = 21. With 20.000 for both, S is 0
            // and the friction principle selector is locked to UsingMaxPossibleFit.
            double S = (handler.Input.ParallelKey.Tolerances.Parameters.ShaftDiameter.UpperLimitValue.Value -
                        handler.Input.ParallelKey.Tolerances.Parameters.HubDiameter.LowerLimitValue.Value) * 1000;

            // Written on every pass in both directions: an unchecked lock means the active key
            // length is entered by hand.
            handler.Input.Strength.IsKeyLengthOnShaftInputManual = ActiveKeyLengthOnShaft.LockState == CheckState.Unchecked;
            handler.Input.Strength.IsKeyLengthOnHubInputManual = ActiveKeyLengthOnHub.LockState == CheckState.Unchecked;

            // Keeps the maximum torque at or above the operating torque: with an operating torque
            // of 150 and a stored maximum of 120, the maximum becomes 150. That value later caps
            // the reverse torque slider.
            if (input.MaximumTorque.Value < handler.Input.OperatingCharacteristics.Torque)
            {
                input.MaximumTorque.Set(handler.Input.OperatingCharacteristics.Torque);
            }

            // The small hub diameter must exceed the shaft diameter by at least 1E-5: with a shaft
            // of 30 and a stored D1 of 25, D1 becomes 30.00001.
            if (input.HubSmallDiameter_D1.Value < handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 1E-5)
            {
                input.HubSmallDiameter_D1.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 1E-5);
            }

            // Compared against D1 after the clamp above, so D2 can never end up below the shaft
            // diameter either; Set receives the parameter itself rather than its Value.
            if (input.HubBigDiameter_D2.Value < input.HubSmallDiameter_D1.Value)
            {
                input.HubBigDiameter_D2.Set(input.HubSmallDiameter_D1);
            }

            // A negative load point distance becomes 0; positive values are left alone.
            if (input.DistanceToForceLoadPoint_a0.Value < 0)
            {
                input.DistanceToForceLoadPoint_a0.Set(0);
            }

            // Only parallel and Woodruff keys cap the hub lengths; every other key type skips this
            // switch.
            switch (handler.KeyModelData.GeneralModelData.KeyType)
            {
                case KeyType.Parallel:
                    // For parallel keys the active hub length c and hub length c0 may not exceed
                    // the key length: with kL = 40 and c = 50, c becomes 40.
                    if (input.ActiveHubLength_c.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
                    {
                        input.ActiveHubLength_c.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                    }

                    if (input.HubLength_c0.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
                    {
                        input.HubLength_c0.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                    }
                    break;
                // Woodruff keys use the key width kW as the cap instead of the key length.
                case KeyType.Woodruff:
                    if (input.ActiveHubLength_c.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW)
                    {
                        input.ActiveHubLength_c.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                    }

                    if (input.HubLength_c0.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW)
                    {
                        input.HubLength_c0.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                    }
                    break;
            }

            // These floors run after the caps, so c, c0 and c1 always end up at least 1E-5 even if
            // the cap would push them lower.
            if (input.ActiveHubLength_c.Value < 1E-5)
            {
                input.ActiveHubLength_c.Set(1E-5);
            }

            if (input.HubLength_c0.Value < 1E-5)
            {
                input.HubLength_c0.Set(1E-5);
            }

            if (input.HubLength_c1.Value < 1E-5)
            {
                input.HubLength_c1.Set(1E-5);
            }

            // The inner diameter is kept in the range from 0 to the shaft diameter minus 1E-5:
            // with a shaft of 20 and an inner diameter of 25, it becomes 19.99999.
            if (input.InnerShaftDiameter.Value < 0)
            {
                input.InnerShaftDiameter.Set(0);
            }

            if (input.InnerShaftDiameter.Value >= handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 1E-5)
            {
                input.InnerShaftDiameter.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 1E-5);
            }

            // A native shaft overrides the clamped value with its own inner diameter and disables
            // the field so it cannot be edited; this assignment comes after the clamps, so the
            // native value is used as it is.
            if (handler.KeyModelData.ShaftKeywayModelData.IsNativeShaftSelected)
            {
                input.InnerShaftDiameter.Set(handler.Input.ParallelKey.ShaftKeyway.ShaftInnerDiameter);

                InnerShaftDiameter.IsEnabled = false;
            }
            else
            {
                InnerShaftDiameter.IsEnabled = true;
            }

            // With a native hub, c1 comes from the assembly hub length and is also written to
            // HubLengthAtShaftDiameter_hLAShD, which the friction torque calculation below reads;
            // D1 comes from the hub outer diameter, after the D1 and D2 clamps.
            if (handler.KeyModelData.HubKeywayModelData.IsNativeHubSelected)
            {
                input.HubLength_c1.Set(handler.Input.ParallelKey.Assembly.HubLength);
                handler.KeyModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = input.HubLength_c1;
                input.HubSmallDiameter_D1.Set(handler.KeyModelData.HubKeywayModelData.HubOuterDiameter);

                HubLength_c1.IsEnabled = false;
                HubSmallDiameter_D1.IsEnabled = false;
            }
            else
            {
                HubLength_c1.IsEnabled = true;
                HubSmallDiameter_D1.IsEnabled = true;
            }

            // When S is zero or negative, both the control and the input are set to
            // UsingMaxPossibleFit and the control is disabled, so the calculation below never runs
            // in UsingCurrentFit mode with such an S.
            if (S <= 0)
            {
                FrictionTorqueCalculationControl.IsEnabled = false;
                FrictionTorqueCalculationControl.SelectedEnum =
                    MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;
                input.MaxInterferenceFitCalculationPrinciple =
                    MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;
            }
            else
            {
                FrictionTorqueCalculationControl.IsEnabled = true;
            }

            // The material constants must be copied into StressCalculationModelData before the
            // friction torque call, because that call reads them from there rather than from the
            // input.
            handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor = handler.Input.OperatingCharacteristics.ShaftMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue = handler.Input.OperatingCharacteristics.ShaftMaterial.ElasticModulus;
            handler.KeyModelData.StressCalculationModelData.HubPoissonFactor = handler.Input.OperatingCharacteristics.HubMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.HubElasticityValue = handler.Input.OperatingCharacteristics.HubMaterial.ElasticModulus;

            // Takes the shaft, inner and hub dimensions, both materials' Poisson ratio, modulus
            // and stress limit, and S, plus a flag that is true only for UsingCurrentFit. The two
            // out results are discarded. The hub diameter argument is read from
            // HubSmallOutsideDiameter_hSOD in StressCalculationModelData, not from input D1.
            input.MaximalFrictionTorque =
                KeyStressCalculationMethodDIN6892B.CalculateMaxFrictionTorque(
                    handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD,
                    input.InnerShaftDiameter.Value,
                    handler.KeyModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD,
                    handler.KeyModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD,
                    handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor,
                    handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue,
                    handler.KeyModelData.StressCalculationModelData.HubPoissonFactor,
                    handler.KeyModelData.StressCalculationModelData.HubElasticityValue,
                    handler.KeyModelData.StressCalculationModelData.ShaftMaterialStressLimit,
                    handler.KeyModelData.StressCalculationModelData.HubMaterialStressLimit, S,
                    handler.Input.Strength.MaxInterferenceFitCalculationPrinciple ==
                    MaxInterferenceFitCalculationPrinciple.UsingCurrentFit,
                    out _, out _);

            // Mirrored into the model data so later stress calculations see the same maximal
            // friction torque as the slider range.
            handler.KeyModelData.StressCalculationModelData.MaximalFrictionTorque =
                input.MaximalFrictionTorque;

            // Each numeric control is paired with its input parameter and given handler.IsSaved,
            // the same flag that picks the direction of the branch further down.
            SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
            KeySafetyFactor.UpdateData(input.KeySafetyFactor, handler.IsSaved);
            ShaftSafetyFactor.UpdateData(input.ShaftSafetyFactor, handler.IsSaved);
            HubSafetyFactor.UpdateData(input.HubSafetyFactor, handler.IsSaved);
            KeyMaterialStressLimit.UpdateData(input.KeyMaterialStressLimit, handler.IsSaved);
            ShaftMaterialStressLimit.UpdateData(input.ShaftMaterialStressLimit, handler.IsSaved);
            HubMaterialStressLimit.UpdateData(input.HubMaterialStressLimit, handler.IsSaved);
            FrictionFactor.UpdateData(input.FrictionFactor, handler.IsSaved);
            OverloadFactor.UpdateData(input.OverloadFactor, handler.IsSaved);
            ActiveKeyLengthOnShaft.UpdateData(input.ActiveKeyLengthOnShaft, handler.IsSaved);
            ActiveKeyLengthOnHub.UpdateData(input.ActiveKeyLengthOnHub, handler.IsSaved);
            MaximumTorque.UpdateData(input.MaximumTorque, handler.IsSaved);

            // The friction torque slider range is rebuilt from 0 to the value just computed, so a
            // change of geometry or material shifts its upper end on the same pass.
            FrictionTorque.UpdateData(handler.IsSaved, input.FrictionTorque, new Range(0, input.MaximalFrictionTorque));

            // The extra false argument is passed only for the dynamic factor.
            DynamicFactor_KA.UpdateData(input.DynamicFactor_KA, handler.IsSaved, false);

            // Uses the maximum torque after it was raised to the operating torque, so the reverse
            // torque range is never narrower than that.
            MaximumReverseTorqueSlider.UpdateData(handler.IsSaved, input.MaximumReverseTorque,
                new Range(0, input.MaximumTorque));
            MaximumReverseTorque.UpdateData(input.MaximumReverseTorque, handler.IsSaved);

            // Reverses may range from 1E+2 to 1E+10 and torque peaks from 1E+2 to 1E+8.
            FrequencyOfReverses.UpdateData(handler.IsSaved, input.FrequencyOfReverses, new Range(1.0E+2, 1.0E+10));

            FrequencyOfTorquePeaks.UpdateData(handler.IsSaved, input.FrequencyOfTorquePeaks, new Range(1.0E+2, 1.0E+8));

            ShaftKeywayEdgeFacet_S1.UpdateData(input.ShaftKeywayEdgeFacet_S1, handler.IsSaved);

            HubKeywayEdgeFacet_S2.UpdateData(input.HubKeywayEdgeFacet_S2, handler.IsSaved);

            HubBigDiameter_D2.UpdateData(input.HubBigDiameter_D2, handler.IsSaved);

            HubSmallDiameter_D1.UpdateData(input.HubSmallDiameter_D1, handler.IsSaved);

            DistanceToForceLoadPoint_a0.UpdateData(input.DistanceToForceLoadPoint_a0, handler.IsSaved);

            ActiveHubLength_c.UpdateData(input.ActiveHubLength_c, handler.IsSaved);

            HubLength_c1.UpdateData(input.HubLength_c1, handler.IsSaved);

            // Load point position is given as a value from 0 to 100.
            LoadPointPosition.UpdateData(handler.IsSaved, input.LoadPointPosition, new Range(0, 100));

            InnerShaftDiameter.UpdateData(input.InnerShaftDiameter, handler.IsSaved);

            // Synced once before its range is set, so the control holds the current value when the
            // material-based limits are applied.
            ShaftNotchFactor.UpdateData(input.ShaftNotchFactor, handler.IsSaved);

            // The range follows the shaft material selected in the control, not the stored input:
            // FlakeGraphiteIron gives 1.1 to 1.4, any other material 1.3 to 1.7.
            if (ShaftMaterialTypeSelectControl.SelectedEnum == ShaftMaterialType.FlakeGraphiteIron)
            {
                ShaftNotchFactor.SetRange(1.1d, 1.4d);
            }
            else
            {
                ShaftNotchFactor.SetRange(1.3d, 1.7d);
            }

            // Pulls the value into the new range: a factor of 1.2 with a non-graphite material
            // becomes 1.3, and 1.6 after switching to FlakeGraphiteIron becomes 1.4.
            if (ShaftNotchFactor.Value > ShaftNotchFactor.Max)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Max;
            }

            if (ShaftNotchFactor.Value < ShaftNotchFactor.Min)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Min;
            }

            // The shaft notch factor is synced a second time so the clamped value takes part in
            // the exchange with the input.
            KeyNotchFactor.UpdateData(input.KeyNotchFactor, handler.IsSaved);

            ShaftNotchFactor.UpdateData(input.ShaftNotchFactor, handler.IsSaved);

            CalculationPrecision.UpdateData(input.CalculationPrecision, handler.IsSaved);

            NumberOfGraphicPoints.UpdateData(input.NumberOfGraphicPoints, handler.IsSaved);

            // Данные формы -> Данные модели
            if (handler.IsSaved)
            {
                // Selections for every key type are stored, not only for the current one, so
                // switching key type later restores each type's own choices.
                input.CalculationTarget = CalculationTargetSelect.SelectedEnum;
                input.CalculationTargetForWoodruffKey = WoodruffCalculationTargetSelect.SelectedEnum;
                input.CalculationTargetForTangentialKey = TangentialCalculationTargetSelect.SelectedEnum;
                input.CalculationMethodForParallelKey = ParallelCalculationMethodSelectControl.SelectedEnum;
                input.CalculationMethodForWoodruffKey = WoodruffCalculationMethodSelectControl.SelectedEnum;
                input.CalculationMethodForTaperKey = TaperCalculationMethodSelectControl.SelectedEnum;
                input.CalculationMethodForTangentialKey = TangentialCalculationMethodSelectControl.SelectedEnum;
                input.CalculationMethodForCylindrical = CylindricalCalculationMethodSelectControl.SelectedEnum;
                // GetValueOrDefault turns an unset (null) toggle state into false.
                input.IsPreloadEnabled = PreloadToggle.IsChecked.GetValueOrDefault();
                input.UseOneSafetyFactor = UseOneSafetyFactorToggle.IsChecked.GetValueOrDefault();
                // When S is zero or negative, the control was already forced to
                // UsingMaxPossibleFit earlier in this pass, so the stored principle matches it.
                input.MaxInterferenceFitCalculationPrinciple = FrictionTorqueCalculationControl.SelectedEnum;
                input.TypeOfLoadOfDrivingMachine = TypeOfLoadOfDrivingMachineSelectControl.SelectedEnum;
                input.TypeOfLoadOfDrivenMachine = TypeOfLoadOfDrivenMachineSelectControl.SelectedEnum;
                input.TypeOfLoad = TypeOfLoadSelectControl.SelectedEnum;

                // Without reverses, both reverse torque controls are zeroed and the reverse
                // frequency is set to 100, the lower end of its range.
                if (input.TypeOfLoad == TypeOfLoad.WithoutReverse)
                {
                    MaximumReverseTorqueSlider.ParameterValueNumeric.Set(0, false);
                    MaximumReverseTorque.Set(0, false);
                    FrequencyOfReverses.ParameterValueNumeric.Set(100, false);
                    // The reverse frequency slider is synced again with a lower bound of 100 so it
                    // reflects the value just set.
                    FrequencyOfReverses.UpdateData(handler.IsSaved, input.FrequencyOfReverses, new Range(100, 1.0E+10));
                }

                input.KeyMaterialType = KeyMaterialTypeSelectControl.SelectedEnum;
                input.ShaftMaterialType = ShaftMaterialTypeSelectControl.SelectedEnum;
                input.HubMaterialType = HubMaterialTypeSelectControl.SelectedEnum;
                input.ShaftMaterialPlasticityType = ShaftMaterialPlasticityTypeSelectControl.SelectedEnum;
                input.HubMaterialPlasticityType = HubMaterialPlasticityTypeSelectControl.SelectedEnum;
                // The lock states of the active hub length and the dynamic factor become the
                // manual-input flags; an unchecked lock means manual.
                input.IsManualActiveHubLengthInputOn = ActiveHubLength_c.LockState == CheckState.Unchecked;
                input.IsManualDynamicFactorInputOn = DynamicFactor_KA.LockState == CheckState.Unchecked;

                // Each pressure flag takes its toggle only if one of the other two input flags is
                // already true, and the checks run in sequence on updated values. With all three
                // true and all toggles cleared, key and shaft become false, then hub sees both
                // false and stays true.
                if (input.IsPressureOnShaftTakenIntoAccount || input.IsPressureOnHubTakenIntoAccount)
                {
                    input.IsPressureOnKeyTakenIntoAccount = IsPressureOnKeyTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                if (input.IsPressureOnKeyTakenIntoAccount || input.IsPressureOnHubTakenIntoAccount)
                {
                    input.IsPressureOnShaftTakenIntoAccount = IsPressureOnShaftTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                if (input.IsPressureOnKeyTakenIntoAccount || input.IsPressureOnShaftTakenIntoAccount)
                {
                    input.IsPressureOnHubTakenIntoAccount = IsPressureOnHubTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                // Sliding is stored for every key type, though the toggle is only shown for
                // parallel keys under DIN6892B.
                input.IsShaftHubSlidingAllowed = IsShaftHubSlidingAllowed.IsChecked.GetValueOrDefault();

                // Events are suppressed while reading the lock and switching slider visibility, so
                // the visibility change does not report a new edit during the save.
                using (FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    input.IsFrequencyOfTorquePeaksSliderVisible =
                        FrequencyOfTorquePeaks.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }

                using (FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    input.IsFrequencyOfReversesSliderVisible =
                        FrequencyOfReverses.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }

                using (FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {
                    input.IsFrictionTorqueSliderVisible = FrictionTorque.ParameterValueNumeric.LockState ==
                                                          CheckState.Unchecked;
                    FrictionTorque.ChangeSliderVisibility();
                }
            }
            // Данные модели -> Данные формы
            else
            {
                // Manual dynamic factor input disables both machine load type selectors, since
                // they then do not feed the factor.
                TypeOfLoadOfDrivingMachineSelectControl.IsEnabled = !input.IsManualDynamicFactorInputOn;
                TypeOfLoadOfDrivenMachineSelectControl.IsEnabled = !input.IsManualDynamicFactorInputOn;

                CalculationTargetSelect.Load(input.CalculationTarget);
                // Each target and method selector is loaded with its stored value even when
                // hidden, and only the one matching keyType is shown.
                CalculationTargetSelect.IsVisible = keyType != KeyType.Tangential && keyType != KeyType.Woodruff;

                WoodruffCalculationTargetSelect.Load(input.CalculationTargetForWoodruffKey);
                WoodruffCalculationTargetSelect.IsVisible = keyType == KeyType.Woodruff;

                TangentialCalculationTargetSelect.Load(input.CalculationTargetForTangentialKey);
                TangentialCalculationTargetSelect.IsVisible = keyType == KeyType.Tangential;

                ParallelCalculationMethodSelectControl.Load(input.CalculationMethodForParallelKey);
                ParallelCalculationMethodSelectControl.IsVisible = keyType == KeyType.Parallel;

                WoodruffCalculationMethodSelectControl.Load(input.CalculationMethodForWoodruffKey);
                WoodruffCalculationMethodSelectControl.IsVisible = keyType == KeyType.Woodruff;

                TaperCalculationMethodSelectControl.Load(input.CalculationMethodForTaperKey);
                TaperCalculationMethodSelectControl.IsVisible = keyType == KeyType.Taper;

                TangentialCalculationMethodSelectControl.Load(input.CalculationMethodForTangentialKey);
                TangentialCalculationMethodSelectControl.IsVisible = keyType == KeyType.Tangential;

                CylindricalCalculationMethodSelectControl.Load(input.CalculationMethodForCylindrical);
                CylindricalCalculationMethodSelectControl.IsVisible = keyType == KeyType.Cylindrical;

                // The preload state is loaded with events suppressed so that setting IsChecked
                // from the model is not reported back as an edit.
                using (PreloadToggle.SuppressEvents())
                {
                    PreloadToggle.IsChecked = input.IsPreloadEnabled;
                }

                UseOneSafetyFactorToggle.IsChecked = input.UseOneSafetyFactor;

                FrictionTorqueCalculationControl.Load(input.MaxInterferenceFitCalculationPrinciple);

                TypeOfLoadOfDrivingMachineSelectControl.Load(input.TypeOfLoadOfDrivingMachine);

                TypeOfLoadOfDrivenMachineSelectControl.Load(input.TypeOfLoadOfDrivenMachine);

                TypeOfLoadSelectControl.Load(input.TypeOfLoad);

                KeyMaterialTypeSelectControl.Load(input.KeyMaterialType);

                ShaftMaterialTypeSelectControl.Load(input.ShaftMaterialType);

                HubMaterialTypeSelectControl.Load(input.HubMaterialType);

                ShaftMaterialPlasticityTypeSelectControl.Load(input.ShaftMaterialPlasticityType);

                HubMaterialPlasticityTypeSelectControl.Load(input.HubMaterialPlasticityType);

                // Restores the lock from the stored flag: manual input shows as unchecked,
                // computed as checked.
                using (ActiveHubLength_c.SuppressEvents())
                {
                    ActiveHubLength_c.LockState = input.IsManualActiveHubLengthInputOn ? CheckState.Unchecked : CheckState.Checked;
                }

                // The toggles show the stored flags as they are, including any combination the
                // save rule kept.
                IsPressureOnKeyTakenIntoAccount.IsChecked = input.IsPressureOnKeyTakenIntoAccount;

                IsPressureOnShaftTakenIntoAccount.IsChecked = input.IsPressureOnShaftTakenIntoAccount;

                IsPressureOnHubTakenIntoAccount.IsChecked = input.IsPressureOnHubTakenIntoAccount;

                IsShaftHubSlidingAllowed.IsChecked = input.IsShaftHubSlidingAllowed;
                // Sliding between shaft and hub is offered only for parallel keys under DIN6892B.
                IsShaftHubSlidingAllowed.IsVisible = (keyType == KeyType.Parallel &&
                                                      input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                // Настройка видимости компонентов для различных параметров из списка в соответствии с точной логикой
                UseOneSafetyFactorToggle.IsVisible = keyType == KeyType.Parallel &&
                                                     input.CalculationMethodForParallelKey ==
                                                     CalculationMethodForParallelKey.DIN6892B;

                // The separate key, shaft and hub factors are shown only for parallel keys under
                // DIN6892B when UseOneSafetyFactor is off.
                KeySafetyFactor.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                            CalculationMethodForParallelKey.DIN6892B &&
                                            !input.UseOneSafetyFactor;

                ShaftSafetyFactor.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                              CalculationMethodForParallelKey.DIN6892B &&
                                              !input.UseOneSafetyFactor;

                HubSafetyFactor.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                            CalculationMethodForParallelKey.DIN6892B &&
                                            !input.UseOneSafetyFactor;

                // Reads the visibility just assigned to KeySafetyFactor, so it must stay after
                // that assignment; whenever the separate factors are hidden, the single factor
                // shows.
                SafetyFactor.IsVisible = !KeySafetyFactor.IsVisible;

                // This grouped condition repeats through the branch: parallel keys with DIN6892B,
                // Niemann4 or Niemann5, or Woodruff keys with Niemann4 or Niemann5.
                KeyMaterialStressLimit.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                    CalculationMethodForParallelKey.DIN6892B ||
                                                    input.CalculationMethodForParallelKey ==
                                                    CalculationMethodForParallelKey.Niemann4 ||
                                                    input.CalculationMethodForParallelKey ==
                                                    CalculationMethodForParallelKey.Niemann5)) ||
                                                   (keyType == KeyType.Woodruff &&
                                                    (input.CalculationMethodForWoodruffKey ==
                                                     CalculationMethodForWoodruffKey.Niemann4 ||
                                                     input.CalculationMethodForWoodruffKey ==
                                                     CalculationMethodForWoodruffKey.Niemann5));

                // Shaft and hub stress limits appear only for parallel keys under DIN6892B, unlike
                // the key limit, which also covers the Niemann methods.
                ShaftMaterialStressLimit.IsVisible = keyType == KeyType.Parallel &&
                                                     input.CalculationMethodForParallelKey ==
                                                     CalculationMethodForParallelKey.DIN6892B;

                HubMaterialStressLimit.IsVisible = keyType == KeyType.Parallel &&
                                                   input.CalculationMethodForParallelKey ==
                                                   CalculationMethodForParallelKey.DIN6892B;

                // Friction factor is shown for taper and tangential keys only.
                FrictionFactor.IsVisible = keyType == KeyType.Taper || keyType == KeyType.Tangential;

                // Preload applies only to taper keys using Acherkan.
                PreloadToggle.IsVisible = (keyType == KeyType.Taper && input.CalculationMethodForTaperKey ==
                                           CalculationMethodForTaperKey.Acherkan);

                // Overload factor is shown only for tangential keys using Kulick.
                OverloadFactor.IsVisible = keyType == KeyType.Tangential && input.CalculationMethodForTangentialKey ==
                                           CalculationMethodForTangentialKey.Kulick;

                // Active key lengths are also tied to the target: they appear only when the
                // maximum stress or the maximum torque is calculated.
                ActiveKeyLengthOnShaft.IsVisible = keyType == KeyType.Parallel &&
                                                   input.CalculationMethodForParallelKey ==
                                                   CalculationMethodForParallelKey.DIN6892B &&
                                                   (input.CalculationTarget == CalculationTarget.MaximumStress ||
                                                    input.CalculationTarget == CalculationTarget.MaximumTorque);

                ActiveKeyLengthOnHub.IsVisible = keyType == KeyType.Parallel &&
                                                 input.CalculationMethodForParallelKey ==
                                                 CalculationMethodForParallelKey.DIN6892B &&
                                                 (input.CalculationTarget == CalculationTarget.MaximumStress ||
                                                    input.CalculationTarget == CalculationTarget.MaximumTorque);
    
                MaximumTorque.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                          CalculationMethodForParallelKey.DIN6892B ||
                                          input.CalculationMethodForParallelKey ==
                                          CalculationMethodForParallelKey.Niemann4 ||
                                          input.CalculationMethodForParallelKey ==
                                          CalculationMethodForParallelKey.Niemann5)) ||
                                          (keyType == KeyType.Woodruff &&
                                          (input.CalculationMethodForWoodruffKey ==
                                           CalculationMethodForWoodruffKey.Niemann4 ||
                                           input.CalculationMethodForWoodruffKey ==
                                           CalculationMethodForWoodruffKey.Niemann5));

                // Maximum torque stays editable for parallel and Woodruff keys even when its
                // visibility rule hides it.
                MaximumTorque.IsEnabled = keyType == KeyType.Parallel || keyType == KeyType.Woodruff;

                // The friction torque slider group is shown only for parallel keys under DIN6892B.
                FrictionTorque.SetGroupVisibility(keyType == KeyType.Parallel &&
                                                              input.CalculationMethodForParallelKey ==
                                                              CalculationMethodForParallelKey.DIN6892B);

                // Устанавливаем видимость для KA
                DynamicFactor_KA.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                             CalculationMethodForParallelKey.DIN6892B ||
                                             input.CalculationMethodForParallelKey ==
                                             CalculationMethodForParallelKey.Niemann4 ||
                                             input.CalculationMethodForParallelKey ==
                                             CalculationMethodForParallelKey.Niemann5)) ||
                                             (keyType == KeyType.Woodruff &&
                                             (input.CalculationMethodForWoodruffKey ==
                                              CalculationMethodForWoodruffKey.Niemann4 ||
                                              input.CalculationMethodForWoodruffKey ==
                                              CalculationMethodForWoodruffKey.Niemann5));

                TypeOfLoadSelectControl.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                                    CalculationMethodForParallelKey.DIN6892B;

                // The reverse torque slider group is always hidden, while its container is enabled
                // only with reverse loading.
                MaximumReverseTorqueSlider.SetGroupVisibility(false);

                MaximumReverseTorqueSlider.Parent.IsEnabled = input.TypeOfLoad == TypeOfLoad.WithReverse;

                // The numeric reverse torque is the visible input for parallel keys under
                // DIN6892B, and it can be edited only under WithReverse.
                MaximumReverseTorque.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                                 CalculationMethodForParallelKey.DIN6892B;

                MaximumReverseTorque.IsEnabled = input.TypeOfLoad == TypeOfLoad.WithReverse;

                // Reverse frequency is shown under the same DIN6892B rule and enabled only with
                // reverse loading.
                FrequencyOfReverses.SetGroupVisibility(keyType == KeyType.Parallel &&
                                                                   input.CalculationMethodForParallelKey ==
                                                                   CalculationMethodForParallelKey.DIN6892B);


                FrequencyOfReverses.Parent.IsEnabled = input.TypeOfLoad == TypeOfLoad.WithReverse;

                // Torque peak frequency follows the grouped Niemann and DIN6892B condition.
                FrequencyOfTorquePeaks.SetGroupVisibility((keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                         CalculationMethodForParallelKey.DIN6892B ||
                                                         input.CalculationMethodForParallelKey ==
                                                         CalculationMethodForParallelKey.Niemann4 ||
                                                         input.CalculationMethodForParallelKey ==
                                                         CalculationMethodForParallelKey.Niemann5)) ||
                                                         (keyType == KeyType.Woodruff &&
                                                         (input.CalculationMethodForWoodruffKey ==
                                                          CalculationMethodForWoodruffKey.Niemann4 ||
                                                          input.CalculationMethodForWoodruffKey ==
                                                          CalculationMethodForWoodruffKey.Niemann5)));

                ShaftKeywayEdgeFacet_S1.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                                    CalculationMethodForParallelKey.DIN6892B;

                HubKeywayEdgeFacet_S2.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                                  CalculationMethodForParallelKey.DIN6892B;

                HubBigDiameter_D2.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                              CalculationMethodForParallelKey.DIN6892B ||
                                              input.CalculationMethodForParallelKey ==
                                              CalculationMethodForParallelKey.Niemann4 ||
                                              input.CalculationMethodForParallelKey ==
                                              CalculationMethodForParallelKey.Niemann5)) ||
                                              (keyType == KeyType.Woodruff &&
                                              (input.CalculationMethodForWoodruffKey ==
                                               CalculationMethodForWoodruffKey.Niemann4 ||
                                               input.CalculationMethodForWoodruffKey ==
                                               CalculationMethodForWoodruffKey.Niemann5));

                HubSmallDiameter_D1.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                CalculationMethodForParallelKey.DIN6892B ||
                                                input.CalculationMethodForParallelKey ==
                                                CalculationMethodForParallelKey.Niemann4 ||
                                                input.CalculationMethodForParallelKey ==
                                                CalculationMethodForParallelKey.Niemann5)) ||
                                                (keyType == KeyType.Woodruff &&
                                                (input.CalculationMethodForWoodruffKey ==
                                                 CalculationMethodForWoodruffKey.Niemann4 ||
                                                 input.CalculationMethodForWoodruffKey ==
                                                 CalculationMethodForWoodruffKey.Niemann5));

                DistanceToForceLoadPoint_a0.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                        CalculationMethodForParallelKey.DIN6892B ||
                                                        input.CalculationMethodForParallelKey ==
                                                        CalculationMethodForParallelKey.Niemann4 ||
                                                        input.CalculationMethodForParallelKey ==
                                                        CalculationMethodForParallelKey.Niemann5)) ||
                                                        (keyType == KeyType.Woodruff &&
                                                        (input.CalculationMethodForWoodruffKey ==
                                                         CalculationMethodForWoodruffKey.Niemann4 ||
                                                         input.CalculationMethodForWoodruffKey ==
                                                         CalculationMethodForWoodruffKey.Niemann5));

                ActiveHubLength_c.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                              CalculationMethodForParallelKey.DIN6892B ||
                                              input.CalculationMethodForParallelKey ==
                                              CalculationMethodForParallelKey.Niemann4 ||
                                              input.CalculationMethodForParallelKey ==
                                              CalculationMethodForParallelKey.Niemann5)) ||
                                              (keyType == KeyType.Woodruff &&
                                              (input.CalculationMethodForWoodruffKey ==
                                               CalculationMethodForWoodruffKey.Niemann4 ||
                                               input.CalculationMethodForWoodruffKey ==
                                               CalculationMethodForWoodruffKey.Niemann5));

                // Hub length c1 appears only for DIN6892B, while the active hub length c also
                // appears for the Niemann methods.
                HubLength_c1.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                         CalculationMethodForParallelKey.DIN6892B;

                LoadPointPosition.Parent.IsVisible = (keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                     CalculationMethodForParallelKey.DIN6892B ||
                                                     input.CalculationMethodForParallelKey ==
                                                     CalculationMethodForParallelKey.Niemann4 ||
                                                     input.CalculationMethodForParallelKey ==
                                                     CalculationMethodForParallelKey.Niemann5)) ||
                                                     (keyType == KeyType.Woodruff &&
                                                     (input.CalculationMethodForWoodruffKey ==
                                                      CalculationMethodForWoodruffKey.Niemann4 ||
                                                      input.CalculationMethodForWoodruffKey ==
                                                      CalculationMethodForWoodruffKey.Niemann5));

                // The load point container is enabled while the active hub length lock is anything
                // but unchecked, so it follows the computed active hub length mode.
                LoadPointPosition.Parent.IsEnabled = ActiveHubLength_c.LockState != CheckState.Unchecked;

                // The load point slider group itself is hidden; only its container's state is
                // driven here.
                LoadPointPosition.SetGroupVisibility(false);

                // The friction principle selector and the inner shaft diameter appear only for
                // parallel keys under DIN6892B when the target is the maximum torque.
                FrictionTorqueCalculationControl.IsVisible = keyType == KeyType.Parallel &&
                                                             input.CalculationMethodForParallelKey ==
                                                             CalculationMethodForParallelKey.DIN6892B &&
                                                             input.CalculationTarget == CalculationTarget.MaximumTorque;

                InnerShaftDiameter.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                               CalculationMethodForParallelKey.DIN6892B &&
                                               input.CalculationTarget == CalculationTarget.MaximumTorque;

                // Without parentheses around the first part this still groups like the other
                // rules, because && binds tighter than || in C#.
                TypeOfLoadOfDrivingMachineSelectControl.IsVisible = keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                                    CalculationMethodForParallelKey.DIN6892B ||
                                                                    input.CalculationMethodForParallelKey ==
                                                                    CalculationMethodForParallelKey.Niemann4 ||
                                                                    input.CalculationMethodForParallelKey ==
                                                                    CalculationMethodForParallelKey.Niemann5) ||
                                                                    (keyType == KeyType.Woodruff &&
                                                                    (input.CalculationMethodForWoodruffKey ==
                                                                  CalculationMethodForWoodruffKey.Niemann4 ||
                                                                  input.CalculationMethodForWoodruffKey ==
                                                                  CalculationMethodForWoodruffKey.Niemann5));

                TypeOfLoadOfDrivenMachineSelectControl.IsVisible = keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                                   CalculationMethodForParallelKey.DIN6892B ||
                                                                   input.CalculationMethodForParallelKey ==
                                                                   CalculationMethodForParallelKey.Niemann4 ||
                                                                   input.CalculationMethodForParallelKey ==
                                                                   CalculationMethodForParallelKey.Niemann5) ||
                                                                   (keyType == KeyType.Woodruff &&
                                                                   (input.CalculationMethodForWoodruffKey ==
                                                                    CalculationMethodForWoodruffKey.Niemann4 ||
                                                                    input.CalculationMethodForWoodruffKey ==
                                                                    CalculationMethodForWoodruffKey.Niemann5));

                // Key material type follows the grouped rule, while shaft and hub material types
                // and plasticity selectors below are limited to DIN6892B.
                KeyMaterialTypeSelectControl.IsVisible = keyType == KeyType.Parallel && (input.CalculationMethodForParallelKey ==
                                                         CalculationMethodForParallelKey.DIN6892B ||
                                                         input.CalculationMethodForParallelKey ==
                                                         CalculationMethodForParallelKey.Niemann4 ||
                                                         input.CalculationMethodForParallelKey ==
                                                         CalculationMethodForParallelKey.Niemann5) ||
                                                         (keyType == KeyType.Woodruff &&
                                                         (input.CalculationMethodForWoodruffKey ==
                                                          CalculationMethodForWoodruffKey.Niemann4 ||
                                                          input.CalculationMethodForWoodruffKey ==
                                                          CalculationMethodForWoodruffKey.Niemann5));

                ShaftMaterialTypeSelectControl.IsVisible = keyType == KeyType.Parallel &&
                                                           input.CalculationMethodForParallelKey ==
                                                           CalculationMethodForParallelKey.DIN6892B;

                HubMaterialTypeSelectControl.IsVisible = keyType == KeyType.Parallel &&
                                                         input.CalculationMethodForParallelKey ==
                                                         CalculationMethodForParallelKey.DIN6892B;

                ShaftMaterialPlasticityTypeSelectControl.IsVisible = keyType == KeyType.Parallel &&
                                                                     input.CalculationMethodForParallelKey ==
                                                                     CalculationMethodForParallelKey.DIN6892B;

                HubMaterialPlasticityTypeSelectControl.IsVisible = keyType == KeyType.Parallel &&
                                                                   input.CalculationMethodForParallelKey ==
                                                                   CalculationMethodForParallelKey.DIN6892B;

                // Both notch factors are shown only for parallel keys under DIN6892B.
                KeyNotchFactor.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                           CalculationMethodForParallelKey.DIN6892B;

                ShaftNotchFactor.IsVisible = keyType == KeyType.Parallel && input.CalculationMethodForParallelKey ==
                                             CalculationMethodForParallelKey.DIN6892B;

                // The pressure toggles share the DIN6892B visibility rule.
                IsPressureOnKeyTakenIntoAccount.IsVisible = keyType == KeyType.Parallel &&
                                                            input.CalculationMethodForParallelKey ==
                                                            CalculationMethodForParallelKey.DIN6892B;

                IsPressureOnShaftTakenIntoAccount.IsVisible = keyType == KeyType.Parallel &&
                                                              input.CalculationMethodForParallelKey ==
                                                              CalculationMethodForParallelKey.DIN6892B;

                IsPressureOnHubTakenIntoAccount.IsVisible = keyType == KeyType.Parallel &&
                                                            input.CalculationMethodForParallelKey ==
                                                            CalculationMethodForParallelKey.DIN6892B;

                // The pressure toggles can be edited only when the key length or the stress is
                // calculated. For other targets they show the stored values read-only.
                IsPressureOnKeyTakenIntoAccount.IsEnabled =
                    input.CalculationTarget == CalculationTarget.MaximumStress ||
                    input.CalculationTarget == CalculationTarget.KeyLength;

                IsPressureOnShaftTakenIntoAccount.IsEnabled =
                    input.CalculationTarget == CalculationTarget.MaximumStress ||
                    input.CalculationTarget == CalculationTarget.KeyLength;

                IsPressureOnHubTakenIntoAccount.IsEnabled =
                    input.CalculationTarget == CalculationTarget.MaximumStress ||
                    input.CalculationTarget == CalculationTarget.KeyLength;

                // Precision and graph point count are always hidden in the form.
                CalculationPrecision.IsVisible = false;

                NumberOfGraphicPoints.IsVisible = false;

                // Restores each slider's lock from its stored visibility flag, the reverse of the
                // save branch: a visible slider maps to an unchecked lock.
                using (FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfTorquePeaks.ParameterValueNumeric.LockState =
                        input.IsFrequencyOfTorquePeaksSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }

                using (FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfReverses.ParameterValueNumeric.LockState =
                        input.IsFrequencyOfReversesSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }

                using (FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {
                    FrictionTorque.ParameterValueNumeric.LockState =
                        input.IsFrictionTorqueSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    FrictionTorque.ChangeSliderVisibility();
                }
            }

            // Runs in both directions and reads the control's selection: plastic material shows a
            // yield point label for the stress limit, any other type shows tensile strength.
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

            // For a non-standard key model, five parallel methods and the two Niemann Woodruff
            // methods are disabled in their selectors.
            if (!isStandardKeyModelSelected)
            {
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.Acherkan,
                    false);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.DIN6892B,
                    false);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.DIN6892C,
                    false);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.Niemann4,
                    false);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.Niemann5,
                    false);

                // Any parallel selection other than Anuriev is replaced by Anuriev in both the
                // input and the selector, so a stored DIN6892B choice loads as Anuriev for a
                // non-standard key.
                if (ParallelCalculationMethodSelectControl.SelectedEnum !=
                    CalculationMethodForParallelKey.Anuriev)
                {
                    input.CalculationMethodForParallelKey =
                        CalculationMethodForParallelKey.Anuriev;

                    ParallelCalculationMethodSelectControl.Load(
                        input.CalculationMethodForParallelKey);
                }

                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForWoodruffKey.Niemann4,
                    false);

                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForWoodruffKey.Niemann5,
                    false);

                // Only the two disabled Woodruff methods are replaced; any other Woodruff
                // selection is kept.
                if (WoodruffCalculationMethodSelectControl.SelectedEnum ==
                    CalculationMethodForWoodruffKey.Niemann4 ||
                    WoodruffCalculationMethodSelectControl.SelectedEnum ==
                    CalculationMethodForWoodruffKey.Niemann5)
                {
                    input.CalculationMethodForWoodruffKey =
                        CalculationMethodForWoodruffKey.Anuriev;

                    WoodruffCalculationMethodSelectControl.Load(
                        input.CalculationMethodForWoodruffKey);
                }
            }
            else
            {
                // A standard key model makes all of these methods selectable again, but does not
                // change the current selections.
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.Acherkan,
                    true);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.DIN6892B,
                    true);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.DIN6892C,
                    true);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.Niemann4,
                    true);

                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForParallelKey.Niemann5,
                    true);

                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForWoodruffKey.Niemann4,
                    true);

                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(
                    CalculationMethodForWoodruffKey.Niemann5,
                    true);
            }

            // Hints are set last, after values, visibility, labels and method choices are final
            // for this pass.
            SetHints(handler);
        }
    }
}
