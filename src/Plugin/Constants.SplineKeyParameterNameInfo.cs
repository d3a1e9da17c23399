/*
 * Holds the display labels and default units for spline-joint strength output as ParameterNameInfo
 * entries, plus plain symbol strings for key-joint checks and for GOST 1139 spline geometry. Each
 * ParameterNameInfo entry pairs a localized resource name with an empty symbol and a StandardUnits
 * unit. GetTableRowTitle turns an entry into a table row title by joining its non-empty parts with
 * ", ". Because every entry in this file passes an empty symbol, its title always takes the "name,
 * unit" form.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        #region Stretches and pressures
        /// <summary>
        /// Strength results for the spline joint, nearly all in megapascals. The two torque limits
        /// are the exception and carry newton-metres, so their titles show a torque unit inside
        /// this group.
        /// </summary>
        internal static class Stresses
        {
            internal static ParameterNameInfo StressCalculatedSigma = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Stress_StressCalculatedSigma, "", StandardUnits.Pressure.Megapascal);
            internal static ParameterNameInfo WearStressAllowedSigmaIzn = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Stress_WearStressAllowedSigmaIzn, "", StandardUnits.Pressure.Megapascal);
            internal static ParameterNameInfo BearingStressAllowedSigmaSm = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Stress_BearingStressAllowedSigmaSm, "", StandardUnits.Pressure.Megapascal);
            internal static ParameterNameInfo WearStressNoWear = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Stress_WearStressNoWear, "", StandardUnits.Pressure.Megapascal);
            internal static ParameterNameInfo TorqueWearTkAllow = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Stress_TorqueWearTkAllow, "", StandardUnits.Torque.NewtonMeter);
            internal static ParameterNameInfo TorqueBearingAllowMax = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Stress_TorqueBearingAllowMax, "", StandardUnits.Torque.NewtonMeter);
            /// <summary>
            /// This entry sits among the stresses and carries a pressure unit (megapascal), so its
            /// value is converted and shown in MPa.
            /// </summary>
            internal static ParameterNameInfo StressAllowedSigmaUsl = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Stress_StressAllowedSigmaUsl, "", StandardUnits.Pressure.Megapascal);
        }
        #endregion

        #region AdditionalGearingParameters
        /// <summary>
        /// Additional gearing values for the tooth contact: diameters and the hub-to-tooth centre
        /// distance in millimetres, angles in degrees, and the acting force and its components in
        /// newtons.
        /// </summary>
        internal static class AdditionalGearOption
        {
            internal static ParameterNameInfo PitchDiameter = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_PitchDiameter_dw, "", StandardUnits.Length.Millimeter);
            internal static ParameterNameInfo PressureAngle = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_PressureAngle_aw, "", StandardUnits.Angle.Degree);
            internal static ParameterNameInfo ToothAngle = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ToothAngle_B, "", StandardUnits.Angle.Degree);
            internal static ParameterNameInfo TotalActingForce = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_TotalActingForce_F, "", StandardUnits.Force.Newton);
            internal static ParameterNameInfo ActingForceFokr = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Fokr, "", StandardUnits.Force.Newton);
            internal static ParameterNameInfo ActingforceFoc = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Foc, "", StandardUnits.Force.Newton);
            internal static ParameterNameInfo ActingforceFrad = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Frad, "", StandardUnits.Force.Newton);
            internal static ParameterNameInfo HubToothCenterDistance = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_ToothGearOptions_HubToothCentersDistance_e, "", StandardUnits.Length.Millimeter);
        }
        #endregion

        #region MaterialData
        /// <summary>
        /// Material properties, all in megapascals, including the shear modulus.
        /// </summary>
        internal static class MaterialData
        {
            internal static ParameterNameInfo Yield = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Material_YieldLimit, "", StandardUnits.Pressure.Megapascal);
            internal static ParameterNameInfo Shear = new ParameterNameInfo(Resources.IDS_SplineJoint_Strength_Material_ShearModulus, "", StandardUnits.Pressure.Megapascal);
        }
        #endregion

        #region Parameters for conversion in Checks
        /// <summary>
        /// Bare symbol strings with no unit or localized name. They are compared by exact text, and
        /// the subscripts are Unicode characters, so "b₁" does not match "b1".
        /// </summary>
        internal static class KeyMainParameters
        {
            internal static readonly string length = "l";
            internal static readonly string height = "h";
            internal static readonly string width = "b";
            internal static readonly string diameter = "D";
            internal static readonly string facet = "s";
            internal static readonly string radius = "r";

            /// <summary>
            /// widthTangential holds the same text as width ("b"), so a lookup by value alone
            /// cannot tell the two apart.
            /// </summary>
            internal static readonly string widthTangential = "b";
            internal static readonly string width1Tangential = "b₁";
            internal static readonly string width2Tangential = "b₂";
            internal static readonly string thicknessTangential = "t";
            internal static readonly string thickness1Tangential = "t₁";
            internal static readonly string thickness2Tangential = "t₂";

            internal static readonly string torque = "T";
            internal static readonly string rotationSpeed = "n";
            internal static readonly string power = "P";

            internal static readonly string keyMaterialYieldPoint = "Rₑ";
            internal static readonly string keyMaterialYieldPointNiemann = "Rₚ";
            internal static readonly string shaftMaterialYieldPoint = "Rₑ₁";
            internal static readonly string hubMaterialYieldPoint = "Rₑ₂";
            internal static readonly string shaftMaterialTensileStrength = "Rₘ₁";
            internal static readonly string hubMaterialTensileStrength = "Rₘ₂";

            internal static readonly string activeKeyLengthOnShaft = "l₁ₜᵣ";
            internal static readonly string activeKeyLengthOnHub = "l₂ₜᵣ";

            internal static readonly string maximumTorque = "Mₜₘₐₓ";
            /// <summary>
            /// maximumTorqueNiemann and maximumNormalTorque both hold "Tₘₐₓ". This differs from
            /// maximumTorque, which is "Mₜₘₐₓ".
            /// </summary>
            internal static readonly string maximumTorqueNiemann = "Tₘₐₓ";
            internal static readonly string frictionTorque = "MₜRₘᵢₙ";
            internal static readonly string reverseTorque = "MₜₘₐₓRück";

            internal static readonly string shaftKeywayEdgeFacet = "s₁";
            internal static readonly string hubKeywayEdgeFacet = "s₂";
            internal static readonly string hubBigDiameter = "D₂";
            internal static readonly string hubSmallDiameter = "D₁";
            internal static readonly string distanceToForceLoadPoint = "a₀";
            internal static readonly string distanceToForceLoadPointPercent = "a₁";

            internal static readonly string activeHubLength = "c";
            internal static readonly string hubLength_c0 = "c₀";
            internal static readonly string hubLength_c1 = "c₁";

            /// <summary>
            /// The braced forms ("{n}", "{n₁}", "{SF}") are different strings from the unbraced
            /// calculated ones further down ("n", "n₁", "SF"), so they never match each other.
            /// safetyFactor and keySafetyFactor share the same text.
            /// </summary>
            internal static readonly string safetyFactor = "{n}";
            internal static readonly string keySafetyFactor = "{n}";
            internal static readonly string shaftSafetyFactor = "{n₁}";
            internal static readonly string hubSafetyFactor =   "{n₂}";
            internal static readonly string keySafetyFactorDIN6892B = "{SF}";
            internal static readonly string shaftSafetyFactorDIN6892B = "{SF₁}";
            internal static readonly string hubSafetyFactorDIN6892B = "{SF₂}";
            internal static readonly string frictionFactor = "μ";
            internal static readonly string overloadFactor = "Kₒᵥ";

            internal static readonly string calculatedNormalStress = "σₙ";
            internal static readonly string calculatedNormalSafetyFactor = "nₙ";
            internal static readonly string calculatedShearStress = "τₛ";
            internal static readonly string calculatedShearSafetyFactor = "nₛ";

            internal static readonly string minAllowableKeyLength = "lₘᵢₙ";
            internal static readonly string minAllowableKeyLengthOnShaft = "l₁ₘᵢₙ";
            internal static readonly string minAllowableKeyLengthOnHub = "l₂ₘᵢₙ";

            internal static readonly string maximumNormalTorque = "Tₘₐₓ";
            internal static readonly string nominalTorque = "Tₙₒₘ";

            internal static readonly string calculatedKeyStress = "σ";
            internal static readonly string calculatedShaftStress = "σ₁";
            internal static readonly string calculatedHubStress = "σ₂";
            internal static readonly string calculatedKeySafetyFactor = "n";
            internal static readonly string calculatedShaftSafetyFactor = "n₁";
            internal static readonly string calculatedHubSafetyFactor = "n₂";

            /// <summary>
            /// The DIN 6892 B variants use p and SF where the other method uses σ and n. Each of
            /// the two sets has its own key, shaft and hub entry.
            /// </summary>
            internal static readonly string calculatedKeyStressDIN6892B = "p";
            internal static readonly string calculatedShaftStressDIN6892B = "p₁";
            internal static readonly string calculatedHubStressDIN6892B= "p₂";
            internal static readonly string calculatedKeySafetyFactorDIN6892B= "SF";
            internal static readonly string calculatedShaftSafetyFactorDIN6892B = "SF₁";
            internal static readonly string calculatedHubSafetyFactorDIN6892B = "SF₂";
        }
        #endregion

        /// <summary>
        /// A label record whose three get-only properties are set only by the constructors, so an
        /// entry cannot change after it is built. Any part a constructor does not receive stays
        /// null.
        /// </summary>
        internal class ParameterNameInfo
        {
            public string Name { get; }
            public string Symbol { get; }
            public Unit Unit { get; }

            /// <summary>
            /// Leaves Symbol and Unit null. GetTableRowTitle then returns the name alone, or an
            /// empty string when the name is null or empty.
            /// </summary>
            public ParameterNameInfo(string name)
            {
                this.Name = name;
            }
            /// <summary>
            /// Leaves Unit null. With a non-empty symbol and no unit, GetTableRowTitle falls
            /// through to its empty-string branch instead of showing the name.
            /// </summary>
            public ParameterNameInfo(string name, string symbol)
            {
                this.Name = name;
                this.Symbol = symbol;
            }
            /// <summary>
            /// The only constructor that sets a unit, and the one used by every entry in this file.
            /// </summary>
            public ParameterNameInfo(string name, string symbol, Unit defaultUnits)
            {
                this.Name = name;
                this.Symbol = symbol;
                this.Unit = defaultUnits;
            }
            /// <summary>
            /// Builds the title from whichever parts are present. Name alone gives "name". Name and
            /// unit give "name, unit". Name, symbol and unit give "name, symbol, unit". Any other
            /// mix, including a missing name, gives an empty string. For example, name "Yield
            /// limit" with a unit whose short name is "MPa" and an empty symbol yields "Yield
            /// limit, MPa".
            /// </summary>
            internal string GetTableRowTitle()
            {
                // The null-conditional access turns a missing Unit into a null string. The
                // emptiness test below then treats it the same as an empty short name.
                string units = Unit?.ShortName; // Размерность определенного параметра
                string name = Name; // Название определенного параметра
                string symbol = Symbol; // Обозначение определенного параметра

                // An empty string and null both count as absent, so the empty symbols passed in
                // this file never add a ", " segment.
                bool isHaveUnit = !string.IsNullOrEmpty(units);
                bool isHaveName = !string.IsNullOrEmpty(name);
                bool isHaveSymbol = !string.IsNullOrEmpty(symbol);

                // The order of the checks matters. The symbol is only printed in the branch that
                // also has a unit, so a symbol alone is never shown.
                if (isHaveName && !isHaveUnit && !isHaveSymbol)
                    return name ?? "";
                else if (isHaveName && isHaveUnit && !isHaveSymbol)
                    return name + ", " + (units);
                else if (isHaveName && isHaveUnit && isHaveSymbol)
                    return name + ", " + symbol + ", " + (units);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Designation letters for dimension labels, grouped by the standard they follow.
        /// </summary>
        internal static class DimensionDesignations
        {
            /// <summary>
            /// Letters for straight-sided spline geometry. Some share text with key-joint symbols
            /// above ("D", "b", "c", "r") but live in a separate class, so the same letter can mean
            /// a different quantity here.
            /// </summary>
            internal static class GOST1139Geometry
            {
                internal static string OuterDiameter = "D";
                internal static string InnerDiameter = "d";
                internal static string TeethNumber = "z";
                internal static string ToothWidth = "b";
                /// <summary>
                /// Uses a Unicode subscript one, matching the symbol style of KeyMainParameters.
                /// </summary>
                internal static string GrooveBootomDiameter = "d₁";
                internal static string Chamfer = "c";
                internal static string Rounding = "r";
                internal static string GrooveWidth = "a";
            }
        }
    }
}
