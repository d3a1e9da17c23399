using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог расчета прочности стандартных шпоночных соединений
    /// </summary>
    internal class DIN6892BFamilyKeyStrengthDialog : KeyJointParallelKeyStrengthDialog
    {
        /// <summary>
        /// Выбор цели расчета для сегментной шпонки
        /// </summary>
        internal WoodruffCalculationTargetSelectControl WoodruffCalculationTargetSelect { get; }
        /// <summary>
        /// Выбор цели расчета для тангенциальной шпонки
        /// </summary>
        internal TangentialCalculationTargetSelectControl TangentialCalculationTargetSelect { get; }

        /// <summary>
        /// Выбор метода расчета для сегментной шпонки
        /// </summary>
        internal WoodruffCalculationMethodSelectControl WoodruffCalculationMethodSelectControl { get; }

        /// <summary>
        /// Выбор метода расчета для клиновой шпонки
        /// </summary>
        internal TaperCalculationMethodSelectControl TaperCalculationMethodSelectControl { get; }

        /// <summary>
        /// Выбор метода расчета для тангенциальной шпонки
        /// </summary>
        internal TangentialCalculationMethodSelectControl TangentialCalculationMethodSelectControl { get; }

        /// <summary>
        /// Выбор метода расчета для цилиндрической шпонки
        /// </summary>
        internal CylindricalCalculationMethodSelectControl CylindricalCalculationMethodSelectControl { get; }

        /// <summary>
        /// Параметры расчета
        /// </summary>

        /// <summary>
        /// Запас прочности на срез шпонки
        /// </summary>
        internal NumericInputControl KeySafetyFactor { get; }

        /// <summary>
        /// Запас прочности на срез вала
        /// </summary>
        internal NumericInputControl ShaftSafetyFactor { get; }

        /// <summary>
        /// Запас прочности на срез втулки
        /// </summary>
        internal NumericInputControl HubSafetyFactor { get; }

        /// <summary>
        /// Использовать единый запас прочности
        /// </summary>
        internal ToggleControl UseOneSafetyFactorToggle { get; }

        /// <summary>
        /// Условного предела текучести материала шпонки
        /// </summary>
        internal NumericInputControl KeyMaterialStressLimit { get; }

        /// <summary>
        /// Условный предел текучести материала вала
        /// </summary>
        internal NumericInputControl ShaftMaterialStressLimit { get; }

        /// <summary>
        /// Условный предел текучести материала ступицы
        /// </summary>
        internal NumericInputControl HubMaterialStressLimit { get; }

        /// <summary>
        /// Коэффициент трения скольжения
        /// </summary>
        internal NumericInputControl FrictionFactor { get; }

        /// <summary>
        /// Коэффициент перегрузок
        /// </summary>
        internal NumericInputControl OverloadFactor { get; }

        /// <summary>
        /// Предварительный натяг
        /// </summary>
        internal ToggleControl PreloadToggle { get; }

        /// <summary>
        /// Рабочая длина шпонки на валу
        /// </summary>
        internal NumericInputControl ActiveKeyLengthOnShaft { get; }

        /// <summary>
        /// Рабочая длина шпонки на ступице
        /// </summary>
        internal NumericInputControl ActiveKeyLengthOnHub { get; }

        /// <summary>
        /// Максимальный крутящий момент
        /// </summary>
        internal NumericInputControl MaximumTorque { get; }

        /// <summary>
        /// Расчет прочности соединения в различии с граничными значениями посадки с натягом
        /// </summary>
        internal MaxInterferenceFitCalculationPrincipleControl FrictionTorqueCalculationControl { get; }

        /// <summary>
        /// Крутящий момент от посадки с натягом
        /// </summary>
        internal SliderNumericGroup FrictionTorque { get; }

        /// <summary>
        /// Параметры расчета с учетом технологической нагрузки
        /// </summary>

        /// <summary>
        /// Тип нагрузки ведущего двигателя
        /// </summary>
        internal TypeOfLoadOfDrivingMachineSelectControl TypeOfLoadOfDrivingMachineSelectControl { get; }

        /// <summary>
        /// Тип нагрузки ведомой машины
        /// </summary>
        internal TypeOfLoadOfDrivenMachineSelectControl TypeOfLoadOfDrivenMachineSelectControl { get; }

        /// <summary>
        /// Динамический коэффициент
        /// </summary>
        internal NumericInputControl DynamicFactor_KA { get; }

        /// <summary>
        /// Параметры графической точности отображения расчета
        /// </summary>

        /// <summary>
        /// Тип нагрузки в рассчитываемом соелинении		
        /// </summary>
        internal TypeOfLoadSelectControl TypeOfLoadSelectControl { get; }

        /// <summary>
        /// Максимальный реверсивный момент
        /// </summary>
        internal SliderNumericGroup MaximumReverseTorqueSlider { get; }

        /// <summary>
        /// Максимальный реверсивный момент
        /// </summary>
        internal NumericInputControl MaximumReverseTorque { get; }

        /// <summary>
        /// Частота реверсов крутящего момента
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfReverses { get; }

        /// <summary>
        /// Частота достижения крутящим моментом максимального значения
        /// </summary>
        internal SliderNumericLogGroup FrequencyOfTorquePeaks { get; }

        /// <summary>
        /// Расположение шпоночного паза на вале		
        /// </summary>
        internal NumericInputControl ShaftKeywayEdgeFacet_S1 { get; }


        /// <summary>
        /// Расположение шпоночного паза в ступице
        /// </summary>
        internal NumericInputControl HubKeywayEdgeFacet_S2 { get; }

        /// <summary>
        /// Наружный диаметр ступицы
        /// </summary>
        internal NumericInputControl HubBigDiameter_D2 { get; }


        /// <summary>
        /// Диаметр цилиндрической проточки
        /// </summary>
        internal NumericInputControl HubSmallDiameter_D1 { get; }


        /// <summary>
        /// Расстоние от точки приложения силы до начала ступицы
        /// </summary>
        internal NumericInputControl DistanceToForceLoadPoint_a0 { get; }


        /// <summary>
        /// Рабочая длина ступицы
        /// </summary>
        internal NumericInputControl ActiveHubLength_c { get; }


        /// <summary>
        /// Длина ступицы
        /// </summary>
        internal NumericInputControl HubLength_c1 { get; }


        /// <summary>
        /// Положение расчётной точки		
        /// </summary>
        internal SliderNumericGroup LoadPointPosition { get; }

        /// <summary>
        /// Диаметр внутреннего отверстия вала		
        /// </summary>
        internal NumericInputControl InnerShaftDiameter { get; }


        /// <summary>
        /// Основные параметры
        /// </summary>

        /// <summary>
        /// Тип материала шпонки
        /// </summary>
        internal KeyMaterialTypeSelectControl KeyMaterialTypeSelectControl { get; }


        /// <summary>
        /// Тип материала вала
        /// </summary>
        internal ShaftMaterialTypeSelectControl ShaftMaterialTypeSelectControl { get; }

        /// <summary>
        /// Тип материала ступицы
        /// </summary>
        internal HubMaterialTypeSelectControl HubMaterialTypeSelectControl { get; }

        /// <summary>
        /// Тип материала вала				
        /// </summary>
        internal MaterialPlasticityTypeSelectControl ShaftMaterialPlasticityTypeSelectControl { get; }

        /// <summary>
        /// Тип материала ступицы	
        /// </summary>
        internal MaterialPlasticityTypeSelectControl HubMaterialPlasticityTypeSelectControl { get; }

        /// <summary>
        /// Эффективный теоретический коэффициент концентрации для шпонки
        /// </summary>
        internal NumericInputControl KeyNotchFactor { get; }

        /// <summary>
        /// Эффективный теоретический коэффициент концентрации для вала
        /// </summary>
        internal NumericInputControl ShaftNotchFactor { get; }

        /// <summary>
        /// Учитывать давление на шпонку
        /// </summary>
        internal ToggleControl IsPressureOnKeyTakenIntoAccount { get; }

        /// <summary>
        /// Учитывать давление на вал
        /// </summary>
        internal ToggleControl IsPressureOnShaftTakenIntoAccount { get; }

        /// <summary>
        /// Учитывать давление на ступинцу
        /// </summary>
        internal ToggleControl IsPressureOnHubTakenIntoAccount { get; }

        //Точность расчета
        internal NumericInputControl CalculationPrecision { get; }

        //Количество точек
        internal NumericInputControl NumberOfGraphicPoints { get; }

        /// <summary>
        /// Возможность перемещения вала по ступице
        /// </summary>
        internal ToggleControl IsShaftHubSlidingAllowed { get; }

        /// <summary>
        /// Builds every input of the strength dialog in one fixed order; each control is added to
        /// Parent as it is created, so moving a block here also moves where it sits among the
        /// others.
        /// </summary>
        public DIN6892BFamilyKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Only the toggle itself is created and subscribed here; nothing in this constructor
            // ties the three safety factors below to it.
            UseOneSafetyFactorToggle = Parent.Add(new ToggleControl
            {
                Text = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_UseOneSafetyFactorToggle
            });
            dialogEvents.SubscribeToChanges(UseOneSafetyFactorToggle);

            // All three safety factors share the range 1 to 5, so a factor below 1 can never be
            // entered.
            KeySafetyFactor = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_KeySafetyFactor);
            KeySafetyFactor.SetRange(1, 5);
            ShaftSafetyFactor = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_ShaftSafetyFactor);
            ShaftSafetyFactor.SetRange(1, 5);
            HubSafetyFactor = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_HubSafetyFactor);
            HubSafetyFactor.SetRange(1, 5);

            // The yield limits start just above zero rather than at zero, so a later division by a
            // limit can never meet a zero that came from this control.
            KeyMaterialStressLimit = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint);
            KeyMaterialStressLimit.SetRange(0.00001, 2000);
            ShaftMaterialStressLimit = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_ShaftMaterialYieldPoint);
            ShaftMaterialStressLimit.SetRange(0.00001, 2000);
            HubMaterialStressLimit = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_HubMaterialYieldPoint);
            HubMaterialStressLimit.SetRange(0.00001, 2000);

            // Friction is kept in the open-low range from 0.00001 to 1; zero friction cannot be
            // entered.
            FrictionFactor = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_FrictionFactor);
            FrictionFactor.SetRange(0.00001, 1);

            // Overload factor 1 means no extra load; values above 10 are refused by the range.
            OverloadFactor = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_OverloadFactor);
            OverloadFactor.SetRange(1, 10);

            PreloadToggle = Parent.Add(new ToggleControl
            {
                Text = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_IsPreloadEnabled
            });
            dialogEvents.SubscribeToChanges(PreloadToggle);

            // The active key length on the shaft is read-only while locked, and the lock only
            // changes when set explicitly; the lock change is sent to the dialog events so the
            // value can be recomputed.
            ActiveKeyLengthOnShaft = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnShaft);
            ActiveKeyLengthOnShaft.LockMode = ToolVisibility.ReadOnly;
            ActiveKeyLengthOnShaft.LockBehavior = ControlLockBehavior.Explicit;
            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnShaft);

            // Same lock handling as the shaft length. SetHints divides by the value of the related
            // input on the hub, so that value must stay nonzero for the hint to make sense.
            ActiveKeyLengthOnHub = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnHub);
            ActiveKeyLengthOnHub.LockMode = ToolVisibility.ReadOnly;
            ActiveKeyLengthOnHub.LockBehavior = ControlLockBehavior.Explicit;


            dialogEvents.SubscribeToLockChanges(ActiveKeyLengthOnHub);

            // No range is set on the torque, so any value the control accepts reaches the
            // calculation.
            MaximumTorque = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_MaximumTorque);
            // The interference-fit principle decides how the friction torque below is used, and
            // its changes are subscribed so the dependent fields can react.
            FrictionTorqueCalculationControl = Parent.Add(new MaxInterferenceFitCalculationPrincipleControl());
            dialogEvents.SubscribeToChanges(FrictionTorqueCalculationControl);

            FrictionTorque = AddSliderNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_FrictionTorque);

            TypeOfLoadOfDrivingMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivingMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivingMachineSelectControl);

            TypeOfLoadOfDrivenMachineSelectControl = Parent.Add(new TypeOfLoadOfDrivenMachineSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadOfDrivenMachineSelectControl);

            // The dynamic factor KA is limited to 1 to 10 and locked as read-only by default,
            // since it is normally taken from the driving and driven load types above; unlocking
            // it lets the user enter it by hand.
            DynamicFactor_KA = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_DynamicFactor_KA);
            DynamicFactor_KA.SetRange(1, 10);
            DynamicFactor_KA.LockMode = ToolVisibility.ReadOnly;
            DynamicFactor_KA.LockBehavior = ControlLockBehavior.Explicit;
            dialogEvents.SubscribeToLockChanges(DynamicFactor_KA);


            // Load type, reverse torque and the two frequencies describe the load cycle of the
            // joint.
            TypeOfLoadSelectControl = Parent.Add(new TypeOfLoadSelectControl());
            dialogEvents.SubscribeToChanges(TypeOfLoadSelectControl);

            // The maximum reverse torque appears twice, once as a slider group and once as a plain
            // number, both with the same label.
            MaximumReverseTorqueSlider = AddSliderNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);
            MaximumReverseTorque = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_MaximumReverseTorque);

            // Frequencies are on logarithmic sliders because their values span several orders of
            // magnitude.
            FrequencyOfReverses = AddSliderNumericLog(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_FrequencyOfReverses);

            FrequencyOfTorquePeaks = AddSliderNumericLog(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks);

            // None of the geometry inputs from here to the inner shaft diameter has a range, so
            // their limits have to come from elsewhere.
            ShaftKeywayEdgeFacet_S1 = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_ShaftKeywayEdgeFacet_S1);

            HubKeywayEdgeFacet_S2 = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_HubKeywayEdgeFacet_S2);

            HubBigDiameter_D2 = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2);

            HubSmallDiameter_D1 = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1);

            DistanceToForceLoadPoint_a0 = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0);

            ActiveHubLength_c = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_ActiveHubLength_c);

            HubLength_c1 = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_HubLength_c1);

            // The load point position is a slider; SetHints places its own hint on the small hub
            // diameter from the ratio a0 over the active hub key length.
            LoadPointPosition = AddSliderNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_LoadPointPosition);

            InnerShaftDiameter = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_InnerShaftDiameter);


            KeyMaterialTypeSelectControl = Parent.Add(new KeyMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(KeyMaterialTypeSelectControl);

            ShaftMaterialTypeSelectControl = Parent.Add(new ShaftMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(ShaftMaterialTypeSelectControl);

            HubMaterialTypeSelectControl = Parent.Add(new HubMaterialTypeSelectControl());
            dialogEvents.SubscribeToChanges(HubMaterialTypeSelectControl);

            // One plasticity-type control class serves both shaft and hub; only the Label tells
            // the two apart.
            ShaftMaterialPlasticityTypeSelectControl = Parent.Add(new MaterialPlasticityTypeSelectControl
            {
                Label = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeShaft
            });
            dialogEvents.SubscribeToChanges(ShaftMaterialPlasticityTypeSelectControl);

            HubMaterialPlasticityTypeSelectControl = Parent.Add(new MaterialPlasticityTypeSelectControl
            {
                Label = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeHub
            });
            dialogEvents.SubscribeToChanges(HubMaterialPlasticityTypeSelectControl);

            // The key notch factor is limited to 1.1 to 1.4 and is read-only while locked; the
            // shaft notch factor has no range.
            KeyNotchFactor = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_KeyNotchFactor);
            KeyNotchFactor.SetRange(1.1, 1.4);
            KeyNotchFactor.LockMode = ToolVisibility.ReadOnly;
            KeyNotchFactor.LockBehavior = ControlLockBehavior.Explicit;
            dialogEvents.SubscribeToLockChanges(KeyNotchFactor);

            ShaftNotchFactor = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_ShaftNotchFactor);
            ShaftNotchFactor.LockMode = ToolVisibility.ReadOnly;
            ShaftNotchFactor.LockBehavior = ControlLockBehavior.Explicit;
            dialogEvents.SubscribeToLockChanges(ShaftNotchFactor);

            // All three pressure toggles start checked, so by default the pressure on key, shaft
            // and hub is included.
            IsPressureOnKeyTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_UsePressureOnKey,
                IsChecked = true
            });
            dialogEvents.SubscribeToChanges(IsPressureOnKeyTakenIntoAccount);

            IsPressureOnShaftTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_UsePressureOnShaft,
                IsChecked = true
            });
            dialogEvents.SubscribeToChanges(IsPressureOnShaftTakenIntoAccount);

            IsPressureOnHubTakenIntoAccount = Parent.Add(new ToggleControl
            {
                Text = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_UsePressureOnHub,
                IsChecked = true
            });
            dialogEvents.SubscribeToChanges(IsPressureOnHubTakenIntoAccount);

            // Precision and number of points have no range; both only shape how the result is
            // drawn.
            CalculationPrecision = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_CalculationPrecision);

            NumberOfGraphicPoints = AddNumeric(
                dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_NumberOfPoints);

            IsShaftHubSlidingAllowed = Parent.Add(new ToggleControl
            {
                Text = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_IsShaftHubSlidingAllowed
            });

            dialogEvents.SubscribeToChanges(IsShaftHubSlidingAllowed);
        }

        /// <summary>
        /// Обновление значений данных из элементов управления
        /// </summary>
        /// <param name="handler">Обработчик диалога шпоночного соединения</param>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // Nothing is added beyond the base, and the parallel-key base does nothing here.
            base.UpdateData(handler);
        }

        /// <summary>
        /// Определение подсказок
        /// </summary>
        /// <param name="handler">Обработчик диалога шпоночного соединения</param>
        internal override void SetHints(KeyJointDialogHandler handler)
        {
            // Ratio of the load point distance a0 to the active key length on the hub. For example
            // a0 = 20 and length 60 give 0.333..., which lands in the middle band. A zero length
            // gives infinity or NaN, not an exception.
            double a = handler.Input.Strength.DistanceToForceLoadPoint_a0.Value / handler.Input.Strength.ActiveKeyLengthOnHub.Value;

            // The ratio is split into thirds: below 1/3 the hint reads 0, above 2/3 it reads 1,
            // otherwise 0.5. A NaN ratio fails both tests and gets 0.5.
            if(a < 1.0 / 3.0)
            {
                HubSmallDiameter_D1.HintText = "a0 / ltr = 0";
            }    
            else if(a > 2.0 / 3.0)
            {
                HubSmallDiameter_D1.HintText = "a0 / ltr = 1";
            }    
            else
            {
                HubSmallDiameter_D1.HintText = "a0 / ltr = 0.5";
            }
            // Unlike the D1 hint, the KA hint is a fixed text that does not depend on the inputs.
            DynamicFactor_KA.HintText = TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Strength_DynamicFactor_KA_Hint;
        }
    }
}
