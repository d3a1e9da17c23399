/*
 * Inputs and results for a cylindrical compression spring picked from the GOST 13765 tables. The
 * user-set part covers load type, mechanical class and grade, number, material, forces, stroke,
 * endurance, diameter limits and coil-end counts. The result parameters all start at zero in their
 * units. The constructor installs a SpringGOST13765TableSelection as the calculation. Recalculate
 * runs the base calculation first, then hands this object to that selection's Update.
 * GetInputParameters exposes base geometry parameters together with this class's forces and
 * results as one ordered sequence.
 */
namespace TFlex.Gears.Plugin.Spring
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using TFlex.Model;
    using TFlex.Model.Units;

    public class CompressionSpringGost13765Input : CompressionSpringInput
    {
        #region Custom fields
        /// <summary>
        /// Static units shared by all instances; the result parameters below are created in these
        /// units.
        /// </summary>
        private static Unit _millimeter = StandardUnits.Length.Millimeter;
        private static Unit _newton = StandardUnits.Force.Newton;
        private static Unit _rigidity = StandardUnits.TorsionalStrength.NewtonPerMillimeter;
        private static Unit _megapascal = StandardUnits.Pressure.Megapascal;
        private static Unit _meterPerSecond = StandardUnits.Velocity.MeterPerSecond;
        private static Unit _kilogram = StandardUnits.Mass.Kilogram;
        private static Unit _cubicMilimeter = StandardUnits.Volume.CubicMillimeter;
        private static Unit _miliDjoule = StandardUnits.Energy.Joule;

        #endregion

        /// <summary>
        /// Fixed for this type, whatever the other properties hold.
        /// </summary>
        public override CompressSpringType FormType => CompressSpringType.Cylindrical;

        #region Пользовательские свойства

        // Вариант исполнения по ГОСТ 13765
        public SpringGOST13765Input.LoadChangebilityType LoadType { get; set; }

        // Класс механических свойств
        public GostSpringClass Class { get; set; }

        // Степень точности изготовления
        public GostSpringGrade Grade { get; set; }

        //Количество по стандарту
        public int Number { get; set; }

        // Класс материала
        public SpringGOST13765Input.MaterialClass mClass { get; set; }

        // Марка материала
        public SpringGOST13765Input.MaterialMark mMark { get; set; }

        public bool IsImpactingAllowed { get; set; }

        // Диаметр прутка
        public DoubleDefaultUnitParameter RodDiameter_d => WireDiameter;

        // Наружный диаметр пружины
        public DoubleDefaultUnitParameter OuterDiameter_D1 => OuterDiameter;

        // Средний диаметр пружины
        public DoubleDefaultUnitParameter MeanDiameter_D => MeanDiameter;

        // Внутренний диаметр пружины
        public DoubleDefaultUnitParameter InnerDiameter_D2 => InnerDiameter;

        // Н, Навка пружины
        public DoubleDefaultUnitParameter PretensionDeformationForce_F1 { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Force.Newton);

        // Н, Рабочая нагрузка пружины
        public DoubleDefaultUnitParameter WorkingDeformationForce_F2 { get; set; } = new DoubleDefaultUnitParameter(80, StandardUnits.Force.Newton);

        // Рабочий ход пружины
        public DoubleDefaultUnitParameter WorkingStroke_h { get; set; } = new DoubleDefaultUnitParameter(30, StandardUnits.Length.Millimeter);

        // Рабочий ресурс пружины
        public RealParameter Endurance_Nf { get; set; } = new RealParameter(100_000);

        // Наружный диаметр пружины (+)
        public DoubleDefaultUnitParameter OuterDiamLow { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);

        // Наружный диаметр пружины (-)
        public DoubleDefaultUnitParameter OuterDiamUpper { get; set; } = new DoubleDefaultUnitParameter(12, StandardUnits.Length.Millimeter);

        // Vpmax
        public DoubleDefaultUnitParameter MaxVelocity_vmax { get; set; } = new DoubleDefaultUnitParameter(5, StandardUnits.Velocity.MeterPerSecond);

        // Опорно-поджатые площадки начала пружины 
        public DoubleParameter PolishedStart { get; set; } = new DoubleParameter(0.5);

        // Опорно-поджатые площадки конца пружины 
        public DoubleParameter PolishedEnd { get; set; } = new DoubleParameter(0.5);

        // Число опорных витков в начале пружины
        public DoubleParameter ClosedTurnStart { get; set; } = new DoubleParameter(1);

        // Число опорных витков в конце пружины
        public DoubleParameter ClosedTurnEnd { get; set; } = new DoubleParameter(1);

        // Kн
        public DoubleParameter PreStressFactor { get; set; } = new DoubleParameter(0.1);

        /// <summary>
        /// Starts as a new GostSelectedSpring, so it is not null after construction. Its Class,
        /// Grade and Number are the three values StandardTables.GetRowFromStandards uses to find a
        /// table row.
        /// </summary>
        public GostSelectedSpring SelectedStandardSpring { get; set; } = new GostSelectedSpring();

        /// <summary>
        /// Defaults to Compression, separately from FormType.
        /// </summary>
        public SpringTypes Type { get; set; } = SpringTypes.Compression;

        // Модуль сдвига G. По умолчанию G= 78500 МПа 
        public DoubleDefaultUnitParameter ShearModulus_G { get; set; } = new DoubleDefaultUnitParameter(78500, StandardUnits.Pressure.Megapascal);

        // Плотность материала пружины, ρ= 8000 кг / м3
        public DoubleParameter DynamicDensity_p { get; set; } = new DoubleParameter(8000);

        #endregion

        #region Результаты расчета
        // Максимальная нагрузка (деформация) пружины
        public DoubleDefaultUnitParameter MaxDeformationForce_F3 { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Force.Newton);

        // Жкск-ть одного витка
        public DoubleDefaultUnitParameter SingleTurnRigidity_c1 { get; set; } = new DoubleDefaultUnitParameter(0, _rigidity);

        // Деформация одного витка от максимальной нагрузки
        public DoubleDefaultUnitParameter MaxDeflectionOfSingleTurn_s3tick { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Диаметр троса
        public DoubleDefaultUnitParameter RopeDiameter_d1 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Предварительная нагрузка пружины, определяющая положения рабочей характеристики на положения упора
        public DoubleDefaultUnitParameter PreStressLoad_F0 { get; set; } = new DoubleDefaultUnitParameter(0, _newton);

        // Деформация двойная одного витка от максимальной нагрузки
        public DoubleDefaultUnitParameter MaxDeflectionOfSingleTurn_s3twotick { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Напряжение
        public DoubleDefaultUnitParameter Stress_tau3 { get; set; } = new DoubleDefaultUnitParameter(0, _megapascal);

        // Критическая скорость
        public DoubleDefaultUnitParameter CriticalVelocity_vk { get; set; } = new DoubleDefaultUnitParameter(0, _meterPerSecond);

        // Жсткость пружины
        public DoubleDefaultUnitParameter SpringRigidity_c { get; set; } = new DoubleDefaultUnitParameter(0, _rigidity);

        // Кол-во рабочих витков
        public DoubleDefaultUnitParameter WorkingTurns_n { get; set; } = new DoubleDefaultUnitParameter();

        //Полное (общее) число витков
        public DoubleDefaultUnitParameter TotalTurns_n1 { get; set; } = new DoubleDefaultUnitParameter();

        // Индекс пружины
        public DoubleDefaultUnitParameter SpringIndex_i { get; set; } = new DoubleDefaultUnitParameter();

        // Деформация предварительная 
        public DoubleDefaultUnitParameter PreDeformation_s1 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Деформация рабочая
        public DoubleDefaultUnitParameter WorkingDeformation_s2 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Деформация максимальная
        public DoubleDefaultUnitParameter MaxDeformation_s3 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Деформация  при плотном сжатии 
        public DoubleDefaultUnitParameter RopeSqueezeFactor_Delta { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Длина пружины Длина свободной пружины
        public DoubleDefaultUnitParameter SpringLengthWithoutLoad_l0 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Длина пружины при максимальной деформации
        public DoubleDefaultUnitParameter MaximalDeformationLength_l3 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Высота пружины при плотном сжатии
        public DoubleDefaultUnitParameter SpringLengthWithoutLoad_l0tick { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Длина пружины при предварительной деформации
        public DoubleDefaultUnitParameter SpringLengthByPreDeformation_l1 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Длина пружины при рабочей деформации
        public DoubleDefaultUnitParameter SpringLengthByWorkingDeformation_l2 { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Шаг пружины в свободном состоянии
        public DoubleDefaultUnitParameter SpringLoosePitch_t { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Напряжение в пружине от предварительной деформации
        public DoubleDefaultUnitParameter PreDeformationStress_tau1 { get; set; } = new DoubleDefaultUnitParameter(0, _megapascal);

        // Напряжение в пружине от рабочей деформации
        public DoubleDefaultUnitParameter WorkingDeformationStress_tau2 { get; set; } = new DoubleDefaultUnitParameter(0, _megapascal);

        // Индекс пружины 
        public DoubleDefaultUnitParameter SpringIndex { get; set; } = new DoubleDefaultUnitParameter();

        //Коэффициент кривизны К 
        public DoubleDefaultUnitParameter CurvenessFactor_k { get; set; } = new DoubleDefaultUnitParameter();

        // Длина пружины при полном сжатии 
        public DoubleDefaultUnitParameter ExtendedSpringLength_l { get; set; } = new DoubleDefaultUnitParameter(0, _millimeter);

        // Масса пружины
        public DoubleDefaultUnitParameter SpringMass_m { get; set; } = new DoubleDefaultUnitParameter(0, _kilogram);

        // Объем материала пружины
        public DoubleDefaultUnitParameter SpringVolume_V { get; set; } = new DoubleDefaultUnitParameter(0,_cubicMilimeter);

        // Максимальная запасаемая энергия пружины
        public DoubleDefaultUnitParameter MaxStoredEnergy_U { get; set; } = new DoubleDefaultUnitParameter(0, _miliDjoule);

        // Угол наклона витка пружины
        public DoubleDefaultUnitParameter ThreeWireAngle { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Angle.Radian);

        #endregion

        #region Method
        /// <summary>
        /// The calculation stored here is the one whose type Recalculate tests for. If _calculation
        /// is later replaced by another kind, only the base step runs.
        /// </summary>
        public CompressionSpringGost13765Input()
        {
            _calculation = new SpringGOST13765TableSelection();
        }

        public override void Assign(SpringInputBase other)
        {
            // When other is not this same input type, the method returns before the base copy, so
            // this object is left completely unchanged.
            if (!(other is CompressionSpringGost13765Input otherInput))
            {
                return;
            }

            // The base copy runs first and the GOST selectors are set after it.
            base.Assign(other);

            // Only Grade, Class and Number are copied at this level. LoadType, material class and
            // mark, IsImpactingAllowed, the forces, stroke and result parameters of this class are
            // not assigned in this method.
            this.Grade = otherInput.Grade;
            this.Class = otherInput.Class;
            this.Number = otherInput.Number;
        }

        public override T FindLinkedOperation<T>(TFlex.Model.Document doc)
        {
            // Delegates unchanged to the base lookup.
            return base.FindLinkedOperation<T>(doc);
        }


        public override void Recalculate()
        {
            // The base calculation runs before the table selection, so calc.Update sees the values
            // the base step produced.
            base.Recalculate();
            if (_calculation is SpringGOST13765TableSelection calc)
            {
                calc.Update(this);
            }
        }


        #endregion

        #region Input
        /// <summary>
        /// An iterator, so the sequence is rebuilt on each enumeration and yields the same objects
        /// each time. The order is loads and stroke first, then base lengths, diameters, turns and
        /// coil-end values, then the calculated results.
        /// </summary>
        public override IEnumerable<IInputParameter> GetInputParameters()
        {
            // Working force and maximum force lead, followed by the preload force and stroke.
            yield return WorkingDeformationForce_F2;
            yield return MaxDeformationForce_F3;

            yield return PretensionDeformationForce_F1;
            yield return WorkingStroke_h;

            // Length parameters come from the base input.
            yield return LooseLength;
            yield return MaxLoadLength;
            yield return MinLoadLength;
            yield return WorkingLoadLength;
            yield return CustomMaintanceLength;

            // RodDiameter_d, OuterDiameter_D1, MeanDiameter_D and InnerDiameter_D2 return these
            // same objects, so each diameter appears once, under its base name.
            yield return OuterDiameter;
            yield return MeanDiameter;
            yield return InnerDiameter;
            yield return WireDiameter;

            // Free length, number of turns and pitch from the base geometry.
            yield return LooseSpringLength;
            yield return TurnsNumber;
            yield return Pitch;

            // Coil-end counts and end diameters from the base. PolishedStart, PolishedEnd,
            // ClosedTurnStart and ClosedTurnEnd in this class are separate parameter objects.
            yield return StartClosedCoils;
            yield return EndClosedCoils;
            yield return StartGroundCoils;
            yield return EndGroundCoils;
            yield return StartTransitionCoils;
            yield return EndTransitionCoils;
            yield return StartDiameter;
            yield return EndDiameter;

            // From here on, apart from StartAngle, the sequence lists the calculated results.
            yield return StartAngle;
            yield return MaxDeformationForce_F3;
            yield return SingleTurnRigidity_c1;

            yield return MaxDeflectionOfSingleTurn_s3tick;
            yield return RopeDiameter_d1;
            yield return PreStressLoad_F0;
            yield return MaxDeflectionOfSingleTurn_s3twotick;

            yield return Stress_tau3;
            yield return CriticalVelocity_vk;
            yield return SpringRigidity_c;

            // Counts and the dimensionless index and curvature values were built with the
            // parameterless constructor, unlike the length, stress and mass results, which carry
            // units.
            yield return WorkingTurns_n;
            yield return TotalTurns_n1;
            yield return SpringIndex_i;
            yield return PreDeformation_s1;
            yield return WorkingDeformation_s2;
            yield return MaxDeformation_s3;
            yield return RopeSqueezeFactor_Delta;
            yield return SpringLengthWithoutLoad_l0;
            yield return MaximalDeformationLength_l3;
            yield return SpringLengthWithoutLoad_l0tick;
            yield return SpringLengthByPreDeformation_l1;
            yield return SpringLengthByWorkingDeformation_l2;
            yield return SpringLoosePitch_t;
            yield return WorkingDeformationStress_tau2;
            yield return SpringIndex;
            yield return CurvenessFactor_k;
            yield return ExtendedSpringLength_l;
            yield return SpringMass_m;
            yield return SpringVolume_V;
            yield return MaxStoredEnergy_U;
            // The coil angle is created in radians.
            yield return ThreeWireAngle;
        }
        #endregion
    }
}
