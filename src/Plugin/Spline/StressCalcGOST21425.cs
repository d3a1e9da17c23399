/*
 * Runs a strength check of a straight spline joint. The spline joint's strength input is first
 * loaded into nested input groups. Calculate then derives the working factors, then the allowed
 * and calculated stresses and torques, then five pass/fail checks. Calculate must keep that order,
 * because each stage reads values the previous stage stored in the shared InputData. A derived
 * parameter is recomputed only while its UseValue flag is off, so a flagged value takes precedence
 * over its formula. Results live in OutputData's checker, whose statuses feed AreResultsValid, the
 * result messages and the icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Windows;

using TFlex.Model.Units;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    public partial class StressCalcGOST21425:SplineStrengthCalculationMethod
    {
        /// <summary>
        /// True only when all five checker statuses are exactly Passed. The statuses start as
        /// NotPassed, so an instance whose checks have not yet run reports false.
        /// </summary>
        public override bool AreResultsValid 
        {
            get
            {
                return Output.StressChecker.AreAllPassed;
            }
        }
        /// <summary>
        /// Holds the checker whose five statuses are rewritten by every Calculate. Assign transfers
        /// only Input, so a copied instance gets results only from its own Calculate.
        /// </summary>
        internal OutputData Output { get; set; } = new OutputData();
        // Входные параметры
        public InputData Input { get; set; } = new InputData();

        /// <summary>
        /// Keeps the default Input and Output objects created by the property initializers, so
        /// every group exists before LoadIntermediate or Calculate is called.
        /// </summary>
        public StressCalcGOST21425() { }

        /// <summary>
        /// Copy-and-run constructor. Assign moves the other instance's input settings into this
        /// instance's own input groups. Calculate then rebuilds factors, stresses and checks from
        /// them, so this instance's Output is filled by its own run and is not taken from the
        /// source.
        /// </summary>
        public StressCalcGOST21425(StressCalcGOST21425 other, CalculationMode mode)
        {
            // 1. Присваиваем значения для расчета
            Assign(other);
            // 2. Расчет
            Calculate(mode);
        }
        /// <summary>
        /// Writes straight into the Value of SplineLength without Set or Load. The next Calculate
        /// uses the new length in every length-dependent formula: Kkr, epsilon, the calculated
        /// sigma and both allowed torques.
        /// </summary>
        public void ChangeLength(double length) => Input.Geometry.SplineLength.Value = length;

        /// <summary>
        /// Passes through the sequence from InputData.GetInputParameters. Iteration is lazy, so the
        /// groups are walked only as the caller enumerates.
        /// </summary>
        public override IEnumerable<InputParameter> GetInputParameters()
        {
            foreach (var item in Input.GetInputParameters())
                yield return item;
        }

        /// <summary>
        /// Order matters here. AddDataRecalc is handed Geometry before any AdditionalGeometry value
        /// (dcp, Sf, C, Ik) is read by the factor and stress formulas. The factors must exist
        /// before the stress step, which reads Kcm, Kd and n. The checker then compares the freshly
        /// assigned stresses and torques with their limits.
        /// </summary>
        public override void Calculate(CalculationMode mode)
        {
            Input.AdditionalGeometry.AddDataRecalc(Input.Geometry);
            // The shear modulus is passed with its unit still attached; only the common-load
            // branch of FactorsCalculation converts it to megapascals.
            var shearModulus = Input.Material.ShearModulus_G;
            FactorsCalculation(Input, shearModulus);
            // Computes the allowed and calculated stresses and torques from the factors stored
            // just above.
            Input.Stress.LoadIntermediate(this);
            // Runs all five comparisons and rebuilds the five result messages from the new
            // statuses.
            Output.StressChecker.Result(Input);
        }
        #region Input
        /// <summary>
        /// Gives this serialized type its own XML namespace, so XmlSerializer can tell it apart
        /// from other types with the same short name.
        /// </summary>
        [XmlType(Namespace = "TFlex.Gears.Plugin.Spline.StressCalcGOST21425.InputData")]
        public class InputData
        {
            #region Conditions
            /// <summary>
            /// Read-only view of torque and average speed over the Loads instance it was
            /// constructed with. Replacing InputData.Loads later does not change which instance it
            /// reads.
            /// </summary>
            public OperationCondition OperCondition;
            public class OperationCondition
            {
                private Loads _loads;
                public DoubleDefaultUnitParameter Torque_T => _loads.Torque_T;
                public DoubleDefaultUnitParameter AverRevolutionSpeed_nav => _loads.AverRevolutionSpeed_nav;


                /// <summary>
                /// Leaves _loads null, so the two forwarding properties can be read only on
                /// instances built with the Loads-taking constructor.
                /// </summary>
                public OperationCondition() { }
                public OperationCondition(Loads loads)
                {
                    _loads = loads;
                }
            }

            #endregion
            #region Геометрия
            /// <summary>
            /// Straight-spline dimensions used by the formulas. OuterDiameter serves as D,
            /// SplineLength as the hub length l, and TeethNumber and the four chamfer values are
            /// stored alongside them.
            /// </summary>
            public class GeometryInput
            {
                public DialogSizeItem CurrentItem { get; set; } = new DialogSizeItem();
                public DoubleDefaultUnitParameter OuterDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter BottomDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
                public DoubleDefaultUnitParameter SplineLength { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
                public DoubleDefaultUnitParameter TeethNumber { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
                public int MaxId { get; set; }
                public DoubleDefaultUnitParameter HubTip { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
                public DoubleDefaultUnitParameter HubRoot { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
                public DoubleDefaultUnitParameter ShaftTip { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
                public DoubleDefaultUnitParameter ShaftRoot { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

                /// <summary>
                /// Transfers CurrentItem and each unit parameter through that member's own Assign,
                /// so this instance keeps its own parameter objects instead of sharing the other's.
                /// </summary>
                internal void Assign(GeometryInput other)
                {
                    CurrentItem.Assign(other.CurrentItem);
                    OuterDiameter.Assign(other.OuterDiameter);
                    BottomDiameter.Assign(other.BottomDiameter);
                    SplineLength.Assign(other.SplineLength);
                    TeethNumber.Assign(other.TeethNumber);
                    HubTip.Assign(other.HubTip);
                    HubRoot.Assign(other.HubRoot);
                    ShaftTip.Assign(other.ShaftTip);
                    ShaftRoot.Assign(other.ShaftRoot);

                }
                /// <summary>
                /// Loads only straight-spline geometry; for any other Geometry type it returns and
                /// the previous values stay. Diameters and tooth count come from the shaft side.
                /// The chamfer values are each chamfer's SecondOffset, whereas GetDimsFromStandard
                /// takes each chamfer's Length.
                /// </summary>
                internal void LoadIntermediate(SplineJointInput spline)
                {
                    var parameters = spline.GeometricProperties;
                    var chamfers = spline.ChamferInput;
                    if (!(parameters.Geometry is StraightGeometricProperties connectionGeometryBuilder))
                        return;
                    OuterDiameter.Load(connectionGeometryBuilder.ShaftToothTipDiameter);
                    BottomDiameter.Load(connectionGeometryBuilder.ShaftToothRootDiameter);
                    SplineLength.Load(parameters.ShaftSplineLength);
                    TeethNumber.Load(connectionGeometryBuilder.TeethNumber);
                    HubTip.Load(chamfers.HubToothTip.SecondOffset);
                    HubRoot.Load(chamfers.HubToothRoot.SecondOffset);
                    ShaftTip.Load(chamfers.ShaftToothTip.SecondOffset);
                    ShaftRoot.Load(chamfers.ShaftToothRoot.SecondOffset);
                }
            }
            public GeometryInput Geometry { get; set; } = new GeometryInput();
            #endregion
            /// <summary>
            /// Main supplies the calculation case, the spline standard and the series that
            /// FactorsCalculation branches on.
            /// </summary>
            public MainSplineStrengthCalculationSettings Main { get; set; } = new MainSplineStrengthCalculationSettings();
            public StrengthAdditionalGeometry AdditionalGeometry { get; set; } = new StrengthAdditionalGeometry();
            #region Материал
            /// <summary>
            /// Material data for the limits. YieldLimit_SigmaT feeds both bearing formulas,
            /// HeatTreatment with the two hardness values feeds the no-wear limit, and
            /// ShearModulus_G feeds the common-load Kkr.
            /// </summary>
            public class MaterialPropertiesInput
            {
                public string MaterialName { get; set; } = Constants.DefaultFragmentMaterial;
                /// <summary>
                /// The hardness defaults of HRC 28 and HB 217 give a no-wear limit of 0.3 * 28 =
                /// 8.4 MPa with the default Tempered treatment.
                /// </summary>
                public DoubleDefaultVarParameter Hardness_HRC { get; set; } = new DoubleDefaultVarParameter(28.0);
                public DoubleDefaultVarParameter Hardness_HB { get; set; } = new DoubleDefaultVarParameter(217.0);
                public HeatTreatment HeatTreatment { get; set; } = HeatTreatment.Tempered;
                public HeatTreat HeatTreatmentFromTable { get; set; }
                // Модуль упругости при сдвиге
                public DoubleDefaultUnitParameter ShearModulus_G { get; set; } = new DoubleDefaultUnitParameter(85000.0, StandardUnits.Pressure.Megapascal);
                // Предел текучести при растяжении
                public DoubleDefaultUnitParameter YieldLimit_SigmaT { get; set; } = new DoubleDefaultUnitParameter(655.0, StandardUnits.Pressure.Megapascal);

                public bool IsTableHeatTreatmentEnabled { get; set; }

                /// <summary>
                /// Yields only the four numeric parameters; the name and heat-treatment selections
                /// are not part of the sequence.
                /// </summary>
                public IEnumerable<InputParameter> GetInputParameters()
                {
                    yield return Hardness_HRC;
                    yield return Hardness_HB;
                    yield return ShearModulus_G;
                    yield return YieldLimit_SigmaT;
                }

                /// <summary>
                /// Transfers only the name and the heat-treatment selections; hardness, shear
                /// modulus and yield limit keep the values already held by this instance.
                /// </summary>
                public void Assign(MaterialPropertiesInput other)
                {
                    MaterialName = other.MaterialName;
                    HeatTreatment = other.HeatTreatment;
                    HeatTreatmentFromTable = other.HeatTreatmentFromTable;
                    IsTableHeatTreatmentEnabled = other.IsTableHeatTreatmentEnabled;
                }
                internal void LoadIntermediate(SplineJointInput spline)
                {
                    if (!(spline.StrengthInput.CalculationMethod is StressCalcGOST21425 gost))
                        return;
                }
            }
            public MaterialPropertiesInput Material { get; set; } = new MaterialPropertiesInput();

            #endregion
            /// <summary>
            /// The Loads group is shared: OperationCondition wraps it, and the factor, stress and
            /// checker code all read torque, maximum torque and cycle numbers from it.
            /// </summary>
            public Loads Loads { get; set; } = new Loads();
            #region Коэфициенты
            /// <summary>
            /// Factors of two kinds: enum selections chosen by the user (oil, joint, load
            /// variability, wear-in, mounting), and numeric parameters that FactorsCalculation
            /// fills unless their UseValue flag is set.
            /// </summary>
            public class FactorsInput
            {
                // 5 параметров, зависящих от случая расчета (12-17) 
                // Коэффициент, учитывающий масляную базу  (17-26, 154, 219) (!Рек.: 19-26, 155, 220)
                public OilFaktor_Kc OilFaktor_Kc { get; set; } = OilFaktor_Kc.AverOil;
                /// <summary>
                /// Numeric Kc; FactorsCalculation derives it from OilFaktor_Kc unless the flag
                /// fixes it, and it then becomes the first factor of Kp.
                /// </summary>
                public DoubleDefaultVarParameter OilFactorParam { get; set; } = new DoubleDefaultVarParameter();
                // Тип соединения (!Рек: Неподвижное) 
                public JointType JointType { get; set; } = JointType.Fixed;
                /// <summary>
                /// Safety factor n, default 1.25; it divides the yield limit in both the allowed
                /// bearing stress and the allowed bearing torque.
                /// </summary>
                public DoubleDefaultVarParameter SafetyFactor_n { get; set; } = new DoubleDefaultVarParameter(1.25);

                /// <summary>
                /// Selects Kn from the load-variability table; the default AverNorm gives 0.57.
                /// </summary>
                public LoadVariabilityFactor LoadVariabilityFactor { get; set; } = LoadVariabilityFactor.AverNorm;
                // Коэффииент, учитывающий переменность нагрузки Kn 
                public DoubleDefaultVarParameter VariabilityFactor_Kn { get; set; } = new DoubleDefaultVarParameter();
                /// <summary>
                /// The wear-in state picks gamma. It also decides whether Kkr is read from table 3
                /// or fixed at 1.0, which is the case for constant conditions after wear-in.
                /// </summary>
                public Wearing_in Wearing_In { get; set; } = Wearing_in.AfterWear_inConstCond;
                // m = 3 - общее машиностроение (18-27, 62, 152, 217)(!Осн.: 20-29, 155,220)
                public DoubleDefaultVarParameter WearRange_m { get; set; } = new DoubleDefaultVarParameter(3);
                /// <summary>
                /// Set by FactorGamma; the common-load Kkr formula uses its own gamma from
                /// StressConcDeс_gamma rather than this value.
                /// </summary>
                public DoubleDefaultVarParameter StressConcDeсGamma { get; set; } = new DoubleDefaultVarParameter();
                /// <summary>
                /// Holds the product Kc * Koc computed by WorkConditionFactor_Kp; it is the third
                /// factor of Kcm.
                /// </summary>
                public DoubleDefaultVarParameter LoadConcMufacAccKp { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter LoadDistIrregularity { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter LoadLongConcKpr { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter Epsilon { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter PsiFunction { get; set; } = new DoubleDefaultVarParameter();
                public MountingFaktor_Koc MountingFaktor_Koc { get; set; }
                public DoubleDefaultVarParameter MountingFaktorKoc { get; set; } = new DoubleDefaultVarParameter();
                // 12 параметров, не требующих указания (в зависимости от 1 присвоим)
                // Общий коэффициент концентрации нагрузки Kcm (17-20, 154,218)(!Рек.: 19-26,155-156,219)
                public DoubleDefaultVarParameter CommonShearKcm { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter CycleNumberFactorKtc { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter LoadDinamicKd { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter LoadDistIrregInfKz1 { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter LoadDistIrregInfKz { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter LoadConcShaftTwKkr { get; set; } = new DoubleDefaultVarParameter();
                public DoubleDefaultVarParameter LoadShiftFaktor_Ke { get; set; } = new DoubleDefaultVarParameter();
                // Общая концентрация нагрузки Кизн (17-18, 155) 
                public DoubleDefaultVarParameter CommLoadConcKizn { get; set; } = new DoubleDefaultVarParameter();
                // (18-27, 62) Рабочий коэффициент Кp (!Рек.: 158,222): Kp = Ko * Kc
                public DoubleDefaultVarParameter WorkConditionFactorKp { get; set; } = new DoubleDefaultVarParameter();
                // Коэффициент долговечности, Кдолг (17-17, 151,215) (!Рек.: Формула 21(157,222))
                public DoubleDefaultVarParameter LifeFacktorKdolg { get; set; } = new DoubleDefaultVarParameter();
                /// <summary>
                /// Transfers only the enum selections; the numeric factors are rebuilt by the next
                /// FactorsCalculation unless their UseValue flag is set on this instance.
                /// </summary>
                public void Assign(FactorsInput other)
                {
                    OilFaktor_Kc = other.OilFaktor_Kc;
                    JointType = other.JointType;
                    Wearing_In = other.Wearing_In;
                    LoadVariabilityFactor = other.LoadVariabilityFactor;
                    MountingFaktor_Koc = other.MountingFaktor_Koc;
                }
                internal void LoadIntermediate(StressCalcGOST21425 gost)
                {
                }
                /// <summary>
                /// Yields the numeric factors in exactly the reverse of their declaration order,
                /// with the derived combined factors first; the enum selections are not included.
                /// </summary>
                public IEnumerable<InputParameter> GetInputParameters()
                {
                    yield return LifeFacktorKdolg;
                    yield return WorkConditionFactorKp;
                    yield return CommLoadConcKizn;
                    yield return LoadShiftFaktor_Ke;
                    yield return LoadConcShaftTwKkr;
                    yield return LoadDistIrregInfKz;
                    yield return LoadDistIrregInfKz1;
                    yield return LoadDinamicKd;
                    yield return CycleNumberFactorKtc;
                    yield return CommonShearKcm;
                    yield return MountingFaktorKoc;
                    yield return PsiFunction;
                    yield return Epsilon;
                    yield return LoadLongConcKpr;
                    yield return LoadDistIrregularity;
                    yield return LoadConcMufacAccKp;
                    yield return StressConcDeсGamma;
                    yield return WearRange_m;
                    yield return VariabilityFactor_Kn;
                    yield return SafetyFactor_n;
                    yield return OilFactorParam;
                }
            }
            public FactorsInput Factors { get; set; } = new FactorsInput();
            // (12-15, 147) (!Рек.: Не привод)
            public ToothGearOptions GearsOptions { get; set; } = new ToothGearOptions();
            #endregion
            #region Напряжения

            /// <summary>
            /// Allowed and calculated stresses and torques; StressCalculation replaces each one
            /// unless its UseValue flag is set.
            /// </summary>
            public class StressInput
            {
                /// <summary>
                /// Reverse selects the multiplier in the sigma_usl table: 1 without reversals and
                /// 0.8 otherwise.
                /// </summary>
                public Reverse Reverse { get; set; } = Reverse.NoReverses;
                // Допускаемое напряжение усталость Sigma_usl (19, 157) (!Рек.: 26,158))
                public DoubleDefaultUnitParameter StressAllowedSigmaUsl { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.Megapascal);
                // Расчетное напряжение Sigma (16-20, 23, 81) (!Рек.: 27, 158)
                public DoubleDefaultUnitParameter StressCalculatedSigma { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.Megapascal);
                public DoubleDefaultUnitParameter WearStressAllowedSigmaIzn { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.Megapascal);
                // Допускаемое напряжение при расчете на смятие (20, 23, 82) (!Рек.: 27, 159)
                public DoubleDefaultUnitParameter BearingStressAllowedSigmaSm { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.Megapascal);
                // Допускаемое напряжение при расчете без износа (20,223) 
                public DoubleDefaultUnitParameter WearStressNoWear { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.Megapascal);
                // Параметры крутящего момента
                public DoubleDefaultUnitParameter WearTorqueTkAllow { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.Megapascal);
                /// <summary>
                /// Maximum allowed bearing torque, compared with Torque_Tmax from Loads by the
                /// bearing torque check.
                /// </summary>
                public DoubleDefaultUnitParameter TorqueBearingAllowMax { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Torque.NewtonMeter);
                /// <summary>
                /// Heat-treatment selection shared by the sigma_usl lookup and the wear-stress
                /// limit, which reuses the same table.
                /// </summary>
                public HeatTreat HeatTreatT1And2Att { get; set; }
                /// <summary>
                /// Case chooses which status SelectCheckMethod reports.
                /// </summary>
                public RecalcBy Case { get; set; }
                /// <summary>
                /// Transfers only the three selections; the numeric stresses come from the next
                /// calculation.
                /// </summary>
                public void Assign(StressInput other)
                {
                    Reverse = other.Reverse;
                    HeatTreatT1And2Att = other.HeatTreatT1And2Att;
                    Case = other.Case;
                }
                /// <summary>
                /// Must run after the factors are computed, because the bearing formulas read Kcm,
                /// Kd and n from the same input.
                /// </summary>
                internal void LoadIntermediate(StressCalcGOST21425 gost)
                {
                    StressAllowedSigmaUsl.Load(gost.Input.Stress.StressAllowedSigmaUsl);
                    StressCalculation(gost.Input, gost.Output.Factors);
                }
                public IEnumerable<InputParameter> GetInputParameters()
                {
                    yield return StressAllowedSigmaUsl;
                    yield return TorqueBearingAllowMax;
                    yield return WearTorqueTkAllow;
                    yield return BearingStressAllowedSigmaSm;
                    yield return WearStressNoWear;
                    yield return WearStressAllowedSigmaIzn;
                    yield return StressCalculatedSigma;
                }
                /// <summary>
                /// Each assignment keeps a parameter whose UseValue is true and otherwise replaces
                /// the property with a newly built parameter. Because ?? binds tighter than ?:, a
                /// null parameter is treated like one with UseValue false. The objects are replaced
                /// rather than updated, so references to the old objects held elsewhere do not see
                /// new values.
                /// </summary>
                private void StressCalculation(InputData input, FactorFormulas factors)
                {
                    var output = new StressesOutputFormulas();
                    var stresses = input.Stress;
                    // The yield limit is read as a bare Value, with no unit conversion.
                    double yieldLimit = input.Material.YieldLimit_SigmaT.Value;
                    // sigma_usl comes from table 1 for the selected heat treatment and reversal
                    // unless fixed.
                    stresses.StressAllowedSigmaUsl =
                        stresses.StressAllowedSigmaUsl?.UseValue ?? false ? stresses.StressAllowedSigmaUsl :
                        FactorFormulas.TablesOrCurves_GOST21425.GetTable_1Att_GOST21425_sigma_usl(input.Stress.HeatTreatT1And2Att, input.Stress.Reverse);

                    // Example with the defaults sigmaT = 655 and n = 1.25, and with Kcm = Kd = 1:
                    // 655 / 1.25 = 524 MPa.
                    stresses.BearingStressAllowedSigmaSm =
                        stresses.BearingStressAllowedSigmaSm?.UseValue ?? false ? stresses.BearingStressAllowedSigmaSm :
                        output.BearingStressAllowedCalculation_SigmaSm(
                            yieldLimit, input.Factors.SafetyFactor_n,
                            input.Factors.CommonShearKcm, input.Factors.LoadDinamicKd);

                    // Example: T = 100, Sf = 200 and l = 50 give 1000 * 100 / (200 * 50) = 10 MPa.
                    stresses.StressCalculatedSigma =
                        stresses.StressCalculatedSigma?.UseValue ?? false ? stresses.StressCalculatedSigma :
                        output.StressCalculation_Sigma(
                            input.Loads.Torque_T, input.AdditionalGeometry.SpecStaticMoment_Sf,
                            input.Geometry.SplineLength);

                    // Example with sigmaT = 655, Sf = 200, l = 50, n = 1.25 and Kcm = 1: 655 *
                    // 10000 / 1.25 = 5 240 000, then 5240 after division by 1000.
                    stresses.TorqueBearingAllowMax =
                        stresses.TorqueBearingAllowMax?.UseValue ?? false ? stresses.TorqueBearingAllowMax :
                        output.TorqueBearing_AllowMax(
                            yieldLimit, input.AdditionalGeometry.SpecStaticMoment_Sf,
                            input.Geometry.SplineLength, input.Factors.SafetyFactor_n, input.Factors.CommonShearKcm);

                    // Must run before the wear-torque assignment, which multiplies by this freshly
                    // assigned limit.
                    stresses.WearStressAllowedSigmaIzn =
                            stresses.WearStressAllowedSigmaIzn?.UseValue ?? false ? stresses.WearStressAllowedSigmaIzn :
                            output.WearStressAllowed_SigmaIzn(input.Stress.HeatTreatT1And2Att, input.Stress.Reverse);

                    // Example: Sf = 200, l = 50 and a wear limit of 108 give 200 * 50 * 108 / 1000
                    // = 1080.
                    stresses.WearTorqueTkAllow =
                        stresses.WearTorqueTkAllow?.UseValue ?? false ? stresses.WearTorqueTkAllow :
                        output.TorqueWear_TkAllow(input.AdditionalGeometry.SpecStaticMoment_Sf, input.Geometry.SplineLength, stresses.WearStressAllowedSigmaIzn);

                    // Uses the material's HeatTreatment enum, not the table selection
                    // HeatTreatT1And2Att used by the two wear lookups above.
                    stresses.WearStressNoWear =
                        stresses.WearStressNoWear?.UseValue ?? false ? stresses.WearStressNoWear :
                        output.WearStress_NoWear(input.Material.HeatTreatment, input.Material.Hardness_HB, input.Material.Hardness_HRC);

                }
            }
            public StressInput Stress { get; set; } = new StressInput();
            #endregion

            /// <summary>
            /// Loads is created by its property initializer before this body runs, so
            /// OperationCondition wraps the same Loads instance the other groups use.
            /// </summary>
            public InputData()
            {
                OperCondition = new OperationCondition(Loads);
            }

            /// <summary>
            /// Returns without changes unless the spline's calculation method is a
            /// StressCalcGOST21425. Geometry is loaded first, because AddDataRecalc reads it. The
            /// stress step then works on that method instance's Input, with whatever factors it
            /// holds at that moment.
            /// </summary>
            internal void LoadIntermediate(SplineJointInput spline)
            {
                if (!(spline.StrengthInput.CalculationMethod is StressCalcGOST21425 gost))
                    return;
                Geometry.LoadIntermediate(spline);
                AdditionalGeometry.AddDataRecalc(Geometry);
                Stress.LoadIntermediate(gost);
                Factors.LoadIntermediate(gost);
                Loads.LoadIntermediate(gost);
            }

            /// <summary>
            /// Fills Geometry through Set from the straight-spline standard data, taking each
            /// chamfer's Length. Non-straight geometry leaves Geometry untouched.
            /// </summary>
            public void GetDimsFromStandard(SplineJointInput spline)
            {
                var parameters = spline.GeometricProperties;
                var chamfers = spline.ChamferInput;
                if (!(parameters.Geometry is StraightGeometricProperties straightGeometry))
                    return;
                Geometry.TeethNumber.Set(straightGeometry.TeethNumber);
                Geometry.BottomDiameter.Set(straightGeometry.ShaftToothRootDiameter);
                Geometry.OuterDiameter.Set(straightGeometry.ShaftToothTipDiameter);
                Geometry.HubRoot.Set(chamfers.HubToothRoot.Length);
                Geometry.HubTip.Set(chamfers.HubToothTip.Length);
                Geometry.ShaftRoot.Set(chamfers.ShaftToothRoot.Length);
                Geometry.ShaftTip.Set(chamfers.ShaftToothTip.Length);
                Geometry.SplineLength.Set(parameters.ShaftSplineLength);
            }

            /// <summary>
            /// Delegates to each group's own Assign, so each group decides which of its members are
            /// transferred.
            /// </summary>
            public void Assign(InputData other)
            {
                Geometry.Assign(other.Geometry);
                Main.Assign(other.Main);
                AdditionalGeometry.Assign(other.AdditionalGeometry);
                Material.Assign(other.Material);
                Loads.Assign(other.Loads);
                Factors.Assign(other.Factors);
                GearsOptions.Assign(other.GearsOptions);
                Stress.Assign(other.Stress);
            }

            /// <summary>
            /// Concatenates the parameters of six groups in a fixed order; Geometry and Main are
            /// not part of the sequence.
            /// </summary>
            public IEnumerable<InputParameter> GetInputParameters()
            {
                foreach (var item in AdditionalGeometry.GetInputParameters())
                    yield return item;
                foreach (var item in Material.GetInputParameters())
                    yield return item;
                foreach (var item in Loads.GetInputParameters())
                    yield return item;
                foreach (var item in Factors.GetInputParameters())
                    yield return item;
                foreach (var item in GearsOptions.GetInputParameters())
                    yield return item;
                foreach (var item in Stress.GetInputParameters())
                    yield return item;
            }
        }

        /// <summary>
        /// Delegates to InputData.LoadIntermediate, which ignores splines whose calculation method
        /// is of another type.
        /// </summary>
        public override void LoadIntermediate(SplineJointInput spline) => Input.LoadIntermediate(spline);



        #endregion
        #region Расчет
        /// <summary>
        /// Signature of the status getters returned by SelectCheckMethod; each delegate reads one
        /// status of the checker it is bound to.
        /// </summary>
        public delegate bool CheckMethod();

        /// <summary>
        /// Holds the calculation results; the checker keeps the pass/fail state of the last full
        /// check.
        /// </summary>
        internal class OutputData
        {
            public double LengthСalculated { get; set; }
            public FactorFormulas Factors { get; set; } = new FactorFormulas();
            public List<DialogSizeItem> DiamСalculated { get; set; } = new List<DialogSizeItem>();
            public Checker StressChecker { get; set; } = new Checker();

            /// <summary>
            /// The five statuses all start as NotPassed and are written only by the check methods.
            /// Messages, icons and AreAllPassed are read from them, so they show old results until
            /// FullCheck or Result runs again.
            /// </summary>
            internal class Checker
            {
                /// <summary>
                /// The texts are read from resources once, when the checker is created.
                /// </summary>
                internal readonly string Allowed = Properties.Resources.IDS_SplineJoint_Strength_Allowed;
                internal readonly string NotAllowed = Properties.Resources.IDS_SplineJoint_Strength_NotAllowed;
                internal readonly string BearingStressTitle = Properties.Resources.IDS_SplineJoint_Strength_BearingStressCheck;
                internal readonly string WearStressTitle = Properties.Resources.IDS_SplineJoint_Strength_WearStressCheck;
                internal readonly string BearingTorqueTitle = Properties.Resources.IDS_SplineJoint_Strength_BearingTorqueCheck;
                internal readonly string WearTorqueTitle = Properties.Resources.IDS_SplineJoint_Strength_WearTorqueMaxCheck;
                internal readonly string NoWearTitle = Properties.Resources.IDS_SplineJoint_Strength_NoWearCheck;

                private CalculationResultMessage BearingStress { get; set; } = CalculationResultMessage.NotPassed;
                private CalculationResultMessage WearStress { get; set; } = CalculationResultMessage.NotPassed;
                private CalculationResultMessage BearingTorque { get; set; } = CalculationResultMessage.NotPassed;
                private CalculationResultMessage WearTorque { get; set; } = CalculationResultMessage.NotPassed;
                private CalculationResultMessage NoWearStress { get; set; } = CalculationResultMessage.NotPassed;

                /// <summary>
                /// Five result messages, replaced by new objects on every Result call.
                /// </summary>
                public StrengthResultsCheckMessages Messages { get; set; } = new StrengthResultsCheckMessages();

                /// <summary>
                /// Set to true once FullCheck has finished; nothing in this class resets it.
                /// </summary>
                internal bool IsCalculated { get; set; }

                /// <summary>
                /// Each message property evaluates its status on every read, so it follows the
                /// latest check.
                /// </summary>
                internal string IsBearingStressPassedMessage => IsBearingStressPassed()
                    ? Properties.Resources.IDS_SplineJoint_Strength_Allowed
                    : Properties.Resources.IDS_SplineJoint_Strength_NotAllowed;
                internal string IsWearStressPassedMessage => IsWearStressPassed()
                    ? Properties.Resources.IDS_SplineJoint_Strength_Allowed
                    : Properties.Resources.IDS_SplineJoint_Strength_NotAllowed;
                internal string IsBearingTorquePassedMessage => IsBearingTorquePassed()
                    ? Properties.Resources.IDS_SplineJoint_Strength_Allowed
                    : Properties.Resources.IDS_SplineJoint_Strength_NotAllowed;
                internal string IsWearTorquePassedMessage => IsWearTorquePassed()
                    ? Properties.Resources.IDS_SplineJoint_Strength_Allowed
                    : Properties.Resources.IDS_SplineJoint_Strength_NotAllowed;
                internal string IsNoWearPassedMessage => IsNoWearPassed()
                    ? Properties.Resources.IDS_SplineJoint_Strength_Allowed
                    : Properties.Resources.IDS_SplineJoint_Strength_NotAllowed;

                /// <summary>
                /// An icon shows OK for any status other than NotPassed, whereas AreAllPassed needs
                /// each status to equal Passed exactly.
                /// </summary>
                internal Icon BearingStressIcon => BearingStress != CalculationResultMessage.NotPassed
                    ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;
                internal Icon WearStressIcon => WearStress != CalculationResultMessage.NotPassed
                    ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;
                internal Icon BearingTorqueIcon => BearingTorque != CalculationResultMessage.NotPassed
                    ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;
                internal Icon WearTorqueIcon => WearTorque != CalculationResultMessage.NotPassed
                    ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;
                internal Icon NoWearIcon => NoWearStress != CalculationResultMessage.NotPassed
                    ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;

                internal bool AreAllPassed =>
                    BearingStress == CalculationResultMessage.Passed &&
                    WearStress == CalculationResultMessage.Passed &&
                    BearingTorque == CalculationResultMessage.Passed &&
                    WearTorque == CalculationResultMessage.Passed &&
                    NoWearStress == CalculationResultMessage.Passed;

                /// <summary>
                /// Runs all checks first so that the five message properties read fresh statuses.
                /// Each message joins a title, a colon and the Allowed or NotAllowed text.
                /// </summary>
                public void Result(InputData input)
                {
                    FullCheck(input);
                    Messages.BearingStressCheck = new ResultMessage(BearingStressTitle + ": " + IsBearingStressPassedMessage, false, false);
                    Messages.WearStress = new ResultMessage(WearStressTitle + ": " + IsWearStressPassedMessage, false, false);
                    Messages.BearingTorqueMaxCheck = new ResultMessage(BearingTorqueTitle + ": " + IsBearingTorquePassedMessage, false, false);
                    Messages.WearTorqueMaxCheckMessage = new ResultMessage(WearTorqueTitle + ": " + IsWearTorquePassedMessage, false, false);
                    Messages.NoWearCheck = new ResultMessage(NoWearTitle + ": " + IsNoWearPassedMessage, false, false);
                }

                /// <summary>
                /// Compares the maximum torque Torque_Tmax, not the nominal torque, with the
                /// allowed wear torque.
                /// </summary>
                public void WearTorqueCheck(InputData input, Loads load)
                {
                    bool isPassed = CheckStress(load.Torque_Tmax, input.Stress.WearTorqueTkAllow);
                    WearTorque = isPassed ? CalculationResultMessage.Passed : CalculationResultMessage.NotPassed;
                }

                /// <summary>
                /// The bearing, wear and no-wear stress checks all compare the same calculated
                /// sigma, each against a different allowed value.
                /// </summary>
                public void BearingStressCheck(InputData input)
                {
                    bool isPassed = CheckStress(input.Stress.StressCalculatedSigma, input.Stress.BearingStressAllowedSigmaSm);
                    BearingStress = isPassed ? CalculationResultMessage.Passed : CalculationResultMessage.NotPassed;
                }

                public void WearStressCheck(InputData input)
                {
                    bool isPassed = CheckStress(input.Stress.StressCalculatedSigma, input.Stress.WearStressAllowedSigmaIzn);
                    WearStress = isPassed ? CalculationResultMessage.Passed : CalculationResultMessage.NotPassed;
                }

                public void TorqueBearingCheck(InputData input, Loads load)
                {
                    bool isPassed = CheckStress(load.Torque_Tmax, input.Stress.TorqueBearingAllowMax);
                    BearingTorque = isPassed ? CalculationResultMessage.Passed : CalculationResultMessage.NotPassed;
                }

                private void NoWearStressCheck(InputData input)
                {
                    bool isPassed = CheckStress(input.Stress.StressCalculatedSigma, input.Stress.WearStressNoWear);
                    NoWearStress = isPassed ? CalculationResultMessage.Passed : CalculationResultMessage.NotPassed;
                }

                /// <summary>
                /// Each check writes only its own status, so their order does not change the
                /// results; IsCalculated becomes true only after all five have run.
                /// </summary>
                public void FullCheck(InputData input)
                {
                    var loads = input.Loads;
                    WearTorqueCheck(input, loads);
                    BearingStressCheck(input);
                    WearStressCheck(input);
                    TorqueBearingCheck(input, loads);
                    NoWearStressCheck(input);
                    IsCalculated = true;
                }

                /// <summary>
                /// Equality passes, so a load exactly at the allowed value counts as within limits.
                /// A NaN on either side fails, for example one coming from a division by a zero
                /// torque.
                /// </summary>
                public bool CheckStress(double load, double allowed) => load <= allowed;

                /// <summary>
                /// Any status other than NotPassed counts as passed; the other four getters follow
                /// the same rule.
                /// </summary>
                public bool IsNoWearPassed()
                {
                    if (NoWearStress == CalculationResultMessage.NotPassed)
                        return false;
                    return true;
                }

                public bool IsWearTorquePassed()
                {
                    if (WearTorque == CalculationResultMessage.NotPassed)
                        return false;
                    return true;
                }

                public bool IsBearingTorquePassed()
                {
                    if (BearingTorque == CalculationResultMessage.NotPassed)
                        return false;
                    return true;
                }

                public bool IsWearStressPassed()
                {
                    if (WearStress == CalculationResultMessage.NotPassed)
                        return false;
                    return true;
                }

                public bool IsBearingStressPassed()
                {
                    if (BearingStress == CalculationResultMessage.NotPassed)
                        return false;
                    return true;
                }

                /// <summary>
                /// Binds the delegate to this checker, so calling it later reports the status from
                /// the latest FullCheck. Any RecalcBy other than the four named values falls
                /// through to the bearing torque check.
                /// </summary>
                public CheckMethod SelectCheckMethod(RecalcBy by)
                {
                    CheckMethod method;
                    if (by == RecalcBy.ForWearStress)
                        method = new CheckMethod(IsWearStressPassed);
                    else if (by == RecalcBy.ForNoWearStress)
                        method = new CheckMethod(IsNoWearPassed);
                    else if (by == RecalcBy.ForBearingStress)
                        method = new CheckMethod(IsBearingStressPassed);
                    else if (by == RecalcBy.ForWearTorque)
                        method = new CheckMethod(IsWearTorquePassed);
                    else
                        method = new CheckMethod(IsBearingTorquePassed);
                    return method;
                }
            }
        }

        /// <summary>
        /// Fills every derived factor whose UseValue flag is off. The general factors (Kc, Kd,
        /// gamma, Ktc, Kn) come first, then the branch for the calculation case, then the combined
        /// factors. Each statement reads only values set above it, so moving a line ahead of its
        /// inputs would make it use values left from the previous run.
        /// </summary>
        private void FactorsCalculation(InputData input, DoubleDefaultUnitParameter shearModulus_G)
        {
            var factors = new FactorFormulas();
            var factor = input.Factors;
            if (!input.Factors.OilFactorParam.UseValue)            
                factor.OilFactorParam.Set(factors.OilFacktorKc(input.Factors.OilFaktor_Kc));
            
            // Kd = Tmax / T; for example 150 / 100 = 1.5. A zero nominal torque gives an infinite
            // or NaN Kd.
            if (!factor.LoadDinamicKd.UseValue)            
                factor.LoadDinamicKd.Set(factors.LoadDinamic_Kd(
                    input.Loads.Torque_Tmax, input.Loads.Torque_T));
            
            if (!factor.StressConcDeсGamma.UseValue)            
                factor.StressConcDeсGamma.Set(factors.FactorGamma(input.Factors.Wearing_In));
            
            // Example: m = 3, N0 = 1e6 and N = 8e6 give Ktc = 8^(1/3) = 2.
            if (!factor.CycleNumberFactorKtc.UseValue)            
                factor.CycleNumberFactorKtc.Set(factors.CycleNumberFactor_Ktc(input.Factors.WearRange_m,
                    input.Loads.BaseRevolutionNumber_N0, input.Loads.CalculatedCycleNumber_N));
            
            if(!factor.VariabilityFactor_Kn.UseValue)            
                factor.VariabilityFactor_Kn.Set(factors.VariabilityFactorKn(input.Factors.LoadVariabilityFactor));

            // Torque-only case: Kz and Kz1 are 1, Kkr comes from table 3, and Kpr takes Kkr's
            // value unless it is fixed.
            if (input.Main.FactorCalculationCases == FactorCalculationCases.OnlyTorque)
            {
                var torqueFormulas = new FactorFormulas.OnlyTorqueFormulas();
                if (!factor.LoadDistIrregInfKz.UseValue)                
                    factor.LoadDistIrregInfKz.Set(torqueFormulas.LoadDistIrregularity_Kz());                
                if (!factor.LoadDistIrregInfKz1.UseValue)                
                    factor.LoadDistIrregInfKz1.Set(torqueFormulas.LoadDistIrregInf_Kz1());                
                if (!factor.LoadConcShaftTwKkr.UseValue)                
                    factor.LoadConcShaftTwKkr.Set(torqueFormulas.LoadConcShaftTw_Kkr(
                        input.Geometry.SplineLength, input.Geometry.OuterDiameter, 
                        input.Main.Series, input.Factors.Wearing_In));                
                if (!factor.LoadLongConcKpr.UseValue)                
                    factor.LoadLongConcKpr.Set(factor.LoadConcShaftTwKkr);
            }
            else if (input.Main.FactorCalculationCases == FactorCalculationCases.CommonLoad)
            {
                var loadFormulas = new FactorFormulas.CommonLoadFormulas();
                // G is converted from its stored unit to megapascals before it enters the Kkr
                // formula together with C and Ik.
                double shearModuluseG = Unit.Convert(shearModulus_G.Unit, StandardUnits.Pressure.Megapascal, shearModulus_G.Value);
                if (!factor.LoadConcShaftTwKkr.UseValue)                
                    factor.LoadConcShaftTwKkr.Set(loadFormulas.LoadConcShaftTw_Kkr(
                        input.Main.StrStandard, input.Geometry.SplineLength, input.Geometry.OuterDiameter, input.Factors.Wearing_In,
                        input.AdditionalGeometry.SpecifTorsionalRigidity_C, shearModuluseG, input.AdditionalGeometry.TorsionalRigidityGeomParam_Ik, input.Main.Series));                
                // Epsilon and psi are set before Ke, and Kkr and Ke before Kpr; the statements
                // keep that dependency order.
                if (!factor.Epsilon.UseValue)                
                    factor.Epsilon.Set(loadFormulas.Epsylon(
                        input.GearsOptions.ForcesDirection, input.GearsOptions.TotalActingForce_F, input.GearsOptions.HubToothCentersDistance_e,
                        input.GearsOptions.ActingForce_Foc, input.GearsOptions.PitchDiameter_dw, input.Geometry.SplineLength));                
                if (!factor.PsiFunction.UseValue)                
                    factor.PsiFunction.Set(loadFormulas.Psi_Function(
                        input.GearsOptions.TotalActingForce_F, input.AdditionalGeometry.AverDiameter_dcp, input.Loads.Torque_T));                
                if (!factor.LoadShiftFaktor_Ke.UseValue)                
                    factor.LoadShiftFaktor_Ke.Set(loadFormulas.LoadShiftFaktor_Ke(factor.Epsilon, factor.PsiFunction));                
                if (!factor.LoadLongConcKpr.UseValue)                
                    factor.LoadLongConcKpr.Set(loadFormulas.LoadLongConc_Kpr(
                        input.GearsOptions.LoadingSide, factor.LoadConcShaftTwKkr, factor.LoadShiftFaktor_Ke));                
                if (!factor.LoadDistIrregInfKz.UseValue)                
                    factor.LoadDistIrregInfKz.Set(loadFormulas.LoadDistIrregularity_Kz(factor.PsiFunction));                
                if (!factor.LoadDistIrregInfKz1.UseValue)                
                    factor.LoadDistIrregInfKz1.Set(loadFormulas.LoadDistIrregInf_Kz1(factor.PsiFunction));
            }
            else
            {
                // Gear case: psi is computed first, because Kz, Kz1 and Ke all depend on it.
                var gearCaseFormulas = new FactorFormulas.GearCaseFormulas();
                if (!factor.PsiFunction.UseValue)                
                    factor.PsiFunction.Set(gearCaseFormulas.Psi_Function(
                        input.AdditionalGeometry.AverDiameter_dcp,
                        input.GearsOptions.PitchDiameter_dw,
                        input.GearsOptions.PressureAngle_aw));                
                if (!factor.LoadDistIrregInfKz.UseValue)                
                    factor.LoadDistIrregInfKz.Set(gearCaseFormulas.LoadDistIrregularity_Kz(factor.PsiFunction));                
                if (!factor.LoadDistIrregInfKz1.UseValue)                
                    factor.LoadDistIrregInfKz1.Set(gearCaseFormulas.LoadDistIrregInf_Kz1(factor.PsiFunction));                
                if (!factor.LoadConcShaftTwKkr.UseValue)                
                    factor.LoadConcShaftTwKkr.Set(gearCaseFormulas.LoadConcShaftTw_Kkr(
                        input.Geometry.SplineLength, input.Geometry.OuterDiameter, input.Main.Series, input.Factors.Wearing_In));                
                // Epsilon uses the tooth angle B and the pressure angle aw in degrees, together
                // with e, l and dcp.
                if (!factor.Epsilon.UseValue)                
                    factor.Epsilon.Set(gearCaseFormulas.Epsylon(input.GearsOptions.ToothAngle_B,
                        input.GearsOptions.HubToothCentersDistance_e,
                        input.Geometry.SplineLength,
                        input.AdditionalGeometry.AverDiameter_dcp,
                        input.GearsOptions.PressureAngle_aw,
                        input.GearsOptions.ForcesDirection));                
                if (!factor.LoadShiftFaktor_Ke.UseValue)                
                    factor.LoadShiftFaktor_Ke.Set(gearCaseFormulas.LoadShiftFaktor_Ke(factor.Epsilon, factor.PsiFunction));                
                if (!factor.LoadLongConcKpr.UseValue)                
                    factor.LoadLongConcKpr.Set(gearCaseFormulas.LoadLongConc_Kpr(
                        input.GearsOptions.LoadingSide, factor.LoadConcShaftTwKkr, factor.LoadShiftFaktor_Ke));         
            }

            // Combined factors follow. Kdolg = Kn * Ktc; for example 0.57 * 2 = 1.14.
            if (!factor.LifeFacktorKdolg.UseValue)            
                factor.LifeFacktorKdolg.Set(factors.LifeFacktor_Kdolg(factor.VariabilityFactor_Kn, factor.CycleNumberFactorKtc));            
            if (!factor.MountingFaktorKoc.UseValue)            
                factor.MountingFaktorKoc.Set(factors.MountinFaktorKoc(input.Factors.MountingFaktor_Koc));            
            // Kp = Kc * Koc is stored in LoadConcMufacAccKp; for example poor oil (1.4) with
            // little shifts (1.25) gives 1.75.
            if (!factor.LoadConcMufacAccKp.UseValue)            
                factor.LoadConcMufacAccKp.Set(factors.WorkConditionFactor_Kp(factor.OilFactorParam, factor.MountingFaktorKoc));            
            // Kizn = Kz1 * Kpr, using whichever branch values were set above.
            if (!factor.CommLoadConcKizn.UseValue)            
                factor.CommLoadConcKizn.Set(factors.CommLoadConc_Kizn(factor.LoadDistIrregInfKz1, factor.LoadLongConcKpr));            
            // Kcm = Kz * Kpr * Kp. In the torque-only case with Kpr = 1 and Kp = 1.75 this gives
            // 1.75, which then divides the yield limit in both bearing formulas.
            if (!factor.CommonShearKcm.UseValue)            
                factor.CommonShearKcm.Set(factors.CommonShear_Kcm(
                    factor.LoadDistIrregInfKz, factor.LoadLongConcKpr, factor.LoadConcMufacAccKp));   
        }
        private List<DialogSizeItem> SplineDiamsCalc(InputData input)
        {
            var result = new List<DialogSizeItem>();

            var strength = new StressCalcGOST21425()
            {
                Input = input
            };
            RecalcBy recalcBy = input.Stress.Case;
            var method = strength.Output.StressChecker.SelectCheckMethod(recalcBy);
            for (int i = 0; i < input.Geometry.MaxId; i++)
            {
            }
            return result;
        }

        /// <summary>
        /// Ignores any method that is not a StressCalcGOST21425. Only Input is transferred; Output
        /// keeps its current results until the next Calculate.
        /// </summary>
        public override void Assign(SplineStrengthCalculationMethod other)
        {            
            if (!(other is StressCalcGOST21425 newOutput))
                return;
            Input.Assign(newOutput.Input);
        }
        #endregion

        /// <summary>
        /// Takes the nominal rotation and torque of the gearing load into Loads; other load
        /// settings stay as they are.
        /// </summary>
        public override void SetComplexLoad(ComplexLoadInput_Gearing load)
        {
            Input.Loads.AverRevolutionSpeed_nav.Assign(load.Rotation.NominalLoadValue, false);
            Input.Loads.Torque_T.Assign(load.Torque.NominalLoadValue, false);
        }

        /// <summary>
        /// Maps the scheme load type to its offset parameter. Torque returns the torque offset;
        /// Rotation and any unlisted type return the speed offset.
        /// </summary>
        public override DoubleUnitParameter GetLoadOffset(SchemeSplineLoadType type)
        {
            switch(type)
            {
                case SchemeSplineLoadType.Rotation:
                    {
                        return Input.Loads.AverRevolutionSpeedOffset;
                    }
                case SchemeSplineLoadType.Torque:
                    {
                        return Input.Loads.TorqueOffset;
                    }
            }
            return Input.Loads.AverRevolutionSpeedOffset;
        }
    }
}
