/*
 * Builds and refreshes a strength-input panel for key joints, on top of the Woodruff-key strength
 * dialog it derives from. The constructor adds each input control to Parent, sets numeric ranges,
 * and subscribes selectors, toggles and lockable fields to dialogEvents. UpdateData is the single
 * refresh path. It first clamps values in handler.Input.Strength against the shaft, hub and key
 * geometry and recomputes the maximal friction torque. It then moves values between data and
 * controls: handler.IsSaved selects copying control selections into data, or loading data into
 * controls and applying visibility and enabling rules per key type and calculation method.
 * Afterwards it relabels the stress-limit fields, restricts the Woodruff methods for non-standard
 * keys, and ends with SetHints.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// The controls assigned in the constructor are the ones UpdateData syncs with data and shows
    /// or hides. They cover safety factors, stress limits, torques, load type, hub geometry,
    /// materials and pressure options.
    /// </summary>
    internal class Niemann4WoodruffKeyStrengthDialog : KeyJointWoodruffKeyStrengthDialog
    {
        #region Properties.

        internal CalculationTargetSelectControl CalculationTargetSelect { get; }
        internal WoodruffCalculationTargetSelectControl WoodruffCalculationTargetSelect { get; }
        internal TangentialCalculationTargetSelectControl TangentialCalculationTargetSelect { get; }
        internal ParallelCalculationMethodSelectControl ParallelCalculationMethodSelectControl { get; }
        internal WoodruffCalculationMethodSelectControl WoodruffCalculationMethodSelectControl { get; }
        internal TaperCalculationMethodSelectControl TaperCalculationMethodSelectControl { get; }
        internal TangentialCalculationMethodSelectControl TangentialCalculationMethodSelectControl { get; }
        internal CylindricalCalculationMethodSelectControl CylindricalCalculationMethodSelectControl { get; }
        /// <summary>
        /// General safety factor, limited to 1..5 like the three per-part factors below. UpdateData
        /// shows it exactly when KeySafetyFactor is hidden.
        /// </summary>
        internal NumericInputControl SafetyFactor { get; }
        internal NumericInputControl KeySafetyFactor { get; }
        internal NumericInputControl ShaftSafetyFactor { get; }
        internal NumericInputControl HubSafetyFactor { get; }
        /// <summary>
        /// Stored in data.UseOneSafetyFactor. For a Parallel key under DIN6892B, checking it hides
        /// the key, shaft and hub safety factors, so SafetyFactor is shown in their place.
        /// </summary>
        internal ToggleControl UseOneSafetyFactorToggle { get; }
        /// <summary>
        /// Stress limits accept 0.00001..2000. The shaft and hub labels switch between yield point
        /// and tensile strength according to the plasticity selectors, at the end of UpdateData.
        /// </summary>
        internal NumericInputControl KeyMaterialStressLimit { get; }
        internal NumericInputControl ShaftMaterialStressLimit { get; }
        internal NumericInputControl HubMaterialStressLimit { get; }
        internal NumericInputControl FrictionFactor { get; }
        internal NumericInputControl OverloadFactor { get; }
        internal ToggleControl PreloadToggle { get; }
        /// <summary>
        /// Lockable lengths. On every UpdateData call, whatever IsSaved is, their lock state sets
        /// the handler's IsKeyLengthOnShaftInputManual and IsKeyLengthOnHubInputManual flags;
        /// Unchecked counts as manual input.
        /// </summary>
        internal NumericInputControl ActiveKeyLengthOnShaft { get; }
        internal NumericInputControl ActiveKeyLengthOnHub { get; }
        /// <summary>
        /// UpdateData raises this to at least the operating torque. It is also the upper bound of
        /// the reverse torque slider.
        /// </summary>
        internal NumericInputControl MaximumTorque { get; }
        /// <summary>
        /// Chooses how the maximal friction torque is computed. It is disabled and forced to
        /// UsingMaxPossibleFit when minClearance is zero or negative.
        /// </summary>
        internal MaxInterferenceFitCalculationPrincipleControl FrictionTorqueCalculationControl { get; }
        /// <summary>
        /// Slider whose range runs from 0 to data.MaximalFrictionTorque. That bound is recomputed
        /// on each UpdateData call before the slider is synced.
        /// </summary>
        internal SliderNumericGroup FrictionTorque { get; }
        internal TypeOfLoadOfDrivingMachineSelectControl TypeOfLoadOfDrivingMachineSelectControl { get; }
        internal TypeOfLoadOfDrivenMachineSelectControl TypeOfLoadOfDrivenMachineSelectControl { get; }
        /// <summary>
        /// Dynamic factor in 1..10 with an automatic lock. While it is unlocked, so manual input is
        /// on, the load branch disables the driving and driven machine load selectors.
        /// </summary>
        internal NumericInputControl DynamicFactor_KA { get; }
        internal TypeOfLoadSelectControl TypeOfLoadSelectControl { get; }
        /// <summary>
        /// Both controls are bound to data.MaximumReverseTorque. The load branch keeps the slider
        /// group hidden, so the numeric field is the visible one.
        /// </summary>
        internal SliderNumericGroup MaximumReverseTorqueSlider { get; }
        internal NumericInputControl MaximumReverseTorque { get; }
        /// <summary>
        /// Logarithmic slider groups. Reverses use a range of 100..1e10 and torque peaks 100..1e8,
        /// both set in UpdateData.
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfReverses { get; }
        internal SliderNumericLogGroup FrequencyOfTorquePeaks { get; }
        internal NumericInputControl ShaftKeywayEdgeFacet_S1 { get; }
        internal NumericInputControl HubKeywayEdgeFacet_S2 { get; }
        internal NumericInputControl HubBigDiameter_D2 { get; }
        internal NumericInputControl HubSmallDiameter_D1 { get; }
        internal NumericInputControl DistanceToForceLoadPoint_a0 { get; }
        /// <summary>
        /// ActiveHubLength_c and HubLength_c0 are linked in the constructor and receive opposite
        /// lock states on load. UpdateData caps both by key length or key width and floors them at
        /// 1e-05.
        /// </summary>
        internal NumericInputControl ActiveHubLength_c { get; }
        internal NumericInputControl HubLength_c0 { get; }
        internal NumericInputControl HubLength_c1 { get; }
        /// <summary>
        /// Slider group over 0..100. It is enabled only while ActiveHubLength_c is locked.
        /// </summary>
        internal SliderNumericGroup LoadPointPosition { get; }
        /// <summary>
        /// Kept between 0 and ShaftDiameter_shD minus 1e-05. When a native shaft is selected, the
        /// value comes from the shaft keyway and the field is disabled.
        /// </summary>
        internal NumericInputControl InnerShaftDiameter { get; }
        internal KeyMaterialTypeSelectControl KeyMaterialTypeSelectControl { get; }
        internal ShaftMaterialTypeSelectControl ShaftMaterialTypeSelectControl { get; }
        internal HubMaterialTypeSelectControl HubMaterialTypeSelectControl { get; }
        /// <summary>
        /// One selector class used twice, told apart only by Label. Each drives the label of the
        /// matching stress limit field.
        /// </summary>
        internal MaterialPlasticityTypeSelectControl ShaftMaterialPlasticityTypeSelectControl { get; }
        internal MaterialPlasticityTypeSelectControl HubMaterialPlasticityTypeSelectControl { get; }
        /// <summary>
        /// KeyNotchFactor has a fixed 1.1..1.4 range. ShaftNotchFactor gets its range in UpdateData
        /// from the shaft material type.
        /// </summary>
        internal NumericInputControl KeyNotchFactor { get; }
        internal NumericInputControl ShaftNotchFactor { get; }
        /// <summary>
        /// All three start checked. In the save branch a flag is copied from its toggle only while
        /// at least one of the other two stored flags is true.
        /// </summary>
        internal ToggleControl IsPressureOnKeyTakenIntoAccount { get; }
        internal ToggleControl IsPressureOnShaftTakenIntoAccount { get; }
        internal ToggleControl IsPressureOnHubTakenIntoAccount { get; }
        /// <summary>
        /// Created and synced like the other numeric fields, but the load branch always hides both.
        /// </summary>
        internal NumericInputControl CalculationPrecision { get; }
        internal NumericInputControl NumberOfGraphicPoints { get; }
        internal ToggleControl IsShaftHubSlidingAllowed { get; }

        #endregion

        /// <summary>
        /// Controls are created in a fixed sequence on Parent. Selectors and toggles are wired with
        /// SubscribeToChanges. Fields with an automatic lock also get SubscribeToLockChanges, so
        /// changes to their lock state reach dialogEvents as well. Numeric fields and sliders come
        /// from AddNumeric, AddSliderNumeric and AddSliderNumericLog, each given dialogEvents.
        /// </summary>
        public Niemann4WoodruffKeyStrengthDialog(DialogEvents dialogEvents)
            : base(dialogEvents)
        {
            // The Woodruff target and method selectors are shown only when the active key type is
            // Woodruff. UpdateData copies their values to and from data.
            WoodruffCalculationTargetSelect = Parent.Add(new WoodruffCalculationTargetSelectControl());
            dialogEvents.SubscribeToChanges(WoodruffCalculationTargetSelect);

            WoodruffCalculationMethodSelectControl = Parent.Add(new WoodruffCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(WoodruffCalculationMethodSelectControl);

            // SafetyFactor and the three per-part safety factors share the same 1..5 range.
            SafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_SafetyFactor);
            SafetyFactor.SetRange(1, 5);

            // Has no subscription until the next line. Its checked state feeds
            // data.UseOneSafetyFactor and, through it, which safety factor fields are visible.
            UseOneSafetyFactorToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_UseOneSafetyFactorToggle,
            });

            dialogEvents.SubscribeToChanges(UseOneSafetyFactorToggle);

            KeySafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeySafetyFactor);
            KeySafetyFactor.SetRange(1, 5);

            ShaftSafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftSafetyFactor);
            ShaftSafetyFactor.SetRange(1, 5);

            HubSafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubSafetyFactor);
            HubSafetyFactor.SetRange(1, 5);

            // The 0.00001 lower bound keeps stress limits positive. The yield-point label set here
            // is replaced in UpdateData when the plasticity selector says otherwise.
            KeyMaterialStressLimit = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint);
            KeyMaterialStressLimit.SetRange(0.00001, 2000);

            ShaftMaterialStressLimit = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftMaterialYieldPoint);
            ShaftMaterialStressLimit.SetRange(0.00001, 2000);

            HubMaterialStressLimit = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubMaterialYieldPoint);
            HubMaterialStressLimit.SetRange(0.00001, 2000);

            // Friction factor in 0.00001..1. The load branch shows it only for Taper or Tangential
            // keys.
            FrictionFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_FrictionFactor);
            FrictionFactor.SetRange(0.00001, 1);

            // Overload factor in 1..10. It is shown only for a Tangential key with the Kulick
            // method.
            OverloadFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_OverloadFactor);
            OverloadFactor.SetRange(1, 10);

            // Preload toggle, visible only for a Taper key with the Acherkan method. The load
            // branch sets its state under SuppressEvents.
            PreloadToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_IsPreloadEnabled,
            });

            dialogEvents.SubscribeToChanges(PreloadToggle);

            ActiveKeyLengthOnShaft = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnShaft);
            // LastReadOnly lock mode with Auto behavior, plus the lock subscription below. This
            // makes the lock state readable in UpdateData as the manual-input switch.
            ActiveKeyLengthOnShaft.LockMode = ToolVisibility.LastReadOnly;
            ActiveKeyLengthOnShaft.LockBehavior = ControlLockBehavior.Auto;
            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnShaft);

            ActiveKeyLengthOnHub = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnHub);
            ActiveKeyLengthOnHub.LockMode = ToolVisibility.LastReadOnly;
            ActiveKeyLengthOnHub.LockBehavior = ControlLockBehavior.Auto;
            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnHub);

            // No range is set here; UpdateData lifts the stored value to the operating torque when
            // it is lower.
            MaximumTorque = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumTorque);

            // Added ahead of the FrictionTorque slider. The principle chosen here sets the flag
            // passed to CalculateMaxFrictionTorque in UpdateData, and so the slider's upper bound.
            FrictionTorqueCalculationControl = Parent.Add(new MaxInterferenceFitCalculationPrincipleControl());
            dialogEvents.SubscribeToChanges(FrictionTorqueCalculationControl);

            FrictionTorque = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_FrictionTorque);

            TypeOfLoadOfDrivingMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivingMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivingMachineSelectControl);

            TypeOfLoadOfDrivenMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivenMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivenMachineSelectControl);

            DynamicFactor_KA = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_DynamicFactor_KA);
            DynamicFactor_KA.SetRange(1, 10);
            DynamicFactor_KA.LockMode = ToolVisibility.LastReadOnly;
            DynamicFactor_KA.LockBehavior = ControlLockBehavior.Auto;
            dialogEvents.SubscribeToLockChanges(DynamicFactor_KA);

            TypeOfLoadSelectControl = Parent.Add(new TypeOfLoadSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadSelectControl);

            // Slider and numeric field get the same resource label and are both backed by
            // data.MaximumReverseTorque.
            MaximumReverseTorqueSlider = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);
            MaximumReverseTorque = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);

            FrequencyOfReverses = AddSliderNumericLog(dialogEvents, Resources.IDS_KeyJoint_Strength_FrequencyOfReverses);

            FrequencyOfTorquePeaks = AddSliderNumericLog(dialogEvents, Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks);

            // Keyway edge facets S1 and S2 are shown only for a Parallel key under DIN6892B.
            ShaftKeywayEdgeFacet_S1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftKeywayEdgeFacet_S1);

            HubKeywayEdgeFacet_S2 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubKeywayEdgeFacet_S2);

            // UpdateData keeps D1 above the shaft diameter and D2 at least D1.
            HubBigDiameter_D2 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2);

            HubSmallDiameter_D1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1);

            DistanceToForceLoadPoint_a0 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0);

            // Lockable like the key lengths. In the save branch its lock state becomes
            // data.IsManualActiveHubLengthInputOn, and the same state enables the load point
            // slider.
            ActiveHubLength_c = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveHubLength_c);
            ActiveHubLength_c.LockMode = ToolVisibility.LastReadOnly;
            ActiveHubLength_c.LockBehavior = ControlLockBehavior.Auto;
            dialogEvents.SubscribeToLockChanges(ActiveHubLength_c);

            // HubLength_c0 gets the same lock settings but no lock subscription of its own. Link
            // ties it to ActiveHubLength_c, and the load branch always sets the two lock states
            // opposite to each other.
            HubLength_c0 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubLength_c0);
            HubLength_c0.LockMode = ToolVisibility.LastReadOnly;
            HubLength_c0.LockBehavior = ControlLockBehavior.Auto;
            Link(ActiveHubLength_c, HubLength_c0);

            // Disabled and filled from the assembly hub length when a native hub is selected.
            HubLength_c1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubLength_c1);

            LoadPointPosition = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_LoadPointPosition);

            InnerShaftDiameter = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_InnerShaftDiameter);

            // Key material type is shown for the wider Niemann/DIN group. Shaft and hub material
            // types are shown only for Parallel under DIN6892B. The shaft type also picks the
            // ShaftNotchFactor range.
            KeyMaterialTypeSelectControl = Parent.Add(new KeyMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(KeyMaterialTypeSelectControl);

            ShaftMaterialTypeSelectControl = Parent.Add(new ShaftMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(ShaftMaterialTypeSelectControl);

            HubMaterialTypeSelectControl = Parent.Add(new HubMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(HubMaterialTypeSelectControl);

            // Plain MaterialPlasticityTypeSelectControl instances labelled for shaft and hub.
            // UpdateData reads them to choose the stress limit labels.
            ShaftMaterialPlasticityTypeSelectControl = Parent.Add(new MaterialPlasticityTypeSelectControl
            {
                Label = Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeShaft
            });
            dialogEvents.SubscribeToChanges(ShaftMaterialPlasticityTypeSelectControl);

            HubMaterialPlasticityTypeSelectControl = Parent.Add(new MaterialPlasticityTypeSelectControl
            {
                Label = Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeHub
            });
            dialogEvents.SubscribeToChanges(HubMaterialPlasticityTypeSelectControl);

            // Fixed 1.1..1.4 range with automatic lock and lock subscription.
            KeyNotchFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeyNotchFactor);
            KeyNotchFactor.SetRange(1.1, 1.4);
            KeyNotchFactor.LockMode = ToolVisibility.LastReadOnly;
            KeyNotchFactor.LockBehavior = ControlLockBehavior.Auto;
            dialogEvents.SubscribeToLockChanges(KeyNotchFactor);

            // No range is set here. UpdateData chooses 1.1..1.4 or 1.3..1.7 by shaft material type
            // on each call.
            ShaftNotchFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftNotchFactor);
            ShaftNotchFactor.LockMode = ToolVisibility.LastReadOnly;
            ShaftNotchFactor.LockBehavior = ControlLockBehavior.Auto;
            dialogEvents.SubscribeToLockChanges(ShaftNotchFactor);

            // Initially checked. The save branch only lets a flag be cleared while another flag
            // remains true.
            IsPressureOnKeyTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_UsePressureOnKey,
                IsChecked = true
            });

            dialogEvents.SubscribeToChanges(IsPressureOnKeyTakenIntoAccount);

            IsPressureOnShaftTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_UsePressureOnShaft,
                IsChecked = true
            });

            dialogEvents.SubscribeToChanges(IsPressureOnShaftTakenIntoAccount);

            IsPressureOnHubTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Strength_UsePressureOnHub,
                IsChecked = true
            });

            dialogEvents.SubscribeToChanges(IsPressureOnHubTakenIntoAccount);

            // Both fields are created and synced but hidden by the load branch.
            CalculationPrecision = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_CalculationPrecision);

            NumberOfGraphicPoints = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_NumberOfPoints);

            // Shown only for a Parallel key under DIN6892B; its state is copied into
            // data.IsShaftHubSlidingAllowed on save.
            IsShaftHubSlidingAllowed = Parent.Add(
                new ToggleControl
                {
                    Text = Resources.IDS_KeyJoint_Strength_IsShaftHubSlidingAllowed,
                });
            dialogEvents.SubscribeToChanges(IsShaftHubSlidingAllowed);
        }

        /// <summary>
        /// Steps run in a set sequence: the base update, clamping of data and the friction torque
        /// calculation, the exchange between data and controls, label updates, the Woodruff method
        /// restriction, and SetHints. Clamping and the calculation come first, so the control sync
        /// below works on corrected values, and the friction slider range uses the fresh maximum.
        /// </summary>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            base.UpdateData(handler);
            // Read once here and used at the end to enable or disable the Niemann4 and Niemann5
            // Woodruff methods.
            bool standardKeyWay = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
            KeyJointStrengthInput data = handler.Input.Strength;
            // Shaft upper limit minus hub lower limit, scaled by 1000. For example, limits 0.015
            // and 0.000 give 15, which enables the friction calculation selector. Limits -0.010
            // and 0.000 give -10, which disables it below.
            double minClearance = (handler.Input.ParallelKey.Tolerances.Parameters.ShaftDiameter.UpperLimitValue.Value - handler.Input.ParallelKey.Tolerances.Parameters.HubDiameter.LowerLimitValue.Value) * 1000;

            // Evaluated on every call, before the IsSaved branch, so the manual-length flags
            // always follow the current lock state.
            handler.Input.Strength.IsKeyLengthOnShaftInputManual = ActiveKeyLengthOnShaft.LockState == CheckState.Unchecked;
            handler.Input.Strength.IsKeyLengthOnHubInputManual = ActiveKeyLengthOnHub.LockState == CheckState.Unchecked;

            #region Проверка и запись исходных данных.

            // Example: operating torque 120 and stored maximum 100 set the maximum to 120. A
            // stored 150 stays unchanged.
            if (data.MaximumTorque.Value < handler.Input.OperatingCharacteristics.Torque)
            {
                data.MaximumTorque.Set(handler.Input.OperatingCharacteristics.Torque);
            }

            // D1 must exceed the shaft diameter by at least 1e-05. With shaft diameter 30 and D1
            // entered as 25, D1 becomes 30.00001.
            if (data.HubSmallDiameter_D1.Value < handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 1e-05)
            {
                data.HubSmallDiameter_D1.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 1e-05);
            }

            // Runs after the D1 clamp so it compares against the corrected D1. Continuing the
            // example, D2 entered as 28 becomes 30.00001.
            if (data.HubBigDiameter_D2.Value < data.HubSmallDiameter_D1.Value)
            {
                data.HubBigDiameter_D2.Set(data.HubSmallDiameter_D1);
            }

            // The load point distance a0 is not allowed to be negative; a negative entry becomes
            // 0.
            if (data.DistanceToForceLoadPoint_a0.Value < 0)
            {
                data.DistanceToForceLoadPoint_a0.Set(0);
            }

            // Caps the two hub lengths by the key's extent: key length for Parallel keys, key
            // width for Woodruff keys. Other key types are not capped here.
            switch (handler.KeyModelData.GeneralModelData.KeyType)
            {
                case KeyType.Parallel:
                    if (data.ActiveHubLength_c.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
                    {
                        data.ActiveHubLength_c.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                    }
                    if (data.HubLength_c0.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
                    {
                        data.HubLength_c0.Set(handler.KeyModelData.AssemblyModelData.KeyLength_kL);
                    }
                    break;
                case KeyType.Woodruff:
                    // Example: Woodruff key width 6 and ActiveHubLength_c entered as 10 set it to
                    // 6. A value of 4 is kept.
                    if (data.ActiveHubLength_c.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW)
                    {
                        data.ActiveHubLength_c.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                    }
                    if (data.HubLength_c0.Value > handler.KeyModelData.KeyModelData.KeyWidth_kW)
                    {
                        data.HubLength_c0.Set(handler.KeyModelData.KeyModelData.KeyWidth_kW);
                    }
                    break;

            }

            // Floors run after the caps, so a key length of 0 caps c to 0 and the floor then lifts
            // it to 1e-05.
            if (data.ActiveHubLength_c.Value < 1e-05)
            {
                data.ActiveHubLength_c.Set(1e-05);
            }

            if (data.HubLength_c0.Value < 1e-05)
            {
                data.HubLength_c0.Set(1e-05);
            }

            if (data.HubLength_c1.Value < 1e-05)
            {
                data.HubLength_c1.Set(1e-05);
            }

            // Keeps the inner shaft diameter in 0..ShaftDiameter_shD minus 1e-05. With shaft
            // diameter 30, an entry of -2 becomes 0 and an entry of 35 becomes 29.99999.
            if (data.InnerShaftDiameter.Value < 0)
            {
                data.InnerShaftDiameter.Set(0);
            }

            if (data.InnerShaftDiameter.Value >= handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 1e-05)
            {
                data.InnerShaftDiameter.Set(handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 1e-05);
            }

            // With a native shaft, the inner diameter is taken from the shaft keyway data after
            // the clamps above, and the field is locked from editing.
            if (handler.KeyModelData.ShaftKeywayModelData.IsNativeShaftSelected)
            {
                data.InnerShaftDiameter.Set(handler.Input.ParallelKey.ShaftKeyway.ShaftInnerDiameter);
                InnerShaftDiameter.IsEnabled = false;
            }
            else
            {
                InnerShaftDiameter.IsEnabled = true;
            }

            // With a native hub, c1 comes from the assembly hub length and D1 from the hub keyway
            // outer diameter, and both fields are disabled. These assignments come after the D1
            // and c1 clamps.
            if (handler.KeyModelData.HubKeywayModelData.IsNativeHubSelected)
            {
                data.HubLength_c1.Set(handler.Input.ParallelKey.Assembly.HubLength);
                // Written before CalculateMaxFrictionTorque below, which reads
                // HubLengthAtShaftDiameter_hLAShD.
                handler.KeyModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = data.HubLength_c1;
                data.HubSmallDiameter_D1.Set(handler.KeyModelData.HubKeywayModelData.HubOuterDiameter);
                HubLength_c1.IsEnabled = false;
                HubSmallDiameter_D1.IsEnabled = false;
            }
            else
            {
                HubLength_c1.IsEnabled = true;
                HubSmallDiameter_D1.IsEnabled = true;
            }

            // When minClearance is zero or negative, the control and the stored principle are both
            // forced to UsingMaxPossibleFit. The UsingCurrentFit flag passed to the calculation
            // below is therefore false.
            if (minClearance <= 0)
            {
                FrictionTorqueCalculationControl.IsEnabled = false;
                FrictionTorqueCalculationControl.SelectedEnum = MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;
                data.MaxInterferenceFitCalculationPrinciple = MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;
            }
            else
            {
                FrictionTorqueCalculationControl.IsEnabled = true;
            }

            // Shaft and hub Poisson ratios and elastic moduli are copied into the stress model
            // first, because the friction torque call reads them from there.
            handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor = handler.Input.OperatingCharacteristics.ShaftMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue = handler.Input.OperatingCharacteristics.ShaftMaterial.ElasticModulus;
            handler.KeyModelData.StressCalculationModelData.HubPoissonFactor = handler.Input.OperatingCharacteristics.HubMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.HubElasticityValue = handler.Input.OperatingCharacteristics.HubMaterial.ElasticModulus;

            // Returns the maximal friction torque from shaft and inner diameters, hub length and
            // outer diameter, material constants, stress limits and minClearance. The boolean is
            // true only for UsingCurrentFit. Both out values are discarded.
            data.MaximalFrictionTorque = KeyStressCalculationMethodDIN6892B.CalculateMaxFrictionTorque(
                handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD,
                data.InnerShaftDiameter.Value,
                handler.KeyModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD,
                handler.KeyModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD,
                handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor,
                handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue,
                handler.KeyModelData.StressCalculationModelData.HubPoissonFactor,
                handler.KeyModelData.StressCalculationModelData.HubElasticityValue,
                handler.KeyModelData.StressCalculationModelData.ShaftMaterialStressLimit,
                handler.KeyModelData.StressCalculationModelData.HubMaterialStressLimit,
                minClearance,
                handler.Input.Strength.MaxInterferenceFitCalculationPrinciple == MaxInterferenceFitCalculationPrinciple.UsingCurrentFit,
                out _,
                out _);

            // Kept in data and in the stress model. The data copy bounds the FrictionTorque slider
            // below.
            handler.KeyModelData.StressCalculationModelData.MaximalFrictionTorque = data.MaximalFrictionTorque;

            #endregion Проверка и запись исходных данных.

            #region Обновление контролов.

            // Each numeric sync receives the same IsSaved flag that selects between the save and
            // load branches further down.
            SafetyFactor.UpdateData(data.SafetyFactor, handler.IsSaved);

            KeySafetyFactor.UpdateData(data.KeySafetyFactor, handler.IsSaved);

            ShaftSafetyFactor.UpdateData(data.ShaftSafetyFactor, handler.IsSaved);

            HubSafetyFactor.UpdateData(data.HubSafetyFactor, handler.IsSaved);

            KeyMaterialStressLimit.UpdateData(data.KeyMaterialStressLimit, handler.IsSaved);

            ShaftMaterialStressLimit.UpdateData(data.ShaftMaterialStressLimit, handler.IsSaved);

            HubMaterialStressLimit.UpdateData(data.HubMaterialStressLimit, handler.IsSaved);

            FrictionFactor.UpdateData(data.FrictionFactor, handler.IsSaved);

            OverloadFactor.UpdateData(data.OverloadFactor, handler.IsSaved);

            ActiveKeyLengthOnShaft.UpdateData(data.ActiveKeyLengthOnShaft, handler.IsSaved);

            ActiveKeyLengthOnHub.UpdateData(data.ActiveKeyLengthOnHub, handler.IsSaved);

            MaximumTorque.UpdateData(data.MaximumTorque, handler.IsSaved);

            // Example: a maximal friction torque of 250 gives the slider a 0..250 range.
            FrictionTorque.UpdateData(handler.IsSaved, data.FrictionTorque, new Range(0, data.MaximalFrictionTorque));

            DynamicFactor_KA.UpdateData(data.DynamicFactor_KA, handler.IsSaved, false);

            // The upper bound is the maximum torque after the raise to the operating torque above.
            MaximumReverseTorqueSlider.UpdateData(handler.IsSaved, data.MaximumReverseTorque, new Range(0, data.MaximumTorque));

            MaximumReverseTorque.UpdateData(data.MaximumReverseTorque, handler.IsSaved);

            // Frequencies use logarithmic sliders: 100..1e10 for reverses and 100..1e8 for torque
            // peaks.
            FrequencyOfReverses.UpdateData(handler.IsSaved, data.FrequencyOfReverses, new Range(100, 1e10));

            FrequencyOfTorquePeaks.UpdateData(handler.IsSaved, data.FrequencyOfTorquePeaks, new Range(100, 1e8));

            ShaftKeywayEdgeFacet_S1.UpdateData(data.ShaftKeywayEdgeFacet_S1, handler.IsSaved);

            HubKeywayEdgeFacet_S2.UpdateData(data.HubKeywayEdgeFacet_S2, handler.IsSaved);

            HubBigDiameter_D2.UpdateData(data.HubBigDiameter_D2, handler.IsSaved);

            HubSmallDiameter_D1.UpdateData(data.HubSmallDiameter_D1, handler.IsSaved);

            DistanceToForceLoadPoint_a0.UpdateData(data.DistanceToForceLoadPoint_a0, handler.IsSaved);

            ActiveHubLength_c.UpdateData(data.ActiveHubLength_c, handler.IsSaved);

            HubLength_c0.UpdateData(data.HubLength_c0, handler.IsSaved);

            HubLength_c1.UpdateData(data.HubLength_c1, handler.IsSaved);

            // Load point position slider over 0..100.
            LoadPointPosition.UpdateData(handler.IsSaved, data.LoadPointPosition, new Range(0, 100));

            InnerShaftDiameter.UpdateData(data.InnerShaftDiameter, handler.IsSaved);

            // First sync of the shaft notch factor. It runs before the material-dependent range
            // and clamp below.
            ShaftNotchFactor.UpdateData(data.ShaftNotchFactor, handler.IsSaved);

            // Reads the shaft material control's current selection, which the load branch only
            // updates later in this call. Flake graphite iron gets 1.1..1.4; other materials get
            // 1.3..1.7.
            if (ShaftMaterialTypeSelectControl.SelectedEnum == ShaftMaterialType.FlakeGraphiteIron)
            {
                ShaftNotchFactor.SetRange(1.1, 1.4);
            }
            else
            {
                ShaftNotchFactor.SetRange(1.3, 1.7);
            }
            // Pulls the value into the new range. For example, 1.2 with a non-flake material
            // becomes 1.3, and 1.5 with flake graphite iron becomes 1.4.
            if (ShaftNotchFactor.Value > ShaftNotchFactor.Max)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Max;
            }
            if (ShaftNotchFactor.Value < ShaftNotchFactor.Min)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Min;
            }

            KeyNotchFactor.UpdateData(data.KeyNotchFactor, handler.IsSaved);

            // Second sync, run after the range and clamp were applied to the control.
            ShaftNotchFactor.UpdateData(data.ShaftNotchFactor, handler.IsSaved);

            CalculationPrecision.UpdateData(data.CalculationPrecision, handler.IsSaved);

            NumberOfGraphicPoints.UpdateData(data.NumberOfGraphicPoints, handler.IsSaved);

            // Save branch: copies selector choices, toggle states and lock states from the
            // controls into data.
            if (handler.IsSaved)
            {
                data.CalculationTargetForWoodruffKey = WoodruffCalculationTargetSelect.SelectedEnum;

                data.CalculationMethodForWoodruffKey = WoodruffCalculationMethodSelectControl.SelectedEnum;

                data.IsPreloadEnabled = PreloadToggle.IsChecked.GetValueOrDefault();

                data.UseOneSafetyFactor = UseOneSafetyFactorToggle.IsChecked.GetValueOrDefault();

                data.MaxInterferenceFitCalculationPrinciple = FrictionTorqueCalculationControl.SelectedEnum;

                data.TypeOfLoadOfDrivingMachine = TypeOfLoadOfDrivingMachineSelectControl.SelectedEnum;

                data.TypeOfLoadOfDrivenMachine = TypeOfLoadOfDrivenMachineSelectControl.SelectedEnum;

                data.TypeOfLoad = TypeOfLoadSelectControl.SelectedEnum;

                // Without reverse, the reverse torque slider and field are set to 0 and the
                // reverse frequency to 100. FrequencyOfReverses is then synced again with its
                // usual range.
                if (data.TypeOfLoad == TypeOfLoad.WithoutReverse)
                {
                    MaximumReverseTorqueSlider.ParameterValueNumeric.Set(0, false);

                    MaximumReverseTorque.Set(0, false);

                    FrequencyOfReverses.ParameterValueNumeric.Set(100, false);

                    FrequencyOfReverses.UpdateData(handler.IsSaved, data.FrequencyOfReverses, new Range(100, 1e10));
                }

                data.KeyMaterialType = KeyMaterialTypeSelectControl.SelectedEnum;

                data.ShaftMaterialType = ShaftMaterialTypeSelectControl.SelectedEnum;

                data.HubMaterialType = HubMaterialTypeSelectControl.SelectedEnum;

                data.ShaftMaterialPlasticityType = ShaftMaterialPlasticityTypeSelectControl.SelectedEnum;

                data.HubMaterialPlasticityType = HubMaterialPlasticityTypeSelectControl.SelectedEnum;

                // Lock states map to manual-input flags: Unchecked means manual, for both the
                // active hub length and the dynamic factor.
                data.IsManualActiveHubLengthInputOn = ActiveHubLength_c.LockState == CheckState.Unchecked;

                data.IsManualDynamicFactorInputOn = DynamicFactor_KA.LockState == CheckState.Unchecked;

                // Each flag is updated in turn, and an update reaches the next condition. Example:
                // all stored true and all three unchecked. Key is cleared because shaft or hub is
                // true. Shaft is cleared because hub is true. Hub is kept true because key and
                // shaft are now false. So if any flag is true on entry, at least one stays true.
                if (data.IsPressureOnShaftTakenIntoAccount || data.IsPressureOnHubTakenIntoAccount)
                {
                    data.IsPressureOnKeyTakenIntoAccount = IsPressureOnKeyTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                if (data.IsPressureOnKeyTakenIntoAccount || data.IsPressureOnHubTakenIntoAccount)
                {
                    data.IsPressureOnShaftTakenIntoAccount = IsPressureOnShaftTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                if (data.IsPressureOnKeyTakenIntoAccount || data.IsPressureOnShaftTakenIntoAccount)
                {
                    data.IsPressureOnHubTakenIntoAccount = IsPressureOnHubTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                data.IsShaftHubSlidingAllowed = IsShaftHubSlidingAllowed.IsChecked.GetValueOrDefault();

                // Slider visibility flags are stored as "lock Unchecked". The visibility change
                // runs with the numeric control's events suppressed.
                using (FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    data.IsFrequencyOfTorquePeaksSliderVisible = FrequencyOfTorquePeaks.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }

                using (FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    data.IsFrequencyOfReversesSliderVisible = FrequencyOfReverses.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }

                using (FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {
                    data.IsFrictionTorqueSliderVisible = FrictionTorque.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    FrictionTorque.ChangeSliderVisibility();
                }
            }
            else
            {
                // Load branch: pushes data into the controls, then sets visibility and enabled
                // state from the key type in CommonParameters and the stored method and target.
                KeyType activeKeyType = handler.Input.CommonParameters.KeyType;

                // With manual dynamic factor input on, the driving and driven machine load
                // selectors are disabled.
                TypeOfLoadOfDrivingMachineSelectControl.IsEnabled = !data.IsManualDynamicFactorInputOn;

                TypeOfLoadOfDrivenMachineSelectControl.IsEnabled = !data.IsManualDynamicFactorInputOn;

                WoodruffCalculationTargetSelect.Load(data.CalculationTargetForWoodruffKey);

                WoodruffCalculationTargetSelect.IsVisible = activeKeyType == KeyType.Woodruff;

                WoodruffCalculationMethodSelectControl.Load(data.CalculationMethodForWoodruffKey);

                WoodruffCalculationMethodSelectControl.IsVisible = activeKeyType == KeyType.Woodruff;

                // Only the preload toggle is set under SuppressEvents among these loads.
                using (PreloadToggle.SuppressEvents())
                {
                    PreloadToggle.IsChecked = data.IsPreloadEnabled;
                }

                UseOneSafetyFactorToggle.IsChecked = data.UseOneSafetyFactor;

                FrictionTorqueCalculationControl.Load(data.MaxInterferenceFitCalculationPrinciple);

                TypeOfLoadOfDrivingMachineSelectControl.Load(data.TypeOfLoadOfDrivingMachine);

                TypeOfLoadOfDrivenMachineSelectControl.Load(data.TypeOfLoadOfDrivenMachine);

                TypeOfLoadSelectControl.Load(data.TypeOfLoad);

                KeyMaterialTypeSelectControl.Load(data.KeyMaterialType);

                ShaftMaterialTypeSelectControl.Load(data.ShaftMaterialType);

                HubMaterialTypeSelectControl.Load(data.HubMaterialType);

                ShaftMaterialPlasticityTypeSelectControl.Load(data.ShaftMaterialPlasticityType);

                HubMaterialPlasticityTypeSelectControl.Load(data.HubMaterialPlasticityType);

                // Opposite lock states for the linked pair. Manual active hub length input leaves
                // c unlocked and c0 locked, and otherwise the reverse.
                using (ActiveHubLength_c.SuppressEvents())
                {
                    ActiveHubLength_c.LockState = data.IsManualActiveHubLengthInputOn ? CheckState.Unchecked : CheckState.Checked;
                }

                using (HubLength_c0.SuppressEvents())
                {
                    HubLength_c0.LockState = data.IsManualActiveHubLengthInputOn ? CheckState.Checked : CheckState.Unchecked;
                }

                IsPressureOnKeyTakenIntoAccount.IsChecked = data.IsPressureOnKeyTakenIntoAccount;

                IsPressureOnShaftTakenIntoAccount.IsChecked = data.IsPressureOnShaftTakenIntoAccount;

                IsPressureOnHubTakenIntoAccount.IsChecked = data.IsPressureOnHubTakenIntoAccount;

                IsShaftHubSlidingAllowed.IsChecked = data.IsShaftHubSlidingAllowed;
                // Sliding, the single-factor toggle and the per-part factors appear only for a
                // Parallel key under DIN6892B. The per-part factors additionally require
                // UseOneSafetyFactor to be off.
                IsShaftHubSlidingAllowed.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                UseOneSafetyFactorToggle.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                KeySafetyFactor.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !data.UseOneSafetyFactor;
                ShaftSafetyFactor.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !data.UseOneSafetyFactor;
                HubSafetyFactor.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !data.UseOneSafetyFactor;
                // Must follow the KeySafetyFactor line. For example, a Woodruff key hides
                // KeySafetyFactor, so SafetyFactor is shown.
                SafetyFactor.IsVisible = !KeySafetyFactor.IsVisible;

                // This condition recurs below: a Parallel key with DIN6892B, Niemann4 or Niemann5,
                // or a Woodruff key with Niemann4 or Niemann5.
                KeyMaterialStressLimit.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);
                // Shaft and hub stress limits show only for a Parallel key under DIN6892B, unlike
                // the key stress limit.
                ShaftMaterialStressLimit.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                HubMaterialStressLimit.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                // Friction factor appears for Taper or Tangential keys. Preload needs Taper with
                // Acherkan, and overload needs Tangential with Kulick.
                FrictionFactor.IsVisible = activeKeyType == KeyType.Taper || activeKeyType == KeyType.Tangential;
                PreloadToggle.IsVisible = activeKeyType == KeyType.Taper && data.CalculationMethodForTaperKey == CalculationMethodForTaperKey.Acherkan;
                OverloadFactor.IsVisible = activeKeyType == KeyType.Tangential && data.CalculationMethodForTangentialKey == CalculationMethodForTangentialKey.Kulick;

                // Active key lengths appear under DIN6892B only when the target is MaximumStress
                // or MaximumTorque.
                ActiveKeyLengthOnShaft.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && (data.CalculationTarget == CalculationTarget.MaximumStress || data.CalculationTarget == CalculationTarget.MaximumTorque);
                ActiveKeyLengthOnHub.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && (data.CalculationTarget == CalculationTarget.MaximumStress || data.CalculationTarget == CalculationTarget.MaximumTorque);

                MaximumTorque.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                // Maximum torque is editable only for Parallel and Woodruff keys; its visibility
                // follows the recurring group condition.
                MaximumTorque.IsEnabled = activeKeyType == KeyType.Parallel || activeKeyType == KeyType.Woodruff;

                // The friction torque slider group shows only for a Parallel key under DIN6892B.
                FrictionTorque.SetGroupVisibility(activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);

                DynamicFactor_KA.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                TypeOfLoadSelectControl.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                // The reverse torque slider group stays hidden while its enabled state still
                // follows TypeOfLoad. The numeric field is the visible control for DIN6892B.
                MaximumReverseTorqueSlider.SetGroupVisibility(false);
                MaximumReverseTorqueSlider.Parent.IsEnabled = data.TypeOfLoad == TypeOfLoad.WithReverse;

                MaximumReverseTorque.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                MaximumReverseTorque.IsEnabled = data.TypeOfLoad == TypeOfLoad.WithReverse;

                // Reverse frequency is shown under DIN6892B and enabled only for loads with
                // reverse.
                FrequencyOfReverses.SetGroupVisibility(activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                FrequencyOfReverses.Parent.IsEnabled = data.TypeOfLoad == TypeOfLoad.WithReverse;

                // Torque peak frequency and the hub geometry fields that follow use the recurring
                // group condition.
                FrequencyOfTorquePeaks.SetGroupVisibility(activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5));

                ShaftKeywayEdgeFacet_S1.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                HubKeywayEdgeFacet_S2.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                HubBigDiameter_D2.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                HubSmallDiameter_D1.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                DistanceToForceLoadPoint_a0.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                ActiveHubLength_c.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                HubLength_c0.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                // Hub length c1 is shown only for a Parallel key under DIN6892B.
                HubLength_c1.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                LoadPointPosition.SetGroupVisibility(activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5));
                // The load point slider is enabled only while the active hub length is locked,
                // meaning not manual.
                LoadPointPosition.Parent.IsEnabled = ActiveHubLength_c.LockState != CheckState.Unchecked;
                LoadPointPosition.SetGroupVisibility(false);

                // Friction calculation principle and inner shaft diameter are shown only under
                // DIN6892B with the target MaximumTorque.
                FrictionTorqueCalculationControl.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && data.CalculationTarget == CalculationTarget.MaximumTorque;

                InnerShaftDiameter.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && data.CalculationTarget == CalculationTarget.MaximumTorque;

                // Machine load selectors and the key material type use the recurring group
                // condition. Shaft and hub materials, plasticity and notch factors need a Parallel
                // key under DIN6892B.
                TypeOfLoadOfDrivingMachineSelectControl.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                TypeOfLoadOfDrivenMachineSelectControl.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                KeyMaterialTypeSelectControl.IsVisible = activeKeyType == KeyType.Parallel && (data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5)
                    || activeKeyType == KeyType.Woodruff && (data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann4 || data.CalculationMethodForWoodruffKey == CalculationMethodForWoodruffKey.Niemann5);

                ShaftMaterialTypeSelectControl.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                HubMaterialTypeSelectControl.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                ShaftMaterialPlasticityTypeSelectControl.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                HubMaterialPlasticityTypeSelectControl.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                KeyNotchFactor.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                ShaftNotchFactor.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                // Pressure toggles are shown under DIN6892B and are editable only for the targets
                // MaximumStress or KeyLength.
                IsPressureOnKeyTakenIntoAccount.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                IsPressureOnShaftTakenIntoAccount.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                IsPressureOnHubTakenIntoAccount.IsVisible = activeKeyType == KeyType.Parallel && data.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                IsPressureOnKeyTakenIntoAccount.IsEnabled = data.CalculationTarget == CalculationTarget.MaximumStress || data.CalculationTarget == CalculationTarget.KeyLength;

                IsPressureOnShaftTakenIntoAccount.IsEnabled = data.CalculationTarget == CalculationTarget.MaximumStress || data.CalculationTarget == CalculationTarget.KeyLength;

                IsPressureOnHubTakenIntoAccount.IsEnabled = data.CalculationTarget == CalculationTarget.MaximumStress || data.CalculationTarget == CalculationTarget.KeyLength;

                // Precision and graph point count are always hidden here.
                CalculationPrecision.IsVisible = false;

                NumberOfGraphicPoints.IsVisible = false;

                // Restores slider lock states from the stored visibility flags, the reverse of the
                // mapping in the save branch, with events suppressed.
                using (FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfTorquePeaks.ParameterValueNumeric.LockState = data.IsFrequencyOfTorquePeaksSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }

                using (FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfReverses.ParameterValueNumeric.LockState = data.IsFrequencyOfReversesSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }

                using (FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {
                    FrictionTorque.ParameterValueNumeric.LockState = data.IsFrictionTorqueSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    FrictionTorque.ChangeSliderVisibility();
                }
            }

            #endregion Обновление контролов.

            // Runs after both branches, so the labels follow the plasticity selection just loaded
            // or saved. Plastic gives a yield point label; any other type gives a tensile strength
            // label.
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

            #region Если это нестандартная шпонка.

            // Applies on save and on load. For a non-standard key, the Niemann4 and Niemann5
            // Woodruff methods are disabled. If one of them is selected, the method falls back to
            // Anuriev in both data and the selector.
            if (!standardKeyWay)
            {
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann4, false);
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann5, false);

                if (WoodruffCalculationMethodSelectControl.SelectedEnum == CalculationMethodForWoodruffKey.Niemann4 || WoodruffCalculationMethodSelectControl.SelectedEnum == CalculationMethodForWoodruffKey.Niemann5)
                {
                    data.CalculationMethodForWoodruffKey = CalculationMethodForWoodruffKey.Anuriev;
                    WoodruffCalculationMethodSelectControl.Load(data.CalculationMethodForWoodruffKey);
                }
            }
            else
            {
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann4, true);
                WoodruffCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForWoodruffKey.Niemann5, true);
            }

            #endregion Если это нестандартная шпонка.

            // Called last, so hints see the final clamped values and control states.
            SetHints(handler);
        }
    }
}
