/*
 * Declares display descriptors for bevel gear parameters as static readonly ParameterNameInfo
 * fields, grouped in nested classes of Constants. The groups cover standard geometry (general, DIN
 * and ISO sets), power input and forces, ISO strength coefficients and results, GOST accuracy and
 * backlash norms, and ISO deviations. Each descriptor pairs a localized name taken from
 * Properties.Resources with a Unicode symbol and, for many of them, a unit from StandardUnits. The
 * values are built once, when their nested class's static fields are initialized, and are only
 * read afterwards. Callers refer to a parameter through its field, since nothing here computes or
 * stores gear values.
 */
using TFlex.Model.Units;
using System.Windows.Media.Media3D;

namespace TFlex.Gears.Plugin
{
    static partial class Constants
    {
        internal partial class BevelStandardGeometrical
        {
            /// <summary>
            /// Every field in this class is a length in millimetres. The chord fields come in pairs
            /// with a height to that chord, for the mean and the outer section: MeanConstantChord
            /// goes with HeightToMeanConstantChord, OuterConstantChord with
            /// HeightToOuterConstantChord, and likewise for the pitch chords. Each resource
            /// property returns a string when the initializer runs. The descriptor therefore holds
            /// the text resolved at that moment, and a later change of UI culture does not change
            /// it.
            /// </summary>
            internal static readonly ParameterNameInfo MeanConstantChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_MeanConstantChord , "s̅c", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo HeightToMeanConstantChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_HeightToMeanConstantChord , "h̅c", StandardUnits.Length.Millimeter);
            /// <summary>
            /// An outer symbol is its mean counterpart with a trailing subscript e: "s̅c" becomes
            /// "s̅cₑ", and "h̅c" becomes "h̅cₑ".
            /// </summary>
            internal static readonly ParameterNameInfo OuterConstantChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_OuterConstantChord , "s̅cₑ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo HeightToOuterConstantChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_HeightToOuterConstantChord , "h̅cₑ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanPitchChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_MeanPitchChord , "s̅ₙ", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The symbol "h̅ₐ" is the same string used by
            /// BevelStandardGeometricalDin.HeightToPitchChordInMeasureSection. A symbol alone
            /// therefore does not identify a parameter here; only the field and its resource key
            /// tell the two apart.
            /// </summary>
            internal static readonly ParameterNameInfo HeightToMeanPitchChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_HeightToMeanPitchChord , "h̅ₐ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo OuterPitchChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_OuterPitchChord , "s̅ₑ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo HeightToOuterPitchChord = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_HeightToOuterPitchChord , "h̅ₐₑ", StandardUnits.Length.Millimeter);

            /// <summary>
            /// The measure-section group starts here. Apart from DistanceToMeasureSection, its
            /// symbols end in the subscript character ₓ. Symbols compare by code point, so ₓ and a
            /// plain x are different characters to any lookup or comparison.
            /// </summary>
            internal static readonly ParameterNameInfo DistanceToMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_DistanceToMeasureSection , "l'x", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ConeDistanceToMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_ConeDistanceToMeasureSection , "Rₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo TransverseThicknessInMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_TransverseThicknessInMeasureSection , "sₜₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo PitchChordThicknessInMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_PitchChordThicknessInMeasureSection , "s̅ₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo HeightToPitchChordInMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_HeightToPitchChordInMeasureSection , "h̅ₐₓ", StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// These four descriptors share field names with the measure-section fields of
        /// BevelStandardGeometrical. They are also millimetre lengths, but they use their own
        /// resource keys and symbols without the subscript x. For example,
        /// ConeDistanceToMeasureSection has the symbol "R" here and "Rₓ" in the general class.
        /// </summary>
        internal class BevelStandardGeometricalDin
        {
            internal static readonly ParameterNameInfo ConeDistanceToMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Din_ConeDistanceToMeasureSection , "R", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo TransverseThicknessInMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Din_TransverseThicknessInMeasureSection , "sₜ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo PitchChordThicknessInMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Din_PitchChordThicknessInMeasureSection , "s̅ₜ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo HeightToPitchChordInMeasureSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Din_HeightToPitchChordInMeasureSection , "h̅ₐ", StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// The first three ISO geometry descriptors are millimetre lengths, while
        /// ProfileShiftCoefficientPinion is built without a unit argument. The symbol "Rₓ₁,₂" holds
        /// both subscript indices and the comma in a single string, so one descriptor carries both
        /// indices.
        /// </summary>
        internal class BevelStandardGeometricalIso
        {
            internal static readonly ParameterNameInfo MeanNormalChordalThickness = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Iso_MeanNormalChordalThickness , "sₘₙc", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanChordalAddendum = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Iso_MeanChordalAddendum , "hₐₙc", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ConeDistanceToCheckedSection = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Iso_ConeDistanceToCheckedSection , "Rₓ₁,₂", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ProfileShiftCoefficientPinion = new ParameterNameInfo(Properties.Resources.IDS_BevelStandardGeom_Iso_ProfileShiftCoefficient , "xₕₘ₁");
        }


        /// <summary>
        /// These are load inputs and the three force components, and each one passes a unit. Torque
        /// is in newton-metres, power in watts, rotational speed in revolutions per minute, and the
        /// forces in newtons. Each field name ends with an underscore and a Latin spelling of its
        /// symbol; for example, Torque_T has the symbol "T" and AxialForce_Fx has "Fₓ".
        /// </summary>
        internal class BevelPowerInput
        {

            internal static readonly ParameterNameInfo Torque_T = new ParameterNameInfo( Properties.Resources.IDS_Torque, "T", StandardUnits.Torque.NewtonMeter);
            internal static readonly ParameterNameInfo Power_P = new ParameterNameInfo( Properties.Resources.IDS_Power, "P", StandardUnits.Power.Watt);
            internal static readonly ParameterNameInfo RotationalSpeed_n = new ParameterNameInfo( Properties.Resources.IDS_RevolutionsNumber, "n", StandardUnits.AngularVelocity.RevolutionsPerMinute);

            /// <summary>
            /// RadialForce_Fr's symbol "Fᵣ" is also the symbol of
            /// BevelAccuracyParametersGost.FrParam. The two are separate descriptors, one in
            /// newtons and one with no unit argument.
            /// </summary>
            internal static readonly ParameterNameInfo CircularForce_Ft = new ParameterNameInfo( Properties.Resources.IDS_BevelOperating_CircularForce, "Fₜ", StandardUnits.Force.Newton);
            internal static readonly ParameterNameInfo AxialForce_Fx = new ParameterNameInfo( Properties.Resources.IDS_BevelOperating_AxialForce, "Fₓ", StandardUnits.Force.Newton);
            internal static readonly ParameterNameInfo RadialForce_Fr = new ParameterNameInfo( Properties.Resources.IDS_BevelOperating_RadialForce, "Fᵣ", StandardUnits.Force.Newton);
        }

        /// <summary>
        /// Both descriptors in this class are built without a unit argument.
        /// </summary>
        internal class BevelStrengthCommonCoeffsIso
        {
            internal static readonly ParameterNameInfo KADynamicFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoCoeffs_KADynamicFactor, "KA");
            internal static readonly ParameterNameInfo KvDynamicFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoCoeffs_KvDynamicFactor, "Kᵥ");
        }

        /// <summary>
        /// These are the ISO contact-stress descriptors. Only SigmaHlim passes a unit, megapascals;
        /// the other fourteen are built without one.
        /// </summary>
        internal class BevelStrengthContactCoeffsIso
        {
            internal static readonly ParameterNameInfo KHBetaDynamicFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_KHBetaDynamicFactor, "KHᵦ");
            internal static readonly ParameterNameInfo SigmaHlim = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_SigmaHlim, "σHₗᵢₘ", StandardUnits.Pressure.Megapascal);
            /// <summary>
            /// ContactHardness and BevelStrengthStressCoeffsIso.BendingHardness both use the symbol
            /// "H", so only their resource keys distinguish them.
            /// </summary>
            internal static readonly ParameterNameInfo ContactHardness = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ContactHardness, "H");
            internal static readonly ParameterNameInfo ZKFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZKFactor, "Zₖ");
            internal static readonly ParameterNameInfo ZXFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZXFactor, "Zₓ");
            internal static readonly ParameterNameInfo ZHypFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZHypFactor, "Zₕᵧₚ");
            internal static readonly ParameterNameInfo ZEFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZEFactor, "Zₑ");
            internal static readonly ParameterNameInfo ZLFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZLFactor, "ZL");
            internal static readonly ParameterNameInfo ZVFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZVFactor, "Zᵥ");
            internal static readonly ParameterNameInfo ZRFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZRFactor, "Zᵣ");
            internal static readonly ParameterNameInfo ZWFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZWFactor, "Zw");
            internal static readonly ParameterNameInfo ZNTFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZNTFactor, "Zₙₜ");
            internal static readonly ParameterNameInfo KHAlfaDynamicFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_KHAlfaDynamicFactor, "KHα");
            internal static readonly ParameterNameInfo ZMBFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZMBFactor, "Zₘ₋B");
            internal static readonly ParameterNameInfo ZLSFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoContactCoeffs_ZLSFactor, "Zₗₛ");
        }

        /// <summary>
        /// These are the ISO bending-stress descriptors. Two of them pass units: SigmaFlim in
        /// megapascals and RootRadius in millimetres. The other thirteen are built without a unit
        /// argument.
        /// </summary>
        internal class BevelStrengthStressCoeffsIso
        {
            internal static readonly ParameterNameInfo KFBetaDynamicFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_KFBetaDynamicFactor, "KFᵦ");
            internal static readonly ParameterNameInfo SigmaFlim = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_SigmaFlim, "", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo BendingHardness = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_BendingHardness, "H");
            internal static readonly ParameterNameInfo YEpsilonFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YEpsilonFactor, "Yε");
            internal static readonly ParameterNameInfo YSTFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YSTFactor, "Yₛₜ");
            /// <summary>
            /// Symbols such as "Yᵣ,ᵣₑₗ ₜ" and "Yδ,ᵣₑₗ ₜ" contain a comma and an inner space. Code
            /// that splits on commas or collapses whitespace would change them.
            /// </summary>
            internal static readonly ParameterNameInfo YRRelTFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YRRelTFactor, "Yᵣ,ᵣₑₗ ₜ");
            internal static readonly ParameterNameInfo YXFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YXFactor, "Yₓ");
            internal static readonly ParameterNameInfo YNTFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YNTFactor, "Yₙₜ");
            internal static readonly ParameterNameInfo KFAlfaDynamicFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_KFAlfaDynamicFactor, "KFα");
            internal static readonly ParameterNameInfo YBSFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YBSFactor, "YBₛ");
            internal static readonly ParameterNameInfo YLSFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YLSFactor, "Yₗₛ");
            internal static readonly ParameterNameInfo RootRadius = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_RootRadius, "ρₐ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo YFAFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YFAFactor, "YFₐ");
            internal static readonly ParameterNameInfo YSaFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YSaFactor, "YSₐ");
            internal static readonly ParameterNameInfo YDeltaRelTFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoBendingCoeffs_YDeltaRelTFactor, "Yδ,ᵣₑₗ ₜ");
        }

        /// <summary>
        /// The ISO results form two parallel triples, contact first and then bending. Each triple
        /// has a stress in megapascals, a safety factor without a unit argument and a resource in
        /// hours: σH, SH, Lₕ for contact and σF, SF, Lₗ for bending.
        /// </summary>
        internal class BevelStrengthResultsIso
        {
            internal static readonly ParameterNameInfo SigmaH = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoResults_Contact_SigmaH, "σH", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SHSafetyFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoResults_Contact_SHSafetyFactor, "SH");
            internal static readonly ParameterNameInfo ContactResource = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoResults_Contact_Resource, "Lₕ", StandardUnits.Time.Hour);
            internal static readonly ParameterNameInfo SigmaF = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoResults_Bending_SigmaF, "σF", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SFSafetyFactor = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoResults_Bending_SFSafetyFactor, "SF");
            internal static readonly ParameterNameInfo BendingResource = new ParameterNameInfo( Properties.Resources.IDS_BevelStandardStrength_IsoResults_Bending_Resource, "Lₗ", StandardUnits.Time.Hour);
        }

        /// <summary>
        /// The GOST accuracy descriptors are grouped by the resource key segments Kinematic,
        /// Smothness and Contact, in that order. Only fptParam passes a unit, micrometres; every
        /// other field in this class is built without a unit argument.
        /// </summary>
        internal class BevelAccuracyParametersGost
        {
            internal static readonly ParameterNameInfo FDashi0Param = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FDashi0Param, "F'ᵢₒ");
            internal static readonly ParameterNameInfo FDashiParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FDashiParam, "F'ᵢ");
            internal static readonly ParameterNameInfo FrParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FrParam, "Fᵣ");
            /// <summary>
            /// Case matters in both field names and symbols. FcParam ("F𝒸") and fcParam ("f𝒸") are
            /// distinct descriptors, and so are FDoubleDashiSumm0Param and fDoubleDashiSumm0Param.
            /// The character 𝒸 lies outside the Basic Multilingual Plane. A C# string stores it as
            /// a surrogate pair, so "F𝒸".Length is 3, not 2.
            /// </summary>
            internal static readonly ParameterNameInfo FcParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FcParam, "F𝒸");
            internal static readonly ParameterNameInfo FDoubleDashiSumm0Param = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FDoubleDashiSumm0Param, "F''ᵢΣ₀");
            internal static readonly ParameterNameInfo FupsilonjParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FupsilonjParam, "Fυj");

            internal static readonly ParameterNameInfo kParameter = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_kParameter, "k");

            internal static readonly ParameterNameInfo FpkParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FpkParam, "Fₚₖ");
            internal static readonly ParameterNameInfo FpParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic_FpParam, "Fₚ");
            internal static readonly ParameterNameInfo fptParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness_fptParam, "fₚₜ", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo fDoubleDashiSumm0Param = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness_fDoubleDashiSumm0Param, "f''ᵢΣ₀");
            internal static readonly ParameterNameInfo fcParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness_fcParam, "f𝒸");
            internal static readonly ParameterNameInfo fAMParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness_fAMParam, "fAM");
            internal static readonly ParameterNameInfo fzz0Param = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness_fzz0Param, "fzz₀");
            internal static readonly ParameterNameInfo fzkParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness_fzkParam, "fzₖ");
            internal static readonly ParameterNameInfo fzk0Param = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness_fzk0Param, "fzₖ₀");
            internal static readonly ParameterNameInfo faParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Contact_faParam, "fα");
            /// <summary>
            /// The two minimum contact-dimension descriptors differ only by the final symbol
            /// subscript, ₗ for the tooth-length entry and ₕ for the tooth-depth entry.
            /// </summary>
            internal static readonly ParameterNameInfo MinContactDimensionByToothLength = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Contact_MinContactDimensionByToothLength, "F'ₛₗ");
            internal static readonly ParameterNameInfo MinContactDimensionByToothDepth = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostParameters_Contact_MinContactDimensionByToothDepth, "F'ₛₕ");
        }

        /// <summary>
        /// None of the GOST backlash descriptors passes a unit argument. The general norms come
        /// first, then the Outer pair, whose symbols end in subscript e, and then the Measured
        /// pair, whose symbols end in subscript x.
        /// </summary>
        internal class BevelAccuracyBacklashNormsGost
        {
            /// <summary>
            /// Each resource key is a compile-time property of Properties.Resources. Removing or
            /// renaming a resource entry without updating the references in this class therefore
            /// breaks the build instead of failing at run time.
            /// </summary>
            internal static readonly ParameterNameInfo jnminParam = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_jnminParam , "jₙₘᵢₙ");
            internal static readonly ParameterNameInfo Esumm = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_Esumm , "EΣ");
            internal static readonly ParameterNameInfo Escs = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_Escs , "Escₛ");
            internal static readonly ParameterNameInfo TH = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_TH , "TH");

            internal static readonly ParameterNameInfo EscseOuter = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_EscseOuter , "Escₛₑ");
            internal static readonly ParameterNameInfo THsceOuter = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_THsceOuter , "Tscₑ");

            internal static readonly ParameterNameInfo EssxMeasured = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_EssxMeasured , "Eₛₛₓ");
            internal static readonly ParameterNameInfo THsxMeasured = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyGostBacklash_ETHsxMeasured , "Tₛₓ");
        }

        /// <summary>
        /// All ISO deviation descriptors are millimetre lengths, listed as Max followed by Min. The
        /// mean normal thickness comes first, then the backlash for the mean section (symbols with
        /// subscript m) and for the outer section (symbols with subscript e).
        /// </summary>
        internal class BevelAccuracyIsoDeviations
        {
            internal static readonly ParameterNameInfo MeanNormalThicknessMax = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyIsoDeviations_MeanNormalThicknessMax, "sₘₙₘₐₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanNormalThicknessMin = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyIsoDeviations_MeanNormalThicknessMin, "sₘₙₘᵢₙ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanNormalBacklashMax = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyIsoDeviations_MeanNormalBacklashMax, "jₘₙₘₐₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanNormalBacklashMin = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyIsoDeviations_MeanNormalBacklashMin, "jₘₙₘᵢₙ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo OuterNormalBacklashMax = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyIsoDeviations_OuterNormalBacklashMax, "jₑₙₘₐₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo OuterNormalBacklashMin = new ParameterNameInfo( Properties.Resources.IDS_BevelAccuracyIsoDeviations_OuterNormalBacklashMin, "jₑₙₘᵢₙ", StandardUnits.Length.Millimeter);
        }

        internal partial class BevelAccuracyIsoResults
        {

        }
    }
}
