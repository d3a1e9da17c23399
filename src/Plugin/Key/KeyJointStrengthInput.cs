using System.Xml.Serialization;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Holds the strength-check inputs for a key joint, together with the results of the last
    /// calculation. Results marked XmlIgnore are not serialized, so they must be recalculated after
    /// loading. The Is...Valid flags without XmlIgnore are serialized.
    /// </summary>
    public class KeyJointStrengthInput
    {
        #region Типы расчетов и расчетные коэффициенты

        /// <summary>
        /// Критерий расчета на прочность
        /// </summary> 
        public CalculationTarget CalculationTarget { get; set; } = CalculationTarget.MaximumStress;

        /// <summary>
        /// Методика расчета призматической шпонки
        /// </summary>
        public CalculationMethodForParallelKey CalculationMethodForParallelKey { get; set; }

        /// <summary>
        /// Критерий расчета на прочность для сегментной шпонки
        /// </summary>
        public CalculationTargetForWoodruffKey CalculationTargetForWoodruffKey { get; set; } = CalculationTargetForWoodruffKey.MaximumStress;

        /// <summary>
        /// Методика расчета сегментной шпонки
        /// </summary>
        public CalculationMethodForWoodruffKey CalculationMethodForWoodruffKey { get; set; }

        /// <summary>
        /// Методика расчета клиновой шпонки
        /// </summary>
        public CalculationMethodForTaperKey CalculationMethodForTaperKey { get; set; }

        /// <summary>
        /// Критерий расчета на прочность тангенциальной шпонки
        /// </summary>
        public CalculationTargetForTangentialKey CalculationTargetForTangentialKey { get; set; } = CalculationTargetForTangentialKey.MaximumStress;

        /// <summary>
        /// Методика расчета тангенциальной шпонки
        /// </summary>
        public CalculationMethodForTangentialKey CalculationMethodForTangentialKey { get; set; }

        /// <summary>
        /// Методика расчета цилиндрической шпонки
        /// </summary>
        public CalculationMethodForCylindricalKey CalculationMethodForCylindrical { get; set; }

        #endregion Типы расчетов и расчетные коэффициенты

        #region Размеры шпонки

        /// <summary>
        /// Полная длина шпонки
        /// </summary>
        public double FullKeyLength { get; set; }

        /// <summary>
        /// Ширина шпонки
        /// </summary>
        public double KeyWidth { get; set; }

        #endregion Размеры шпонки

        #region Требуемый запас прочности

        /// <summary>
        /// Требуемый запас прочности
        /// </summary>
        public DoubleParameter SafetyFactor { get; set; } = new DoubleParameter(2);

        /// <summary>
        /// Требуемый запас прочности шпонки
        /// </summary>
        public DoubleParameter KeySafetyFactor { get; set; } = new DoubleParameter(2);

        /// <summary>
        /// Требуемый запас прочности на смятие вала
        /// </summary>
        public DoubleParameter ShaftSafetyFactor { get; set; } = new DoubleParameter(2);

        /// <summary>
        /// Требуемый запас прочности на смятие ступицы
        /// </summary>
        public DoubleParameter HubSafetyFactor { get; set; } = new DoubleParameter(2);

        /// <summary>
        /// Использовать один запас прочности
        /// </summary>
        public bool UseOneSafetyFactor { get; set; } = true;

        #endregion Требуемый запас прочности

        #region Характеристики нагрузки

        /// <summary>
        /// Отображается ли ползунок момента трения
        /// </summary>
        public bool IsFrictionTorqueSliderVisible { get; set; }

        /// <summary>
        /// Тип нагрузки машины-двигателя
        /// </summary>
        public TypeOfLoadOfDrivingMachine TypeOfLoadOfDrivingMachine { get; set; }

        /// <summary>
        /// Тип нагрузки машины-исполнителя
        /// </summary>
        public TypeOfLoadOfDrivenMachine TypeOfLoadOfDrivenMachine { get; set; }

        /// <summary>
        /// Вводить коэффициент динамичности вручную
        /// </summary>
        public bool IsManualDynamicFactorInputOn { get; set; }

        /// <summary>
        /// Тип нагрузки
        /// </summary>
        public TypeOfLoad TypeOfLoad { get; set; }

        /// <summary>
        /// Отображается ли ползунок частоты реверсов
        /// </summary>
        public bool IsFrequencyOfReversesSliderVisible { get; set; }

        /// <summary>
        /// Отображается ли ползунок частоты пиков крутящего момента
        /// </summary>
        public bool IsFrequencyOfTorquePeaksSliderVisible { get; set; }

        #endregion Характеристики нагрузки

        #region Материал пары

        /// <summary>
        /// Тип материала шпонки
        /// </summary>
        public KeyMaterialType KeyMaterialType { get; set; }

        /// <summary>
        /// Временное сопротивление шпонки.
        /// </summary>
        public DoubleUnitParameter KeyMaterialStressLimit { get; set; } = new DoubleUnitParameter(340, StandardUnits.Pressure.Megapascal);

        /// <summary>
        /// Тип материала вала
        /// </summary>
        public ShaftMaterialType ShaftMaterialType { get; set; }

        /// <summary>
        /// Временное сопротивление вала.
        /// </summary>
        public DoubleUnitParameter ShaftMaterialStressLimit { get; set; } = new DoubleUnitParameter(220, StandardUnits.Pressure.Megapascal);

        /// <summary>
        /// Тип материала ступицы
        /// </summary>
        public HubMaterialType HubMaterialType { get; set; }

        /// <summary>
        /// Временное сопротивление ступицы.
        /// </summary>
        public DoubleUnitParameter HubMaterialStressLimit { get; set; } = new DoubleUnitParameter(220, StandardUnits.Pressure.Megapascal);

        /// <summary>
        /// Коэффициент трения
        /// </summary>
        public DoubleParameter FrictionFactor { get; set; } = new DoubleParameter(0.17);

        /// <summary>
        /// Коэффициент перегрузки
        /// </summary>
        public DoubleParameter OverloadFactor { get; set; } = new DoubleParameter(1);

        /// <summary>
        /// Признак, что насадка с натягом
        /// </summary>
        public bool IsPreloadEnabled { get; set; } = true;

        /// <summary>
        /// Рабочая длина шпонки, контактирующая с валом
        /// </summary>
        public DoubleUnitParameter ActiveKeyLengthOnShaft { get; set; } = new DoubleUnitParameter(60, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Рабочая длина шпонки, контактирующая со ступицей
        /// </summary>
        public DoubleUnitParameter ActiveKeyLengthOnHub { get; set; } = new DoubleUnitParameter(60, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Максимальный крутящий момент
        /// </summary>
        public DoubleUnitParameter MaximumTorque { get; set; } = new DoubleUnitParameter(1000, StandardUnits.Torque.NewtonMeter);

        /// <summary>
        /// Момент трения
        /// </summary>
        public DoubleUnitParameter FrictionTorque { get; set; } = new DoubleUnitParameter(0, StandardUnits.Torque.NewtonMeter);

        /// <summary>
        /// Максимальное значение момента трения
        /// </summary>
        [XmlIgnore]
        public double MaximalFrictionTorque { get; set; } = int.MaxValue;

        /// <summary>
        /// Расчетный принцип при расчете вала
        /// </summary>
        public MaxInterferenceFitCalculationPrinciple MaxInterferenceFitCalculationPrinciple { get; set; } = MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit;

        /// <summary>
        /// Коэффициент динамичности
        /// </summary>
        public DoubleDefaultVarParameter DynamicFactor_KA { get; set; } = new DoubleDefaultVarParameter(1);

        /// <summary>
        /// Максимальный обратный крутящий момент
        /// </summary>
        public DoubleUnitParameter MaximumReverseTorque { get; set; } = new DoubleUnitParameter(0, StandardUnits.Torque.NewtonMeter);

        /// <summary>
        /// Максимальное значение максимального крутящего момента
        /// </summary>
        [XmlIgnore]
        public double MaximalMaximumTorque { get; set; } = 1000;

        /// <summary>
        /// Частота присутствия реверсивных нагрузок
        /// </summary>
        public DoubleParameter FrequencyOfReverses { get; set; } = new DoubleParameter(100);

        /// <summary>
        /// Частота появления пиков крутящего момента
        /// </summary>
        public DoubleParameter FrequencyOfTorquePeaks { get; set; } = new DoubleParameter(1000);

        /// <summary>
        /// Фаска кромки вала со стороны шпоночного паза S1
        /// </summary>
        public DoubleUnitParameter ShaftKeywayEdgeFacet_S1 { get; set; } = new DoubleUnitParameter(0.01, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Фаска кромки ступицы со стороны шпоночного паза S2
        /// </summary>
        public DoubleUnitParameter HubKeywayEdgeFacet_S2 { get; set; } = new DoubleUnitParameter(0.01, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Наружный диаметр ступицы D2
        /// </summary>
        public DoubleUnitParameter HubBigDiameter_D2 { get; set; } = new DoubleUnitParameter(80, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Внутренний диаметр ступицы D
        /// </summary>
        public DoubleUnitParameter HubSmallDiameter_D1 { get; set; } = new DoubleUnitParameter(80, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Расстояние до точки приложения силы Fk a0
        /// </summary>
        public DoubleUnitParameter DistanceToForceLoadPoint_a0 { get; set; } = new DoubleUnitParameter(40, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Рабочая длина ступицы с
        /// </summary>
        public DoubleUnitParameter ActiveHubLength_c { get; set; } = new DoubleUnitParameter(60, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Длина ступицы с0 в сопряжении с сегментной шпонкой
        /// </summary>
        public DoubleUnitParameter HubLength_c0 { get; set; } = new DoubleUnitParameter(60, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Длина ступицы с1 в сопряжении с клиновой шпонкой
        /// </summary>
        public DoubleUnitParameter HubLength_c1 { get; set; } = new DoubleUnitParameter(60, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Вводить рабочую длину ступицы вручную
        /// </summary>
        public bool IsManualActiveHubLengthInputOn { get; set; } = true;

        /// <summary>
        /// Положение точки приложения нагрузки
        /// </summary>
        public DoubleParameter LoadPointPosition { get; set; } = new DoubleParameter(50);

        /// <summary>
        /// Внутренний диаметр вала
        /// </summary>
        public DoubleUnitParameter InnerShaftDiameter { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Коэффициент концентрации напряжений для шпонки
        /// </summary>
        public DoubleParameter KeyNotchFactor { get; set; } = new DoubleParameter(1.1);

        /// <summary>
        /// Коэффициент концентрации напряжений для вала
        /// </summary>
        public DoubleParameter ShaftNotchFactor { get; set; } = new DoubleParameter(1.3);

        #endregion Характеристики нагрузки

        #region Ограничения перемещений и прочности при расчете

        /// <summary>
        /// Признак, что при расчете учитывается нажим на шпонку
        /// </summary>
        public bool IsPressureOnKeyTakenIntoAccount { get; set; } = true;

        /// <summary>
        /// Признак, что при расчете учитывается нажим на вал
        /// </summary>
        public bool IsPressureOnShaftTakenIntoAccount { get; set; } = true;

        /// <summary>
        /// Признак, что при расчете учитывается нажим на ступицу (отверстие)
        /// </summary>
        public bool IsPressureOnHubTakenIntoAccount { get; set; } = true;

        /// <summary>
        /// Признак, что допускается перемещения пары вала и ступицы друг относительно друга
        /// </summary>
        public bool IsShaftHubSlidingAllowed { get; set; }

        #endregion Ограничения перемещений и прочности при расчете

        #region Параметры расчета

        /// <summary>
        /// Точность расчета
        /// </summary>
        public DoubleParameter CalculationPrecision { get; set; } = new DoubleParameter(0.001);

        /// <summary>
        /// Количество точек графика
        /// </summary>
        public IntParameter NumberOfGraphicPoints { get; set; } = new IntParameter(100);

        /// <summary>
        /// Корректны ли результаты расчета на прочность
        /// </summary>
        public bool AreStrengthCalculationResultsOk { get; set; } = true;

        #endregion Параметры расчета

        #region Параметры пластичности материала пары
        /// <summary>
        /// Тип пластичности материла шпонки
        /// </summary>
        public MaterialPlasticityType KeyMaterialPlasticityType { get; set; }

        /// <summary>
        /// Тип пластичности материала вала
        /// </summary>
        public MaterialPlasticityType ShaftMaterialPlasticityType { get; set; }

        /// <summary>
        /// Тип пластичности материала ступицы
        /// </summary>
        public MaterialPlasticityType HubMaterialPlasticityType { get; set; }

        #endregion Параметры пластичности материала пары

        #region Результаты расчета (общие)

        /// <summary>
        /// Максимальные напряжения в валу
        /// </summary>
        [XmlIgnore]
        internal double CalculatedMaxShaftStress { get; set; }

        /// <summary>
        /// Вычисленный фактический запас прочности вала
        /// </summary>
        [XmlIgnore]
        internal double CalculatedMaxShaftSafetyFactor { get; set; }

        /// <summary>
        /// Максимальные напряжения в ступице
        /// </summary>
        [XmlIgnore]
        internal double CalculatedMaxHubStress { get; set; }

        /// <summary>
        /// Вычисленный фактический запас прочности ступицы.
        /// </summary>
        [XmlIgnore]
        internal double CalculatedMaxHubSafetyFactor { get; set; }

        /// <summary>
        /// Максимальные напряжения в шпонке
        /// </summary>
        [XmlIgnore]
        internal double CalculatedMaxKeyStress { get; set; }

        /// <summary>
        /// Вычисленный фактический запас прочности шпонки
        /// </summary>
        [XmlIgnore]
        internal double CalculatedMaxKeySafetyFactor { get; set; }

        /// <summary>
        /// Минимальная рабочая длина шпонки
        /// </summary>
        /// <remarks>Полезный вывод программы</remarks>
        [XmlIgnore]
        internal double CalculatedMinActiveKeyLength { get; set; }

        /// <summary>
        /// Минимальная рабочая длина шпонки под шпоночным пазом вала
        /// </summary>
        /// <remarks>Полезный вывод программы</remarks>
        [XmlIgnore]
        internal double CalculatedMinActiveKeyLengthOnShaft { get; set; }

        /// <summary>
        /// Минимальная рабочая длина шпонки под шпоночным пазом ступицы
        /// </summary>
        /// <remarks>Полезный вывод программы</remarks>
        [XmlIgnore]
        internal double CalculatedMinActiveKeyLengthOnHub { get; set; }

        /// <summary>
        /// Минимальная ширина ступицы
        /// </summary>
        /// <remarks>Полезный вывод программы</remarks>
        [XmlIgnore]
        internal double CalculatedMinHubWidth { get; set; }

        /// <summary>
        /// Вычисленный номинальный крутящий момент
        /// </summary>
        /// <remarks>Если хотя бы один крутящий момент не задан, вычисляется по остальным</remarks>
        [XmlIgnore]
        internal double CalculatedNominalTorque { get; set; }

        /// <summary>
        /// Вычисленный максимальный крутящий момент
        /// </summary>
        /// <remarks>Если хотя бы один крутящий момент не задан, вычисляется по остальным</remarks>
        [XmlIgnore]
        internal double CalculatedMaximalTorque { get; set; }

        #endregion Результаты расчета (общие)

        #region Корректность результатов расчета (общие - нужны для целостности)

        /// <summary>
        /// Корректен ли результат расчета максимальных напряжений на валу
        /// </summary>
        internal bool IsCalculatedMaxShaftStressValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета максимального запаса прочности вала
        /// </summary>
        internal bool IsCalculatedMaxShaftSafetyFactorValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета максимальных напряжений ступицы
        /// </summary>
        internal bool IsCalculatedMaxHubStressValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета максимального запаса прочности ступицы
        /// </summary>
        internal bool IsCalculatedMaxHubSafetyFactorValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета максимальных напряжений шпонки
        /// </summary>
        internal bool IsCalculatedMaxKeyStressValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета максимального запаса прочности шпонки
        /// </summary>
        internal bool IsCalculatedMaxKeySafetyFactorValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета минимальной рабочей длины шпонки под вал
        /// </summary>
        internal bool IsCalculatedMinActiveKeyLengthOnShaftValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета минимальной рабочей длины шпонки под ступицу
        /// </summary>
        internal bool IsCalculatedMinActiveKeyLengthOnHubValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета минимальной рабочей длины шпонки
        /// </summary>
        [XmlIgnore]
        internal bool IsCalculatedKeyLengthValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета минимальной рабочей длины шпонки под вал
        /// </summary>
        [XmlIgnore]
        internal bool IsCalculatedKeyLengthOnShaftValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета минимальной рабочей длины шпонки под ступицу
        /// </summary>
        [XmlIgnore]
        internal bool IsCalculatedKeyLengthOnHubValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета номинального крутящего момента
        /// </summary>
        [XmlIgnore]
        internal bool IsCalculatedNominalTorqueValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета максимального крутящего момента
        /// </summary>
        [XmlIgnore]
        internal bool IsCalculatedMaximalTorqueValid { get; set; }

        #endregion Корректность результатов расчета (общие - нужны для целостности)

        /// <summary>
        /// Признак ручного ввода рабочей длины шпонки под вал
        /// </summary>
        internal bool IsKeyLengthOnShaftInputManual { get; set; }

        /// <summary>
        /// Признак ручного ввода рабочей длины шпонки под ступицу
        /// </summary>
        internal bool IsKeyLengthOnHubInputManual { get; set; }

        #region Результаты расчета (методика)
        /// <summary>
        /// Результат расчета номинальных напряжений смятия
        /// </summary>
        [XmlIgnore]
        internal double CalculatedNormalStress { get; set; }

        /// <summary>
        /// Результат расчета фактического запаса прочности по смятию
        /// </summary>
        [XmlIgnore]
        internal double CalculatedNormalSafetyFactor { get; set; }

        /// <summary>
        /// Результат расчета номинальных напряжений среза
        /// </summary>
        [XmlIgnore]
        internal double CalculatedShearStress { get; set; }

        /// <summary>
        /// Результат расчета фактического запаса прочности по срезу
        /// </summary>
        [XmlIgnore]
        public double CalculatedShearSafetyFactor { get; set; }

        #endregion Результаты расчета (методика)

        #region Корректность результатов расчета (методика - нужны для целостности)

        /// <summary>
        /// Корректен ли результат расчета номинальных напряжений на смятие
        /// </summary>
        internal bool IsCalculatedNormalStressValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета фактического запаса прочности по смятию
        /// </summary>
        internal bool IsCalculatedNormalSafetyFactorValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета номинальных напряжений среза
        /// </summary>
        internal bool IsCalculatedShearStressValid { get; set; }

        /// <summary>
        /// Корректен ли результат расчета фактического запаса прочности на срез
        /// </summary>
        internal bool IsCalculatedShearSafetyFactorValid { get; set; }

        #endregion Корректность результатов расчета (методика - нужны для целостности)

        #region Конструктор и методы

        /// <summary>
        /// A public parameterless constructor is required by XmlSerializer to recreate the object.
        /// Every default is set by a property initializer, not here.
        /// </summary>
        public KeyJointStrengthInput()
        {
        }

        /// <summary>
        /// Установить рабочую длину шпонки по шпоночному соединению
        /// </summary>
        /// <param name="input">Входные данные шпоночного соединения</param>
        public void SetKeyLength(KeyJointInput input)
        {
            // Only Parallel and Woodruff keys are handled. For any other key type, both working
            // lengths keep their current values.
            switch (input.CommonParameters.KeyType)
            {
                case KeyType.Parallel:
                    // A manually entered length is clamped to the range 0..ActiveKeyLength of the
                    // parallel key. For example, with a key length of 60, an input of 75 becomes
                    // 60 and an input of -5 becomes 0.
                    if (IsKeyLengthOnShaftInputManual)
                    {
                        // The lower bound is checked first. If ActiveKeyLength were negative, the
                        // upper check would still win and leave that negative value.
                        if (ActiveKeyLengthOnShaft < 0)
                        {
                            ActiveKeyLengthOnShaft.Set(0);
                        }

                        if (ActiveKeyLengthOnShaft > input.ParallelKey.Key.ActiveKeyLength)
                        {
                            ActiveKeyLengthOnShaft.Set(input.ParallelKey.Key.ActiveKeyLength);
                        }
                    }
                    else
                    {
                        // When not entered manually, the length on the shaft always follows the
                        // key's working length.
                        ActiveKeyLengthOnShaft.Set(input.ParallelKey.Key.ActiveKeyLength);
                    }

                    // This applies the same clamping rule as for the shaft, but independently. The
                    // shaft length and the hub length may differ.
                    if (IsKeyLengthOnHubInputManual)
                    {
                        if (ActiveKeyLengthOnHub < 0)
                        {
                            ActiveKeyLengthOnHub.Set(0);
                        }

                        if (ActiveKeyLengthOnHub > input.ParallelKey.Key.ActiveKeyLength)
                        {
                            ActiveKeyLengthOnHub.Set(input.ParallelKey.Key.ActiveKeyLength);
                        }
                    }
                    else
                    {
                        ActiveKeyLengthOnHub.Set(input.ParallelKey.Key.ActiveKeyLength);
                    }
                    break;

                // A Woodruff key ignores both manual-input flags, and any manual value is
                // overwritten.
                case KeyType.Woodruff:
                    // Both contact lengths are set to the single working length of the Woodruff
                    // key.
                    ActiveKeyLengthOnShaft.Set(input.Woodruff.Key.ActiveKeyLength);
                    ActiveKeyLengthOnHub.Set(input.Woodruff.Key.ActiveKeyLength);
                    break;
            }
        }

        /// <summary>
        /// Установить рассчитанный коэффициент динамичности
        /// </summary>
        public void SetDynamicFactor()
        {
            // With manual input on, the user's KA is kept untouched. Otherwise it is derived from
            // the load types of the driving and driven machines, so those two must be set before
            // this call.
            if (!IsManualDynamicFactorInputOn)
            {
                DynamicFactor_KA.Set(KeyStressCalculationMethodDIN6892B.ApplicationFactorCalculation(TypeOfLoadOfDrivingMachine, TypeOfLoadOfDrivenMachine));
            }
        }

        /// <summary>
        /// Копирование параметров из другого экземпляра
        /// </summary>
        /// <param name="other">Копируемые из другого экземпляра параметры</param>
        public void Assign(KeyJointStrengthInput other)
        {
            // Only enums, flags and plain result numbers are copied. Parameter objects are not
            // copied: safety factors, torques, dimensions, factors and material limits keep the
            // target's own values, and so do FullKeyLength, KeyWidth, CalculatedNominalTorque,
            // CalculatedMaximalTorque and the manual key-length flags.
            AreStrengthCalculationResultsOk = other.AreStrengthCalculationResultsOk;

            CalculationTarget = other.CalculationTarget;
            CalculationTargetForWoodruffKey = other.CalculationTargetForWoodruffKey;
            CalculationTargetForTangentialKey = other.CalculationTargetForTangentialKey;

            CalculationMethodForParallelKey = other.CalculationMethodForParallelKey;
            CalculationMethodForWoodruffKey = other.CalculationMethodForWoodruffKey;
            CalculationMethodForTaperKey = other.CalculationMethodForTaperKey;
            CalculationMethodForTangentialKey = other.CalculationMethodForTangentialKey;
            CalculationMethodForCylindrical = other.CalculationMethodForCylindrical;

            IsPreloadEnabled = other.IsPreloadEnabled;

            UseOneSafetyFactor = other.UseOneSafetyFactor;

            // This is copied even though it is XmlIgnore, so an in-memory copy keeps the slider
            // limit that serialization would lose.
            MaximalFrictionTorque = other.MaximalFrictionTorque;
            MaxInterferenceFitCalculationPrinciple = other.MaxInterferenceFitCalculationPrinciple;

            TypeOfLoadOfDrivingMachine = other.TypeOfLoadOfDrivingMachine;
            TypeOfLoadOfDrivenMachine = other.TypeOfLoadOfDrivenMachine;
            TypeOfLoad = other.TypeOfLoad;

            IsManualActiveHubLengthInputOn = other.IsManualActiveHubLengthInputOn;
            IsManualDynamicFactorInputOn = other.IsManualDynamicFactorInputOn;

            KeyMaterialType = other.KeyMaterialType;
            ShaftMaterialType = other.ShaftMaterialType;
            HubMaterialType = other.HubMaterialType;

            IsFrictionTorqueSliderVisible = other.IsFrictionTorqueSliderVisible;

            IsFrequencyOfReversesSliderVisible = other.IsFrequencyOfReversesSliderVisible;
            IsFrequencyOfTorquePeaksSliderVisible = other.IsFrequencyOfTorquePeaksSliderVisible;

            IsPressureOnKeyTakenIntoAccount = other.IsPressureOnKeyTakenIntoAccount;
            IsPressureOnShaftTakenIntoAccount = other.IsPressureOnShaftTakenIntoAccount;
            IsPressureOnHubTakenIntoAccount = other.IsPressureOnHubTakenIntoAccount;
            IsShaftHubSlidingAllowed = other.IsShaftHubSlidingAllowed;

            KeyMaterialPlasticityType = other.KeyMaterialPlasticityType;
            ShaftMaterialPlasticityType = other.ShaftMaterialPlasticityType;
            HubMaterialPlasticityType = other.HubMaterialPlasticityType;

            // Выходные параметры:
            // Из результатов расчета
            CalculatedMaxShaftStress = other.CalculatedMaxShaftStress;
            // Result values are copied together with their validity flags below. Copying one
            // without the other would pair a number with the wrong validity state.
            CalculatedMaxShaftSafetyFactor = other.CalculatedMaxShaftSafetyFactor;
            CalculatedMaxHubStress = other.CalculatedMaxHubStress;
            CalculatedMaxHubSafetyFactor = other.CalculatedMaxHubSafetyFactor;
            CalculatedMaxKeyStress = other.CalculatedMaxKeyStress;
            CalculatedMaxKeySafetyFactor = other.CalculatedMaxKeySafetyFactor;
            CalculatedMinActiveKeyLength = other.CalculatedMinActiveKeyLength;
            CalculatedMinActiveKeyLengthOnShaft = other.CalculatedMinActiveKeyLengthOnShaft;
            CalculatedMinActiveKeyLengthOnHub = other.CalculatedMinActiveKeyLengthOnHub;
            CalculatedMinHubWidth = other.CalculatedMinHubWidth;

            CalculatedNormalStress = other.CalculatedNormalStress;
            CalculatedNormalSafetyFactor = other.CalculatedNormalSafetyFactor;
            CalculatedShearStress = other.CalculatedShearStress;
            CalculatedShearSafetyFactor = other.CalculatedShearSafetyFactor;

            // Из области целостности
            IsCalculatedMaxShaftStressValid = other.IsCalculatedMaxShaftStressValid;
            // Only the flags listed here travel with the copy. The XmlIgnore key-length and torque
            // validity flags stay as they were in the target.
            IsCalculatedMaxShaftSafetyFactorValid = other.IsCalculatedMaxShaftSafetyFactorValid;
            IsCalculatedMaxHubStressValid = other.IsCalculatedMaxHubStressValid;
            IsCalculatedMaxHubSafetyFactorValid = other.IsCalculatedMaxHubSafetyFactorValid;
            IsCalculatedMaxKeyStressValid = other.IsCalculatedMaxKeyStressValid;
            IsCalculatedMaxKeySafetyFactorValid = other.IsCalculatedMaxKeySafetyFactorValid;
            IsCalculatedNormalStressValid = other.IsCalculatedNormalStressValid;
            IsCalculatedNormalSafetyFactorValid = other.IsCalculatedNormalSafetyFactorValid;
            IsCalculatedShearStressValid = other.IsCalculatedShearStressValid;
            IsCalculatedShearSafetyFactorValid = other.IsCalculatedShearSafetyFactorValid;
            IsCalculatedMinActiveKeyLengthOnShaftValid = other.IsCalculatedMinActiveKeyLengthOnShaftValid;
            IsCalculatedMinActiveKeyLengthOnHubValid = other.IsCalculatedMinActiveKeyLengthOnHubValid;
        }

        #endregion Конструктор и методы
    }
}
