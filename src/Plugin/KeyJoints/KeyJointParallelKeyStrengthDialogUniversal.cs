/*
 * Builds and drives the strength-check panel for a parallel key joint. The constructor adds every
 * input control to Parent with its allowed range and hands it to dialogEvents. UpdateData is then
 * called with a handler and runs in one of two directions, chosen by handler.IsSaved. Both
 * directions first clamp the geometric inputs against the assembly model, recompute the maximal
 * friction torque and pass each numeric value through UpdateData. Saving then copies selector and
 * toggle states into handler.Input.Strength, while loading writes them back and decides which
 * controls are shown for the chosen calculation method and target. The method list and the shaft
 * and hub stress-limit labels are adjusted last, in both directions.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Универсальный класс элементов управления окна с параметрами расчёта параллельных шпонок на прочность.
    /// </summary>
    internal class KeyJointParallelKeyStrengthDialogUniversal : KeyJointParallelKeyStrengthDialog
    {
        /// <summary>
        /// Выбор объекта расчета.
        /// </summary>
        internal CalculationTargetSelectControl CalculationTargetSelect { get; }

        /// <summary>
        /// Метод расчета.
        /// </summary>
        internal ParallelCalculationMethodSelectControl ParallelCalculationMethodSelectControl { get; }

        /// <summary>
        /// Необходимый запас прочности.
        /// </summary>
        internal NumericInputControl SafetyFactor { get; }

        /// <summary>
        /// Запас прочности шпонки на смятие.
        /// </summary>
        internal NumericInputControl KeySafetyFactor { get; }

        /// <summary>
        /// Запас прочности вала на смятие.
        /// </summary>
        internal NumericInputControl ShaftSafetyFactor { get; }

        /// <summary>
        /// Запас прочности ступицы на смятие.
        /// </summary>
        internal NumericInputControl HubSafetyFactor { get; }

        /// <summary>
        /// Задать один запас прочности
        /// </summary>
        internal ToggleControl UseOneSafetyFactorToggle { get; }


        /// <summary>
        /// Предел текучести (или прочности) материала шпонки.
        /// </summary>
        internal NumericInputControl KeyMaterialStressLimit { get; }

        /// <summary>
        /// Предел текучести (или прочности) материала вала.
        /// </summary>
        internal NumericInputControl ShaftMaterialStressLimit { get; }

        /// <summary>
        /// Предел текучести (или прочности) материала ступицы.
        /// </summary>
        internal NumericInputControl HubMaterialStressLimit { get; }

        /// <summary>
        /// Рабочая длина шпонки (возможной по вмятию с валом).
        /// </summary>
        internal NumericInputControl ActiveKeyLengthOnShaft { get; }

        /// <summary>
        /// Рабочая длина шпонки (возможной по вмятию со ступицей).
        /// </summary>
        internal NumericInputControl ActiveKeyLengthOnHub { get; }

        /// <summary>
        /// Максимально допустимый рабочий момент T.
        /// </summary>
        internal NumericInputControl MaximumTorque { get; }

        /// <summary>
        /// Принцип расчета максимального момента трения.
        /// </summary>
        internal MaxInterferenceFitCalculationPrincipleControl FrictionTorqueCalculationControl { get; }

        /// <summary>
        /// Действующий момент.
        /// </summary>
        internal SliderNumericGroup FrictionTorque { get; }

        /// <summary>
        /// Тип нагрузки ведущей машины.
        /// </summary>
        internal TypeOfLoadOfDrivingMachineSelectControl TypeOfLoadOfDrivingMachineSelectControl { get; }

        /// <summary>
        /// Тип нагрузки ведомой машины.
        /// </summary>
        internal TypeOfLoadOfDrivenMachineSelectControl TypeOfLoadOfDrivenMachineSelectControl { get; }

        /// <summary>
        /// Динамический коэффициент нагрузки KA.
        /// </summary>
        internal NumericInputControl DynamicFactor_KA { get; }

        /// <summary>
        /// Тип нагружения.
        /// </summary>
        internal TypeOfLoadSelectControl TypeOfLoadSelectControl { get; }

        /// <summary>
        /// Максимальный реверсивный момент.
        /// </summary>
        internal SliderNumericGroup MaximumReverseTorqueSlider { get; }

        /// <inheritdoc cref="KeyJointStrengthInput.MaximumReverseTorque"/>
        internal NumericInputControl MaximumReverseTorque { get; set; }

        /// <summary>
        /// Число циклов при реверсе N0.
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfReverses { get; }

        /// <summary>
        /// Число циклов через момент.
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfTorquePeaks { get; }


        /// <summary>
        /// Глубина канавки вала (размер шпоночного конца) S1.
        /// </summary>
        internal NumericInputControl ShaftKeywayEdgeFacet_S1 { get; }

        /// <summary>
        /// Глубина канавки ступицы (размер шпоночного конца) S2.
        /// </summary>
        internal NumericInputControl HubKeywayEdgeFacet_S2 { get; }

        /// <summary>
        /// Диаметр ступицы с большей стороны нагрузки D2.
        /// </summary>
        internal NumericInputControl HubBigDiameter_D2 { get; }

        /// <summary>
        /// Диаметр ступицы с меньшей стороны нагрузки D1.
        /// </summary>
        internal NumericInputControl HubSmallDiameter_D1 { get; }

        /// <summary>
        /// Расстояние до точки приложения нагрузки a0.
        /// </summary>
        internal NumericInputControl DistanceToForceLoadPoint_a0 { get; }

        /// <summary>
        /// Рабочая длина ступицы по диаметру вала c.
        /// </summary>
        internal NumericInputControl ActiveHubLength_c { get; }

        /// <summary>
        /// Длина ступицы с большей стороны нагрузки c1.
        /// </summary>
        internal NumericInputControl HubLength_c1 { get; }

        /// <summary>
        /// Положение точки приложения нагрузки.
        /// </summary>
        internal SliderNumericGroup LoadPointPosition { get; }

        /// <summary>
        /// Внутренний диаметр вала di.
        /// </summary>
        internal NumericInputControl InnerShaftDiameter { get; }

        /// <summary>
        /// Выбрать механические характеристики для предварительной настройки шпонки:.
        /// </summary>
        internal KeyMaterialTypeSelectControl KeyMaterialTypeSelectControl { get; }

        /// <summary>
        /// Тип материала вала.
        /// </summary>
        internal ShaftMaterialTypeSelectControl ShaftMaterialTypeSelectControl { get; }

        /// <summary>
        /// Тип материала ступицы.
        /// </summary>
        internal HubMaterialTypeSelectControl HubMaterialTypeSelectControl { get; }

        /// <summary>
        /// Тип материала вала по пластичности.
        /// </summary>
        internal MaterialPlasticityTypeSelectControl ShaftMaterialPlasticityTypeSelectControl { get; }

        /// <summary>
        /// Тип материала ступицы по пластичности.
        /// </summary>
        internal MaterialPlasticityTypeSelectControl HubMaterialPlasticityTypeSelectControl { get; }

        /// <summary>
        /// Коэффициент концентрации шпонки.
        /// </summary>
        internal NumericInputControl KeyNotchFactor { get; }

        /// <summary>
        /// Коэффициент концентрации вала.
        /// </summary>
        internal NumericInputControl ShaftNotchFactor { get; }

        /// <summary>
        /// Учитывать давление на ребро шпонки.
        /// </summary>
        internal ToggleControl IsPressureOnKeyTakenIntoAccount { get; }

        /// <summary>
        /// Учитывать давление на ребро вала.
        /// </summary>
        internal ToggleControl IsPressureOnShaftTakenIntoAccount { get; }

        /// <summary>
        /// Учитывать давление на ребро ступицы.
        /// </summary>
        internal ToggleControl IsPressureOnHubTakenIntoAccount { get; }

        /// <summary>
        /// Критерий точности расчета.
        /// </summary>
        internal NumericInputControl CalculationPrecision { get; }

        /// <summary>
        /// Количество точек на построение графика напряжений.
        /// </summary>
        internal NumericInputControl NumberOfGraphicPoints { get; }

        /// <summary>
        /// Допускать сдвиг вала и ступицы.
        /// </summary>
        internal ToggleControl IsShaftHubSlidingAllowed { get; }

        /// <inheritdoc />
        internal KeyJointParallelKeyStrengthDialogUniversal(DialogEvents dialogEvents)
            : base(dialogEvents)
        {
            // Selectors and toggles follow the same two-step pattern: each is added to Parent, and
            // the returned instance is passed to dialogEvents.SubscribeToChanges. Numeric inputs
            // are created through AddNumeric, AddSliderNumeric or AddSliderNumericLog instead,
            // which take dialogEvents as an argument, so they get no separate SubscribeToChanges
            // call here.
            CalculationTargetSelect = Parent.Add(new CalculationTargetSelectControl());
            dialogEvents.SubscribeToChanges(CalculationTargetSelect);

            ParallelCalculationMethodSelectControl = Parent.Add(new ParallelCalculationMethodSelectControl());
            dialogEvents.SubscribeToChanges(ParallelCalculationMethodSelectControl);

            // This toggle decides on load which safety-factor inputs are shown. With DIN6892B and
            // the toggle off, the three per-part factors appear and SafetyFactor is hidden. In
            // every other case SafetyFactor alone is shown.
            UseOneSafetyFactorToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_KeyJoint_Strength_UseOneSafetyFactorToggle });
            dialogEvents.SubscribeToChanges(UseOneSafetyFactorToggle);

            // All four safety factors share the range 1 to 5. They are separate controls bound to
            // separate input values, so switching UseOneSafetyFactor only changes which ones are
            // visible and copies nothing between them.
            SafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_SafetyFactor);
            SafetyFactor.SetRange(1d, 5d);

            KeySafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeySafetyFactor);
            KeySafetyFactor.SetRange(1d, 5d);

            ShaftSafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftSafetyFactor);
            ShaftSafetyFactor.SetRange(1d, 5d);

            HubSafetyFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubSafetyFactor);
            HubSafetyFactor.SetRange(1d, 5d);

            // The three stress limits share a lower bound of 0.00001 rather than 0, which keeps
            // zero out of the allowed range, and an upper bound of 2000. The shaft and hub labels
            // are rewritten at the end of UpdateData according to the plasticity selectors, while
            // the key label stays as set here.
            KeyMaterialStressLimit = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint);
            KeyMaterialStressLimit.SetRange(0.00001, 2000);

            ShaftMaterialStressLimit = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftMaterialYieldPoint);
            ShaftMaterialStressLimit.SetRange(0.00001, 2000);

            HubMaterialStressLimit = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubMaterialYieldPoint);
            HubMaterialStressLimit.SetRange(0.00001, 2000);


            // The two active key lengths are lockable inputs: their lock box uses
            // ToolVisibility.Hidden with HideOnlyManuallyEnabled behaviour, and
            // SubscribeToLockChanges receives lock toggles. UpdateData reads the lock state back,
            // treating CheckState.IsUnchecked as manual input, and stores that in
            // IsKeyLengthOnShaftInputManual and IsKeyLengthOnHubInputManual.
            ActiveKeyLengthOnShaft = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnShaft);
            ActiveKeyLengthOnShaft.LockMode = ToolVisibility.Hidden;
            ActiveKeyLengthOnShaft.LockBehavior = ControlLockBehavior.HideOnlyManuallyEnabled;
            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnShaft);

            ActiveKeyLengthOnHub = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnHub);
            ActiveKeyLengthOnHub.LockMode = ToolVisibility.Hidden;
            ActiveKeyLengthOnHub.LockBehavior = ControlLockBehavior.HideOnlyManuallyEnabled;
            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnHub);

            // No range is set for MaximumTorque. Instead, UpdateData raises the stored value to
            // the operating torque whenever it is lower, and the same value is the upper end of
            // the reverse-torque slider range.
            MaximumTorque = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumTorque);

            // This selector chooses whether the maximal friction torque uses the current fit or
            // the maximum possible fit. UpdateData disables it and forces the maximum-possible-fit
            // choice when the computed interference is zero or negative.
            FrictionTorqueCalculationControl =
                Parent.Add(new MaxInterferenceFitCalculationPrincipleControl());
            dialogEvents.SubscribeToChanges(FrictionTorqueCalculationControl);

            // FrictionTorque is a slider group whose range is rebuilt on every UpdateData, from 0
            // up to the maximal friction torque computed from the press fit. Its bounds therefore
            // move whenever shaft, hub or fit data change.
            FrictionTorque = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_FrictionTorque);

            TypeOfLoadOfDrivingMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivingMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivingMachineSelectControl);

            TypeOfLoadOfDrivenMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivenMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivenMachineSelectControl);

            // KA is limited to 1 through 10 and is lockable like the key lengths. Its unchecked
            // lock state is stored as IsManualDynamicFactorInputOn. On load, that flag disables
            // both machine load-type selectors, so they can't be changed while KA is typed in by
            // hand.
            DynamicFactor_KA = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_DynamicFactor_KA);
            DynamicFactor_KA.SetRange(1, 10);
            DynamicFactor_KA.LockMode = ToolVisibility.Hidden;
            DynamicFactor_KA.LockBehavior = ControlLockBehavior.HideOnlyManuallyEnabled;
            dialogEvents.SubscribeToLockChanges(DynamicFactor_KA);

            TypeOfLoadSelectControl = Parent.Add(new TypeOfLoadSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadSelectControl);

            // The reverse torque has two controls bound to the same input value. The slider group
            // is always hidden on load. The plain numeric field is shown for DIN6892B and enabled
            // only for TypeOfLoad.WithReverse.
            MaximumReverseTorqueSlider = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);
            MaximumReverseTorque = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);

            // Both cycle counts use logarithmic slider groups, and UpdateData gives them wide
            // fixed ranges: 100 to 10000000000 reverses, and 100 to 100000000 torque peaks.
            FrequencyOfReverses =
                AddSliderNumericLog(dialogEvents, Resources.IDS_KeyJoint_Strength_FrequencyOfReverses);

            FrequencyOfTorquePeaks =
                AddSliderNumericLog(dialogEvents, Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks);

            // These hub and keyway dimensions get no range here. UpdateData clamps D1, D2, a0, c
            // and c1 against the assembly model before each refresh, while S1 and S2 are passed
            // through unchanged.
            ShaftKeywayEdgeFacet_S1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftKeywayEdgeFacet_S1);
            HubKeywayEdgeFacet_S2 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubKeywayEdgeFacet_S2);
            HubBigDiameter_D2 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2);
            HubSmallDiameter_D1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1);
            DistanceToForceLoadPoint_a0 =
                AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0);
            ActiveHubLength_c = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ActiveHubLength_c);
            HubLength_c1 = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_HubLength_c1);

            // LoadPointPosition is refreshed with the range 0 to 100. On load its slider group is
            // hidden, and its parent panel is enabled only while ActiveHubLength_c is locked, that
            // is, while c is not typed in by hand.
            LoadPointPosition = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_LoadPointPosition);

            // The inner shaft diameter is kept between 0 and just below the shaft diameter. When a
            // native shaft is selected, the value is taken from the shaft keyway and the field is
            // disabled.
            InnerShaftDiameter = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_InnerShaftDiameter);

            // The shaft material selector also chooses the ShaftNotchFactor range inside
            // UpdateData, so changing it can move the notch factor value.
            KeyMaterialTypeSelectControl = Parent.Add(new KeyMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(KeyMaterialTypeSelectControl);

            ShaftMaterialTypeSelectControl = Parent.Add(new ShaftMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(ShaftMaterialTypeSelectControl);

            HubMaterialTypeSelectControl = Parent.Add(new HubMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(HubMaterialTypeSelectControl);

            // The same selector type is used for shaft and hub; only the Label differs. Each
            // selection picks between the yield-point and tensile-strength label of the matching
            // stress limit at the end of UpdateData.
            ShaftMaterialPlasticityTypeSelectControl =
                Parent.Add(new MaterialPlasticityTypeSelectControl { Label = Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeShaft });
            dialogEvents.SubscribeToChanges(ShaftMaterialPlasticityTypeSelectControl);

            HubMaterialPlasticityTypeSelectControl =
                Parent.Add(new MaterialPlasticityTypeSelectControl { Label = Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeHub });
            dialogEvents.SubscribeToChanges(HubMaterialPlasticityTypeSelectControl);

            // KeyNotchFactor has a fixed range of 1.1 to 1.4. ShaftNotchFactor gets its range
            // later in UpdateData from the shaft material: 1.1 to 1.4 for flake graphite iron and
            // 1.3 to 1.7 otherwise.
            KeyNotchFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_KeyNotchFactor);
            KeyNotchFactor.SetRange(1.1, 1.4);
            KeyNotchFactor.LockMode = ToolVisibility.Hidden;
            KeyNotchFactor.LockBehavior = ControlLockBehavior.HideOnlyManuallyEnabled;
            dialogEvents.SubscribeToLockChanges(KeyNotchFactor);

            ShaftNotchFactor = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_ShaftNotchFactor);
            ShaftNotchFactor.LockMode = ToolVisibility.Hidden;
            ShaftNotchFactor.LockBehavior = ControlLockBehavior.HideOnlyManuallyEnabled;
            dialogEvents.SubscribeToLockChanges(ShaftNotchFactor);

            // The three edge-pressure toggles start checked. When saving, UpdateData copies a
            // toggle into the input only while at least one of the other two stored flags is set.
            // As a result, if one flag was on before, at least one of the three stays on.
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

            // Precision and the number of graph points are created and refreshed like the other
            // numerics, but the load path always hides them.
            CalculationPrecision =
                AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_CalculationPrecision);

            NumberOfGraphicPoints =
                AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Strength_NumberOfPoints);

            // On load, the sliding toggle is shown only for DIN6892B.
            IsShaftHubSlidingAllowed = Parent.Add(new ToggleControl { Text = Resources.IDS_KeyJoint_Strength_IsShaftHubSlidingAllowed });
            dialogEvents.SubscribeToChanges(IsShaftHubSlidingAllowed);
        }

        /// <inheritdoc/>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // Whether the key uses standard dimensions. This is checked at the end of UpdateData
            // to restrict the method list for non-standard keys.
            bool isStandartDimensions = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
            KeyJointStrengthInput input = handler.Input.Strength;
            // Тип шпонки.
            KeyType keyType = handler.Input.CommonParameters.KeyType;

            // Interference is the shaft's upper diameter limit minus the hub's lower diameter
            // limit, multiplied by 1000. For example, limits of 40.018 and 40.000 give 0.018 ×
            // 1000 = 18. A hub lower limit at or above the shaft upper limit gives zero or less,
            // which disables the fit principle selector below.
            double interference = (handler.Input.ParallelKey.Tolerances.Parameters.ShaftDiameter.UpperLimitValue.Value - handler.Input.ParallelKey.Tolerances.Parameters.HubDiameter.LowerLimitValue.Value) * 1000;

            // These flags are written before the IsSaved branch, so the lock state of the active
            // key lengths reaches the input in both directions, including during a load.
            handler.Input.Strength.IsKeyLengthOnShaftInputManual = ActiveKeyLengthOnShaft.LockState == CheckState.IsUnchecked;
            handler.Input.Strength.IsKeyLengthOnHubInputManual = ActiveKeyLengthOnHub.LockState == CheckState.IsUnchecked;

            // The clamps below run before any control refresh, so the controls show corrected
            // values. MaximumTorque is raised to the operating torque: with an operating torque of
            // 120 and a stored value of 100, the input becomes 120.
            if (input.MaximumTorque.Value < handler.Input.OperatingCharacteristics.Torque)
            {
                input.MaximumTorque.Set(handler.Input.OperatingCharacteristics.Torque);
            }
            // D1 must exceed the shaft diameter by at least 0.00001, and D2 is then kept at or
            // above D1. The order matters because the D2 check reads the already corrected D1.
            // With a shaft diameter of 40, D1 = 35 and D2 = 38, D1 becomes 40.00001 and D2 follows
            // to 40.00001.
            if (input.HubSmallDiameter_D1.Value < handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 0.00001)
            {
                input.HubSmallDiameter_D1.Set(
                    handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD + 0.00001);
            }
            if (input.HubBigDiameter_D2.Value < input.HubSmallDiameter_D1.Value)
            {
                input.HubBigDiameter_D2.Set(input.HubSmallDiameter_D1.Value);
            }
            // A negative load-point distance a0 is reset to 0, so later code sees only
            // non-negative distances.
            if (input.DistanceToForceLoadPoint_a0.Value < 0)
            {
                input.DistanceToForceLoadPoint_a0.Set(0);
            }
            // The active hub length c and the hub length c0 are first capped at the key length kL
            // and then raised to at least 0.00001. With a key length of 50, c = 60 becomes 50, and
            // c = 0 becomes 0.00001. c1 only gets the lower bound.
            if (input.ActiveHubLength_c.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
            {
                input.ActiveHubLength_c.Set(
                    handler.KeyModelData.AssemblyModelData.KeyLength_kL);
            }
            if (input.HubLength_c0.Value > handler.KeyModelData.AssemblyModelData.KeyLength_kL)
            {
                input.HubLength_c0.Set(
                    handler.KeyModelData.AssemblyModelData.KeyLength_kL);
            }
            if (input.ActiveHubLength_c.Value < 0.00001)
            {
                input.ActiveHubLength_c.Set(0.00001);
            }
            if (input.HubLength_c0.Value < 0.00001)
            {
                input.HubLength_c0.Set(0.00001);
            }
            if (input.HubLength_c1.Value < 0.00001)
            {
                input.HubLength_c1.Set(0.00001);
            }
            // The inner diameter is kept between 0 and the shaft diameter minus 0.00001. With a
            // shaft diameter of 40, a stored 40 becomes 39.99999 and a stored −2 becomes 0.
            if (input.InnerShaftDiameter.Value < 0)
            {
                input.InnerShaftDiameter.Set(0);
            }
            if (input.InnerShaftDiameter.Value >= handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 0.00001)
            {
                input.InnerShaftDiameter.Set(
                    handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD - 0.00001);
            }
            // A native shaft replaces the clamped value with the keyway's own inner diameter and
            // disables the field. This assignment comes after the clamps, so the value is not
            // passed through them.
            if (handler.KeyModelData.ShaftKeywayModelData.IsNativeShaftSelected)
            {
                input.InnerShaftDiameter.Set(handler.Input.ParallelKey.ShaftKeyway.ShaftInnerDiameter);
                InnerShaftDiameter.IsEnabled = false;
            }
            else
            {
                InnerShaftDiameter.IsEnabled = true;
            }
            // A native hub supplies c1 from the assembly hub length and D1 from the hub outer
            // diameter, and disables both fields. It also hands c1 to the stress model data as the
            // hub length at shaft diameter, which the friction torque call below reads. These
            // values are set after the D1 and c1 clamps above.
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

            // Without interference there is no fit to evaluate, so the principle is forced to the
            // maximum possible fit, in the control and in the input, and the control is disabled.
            if (interference <= 0)
            {
                FrictionTorqueCalculationControl.IsEnabled = false;
                FrictionTorqueCalculationControl.SelectedEnum = MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;
                input.MaxInterferenceFitCalculationPrinciple = MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;
            }
            else
            {
                FrictionTorqueCalculationControl.IsEnabled = true;
            }

            // The stress model data receives the Poisson ratios and elastic moduli of both
            // materials just before the friction torque call, which reads them back from the model
            // data.
            handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor = handler.Input.OperatingCharacteristics.ShaftMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue = handler.Input.OperatingCharacteristics.ShaftMaterial.ElasticModulus;
            handler.KeyModelData.StressCalculationModelData.HubPoissonFactor = handler.Input.OperatingCharacteristics.HubMaterial.PoissonRatio;
            handler.KeyModelData.StressCalculationModelData.HubElasticityValue = handler.Input.OperatingCharacteristics.HubMaterial.ElasticModulus;

            // The maximal friction torque is recomputed on every call from the diameters, hub
            // length and outer diameter, material constants, stress limits and interference. The
            // boolean argument is true only when the stored principle is UsingCurrentFit, so after
            // the forced choice above, non-positive interference always passes false. The result
            // goes to the input, to the model data and to the FrictionTorque slider range.
            input.MaximalFrictionTorque = KeyStressCalculationMethodDIN6892B.CalculateMaxFrictionTorque(
                handler.KeyModelData.AssemblyModelData.ShaftDiameter_shD,
                input.InnerShaftDiameter.Value,
                handler.KeyModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD,
                handler.KeyModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD,
                handler.KeyModelData.StressCalculationModelData.ShaftPoissonFactor,
                handler.KeyModelData.StressCalculationModelData.ShaftElasticityValue,
                handler.KeyModelData.StressCalculationModelData.HubPoissonFactor,
                handler.KeyModelData.StressCalculationModelData.HubElasticityValue,
                handler.KeyModelData.StressCalculationModelData.ShaftMaterialStressLimit,
                handler.KeyModelData.StressCalculationModelData.HubMaterialStressLimit,
                interference,
                handler.Input.Strength.MaxInterferenceFitCalculationPrinciple == MaxInterferenceFitCalculationPrinciple.UsingCurrentFit,
                out bool isMaxMomentWarning,
                out bool isInterferenceWarning
                );
            handler.KeyModelData.StressCalculationModelData.MaximalFrictionTorque = input.MaximalFrictionTorque;

            // Each UpdateData call receives handler.IsSaved, so the same list serves both
            // directions. The branch further down deals mainly with selectors, toggles, lock
            // states and visibility.
            SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
            KeySafetyFactor.UpdateData(input.KeySafetyFactor, handler.IsSaved);
            ShaftSafetyFactor.UpdateData(input.ShaftSafetyFactor, handler.IsSaved);
            HubSafetyFactor.UpdateData(input.HubSafetyFactor, handler.IsSaved);


            KeyMaterialStressLimit.UpdateData(input.KeyMaterialStressLimit, handler.IsSaved);
            ShaftMaterialStressLimit.UpdateData(input.ShaftMaterialStressLimit, handler.IsSaved);
            HubMaterialStressLimit.UpdateData(input.HubMaterialStressLimit, handler.IsSaved);
            ActiveKeyLengthOnShaft.UpdateData(input.ActiveKeyLengthOnShaft, handler.IsSaved);
            ActiveKeyLengthOnHub.UpdateData(input.ActiveKeyLengthOnHub, handler.IsSaved);
            MaximumTorque.UpdateData(input.MaximumTorque, handler.IsSaved);
            // The friction torque slider spans 0 to the maximal friction torque just computed.
            // With a computed value of 250, the slider runs from 0 to 250.
            FrictionTorque.UpdateData(handler.IsSaved, input.FrictionTorque, new Range(0, input.MaximalFrictionTorque));

            DynamicFactor_KA.UpdateData(input.DynamicFactor_KA, handler.IsSaved, false);

            // Both reverse-torque controls are refreshed from the same input value. The slider's
            // range is 0 up to MaximumTorque, which the clamp above keeps at or above the
            // operating torque.
            MaximumReverseTorqueSlider.UpdateData(handler.IsSaved, input.MaximumReverseTorque, new Range(0, input.MaximumTorque));
            MaximumReverseTorque.UpdateData(input.MaximumReverseTorque, handler.IsSaved);


            // Cycle counts have fixed ranges starting at 100. The reverses range reaches
            // 10000000000 and the torque-peaks range reaches 100000000.
            FrequencyOfReverses.UpdateData(handler.IsSaved, input.FrequencyOfReverses, new Range(100, 10000000000));
            FrequencyOfTorquePeaks.UpdateData(handler.IsSaved, input.FrequencyOfTorquePeaks, new Range(100, 100000000));

            ShaftKeywayEdgeFacet_S1.UpdateData(input.ShaftKeywayEdgeFacet_S1, handler.IsSaved);
            HubKeywayEdgeFacet_S2.UpdateData(input.HubKeywayEdgeFacet_S2, handler.IsSaved);
            HubBigDiameter_D2.UpdateData(input.HubBigDiameter_D2, handler.IsSaved);
            HubSmallDiameter_D1.UpdateData(input.HubSmallDiameter_D1, handler.IsSaved);
            DistanceToForceLoadPoint_a0.UpdateData(input.DistanceToForceLoadPoint_a0, handler.IsSaved);
            ActiveHubLength_c.UpdateData(input.ActiveHubLength_c, handler.IsSaved);
            HubLength_c1.UpdateData(input.HubLength_c1, handler.IsSaved);
            LoadPointPosition.UpdateData(handler.IsSaved, input.LoadPointPosition, new Range(0, 100));

            InnerShaftDiameter.UpdateData(input.InnerShaftDiameter, handler.IsSaved);

            // ShaftNotchFactor is refreshed, then its range is chosen from the shaft material
            // selector, then its value is clamped into that range, and then it is refreshed again
            // below. With flake graphite iron and a value of 1.5, the range becomes 1.1 to 1.4 and
            // the value drops to 1.4. With another material and a value of 1.2, the value rises to
            // 1.3.
            ShaftNotchFactor.UpdateData(input.ShaftNotchFactor, handler.IsSaved);
            if (ShaftMaterialTypeSelectControl.SelectedEnum == ShaftMaterialType.FlakeGraphiteIron)
            {
                ShaftNotchFactor.SetRange(1.1, 1.4);
            }
            else
            {
                ShaftNotchFactor.SetRange(1.3, 1.7);
            }
            if (ShaftNotchFactor.Value > ShaftNotchFactor.Max)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Max;
            }
            if (ShaftNotchFactor.Value < ShaftNotchFactor.Min)
            {
                ShaftNotchFactor.Value = ShaftNotchFactor.Min;
            }

            // The second ShaftNotchFactor refresh comes after the range clamp above, together with
            // the remaining numerics.
            KeyNotchFactor.UpdateData(input.KeyNotchFactor, handler.IsSaved);
            ShaftNotchFactor.UpdateData(input.ShaftNotchFactor, handler.IsSaved);
            CalculationPrecision.UpdateData(input.CalculationPrecision, handler.IsSaved);
            NumberOfGraphicPoints.UpdateData(input.NumberOfGraphicPoints, handler.IsSaved);
            // Сохранение.
            if (handler.IsSaved)
            {
                // Выбор объекта расчета.
                input.CalculationTarget = CalculationTargetSelect.SelectedEnum;

                // Метод расчета.
                input.CalculationMethodForParallelKey = ParallelCalculationMethodSelectControl.SelectedEnum;
                // GetValueOrDefault turns an indeterminate toggle state into false.
                input.UseOneSafetyFactor = UseOneSafetyFactorToggle.IsChecked.GetValueOrDefault();


                // The fit principle is copied from the selector even when it was forced above.
                // Because the selector was also set to UsingMaxPossibleFit there, the input keeps
                // that value when interference is not positive.
                input.MaxInterferenceFitCalculationPrinciple = FrictionTorqueCalculationControl.SelectedEnum;
                input.TypeOfLoadOfDrivingMachine = TypeOfLoadOfDrivingMachineSelectControl.SelectedEnum;
                input.TypeOfLoadOfDrivenMachine = TypeOfLoadOfDrivenMachineSelectControl.SelectedEnum;
                input.TypeOfLoad = TypeOfLoadSelectControl.SelectedEnum;

                // Without reverse, the reverse torque is reset to 0 in both controls and the
                // reverse count to 100, the bottom of its range. The reverse slider group is then
                // refreshed again with the same range so that it shows the reset count.
                if (input.TypeOfLoad == TypeOfLoad.WithoutReverse)
                {
                    MaximumReverseTorqueSlider.ParameterValueNumeric.Set(0, false);
                    MaximumReverseTorque.Set(0, false);
                    FrequencyOfReverses.ParameterValueNumeric.Set(100, false);
                    FrequencyOfReverses.UpdateData(
                        handler.IsSaved, input.FrequencyOfReverses,
                        new Range(100, 10000000000));
                }

                // Material and plasticity types are stored as chosen. The plasticity selections
                // also pick the shaft and hub stress-limit labels at the end of this call.
                input.KeyMaterialType = KeyMaterialTypeSelectControl.SelectedEnum;
                input.ShaftMaterialType = ShaftMaterialTypeSelectControl.SelectedEnum;
                input.HubMaterialType = HubMaterialTypeSelectControl.SelectedEnum;

                input.ShaftMaterialPlasticityType = ShaftMaterialPlasticityTypeSelectControl.SelectedEnum;
                input.HubMaterialPlasticityType = HubMaterialPlasticityTypeSelectControl.SelectedEnum;

                // An unchecked lock on c or KA means manual input. These flags are read back on
                // load to restore the lock on c and to disable the machine load-type selectors.
                input.IsManualActiveHubLengthInputOn = ActiveHubLength_c.LockState == CheckState.IsUnchecked;
                input.IsManualDynamicFactorInputOn = DynamicFactor_KA.LockState == CheckState.IsUnchecked;

                // Each pressure flag is copied only if one of the other two stored flags is set,
                // and the checks run in sequence on values already updated. With all three set and
                // the user clearing all three toggles: key becomes false because shaft is set,
                // shaft becomes false because hub is set, and hub stays true because key and shaft
                // are now false.
                if (input.IsPressureOnShaftTakenIntoAccount ||
                    input.IsPressureOnHubTakenIntoAccount)
                {
                    input.IsPressureOnKeyTakenIntoAccount =
                        IsPressureOnKeyTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                if (input.IsPressureOnKeyTakenIntoAccount ||
                    input.IsPressureOnHubTakenIntoAccount)
                {
                    input.IsPressureOnShaftTakenIntoAccount =
                        IsPressureOnShaftTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                if (input.IsPressureOnKeyTakenIntoAccount ||
                    input.IsPressureOnShaftTakenIntoAccount)
                {
                    input.IsPressureOnHubTakenIntoAccount =
                        IsPressureOnHubTakenIntoAccount.IsChecked.GetValueOrDefault();
                }

                input.IsShaftHubSlidingAllowed = IsShaftHubSlidingAllowed.IsChecked.GetValueOrDefault();

                // For each slider group, the lock state of its numeric field is stored as a
                // visibility flag, where an unchecked lock means the slider is visible, and
                // ChangeSliderVisibility applies it. The work runs inside the field's
                // SuppressEvents using block.
                using (var sup = FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    input.IsFrequencyOfTorquePeaksSliderVisible =
                        FrequencyOfTorquePeaks.ParameterValueNumeric.LockState == CheckState.IsUnchecked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }
                using (var sup = FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    input.IsFrequencyOfReversesSliderVisible =
                        FrequencyOfReverses.ParameterValueNumeric.LockState == CheckState.IsUnchecked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }
                using (var sup = FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {

                    input.IsFrictionTorqueSliderVisible =
                        FrictionTorque.ParameterValueNumeric.LockState == CheckState.IsUnchecked;
                    FrictionTorque.ChangeSliderVisibility();
                }
            }
            // Загрузка.
            else
            {
                // Load direction: the controls take their state from the input, and visibility is
                // derived from the calculation method, the calculation target, the load type and
                // the key type. Manual KA disables both machine load-type selectors.
                TypeOfLoadOfDrivingMachineSelectControl.IsEnabled = !input.IsManualDynamicFactorInputOn;
                TypeOfLoadOfDrivenMachineSelectControl.IsEnabled = !input.IsManualDynamicFactorInputOn;

                CalculationTargetSelect.Load(input.CalculationTarget);

                // Метод расчета.
                ParallelCalculationMethodSelectControl.Load(input.CalculationMethodForParallelKey);
                // The method selector is shown only for parallel keys; for other key types it is
                // hidden while still holding the loaded method.
                ParallelCalculationMethodSelectControl.IsVisible = keyType == KeyType.Parallel;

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

                // The lock on c is restored with its events suppressed. It must be set before
                // LoadPointPosition.Parent.IsEnabled reads it further down.
                using (var sup = ActiveHubLength_c.SuppressEvents())
                {
                    ActiveHubLength_c.LockState = input.IsManualActiveHubLengthInputOn
                        ? CheckState.IsUnchecked
                        : CheckState.IsChecked;
                }
                IsPressureOnKeyTakenIntoAccount.IsChecked = input.IsPressureOnKeyTakenIntoAccount;
                IsPressureOnShaftTakenIntoAccount.IsChecked = input.IsPressureOnShaftTakenIntoAccount;
                IsPressureOnHubTakenIntoAccount.IsChecked = input.IsPressureOnHubTakenIntoAccount;

                IsShaftHubSlidingAllowed.IsChecked = input.IsShaftHubSlidingAllowed;
                IsShaftHubSlidingAllowed.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                // With DIN6892B and UseOneSafetyFactor off, the key, shaft and hub factors are
                // shown and SafetyFactor is hidden; otherwise only SafetyFactor is shown. For
                // example, with Niemann4 KeySafetyFactor is hidden, so SafetyFactor becomes
                // visible.
                UseOneSafetyFactorToggle.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                KeySafetyFactor.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !input.UseOneSafetyFactor;
                ShaftSafetyFactor.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !input.UseOneSafetyFactor;
                HubSafetyFactor.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && !input.UseOneSafetyFactor;
                SafetyFactor.IsVisible = !KeySafetyFactor.IsVisible;

                // From here on, most visibility rules fall into two groups: controls shown for
                // DIN6892B, Niemann4 and Niemann5, and controls shown for DIN6892B alone. For
                // Acherkan, DIN6892C or Anuriev, both groups are hidden.
                KeyMaterialStressLimit.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                ShaftMaterialStressLimit.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                HubMaterialStressLimit.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                // The active key lengths appear only for DIN6892B when the target is MaximumStress
                // or MaximumTorque. With the KeyLength target, for example, they are hidden.
                ActiveKeyLengthOnShaft.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && (input.CalculationTarget == CalculationTarget.MaximumStress || input.CalculationTarget == CalculationTarget.MaximumTorque);
                ActiveKeyLengthOnHub.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && (input.CalculationTarget == CalculationTarget.MaximumStress || input.CalculationTarget == CalculationTarget.MaximumTorque);
                MaximumTorque.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                // MaximumTorque is enabled unconditionally on load; only its visibility depends on
                // the method.
                MaximumTorque.IsEnabled = true;
                FrictionTorque.SetGroupVisibility(input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                DynamicFactor_KA.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;

                TypeOfLoadSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                // The reverse-torque slider group is always hidden here, leaving the plain numeric
                // field as the visible reverse-torque input. The slider's parent and the field are
                // both enabled only for WithReverse.
                MaximumReverseTorqueSlider.SetGroupVisibility(false);
                MaximumReverseTorqueSlider.Parent.IsEnabled = input.TypeOfLoad == TypeOfLoad.WithReverse;
                MaximumReverseTorque.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                MaximumReverseTorque.IsEnabled = input.TypeOfLoad == TypeOfLoad.WithReverse;
                // The reverses group additionally requires a parallel key, and its parent is
                // enabled only for WithReverse. The torque-peaks group is shown for DIN6892B,
                // Niemann4 and Niemann5.
                FrequencyOfReverses.SetGroupVisibility(keyType == KeyType.Parallel && input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B);
                FrequencyOfReverses.Parent.IsEnabled = input.TypeOfLoad == TypeOfLoad.WithReverse;
                FrequencyOfTorquePeaks.SetGroupVisibility(input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5);

                ShaftKeywayEdgeFacet_S1.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                HubKeywayEdgeFacet_S2.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                HubBigDiameter_D2.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                HubSmallDiameter_D1.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                DistanceToForceLoadPoint_a0.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                ActiveHubLength_c.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                HubLength_c1.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                LoadPointPosition.Parent.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                // The parent panel is enabled only while c is locked, that is, computed rather
                // than typed. The slider group itself is hidden in every case.
                LoadPointPosition.Parent.IsEnabled = ActiveHubLength_c.LockState != CheckState.IsUnchecked;
                LoadPointPosition.SetGroupVisibility(false);

                // The fit principle and the inner diameter are shown only for the MaximumTorque
                // target under DIN6892B.
                FrictionTorqueCalculationControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && input.CalculationTarget == CalculationTarget.MaximumTorque;
                InnerShaftDiameter.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B && input.CalculationTarget == CalculationTarget.MaximumTorque;
                TypeOfLoadOfDrivingMachineSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                TypeOfLoadOfDrivenMachineSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                KeyMaterialTypeSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann4 || input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.Niemann5;
                ShaftMaterialTypeSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                HubMaterialTypeSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;

                ShaftMaterialPlasticityTypeSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                HubMaterialPlasticityTypeSelectControl.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                KeyNotchFactor.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                ShaftNotchFactor.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                IsPressureOnKeyTakenIntoAccount.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                IsPressureOnShaftTakenIntoAccount.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                IsPressureOnHubTakenIntoAccount.IsVisible = input.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B;
                // The edge-pressure toggles are shown for DIN6892B but can be changed only for the
                // MaximumStress and KeyLength targets. For MaximumTorque they are visible but
                // disabled.
                IsPressureOnKeyTakenIntoAccount.IsEnabled = input.CalculationTarget == CalculationTarget.MaximumStress || input.CalculationTarget == CalculationTarget.KeyLength;
                IsPressureOnShaftTakenIntoAccount.IsEnabled = input.CalculationTarget == CalculationTarget.MaximumStress || input.CalculationTarget == CalculationTarget.KeyLength;
                IsPressureOnHubTakenIntoAccount.IsEnabled = input.CalculationTarget == CalculationTarget.MaximumStress || input.CalculationTarget == CalculationTarget.KeyLength;

                // Both fields stay hidden on every load, whatever the method.
                CalculationPrecision.IsVisible = false;
                NumberOfGraphicPoints.IsVisible = false;

                // This mirrors the save path: the stored visibility flags are turned back into
                // lock states, with a visible slider meaning an unchecked lock, and
                // ChangeSliderVisibility shows or hides each slider.
                using (var sup = FrequencyOfTorquePeaks.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfTorquePeaks.ParameterValueNumeric.LockState = input.IsFrequencyOfTorquePeaksSliderVisible ? CheckState.IsUnchecked : CheckState.IsChecked;
                    FrequencyOfTorquePeaks.ChangeSliderVisibility();
                }
                using (var sup = FrequencyOfReverses.ParameterValueNumeric.SuppressEvents())
                {
                    FrequencyOfReverses.ParameterValueNumeric.LockState = input.IsFrequencyOfReversesSliderVisible ? CheckState.IsUnchecked : CheckState.IsChecked;
                    FrequencyOfReverses.ChangeSliderVisibility();
                }
                using (var sup = FrictionTorque.ParameterValueNumeric.SuppressEvents())
                {
                    FrictionTorque.ParameterValueNumeric.LockState = input.IsFrictionTorqueSliderVisible ? CheckState.IsUnchecked : CheckState.IsChecked;
                    FrictionTorque.ChangeSliderVisibility();
                }
            }

            // These label choices run after both branches, so they follow the current selector
            // state. Plastic gives the yield-point label, and any other plasticity type gives the
            // tensile-strength label.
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

            // Для шпонки нестандартных размеров оставляем только метод расчета Анурьева.
            if (!isStandartDimensions)
            {
                // All other methods are disabled in the list. If another method is selected, the
                // input is switched to Anuriev and the selector is reloaded. Because this runs
                // after the save branch, it also overrides a method the user has just picked and
                // stored.
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.Acherkan, false);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.DIN6892B, false);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.DIN6892C, false);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.Niemann4, false);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.Niemann5, false);
                if (ParallelCalculationMethodSelectControl.SelectedEnum != CalculationMethodForParallelKey.Anuriev)
                {
                    input.CalculationMethodForParallelKey = CalculationMethodForParallelKey.Anuriev;
                    ParallelCalculationMethodSelectControl.Load(input.CalculationMethodForParallelKey);
                }
            }
            else
            {
                // For standard keys the five methods are enabled again. This undoes an earlier
                // restriction, because the same selector instance is kept from the constructor
                // between calls.
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.Acherkan, true);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.DIN6892B, true);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.DIN6892C, true);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.Niemann4, true);
                ParallelCalculationMethodSelectControl.SetEnumItemEnabled(CalculationMethodForParallelKey.Niemann5, true);
            }

            // Hints are set last, after values, visibility and the method list have been settled
            // for this call.
            SetHints(handler);
        }
    }
}
