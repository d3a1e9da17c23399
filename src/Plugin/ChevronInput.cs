/*
 * Holds the serializable input settings for chevron grooves and for gear accuracy analysis under
 * the GOST, DIN and ISO groups, plus a rack variant of the GOST results. Computed data enters
 * through the internal methods. AssignIntermediateParameters fills groove diameters and links
 * groove depths. The AssignDefaults chain loads standard-specific result values into the
 * ResultParameters objects. The public Assign methods copy settings from another instance of the
 * same type. Some members are copied by value, some are replaced with the other object's instance,
 * and some are left untouched. Public get/set properties with initializers give every new or
 * deserialized object usable defaults.
 */
using System.Xml.Serialization;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Groups the HasChevron switch with one ChevronGearInput per wheel and the flag that ties the
    /// gear's groove depth to the pinion's. The per-wheel inputs are filled from computed gear data
    /// through AssignIntermediateParameters.
    /// </summary>
    [System.Serializable]
    public class ChevronInput
    {
        public bool HasChevron { get; set; } = false;

        /// <summary>
        /// Pinion and Gear each start with their own ChevronGearInput instance, so the two wheels
        /// never begin by sharing parameter objects. Assign does not replace these instances.
        /// </summary>
        public ChevronGearInput Pinion { get; set; } = new ChevronGearInput();
        public ChevronGearInput Gear { get; set; } = new ChevronGearInput();
        /// <summary>
        /// This is true by default. It only takes effect for the pinion-and-gear build; other builds
        /// reset it.
        /// </summary>
        public bool SameGrooveDepthAsPinion { get; set; } = true;

        /// <summary>
        /// Copies only the two boolean flags from other. Pinion and Gear keep this instance's
        /// objects and their current groove depths and diameters. other is dereferenced without a
        /// check, so it must not be null.
        /// </summary>
        public void Assign(ChevronInput other)
        {
            SameGrooveDepthAsPinion = other.SameGrooveDepthAsPinion;
            HasChevron = other.HasChevron;
        }

        /// <summary>
        /// Runs in two independent stages. First, each wheel's groove diameter is defaulted from
        /// the computed channel diameters. Second, the depth link is applied according to the build
        /// type. Each wheel is checked on its own. For example, if Pinion.GrooveDiameter.UseValue
        /// is true and Gear's is false, only the gear takes ChevronParameters.ChannelDiameter.Gear,
        /// and the pinion keeps its stored diameter. gearData and its ChevronParameters are read
        /// without null checks.
        /// </summary>
        internal void AssignIntermediateParameters(GearData gearData, BuildType3D buildType3D)
        {
            // When UseValue is set, the stored diameter is left as it is. Otherwise the computed
            // value is written on every call, so a defaulted diameter follows each recalculation
            // of gearData.
            if (!Pinion.GrooveDiameter.UseValue)
            {
                Pinion.GrooveDiameter.Set(gearData.ChevronParameters.ChannelDiameter.Pinion);
            }
            if (!Gear.GrooveDiameter.UseValue)
            {
                Gear.GrooveDiameter.Set(gearData.ChevronParameters.ChannelDiameter.Gear);
            }

            // Groove depth is tied to the pinion only for the pinion-and-gear build. Any other build
            // type clears SameGrooveDepthAsPinion, so the gear keeps its own depth. The flag then
            // stays false on later calls, even if the build type is PinionAndGear again.
            if (buildType3D == BuildType3D.PinionAndGear)
            {
                // Even for PinionAndGear, a cleared flag skips the copy and leaves the gear's own
                // depth in place.
                if (SameGrooveDepthAsPinion)
                {
                    // The pinion's depth parameter is read at the moment of this call and handed
                    // to the gear's Set. A later change to the pinion depth reaches the gear only
                    // through another call.
                    var pinionGrooveDepth = Pinion.GrooveDepth;
                    Gear.GrooveDepth.Set(pinionGrooveDepth);
                }
            }
            else
            {
                SameGrooveDepthAsPinion = false;
            }
        }
    }

    /// <summary>
    /// Per-wheel groove inputs; both start at 0 mm. GrooveDiameter is a default-capable parameter
    /// whose UseValue decides whether AssignIntermediateParameters overwrites it with the computed
    /// channel diameter. GrooveDepth is a plain unit parameter that is written only by the
    /// pinion-to-gear depth copy.
    /// </summary>
    [System.Serializable]
    public class ChevronGearInput
    {
        public DoubleUnitParameter GrooveDepth { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter GrooveDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
    }

    /// <summary>
    /// Plain container of tolerance limits with no behaviour of its own. Every value is created in
    /// millimetres. Most properties are DoubleDefaultUnitPair objects built from the unit alone;
    /// the two central distance limits are single parameters.
    /// </summary>
    [System.Serializable]
    public class DinIsoToleranceParameters
    {
        /// <summary>
        /// Объявление высот для высчитывания толщины зуба по постоянной хорде
        /// </summary>
        // Sbnd1, Sbnd2
        public DoubleDefaultUnitPair ToothThicknessSbnMax
        {
            get;
            set;
        } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitPair ToothThicknessSbnMin
        {
            get;
            set;
        } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        /// <summary>
        /// Unlike the pair-valued neighbours, the central distance limits are single parameters
        /// that start at 0 mm.
        /// </summary>
        public DoubleDefaultUnitParameter CentralDistanceMax
        {
            get;
            set;
        } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter CentralDistanceMin
        {
            get;
            set;
        } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Like the other pairs in this class, it is constructed from the unit only, with no
        /// numeric starting value passed.
        /// </summary>
        public DoubleDefaultUnitPair MeasuredDiameterDy
        {
            get;
            set;
        } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitPair DiameterDaMax
        {
            get;
            set;
        } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitPair DiameterDaMin
        {
            get;
            set;
        } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);
    }

    /// <summary>
    /// Top-level accuracy settings. Standard has no initializer, so a new object starts at the
    /// enum's default value. Every integer grade starts at 6 and every gear-level override flag
    /// starts false. The nested groups hold the settings and computed results for each standard.
    /// </summary>
    [System.Serializable]
    public class AccuracyAnalysisParameters
    {
        public PrecisionAnalysisStandard Standard { get; set; }
        public int GostAccuracyGrade { get; set; } = 6;
        public int DinAccuracyGrade { get; set; } = 6;
        public int DinAccuracyGradeGear { get; set; } = 6;
        public bool DinAccuracyGradeGearUser { get; set; } = false;
        public int IsoAccuracyGrade { get; set; } = 6;
        public int IsoAccuracyGradeGear { get; set; } = 6;
        public bool IsoAccuracyGradeGearUser { get; set; } = false;

        

        /// <summary>
        /// Grade for the rack GOST group, kept apart from GostAccuracyGrade so the two can differ.
        /// </summary>
        public int RackGostAccuracyGrade { get; set; } = 6;
        public GostAccuracyAnalysisParameters Gost { get; set; } = new GostAccuracyAnalysisParameters();
        public DinAccuracyAnalysisParameters Din { get; set; } = new DinAccuracyAnalysisParameters();
        public IsoAccuracyAnalysisParameters Iso { get; set; } = new IsoAccuracyAnalysisParameters();
        public RackGostAccuracyAnalysisParameters RackGost { get; set; } = new RackGostAccuracyAnalysisParameters();

        /// <summary>
        /// Forwards each section of the computed results to the matching nested group. A null
        /// section is skipped, and that group keeps the values it already had. For example, if only
        /// Gost and Din were computed, only Gost and Din are reloaded. accuracyAnalysisResults
        /// itself is read without a check and must not be null.
        /// </summary>
        internal void AssignDefaults(AccuracyAnalysisResults accuracyAnalysisResults)
        {
            if (accuracyAnalysisResults.Gost != null)
            {
                Gost.AssignDefaults(accuracyAnalysisResults.Gost);
            }
            if (accuracyAnalysisResults.RackGost != null)
            {
                RackGost.AssignDefaults(accuracyAnalysisResults.RackGost);
            }
            if (accuracyAnalysisResults.Iso != null)
            {
                Iso.AssignDefaults(accuracyAnalysisResults.Iso);
            }
            if (accuracyAnalysisResults.Din != null)
            {
                Din.AssignDefaults(accuracyAnalysisResults.Din);
            }
        }

        /// <summary>
        /// Scalar grades, flags and Standard are copied by value. The nested groups are handled in
        /// different ways, so after the call this object can share some of its sub-objects with
        /// other. other must not be null.
        /// </summary>
        public void Assign(AccuracyAnalysisParameters other)
        {
            Standard = other.Standard;
            GostAccuracyGrade = other.GostAccuracyGrade;
            DinAccuracyGrade = other.DinAccuracyGrade;
            DinAccuracyGradeGear = other.DinAccuracyGradeGear;
            DinAccuracyGradeGearUser = other.DinAccuracyGradeGearUser;
            IsoAccuracyGrade = other.IsoAccuracyGrade;
            IsoAccuracyGradeGear = other.IsoAccuracyGradeGear;
            IsoAccuracyGradeGearUser = other.IsoAccuracyGradeGearUser;
            RackGostAccuracyGrade = other.RackGostAccuracyGrade;
            // GostAccuracyAnalysisParameters is a class, so this makes both objects hold the same
            // instance, and edits made through either one are seen by the other. RackGost and Iso
            // are likewise replaced with other's instances rather than loaded field by field.
            Gost = other.Gost;
            RackGost = other.RackGost;
            // Din keeps this object's own instance and has the listed DIN fields written into it
            // through DinAccuracyAnalysisParameters.Assign.
            Din.Assign(other.Din);
            Iso = other.Iso;
        }
    }
    /// <summary>
    /// GOST settings. It holds per-criterion accuracy grades with gear counterparts and their user
    /// flags, the pairing types and classes for GOST 1643 and GOST 9178 side by side, and a Custom
    /// flag beside each enum choice. All grades start at 6 and all flags start false.
    /// </summary>
    [System.Serializable]
    public class GostAccuracyAnalysisParameters
    {
        public int KinematicsAccuracyGrade { get; set; } = 6;
        public bool DifferentAccuracyGrade { get; set; } = false;
        public int KinematicsAccuracyGradeGear { get; set; } = 6;
        public bool KinematicsAccuracyGradeGearUser { get; set; } = false;
        public int SmoothOperationAccuracyGrade { get; set; } = 6;
        public int SmoothOperationAccuracyGradeGear { get; set; } = 6;
        public bool SmoothOperationAccuracyGradeGearUser { get; set; } = false;
        public int ContactAccuracyGrade { get; set; } = 6;
        public bool NormFilterRange { get; set; } = false;

        /// <summary>
        /// The 1643 and 9178 choices are stored separately, each with its own default letter or
        /// class. Switching between the two standards does not overwrite either set.
        /// </summary>
        public PairingsTypeGost1643 PairingsType { get; set; } = PairingsTypeGost1643.C;
        public PairingsTypeGost9178 PairingsType9178 { get; set; } = PairingsTypeGost9178.F;
        public CenterDistanceAccuracyClassGost1643 CenterDistanceAccuracyClass { get; set; } = CenterDistanceAccuracyClassGost1643.IV;
        public bool CustomCenterDistanceAccuracyClass { get; set; } = false;
        public CenterDistanceAccuracyClassGost9178 CenterDistanceAccuracyClass9178 { get; set; } = CenterDistanceAccuracyClassGost9178.IV;
        public bool CustomCenterDistanceAccuracyClass9178 { get; set; } = false;
        public BacklashAccuracyTypeGost1643 BacklashAccuracyTypeGost1643 { get; set; } = Plugin.BacklashAccuracyTypeGost1643.a;
        public bool CustomBacklashAccuracyTypeGost1643 { get; set; } = false;
        public BacklashAccuracyTypeGost9178 BacklashAccuracyTypeGost9178 { get; set; } = Plugin.BacklashAccuracyTypeGost9178.f;
        public bool CustomBacklashAccuracyTypeGost9178 { get; set; } = false;


        /// <summary>
        /// This is the only part AssignDefaults refreshes. The grades, pairing types and Custom
        /// flags above are not touched by it.
        /// </summary>
        public GostAccuracyAnalysisResultParameters ResultParameters { get; set; } = new GostAccuracyAnalysisResultParameters();

        /// <summary>
        /// Passes the GOST computed data straight to ResultParameters. The caller skips this call
        /// when that data is null, so gost is expected to be non-null here.
        /// </summary>
        internal void AssignDefaults(GostStandardizedAccuracyAnalysisData gost)
        {
            ResultParameters.AssignResults(gost);
        }
    }
    /// <summary>
    /// Table of GOST 1643 result values. Most entries are DoubleDefaultPair. The single-valued ones
    /// (Fpxn, fx, fy, j_nmin, fa) are DoubleDefaultParameter objects that start at 1.
    /// </summary>
    [System.Serializable]
    public class GostAccuracyAnalysisResultParameters
    {
        #region ISO 1328-1 / FOCT 1643
        //ParameterFdashi Шаг циклической погрешности
        public DoubleDefaultPair ParameterFdashi { get; set; } = new DoubleDefaultPair();
        //ParameterFr Радиальное биение зубчатого венца
        public DoubleDefaultPair ParameterFr { get; set; } = new DoubleDefaultPair();
        //ParameterFc Накопленная погрешность шага по окружности
        public DoubleDefaultPair ParameterFc { get; set; } = new DoubleDefaultPair();
        //ParameterFdoubleDashi Колебание измерительного межосевого расстояния за оборот колеса
        public DoubleDefaultPair ParameterFdoubleDashi { get; set; } = new DoubleDefaultPair();
        //ParameterFupsilonW Колебание длины общей нормали
        public DoubleDefaultPair ParameterFupsilonW { get; set; } = new DoubleDefaultPair();
        //ParameterFpk Отклонение шага зацепления
        public DoubleDefaultPair ParameterFpk { get; set; } = new DoubleDefaultPair();
        //ParameterFp Суммарная погрешность шага на длине участка k-шагов зацепления
        public DoubleDefaultPair ParameterFp { get; set; } = new DoubleDefaultPair();

        //Parameter_fdashi Циклическая погрешность зацепления
        public DoubleDefaultPair Parameter_fdashi { get; set; } = new DoubleDefaultPair();
        //Parameter_fpt Погрешность шага зацепления
        public DoubleDefaultPair Parameter_fpt { get; set; } = new DoubleDefaultPair();
        //Parameter_ff Погрешность профиля зуба
        public DoubleDefaultPair Parameter_ff { get; set; } = new DoubleDefaultPair();
        //Parameter_fDoubledashi Колебание измерительного межосевого расстояния за один оборот колеса в зацеплении с эталонным колесом
        public DoubleDefaultPair Parameter_fDoubledashi { get; set; } = new DoubleDefaultPair();
        //ParameterFpxn Параметр Fpxn
        public DoubleDefaultParameter ParameterFpxn { get; set; } = new DoubleDefaultParameter(1);
        //Parameter_fzz0 Погрешность зацепления в тангенциальном направлении
        public DoubleDefaultPair Parameter_fzz0 { get; set; } = new DoubleDefaultPair();
        //Parameter_fzz В тангенциальном направлении
        public DoubleDefaultPair Parameter_fzz { get; set; } = new DoubleDefaultPair();
        //Parameter_fzk В nормальном направлении
        public DoubleDefaultPair Parameter_fzk { get; set; } = new DoubleDefaultPair();
        //Parameter_fx Параметр fx
        public DoubleDefaultParameter Parameter_fx { get; set; } = new DoubleDefaultParameter(1);
        //Parameter_fy Параметр fy
        public DoubleDefaultParameter Parameter_fy { get; set; } = new DoubleDefaultParameter(1);
        #endregion

        #region Расчет боковых зазоров для гост 1643
        //EHsi Минимальный гарантированный боковой зазор
        public DoubleDefaultPair ParameterEHsi { get; set; } = new DoubleDefaultPair();
        //TH Допуск на боковой зазор
        public DoubleDefaultPair ParameterTH { get; set; } = new DoubleDefaultPair();
        //EWsi Минимальное среднее отклонение длины общей нормали
        public DoubleDefaultPair ParameterEWsi { get; set; } = new DoubleDefaultPair();
        //EWmsi Минимальное предельное среднее отклонение длины общей нормали
        public DoubleDefaultPair ParameterEWmsi { get; set; } = new DoubleDefaultPair();
        //TWm Допуск на смещение исходного контура
        public DoubleDefaultPair ParameterTWm { get; set; } = new DoubleDefaultPair();
        //TW Допуск на среднее отклонение длины общей нормали
        public DoubleDefaultPair ParameterTW { get; set; } = new DoubleDefaultPair();
        //Ecs Минимальное смещение исходного контура
        public DoubleDefaultPair ParameterEcs { get; set; } = new DoubleDefaultPair();
        //Tc Допуск на смещение исходного контура
        public DoubleDefaultPair ParameterTc { get; set; } = new DoubleDefaultPair();
        //EalfaDoubledash_s Наибольшее смещение исходного контура колеса
        public DoubleDefaultPair ParameterEalfaDoubledash_s { get; set; } = new DoubleDefaultPair();
        //EalfaDoubledash_i Наименьшее смещение исходного контура колеса
        public DoubleDefaultPair ParameterEalfaDoubledash_i { get; set; } = new DoubleDefaultPair();
        //EMs Смещение опорного контура зубчатого колеса
        public DoubleDefaultPair ParameterEMs { get; set; } = new DoubleDefaultPair();
        //TM Допуск на смещение
        public DoubleDefaultPair ParameterTM { get; set; } = new DoubleDefaultPair();
        #endregion

        #region Диаметры для ГОСТ 1643
        //Eda Отклонение диаметра вершин
        public DoubleDefaultPair ParameterEda { get; set; } = new DoubleDefaultPair();
        //Tda Допуск на диаметр вершин
        public DoubleDefaultPair ParameterTda { get; set; } = new DoubleDefaultPair();
        #endregion
        //j_nmin Минимальный боковой зазор
        public DoubleDefaultParameter Parameter_j_nmin { get; set; } = new DoubleDefaultParameter(1);

        //fa Основное отклонение боковых зазоров
        public DoubleDefaultParameter Parameter_fa { get; set; } = new DoubleDefaultParameter(1);

        /// <summary>
        /// Reads four norm groups from gost (kinematics, contacts, smooth operation, diameters) and
        /// loads each value into the property of the same name. The side-clearance region,
        /// Parameter_j_nmin and Parameter_fa are not loaded here and keep their current values.
        /// Each norm group is dereferenced without a null check.
        /// </summary>
        internal void AssignResults(GostStandardizedAccuracyAnalysisData gost)
        {
            // Kinematic norm values are loaded pair to pair into the DoubleDefaultPair properties.
            var kinematicsNorm = gost.Gost1643KinematicsNorm;
            ParameterFdashi.Load(kinematicsNorm.ParameterFdashi);
            ParameterFr.Load(kinematicsNorm.ParameterFr);
            ParameterFc.Load(kinematicsNorm.ParameterFc);
            ParameterFdoubleDashi.Load(kinematicsNorm.ParameterFdoubleDashi);
            ParameterFupsilonW.Load(kinematicsNorm.ParameterFupsilonW);
            ParameterFpk.Load(kinematicsNorm.ParameterFpk);
            ParameterFp.Load(kinematicsNorm.ParameterFp);

            var contactsNorm = gost.Gost1643ContactsNorm;
            // The three contact values go into single DoubleDefaultParameter properties through an
            // explicit cast to double, unlike the pair loads around them.
            ParameterFpxn.Load((double)contactsNorm.ParameterFpxn);
            Parameter_fx.Load((double)contactsNorm.Parameter_fx);
            Parameter_fy.Load((double)contactsNorm.Parameter_fy);

            // Smooth-operation values, including the fzz0, fzz and fzk entries, are loaded as
            // pairs.
            var smoothOperationsNorm = gost.Gost1643SmoothOperationsNorm;
            Parameter_fdashi.Load(smoothOperationsNorm.Parameter_fdashi);
            Parameter_fpt.Load(smoothOperationsNorm.Parameter_fpt);
            Parameter_ff.Load(smoothOperationsNorm.Parameter_ff);
            Parameter_fDoubledashi.Load(smoothOperationsNorm.Parameter_fDoubledashi);
            Parameter_fzz0.Load(smoothOperationsNorm.Parameter_fzz0);
            Parameter_fzz.Load(smoothOperationsNorm.Parameter_fzz);
            Parameter_fzk.Load(smoothOperationsNorm.Parameter_fzk);

            // Only the tip-diameter deviation and tolerance come from the diameters group.
            var diametersNorm = gost.Gost1643DiametersNorm;
            ParameterEda.Load(diametersNorm.ParameterEda);
            ParameterTda.Load(diametersNorm.ParameterTda);
        }
    }
    /// <summary>
    /// Rack variant of the GOST results. Pinion and rack values are stored as separate fields
    /// rather than as pairs. Every field is a DoubleDefaultUnitParameter that starts at 0
    /// micrometres, so loaded values are taken as micrometres.
    /// </summary>
    [System.Serializable]
    public class GostAccuracyAnalysisResultParametersRack
    {
        #region ISO 1328-1 / FOCT 1643

        #region Результаты кинематической точности для Шестерни
        //ParameterFdashi Шаг циклической погрешности
        public DoubleDefaultUnitParameter ParameterFdashi_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //ParameterFr Радиальное биение зубчатого венца
        public DoubleDefaultUnitParameter ParameterFr_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //ParameterFc Накопленная погрешность шага по окружности
        public DoubleDefaultUnitParameter ParameterFc_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //ParameterFdoubleDashi Колебание измерительного межосевого расстояния за оборот колеса
        public DoubleDefaultUnitParameter ParameterFdoubleDashi_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //ParameterFupsilonW Колебание длины общей нормали
        public DoubleDefaultUnitParameter ParameterFupsilonW_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //ParameterFpk Отклонение шага зацепления
        public DoubleDefaultUnitParameter ParameterFpk_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //ParameterFp Суммарная погрешность шага на длине участка k-шагов зацепления
        public DoubleDefaultUnitParameter ParameterFp_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        #endregion

        #region Результаты кинематической точности для Рейки
        //Fdashi --> ParameterFdashi Шаг циклической погрешности
        public DoubleDefaultUnitParameter Fdashi_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Fp --> ParameterFp Суммарная погрешность шага на длине участка k-шагов зацепления
        public DoubleDefaultUnitParameter Fp_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Fpg --> ParameterFpg Суммарная погрешность шага
        public DoubleDefaultUnitParameter Fpg_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //FdoubleDashi --> ParameterFdoubleDashi Колебание измерительного межосевого расстояния за оборот колеса
        public DoubleDefaultUnitParameter FdoubleDashi_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Fr --> ParameterFr Радиальное биение зубчатого венца
        public DoubleDefaultUnitParameter Fr_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Fdashi0 --> ParameterFdashi0 Шаг циклической погрешности
        public DoubleDefaultUnitParameter Fdashi0_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        #endregion

        #region Результаты плавности работы для Шестерни
        //Parameter_fdashi Циклическая погрешность зацепления
        public DoubleDefaultUnitParameter Parameter_fdashi_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_fpb Погрешностоь обката зубчатого собеса за один оборот
        public DoubleDefaultUnitParameter Parameter_fpb_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_fpt Погрешность шага зацепления
        public DoubleDefaultUnitParameter Parameter_fpt_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_ff Погрешность профиля зуба
        public DoubleDefaultUnitParameter Parameter_ff_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_fDoubledashi Колебание измерительного межосевого расстояния за один оборот колеса в зацеплении с эталонным колесом
        public DoubleDefaultUnitParameter Parameter_fDoubledashi_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_fzz0 Погрешность зацепления в тангенциальном направлении
        public DoubleDefaultUnitParameter Parameter_fzz0_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_fzz Колебание длины общей нормали за один полный оборот колеса
        public DoubleDefaultUnitParameter Parameter_fzz_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_fzk В nормальном направлении
        public DoubleDefaultUnitParameter Parameter_fzk_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        #endregion
        #region Результаты плавности работы для Рейки
        //Param_fdashi Циклическая погрешность зацепления
        public DoubleDefaultUnitParameter Param_fdashi_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Param_fpt Погрешность шага зацепления
        public DoubleDefaultUnitParameter Param_fpt_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Param_ff Погрешность профиля зуба
        public DoubleDefaultUnitParameter Param_ff_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Param_fDoubledashi Колебание измерительного межосевого расстояния за один оборот колеса в зацеплении с эталонным колесом
        public DoubleDefaultUnitParameter Param_fDoubledashi_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Parameter_fpb Погрешность обката
        public DoubleDefaultUnitParameter Parameter_fpb_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        #endregion
        #region Результаты рассчетов норм контакта
        //Fbeta Повадки зубьев
        public DoubleDefaultUnitParameter Fbeta { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Param_fx 
        public DoubleDefaultUnitParameter Param_fx { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Param_fy
        public DoubleDefaultUnitParameter Param_fy { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Fk
        public DoubleDefaultUnitParameter Fk { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Param_j_nmin
        public DoubleDefaultUnitParameter Param_j_nmin { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Param_fa
        public DoubleDefaultUnitParameter Param_fa { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        #endregion
        #region Норма бокового зазора для Шестерни
        //EHsi_Pinion Минимальный гарантированный боковой зазор
        public DoubleDefaultUnitParameter ParameterEHsi_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //TH_Pinion Допуск на боковой зазор
        public DoubleDefaultUnitParameter ParameterTH_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //EWsi_Pinion Минимальное среднее отклонение длины общей нормали
        public DoubleDefaultUnitParameter ParameterEWsi_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //EWmsi_Pinion Минимальное предельное среднее отклонение длины общей нормали
        public DoubleDefaultUnitParameter ParameterEWmsi_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //TWm_Pinion Допуск на смещение исходного контура
        public DoubleDefaultUnitParameter ParameterTWm_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //TW_Pinion Допуск на среднее отклонение длины общей нормали
        public DoubleDefaultUnitParameter ParameterTW_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Ecs Минимальное смещение исходного контура
        public DoubleDefaultUnitParameter ParameterEcs_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Tc Допуск на смещение исходного контура
        public DoubleDefaultUnitParameter ParameterTc_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //EalfaDoubledash_s Наибольшее смещение исходного контура колеса
        public DoubleDefaultUnitParameter ParameterEalfaDoubledash_s_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //EalfaDoubledash_i Наименьшее смещение исходного контура колеса
        public DoubleDefaultUnitParameter ParameterEalfaDoubledash_i_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //EMs Смещение опорного контура зубчатого колеса
        public DoubleDefaultUnitParameter ParameterEMs_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //TM_Pinion Допуск на смещение
        public DoubleDefaultUnitParameter ParameterTM_Pinion { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        #endregion
        #region Норма бокового зазора для Рейки
        //EHsi Минимальный гарантированный боковой зазор
        public DoubleDefaultUnitParameter ParameterEHs_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //TH Допуск на боковой зазор
        public DoubleDefaultUnitParameter ParameterTH_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Ess Нижнее отклонение толщины зуба рейки
        public DoubleDefaultUnitParameter ParameterEss_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        //Ts Допуск на толщину зуба рейки
        public DoubleDefaultUnitParameter ParameterTs_Rack { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        #endregion
        #endregion

        /// <summary>
        /// Loads five groups from the rack data: pinion and rack kinematics, pinion and rack smooth
        /// operation, and rack contacts. Every value is cast to double before Load. Fields that are
        /// not listed here keep their current values: ParameterFp_Pinion, Param_j_nmin, Param_fa
        /// and both side-clearance regions.
        /// </summary>
        internal void AssignResults(GostStandardizedAccuracyAnalysisDataRack gost)
        {
            // Both kinematics groups are fetched first, and the pinion fields are loaded before
            // the rack fields. Neither group is checked for null.
            var kinematicsPinion = gost.Gost10242KinematicsNormPinion;
            var kinematicsRack = gost.Gost10242KinematicsNormRack;
            ParameterFdashi_Pinion.Load((double)kinematicsPinion.ParameterFdashi);
            ParameterFr_Pinion.Load((double)kinematicsPinion.ParameterFr);
            ParameterFc_Pinion.Load((double)kinematicsPinion.ParameterFc);
            ParameterFdoubleDashi_Pinion.Load((double)kinematicsPinion.ParameterFdoubleDashi);
            ParameterFupsilonW_Pinion.Load((double)kinematicsPinion.ParameterFupsilonW);
            ParameterFpk_Pinion.Load((double)kinematicsPinion.ParameterFpk);
            Fdashi_Rack.Load((double)kinematicsRack.Fdashi);
            Fp_Rack.Load((double)kinematicsRack.Fp);
            Fpg_Rack.Load((double)kinematicsRack.Fpg);
            FdoubleDashi_Rack.Load((double)kinematicsRack.FdoubleDashi);
            Fr_Rack.Load((double)kinematicsRack.Fr);
            Fdashi0_Rack.Load((double)kinematicsRack.Fdashi0);

            // The pinion smooth-operation group carries Parameter_fpb along with the fields shared
            // with the non-rack table. The rack group uses the Param_ prefix for most of its
            // fields.
            var smoothOperationPinion = gost.Gost10242SmoothOperationsNormPinion;
            var smoothOperationRack = gost.Gost10242SmoothOperationsNormRack;
            Parameter_fdashi_Pinion.Load((double)smoothOperationPinion.Parameter_fdashi);
            Parameter_fpb_Pinion.Load((double)smoothOperationPinion.Parameter_fpb);
            Parameter_fpt_Pinion.Load((double)smoothOperationPinion.Parameter_fpt);
            Parameter_ff_Pinion.Load((double)smoothOperationPinion.Parameter_ff);
            Parameter_fDoubledashi_Pinion.Load((double)smoothOperationPinion.Parameter_fDoubledashi);
            Parameter_fzz0_Pinion.Load((double)smoothOperationPinion.Parameter_fzz0);
            Parameter_fzz_Pinion.Load((double)smoothOperationPinion.Parameter_fzz);
            Parameter_fzk_Pinion.Load((double)smoothOperationPinion.Parameter_fzk);
            Param_fdashi_Rack.Load((double)smoothOperationRack.Param_fdashi);
            Param_fpt_Rack.Load((double)smoothOperationRack.Param_fpt);
            Param_ff_Rack.Load((double)smoothOperationRack.Param_ff);
            Param_fDoubledashi_Rack.Load((double)smoothOperationRack.Param_fDoubledashi);
            Parameter_fpb_Rack.Load((double)smoothOperationRack.Parameter_fpb);

            // Only a rack contacts group is read. There is no pinion contacts counterpart in this
            // method.
            var contactsRack = gost.Gost10242ContactsNormRack;
            Fbeta.Load((double)contactsRack.Fbeta);
            Param_fx.Load((double)contactsRack.Param_fx);
            Param_fy.Load((double)contactsRack.Param_fy);
            Fk.Load((double)contactsRack.Fk);
        }
    }
    /// <summary>
    /// DIN settings. Grades start at 6, Din3967Toleranzereiche at 21, Js at 6, both temperatures at
    /// 20 °C, and both expansion coefficients at 0 per degree. ResultParameters holds the computed
    /// DIN values loaded through AssignDefaults.
    /// </summary>
    [System.Serializable]
    public class DinAccuracyAnalysisParameters
    {
        public DinAccuracyAnalysisResultParameters ResultParameters { get; set; } = new DinAccuracyAnalysisResultParameters();
        public int AccuracyGrade { get; set; } = 6;
        public int AccuracyGradeGear { get; set; } = 6;
        public bool AccuracyGradeGearUser { get; set; } = false;
        /// <summary>
        /// Din3967Abmassreiche and Din3964BearingsBase have no initializer, so a new object starts
        /// at each enum's default value.
        /// </summary>
        public Din3967Abmassreiche Din3967Abmassreiche { get; set; }
        public int Din3967Toleranzereiche { get; set; } = 21;
        public int Js { get; set; } = 6;
        public Din3964BearingsBase Din3964BearingsBase { get; set; }
        /// <summary>
        /// A unit pair in millimetres, constructed from the unit only.
        /// </summary>
        public DoubleDefaultUnitPair ParameterLg { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);
        /// <summary>
        /// Both temperatures start at 20 degrees Celsius.
        /// </summary>
        public DoubleDefaultUnitParameter TemperatureG { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Temperature.CelsiusDegree);
        public DoubleDefaultUnitParameter TemperatureR { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Temperature.CelsiusDegree);
        /// <summary>
        /// Both expansion coefficients start at 0 in units of one per degree.
        /// </summary>
        public DoubleDefaultUnitParameter AlfaG { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.ThermalExpansionCoefficient._1PerDegree);
        public DoubleDefaultUnitParameter AlfaR { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.ThermalExpansionCoefficient._1PerDegree);
        public DoubleDefaultParameter RelWasseraufnahme { get; set; } = new DoubleDefaultParameter();
        /// <summary>
        /// XmlSerializer writes and reads this property under the element name DeltaJB2 rather than
        /// the property name. The property can be renamed without affecting stored XML, but
        /// changing ElementName would stop values in existing documents from loading into it.
        /// DeltaJE works the same way with DeltaJE2.
        /// </summary>
        [XmlElement(ElementName = "DeltaJB2")]
        public DoubleDefaultUnitParameter DeltaJB { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        [XmlElement(ElementName = "DeltaJE2")]
        public DoubleDefaultUnitParameter DeltaJE { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        public bool Include3967Annex { get; set; } = false;

        /// <summary>
        /// Passes the DIN computed data to ResultParameters. The caller skips this call when that
        /// data is null.
        /// </summary>
        internal void AssignDefaults(DinStandardizedAccuracyAnalysisData din)
        {
            ResultParameters.AssignDefaults(din);
        }

        /// <summary>
        /// Copies the grades, enum choices, Js and the flags by value. ResultParameters and
        /// RelWasseraufnahme are set to other's instances rather than loaded value by value.
        /// ParameterLg, TemperatureG, TemperatureR, AlfaG, AlfaR, DeltaJB and DeltaJE are not
        /// assigned and keep this object's values. other must not be null.
        /// </summary>
        public void Assign(DinAccuracyAnalysisParameters other)
        {
            ResultParameters = other.ResultParameters;
            AccuracyGrade = other.AccuracyGrade;
            AccuracyGradeGear = other.AccuracyGradeGear;
            AccuracyGradeGearUser = other.AccuracyGradeGearUser;
            Din3967Abmassreiche = other.Din3967Abmassreiche;
            Din3967Toleranzereiche = other.Din3967Toleranzereiche;
            Js = other.Js;
            Din3964BearingsBase = other.Din3964BearingsBase;
            RelWasseraufnahme = other.RelWasseraufnahme;
            Include3967Annex = other.Include3967Annex;
        }
    }
}
