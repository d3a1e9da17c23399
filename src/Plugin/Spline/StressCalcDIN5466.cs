/*
 * Checks a splined shaft-hub joint for strength. Entered geometry, loads, material and factors
 * become intermediate dimensions, form factors, flank forces and pressures, then shaft and hub
 * stresses, and finally one equivalent stress for the shaft and one for the hub, each compared
 * with an allowed value. StressCalcDIN5466 holds one InputData and one OutputData. Calculate runs
 * OutputData.Calc only in Check mode, which builds CalculatedIntermidValues, Factors,
 * CalculatedLoads and Stresses in that order, each reading those built before it, with every
 * formula taken from a Formulas object that has no fields. CalculatedIntermidValues writes the
 * minimum hub outer diameter and the maximum shaft hole diameter back into the input geometry, and
 * Stresses reads them later in the same run. The Checker's two pass flags drive AreResultsValid
 * and the result messages and icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandAPI = TFlex.Gears.Plugin.Shaft.ShaftCommandIcons;
using PluginResources = TFlex.Gears.Plugin.Properties.Resources;
using TFlex.Dialogs;
using TFlex.Model.Units;
using static TFlex.Model.Units.StandardUnits;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Spline strength method that keeps its input and its last computed output together. Results
    /// change only when Calculate runs in Check mode. The copying constructor recalculates right
    /// after copying, so a copy made in Check mode carries fresh results. The other mode values
    /// leave the copy with the empty Output it was created with.
    /// </summary>
    public class StressCalcDIN5466 : SplineStrengthCalculationMethod
    {
        /// <summary>
        /// Stays false until a Check run has built a Checker with both stresses within their
        /// limits. The initial Checker leaves both of its flags at false, so a method that was
        /// never checked reports invalid results.
        /// </summary>
        public override bool AreResultsValid => Output.StressChecker.AreAllPassed;
        /// <summary>
        /// Everything the calculation reads. LoadIntermediate, SetComplexLoad and direct edits
        /// change this object in place, and OutputData.Calc keeps a reference to it rather than a
        /// copy.
        /// </summary>
        public InputData Input { get; set; } = new InputData();
        /// <summary>
        /// Rebuilt group by group by OutputData.Calc on each Check run. LoadsData.LoadIntermediate
        /// of another input reads the Loads group from here, which is how results of an earlier run
        /// reappear as input values.
        /// </summary>
        internal OutputData Output { get; set; } = new OutputData();
        /// <summary>
        /// The Formulas type has no fields, so Assign can share this one reference between two
        /// methods without carrying any values across.
        /// </summary>
        private Formulas formulas = new Formulas();
        public StressCalcDIN5466()
        {
        }
        /// <summary>
        /// Assign copies only part of the other input (see InputData.Assign), and the recalculation
        /// then works with this object's own geometry, loads and material. In any mode other than
        /// Check, Output stays the empty one from the field initializer.
        /// </summary>
        public StressCalcDIN5466(StressCalcDIN5466 other, CalculationMode mode)
        {
            Assign(other);
            Calculate(mode);
        }
        /// <summary>
        /// Moves only what InputData.Assign copies: CalcMode, Main and CurrentItem. The geometry,
        /// load, material and factor values of this instance stay as they were, and Output is not
        /// copied. The formulas reference is shared, which carries no data because Formulas has no
        /// fields.
        /// </summary>
        public void Assign(StressCalcDIN5466 other)
        {
            Input.Assign(other.Input);
            formulas = other.formulas;
        }
        public override void Assign(SplineStrengthCalculationMethod other)
        {
        }
        /// <summary>
        /// Only CalculationMode.Check reaches Output.Calc. LengthCalc, DiamCalc and any other value
        /// return at once, so the previous results, and with them AreResultsValid, stay exactly as
        /// the last Check run left them.
        /// </summary>
        public override void Calculate(CalculationMode mode)
        {
            switch (mode)
            {
                case CalculationMode.Check:
                    break;
                case CalculationMode.LengthCalc:
                    return;
                case CalculationMode.DiamCalc:
                    return;
                default:
                    return;
            }
            // Passes Input by reference. Output.Calc writes the recomputed minimum hub outer
            // diameter and maximum shaft hole diameter back into Input.Geometry as a side effect.
            Output.Calc(Input, formulas);
        }
        /// <summary>
        /// Refreshes the geometry and the copied load results from the joint description. The
        /// entered loads, material and factors are not touched here.
        /// </summary>
        public override void LoadIntermediate(SplineJointInput spline)
        {
            Input.LoadIntermediate(spline);
        }
        /// <summary>
        /// Only the nominal torque is taken from the combined load. Axial force, bending moments,
        /// transverse forces and speed keep whatever values they already had.
        /// </summary>
        public override void SetComplexLoad(ComplexLoadInput_Gearing load)
        {
            Input.Loads.RotationMoment.Set(load.Torque.NominalLoadValue);
        }
        /// <summary>
        /// Runs lazily: the parameter objects are read when the caller enumerates, not when this
        /// method is called. A parameter replaced by a calculation, such as the minimum hub
        /// diameter, therefore appears as its new object on the next enumeration.
        /// </summary>
        public override IEnumerable<InputParameter> GetInputParameters()
        {
            foreach (var item in Input.GetInputParameters())
            {
                yield return item;
            }
        }
        /// <summary>
        /// For torque loads this returns the stored offset object itself, so changes made through
        /// it change the input. Rotation and any other load type get a new zero-millimeter
        /// parameter on every call, and changes to that object are lost.
        /// </summary>
        public override DoubleUnitParameter GetLoadOffset(SchemeSplineLoadType type)
        {
            switch (type)
            {
                case SchemeSplineLoadType.Rotation:
                    return new DoubleUnitParameter(0, Length.Millimeter);
                case SchemeSplineLoadType.Torque:
                    return Input.Loads.RotationMomentOffset;
                default:
                    return new DoubleUnitParameter(0, Length.Millimeter);
            }
        }
        /// <summary>
        /// XmlSerializer uses this namespace for the serialized InputData type, so changing the
        /// string changes the element names expected in stored XML.
        /// </summary>
        [XmlType(Namespace = "TFlex.Gears.Plugin.Spline.StressCalcDIN5466.InputData")]
        public class InputData
        {
            public InputData()
            {
            }
            /// <summary>
            /// Fills geometry and copied load results from a joint description at construction.
            /// Material and factors keep their initial values.
            /// </summary>
            public InputData(SplineJointInput spline)
            {
                LoadIntermediate(spline);
            }
            /// <summary>
            /// Geometry is refreshed before the loads. Neither step depends on the other: geometry
            /// reads the spline's geometric properties and chamfers, while loads read the results
            /// of the joint's current strength method, if it is a StressCalcDIN5466.
            /// </summary>
            internal void LoadIntermediate(SplineJointInput spline)
            {
                Geometry.LoadIntermediate(spline);
                Loads.LoadIntermediate(spline);
            }
            /// <summary>
            /// Copies the calculation mode and the Main and CurrentItem settings only. The
            /// Geometry, Loads, Material and Factors groups, as well as Load, Centering and MaxId,
            /// keep this object's values.
            /// </summary>
            public void Assign(InputData other)
            {
                CalcMode = other.CalcMode;
                Main.Assign(other.Main);
                CurrentItem.Assign(other.CurrentItem);
            }
            public void ChangeLength(double length) { }
            /// <summary>
            /// Chooses the correction factor Ya1d through CaclInput.SetData. The default is
            /// FootLoad, the first enum member, which gives Ya1d = 0.75 unless another value is
            /// set.
            /// </summary>
            public LoadArt Load { get; set; }
            /// <summary>
            /// Read by Formulas.DefineCondition. ToothSides allows all three load conditions, while
            /// any other centering value can only lead to condition II or III.
            /// </summary>
            public CenteringType Centering { get; set; }
            public DialogSizeItem CurrentItem { get; set; } = new DialogSizeItem();
            public MainSplineStrengthCalculationSettings Main { get; set; } = new MainSplineStrengthCalculationSettings();
            public GeometryData Geometry { get; set; } = new GeometryData();
            public LoadsData Loads { get; set; } = new LoadsData();
            public MaterialData Material { get; set; } = new MaterialData();
            public FactorData Factors { get; set; } = new FactorData();
            public int MaxId { get; set; }
            public CalculationMode CalcMode { get; set; }
            /// <summary>
            /// Joins the four groups in the fixed order geometry, loads, material, factors. Inside
            /// each group the order is the one its own GetInputParameters yields.
            /// </summary>
            public IEnumerable<InputParameter> GetInputParameters()
            {
                foreach (var item in Geometry.GetInputParameters())
                {
                    yield return item;
                }
                foreach (var item in Loads.GetInputParameters())
                {
                    yield return item;
                }
                foreach (var item in Material.GetInputParameters())
                {
                    yield return item;
                }
                foreach (var item in Factors.GetInputParameters())
                {
                    yield return item;
                }
            }
            /// <summary>
            /// Factor inputs together with the two torsion geometry factors ch1 and ch2. ch1 and
            /// ch2 are not listed in GetInputParameters. They change only through LoadIntermediate
            /// or Assign and otherwise stay 0.
            /// </summary>
            public class FactorData
            {

                /// <summary>
                /// Reads from whatever method the handler's strength input currently holds. If that
                /// is not a StressCalcDIN5466, or is null, the cast yields null and nothing
                /// changes. The other method's μ, diameter and areas are copied into this object's
                /// own parameters, while ch1 and ch2 are recomputed from that method's geometry.
                /// </summary>
                internal void LoadIntermediate(SplineJointDialogHandler handler)
                {
                    var strengthData = handler.Input.StrengthInput.CalculationMethod as StressCalcDIN5466;
                    if (strengthData == null) return;
                    var intermid = strengthData.Output.Factors;
                    var f = strengthData.Input.Factors;
                    // The shaft root chamfer serves as the foot rounding in both geometry-factor
                    // formulas, next to the module and the teeth number of the same method.
                    var MaDIN = strengthData.Input.Geometry.ShaftRootChamfer;
                    var m = strengthData.Input.Geometry.Module;
                    var z = strengthData.Input.Geometry.TeethNumber;
                    // Values are passed through .Value into Set on this object's parameters, so
                    // this FactorData never takes over the other object's parameter instances.
                    CouplingFactor_mu.Set(f.CouplingFactor_mu.Value);
                    // Recomputed instead of copied, so a change to the source's chamfer, module or
                    // teeth number is reflected here even if the source never recalculated its own
                    // ch1.
                    GeomFactor_ch1 = GeomFactorCalc_ch1(MaDIN, m, z);
                    GeomFactor_ch2 = GeomFactorCalc_ch2(MaDIN, m, z);
                    ShaftTipDiameter.Set(f.ShaftTipDiameter.Value);
                    SectionArea_Ah1.Set(f.SectionArea_Ah1.Value);
                    SectionArea_Ah2.Set(f.SectionArea_Ah2.Value);
                    SectionArea_Az1.Set(f.SectionArea_Az1.Value);
                    SectionArea_Az2.Set(f.SectionArea_Az2.Value);
                }
                /// <summary>
                /// The μ factor read by the lever height Hgr, the normal and axial flank forces and
                /// both axial stresses. Its initial value is 1.
                /// </summary>
                internal DoubleParameter CouplingFactor_mu { get; } = new DoubleParameter(1);
                /// <summary>
                /// While this is 0, EqualDaimForTorsion_dh1 reduces to the shaft root diameter,
                /// because the correction term is multiplied by ch1.
                /// </summary>
                internal double GeomFactor_ch1 { get; private set; }
                /// <summary>
                /// While this is 0, EqualDaimForTorsion_dh2 reduces to the absolute hub root
                /// diameter.
                /// </summary>
                internal double GeomFactor_ch2 { get; private set; }
                internal DoubleParameter ShaftTipDiameter { get; } = new DoubleParameter(1);
                internal DoubleParameter SectionArea_Ah1 { get; } = new DoubleParameter(1);
                internal DoubleParameter SectionArea_Ah2 { get; } = new DoubleParameter(1);
                internal DoubleParameter SectionArea_Az1 { get; } = new DoubleParameter(1);
                internal DoubleParameter SectionArea_Az2 { get; } = new DoubleParameter(1);
                internal void Calculate()
                {
                }
                /// <summary>
                /// Computes 1.3·z^−1.2 + 0.06·pf/m + 0.23. For example z = 8, pf = 1 mm and m = 2
                /// give 1.3·0.0825 + 0.03 + 0.23 ≈ 0.367. As z grows the first term tends to 0. A
                /// zero module makes pf/m infinite, or NaN when pf is also 0.
                /// </summary>
                private double GeomFactorCalc_ch1(double footRound_pf1, double module, double teethNumber_z)
                {
                    return 1.3 * Math.Pow(teethNumber_z, -1.2) + 0.06 * (footRound_pf1 / module) + 0.23;
                }
                /// <summary>
                /// Same form as ch1 but with 0.15·z^−0.8 as the first term. For z = 8, pf = 1 mm
                /// and m = 2 it gives 0.15·0.1895 + 0.03 + 0.23 ≈ 0.288.
                /// </summary>
                private double GeomFactorCalc_ch2(double footRound_pf2, double module, double teethNumber_z)
                {
                    return 0.15 * Math.Pow(teethNumber_z, -0.8) + 0.06 * (footRound_pf2 / module) + 0.23;
                }
                /// <summary>
                /// Lists the editable factor parameters only. The derived ch1 and ch2 are plain
                /// doubles and are not listed.
                /// </summary>
                public IEnumerable<InputParameter> GetInputParameters()
                {
                    yield return CouplingFactor_mu;
                    yield return ShaftTipDiameter;
                    yield return SectionArea_Ah1;
                    yield return SectionArea_Ah2;
                    yield return SectionArea_Az1;
                    yield return SectionArea_Az2;
                }
                /// <summary>
                /// Copies ch1 and ch2 only. μ, the tip diameter and the four section areas keep
                /// this object's values.
                /// </summary>
                public void Assign(FactorData other)
                {
                    GeomFactor_ch1 = other.GeomFactor_ch1;
                    GeomFactor_ch2 = other.GeomFactor_ch2;
                }
            }
            /// <summary>
            /// Tooth dimensions held as parameter objects with units. Diameters, tooth thicknesses,
            /// module, teeth number and angle come from the spline's geometry. The bore, the hub
            /// outer diameter and the root chamfers are never loaded from it. The minimum hub
            /// diameter and the maximum bore are also written by the calculation.
            /// </summary>
            public class GeometryData
            {
                /// <summary>
                /// The source fields are chosen by the runtime type of the geometry. For a geometry
                /// of none of the three handled types, diameters, module, tooth data and angle keep
                /// their old values. Length, tip chamfers and the minimum hub diameter are still
                /// refreshed below.
                /// </summary>
                internal void LoadIntermediate(SplineJointInput spline)
                {
                    switch (spline.GeometricProperties.Geometry)
                    {
                        case StraightGeometricProperties straightGeom:
                            ShaftTipDiameter.Load(straightGeom.ShaftToothTipDiameter.Value);
                            HubTipDiameter.Load(straightGeom.ShaftToothRootDiameter.Value);
                            HubRootDiameter.Load(straightGeom.ShaftToothTipDiameter.Value);
                            ShaftRootDiameter.Load(straightGeom.ShaftToothRootDiameter.Value);
                            BaseDiameter.Load(straightGeom.ShaftToothRootDiameter.Value);
                            TeethNumber.Set(straightGeom.TeethNumber.Value);
                            Module.Set(straightGeom.ShaftToothThickness.Value);
                            HubToothThickMax.Set(straightGeom.HubToothGrooveWidth.Value);
                            ShaftToothThickMax.Set(straightGeom.ShaftToothThickness.Value);
                            // The flank angle is fixed at 90 degrees and stored in radians, the
                            // unit ToothAngle is declared with.
                            ToothAngle.Set(Utils.DegreeToRadians(90));
                            break;
                        // Diameters are stored with Load, while counts, module and thicknesses use
                        // Set. The pressure angle is converted to radians so that it matches
                        // ToothAngle's unit.
                        case InvoluteGeometricProperties involuteGeom:

                            ShaftTipDiameter.Load(involuteGeom.ShaftTipDiameter.Value);
                            HubTipDiameter.Load(involuteGeom.HubTipDiameter.Value);
                            HubRootDiameter.Load(involuteGeom.HubRootDiameter.Value);
                            ShaftRootDiameter.Load(involuteGeom.ShaftRootDiameter.Value);
                            Module.Set(involuteGeom.Module.Value);
                            // Only involute geometry loads Shift_x. For straight and serration
                            // splines it keeps its previous value, which then enters the minimum
                            // hub diameter, the maximum bore and several form factors.
                            Shift_x.Set(involuteGeom.ProfileShift_xm.Value);
                            BaseDiameter.Load(involuteGeom.BaseCircleDiameter.Value);
                            TeethNumber.Set(involuteGeom.TeethNumber.Value);
                            HubToothThickMax.Set(involuteGeom.RangePitchGrooveWidth.Value);
                            ShaftToothThickMax.Set(involuteGeom.RangePitchToothThick.Value);
                            ToothAngle.Set(involuteGeom.PressureAngle.In_Rad());
                            break;
                        // Serration root diameters come from the groove rounding diameters, and
                        // the single tooth thickness is used for both hub and shaft.
                        case SerrationGeometricProperties serGeom:
                            ShaftTipDiameter.Load(serGeom.ShaftTipDiameter.Value);
                            HubTipDiameter.Load(serGeom.HubTipDiameter.Value);
                            HubRootDiameter.Load(serGeom.HubGrooveRoundDiameter.Value);
                            ShaftRootDiameter.Load(serGeom.ShaftGrooveRoundDiameter.Value);
                            Module.Set(serGeom.Module.Value);
                            BaseDiameter.Load(serGeom.InvoluteBaseDiameter.Value);
                            TeethNumber.Set(serGeom.TeethNumber.Value);
                            HubToothThickMax.Set(serGeom.TeethThickness.Value);
                            ShaftToothThickMax.Set(serGeom.TeethThickness.Value);
                            ToothAngle.Set(serGeom.PressureAngle.In_Rad());
                            break;
                    }
                    // Loaded for every geometry type, including one the switch did not match.
                    TeethLength.Load(spline.GeometricProperties.ShaftSplineLength);
                    ShaftTipChamfer.Load(spline.ChamferInput.ShaftToothTip.Length.Value);
                    HubTipChamfer.Load(spline.ChamferInput.HubToothTip.Length.Value);
                    // Computed from the module, teeth number and shift just loaded, and stored as
                    // a new parameter object. CalculatedIntermidValues.Calculate overwrites it
                    // again with the identical Formulas.HubDiam_e2min on every Check run.
                    HubOuterDiameter_de2min = HubDiam_e2min(Module, TeethNumber, Shift_x);
                }
                public void Assign(GeometryData other)
                {
                }

                /// <summary>
                /// Computes m·(0.7·z^1.08 + 9 + 2x), rounded to three decimals, in millimeters. For
                /// example m = 2, z = 10 and x = 0 give 2·(0.7·12.023 + 9) ≈ 34.832 mm.
                /// </summary>
                private DoubleDefaultUnitParameter HubDiam_e2min(double module, double teethNumber_z, double shift_x)
                {
                    return new DoubleDefaultUnitParameter(Math.Round(module * (0.7 * Math.Pow(teethNumber_z, 1.08) + 9 + 2 * shift_x),3), Length.Millimeter);
                }
                /// <summary>
                /// Yields the derived limits HoleInShaftDiameterMax and HubOuterDiameter_de2min
                /// together with the loaded and user-entered values, in this fixed order.
                /// </summary>
                public IEnumerable<InputParameter> GetInputParameters()
                {
                    yield return Shift_x;
                    yield return Module;
                    yield return HubToothThickMax;
                    yield return ShaftToothThickMax;
                    yield return HoleInShaftDiameterMax;
                    yield return HubOuterDiameter_de2min;
                    yield return BaseDiameter;
                    yield return ToothAngle;
                    yield return HubRootChamfer;
                    yield return ShaftRootChamfer;
                    yield return HubTipChamfer;
                    yield return TeethNumber;
                    yield return ShaftTipChamfer;
                    yield return HubRootDiameter;
                    yield return ShaftRootDiameter;
                    yield return HubTipDiameter;
                    yield return ShaftTipDiameter;
                    yield return HubOuterDiam_de2;
                    yield return HoleInShaftDiameter;
                    yield return TeethLength;
                }

                /// <summary>
                /// Loaded from the shaft spline length. It is used as the tooth width b in the
                /// flank pressure and in the b/db ratios of the width and form factors.
                /// </summary>
                public DoubleDefaultUnitParameter TeethLength { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                /// <summary>
                /// Bore of a hollow shaft. With 0 the shaft is solid, and the bore terms in the
                /// section areas, resisting moments and shaft kerb stresses vanish.
                /// </summary>
                public DoubleDefaultUnitParameter HoleInShaftDiameter { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                /// <summary>
                /// Left at 0, it is replaced by HubOuterDiameter_de2min wherever the hub outer
                /// diameter is needed: It2, Ib2, the hub kerb stress and the centrifugal stress.
                /// </summary>
                public DoubleDefaultUnitParameter HubOuterDiam_de2 { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter ShaftTipDiameter { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter HubTipDiameter { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter ShaftRootDiameter { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter HubRootDiameter { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                /// <summary>
                /// Stored as a double. GeometryFactor_fG rounds it to an integer for its loop, and
                /// every other formula uses the value as it is.
                /// </summary>
                public DoubleParameter TeethNumber { get; set; } = new DoubleParameter(0);
                public DoubleDefaultUnitParameter ShaftTipChamfer { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter HubTipChamfer { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter ShaftRootChamfer { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter HubRootChamfer { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                /// <summary>
                /// In radians. CaclInput passes it as both the working angle and the profile angle,
                /// so the tangents of the two cancel in PressAngle_aD1.
                /// </summary>
                public DoubleDefaultUnitParameter ToothAngle { get; set; } = new DoubleDefaultUnitParameter(0, Angle.Radian);
                public DoubleDefaultUnitParameter BaseDiameter { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                /// <summary>
                /// The 50 mm initial value holds only until LoadIntermediate or a calculation
                /// replaces the object.
                /// </summary>
                public DoubleDefaultUnitParameter HubOuterDiameter_de2min { get; set; } = new DoubleDefaultUnitParameter(50, Length.Millimeter);
                /// <summary>
                /// Replaced on every calculation with the value computed from module, teeth number
                /// and shift. BlowStressCalc_tausn1 compares the bore against it to decide whether
                /// the shear stress is computed.
                /// </summary>
                public DoubleDefaultUnitParameter HoleInShaftDiameterMax { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter ShaftToothThickMax { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                public DoubleDefaultUnitParameter HubToothThickMax { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);
                /// <summary>
                /// A plain double that the formulas treat as millimeters, both in the pf/m ratios
                /// and in the pitch p = π·m compared with tooth thicknesses in millimeters.
                /// </summary>
                public DoubleParameter Module { get; set; } = new DoubleParameter(0);
                public DoubleParameter Shift_x { get; set; } = new DoubleParameter(0);
            }
            /// <summary>
            /// Loads entered for the joint, plus four result fields copied back from an earlier
            /// calculation. The non-zero initial values are what a new input starts with.
            /// </summary>
            public class LoadsData
            {
                /// <summary>
                /// Copies the flank pressure, maximum pressure, maximum normal force and required
                /// axial force from the joint's current method, only when that method is a
                /// StressCalcDIN5466. Otherwise nothing changes. The entered loads are not touched
                /// either way.
                /// </summary>
                internal void LoadIntermediate(SplineJointInput spline)
                {
                    var strengthData = spline.StrengthInput.CalculationMethod as StressCalcDIN5466;
                    if (strengthData == null) return;
                    var stresses = strengthData.Output.Loads;
                    SidePressure_ps.Load(stresses.SidePressure_ps);
                    MaxSidePressure_pmax.Load(stresses.MaxSidePressure_pmax);
                    MaxSideNormForce_Fmax.Load(stresses.MaxSideNormForce_Fmax);
                    RequirdForceUnderLoad_Fmuax.Load(stresses.RequirdForceUnderLoad_Fmuax);
                }
                public IEnumerable<InputParameter> GetInputParameters()
                {
                    yield return RequirdForceUnderLoad_Fmuax;
                    yield return MaxSideNormForce_Fmax;
                    yield return MaxSidePressure_pmax;
                    yield return SidePressure_ps;
                    yield return AngleVelocity_omega;
                    yield return VectorForce_Fmbz;
                    yield return VectorForce_Fmby;
                    yield return VectorForce_Fmbx;
                    yield return VectorForce_Fqz;
                    yield return VectorForce_Fqy;
                    yield return VectorForce_Fqx;
                    yield return BendingMoment_Mb2e;
                    yield return BendingMoment_Mb1u;
                    yield return BendingMoment_Mb1a;
                    yield return AxialForce_Fa;
                    yield return RotationMoment;
                }
                /// <summary>
                /// Torque T. SetComplexLoad overwrites it. It drives the lever arm H, the flank
                /// forces, both torsion stresses and the volume factor kfi.
                /// </summary>
                public DoubleDefaultUnitParameter RotationMoment { get; set; } = new DoubleDefaultUnitParameter(150, Torque.NewtonMeter);
                public DoubleDefaultUnitParameter AxialForce_Fa { get; set; } = new DoubleDefaultUnitParameter(10, Force.Newton);
                public DoubleDefaultUnitParameter BendingMoment_Mb1a { get; set; } = new DoubleDefaultUnitParameter(10, Torque.NewtonMeter);
                public DoubleDefaultUnitParameter BendingMoment_Mb1u { get; set; } = new DoubleDefaultUnitParameter(15, Torque.NewtonMeter);
                public DoubleDefaultUnitParameter BendingMoment_Mb2e { get; set; } = new DoubleDefaultUnitParameter(20, Torque.NewtonMeter);
                public DoubleDefaultUnitParameter VectorForce_Fqx { get; set; } = new DoubleDefaultUnitParameter(10, Force.Newton);
                public DoubleDefaultUnitParameter VectorForce_Fqy { get; set; } = new DoubleDefaultUnitParameter(15, Force.Newton);
                public DoubleDefaultUnitParameter VectorForce_Fqz { get; set; } = new DoubleDefaultUnitParameter(20, Force.Newton);
                public DoubleDefaultUnitParameter VectorForce_Fmbx { get; set; } = new DoubleDefaultUnitParameter(10, Force.Newton);
                public DoubleDefaultUnitParameter VectorForce_Fmby { get; set; } = new DoubleDefaultUnitParameter(15, Force.Newton);
                public DoubleDefaultUnitParameter VectorForce_Fmbz { get; set; } = new DoubleDefaultUnitParameter(20, Force.Newton);
                /// <summary>
                /// Converted to revolutions per second and squared in the centrifugal stress, so
                /// doubling it quadruples that stress.
                /// </summary>
                public DoubleDefaultUnitParameter AngleVelocity_omega { get; set; } = new DoubleDefaultUnitParameter(1500, AngularVelocity.RevolutionsPerSecond);
                public DoubleDefaultUnitParameter SidePressure_ps { get; set; } = new DoubleDefaultUnitParameter(0, Pressure.NewtonPerSquareMeter);
                public DoubleDefaultUnitParameter MaxSidePressure_pmax { get; set; } = new DoubleDefaultUnitParameter(0, Pressure.NewtonPerSquareMeter);
                public DoubleDefaultUnitParameter MaxSideNormForce_Fmax { get; set; } = new DoubleDefaultUnitParameter(0, Force.Newton);
                public DoubleDefaultUnitParameter RequirdForceUnderLoad_Fmuax { get; set; } = new DoubleDefaultUnitParameter(0, Force.Newton);
                /// <summary>
                /// Returned by reference from GetLoadOffset for torque loads. None of the stress
                /// formulas read it.
                /// </summary>
                public DoubleUnitParameter RotationMomentOffset { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
            }
            /// <summary>
            /// Density, allowed stresses and elastic moduli of shaft and hub.
            /// </summary>
            public class MaterialData
            {
                public void Assign(MaterialData other)
                {
                }

                public IEnumerable<InputParameter> GetInputParameters()
                {
                    yield return Density_p;
                    yield return AllowedStressShaft;
                    yield return AllowedStressHub;
                    yield return ElastModulHub_E1;
                    yield return ElastModulShaft_E2;
                }
                /// <summary>
                /// Converted to kilograms per cubic meter inside the centrifugal stress formula.
                /// </summary>
                public DoubleDefaultUnitParameter Density_p { get; set; } = new DoubleDefaultUnitParameter(7800 * Math.Pow(10, -6), Density.KilogramPerCubicMeter);
                /// <summary>
                /// Limit for EquivalentStress_sigmav1. Checker passes a stress exactly equal to it.
                /// </summary>
                public DoubleDefaultUnitParameter AllowedStressShaft { get; set; } = new DoubleDefaultUnitParameter(800, Pressure.NewtonPerSquareMeter);
                /// <summary>
                /// Limit for EquivalentStress_sigmav2. As for the shaft, equality passes.
                /// </summary>
                public DoubleDefaultUnitParameter AllowedStressHub { get; set; } = new DoubleDefaultUnitParameter(1000, Pressure.NewtonPerSquareMeter);
                /// <summary>
                /// Combined with E2 in VolumeFactor_kfi as 2·E1·E2/(E1+E2). With the defaults of
                /// 700 and 600 MPa this gives 840000/1300 ≈ 646.15 MPa.
                /// </summary>
                public DoubleDefaultUnitParameter ElastModulHub_E1 { get; set; } = new DoubleDefaultUnitParameter(700, Pressure.Megapascal);
                public DoubleDefaultUnitParameter ElastModulShaft_E2 { get; set; } = new DoubleDefaultUnitParameter(600, Pressure.Megapascal);
            }
        }
        /// <summary>
        /// Results of the last Check run. Calc replaces each group with newly built objects instead
        /// of updating the existing ones.
        /// </summary>
        internal class OutputData
        {
            /// <summary>
            /// After Calc this points at the caller's InputData, not a copy.
            /// </summary>
            private InputData _input { get; set; } = new InputData();

            /// <summary>
            /// Has no value until the first Calc. Calc sets it before the loads and stresses are
            /// built, because both read it.
            /// </summary>
            public Factors Factors { get; set; }
            public Stresses Stresses { get; set; } = new Stresses();
            /// <summary>
            /// Has no value until the first Calc, unlike Stresses and Loads, which start with empty
            /// instances.
            /// </summary>
            public CalculatedIntermidValues IntermidValues { get; set; }
            public CalculatedLoads Loads { get; set; } = new CalculatedLoads();
            /// <summary>
            /// The initial Checker fails both checks, so AreResultsValid is false before any Check
            /// run.
            /// </summary>
            public Checker StressChecker { get; set; } = new Checker();
            private Formulas _formulas;

            /// <summary>
            /// The order is required. The intermediate values come first; they also write the
            /// minimum hub diameter and maximum bore into input.Geometry. Factors follow from them,
            /// then the loads from both, then the stresses from all three, and last the Checker.
            /// Factors is stored right away. The other results are stored only after every step has
            /// finished, so an exception midway leaves the older loads, stresses and checker in
            /// place.
            /// </summary>
            public void Calc(InputData input, Formulas formulas)
            {
                _formulas = formulas;
                _input = input;
                var intermidValuesOutput = new CalculatedIntermidValues(_formulas, _input);
                Factors = new Factors(_formulas, intermidValuesOutput, _input);
                var mat = _input.Material;
                var loadsOutput = new CalculatedLoads(_formulas, _input, intermidValuesOutput, Factors);
                var stressOutput = new Stresses(_formulas, _input, Factors, intermidValuesOutput, loadsOutput);
                // sigmav1 is the largest shaft equivalent stress and sigmav2 the largest hub one.
                // Each is compared with its own allowed stress from the material.
                var checker = new Checker(
                    shaftLoad: stressOutput.EquivalentStress_sigmav1,
                    shaftAllowed: mat.AllowedStressShaft,
                    hubLoad: stressOutput.EquivalentStress_sigmav2,
                    hubAllowed: mat.AllowedStressHub);
                StressChecker = checker;
                IntermidValues = intermidValuesOutput;
                Loads = loadsOutput;
                Stresses = stressOutput;
            }
            /// <summary>
            /// Calc must have run on this instance first, because IntermidValues starts without a
            /// value and its Assign is called on it. Factors and StressChecker are not copied.
            /// </summary>
            public void Assign(OutputData other)
            {
                Stresses.Assign(other.Stresses);
                Loads.Assign(other.Loads);
                IntermidValues.Assign(other.IntermidValues);
            }
            /// <summary>
            /// Pass or fail flags for shaft and hub. The messages and icons are derived from the
            /// flags on every read, so they always match the current flags.
            /// </summary>
            internal class Checker
            {
                internal bool IsHubStressAllowed;
                internal bool IsShaftStressAllowed;
                internal string IsHubAllowedMessage => IsHubStressAllowed ? PluginResources.IDS_SplineJoint_Strength_StressLowerThanAllowed : PluginResources.IDS_SplineJoint_Strength_StressHigherThanAllowed;
                internal string IsShaftAllowedMessage => IsShaftStressAllowed ? PluginResources.IDS_SplineJoint_Strength_StressLowerThanAllowed : PluginResources.IDS_SplineJoint_Strength_StressHigherThanAllowed;
                internal Icon ShaftResultIcon => IsShaftStressAllowed ? CommandAPI.StrengthOk : CommandAPI.StrengthNotOk;
                internal Icon HubResultIcon => IsHubStressAllowed ? CommandAPI.StrengthOk : CommandAPI.StrengthNotOk;
                /// <summary>
                /// The fixed part label, one space, then the verdict text in lower case.
                /// </summary>
                internal string ShaftStressPassedMessage => ShaftStressMessage + " " + IsShaftAllowedMessage.ToLower();
                internal string HubStressPassedMessage => HubStressMessage + " " + IsHubAllowedMessage.ToLower();
                /// <summary>
                /// True only when both parts pass. One failing part is enough to make
                /// AreResultsValid false.
                /// </summary>
                internal bool AreAllPassed => IsHubStressAllowed && IsShaftStressAllowed;
                internal string ShaftStressMessage = PluginResources.IDS_SplineJoint_Strength_ShaftStress;
                internal string HubStressMessage = PluginResources.IDS_SplineJoint_Strength_HubStress;
                /// <summary>
                /// Both flags keep their default false, so an instance built this way reads as
                /// failed for shaft and hub.
                /// </summary>
                public Checker()
                {
                }
                /// <summary>
                /// Receives the stresses and limits as doubles through implicit conversion in Calc.
                /// Each load is compared with its own limit only, shaft with shaft and hub with
                /// hub.
                /// </summary>
                public Checker(double shaftLoad, double shaftAllowed, double hubLoad, double hubAllowed)
                {
                    IsShaftStressAllowed = CheckStress(shaftLoad, shaftAllowed);
                    IsHubStressAllowed = CheckStress(hubLoad, hubAllowed);
                }
                /// <summary>
                /// A load exactly equal to the allowed value passes. A NaN on either side makes the
                /// comparison false, so that part fails.
                /// </summary>
                private bool CheckStress(double load, double allowed)
                {
                    return load <= allowed;
                }
            }
        }
        /// <summary>
        /// Intermediate quantities of one calculation, all computed by the constructor from
        /// InputData and Formulas. The initial values of 10 remain only in an instance built with
        /// the parameterless constructor.
        /// </summary>
        internal class CalculatedIntermidValues
        {
            private InputData _input { get; set; }
            private Formulas _formulas { get; set; }
            public DoubleDefaultUnitParameter EffectiveToothHeight_hw { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter MidRadius_rm { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter WirkRadius_rw { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter VectorForce_Q { get; set; } = new DoubleDefaultUnitParameter(10, Force.Newton);
            public DoubleDefaultUnitParameter IdealLever_H { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public double GeomFactor_fG { get; set; } = 0;
            public DoubleDefaultUnitParameter LeverHeight_Hgr { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter EqualDiamForTorsion_dh1 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter EqualDiamForTorsion_dh2 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter ResistMoment_Wt { get; set; } = new DoubleDefaultUnitParameter(10, Torque.NewtonMeter);
            public DoubleDefaultUnitParameter ResistMoment_Wb { get; set; } = new DoubleDefaultUnitParameter(10, Torque.NewtonMeter);
            public DoubleDefaultUnitParameter PressureDiam_dD1 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter PressureDiam_dD2 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
            public DoubleDefaultUnitParameter Area_Ah1 { get; set; } = new DoubleDefaultUnitParameter(10, Area.SquareMillimeter);
            public DoubleDefaultUnitParameter Area_Az1 { get; set; } = new DoubleDefaultUnitParameter(10, Area.SquareMillimeter);
            public DoubleDefaultUnitParameter Area_Ah2 { get; set; } = new DoubleDefaultUnitParameter(10, Area.SquareMillimeter);
            public DoubleDefaultUnitParameter Area_Az2 { get; set; } = new DoubleDefaultUnitParameter(10, Area.SquareMillimeter);
            public DoubleDefaultUnitParameter MomentOfInertia_It2 { get; set; } = new DoubleDefaultUnitParameter(10, MomentOfInertiaForCrossSection.MillimeterToTheFourthPower);
            /// <summary>
            /// Hub diameter for the centrifugal stress, stored as a plain double in meters, unlike
            /// the other diameters here, which are millimeter parameters.
            /// </summary>
            public double factor_domega2 { get; set; }
            public DoubleDefaultUnitParameter BendingLoadMoment_Ib2 { get; set; } = new DoubleDefaultUnitParameter(10, Torque.NewtonMeter);
            /// <summary>
            /// Load condition chosen from the centering, H, Hgr and rw. It selects the branch of
            /// the normal-force and axial-force formulas in CalculatedLoads.
            /// </summary>
            public LoadConditionAdd Condition { get; set; }
            public CalculatedIntermidValues() { }
            /// <summary>
            /// Computes everything at once. Both arguments must already be filled, since Calculate
            /// reads geometry, loads, factors and Main.Type from the input.
            /// </summary>
            public CalculatedIntermidValues(Formulas formulas, InputData input)
            {
                _input = input;
                _formulas = formulas;
                Calculate();
            }
            /// <summary>
            /// Each step uses earlier ones: H needs Q, Hgr needs rm and fG, the condition needs H,
            /// Hgr and rw, the section areas need dh1 and dh2, and It2 and Ib2 need the chosen hub
            /// outer diameter. Two results are written into the input geometry instead of this
            /// object.
            /// </summary>
            public void Calculate()
            {
                var loads = _input.Loads;
                var geom = _input.Geometry;
                var factors = _input.Factors;
                var shaftTipDiameter = geom.ShaftTipDiameter;
                var hubTipDiameter = geom.HubTipDiameter;
                var shaftTipChamf = geom.ShaftTipChamfer;
                var hubTipChamf = geom.HubTipChamfer;
                var baseDiameter = geom.BaseDiameter;
                var midRadius = MidRadius_rm;
                var shaftRootDiameter = geom.ShaftRootDiameter;
                var hubRootDiameter = geom.HubRootDiameter;
                var shaftTearDiameter = geom.HoleInShaftDiameter;
                var shaftToothThickMax = geom.ShaftToothThickMax;
                var hubRoundMax = geom.HubRootChamfer;
                #region VectorForce_Q                
                // With the default loads the x, y and z sums are 20, 30 and 40 N, so Q = √(400 +
                // 900 + 1600) ≈ 53.85 N.
                VectorForce_Q = _formulas.VectorForce_Q(
                    vectorForce_Fqx: loads.VectorForce_Fqx,
                    vectorForce_Fqy: loads.VectorForce_Fqy,
                    vectorForce_Fqz: loads.VectorForce_Fqz,
                    vectorForce_Fmbx: loads.VectorForce_Fmbx,
                    vectorForce_Fmby: loads.VectorForce_Fmby,
                    vectorForce_Fmbz: loads.VectorForce_Fmbz);
                #endregion
                #region IdealLever_H
                // With the default torque of 150 N·m and Q ≈ 53.85 N this gives H ≈ 2.785 m.
                // Formulas.HebelArm_H returns 0 when Q is zero.
                IdealLever_H = _formulas.HebelArm_H(loads.RotationMoment, VectorForce_Q);
                #endregion
                #region MidRadius_rm
                // Example: tip diameters 40 and 36 mm with 0.5 mm chamfers give (19.5 + 17.5)/2 =
                // 18.5 mm before the cosine of the tooth angle is applied.
                MidRadius_rm = _formulas.MiddleRadius_rm(
                    shaftTipDiam: shaftTipDiameter,
                    hubTipDiam: hubTipDiameter,
                    shaftTipChamfer: shaftTipChamf,
                    hubTipChamfer: hubTipChamf,
                    toothAngle: geom.ToothAngle);
                #endregion
                #region WirkRadius_rw
                // The branch is chosen by Main.Type, not by the geometry type loaded into Input.
                // The base radius is passed already halved and in millimeters.
                WirkRadius_rw = _formulas.WirkRadiusCalc_rw(
                    shaftTipDiam: shaftTipDiameter,
                    hubTipDiam: hubTipDiameter,
                    shaftTipChamfer: shaftTipChamf,
                    hubTipChamfer: hubTipChamf,
                    toothAngle: geom.ToothAngle,
                    baseRadius: new DoubleDefaultUnitParameter(baseDiameter.In_mm() / 2, Length.Millimeter),
                    type: _input.Main.Type);
                #endregion
                #region GeomFactor_fG
                // The teeth number is rounded inside the formula. With fewer than two teeth the
                // sum is empty and fG is 0.
                GeomFactor_fG = _formulas.GeometryFactor_fG(
                    angle_aw: geom.ToothAngle,
                    teethNumber_z: geom.TeethNumber);
                double profileAngleRad_aw = geom.ToothAngle;
                #endregion
                #region LeverHeight_Hgr
                // Hgr divides by μ·fG, so fG = 0 or μ = 0 gives an infinite or NaN lever height,
                // which DefineCondition then compares against H.
                LeverHeight_Hgr = _formulas.LeverLength_Hgr(MidRadius_rm, profileAngleRad_aw, factors.CouplingFactor_mu, GeomFactor_fG);
                #endregion
                #region EffectiveToothHeight_hw
                // Example: tip diameters 40 and 36 mm give hw = (40 − 36)/2 = 2 mm.
                EffectiveToothHeight_hw = _formulas.ActPressureHeight_hw(shaftTipDiameter, hubTipDiameter);
                #endregion
                #region EqualDiamForTorsion_dh1
                // Example: df1 = 36 mm, da1 = 40 mm and ch1 = 0.5 give 36 + 0.5·0.9·4 = 37.8 mm.
                EqualDiamForTorsion_dh1 = _formulas.EqualDaimForTorsion_dh1(shaftRootDiameter, factors.GeomFactor_ch1, shaftTipDiameter);
                #endregion
                #region EqualDiamForTorsion_dh2
                // Example: df2 = 40 mm, da2 = 36 mm and ch2 = 0.5 give 40 − 0.5·0.9·4 = 38.2 mm.
                EqualDiamForTorsion_dh2 = _formulas.EqualDaimForTorsion_dh2(hubRootDiameter, factors.GeomFactor_ch2, hubTipDiameter);
                #endregion
                #region ResistMoment_Wt
                // Example: dh1 = 20 mm and no bore give π·20⁴/(16·20) = 500π ≈ 1570.8.
                ResistMoment_Wt = _formulas.ResistMoment_Wt1(
                    diam_dh1: EqualDiamForTorsion_dh1,
                    diam_di1: shaftTearDiameter);
                #endregion
                #region ResistMoment_Wb
                // Same diameters as Wt but with a divisor of 32, so Wb is half of Wt, for example
                // ≈ 785.4 for dh1 = 20 mm.
                ResistMoment_Wb = _formulas.BendingMomentResist_Wb(
                    equivalentDiam_dh1: EqualDiamForTorsion_dh1,
                    shaftInnerDiam_di: shaftTearDiameter);
                #endregion                               
                // All three lengths are passed via In_mm, so H, which is stored in meters, is
                // compared in the same unit as Hgr and rw.
                Condition = _formulas.DefineCondition(_input.Centering, IdealLever_H.In_mm(), LeverHeight_Hgr.In_mm(), WirkRadius_rw.In_mm());
                // The pressure diameters are the opposite part's tip diameters: dD1 for the shaft
                // is the hub tip diameter, and dD2 for the hub is the shaft tip diameter.
                PressureDiam_dD1 = geom.HubTipDiameter;
                PressureDiam_dD2 = geom.ShaftTipDiameter;
                // Computed in square meters. Example: dh1 = 20 mm with no bore gives π·0.02²/4 ≈
                // 3.14e−4 m².
                Area_Ah1 = _formulas.SectionArea_Ah(
                    equivalentDiam_dh: EqualDiamForTorsion_dh1,
                    diam_di: shaftTearDiameter);
                // Divides Ah1 by the teeth number and keeps its unit, so Az1 is in square meters
                // like Ah1.
                Area_Az1 = _formulas.Area_Az1(Area_Ah1, geom.TeethNumber);
                Area_Ah2 = _formulas.SectionArea_Ah(
                    equivalentDiam_dh: EqualDiamForTorsion_dh2,
                    diam_di: shaftTearDiameter);
                // Half of hw times the shaft tooth thickness in square millimeters. For example hw
                // = 2 mm and s2 = 3 mm give 3 mm².
                Area_Az2 = _formulas.Area_Az2(wirkHeight_hw: EffectiveToothHeight_hw, toothThick_s2: geom.ShaftToothThickMax);
                // Written into the input geometry as a new object, so Stresses and the parameter
                // list see the recomputed minimum.
                geom.HubOuterDiameter_de2min = _formulas.HubDiam_e2min(geom.Module, geom.TeethNumber, geom.Shift_x);
                // Zero stands for an outer diameter that was not given and falls back to the
                // computed minimum, the same rule Stresses uses.
                var outerDiamOfHub_de2 = (geom.HubOuterDiam_de2 == 0) ? geom.HubOuterDiameter_de2min : geom.HubOuterDiam_de2;
                // Example: de2 = 40 mm and dh2 = 20 mm give π·(2560000 − 160000)/16/20 ≈ 23562
                // mm⁴.
                MomentOfInertia_It2 = _formulas.MomentOfInertia_It2(diam_de2: outerDiamOfHub_de2, diam_dh2: EqualDiamForTorsion_dh2);
                // Same expression as It2 but divided by 32 instead of 16, so for the same
                // diameters it is half of It2, for example ≈ 11781.
                BendingLoadMoment_Ib2 = _formulas.BendingLoadMoment_Ib2(equivalentDiam_dh2: EqualDiamForTorsion_dh2, outerDiam_de2: outerDiamOfHub_de2);
                // Replaces the input's maximum bore. Example: m = 2, z = 10 and x = 0 give
                // 2·(0.7·11.749 − 2.7) ≈ 11.049 mm. Stresses reads it later in the same run.
                geom.HoleInShaftDiameterMax = _formulas.InnerDiam_di1max(geom.Module, geom.TeethNumber, geom.Shift_x);
                // Example: da2 = 36 mm and df2 = 40 mm give 0.53·76 = 40.28 mm, stored as 0.04028
                // m.
                factor_domega2 = _formulas.InnenDiam_domega2(hubTipDiameter, hubRootDiameter).In_meter();
            }
            /// <summary>
            /// Copies every result field and the condition from another instance. The private input
            /// and formulas links stay as they were.
            /// </summary>
            public void Assign(CalculatedIntermidValues other)
            {
                EffectiveToothHeight_hw = other.EffectiveToothHeight_hw;
                MidRadius_rm = other.MidRadius_rm;
                WirkRadius_rw = other.WirkRadius_rw;
                VectorForce_Q = other.VectorForce_Q;
                IdealLever_H = other.IdealLever_H;
                GeomFactor_fG = other.GeomFactor_fG;
                LeverHeight_Hgr = other.LeverHeight_Hgr;
                EqualDiamForTorsion_dh1 = other.EqualDiamForTorsion_dh1;
                EqualDiamForTorsion_dh2 = other.EqualDiamForTorsion_dh2;
                ResistMoment_Wt = other.ResistMoment_Wt;
                ResistMoment_Wb = other.ResistMoment_Wb;
                PressureDiam_dD1 = other.PressureDiam_dD1;
                PressureDiam_dD2 = other.PressureDiam_dD2;
                Area_Ah1 = other.Area_Ah1;
                Area_Ah2 = other.Area_Ah2;
                Area_Az1 = other.Area_Az1;
                Area_Az2 = other.Area_Az2;
                factor_domega2 = other.factor_domega2;
                MomentOfInertia_It2 = other.MomentOfInertia_It2;
                BendingLoadMoment_Ib2 = other.BendingLoadMoment_Ib2;

                Condition = other.Condition;
            }
        }
        /// <summary>
        /// Dimensionless factors for one calculation. Each starts at 1, and the constructor
        /// recomputes all of them from a CaclInput snapshot of the input and the intermediate
        /// values.
        /// </summary>
        internal class Factors
        {
            public Factors(Formulas formulas, CalculatedIntermidValues intermid, InputData conectionInput)
            {
                Calculate(formulas, intermid, conectionInput);
            }

            /// <summary>
            /// Width factor. It also feeds ks2a and ks2e and scales the flank pressure ps into
            /// pmax.
            /// </summary>
            public double WidthFactor_kb { get; set; } = 1;
            public double WearFactor_G { get; set; } = 1;
            /// <summary>
            /// Volume factor. It scales the flank normal force and enters the shaft and hub kerb
            /// stresses.
            /// </summary>
            public double FormFactor_kfi { get; set; } = 1;
            public double FormFactor_kax1z { get; set; } = 1;
            public double FormFactor_kax1d { get; set; } = 1;
            public double FormFactor_kax2a { get; set; } = 1;
            public double FormFactor_kax2e { get; set; } = 1;
            public double FormFactor_kt1d { get; set; } = 1;
            public double FormFactor_kt1z { get; set; } = 1;
            public double FormFactor_kt2a { get; set; } = 1;
            public double FormFactor_kt2e { get; set; } = 1;
            public double FormFactor_ks1d { get; set; } = 1;
            public double FormFactor_ks1z { get; set; } = 1;
            public double FormFactor_ks2a { get; set; } = 1;
            public double FormFactor_ks2e { get; set; } = 1;
            public double FormFactor_akk1d { get; set; } = 1;
            public double FormFactor_akk1z { get; set; } = 1;
            public double FormFactor_akk2 { get; set; } = 1;
            public double FormFactor_akt1 { get; set; } = 1;
            public double FormFactor_akt2 { get; set; } = 1;
            public double FormFactor_akb1 { get; set; } = 1;
            public double FormFactor_akb2 { get; set; } = 1;
            public double FormFactor_akax1 { get; set; } = 1;
            public double FormFactor_akax2 { get; set; } = 1;
            public double FormFactor_akomega2 { get; set; } = 1;
            public double FormFactor_akfi1d { get; set; } = 1;
            public double FormFactor_akfi1z { get; set; } = 1;
            public double FormFactor_akfi2 { get; set; } = 1;
            /// <summary>
            /// Correction factors for the kerb stresses. Only Ya1d varies, through the LoadArt
            /// setting.
            /// </summary>
            public double CorrectionFactor_Ya1z { get; set; } = 1;
            public double CorrectionFactor_Ya1d { get; set; } = 1;
            public double CorrectionFactor_Ya2 { get; set; } = 1;

            /// <summary>
            /// WidthFactor_kb is computed first because FormFactor_ks2a and ks2e are derived from
            /// it. Every other factor depends only on the CaclInput values gathered at the start.
            /// </summary>
            public void Calculate(Formulas formulas, CalculatedIntermidValues intermid, InputData conectionInput)
            {
                CaclInput input = new CaclInput();
                input.SetData(conectionInput, intermid);
                #region Коэф_Фактор
                // Uses the teeth number, shift, tooth width b and base diameter.
                WidthFactor_kb = formulas.WidthFactor_kb(input.TeethNumber_z, input.Shift_x, input.TeethWidth_b, input.BaseDiam_bd);

                double coupFactor_mu = input.CouplFactor_mu;

                WearFactor_G = formulas.WearFactor_G(input.WirkRadius_rw, input.IdealLever_H, coupFactor_mu);

                var teilugGesamtAbweichung_Fp = input.TotalDeviation_Fp;
                var pitch_p = input.Pitch_p;
                var jtm = input.Jtm;
                var elastModulHub_E1 = input.ElastModulHub_E1;
                var elastModulShaft_E2 = input.ElastModulShaft_E2;

                // Combines the torque, transverse force Q, flank play Jtm, pitch and both elastic
                // moduli, so it changes with the loads as well as with the geometry.
                FormFactor_kfi = formulas.VolumeFactor_kfi(input.TeethNumber_z, input.TeethWidth_b, input.WirkHeight_hw, input.Torque_T, input.WirkRadius_rw, input.ResShearForce_Q, teilugGesamtAbweichung_Fp, pitch_p, jtm, elastModulHub_E1, elastModulShaft_E2);

                #region FormFactor_akax1z
                // Both kax factors take the foot rounding pf1 taken from the hub root chamfer, the
                // module and the teeth number.
                FormFactor_kax1z = formulas.FormFactor_kax1z(input.FootRound_pf1, input.Module_m, input.TeethNumber_z);
                #endregion

                #region FormFactor_akax1d
                FormFactor_kax1d = formulas.FormFactor_kax1d(input.FootRound_pf1, input.Module_m, input.TeethNumber_z);
                #endregion
                // The hub axial factors are constant 1.
                FormFactor_kax2a = formulas.FormFactor_kax2a();
                FormFactor_kax2e = formulas.FormFactor_kax2e();

                // The shaft torsion factor kt1d grows when the ratio b/db falls below 0.6, while
                // kt1z depends on z only.
                FormFactor_kt1d = formulas.FormFactor_kt1d(input.TeethNumber_z, input.BaseDiam_bd, input.TeethWidth_b);
                FormFactor_kt1z = formulas.FormFactor_kt1z(input.TeethNumber_z);
                // Both hub torsion factors are 0, so the torsion term drops out of the two hub
                // equivalent stresses.
                FormFactor_kt2a = formulas.FormFactor_kt2a();
                FormFactor_kt2e = formulas.FormFactor_kt2e();

                // Both shaft kerb-effect factors depend on z and on the ratio b/db.
                FormFactor_ks1d = formulas.FormFactor_ks1d(input.TeethNumber_z, input.BaseDiam_bd, input.TeethWidth_b);
                FormFactor_ks1z = formulas.FormFactor_ks1z(input.TeethNumber_z, input.BaseDiam_bd, input.TeethWidth_b);
                // Both hub kerb-effect factors equal (1 + kb)/2.
                FormFactor_ks2a = formulas.FormFactor_ks2a(WidthFactor_kb);
                FormFactor_ks2e = formulas.FormFactor_ks2e(WidthFactor_kb);

                // Both use the shift, the teeth number and the ratio pf1/m, with different
                // coefficients.
                FormFactor_akk1d = formulas.FormFactor_akk1d(input.Shift_x, input.TeethNumber_z, input.FootRound_pf1, input.Module_m);
                FormFactor_akk1z = formulas.FormFactor_akk1z(input.Shift_x, input.TeethNumber_z, input.FootRound_pf1, input.Module_m);

                #region FormFactor_akk2
                FormFactor_akk2 = formulas.FormFactor_akk2(input.Shift_x, input.TeethNumber_z, input.FootRound_pf1, input.Module_m);
                #endregion                
                // Example: pf1/m = 1 and z = 8 give 1.39 + 0.08 − 0.03 = 1.44.
                FormFactor_akt1 = formulas.Factor_akt1(input.FootRound_pf1, input.Module_m, input.TeethNumber_z);
                // Uses the product pf2·m and returns 0 when the product is not positive.
                FormFactor_akt2 = formulas.Factor_akt2(input.FootRound_pf2, input.Module_m);
                // Constant form numbers: 1 for shaft bending and for both axial stresses, 1.2 for
                // hub bending.
                FormFactor_akb1 = formulas.Factor_akb1();
                FormFactor_akb2 = formulas.Factor_akb2();
                FormFactor_akax1 = formulas.Factor_akax1();
                FormFactor_akax2 = formulas.Factor_akax2();
                // Depends only on pf1/m and z.
                FormFactor_akomega2 = formulas.FormFactor_akomega2(input.FootRound_pf1, input.Module_m, input.TeethNumber_z);
                // The z and d variants share their inputs and differ only in the leading
                // coefficient, 0.15 or 0.21 divided by pf/m.
                FormFactor_akfi1d = formulas.FormFactor_akfi1d(input.FootRound_pf1, input.Module_m, input.TeethNumber_z, input.WirkHeight_hw, input.PressureDiam_dD1, input.WirkAngle, input.PressureAngle, input.ToothThick_s2, input.Pitch_p);
                FormFactor_akfi1z = formulas.FormFactor_akfi1z(input.FootRound_pf1, input.Module_m, input.TeethNumber_z, input.WirkHeight_hw, input.PressureDiam_dD1, input.WirkAngle, input.PressureAngle, input.ToothThick_s2, input.Pitch_p);

                var f = input.FootRound_pf1;
                var m = input.Module_m;
                var z = input.TeethNumber_z;

                var wirkFlankHeight_hw = input.WirkHeight_hw;
                var pressDiam_dD2 = input.PressureDiam_dD2;
                var wirkAngle = input.WirkAngle;
                var profileAngle = input.PressureAngle;

                // The hub counterpart of akfi1, using the hub pressure diameter dD2 and the
                // profile angle directly instead of PressAngle_aD1.
                FormFactor_akfi2 = formulas.FormFactor_akfi2(f, m, z, wirkFlankHeight_hw, pressDiam_dD2, wirkAngle, profileAngle);

                // Ya1z and Ya2 are constant 1. Ya1d is 0.75, 1 or 1.25 depending on Load.
                CorrectionFactor_Ya1z = formulas.CorrectionFactor_Ya1z();
                CorrectionFactor_Ya1d = formulas.CorrectionFactor_Ya1d(input.Load);
                CorrectionFactor_Ya2 = formulas.CorrectionFactor_Ya2();
                #endregion
            }
            #region CalcInput
            /// <summary>
            /// Flat snapshot of the values the factor formulas need, gathered once from the input
            /// and the intermediate results. Several properties refer to the same parameter objects
            /// as the input rather than copies of them.
            /// </summary>
            internal class CaclInput
            {
                public double Module_m { get; set; }
                public double TeethNumber_z { get; set; }
                public DoubleDefaultUnitParameter FootRound_pf1 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter FootRound_pf2 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleParameter Shift_x { get; set; } = new DoubleParameter(0);
                public DoubleDefaultUnitParameter TeethWidth_b { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter BaseDiam_bd { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter WirkRadius_rw { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter IdealLever_H { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public double CouplFactor_mu { get; set; }
                public DoubleDefaultUnitParameter WirkHeight_hw { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter Torque_T { get; set; } = new DoubleDefaultUnitParameter(10, Torque.NewtonMeter);
                public DoubleDefaultUnitParameter ResShearForce_Q { get; set; } = new DoubleDefaultUnitParameter(10, Force.Newton);
                public DoubleDefaultUnitParameter TotalDeviation_Fp { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleParameter Pitch_p { get; set; } = new DoubleParameter(0);
                public DoubleDefaultUnitParameter ElastModulHub_E1 { get; set; } = new DoubleDefaultUnitParameter(10, Pressure.Megapascal);
                public DoubleDefaultUnitParameter ElastModulShaft_E2 { get; set; } = new DoubleDefaultUnitParameter(10, Pressure.Megapascal);
                public DoubleDefaultUnitParameter RootDiam_Df1 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter EquivalentDiam_dh1 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter EquivalentDiam_dh2 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter Diam_di { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter ToothThick_s2 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public LoadArt Load { get; set; }
                public DoubleDefaultUnitParameter PressureAngle { get; set; } = new DoubleDefaultUnitParameter(1.5, Angle.Radian);
                public DoubleDefaultUnitParameter PressureDiam_dD1 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter PressureDiam_dD2 { get; set; } = new DoubleDefaultUnitParameter(10, Length.Millimeter);
                public DoubleDefaultUnitParameter WirkAngle { get; set; } = new DoubleDefaultUnitParameter(1.5, Angle.Radian);
                /// <summary>
                /// The foot rounding for shaft and hub is the hub root chamfer. The pitch is π·m,
                /// so m = 2 gives p ≈ 6.283 mm. Jtm is the hub tooth thickness limit minus the
                /// shaft one in millimeters, for example 3.2 − 3.0 = 0.2 mm.
                /// </summary>
                public void SetData(InputData input, CalculatedIntermidValues intermid)
                {
                    FootRound_pf1 = input.Geometry.HubRootChamfer;
                    // pf2 is the same parameter object as pf1, not a separate value.
                    FootRound_pf2 = FootRound_pf1;
                    Module_m = input.Geometry.Module.Value;
                    TeethNumber_z = input.Geometry.TeethNumber.Value;
                    Shift_x = input.Geometry.Shift_x;
                    TeethWidth_b = input.Geometry.TeethLength;
                    BaseDiam_bd = input.Geometry.BaseDiameter;
                    WirkRadius_rw = intermid.WirkRadius_rw;
                    IdealLever_H = intermid.IdealLever_H;
                    Torque_T = input.Loads.RotationMoment;
                    ResShearForce_Q = intermid.VectorForce_Q;
                    // Built as a plain DoubleParameter, which the formulas use as millimeters.
                    Pitch_p = new DoubleParameter(Module_m * Math.PI);
                    Jtm = input.Geometry.HubToothThickMax.In_mm() - input.Geometry.ShaftToothThickMax.In_mm();
                    ElastModulHub_E1 = input.Material.ElastModulHub_E1;
                    ElastModulShaft_E2 = input.Material.ElastModulShaft_E2;
                    RootDiam_Df1 = input.Geometry.ShaftRootDiameter;
                    EquivalentDiam_dh1 = intermid.EqualDiamForTorsion_dh1;
                    EquivalentDiam_dh2 = intermid.EqualDiamForTorsion_dh2;
                    Diam_di = input.Geometry.HoleInShaftDiameter;
                    ToothThick_s2 = input.Geometry.ShaftToothThickMax;
                    Load = input.Load;
                    // The profile angle and the working angle below both take the single
                    // ToothAngle, so tan(aw) − tan(profile) cancels in PressAngle_aD1.
                    PressureAngle = input.Geometry.ToothAngle;
                    PressureDiam_dD1 = intermid.PressureDiam_dD1;
                    PressureDiam_dD2 = intermid.PressureDiam_dD2;
                    WirkHeight_hw = intermid.EffectiveToothHeight_hw;
                    WirkAngle = input.Geometry.ToothAngle;
                }
                /// <summary>
                /// Flank play. It enters VolumeFactor_kfi as f0 = 50·Jtm/p. Zero play makes f0 = 0
                /// and k_V = 1.
                /// </summary>
                public double Jtm { get; set; }
            }
            #endregion
        }
        /// <summary>
        /// Flank forces and pressures of one calculation. They are built after the intermediate
        /// values and factors, whose condition, acting radius, wear, volume and width factors they
        /// read.
        /// </summary>
        internal class CalculatedLoads
        {
            private Formulas formulas { get; set; }
            private InputData Input { get; }
            private Factors factors { get; }
            private CalculatedIntermidValues values { get; set; }
            public DoubleDefaultUnitParameter SidePressure_ps { get; set; } = new DoubleDefaultUnitParameter(0, Pressure.NewtonPerSquareMeter);
            public DoubleDefaultUnitParameter MaxSidePressure_pmax { get; set; } = new DoubleDefaultUnitParameter(0, Pressure.NewtonPerSquareMeter);
            public DoubleDefaultUnitParameter MaxSideNormForce_Fmax { get; set; } = new DoubleDefaultUnitParameter(0, Force.Newton);
            public DoubleDefaultUnitParameter RequirdForceUnderLoad_Fmuax { get; set; } = new DoubleDefaultUnitParameter(0, Force.Newton);
            public CalculatedLoads() { }
            public CalculatedLoads(Formulas _formulas, InputData _input, CalculatedIntermidValues _values, Factors factors)
            {
                formulas = _formulas;
                Input = _input;
                values = _values;
                this.factors = factors;
                Calculate();
            }
            /// <summary>
            /// Fmax must come first because ps is derived from it, and pmax from ps. Fmuax depends
            /// on none of the other three.
            /// </summary>
            public void Calculate()
            {
                var geom = Input.Geometry;
                var loads = Input.Loads;
                var torque = loads.RotationMoment;
                // Example for condition III: T = 150 N·m, rw = 0.02 m, kfi = 1 and z = 10 give
                // 150/(0.02·10) = 750 N.
                MaxSideNormForce_Fmax = formulas.MaxNormalForceCalc_Fmax(
                    condition: values.Condition,
                    torque_T: loads.RotationMoment,
                    actingRadius_rw: values.WirkRadius_rw,
                    partsWearfactor_G: factors.WearFactor_G,
                    coupFactor_mu: Input.Factors.CouplingFactor_mu,
                    resShearForce_Q: values.VectorForce_Q,
                    dimsFactor_kfi: factors.FormFactor_kfi,
                    teethNumber_z: geom.TeethNumber,
                    geomFactor_fg: values.GeomFactor_fG);

                // Example for condition III: μ = 0.15, T = 150 N·m and rw = 0.02 m give 0.15·7500
                // = 1125 N.
                RequirdForceUnderLoad_Fmuax = formulas.AxialForceCalc_Fmuax(
                    condition: values.Condition,
                    torque_T: loads.RotationMoment,
                    actingRadius_rw: values.WirkRadius_rw,
                    partsWearfactor_G: factors.WearFactor_G,
                    resShearForce_Q: values.VectorForce_Q,
                    geomFactor_fg: values.GeomFactor_fG,
                    coupFactor_mu: Input.Factors.CouplingFactor_mu);

                // Example: Fmax = 750 N, aw = 0, b = 30 mm and hw = 2 mm give 750/(0.03·0.002) =
                // 12.5 MPa, returned in pascals.
                SidePressure_ps = formulas.MaxSideFitPressure_ps(
                    normSideForce_Fmax: MaxSideNormForce_Fmax,
                    actAngle_aw: geom.ToothAngle,
                    generalTeethThick_b: geom.TeethLength,
                    actPressHeight_hw: values.EffectiveToothHeight_hw);

                // Scales ps by kb and keeps ps's unit. For example 12.5 MPa with kb = 1.2 gives 15
                // MPa.
                MaxSidePressure_pmax = formulas.MaxFitPressure_pmax(SidePressure_ps, factors.WidthFactor_kb);
            }

            /// <summary>
            /// Copies the four results. The private input, factors and formulas links stay as they
            /// were.
            /// </summary>
            public void Assign(CalculatedLoads other)
            {
                SidePressure_ps = other.SidePressure_ps;
                MaxSidePressure_pmax = other.MaxSidePressure_pmax;
                MaxSideNormForce_Fmax = other.MaxSideNormForce_Fmax;
                RequirdForceUnderLoad_Fmuax = other.RequirdForceUnderLoad_Fmuax;
            }
        }
        /// <summary>
        /// Nominal and peak stresses for the shaft (suffix 1) and the hub (suffix 2), combined at
        /// the end into the equivalent stresses sigmav1 and sigmav2 that Checker tests. Every
        /// stress is set only by Calculate or Assign.
        /// </summary>
        internal class Stresses
        {
            private InputData input { get; set; }
            private CalculatedIntermidValues values { get; set; }
            private Formulas formulas { get; set; }
            private Factors factors { get; set; }
            /// <summary>
            /// Holds the CalculatedLoads of the same run. ps, Fmax and Fmuax are read from it.
            /// </summary>
            private CalculatedLoads allowed { get; set; }
            public DoubleDefaultUnitParameter TorsionStress_tautn1 { get; set; }
            public DoubleDefaultUnitParameter TorsionStress_tautn2 { get; set; }
            public DoubleDefaultUnitParameter TorsionStress_taumax1 { get; set; }
            public DoubleDefaultUnitParameter TorsionStress_taumax2 { get; set; }
            public DoubleDefaultUnitParameter ShaftWasherStress_sigmass1z { get; set; }
            public DoubleDefaultUnitParameter ShaftWasherStress_sigmass1d { get; set; }
            public DoubleDefaultUnitParameter ShaftWasherStress_sigmass2 { get; set; }
            public DoubleDefaultUnitParameter ShiftStress_tausn1 { get; set; }
            public DoubleDefaultUnitParameter BendingStress_sigmabn1a { get; set; }
            public DoubleDefaultUnitParameter BendingStress_sigmabn1u { get; set; }
            public DoubleDefaultUnitParameter BendingStress_sigmabn2 { get; set; }
            public DoubleDefaultUnitParameter BendingStress_sigmabmax1a { get; set; }
            public DoubleDefaultUnitParameter BendingStress_sigmabmax1u { get; set; }
            public DoubleDefaultUnitParameter BendingStress_sigmabmax2 { get; set; }
            public DoubleDefaultUnitParameter AxialForceStress_sigmaax1a { get; set; }
            public DoubleDefaultUnitParameter AxialForceStress_sigmaax1u { get; set; }
            public DoubleDefaultUnitParameter AxialForceStress_sigmaax2 { get; set; }
            public DoubleDefaultUnitParameter EquivalentStress_sigmav1za { get; set; }
            public DoubleDefaultUnitParameter EquivalentStress_sigmav1da { get; set; }
            public DoubleDefaultUnitParameter EquivalentStress_sigmav1u { get; set; }
            public DoubleDefaultUnitParameter EquivalentStress_sigmav1 { get; set; }
            public DoubleDefaultUnitParameter EquivalentStress_sigmav2a { get; set; }
            public DoubleDefaultUnitParameter EquivalentStress_sigmav2e { get; set; }
            public DoubleDefaultUnitParameter EquivalentStress_sigmav2 { get; set; }
            public DoubleDefaultUnitParameter CentrifugStress_sigmaomegan2 { get; set; }
            public DoubleDefaultUnitParameter CentrifugStress_sigmaomegamax2 { get; set; }
            public Stresses()
            {
            }
            public Stresses(Formulas formulas, InputData input, Factors factors, CalculatedIntermidValues values, CalculatedLoads allowed)
            {
                this.formulas = formulas;
                this.values = values;
                this.input = input;
                this.factors = factors;
                this.allowed = allowed;
                Calculate();
            }
            /// <summary>
            /// All shaft stresses are set before the shaft comparison input is built, and all hub
            /// stresses before the hub input, because both inputs copy their values from this
            /// object when they are constructed.
            /// </summary>
            public void Calculate()
            {
                #region Общие_данные
                DoubleDefaultUnitParameter torque_T = input.Loads.RotationMoment;
                // Only the shaft torsion stress receives the torque already converted to N·m.
                // TwistStress_tautn2 takes the parameter and converts it itself.
                var torqueNewtonMeter_T = Unit.Convert(torque_T.Unit, Torque.NewtonMeter, torque_T.Value);
                DoubleDefaultUnitParameter bendingMoment_Mb1a = input.Loads.BendingMoment_Mb1a;
                DoubleDefaultUnitParameter bendingMoment_Mb1u = input.Loads.BendingMoment_Mb1u;
                DoubleDefaultUnitParameter bendingMoment_Mb2e = input.Loads.BendingMoment_Mb2e;
                DoubleDefaultUnitParameter axialForce_Fa = input.Loads.AxialForce_Fa;
                DoubleDefaultUnitParameter shaftTearDiameter = input.Geometry.HoleInShaftDiameter;
                // CalculatedIntermidValues wrote this into the input earlier in the same run.
                DoubleDefaultUnitParameter shaftTearDiameterMax = input.Geometry.HoleInShaftDiameterMax;
                #endregion

                #region TwistStress_tautn1
                // Divides the torque by the polar resisting moment Wt1, recomputed from dh1 and
                // the bore.
                TorsionStress_tautn1 = formulas.TwistStress_tautn1(
                    torque_T: torqueNewtonMeter_T,
                    diam_dh1: values.EqualDiamForTorsion_dh1,
                    diam_di1: shaftTearDiameter);
                #endregion

                #region TwistStress_taumax1
                // The peak stress is the nominal one times akt1. For example 40 MPa with akt1 =
                // 1.44 gives 57.6 MPa.
                TorsionStress_taumax1 = formulas.TwistStress_taumax1(
                    formNumber_alfakt: factors.FormFactor_akt1,
                    twistStress_tautn: TorsionStress_tautn1);
                #endregion

                #region ShaftWasherStress_sigmass1z                
                // With no bore the diameter ratio is 1 and the bracket reduces to akk1z + kfi1z·(1
                // − 1/kfi). With kfi = 1 only Ya1z·ps·akk1z remains.
                ShaftWasherStress_sigmass1z = formulas.TotalStess_sigmaS1z(
                    coorFactor_Ya1z: factors.CorrectionFactor_Ya1z,
                    sidePressure_ps: allowed.SidePressure_ps,
                    formFactor_akk1z: factors.FormFactor_akk1z,
                    formFactor_kfi1z: factors.FormFactor_akfi1z,
                    volumeFactor_kfi: factors.FormFactor_kfi,
                    pressureDiam_dD1: values.PressureDiam_dD1,
                    shaftInnerDiam_di1: shaftTearDiameter);
                #endregion

                #region ShaftWasherStress_sigmass1d
                // With no bore this reduces to Ya1d·ps·(akk1d + kf1d − 1/kfi).
                ShaftWasherStress_sigmass1d = formulas.TotalStress_sigmaS1d(
                    coorFactor_Ya1d: factors.CorrectionFactor_Ya1d,
                    sidePressure_ps: allowed.SidePressure_ps,
                    formFactor_akk1d: factors.FormFactor_akk1d,
                    formFactor_kf1d: factors.FormFactor_akfi1d,
                    volumeFactor_kfi: factors.FormFactor_kfi,
                    pressureDiam_dD1: values.PressureDiam_dD1,
                    shaftInnerDiam_di1: shaftTearDiameter);
                #endregion

                #region BendingStress_sigmabn1a
                // Both the a and u bending moments are divided by the same bending resisting
                // moment Wb.
                BendingStress_sigmabn1a = formulas.BendingStess_sigmabn1au(
                    bendingMoment_Mb1: bendingMoment_Mb1a,
                    bendingResistMoment_Wb1: values.ResistMoment_Wb);
                #endregion

                #region BendingStress_sigmabn1u
                BendingStress_sigmabn1u = formulas.BendingStess_sigmabn1au(
                    bendingMoment_Mb1: bendingMoment_Mb1u,
                    bendingResistMoment_Wb1: values.ResistMoment_Wb);
                #endregion

                #region BendingStress_sigmabmax1a
                // akb1 is constant 1, so both peak bending stresses equal their nominal values.
                BendingStress_sigmabmax1a = formulas.BendingStressMax_sigmabmax1(
                    formNumber_akb1: factors.FormFactor_akb1,
                    bendingStress_sigmabn1: BendingStress_sigmabn1a);
                #endregion

                #region BendingStress_sigmabmax1u
                BendingStress_sigmabmax1u = formulas.BendingStressMax_sigmabmax1(
                    formNumber_akb1: factors.FormFactor_akb1,
                    bendingStress_sigmabn1: BendingStress_sigmabn1u);
                #endregion

                #region ShiftStress_tausn1
                // The axial force is the shear force here. The hole-diameter test inside decides
                // whether a value or zero is returned.
                ShiftStress_tausn1 = formulas.BlowStressCalc_tausn1(
                    shearForce_FQ: axialForce_Fa,
                    areaOfEquivDiam_Ah1: values.Area_Ah1,
                    shaftInnerDiam_di: shaftTearDiameter,
                    shaftInnerDiam_dimax: shaftTearDiameterMax);
                #endregion

                #region AxialForceStress_sigmaax1a
                // The μ factor and Fmax come from this run. Whether Fa is below Fmuax chooses the
                // branch.
                AxialForceStress_sigmaax1a = formulas.AxialStressCalc_sigmaax1a(
                    formNumberForAxisStress_akax: factors.FormFactor_akax1,
                    wearFactor_mu: input.Factors.CouplingFactor_mu,
                    flankNormForce_Fmax: allowed.MaxSideNormForce_Fmax,
                    axisForce_Fax: axialForce_Fa,
                    shiftForceUnderLoad_Fmuax: allowed.RequirdForceUnderLoad_Fmuax,
                    loadedToothArea_Az1: values.Area_Az1);
                #endregion

                #region AxialForceStress_sigmaax1u
                // Uses the smaller of Fa and Fmuax, divided by Ah1 or, if Ah1 is zero, by the area
                // computed from dh1 and the bore.
                AxialForceStress_sigmaax1u = formulas.AxialStressCalc_sigmaax1u(
                    axisForce_Fax: axialForce_Fa,
                    shiftForceUnderLoad_Fmuax: allowed.RequirdForceUnderLoad_Fmuax,
                    equivalentDiam_dh: values.EqualDiamForTorsion_dh1,
                    shaftInnerDiam_di: shaftTearDiameter,
                    sectionAreaEquivalentDiam_Ah1: values.Area_Ah1);
                #endregion

                #region TwistStress_tautn2
                // Passes the hub equivalent diameter and It2 from the intermediate values together
                // with the unconverted torque parameter.
                TorsionStress_tautn2 = formulas.TwistStress_tautn2(
                    torque_T: torque_T,
                    momentOfInertia_It2: values.MomentOfInertia_It2,
                    equivalentDiameter_dh2: values.EqualDiamForTorsion_dh2);
                #endregion

                #region TwistStress_taumax2
                // The peak hub torsion stress is the nominal one times akt2.
                TorsionStress_taumax2 = formulas.TwistStress_tautmax2(
                    formNumberForTwist_akt2: factors.FormFactor_akt2,
                    twistStress_tautn2: TorsionStress_tautn2);
                #endregion

                #region KerbStress_sigmas2
                // A zero hub outer diameter falls back to the minimum diameter, as for the
                // centrifugal stress.
                ShaftWasherStress_sigmass2 = formulas.KerbStress_sigmas2(
                    coorFactor_Ya2: factors.CorrectionFactor_Ya2,
                    sidePressure_ps: allowed.SidePressure_ps,
                    formFactor_kk2: factors.FormFactor_akk2,
                    formFactor_kFi2: factors.FormFactor_akfi2,
                    outerDiamOfHub_de2: (input.Geometry.HubOuterDiam_de2 == 0) ? input.Geometry.HubOuterDiameter_de2min : input.Geometry.HubOuterDiam_de2,
                    pressureDiam_dD2: values.PressureDiam_dD2,
                    volumeFactor_kFi: factors.FormFactor_kfi);
                #endregion

                #region BendingStress_sigmabn2                    
                // Mb2e·dh2/(2·Ib2), with all three parameters converted to doubles.
                BendingStress_sigmabn2 = formulas.BendingStress_sigmabn2(
                    bendingMoment_Mb2e: bendingMoment_Mb2e,
                    equivalentDiam_dh2: values.EqualDiamForTorsion_dh2,
                    bendingLoadMoment_Ib2: values.BendingLoadMoment_Ib2);
                #endregion

                #region BendingStress_sigmabmax2
                // akb2 is 1.2, so the peak hub bending stress is 1.2 times the nominal one.
                BendingStress_sigmabmax2 = formulas.MaxBendingStress_sigmabmax2(
                    formNumber_akb2: factors.FormFactor_akb2,
                    bendingStress_abn2: BendingStress_sigmabn2);
                #endregion

                #region AxialForceStress_sigmaax2
                // Same branching on Fa against Fmuax as the shaft stress, but with the hub tooth
                // area Az2.
                AxialForceStress_sigmaax2 = formulas.Calc_sigmaax2(
                    formNumberForAxPressure_akx2: factors.FormFactor_akax2,
                    wearFactor_mu: input.Factors.CouplingFactor_mu,
                    flankNormForce_Fmax: allowed.MaxSideNormForce_Fmax,
                    loadedToothArea_Az2: values.Area_Az2,
                    axisForce_Fax: axialForce_Fa,
                    shiftForceUnderLoad_Fmuax: allowed.RequirdForceUnderLoad_Fmuax);
                #endregion

                #region CentrifugStress_sigmaomegan2                
                // The same zero-means-minimum rule for the hub outer diameter as for the kerb
                // stress. The inner diameter is already in meters.
                CentrifugStress_sigmaomegan2 = formulas.CentrifugalStress_sigmaOmegan2(
                    density_p: input.Material.Density_p,
                    angleVelocity_omega: input.Loads.AngleVelocity_omega,
                    hubOuterDiam_de2: (input.Geometry.HubOuterDiam_de2 == 0) ? input.Geometry.HubOuterDiameter_de2min : input.Geometry.HubOuterDiam_de2,
                    innerDiam_domega2: values.factor_domega2);
                #endregion

                #region CentrifugStress_sigmaomegamax2
                // Multiplies by the hub centrifugal form number.
                CentrifugStress_sigmaomegamax2 = formulas.CentrifugalStress_sigmaOmegan2max(
                    centrifugalStress_sigmaOmegan2: CentrifugStress_sigmaomegan2,
                    formNumberCentrifugal_akomega2: factors.FormFactor_akomega2);
                #endregion

                // Takes its values from this object at construction, so it has to be built after
                // every shaft stress above.
                var inputShaft = new Formulas.CompareStressInputShaft(factors, this);
                #region EquivalentStress_sigmav1za
                EquivalentStress_sigmav1za = formulas.ResulCompareStress_sigmav1za(inputShaft);
                #endregion

                #region EquivalentStress_sigmav1da
                EquivalentStress_sigmav1da = formulas.ResulCompareStress_sigmav1da(inputShaft);
                #endregion

                #region EquivalentStress_sigmav1u
                EquivalentStress_sigmav1u = formulas.ResulCompareStress_sigmav1u(inputShaft);
                #endregion

                #region EquivalentStress_sigmav1
                // The shaft result is the largest of the three variants. For example u = 52.9, da
                // = 61 and za = 58 give 61.
                EquivalentStress_sigmav1 = formulas.CompareStress_sigmav(EquivalentStress_sigmav1u, EquivalentStress_sigmav1da, EquivalentStress_sigmav1za);
                #endregion
                // Built after every hub stress above for the same reason as the shaft input.
                var inputHub = new Formulas.CompareStressInputHub(factors, this);
                #region EquivalentStress_sigmav2a
                EquivalentStress_sigmav2a = formulas.ResulCompareStress_sigmav2a(inputHub);
                #endregion

                #region EquivalentStress_sigmav2e
                EquivalentStress_sigmav2e = formulas.ResulCompareStress_sigmav2e(inputHub);
                #endregion

                #region EquivalentStress_sigmav2
                // The hub result is the larger of the e and a variants.
                EquivalentStress_sigmav2 = formulas.CompareStress_sigmav(EquivalentStress_sigmav2e, EquivalentStress_sigmav2a);
                #endregion
            }
            /// <summary>
            /// Copies all 26 stress values. The private links stay as they were.
            /// </summary>
            public void Assign(Stresses other)
            {
                TorsionStress_tautn1 = other.TorsionStress_tautn1;
                TorsionStress_taumax1 = other.TorsionStress_taumax1;
                ShaftWasherStress_sigmass1z = other.ShaftWasherStress_sigmass1z;
                ShaftWasherStress_sigmass1d = other.ShaftWasherStress_sigmass1d;
                ShiftStress_tausn1 = other.ShiftStress_tausn1;
                BendingStress_sigmabn1a = other.BendingStress_sigmabn1a;
                BendingStress_sigmabn1u = other.BendingStress_sigmabn1u;
                BendingStress_sigmabmax1a = other.BendingStress_sigmabmax1a;
                BendingStress_sigmabmax1u = other.BendingStress_sigmabmax1u;
                AxialForceStress_sigmaax1a = other.AxialForceStress_sigmaax1a;
                AxialForceStress_sigmaax1u = other.AxialForceStress_sigmaax1u;
                EquivalentStress_sigmav1za = other.EquivalentStress_sigmav1za;
                EquivalentStress_sigmav1da = other.EquivalentStress_sigmav1da;
                EquivalentStress_sigmav1u = other.EquivalentStress_sigmav1u;
                EquivalentStress_sigmav1 = other.EquivalentStress_sigmav1;
                TorsionStress_tautn2 = other.TorsionStress_tautn2;
                TorsionStress_taumax2 = other.TorsionStress_taumax2;
                ShaftWasherStress_sigmass2 = other.ShaftWasherStress_sigmass2;
                BendingStress_sigmabn2 = other.BendingStress_sigmabn2;
                BendingStress_sigmabmax2 = other.BendingStress_sigmabmax2;
                AxialForceStress_sigmaax2 = other.AxialForceStress_sigmaax2;
                CentrifugStress_sigmaomegan2 = other.CentrifugStress_sigmaomegan2;
                CentrifugStress_sigmaomegamax2 = other.CentrifugStress_sigmaomegamax2;
                EquivalentStress_sigmav2a = other.EquivalentStress_sigmav2a;
                EquivalentStress_sigmav2e = other.EquivalentStress_sigmav2e;
                EquivalentStress_sigmav2 = other.EquivalentStress_sigmav2;
            }
        }
        /// <summary>
        /// Formula collection with no fields. Each method maps its arguments to one quantity, and
        /// where the body says so it converts parameters to newtons, meters or millimeters before
        /// computing.
        /// </summary>
        internal class Formulas
        {
            #region PassLoadsOnShaftsCalc
            /// <summary>
            /// Adds the two force sets per axis before taking the vector length, so opposite
            /// components cancel. For example x-components of 10 and −10 N contribute nothing. The
            /// result is always in newtons.
            /// </summary>
            public DoubleDefaultUnitParameter VectorForce_Q(DoubleDefaultUnitParameter vectorForce_Fqx, DoubleDefaultUnitParameter vectorForce_Fqy, DoubleDefaultUnitParameter vectorForce_Fqz, DoubleDefaultUnitParameter vectorForce_Fmbx, DoubleDefaultUnitParameter vectorForce_Fmby, DoubleDefaultUnitParameter vectorForce_Fmbz)
            {
                var unit = Force.Newton;
                var vectorForce_Fqx_newton = vectorForce_Fqx.Unit.ConvertTo(unit, vectorForce_Fqx.Value);
                var vectorForce_Fqy_newton = vectorForce_Fqy.Unit.ConvertTo(unit, vectorForce_Fqy.Value);
                var vectorForce_Fqz_newton = vectorForce_Fqz.Unit.ConvertTo(unit, vectorForce_Fqz.Value);
                var vectorForce_Fmbx_newton = vectorForce_Fmbx.Unit.ConvertTo(unit, vectorForce_Fmbx.Value);
                var vectorForce_Fmby_newton = vectorForce_Fmby.Unit.ConvertTo(unit, vectorForce_Fmby.Value);
                var vectorForce_Fmbz_newton = vectorForce_Fmbz.Unit.ConvertTo(unit, vectorForce_Fmbz.Value);

                var x = vectorForce_Fqx_newton + vectorForce_Fmbx_newton;
                x *= x;
                var y = vectorForce_Fqy_newton + vectorForce_Fmby_newton;
                y *= y;
                var z = vectorForce_Fqz_newton + vectorForce_Fmbz_newton;
                z *= z;

                return new DoubleDefaultUnitParameter(Math.Sqrt(x + y + z), unit);
            }
            /// <summary>
            /// Example: rm = 18.5 mm, aw = 0, μ = 1 and fG = 0.5 give 18.5/0.5 = 37 mm. The
            /// arguments come in as doubles, and the result is labelled millimeters.
            /// </summary>
            public DoubleDefaultUnitParameter LeverLength_Hgr(double middleRadius_rm, double pressAngleRad_aw, double coupFactor_mu, double geometryFactor_fG)
            {
                return new DoubleDefaultUnitParameter(middleRadius_rm * Math.Cos(pressAngleRad_aw) / (coupFactor_mu * geometryFactor_fG), Length.Millimeter);
            }
            /// <summary>
            /// Straight splines use the mean of the reduced tip radii without a cosine. Involute
            /// splines use the base radius. Every other type uses MiddleRadius_rm, which includes
            /// the cosine of the tooth angle.
            /// </summary>
            public DoubleDefaultUnitParameter WirkRadiusCalc_rw(DoubleDefaultUnitParameter shaftTipDiam, DoubleDefaultUnitParameter hubTipDiam, DoubleDefaultUnitParameter shaftTipChamfer, DoubleDefaultUnitParameter hubTipChamfer, DoubleDefaultUnitParameter toothAngle, DoubleDefaultUnitParameter baseRadius, SplineType type)
            {
                double result = 0;
                if (type == SplineType.Straight)
                {
                    result = StraightWirkRadius_rw(shaftTipDiam, hubTipDiam, shaftTipChamfer, hubTipChamfer);
                }
                else if (type == SplineType.Involute)
                {
                    result = baseRadius.In_mm();
                }
                else
                {
                    result = SerrationWirkRadius_rw(shaftTipDiam, hubTipDiam, shaftTipChamfer, hubTipChamfer, toothAngle);
                }
                return new DoubleDefaultUnitParameter(result, Length.Millimeter);
            }
            /// <summary>
            /// Example: tip diameters 40 and 36 mm with 0.5 mm chamfers give (19.5 + 17.5)/2 = 18.5
            /// mm.
            /// </summary>
            private double StraightWirkRadius_rw(double shaftTipDiam, double hubTipDiam, double shaftTipChamfer, double hubTipChamfer)
            {
                return ((shaftTipDiam / 2 - shaftTipChamfer) + (hubTipDiam / 2 - hubTipChamfer)) / 2;
            }
            private double InvoluteWirkRadius_rw(double baseRadius)
            {
                return baseRadius;
            }
            /// <summary>
            /// Delegates to MiddleRadius_rm, so for serration splines rw equals rm.
            /// </summary>
            private DoubleDefaultUnitParameter SerrationWirkRadius_rw(DoubleDefaultUnitParameter shaftTipDiam_d1, DoubleDefaultUnitParameter hubTipDiam_da2, DoubleDefaultUnitParameter shaftTipChamfer, DoubleDefaultUnitParameter hubTipChamfer, DoubleDefaultUnitParameter toothAngle)
            {
                return MiddleRadius_rm(shaftTipDiam_d1, hubTipDiam_da2, shaftTipChamfer, hubTipChamfer, toothAngle);
            }
            /// <summary>
            /// Converts the torque to N·m and the force to newtons, so the quotient, and the stored
            /// unit, is meters.
            /// </summary>
            public DoubleDefaultUnitParameter HebelArm_H(DoubleDefaultUnitParameter drehMoment, DoubleDefaultUnitParameter force_Q)
            {
                double result = 0;
                var dM = drehMoment.Unit.ConvertTo(Torque.NewtonMeter, drehMoment.Value);
                var forQ = force_Q.Unit.ConvertTo(Force.Newton, force_Q.Value);
                // A zero force returns a lever arm of 0 instead of dividing by zero.
                // DefineCondition then sees H = 0.
                if (force_Q != 0)
                {
                    result = dM / forQ;
                }
                return new DoubleDefaultUnitParameter(result, Length.Meter);
            }
            /// <summary>
            /// Mean of the two reduced tip radii times the cosine of the tooth angle. Example: 40
            /// and 36 mm with 0.5 mm chamfers give 18.5 mm at 0°, and 18.5·0.866 ≈ 16.02 mm at 30°.
            /// </summary>
            public DoubleDefaultUnitParameter MiddleRadius_rm(DoubleDefaultUnitParameter shaftTipDiam, DoubleDefaultUnitParameter hubTipDiam, DoubleDefaultUnitParameter shaftTipChamfer, DoubleDefaultUnitParameter hubTipChamfer, DoubleDefaultUnitParameter toothAngle)
            {
                return new DoubleDefaultUnitParameter((shaftTipDiam.In_mm() / 2 - shaftTipChamfer.In_mm() + (hubTipDiam.In_mm() / 2 - hubTipChamfer.In_mm())) / 2 * Math.Cos(toothAngle.In_Rad()), Length.Millimeter);
            }
            #endregion

            #region NormalForceCalc
            public DoubleDefaultUnitParameter MaxNormalForceCalc_Fmax(LoadConditionAdd condition, DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, double partsWearfactor_G, double coupFactor_mu, DoubleDefaultUnitParameter resShearForce_Q, double dimsFactor_kfi, double teethNumber_z, double geomFactor_fg)
            {
                double result;
                if (condition == LoadConditionAdd.ConditionI)
                {
                    result = MaxNormalForceCalc_FmaxBzI(torque_T, actingRadius_rw, partsWearfactor_G, resShearForce_Q, dimsFactor_kfi, teethNumber_z, geomFactor_fg);
                }
                else if (condition == LoadConditionAdd.ConditionII)
                {
                    result = MaxNormalForceCalc_FmaxBzII(torque_T, actingRadius_rw, coupFactor_mu, resShearForce_Q, dimsFactor_kfi, teethNumber_z, geomFactor_fg);
                }
                else
                {
                    result = MaxNormalForceCalc_FmaxBzIII(torque_T, actingRadius_rw, dimsFactor_kfi, teethNumber_z);
                }
                return new DoubleDefaultUnitParameter(result, Force.Newton);
            }
            /// <summary>
            /// Computes (T/rw + (1 − G)·Q/fG)·kfi/z, with T in N·m and rw in meters. Example: T =
            /// 150, rw = 0.02, G = 0.5, Q = 53.85, fG = 0.5, kfi = 1 and z = 10 give (7500 +
            /// 53.85)/10 ≈ 755.4 N.
            /// </summary>
            private DoubleDefaultUnitParameter MaxNormalForceCalc_FmaxBzI(DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, double partsWearfactor_G, DoubleDefaultUnitParameter resShearForce_Q, double dimsFactor_kfi, double teethNumber_z, double geomFactor_fg)
            {
                var torqueNewtonMeter_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                var resShearForceNewton_Q = resShearForce_Q.Unit.ConvertTo(Force.Newton, resShearForce_Q.Value);
                var actRadMilimeters_rw = actingRadius_rw.In_meter();
                return new DoubleDefaultUnitParameter(((torqueNewtonMeter_T / actRadMilimeters_rw + (1 - partsWearfactor_G) * (resShearForceNewton_Q / geomFactor_fg)) * (dimsFactor_kfi) / teethNumber_z), Force.Newton);
            }
            private double MaxNormalForceCalc_FmaxBzII(DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, double coupFactor_mu, DoubleDefaultUnitParameter resShearForce_Q, double dimsFactor_kfi, double teethNumber_z, double geomFactor_fg)
            {
                var torqueNewtonMeter_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                var resShearForceNewton_Q = resShearForce_Q.Unit.ConvertTo(Force.Newton, resShearForce_Q.Value);
                var actRadMilimeters_rw = actingRadius_rw.In_meter();
                return (torqueNewtonMeter_T / actRadMilimeters_rw + (1 - coupFactor_mu) * (resShearForceNewton_Q / geomFactor_fg)) * (dimsFactor_kfi) / teethNumber_z;
            }
            /// <summary>
            /// T·kfi/(rw·z). For example 150·1/(0.02·10) = 750 N.
            /// </summary>
            private double MaxNormalForceCalc_FmaxBzIII(DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, double dimsFactor_kfi, double teethNumber_z)
            {
                var torqueNewtonMeter_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                var actRadMilimeters_rw = actingRadius_rw.In_meter();
                return torqueNewtonMeter_T * dimsFactor_kfi / (actRadMilimeters_rw * teethNumber_z);
            }

            #endregion

            #region Calculate of moving forse under load
            /// <summary>
            /// Picks the same branch as the normal force for the same condition. Each branch
            /// multiplies by μ.
            /// </summary>
            public DoubleDefaultUnitParameter AxialForceCalc_Fmuax(LoadConditionAdd condition, DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, double partsWearfactor_G, DoubleDefaultUnitParameter resShearForce_Q, double geomFactor_fg, double coupFactor_mu)
            {
                DoubleDefaultUnitParameter result;
                if (condition == LoadConditionAdd.ConditionI)
                {
                    result = AxialForce_FmuaxBzI(torque_T, actingRadius_rw, partsWearfactor_G, resShearForce_Q, geomFactor_fg, coupFactor_mu);
                }
                else if (condition == LoadConditionAdd.ConditionII)
                {
                    result = AxialForce_FmuaxBzII(torque_T, actingRadius_rw, resShearForce_Q, geomFactor_fg, coupFactor_mu);
                }
                else
                {
                    result = AxialForce_FmuaxBzIII(torque_T, actingRadius_rw, coupFactor_mu);
                }
                return result;
            }
            /// <summary>
            /// μ·(T/rw + (1 − G)·Q/fG), with rw in meters. The result is in newtons.
            /// </summary>
            private DoubleDefaultUnitParameter AxialForce_FmuaxBzI(DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, double partsWearfactor_G, DoubleDefaultUnitParameter resShearForce_Q, double geomFactor_fg, double coupFactor_mu)
            {
                var torqueNewtonMeter_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                var resShearForceNewton_Q = resShearForce_Q.Unit.ConvertTo(Force.Newton, resShearForce_Q.Value);
                return new DoubleDefaultUnitParameter(coupFactor_mu * (torqueNewtonMeter_T / actingRadius_rw.In_meter() + (1 - partsWearfactor_G) * (resShearForceNewton_Q / geomFactor_fg)), Force.Newton);
            }
            private DoubleDefaultUnitParameter AxialForce_FmuaxBzII(DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, DoubleDefaultUnitParameter resShearForce_Q, double geomFactor_fg, double coupFactor_mu)
            {
                var torqueNewtonMeter_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                var resShearForceNewton_Q = resShearForce_Q.Unit.ConvertTo(Force.Newton, resShearForce_Q.Value);
                return new DoubleDefaultUnitParameter(coupFactor_mu * (torqueNewtonMeter_T / actingRadius_rw.In_meter() + (1 - coupFactor_mu) * (resShearForceNewton_Q / geomFactor_fg)), Force.Newton);
            }
            /// <summary>
            /// μ·T/rw. For example 0.15·150/0.02 = 1125 N.
            /// </summary>
            private DoubleDefaultUnitParameter AxialForce_FmuaxBzIII(DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter actingRadius_rw, double coupFactor_mu)
            {
                var torqueNewtonMeter_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                return new DoubleDefaultUnitParameter(coupFactor_mu * (torqueNewtonMeter_T / actingRadius_rw.In_meter()), Force.Newton);
            }
            #endregion

            #region Calculate of stresses
            /// <summary>
            /// Fmax·cos(aw)/(b·hw), with b and hw in meters, giving pascals. Example: 750 N, aw =
            /// 0, b = 0.03 m and hw = 0.002 m give 12.5 MPa.
            /// </summary>
            public DoubleDefaultUnitParameter MaxSideFitPressure_ps(DoubleDefaultUnitParameter normSideForce_Fmax, DoubleDefaultUnitParameter actAngle_aw, DoubleDefaultUnitParameter generalTeethThick_b, DoubleDefaultUnitParameter actPressHeight_hw)
            {
                var forceNewton_Fmax = normSideForce_Fmax.Unit.ConvertTo(Force.Newton, normSideForce_Fmax.Value);
                var cosine = Math.Cos(actAngle_aw.In_Rad());
                return new DoubleDefaultUnitParameter(forceNewton_Fmax * cosine / (generalTeethThick_b.In_meter() * actPressHeight_hw.In_meter()), Pressure.Pascal);
            }
            /// <summary>
            /// (da1 − |da2|)/2 in millimeters. Only the second diameter is taken as an absolute
            /// value. Example: 40 and 36 mm give 2 mm.
            /// </summary>
            public DoubleDefaultUnitParameter ActPressureHeight_hw(DoubleDefaultUnitParameter diameter_da1, DoubleDefaultUnitParameter diameter_da2)
            {
                return new DoubleDefaultUnitParameter((diameter_da1.In_mm() - Math.Abs(diameter_da2.In_mm())) / 2, Length.Millimeter);
            }
            /// <summary>
            /// ps times kb, keeping the unit of ps.
            /// </summary>
            public DoubleDefaultUnitParameter MaxFitPressure_pmax(DoubleDefaultUnitParameter maxSidePressure_ps, double widthFactor_kb)
            {
                return new DoubleDefaultUnitParameter((maxSidePressure_ps.Value * widthFactor_kb), maxSidePressure_ps.Unit);
            }
            /// <summary>
            /// df1 + ch1·(df1/da1)·(da1 − df1). For example 36 + 0.5·0.9·4 = 37.8 mm.
            /// </summary>
            public DoubleDefaultUnitParameter EqualDaimForTorsion_dh1(double diam_df1, double geomFactor_ch1, double diam_da1)
            {
                return new DoubleDefaultUnitParameter(diam_df1 + geomFactor_ch1 * (diam_df1 / diam_da1) * (diam_da1 - diam_df1), Length.Millimeter);
            }
            /// <summary>
            /// Torque divided by the polar resisting moment from ResistMoment_Wt1, labelled
            /// megapascals.
            /// </summary>
            public DoubleDefaultUnitParameter TwistStress_tautn1(double torque_T, double diam_dh1, double diam_di1)
            {
                return new DoubleDefaultUnitParameter(torque_T / ResistMoment_Wt1(diam_dh1, diam_di1), Pressure.Megapascal);
            }
            /// <summary>
            /// π·(dh1⁴ − di1⁴)/(16·dh1). For example dh1 = 20 and di1 = 0 give 500π ≈ 1570.8.
            /// </summary>
            public DoubleDefaultUnitParameter ResistMoment_Wt1(double diam_dh1, double diam_di1)
            {
                return new DoubleDefaultUnitParameter(Math.PI * (Math.Pow(diam_dh1, 4) - Math.Pow(diam_di1, 4)) / (16 * diam_dh1), TorsionalStrength.NewtonPerMeter);
            }
            /// <summary>
            /// Nominal torsion stress times the form number, labelled megapascals.
            /// </summary>
            public DoubleDefaultUnitParameter TwistStress_taumax1(double formNumber_alfakt, double twistStress_tautn)
            {
                return new DoubleDefaultUnitParameter(twistStress_tautn * formNumber_alfakt, Pressure.Megapascal);
            }
            /// <summary>
            /// Ya1z·ps·(akk1z + kfi1z·(1 − (1/kfi)·(dD1² + di²)/(dD1² − di²))). A bore equal to dD1
            /// makes the denominator zero.
            /// </summary>
            public DoubleDefaultUnitParameter TotalStess_sigmaS1z(double coorFactor_Ya1z, double sidePressure_ps, double formFactor_akk1z, double formFactor_kfi1z, double volumeFactor_kfi, double pressureDiam_dD1, double shaftInnerDiam_di1)
            {
                var one = coorFactor_Ya1z * sidePressure_ps;
                var two = (1 / volumeFactor_kfi);
                var anotherThree = Math.Pow(pressureDiam_dD1, 2) + Math.Pow(shaftInnerDiam_di1, 2);
                var three = (Math.Pow(pressureDiam_dD1, 2) - Math.Pow(shaftInnerDiam_di1, 2));
                return new DoubleDefaultUnitParameter((one * (formFactor_akk1z + formFactor_kfi1z * (1 - two * (anotherThree / three)))), Pressure.Megapascal);
            }
            /// <summary>
            /// Ya1d·ps·(akk1d + kf1d·(dD1² + di²)/(dD1² − di²) − 1/kfi). Here 1/kfi is subtracted
            /// outside the kf1d term, unlike the z variant.
            /// </summary>
            public DoubleDefaultUnitParameter TotalStress_sigmaS1d(double coorFactor_Ya1d, double sidePressure_ps, double formFactor_akk1d, double formFactor_kf1d, double volumeFactor_kfi, double pressureDiam_dD1, double shaftInnerDiam_di1)
            {
                var one = coorFactor_Ya1d * sidePressure_ps;
                var two = (1 / volumeFactor_kfi);
                var anotherThree = Math.Pow(pressureDiam_dD1, 2) + Math.Pow(shaftInnerDiam_di1, 2);
                var three = (Math.Pow(pressureDiam_dD1, 2) - Math.Pow(shaftInnerDiam_di1, 2));
                return new DoubleDefaultUnitParameter((one * (formFactor_akk1d + formFactor_kf1d * (anotherThree / three) - two)), Pressure.Megapascal);
            }
            /// <summary>
            /// Divides the bending moment by the resisting moment after converting both to the same
            /// unit, labelled megapascals.
            /// </summary>
            public DoubleDefaultUnitParameter BendingStess_sigmabn1au(DoubleDefaultUnitParameter bendingMoment_Mb1, DoubleDefaultUnitParameter bendingResistMoment_Wb1)
            {
                var bendingMomentNewtonMeter_Mb1 = bendingMoment_Mb1.Unit.ConvertTo(TorsionalStrength.NewtonPerMeter, bendingMoment_Mb1.Value);
                var bendingResistMomentNewtonMeter_Wb1 = bendingResistMoment_Wb1.Unit.ConvertTo(TorsionalStrength.NewtonPerMeter, bendingResistMoment_Wb1.Value);
                return new DoubleDefaultUnitParameter(bendingMomentNewtonMeter_Mb1 / bendingResistMomentNewtonMeter_Wb1, Pressure.Megapascal);
            }
            public DoubleDefaultUnitParameter BendingStess_sigmabn1au(DoubleDefaultUnitParameter bendingMoment_Mb1, DoubleDefaultUnitParameter equivalentDiam_dh1, DoubleDefaultUnitParameter shaftInnerDiam_di)
            {
                var equivalentDiamMeters_dh1 = equivalentDiam_dh1.In_meter();
                var shaftInnerDiamMeters_di = shaftInnerDiam_di.In_meter();
                var bendingMomentNewtonMeter_Mb1 = bendingMoment_Mb1.Unit.ConvertTo(TorsionalStrength.NewtonPerMeter, bendingMoment_Mb1.Value);
                return new DoubleDefaultUnitParameter(32 * equivalentDiamMeters_dh1 * bendingMomentNewtonMeter_Mb1 / (Math.PI * (Math.Pow(equivalentDiamMeters_dh1, 4) - Math.Pow(shaftInnerDiamMeters_di, 4))), Pressure.Pascal);
            }
            /// <summary>
            /// Form number times the nominal value, keeping the nominal stress's unit.
            /// </summary>
            public DoubleDefaultUnitParameter BendingStressMax_sigmabmax1(double formNumber_akb1, DoubleDefaultUnitParameter bendingStress_sigmabn1)
            {
                return new DoubleDefaultUnitParameter(formNumber_akb1 * bendingStress_sigmabn1.Value, bendingStress_sigmabn1.Unit);
            }
            /// <summary>
            /// π·(dh1⁴ − di⁴)/(32·dh1) in millimeters, half of ResistMoment_Wt1 for the same
            /// diameters.
            /// </summary>
            public DoubleDefaultUnitParameter BendingMomentResist_Wb(DoubleDefaultUnitParameter equivalentDiam_dh1, DoubleDefaultUnitParameter shaftInnerDiam_di)
            {
                var dh1 = equivalentDiam_dh1.Unit.ConvertTo(Length.Millimeter, equivalentDiam_dh1.Value);
                var di1 = shaftInnerDiam_di.Unit.ConvertTo(Length.Millimeter, shaftInnerDiam_di.Value);
                return new DoubleDefaultUnitParameter(Math.PI * (Math.Pow(dh1, 4) - Math.Pow(di1, 4)) / (32 * dh1), TorsionalStrength.NewtonPerMeter);
            }
            /// <summary>
            /// Computes F/Ah1 only when both tests pass, otherwise returns 0. For a non-negative
            /// maximum the first test follows from the second, so a bore of at least the maximum
            /// hole diameter is what decides.
            /// </summary>
            public DoubleDefaultUnitParameter BlowStressCalc_tausn1(DoubleDefaultUnitParameter shearForce_FQ, DoubleDefaultUnitParameter areaOfEquivDiam_Ah1, DoubleDefaultUnitParameter shaftInnerDiam_di, DoubleDefaultUnitParameter shaftInnerDiam_dimax)
            {
                var shaftInnerDiamMax = shaftInnerDiam_dimax.In_mm();
                var shaftInnerDiamMin = shaftInnerDiam_di.In_mm();
                DoubleDefaultUnitParameter result;
                if ((0.9 * shaftInnerDiamMax <= shaftInnerDiamMin) && (shaftInnerDiamMax <= shaftInnerDiamMin))
                {
                    result = BlowStress_tausn1(shearForce_FQ, areaOfEquivDiam_Ah1);
                }
                else
                {
                    result = BlowStress_tausn1();
                }
                return result;
            }
            /// <summary>
            /// Force in newtons over area in square meters. For example 10 N over 3.14e−4 m² gives
            /// about 31831 Pa.
            /// </summary>
            public DoubleDefaultUnitParameter BlowStress_tausn1(DoubleDefaultUnitParameter shearForce_FQ, DoubleDefaultUnitParameter areaOfEquivDiam_Ah1)
            {
                var sHRinNewton_FQ = shearForce_FQ.In_Newton();
                var areaDiamInMeter_Ah1 = areaOfEquivDiam_Ah1.Unit.ConvertTo(Area.SquareMeter, areaOfEquivDiam_Ah1.Value);
                return new DoubleDefaultUnitParameter(sHRinNewton_FQ / areaDiamInMeter_Ah1, Pressure.Pascal);
            }
            private DoubleDefaultUnitParameter BlowStress_tausn1(DoubleDefaultUnitParameter shearForce_FQ, DoubleDefaultUnitParameter equivalentDiam_dh, DoubleDefaultUnitParameter shaftHoleDiam_di)
            {
                return new DoubleDefaultUnitParameter(shearForce_FQ.In_Newton() / (double)SectionArea_Ah(equivalentDiam_dh, shaftHoleDiam_di), Pressure.Pascal);
            }
            /// <summary>
            /// The zero shear stress returned when the hole-diameter test fails.
            /// </summary>
            private DoubleDefaultUnitParameter BlowStress_tausn1()
            {
                return new DoubleDefaultUnitParameter(0, Pressure.Pascal);
            }
            /// <summary>
            /// Below Fmuax the stress is scaled by Fa/Fmuax. Otherwise the full akax·μ·Fmax/Az1
            /// applies, which is exactly what the scaled form reaches at Fa = Fmuax, so the result
            /// changes continuously across the switch.
            /// </summary>
            public DoubleDefaultUnitParameter AxialStressCalc_sigmaax1a(double formNumberForAxisStress_akax, double wearFactor_mu, DoubleDefaultUnitParameter flankNormForce_Fmax, DoubleDefaultUnitParameter axisForce_Fax, DoubleDefaultUnitParameter shiftForceUnderLoad_Fmuax, DoubleDefaultUnitParameter loadedToothArea_Az1)
            {
                DoubleDefaultUnitParameter result;
                if (axisForce_Fax < shiftForceUnderLoad_Fmuax)
                {
                    result = AxialStress_sigmaax1a(formNumberForAxisStress_akax, wearFactor_mu, flankNormForce_Fmax, axisForce_Fax, shiftForceUnderLoad_Fmuax, loadedToothArea_Az1);
                }
                else
                {
                    result = MaxStressFrAxialForce_sigmaax2(formNumberForAxisStress_akax, wearFactor_mu, flankNormForce_Fmax, loadedToothArea_Az1);
                }
                return new DoubleDefaultUnitParameter(result, Pressure.Megapascal);
            }
            /// <summary>
            /// akax·μ·Fmax·Fa/(Az1·Fmuax), with forces in newtons and area in square meters. A zero
            /// Fmuax divides by zero.
            /// </summary>
            public DoubleDefaultUnitParameter AxialStress_sigmaax1a(double formNumberForAxisStress_akax, double wearFactor_mu, DoubleDefaultUnitParameter flankNormForce_Fmax, DoubleDefaultUnitParameter axisForce_Fax, DoubleDefaultUnitParameter shiftForceUnderLoad_Fmuax, DoubleDefaultUnitParameter loadedToothArea_Az1)
            {

                var flankForceInNewton_Fmax = flankNormForce_Fmax.In_Newton();
                var shiftForceInNewton_Fmuax = shiftForceUnderLoad_Fmuax.In_Newton();
                var axialForceInNewton_Fax = axisForce_Fax.In_Newton();
                var loadAreaInMeterTunSqr_Az1 = loadedToothArea_Az1.Unit.ConvertTo(Area.SquareMeter, loadedToothArea_Az1.Value);
                return new DoubleDefaultUnitParameter(formNumberForAxisStress_akax * wearFactor_mu * flankForceInNewton_Fmax * axialForceInNewton_Fax / (loadAreaInMeterTunSqr_Az1 * shiftForceInNewton_Fmuax), Pressure.Pascal);
            }
            public DoubleDefaultUnitParameter AxialStress_sigmaax1a(double formNumberForAxisStress_akax, double wearFactor_mu, DoubleDefaultUnitParameter flankNormForce_Fmax, DoubleDefaultUnitParameter axisForce_Fax)
            {
                return new DoubleDefaultUnitParameter(formNumberForAxisStress_akax * wearFactor_mu * flankNormForce_Fmax.In_Newton() * axisForce_Fax.In_Newton(), Pressure.Pascal);
            }
            /// <summary>
            /// Uses the smaller of Fa and Fmuax; ties take Fmuax. A non-zero Ah1 is used directly,
            /// otherwise the area comes from π/4·(dh² − di²). A NaN result, such as 0/0, is
            /// reported as 0.
            /// </summary>
            public DoubleDefaultUnitParameter AxialStressCalc_sigmaax1u(DoubleDefaultUnitParameter axisForce_Fax, DoubleDefaultUnitParameter shiftForceUnderLoad_Fmuax, DoubleDefaultUnitParameter equivalentDiam_dh, DoubleDefaultUnitParameter shaftInnerDiam_di, DoubleDefaultUnitParameter sectionAreaEquivalentDiam_Ah1)
            {
                double result;
                if (sectionAreaEquivalentDiam_Ah1 != 0)
                {
                    if (axisForce_Fax < shiftForceUnderLoad_Fmuax)
                    {
                        result = AxialStress_sigmaax1u(axisForce_Fax, sectionAreaEquivalentDiam_Ah1);
                    }
                    else
                    {
                        result = AxialStress_sigmaax1u(shiftForceUnderLoad_Fmuax, sectionAreaEquivalentDiam_Ah1);
                    }
                }
                else
                {
                    if (axisForce_Fax < shiftForceUnderLoad_Fmuax)
                    {
                        result = AxialStress_sigmaax1u(axisForce_Fax, equivalentDiam_dh, shaftInnerDiam_di);
                    }
                    else
                    {
                        result = AxialStress_sigmaax1u(shiftForceUnderLoad_Fmuax, equivalentDiam_dh, shaftInnerDiam_di);
                    }
                }
                if (double.IsNaN(result)) result = 0;
                return new DoubleDefaultUnitParameter(result, Pressure.Megapascal);
            }
            /// <summary>
            /// 4F/(π·(dh² − di²)), with the force in newtons and the diameters in millimeters.
            /// </summary>
            private DoubleDefaultUnitParameter AxialStress_sigmaax1u(DoubleDefaultUnitParameter force, DoubleDefaultUnitParameter equivalentDiam_dh, DoubleDefaultUnitParameter shaftInnerDiam_di)
            {
                var forceNM = force.Unit.ConvertTo(Force.Newton, force.Value);
                var eqDiam_dh = equivalentDiam_dh.Unit.ConvertTo(Length.Millimeter, equivalentDiam_dh.Value);
                var shaftDiam_di = shaftInnerDiam_di.Unit.ConvertTo(Length.Millimeter, shaftInnerDiam_di.Value);
                return new DoubleDefaultUnitParameter(4 * forceNM / (Math.PI * (Math.Pow(eqDiam_dh, 2) - Math.Pow(shaftDiam_di, 2))), Pressure.Pascal);
            }
            /// <summary>
            /// The force is converted to its own unit, so it stays as entered, and is divided by
            /// the area in square meters.
            /// </summary>
            private DoubleDefaultUnitParameter AxialStress_sigmaax1u(DoubleDefaultUnitParameter force, DoubleDefaultUnitParameter sectionAreaEquivalentDiam_Ah1)
            {
                return new DoubleDefaultUnitParameter(force.Unit.ConvertTo(force.Unit, force.Value) / (sectionAreaEquivalentDiam_Ah1.Unit.ConvertTo(Area.SquareMeter, sectionAreaEquivalentDiam_Ah1.Value)), Pressure.Pascal);
            }
            /// <summary>
            /// The same formula as GeometryData.HubDiam_e2min. For example m = 2, z = 10 and x = 0
            /// give about 34.832 mm.
            /// </summary>
            public DoubleDefaultUnitParameter HubDiam_e2min(double module, double teethNumber_z, double shift_x)
            {
                return new DoubleDefaultUnitParameter(Math.Round(module * (0.7 * Math.Pow(teethNumber_z, 1.08) + 9 + 2 * shift_x), 3), Length.Millimeter);
            }
            /// <summary>
            /// Returns the largest argument. Enumerable.Max throws for an empty array, but both
            /// callers pass at least two values.
            /// </summary>
            public DoubleDefaultUnitParameter CompareStress_sigmav(params double[] compare)
            {
                return new DoubleDefaultUnitParameter(compare.Max(), Pressure.Megapascal);
            }
            /// <summary>
            /// √((σbmax1u + σax1u)² + 3·(τmax1² + τs1²)). Example: 30, 10, 20 and 0 give √(1600 +
            /// 1200) ≈ 52.9.
            /// </summary>
            public DoubleDefaultUnitParameter ResulCompareStress_sigmav1u(CompareStressInputShaft input)
            {
                return new DoubleDefaultUnitParameter(Math.Sqrt(Math.Pow((input.BendingStressMax_sigmabmax1u + input.MaxAxialForceStress_sigmaax1u), 2) + 3 * (Math.Pow(input.MaxTwistStress_tautmax1, 2) + Math.Pow(input.BlowStress_tausn1, 2))), Pressure.Megapascal);
            }
            /// <summary>
            /// √((σbmax1a + kax1d·σax1a)² + (ks1d·σs1d)² + 3·((kt1d·τmax1)² + τs1²)). With all
            /// factors 1 it is the u form plus the kerb stress term.
            /// </summary>
            public DoubleDefaultUnitParameter ResulCompareStress_sigmav1da(CompareStressInputShaft input)
            {
                var thrd = input.BendingStressMax_sigmabmax1a + input.EffectFactor_kax1d * input.MaxAxialForceStress_sigmaax1a;
                var pwr = thrd * thrd;
                var sTwo = input.EffectFactor_ks1d * input.ResultKerbStress_sigmas1d;
                sTwo *= sTwo;
                var fth = input.EffectFactor_kt1d * input.MaxTwistStress_tautmax1;
                fth *= fth;
                fth += Math.Pow(input.BlowStress_tausn1, 2);
                fth *= 3;
                var t = Math.Sqrt(pwr + sTwo + fth);
                return new DoubleDefaultUnitParameter(t, Pressure.Megapascal);
            }
            /// <summary>
            /// Same structure as the da variant, but with the z factors and the kerb stress σs1z.
            /// </summary>
            public DoubleDefaultUnitParameter ResulCompareStress_sigmav1za(CompareStressInputShaft input)
            {

                var thrd = input.BendingStressMax_sigmabmax1a + input.EffectFactor_kax1z * input.MaxAxialForceStress_sigmaax1a;
                var pwr = thrd * thrd;
                var sTwo = input.EffectFactor_ks1z * input.ResultKerbStress_sigmas1z;
                sTwo *= sTwo;
                var fth = input.EffectFactor_kt1z * input.MaxTwistStress_tautmax1;
                fth *= fth;
                fth += Math.Pow(input.BlowStress_tausn1, 2);
                fth *= 3;
                var t = Math.Sqrt(pwr + sTwo + fth);
                return new DoubleDefaultUnitParameter(t, Pressure.Megapascal);
            }
            /// <summary>
            /// |df2| − ch2·(da2/df2)·|da2 − df2| in millimeters. For example 40 − 0.5·0.9·4 = 38.2
            /// mm. A zero df2 makes the ratio infinite.
            /// </summary>
            public DoubleDefaultUnitParameter EqualDaimForTorsion_dh2(DoubleDefaultUnitParameter footDiam_df2, double geomFactor_ch2, DoubleDefaultUnitParameter tipDiam_da2)
            {
                var footInMM_df2 = footDiam_df2.In_mm();
                var tipInMM_da2 = tipDiam_da2.In_mm();
                return new DoubleDefaultUnitParameter(Math.Abs(footInMM_df2) - geomFactor_ch2 * (tipInMM_da2 / footInMM_df2) * Math.Abs(tipInMM_da2 - footInMM_df2), Length.Millimeter);
            }
            /// <summary>
            /// T·dh2/(2·It2), with T in N·m, dh2 in millimeters and It2 in m⁴, labelled pascals.
            /// </summary>
            public DoubleDefaultUnitParameter TwistStress_tautn2(DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter momentOfInertia_It2, DoubleDefaultUnitParameter equivalentDiameter_dh2)
            {
                var torqueNM_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                var equiMm_dh2 = equivalentDiameter_dh2.Unit.ConvertTo(Length.Millimeter, equivalentDiameter_dh2.Value);
                var momentM_It2 = momentOfInertia_It2.Unit.ConvertTo(MomentOfInertiaForCrossSection.MeterToTheFourthPower, momentOfInertia_It2.Value);
                return new DoubleDefaultUnitParameter(torqueNM_T * equiMm_dh2 / (2 * momentM_It2), Pressure.Pascal);
            }
            public double TwistStress__tautn2(double torque_T, double equivalentDiameter_dh2, double outerDiamOfHub_de2)
            {
                var sLy = Math.PI * Math.Pow(outerDiamOfHub_de2, 4) - Math.Pow(equivalentDiameter_dh2, 4);
                return 16 * torque_T * equivalentDiameter_dh2 / sLy;
            }
            /// <summary>
            /// Form number times the nominal hub torsion stress, keeping its unit.
            /// </summary>
            public DoubleDefaultUnitParameter TwistStress_tautmax2(double formNumberForTwist_akt2, DoubleDefaultUnitParameter twistStress_tautn2)
            {
                return new DoubleDefaultUnitParameter(formNumberForTwist_akt2 * twistStress_tautn2.Value, twistStress_tautn2.Unit);
            }
            /// <summary>
            /// Ya2·ps·(kk2 + kFi2·(1/√kFi)·(de2² + dD2²)/(de2² − dD2²)). Example: de2 = 60 and dD2
            /// = 40 mm give a ratio of 5200/2000 = 2.6. Equal diameters make the denominator zero.
            /// </summary>
            public DoubleDefaultUnitParameter KerbStress_sigmas2(double coorFactor_Ya2, double sidePressure_ps, double formFactor_kk2, double formFactor_kFi2, DoubleDefaultUnitParameter outerDiamOfHub_de2, DoubleDefaultUnitParameter pressureDiam_dD2, double volumeFactor_kFi)
            {
                var one = coorFactor_Ya2 * sidePressure_ps;
                var two = 1 / Math.Sqrt(volumeFactor_kFi);
                var a = Math.Pow(outerDiamOfHub_de2.In_mm(), 2) + Math.Pow(pressureDiam_dD2.In_mm(), 2);
                var three = Math.Pow(outerDiamOfHub_de2.In_mm(), 2) - Math.Pow(pressureDiam_dD2.In_mm(), 2);
                return new DoubleDefaultUnitParameter((one * (formFactor_kk2 + formFactor_kFi2 * two * (a / three))), Pressure.Megapascal);
            }
            /// <summary>
            /// Mb2e·dh2/(2·Ib2), all taken as doubles and labelled megapascals.
            /// </summary>
            public DoubleDefaultUnitParameter BendingStress_sigmabn2(DoubleDefaultUnitParameter bendingMoment_Mb2e, DoubleDefaultUnitParameter equivalentDiam_dh2, DoubleDefaultUnitParameter bendingLoadMoment_Ib2)
            {
                return new DoubleDefaultUnitParameter(((double)bendingMoment_Mb2e * (double)equivalentDiam_dh2) / (2 * (double)bendingLoadMoment_Ib2), Pressure.Megapascal);
            }
            /// <summary>
            /// π·(de2⁴ − dh2⁴)/32/dh2, where the first local holds the outer diameter and the
            /// second the equivalent diameter, both in millimeters.
            /// </summary>
            public DoubleDefaultUnitParameter BendingLoadMoment_Ib2(DoubleDefaultUnitParameter equivalentDiam_dh2, DoubleDefaultUnitParameter outerDiam_de2)
            {
                var ecvDiam = outerDiam_de2.In_mm();
                var outDait = equivalentDiam_dh2.In_mm();
                return new DoubleDefaultUnitParameter(Math.PI * (Math.Pow(ecvDiam, 4) - Math.Pow(outDait, 4)) / 32 / outDait, Torque.NewtonMeter);
            }
            /// <summary>
            /// Form number times the nominal hub bending stress, keeping its unit.
            /// </summary>
            public DoubleDefaultUnitParameter MaxBendingStress_sigmabmax2(double formNumber_akb2, DoubleDefaultUnitParameter bendingStress_abn2)
            {
                return new DoubleDefaultUnitParameter(formNumber_akb2 * bendingStress_abn2.Value, bendingStress_abn2.Unit);
            }
            /// <summary>
            /// The same switch at Fa = Fmuax as AxialStressCalc_sigmaax1a, and the two branches
            /// meet at that point in the same way.
            /// </summary>
            public DoubleDefaultUnitParameter Calc_sigmaax2(double formNumberForAxPressure_akx2, double wearFactor_mu, DoubleDefaultUnitParameter flankNormForce_Fmax, DoubleDefaultUnitParameter loadedToothArea_Az2, DoubleDefaultUnitParameter axisForce_Fax, DoubleDefaultUnitParameter shiftForceUnderLoad_Fmuax)
            {
                double result = 0;
                if (axisForce_Fax < shiftForceUnderLoad_Fmuax)
                {
                    result = MaxStressFrAxialForce_sigmaax2(formNumberForAxPressure_akx2, wearFactor_mu, flankNormForce_Fmax, loadedToothArea_Az2, axisForce_Fax, shiftForceUnderLoad_Fmuax);
                }
                else
                {
                    result = MaxStressFrAxialForce_sigmaax2(formNumberForAxPressure_akx2, wearFactor_mu, flankNormForce_Fmax, loadedToothArea_Az2);
                }
                return new DoubleDefaultUnitParameter(result, Pressure.Megapascal);
            }
            /// <summary>
            /// akax2·μ·Fmax·Fa/(Az2·Fmuax), with Fa taken as a double and the area in square
            /// meters.
            /// </summary>
            private double MaxStressFrAxialForce_sigmaax2(double formNumberForAxPressure_akx2, double wearFactor_mu, DoubleDefaultUnitParameter flankNormForce_Fmax, DoubleDefaultUnitParameter loadedToothArea_Az2, DoubleDefaultUnitParameter axisForce_Fax, DoubleDefaultUnitParameter shiftForceUnderLoad_Fmuax)
            {
                var flankInNewton_Fmax = flankNormForce_Fmax.Unit.ConvertTo(Force.Newton, flankNormForce_Fmax.Value);
                var loadAreaInMeter_Az2 = loadedToothArea_Az2.Unit.ConvertTo(Area.SquareMeter, loadedToothArea_Az2.Value);
                var shiftForceInNewton_Fmuax = shiftForceUnderLoad_Fmuax.Unit.ConvertTo(Force.Newton, shiftForceUnderLoad_Fmuax.Value);
                return new DoubleDefaultUnitParameter(formNumberForAxPressure_akx2 * wearFactor_mu * flankInNewton_Fmax * (double)axisForce_Fax / (loadAreaInMeter_Az2 * shiftForceInNewton_Fmuax), Pressure.Pascal);
            }
            /// <summary>
            /// akax2·μ·Fmax/Az2, the value the scaled form reaches when Fa equals Fmuax.
            /// </summary>
            private DoubleDefaultUnitParameter MaxStressFrAxialForce_sigmaax2(double formNumberForAxPressure_akx2, double wearFactor_mu, DoubleDefaultUnitParameter flankNormForce_Fmax, DoubleDefaultUnitParameter loadedToothArea_Az2)
            {
                var faltNewton_Fmax = flankNormForce_Fmax.In_Newton();
                var loadArea_Az2 = loadedToothArea_Az2.Unit.ConvertTo(Area.SquareMeter, loadedToothArea_Az2.Value);
                return new DoubleDefaultUnitParameter(formNumberForAxPressure_akx2 * wearFactor_mu * faltNewton_Fmax / loadArea_Az2, Pressure.Pascal);
            }
            /// <summary>
            /// 0.20625·ρ·ω²·de2²·(1 + 0.212·(dω2/de2)²), with ω in revolutions per second and both
            /// diameters in meters. dω2 arrives already in meters.
            /// </summary>
            public DoubleDefaultUnitParameter CentrifugalStress_sigmaOmegan2(DoubleDefaultUnitParameter density_p, DoubleDefaultUnitParameter angleVelocity_omega, DoubleDefaultUnitParameter hubOuterDiam_de2, double innerDiam_domega2)
            {
                var densInKgInM_p = density_p.Unit.ConvertTo(Density.KilogramPerCubicMeter, density_p.Value);
                var rPMTwo_omega = angleVelocity_omega.Unit.ConvertTo(AngularVelocity.RevolutionsPerSecond, angleVelocity_omega.Value);
                var hubDiamInMeter_De2 = hubOuterDiam_de2.In_meter();
                return new DoubleDefaultUnitParameter(0.20625 * densInKgInM_p * Math.Pow(rPMTwo_omega, 2) * Math.Pow(hubDiamInMeter_De2, 2) * (1 + 0.212 * Math.Pow((innerDiam_domega2 / hubDiamInMeter_De2), 2)), Pressure.Pascal);
            }
            /// <summary>
            /// Form number times the nominal centrifugal stress, labelled megapascals.
            /// </summary>
            public DoubleDefaultUnitParameter CentrifugalStress_sigmaOmegan2max(double centrifugalStress_sigmaOmegan2, double formNumberCentrifugal_akomega2)
            {
                return new DoubleDefaultUnitParameter(formNumberCentrifugal_akomega2 * centrifugalStress_sigmaOmegan2, Pressure.Megapascal);
            }
            /// <summary>
            /// √(one² + two² + 3·three²). The axial hub stress enters the first term, and kt2a
            /// times the peak hub torsion stress forms the torsion term.
            /// </summary>
            public DoubleDefaultUnitParameter ResulCompareStress_sigmav2a(CompareStressInputHub input)
            {
                var one = input.EffectFactor_kax2a * input.AxialForceStress_sigmaax2;
                var two = input.EffectFactor_ks2e * input.ResultKerbStress_sigmas2 + input.EffectFactor_komega2 * input.AxialForceStress_sigmaax2;
                var three = input.EffectFactor_kt2a * input.MaxTwistStress_tautmax2;
                return new DoubleDefaultUnitParameter(Math.Sqrt(one * one + two * two + 3 * three * three), Pressure.Megapascal);
            }
            /// <summary>
            /// Bending plus scaled axial stress, kerb plus scaled centrifugal stress, and the
            /// scaled torsion stress, combined as √(one² + two² + 3·three²). With kt2e = 0 the
            /// torsion term is 0.
            /// </summary>
            public DoubleDefaultUnitParameter ResulCompareStress_sigmav2e(CompareStressInputHub input)
            {
                var one = input.BendingStressMax_sigmabmax2 + input.EffectFactor_kax2e * input.MaxAxialForceStress_sigmaax2;
                var two = input.EffectFactor_ks2e * input.ResultKerbStress_sigmas2 + input.EffectFactor_komega2 * input.ResultCentrifugalStress_sigmaOmegaMax2;
                var three = input.EffectFactor_kt2e * input.MaxTwistStress_tautmax2;
                return new DoubleDefaultUnitParameter(Math.Sqrt((one * one) + (two * two) + 3 * three * three), Pressure.Megapascal);
            }
            public double PermissibleCycleNumber_Nzul(double permissible_jzul, double initialFlankBacklash_j0, double middleShift_e0, double wearIntensity_Ih)
            {
                return (permissible_jzul - initialFlankBacklash_j0) / (4 * middleShift_e0 * wearIntensity_Ih);
            }
            public double FlankBacklash_j(double wearIntensity_Ih, double loadCycleNumber_N, double middleShift_e0, double initialFlankBacklash_j0)
            {
                return wearIntensity_Ih * loadCycleNumber_N * middleShift_e0 * initialFlankBacklash_j0;
            }
            /// <summary>
            /// Mean of |cos(φj − aw)| over j = 1 to z − 1, divided by the rounded z. Example: z = 4
            /// and aw = 0 give (1 + 0 + 1)/4 = 0.5. With z of 1 or less the loop is empty and the
            /// result is 0.
            /// </summary>
            public double GeometryFactor_fG(DoubleDefaultUnitParameter angle_aw, double teethNumber_z)
            {
                var aw = angle_aw.In_Rad();
                var z = (int)Math.Round(teethNumber_z);
                double sum = 0;
                for (int j = 1; j < z; j++)
                {
                    double fi_j = PositionAngle_fi(j, z);
                    sum += Math.Abs(Math.Cos(fi_j - aw)) / z;
                }
                return sum;
            }
            /// <summary>
            /// Angle of tooth j, with tooth 1 at 0. For z = 4 and j = 1, 2, 3 this gives 0, π/2 and
            /// π.
            /// </summary>
            private double PositionAngle_fi(double index_j, double teethNumber_z)
            {
                return 2 * Math.PI * (index_j - 1) / teethNumber_z;
            }
            /// <summary>
            /// π·(dh² − di²)/4 in square meters. Example: dh = 20 mm and di = 10 mm give ≈ 2.36e−4
            /// m².
            /// </summary>
            public DoubleDefaultUnitParameter SectionArea_Ah(DoubleDefaultUnitParameter equivalentDiam_dh, DoubleDefaultUnitParameter diam_di)
            {
                var dhM = equivalentDiam_dh.In_meter();
                var diMMeter = diam_di.In_meter();
                return new DoubleDefaultUnitParameter(Math.PI * (Math.Pow(dhM, 2) - Math.Pow(diMMeter, 2)) / 4, Area.SquareMeter);
            }
            /// <summary>
            /// π·(de2⁴ − dh2⁴)/16/dh2 in millimeters to the fourth power. A zero dh2 divides by
            /// zero.
            /// </summary>
            public DoubleDefaultUnitParameter MomentOfInertia_It2(DoubleDefaultUnitParameter diam_de2, DoubleDefaultUnitParameter diam_dh2)
            {
                var de2MM = diam_de2.In_mm();
                var dh2MM = diam_dh2.In_mm();
                return new DoubleDefaultUnitParameter(Math.PI * (Math.Pow(de2MM, 4) - Math.Pow(dh2MM, 4)) / 16 / dh2MM, MomentOfInertiaForCrossSection.MillimeterToTheFourthPower);
            }
            public LoadConditionAdd DefineCondition(CenteringType centering, double idealLever_H, double leverHeight_Hgr, double wirkRadius_rw)
            {
                LoadConditionAdd condition = LoadConditionAdd.ConditionI;
                if (centering == CenteringType.ToothSides)
                {
                    if (0 <= idealLever_H && idealLever_H < wirkRadius_rw)
                    {
                        condition = LoadConditionAdd.ConditionI;
                    }
                    else if (wirkRadius_rw <= idealLever_H && idealLever_H < leverHeight_Hgr)
                    {
                        condition = LoadConditionAdd.ConditionII;
                    }
                    else if (leverHeight_Hgr <= idealLever_H)
                    {
                        condition = LoadConditionAdd.ConditionIII;
                    }
                }
                else
                {
                    if (idealLever_H < leverHeight_Hgr)
                    {
                        condition = LoadConditionAdd.ConditionII;
                    }
                    else if (leverHeight_Hgr <= idealLever_H)
                    {
                        condition = LoadConditionAdd.ConditionIII;
                    }
                }
                return condition;
            }
            /// <summary>
            /// 1.39·(pf/m)^−0.22 + 0.08 − 0.03·e^(1 − z/8). For example pf/m = 1 and z = 8 give
            /// 1.44. A zero pf makes the power infinite.
            /// </summary>
            public double Factor_akt1(DoubleDefaultUnitParameter footRound_pf1, double module_m, double teethNumber_z)
            {
                return 1.39 * Math.Pow(footRound_pf1.In_mm() / module_m, -0.22) + 0.08 - 0.03 * Math.Exp(1 - (teethNumber_z / 8));
            }
            /// <summary>
            /// 1.47·(pf·m)^−0.19, and 0 when the product is not positive. For example pf = 0.5 mm
            /// and m = 2 give 1.47.
            /// </summary>
            public double Factor_akt2(DoubleDefaultUnitParameter footRound_pf2, double module_m)
            {
                var roundMMulModule = footRound_pf2.In_mm() * module_m;
                double pow = roundMMulModule > 0 ? Math.Pow(roundMMulModule, -0.19) : 0;
                return 1.47 * pow;
            }
            public double Factor_akb1()
            {
                return 1;
            }
            public double Factor_akb2()
            {
                return 1.2;
            }
            public double Factor_akax1()
            {
                return 1;
            }
            public double Factor_akax2()
            {
                return 1;
            }
            /// <summary>
            /// m·(0.7·z^1.07 − 2.7 + 2x), rounded to three decimals. For example m = 2, z = 10 and
            /// x = 0 give about 11.049 mm.
            /// </summary>
            public DoubleDefaultUnitParameter InnerDiam_di1max(double module, double teethNumber_z, double shift_x)
            {
                return new DoubleDefaultUnitParameter(Math.Round(module * (0.7 * Math.Pow(teethNumber_z, 1.07) - 2.7 + 2 * shift_x), 3), Length.Millimeter);
            }
            /// <summary>
            /// 0.46·μ·(1 + 0.36·H/rw), with both lengths in millimeters. For example μ = 0.1 and H
            /// = rw give 0.46·0.1·1.36 ≈ 0.0626. A zero rw makes the ratio infinite.
            /// </summary>
            public double WearFactor_G(DoubleDefaultUnitParameter wirkRadius_rw, DoubleDefaultUnitParameter idealLever_H, double couplFactor_mu)
            {
                var hebelArmIn_mm = idealLever_H.In_mm();
                var wirkRadiInM = wirkRadius_rw.In_mm();
                return 0.46 * couplFactor_mu * (1 + 0.36 * (hebelArmIn_mm / wirkRadiInM));
            }
            /// <summary>
            /// (30/18)·kb06·(b/db), with both lengths in millimeters, so the result scales linearly
            /// with the tooth width b. A zero base diameter divides by zero.
            /// </summary>
            public double WidthFactor_kb(double teethNumber_z, DoubleParameter shift_x, DoubleDefaultUnitParameter teethWidth_b, DoubleDefaultUnitParameter baseDiam_db)
            {
                var gView = (double)teethWidth_b.Unit.ConvertTo(Length.Millimeter, teethWidth_b.Value);
                var middle = (double)baseDiam_db.Unit.ConvertTo(Length.Millimeter, baseDiam_db.Value);
                var factor = WidthFactor_kb06(teethNumber_z, shift_x);
                var delease = 30d / 18d;
                return delease * factor * (gView / middle);

            }

            /// <summary>
            /// 20.4·(1 − e^((z + 95)/(34.8 + 16x))) − 16. The exponent grows with z and shrinks as
            /// the shift x rises.
            /// </summary>
            private double WidthFactor_kb06(double teethNumber_z, double shift_x)
            {
                var thigh = Math.Exp((teethNumber_z + 95d) / (34.8 + 16 * shift_x));
                return 20.4 * (1 - thigh) - 16;
            }
            public double FormFactor_akt1(double footRound_p, double module, double teethNumber_z)
            {
                return 1.39 * Math.Pow(footRound_p / module, -0.22) + 0.08 - 0.03 * Math.Exp(1 - (teethNumber_z / 8));
            }

            /// <summary>
            /// ((10.1 − 19·x^0.89)/z^1.1 + 1.65)·(0.09·(pf/m)^−0.8 + 0.61). Example: x = 0, z = 10
            /// and pf/m = 1 give (0.802 + 1.65)·0.7 ≈ 1.717. A non-positive pf/m drops the power
            /// term, and a negative x makes Math.Pow return NaN.
            /// </summary>
            public double FormFactor_akk1z(double shift, double teethNumber, double footRound_p, double module)
            {
                var lowerP = Math.Pow(shift, 0.89);
                var upperP = Math.Pow(teethNumber, 1.1);
                var roundingRatio = footRound_p / module;
                var lowerPower = roundingRatio > 0 ? Math.Pow(roundingRatio, -0.8) : 0;
                return ((10.1 - 19 * lowerP) / upperP + 1.65) * (0.09 * lowerPower + 0.61);
            }

            /// <summary>
            /// ((7.92 − 10.7·x^0.72)/z^1.1 + 1.82)·(0.21·(pf/m)^−0.6 + 0.37). Example: x = 0, z =
            /// 10 and pf/m = 1 give 2.449·0.58 ≈ 1.420. There is no guard here, so pf = 0 makes the
            /// power infinite.
            /// </summary>
            public double FormFactor_akk1d(double shift, double teethNumber, double footRound_p, double module)
            {
                return ((7.92 - 10.7 * (Math.Pow(shift, 0.72))) / (Math.Pow(teethNumber, 1.1)) + 1.82) * (0.21 * Math.Pow(footRound_p / module, -0.6) + 0.37);
            }
            /// <summary>
            /// (0.15/(pf/m) + 1)·z·hw·sin(aD1)/(π·dD1·cos(aw)), with aD1 from PressAngle_aD1. A
            /// zero pf makes the first factor infinite.
            /// </summary>
            public double FormFactor_akfi1z(DoubleDefaultUnitParameter footRound_p, double module, double teethNumber_z, DoubleDefaultUnitParameter wirkFlankHeight_hw, DoubleDefaultUnitParameter pressDiam_dD1, DoubleDefaultUnitParameter wirkAngle, DoubleDefaultUnitParameter profileAngle, DoubleDefaultUnitParameter teethThick_s, DoubleParameter pitchDiam_dp)
            {
                double pressAngle_aD1 = PressAngle_aD1(wirkAngle, profileAngle, teethThick_s, pitchDiam_dp);
                return (0.15 / ((double)footRound_p / module) + 1) * ((teethNumber_z * (double)wirkFlankHeight_hw * Math.Sin(pressAngle_aD1)) / (Math.PI * (double)pressDiam_dD1 * Math.Cos(wirkAngle.In_Rad())));
            }
            /// <summary>
            /// tan(aw) − tan(profile) − s/p + profile. With both angles the same, as CaclInput
            /// supplies them, this is profile − s/p. For example 0.5236 − 3.14/6.283 ≈ 0.0238 rad.
            /// </summary>
            public double PressAngle_aD1(DoubleDefaultUnitParameter wirkAngle, DoubleDefaultUnitParameter profileAngle, DoubleDefaultUnitParameter teethThick_s, DoubleParameter pitchDiam_dp)
            {
                double WirkAngle = wirkAngle.In_Rad();
                double ProfileAngle = profileAngle.In_Rad();
                double Tooth = teethThick_s.In_mm();
                double PitchDiam = pitchDiam_dp.In_mm();
                return Math.Tan(WirkAngle) - Math.Tan(ProfileAngle) - (Tooth / PitchDiam) + ProfileAngle;
            }
            public double PressDiameter_dD1(double diam_df1, double round_pfP)
            {
                return diam_df1 + 2 * round_pfP;
            }
            /// <summary>
            /// Same form as akfi1z with 0.21 instead of 0.15, and every length converted to
            /// millimeters first.
            /// </summary>
            public double FormFactor_akfi1d(DoubleDefaultUnitParameter footRound_p, double module, double teethNumber_z, DoubleDefaultUnitParameter wirkFlankHeight_hw, DoubleDefaultUnitParameter pressDiam_dD1, DoubleDefaultUnitParameter wirkAngle, DoubleDefaultUnitParameter profileAngle, DoubleDefaultUnitParameter teethThick_s, DoubleParameter pitchDiam_dp)
            {
                double WirkAngleRad = wirkAngle.In_Rad();
                var footMM = footRound_p.In_mm();
                var wirkHMM_hw = wirkFlankHeight_hw.In_mm();
                var pressDMM_dD1 = pressDiam_dD1.In_mm();
                double pressAngle_aD1 = PressAngle_aD1(wirkAngle, profileAngle, teethThick_s, pitchDiam_dp);
                return (0.21 / (footMM / module) + 1) * ((teethNumber_z * wirkHMM_hw * Math.Sin(pressAngle_aD1)) / (Math.PI * pressDMM_dD1 * Math.Cos(WirkAngleRad)));
            }
            public double FormFactor_akb1()
            {
                return 1;
            }
            /// <summary>
            /// Ah1 divided by the teeth number, keeping Ah1's unit.
            /// </summary>
            public DoubleDefaultUnitParameter Area_Az1(DoubleDefaultUnitParameter area_Ah1, double teethNumber_z)
            {
                return new DoubleDefaultUnitParameter((double)area_Ah1 / teethNumber_z, area_Ah1.Unit);
            }
            public double FormFactor_akax()
            {
                return 1;
            }
            /// <summary>
            /// Converts pf to millimeters and passes it on, keeping the module as given.
            /// </summary>
            public double FormFactor_kax1z(DoubleDefaultUnitParameter footRound_p, double module, double teethNumber_z)
            {
                return FormFactor_kax061z(footRound_p.In_mm(), module, teethNumber_z);
            }
            public double FormFactor_kax1d(DoubleDefaultUnitParameter footRound_p, double module, double teethNumber_z)
            {
                return FormFactor_kax061d(footRound_p.In_mm(), module, teethNumber_z);
            }
            /// <summary>
            /// (6.14r − 3.13)·e^(1 − z/(60r + 0.74)) − 5r + 5.12 with r = pf/m. As z grows the
            /// exponential term tends to 0, leaving 5.12 − 5r.
            /// </summary>
            private double FormFactor_kax061z(double footRound_p, double module, double teethNumber_z)
            {
                var footRound = footRound_p / module;
                var mid = 1 - teethNumber_z / (60 * footRound + 0.74);
                return (6.14 * footRound - 3.13) * Math.Exp(mid) - 5 * footRound + 5.12;
            }
            /// <summary>
            /// (0.19r − 0.66)·e^(1 − z/(157r + 27.86)) − 0.21r + 2.57 with r = pf/m. For large z
            /// this tends to 2.57 − 0.21r.
            /// </summary>
            private double FormFactor_kax061d(double footRound_p, double module, double teethNumber_z)
            {
                var footRound = footRound_p / module;
                var mid = 1 - teethNumber_z / (157 * footRound + 27.86);
                return (0.19 * footRound - 0.66) * Math.Exp(mid) - 0.21 * footRound + 2.57;
            }
            public double FormFactor_kt1z(double teethNumber_z)
            {
                return FormFactor_kt061z(teethNumber_z);
            }
            /// <summary>
            /// 1.36·(1 − e^(−(z + 7)/16)). For example z = 9 gives 1.36·0.632 ≈ 0.860. The result
            /// approaches 1.36 as z grows.
            /// </summary>
            private double FormFactor_kt061z(double teethNumber_z)
            {
                return 1.36 * (1 - Math.Exp(-(teethNumber_z + 7) / 16));
            }
            /// <summary>
            /// Adds 1.2·(0.6 − b/db)^(1 + 25/z) below a ratio of 0.6. Example: z = 25 and a ratio
            /// of 0.4 give 1.2·0.04 = 0.048 on top of kt061d(25) ≈ 1.211, about 1.259.
            /// </summary>
            public double FormFactor_kt1d(double teethNumber_z, DoubleDefaultUnitParameter baseDiam_db, DoubleDefaultUnitParameter teethWidth_b)
            {
                var ratio = teethWidth_b.In_mm() / baseDiam_db.In_mm();
                if (ratio < 0.6)
                {
                    return FormFactor_kt061d(teethNumber_z) + 1.2 * Math.Pow(0.6 - ratio, 1 + (25 / teethNumber_z));
                }
                return FormFactor_kt061d(teethNumber_z);
            }
            /// <summary>
            /// 1.4·(1 − e^(−(z + 7)/16)), the same curve as kt061z with a limit of 1.4.
            /// </summary>
            private double FormFactor_kt061d(double teethNumber_z)
            {
                return 1.4 * (1 - Math.Exp(-(teethNumber_z + 7) / 16));
            }
            /// <summary>
            /// Below a ratio of 0.6 this multiplies by 0.4·(1 − r/0.6)² + r/0.6. Example: z = 36
            /// and r = 0.3 give 1.580·0.6 ≈ 0.948. At r = 0.6 and above the base value is used
            /// unchanged.
            /// </summary>
            public double FormFactor_ks1z(double teethNumber_z, DoubleDefaultUnitParameter baseDiam_db, DoubleDefaultUnitParameter teethWidth_b)
            {
                var b_bRatio = teethWidth_b.In_mm() / baseDiam_db.In_mm();
                if (b_bRatio < 0.6)
                {
                    return FormFactor_ks061z(teethNumber_z) * (0.4 * Math.Pow((1 - b_bRatio / 0.6), 2) + b_bRatio / 0.6);
                }
                return FormFactor_ks061z(teethNumber_z);
            }
            /// <summary>
            /// 2.5·(1 − e^(−(z − 4)/32)). For example z = 36 gives 2.5·0.632 ≈ 1.580. At z = 4 it
            /// is 0.
            /// </summary>
            private double FormFactor_ks061z(double teethNumber_z)
            {
                return 2.5 * (1 - Math.Exp(-(teethNumber_z - 4) / 32));
            }
            /// <summary>
            /// Below 0.6: ks061d·0.2·(1 − r/0.6)² + r/0.6, with the last term added outside the
            /// product. At 0.6 and above: r·ks061d/0.6. Examples for z = 36: r = 0.3 gives 0.060 +
            /// 0.5 ≈ 0.560, and r = 0.9 gives 1.5·1.201 ≈ 1.802.
            /// </summary>
            public double FormFactor_ks1d(double teethNumber_z, DoubleDefaultUnitParameter baseDiam_db, DoubleDefaultUnitParameter teethWidth_b)
            {
                var b_bRatio = teethWidth_b.In_mm() / baseDiam_db.In_mm();
                if (b_bRatio < 0.6)
                {
                    return FormFactor_ks061d(teethNumber_z) * (0.2 * (Math.Pow(1 - (b_bRatio / 0.6), 2))) + (b_bRatio / 0.6);
                }
                return (b_bRatio * FormFactor_ks061d(teethNumber_z)) / 0.6;
            }
            /// <summary>
            /// 1.9·(1 − e^(−(z − 4)/32)). For example z = 36 gives about 1.201.
            /// </summary>
            private double FormFactor_ks061d(double teethNumber_z)
            {
                return 1.9 * (1 - Math.Exp(-(teethNumber_z - 4) / 32));
            }
            /// <summary>
            /// Half of hw times s2 in square millimeters. For example 2 mm and 3 mm give 3 mm².
            /// </summary>
            public DoubleDefaultUnitParameter Area_Az2(DoubleDefaultUnitParameter wirkHeight_hw, DoubleDefaultUnitParameter toothThick_s2)
            {
                var unit = Area.SquareMillimeter;
                var wirkHeigh = wirkHeight_hw.In_mm();
                var toothSec = toothThick_s2.In_mm();
                return new DoubleDefaultUnitParameter(0.5 * wirkHeigh * toothSec, unit);
            }
            /// <summary>
            /// 0.53·(da2 + df2) in millimeters. For example 36 + 40 mm gives 40.28 mm.
            /// </summary>
            public DoubleDefaultUnitParameter InnenDiam_domega2(DoubleDefaultUnitParameter diam_da2, DoubleDefaultUnitParameter diam_df2)
            {
                var unit = Length.Millimeter;
                var diamTip = diam_da2.In_mm();
                var diamDr = diam_df2.In_mm();
                return new DoubleDefaultUnitParameter(0.53 * (diamTip + diamDr), unit);
            }
            /// <summary>
            /// (−9.64r − 41.7)·z^(−0.0057r + 0.003) + 5.5r + 45.45 with r = pf/m. Example: r = 0
            /// and z = 20 give −41.7·1.009 + 45.45 ≈ 3.37.
            /// </summary>
            public double FormFactor_akomega2(DoubleDefaultUnitParameter footRound_p, double module, double teethNumber_z)
            {
                var foot_f = footRound_p.In_mm();
                return (-9.64 * foot_f / module - 41.7) * Math.Pow(teethNumber_z, -0.0057 * foot_f / module + 0.003) + 5.5 * foot_f / module + 45.45;
            }
            /// <summary>
            /// (0.18/(pf/m) + 1.4)·z·hw·sin(pressAngle)/(π·dD2·cos(wirkAngle)). When both angles
            /// are the same, the sine over cosine is the tangent of that angle.
            /// </summary>
            public double FormFactor_akfi2(DoubleDefaultUnitParameter footRound_p, double module, double teethNumber_z, DoubleDefaultUnitParameter wirkHeight_hw, DoubleDefaultUnitParameter diam_dD2, DoubleDefaultUnitParameter wirkAngle, DoubleDefaultUnitParameter pressAngle)
            {
                var foot = footRound_p.In_mm();
                var wirkHeight = wirkHeight_hw.In_mm();
                var dD2 = diam_dD2.In_mm();
                return (0.18 / (foot / module) + 1.4) * (teethNumber_z * wirkHeight * Math.Sin(pressAngle.In_Rad()) / (Math.PI * dD2 * Math.Cos(wirkAngle.In_Rad())));
            }
            /// <summary>
            /// ((−3.85 − 5x)/(z + 2) + 2.05)·(0.09·(pf/m)^−0.8 + 0.61), with the power term dropped
            /// for pf/m ≤ 0. Example: x = 0, z = 18 and pf/m = 1 give 1.8575·0.7 ≈ 1.300.
            /// </summary>
            public double FormFactor_akk2(double shift, double teethNumber_z, DoubleDefaultUnitParameter footRounding_p, double module)
            {
                var footRound = footRounding_p.In_mm() / module;
                double powerOfFootRound = footRound > 0 ? Math.Pow(footRound, -0.8) : 0;
                return ((-3.85 - 5 * shift) / (teethNumber_z + 2) + 2.05) * (0.09 * powerOfFootRound + 0.61);
            }
            /// <summary>
            /// Constant 1, like Ya1z, so the hub kerb stress is not corrected.
            /// </summary>
            public double CorrectionFactor_Ya2()
            {
                return 1;
            }
            public double PressureAngle_aD2(double teethNumber_z, DoubleDefaultUnitParameter pressAngle_aD1)
            {
                return Math.PI / teethNumber_z + pressAngle_aD1.In_deg();

            }
            public double PressDiameter_dD2(DoubleDefaultUnitParameter diam_df2, DoubleDefaultUnitParameter foorRound_pfP)
            {
                var df2In_mm = diam_df2.In_mm();
                var pfpIn_mm = foorRound_pfP.In_mm();
                return Math.Abs(df2In_mm) - 2 * pfpIn_mm;
            }
            public double CorrectionFactor_Ya1z()
            {
                return 1;
            }
            /// <summary>
            /// FootLoad gives 0.75 and NormLoad 1. Every other value, TipLoad included, falls into
            /// the last branch and gives 1.25.
            /// </summary>
            public double CorrectionFactor_Ya1d(LoadArt load)
            {
                if (load == LoadArt.FootLoad)
                {
                    return 0.75;
                }
                else if (load == LoadArt.NormLoad)
                {
                    return 1;
                }
                else //TipLoad
                {
                    return 1.25;
                }
            }
            /// <summary>
            /// The hub axial factors are constant 1 and the hub torsion factors below are constant
            /// 0.
            /// </summary>
            public double FormFactor_kax2a()
            {
                return 1;
            }
            public double FormFactor_kax2e()
            {
                return 1;
            }
            public double FormFactor_kt2a()
            {
                return 0;
            }
            public double FormFactor_kt2e()
            {
                return 0;
            }
            /// <summary>
            /// (1 + kb)/2, the same for ks2e. For example kb = 1.4 gives 1.2.
            /// </summary>
            public double FormFactor_ks2a(double factor_kb)
            {
                return (1 + factor_kb) * 0.5;
            }
            public double FormFactor_ks2e(double factor_kb)
            {
                return (1 + factor_kb) * 0.5;
            }
            public double FormFactor_akt2(DoubleDefaultUnitParameter footRound_p2, double module)
            {
                return 1.47 * Math.Pow(footRound_p2.In_mm() / module, -0.19);
            }
            public double FormFactor_akb2(double footRound_p2, double module)
            {
                return 1.2;
            }
            public double FormFactor_akax2(double footRound_p2, double module)
            {
                return 1;
            }

            #endregion
            /// <summary>
            /// Returns 1 + (1 + f0)·F_j + f_f/(2 + f_h), where F_j = 0.8·Q/F_t, f0 depends on the
            /// play Jtm, f_f on the pitch deviation and f_h on torque over stiffness. With no
            /// transverse force and no pitch deviation the result is exactly 1. A zero torque makes
            /// F_t zero, so F_j becomes infinite or NaN.
            /// </summary>
            public double VolumeFactor_kfi(double teethNumber_z, DoubleDefaultUnitParameter toothWidth_b, DoubleDefaultUnitParameter wirkHeight_hw, DoubleDefaultUnitParameter torque_T, DoubleDefaultUnitParameter wirkRadius_rw, DoubleDefaultUnitParameter resShearForce_Q, DoubleDefaultUnitParameter teilugGesamtAbweichung_Fp, double pitch_p, double jtm, DoubleDefaultUnitParameter elastModulHub_E1, DoubleDefaultUnitParameter elastModulShaft_E2)
            {
                var torqueNM_T = torque_T.Unit.ConvertTo(Torque.NewtonMeter, torque_T.Value);
                var shearForceN_Q = resShearForce_Q.Unit.ConvertTo(Force.Newton, resShearForce_Q.Value);
                var elastHubMPa_E1 = elastModulHub_E1.Unit.ConvertTo(Pressure.Megapascal, elastModulHub_E1.Value);
                var elastShaftMPa_E2 = elastModulShaft_E2.Unit.ConvertTo(Pressure.Megapascal, elastModulShaft_E2.Value);
                var teethWidthMM_b = toothWidth_b.In_mm();
                var wirkRadiiMM = wirkRadius_rw.In_mm();
                var wirkHeightMM_hw = wirkHeight_hw.In_mm();
                var teilugGesamtAbweichMM_Fp = teilugGesamtAbweichung_Fp.In_mm();
                // The torque in N·m divided by 1000, used both for the tangential force F_t and
                // for the stiffness term f_h.
                double Tn_ks1 = torqueNM_T / 1000;
                double kr = .8;

                // Fixed weights: ks1 multiplies Jtm/p in f0, ks2 multiplies Fp/p in f_f, and kmf
                // multiplies torque over A_sh in f_h.
                const int ks1 = 50;
                const int ks2 = 2200;
                const int kmf = 7500;
                // Combined modulus 2·E1·E2/(E1 + E2). For example 700 and 600 MPa give ≈ 646.15
                // MPa.
                double Ep = 2 * elastHubMPa_E1 * elastShaftMPa_E2 / (elastHubMPa_E1 + elastShaftMPa_E2);
                double F_t = Tn_ks1 / wirkRadius_rw;
                // Stiffness term from the combined modulus, teeth number, hw, b and rw, all
                // lengths in millimeters. A larger value shrinks f_h.
                double A_sh = Ep * teethNumber_z * wirkHeightMM_hw * teethWidthMM_b * wirkRadiiMM;
                double F_j = kr * shearForceN_Q / F_t;
                double f_0 = ks1 * jtm / pitch_p;
                double f_f = ks2 * teilugGesamtAbweichMM_Fp / pitch_p;
                double f_h = kmf * Tn_ks1 / A_sh;
                var k_V = 1 + f_0;
                var rota = k_V * F_j;
                // Together with the two lines below, this makes imb equal to 1/(2 + f_h). With f_h
                // = 0 the pitch-deviation term is halved.
                var imb = 1 + f_h;
                imb++;
                imb = 1 / imb;
                var impact = imb * f_f;
                return 1 + rota + impact;
            }

            /// <summary>
            /// Copies shaft stresses and effect factors into plain doubles when it is constructed.
            /// Later changes to Stresses or Factors do not reach an existing instance.
            /// </summary>
            internal class CompareStressInputShaft
            {
                public double BendingStressMax_sigmabmax1a { get; set; }
                public double MaxAxialForceStress_sigmaax1a { get; set; }
                public double ResultKerbStress_sigmas1z { get; set; }
                public double MaxTwistStress_tautmax1 { get; set; }
                public double BlowStress_tausn1 { get; set; }
                public double ResultKerbStress_sigmas1d { get; set; }
                public double BendingStressMax_sigmabmax1u { get; set; }
                public double MaxAxialForceStress_sigmaax1u { get; set; }
                public double EffectFactor_ks1z { get; set; }
                public double EffectFactor_kt1z { get; set; }
                public double EffectFactor_kax1d { get; set; }
                public double EffectFactor_kax1z { get; set; }
                public double EffectFactor_ks1d { get; set; }
                public double EffectFactor_kt1d { get; set; }

                public CompareStressInputShaft(Factors factors, Stresses stress)
                {
                    BendingStressMax_sigmabmax1a = stress.BendingStress_sigmabmax1a;
                    MaxAxialForceStress_sigmaax1a = stress.AxialForceStress_sigmaax1a;
                    ResultKerbStress_sigmas1z = stress.ShaftWasherStress_sigmass1z;
                    MaxTwistStress_tautmax1 = stress.TorsionStress_taumax1;
                    BlowStress_tausn1 = stress.ShiftStress_tausn1;
                    ResultKerbStress_sigmas1d = stress.ShaftWasherStress_sigmass1d;
                    BendingStressMax_sigmabmax1u = stress.BendingStress_sigmabmax1u;
                    MaxAxialForceStress_sigmaax1u = stress.AxialForceStress_sigmaax1u;
                    EffectFactor_ks1z = factors.FormFactor_ks1z;
                    EffectFactor_kt1z = factors.FormFactor_kt1z;
                    EffectFactor_kax1d = factors.FormFactor_kax1d;
                    EffectFactor_kax1z = factors.FormFactor_kax1z;
                    EffectFactor_ks1d = factors.FormFactor_ks1d;
                    EffectFactor_kt1d = factors.FormFactor_kt1d;
                }
            }
            /// <summary>
            /// The hub counterpart: a snapshot of hub stresses and effect factors taken when it is
            /// constructed, read by ResulCompareStress_sigmav2a and sigmav2e.
            /// </summary>
            internal class CompareStressInputHub
            {
                public double AxialForceStress_sigmaax2 { get; set; }
                public double EffectFactor_kax2a { get; set; }
                public double EffectFactor_ks2a { get; set; }
                public double ResultKerbStress_sigmas2 { get; set; }
                public double EffectFactor_komega2 { get; set; }
                public double ResultCentrifugalStress_sigmaOmegaMax2 { get; set; }
                public double EffectFactor_kt2a { get; set; }
                public double MaxTwistStress_tautmax2 { get; set; }
                public double BendingStressMax_sigmabmax2 { get; set; }
                public double EffectFactor_kax2e { get; set; }
                public double MaxAxialForceStress_sigmaax2 { get; set; }
                public double EffectFactor_ks2e { get; set; }
                public double EffectFactor_kt2e { get; set; }

                public CompareStressInputHub(Factors factors, Stresses stress)
                {
                    AxialForceStress_sigmaax2 = stress.AxialForceStress_sigmaax2;
                    EffectFactor_kax2a = factors.FormFactor_kax2a;
                    EffectFactor_ks2a = factors.FormFactor_ks2a;
                    ResultKerbStress_sigmas2 = stress.ShaftWasherStress_sigmass2;
                    EffectFactor_komega2 = factors.FormFactor_akomega2;
                    ResultCentrifugalStress_sigmaOmegaMax2 = stress.CentrifugStress_sigmaomegamax2;
                    EffectFactor_kt2a = factors.FormFactor_kt2a;
                    MaxTwistStress_tautmax2 = stress.TorsionStress_taumax2;
                    BendingStressMax_sigmabmax2 = stress.BendingStress_sigmabmax2;
                    EffectFactor_kax2e = factors.FormFactor_kax2e;
                    MaxAxialForceStress_sigmaax2 = stress.AxialForceStress_sigmaax2;
                    EffectFactor_ks2e = factors.FormFactor_ks2e;
                    EffectFactor_kt2e = factors.FormFactor_kt2e;
                }
            }
        }
        /// <summary>
        /// Where the flank load acts. Only CorrectionFactor_Ya1d tells the members apart, giving
        /// 0.75, 1 and 1.25 in declaration order.
        /// </summary>
        public enum LoadArt
        {
            FootLoad,
            NormLoad,
            TipLoad
        }
        /// <summary>
        /// The three load conditions chosen by DefineCondition. They select the normal-force and
        /// axial-force branches in CalculatedLoads.
        /// </summary>
        internal enum LoadConditionAdd
        {
            ConditionI,
            ConditionII,
            ConditionIII
        }
        private delegate void Recalculation(InputData input, int id, StressCalcDIN5466 stresscalc);
    }
}
