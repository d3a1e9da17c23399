/*
 * Defines the parameter descriptors for bevel gear accuracy results (ISO and two DIN sets), for
 * nominal worm gearing, for its standardized source contours and for its tool contours. It also
 * decides which worm tool fields are visible. Each descriptor is a static readonly
 * ParameterNameInfo built from a localized resource string, a display symbol and, for dimensional
 * values, a unit from StandardUnits. The nested classes only group these descriptors and keep no
 * per-instance state. The three visibility methods at the end read a WormGearInput and branch on
 * IsGost. Each branch then combines the worm profile type with AreToolParamsVisible or
 * GetProfileTypeIso to give a yes or no answer.
 */
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    static partial class Constants
    {
        internal partial class BevelAccuracyIsoResults
        {
            /// <summary>
            /// The ISO result descriptors mix units. The tolerance diameter is in millimetres,
            /// while every tolerance and deviation after it is in micrometres, so a value must stay
            /// with the descriptor whose unit it was computed in.
            /// </summary>
            internal static readonly ParameterNameInfo ToleranceDiameter = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_ToleranceDiameter, "dT", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The symbols use Unicode subscript characters. Keep them as written, because swapping
            /// them for plain ASCII changes the text the descriptor carries.
            /// </summary>
            internal static readonly ParameterNameInfo SingleflankCompositeTolerance = new ParameterNameInfo( Resources.IDS_BevelAccuracy_IsoResults_SingleflankCompositeTolerance, "FᵢₛT", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo CumulativePitchTolerance = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_CumulativePitchTolerance, "FₚT", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo RunoutTolerance = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_RunoutTolerance, "FᵣT", StandardUnits.Length.Micrometer);
            /// <summary>
            /// This symbol also uses mathematical-script letters inside the subscript. Editors or
            /// fonts that lack these characters may show them differently from the plain subscripts
            /// used elsewhere.
            /// </summary>
            internal static readonly ParameterNameInfo SingleflankCompositeDeviationDesignTooth = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_SingleflankCompositeDeviationDesignTooth, "fᵢₛ₍𝒹ₑₛᵢ𝓰ₙ₎", StandardUnits.Length.Micrometer);
            /// <summary>
            /// The maximum and minimum tooth tolerances are separate descriptors with distinct
            /// resources and symbols, so each bound is stored and labelled on its own.
            /// </summary>
            internal static readonly ParameterNameInfo SingleflankCompositeToleranceToothMax = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_SingleflankCompositeToleranceToothMax, "fᵢₛTₘₐₓ", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo SingleflankCompositeToleranceToothMin = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_SingleflankCompositeToleranceToothMin, "fᵢₛTₘᵢₙ", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo SinglePitchDeviation = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_SinglePitchDeviation, "fₚₜ", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo SinglePitchTolerance = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_SinglePitchTolerance, "fₚₜT", StandardUnits.Length.Micrometer);
            /// <summary>
            /// Like the tolerances above, the three tooth thickness entries here are all in
            /// micrometres.
            /// </summary>
            internal static readonly ParameterNameInfo Esns = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_Esns, "Eₛₙₛ", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Esni = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_Esni, " Eₛₙᵢ", StandardUnits.Length.Micrometer);
            /// <summary>
            /// The DIN 3967 group below also has a Tsn entry with the same symbol "Tₛₙ" but no
            /// unit. The two can only be told apart by their containing class and resource, not by
            /// symbol.
            /// </summary>
            internal static readonly ParameterNameInfo Tsn = new ParameterNameInfo(Resources.IDS_BevelAccuracy_IsoResults_Tsn, "Tₛₙ", StandardUnits.Length.Micrometer);
        }

        /// <summary>
        /// Unlike the worm groups, this class is neither static nor partial. It holds only static
        /// fields, so the fields are reached through the type name whether or not an instance
        /// exists.
        /// </summary>
        internal class BevelAccuracyDin3965Results
        {
            /// <summary>
            /// Only the first entry in this group is given a length unit. Every entry from _fu
            /// through Frs uses the two-argument constructor and carries no unit.
            /// </summary>
            internal static readonly ParameterNameInfo _fp = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results__fp, "fₚ", StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo _fu = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_fu, "fᵤ");
            internal static readonly ParameterNameInfo Fp = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_Fp, "Fₚ");
            internal static readonly ParameterNameInfo Fr = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_Fr, "Fᵣ");
            /// <summary>
            /// FiDash and FiDashGearing share the symbol "F'ᵢ" and differ only in their resource.
            /// Code that looks descriptors up by symbol would not be able to tell them apart.
            /// </summary>
            internal static readonly ParameterNameInfo FiDash = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_FiDash, "F'ᵢ");
            internal static readonly ParameterNameInfo FiDashGearing = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_FiDashGearing, "F'ᵢ");
            /// <summary>
            /// The same applies to the lowercase pair: _fiDash and _fiDashGearing both use "f'ᵢ"
            /// and are distinguished only by resource.
            /// </summary>
            internal static readonly ParameterNameInfo _fiDash = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results__fiDash, "f'ᵢ");
            internal static readonly ParameterNameInfo _fiDashGearing = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results__fiDashGearing, "f'ᵢ");
            internal static readonly ParameterNameInfo _flDash = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results__flDash, "fₗ'");
            internal static readonly ParameterNameInfo _fkDash = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results__fkDash, "fₖ'");
            internal static readonly ParameterNameInfo _fa = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results__fa, "fₐ");
            internal static readonly ParameterNameInfo _fsumm = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results__fsumm, "fΣ");
            internal static readonly ParameterNameInfo Frd = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_Frd, "fᵣd");
            internal static readonly ParameterNameInfo Frs = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_Frs, "fᵣₛ");
            /// <summary>
            /// These two limits take their unit from the Time group of StandardUnits rather than
            /// the Length group used by the other dimensional entries in this file.
            /// </summary>
            internal static readonly ParameterNameInfo DeltaAMax = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_Delta_a_max, "δₐₘₐₓ", StandardUnits.Time.Second);
            internal static readonly ParameterNameInfo DeltaAMin = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3965Results_Delta_a_min, "δₐₘᵢₙ", StandardUnits.Time.Second);
        }

        internal class BevelAccuracyDin3967Results
        {
            /// <summary>
            /// The allowance and tolerance entries are built without a unit. The thickness and
            /// backlash entries that follow all carry millimetres.
            /// </summary>
            internal static readonly ParameterNameInfo Asne = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_Asne, "Aₛₙₑ");
            internal static readonly ParameterNameInfo Asni = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_Asni, "Aₛₙᵢ");
            internal static readonly ParameterNameInfo Tsn = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_Tsn, "Tₛₙ");
            /// <summary>
            /// Each thickness and backlash quantity is split into a maximum and a minimum
            /// descriptor, so the mean normal and outer normal values each appear as a pair.
            /// </summary>
            internal static readonly ParameterNameInfo MeanNormalCircularToothThicknessMax = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_MeanNormalCircularToothThicknessMax, "sₘₙₘₐₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanNormalCircularToothThicknessMin = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_MeanNormalCircularToothThicknessMin, "sₘₙₘᵢₙ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanNormalBacklashMax = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_MeanNormalBacklashMax, "jₘₙₘₐₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo MeanNormalBacklashMin= new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_MeanNormalBacklashMin, "jₘₙₘᵢₙ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo OuterNormalBacklashMax = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_OuterNormalBacklashMax, "jₑₙₘₐₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo OuterNormalBacklashMin = new ParameterNameInfo(Resources.IDS_BevelAccuracy_Din3967Results_OuterNormalBacklashMin, "jₑₙₘᵢₙ", StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Holds the descriptors for nominal worm gearing. Within each block, entries ending in 1
        /// in their symbol refer to the worm and those ending in 2 to the wheel, as the symbols
        /// themselves show.
        /// </summary>
        internal static class WormNominal
        {
            /// <summary>
            /// The entries from the axial module through the gear ratio are built without a unit,
            /// including the pitches and the lead. The centre distance is the first entry in this
            /// class with a length unit.
            /// </summary>
            internal static readonly ParameterNameInfo AxialModule = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_AxialModule, "mₓ₁");
            internal static readonly ParameterNameInfo NormalModule = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_NormalModule, "mₙ");
            internal static readonly ParameterNameInfo TransverseModule = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_TransverseModule, "mₜ₂");
            internal static readonly ParameterNameInfo AxialPitch = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_AxialPitch, "pₓ₁");
            internal static readonly ParameterNameInfo NormalPitch = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_NormalPitch, "pₙ₁");
            internal static readonly ParameterNameInfo TransversePitch = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_TransversePitch, "pₜ₂");
            internal static readonly ParameterNameInfo BaseNormalPitch = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_BaseNormalPitch, "pbₙ₁");
            internal static readonly ParameterNameInfo Lead = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_Lead, "pz₁");
            internal static readonly ParameterNameInfo UnitLead = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_UnitLead, "pzu₁");
            internal static readonly ParameterNameInfo DiameterQuotient = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_DiameterQuotient, "q₁");
            internal static readonly ParameterNameInfo ThreadsNumber = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_ThreadsNumber, "z₁");
            internal static readonly ParameterNameInfo TeethNumber = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_TeethNumber, "z₂");
            internal static readonly ParameterNameInfo GearRatio = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_GearRatio, "u");
            internal static readonly ParameterNameInfo CentreDistance = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Main_CentreDistance, "a", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The angle entries all carry degrees, which contrasts with the unit-less angle
            /// entries in the source contour and tool contour groups further down.
            /// </summary>
            internal static readonly ParameterNameInfo ReferenceLeadAngle = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Angles_ReferenceLeadAngle, "γₘ₁", StandardUnits.Angle.Degree);
            internal static readonly ParameterNameInfo ReferenceHelixAngle = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Angles_ReferenceHelixAngle, "βₘ₁", StandardUnits.Angle.Degree);
            internal static readonly ParameterNameInfo NormalPressureAngle = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Angles_NormalPressureAngle, "αₙ", StandardUnits.Angle.Degree);
            internal static readonly ParameterNameInfo BaseLeadAngleForIProfile = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Angles_BaseLeadAngleForIProfile, "γb₁", StandardUnits.Angle.Degree);
            internal static readonly ParameterNameInfo GloboidWormHalfGirthAngle = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Angles_GloboidWormHalfGirthAngle, "vc", StandardUnits.Angle.Degree);
            /// <summary>
            /// All diameter and radius entries in this block are in millimetres.
            /// </summary>
            internal static readonly ParameterNameInfo TipDiameter = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Diameter_TipDiameter, "dₐ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ReferenceDiameter = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Diameter_ReferenceDiameter, "dₘ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo RootDiameter = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Diameter_RootDiameter, "d𝒻", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo PitchDiameter = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Diameter_PitchDiameter, "dw", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo OutsideDiameter = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Diameter_OutsideDiameter, "dₑ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo BaseDiameterForIProfile = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Diameter_BaseDiameterForIProfile, "db₁", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ThroatFormRadius = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Diameter_ThroatFormRadius, "rg", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The tooth depth, addendum, dedendum and clearance entries are likewise in
            /// millimetres.
            /// </summary>
            internal static readonly ParameterNameInfo ReferenceToothDepth = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Tooth_ReferenceToothDepth, "h", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ReferenceAddendum = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Tooth_ReferenceAddendum, "hₐₘ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ReferenceDedendum = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Tooth_ReferenceDedendum, "h𝒻ₘ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo OutsideAddendumWheel = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Tooth_OutsideAddendumWheel, "hₑ₂", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo TipClearance = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Tooth_TipClearance, "c", StandardUnits.Length.Millimeter);
            /// <summary>
            /// In the thickness block the backlash and all thicknesses and space widths carry
            /// millimetres. The two profile shift coefficients in between are the only entries
            /// built without a unit.
            /// </summary>
            internal static readonly ParameterNameInfo AxialBacklash = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_AxialBacklash, "jₓ", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ProfileShiftCoefficientWheel = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_ProfileShiftCoefficientWheel, "x₂");
            internal static readonly ParameterNameInfo ProfileShiftCoefficientWorm = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_ProfileShiftCoefficientWorm, "x₁");
            internal static readonly ParameterNameInfo ReferenceAxialThreadThickness = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_ReferenceAxialThreadThickness, "sₘₓ₁", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ReferenceAxialSpaceWidth = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_ReferenceAxialSpaceWidth, "eₘₓ₁", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo NormalThreadThickness = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_NormalThreadThickness, "sₙ₁", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo NormalSpaceWidth = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_NormalSpaceWidth, "eₙ₁", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ReferenceTransverseToothThickness = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_ReferenceTransverseToothThickness, "sₘ₂", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo ReferenceTransverseSpaceWidth = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Thickness_ReferenceTransverseSpaceWidth, "eₘ₂", StandardUnits.Length.Millimeter);
            /// <summary>
            /// Both face and rim widths are in millimetres, which closes the nominal worm set.
            /// </summary>
            internal static readonly ParameterNameInfo WormFaceWidth = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Width_WormFaceWidth, "b₁", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo WheelRimWidth = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_Width_WheelRimWidth, "b₂R", StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Every descriptor in this standardized source contour group, including the two pressure
        /// angles, is built without a unit.
        /// </summary>
        internal static class WormNominalSourceContour
        {
            /// <summary>
            /// AxialPressureAngle and NormalPressureAngle use the same resource string and differ
            /// only in their symbol. Any label taken from the resource alone will read the same for
            /// both.
            /// </summary>
            internal static readonly ParameterNameInfo AxialPressureAngle = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_PressureAngle, "αₓ");
            internal static readonly ParameterNameInfo NormalPressureAngle = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_PressureAngle, "αₙ");
            internal static readonly ParameterNameInfo ThreadDepthCoefficient = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_ThreadDepthCoefficient, "h*");
            internal static readonly ParameterNameInfo TipThreadDepthCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_TipThreadDepthCoeff, "h*ₐ");
            internal static readonly ParameterNameInfo RootThreadDepthCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_RootThreadDepthCoeff, "h*f");
            internal static readonly ParameterNameInfo RadialGap = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_RadialGap, "c*");
            internal static readonly ParameterNameInfo ThreadCalcDepthCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_ThreadCalcDepthCoeff, "s*");
            internal static readonly ParameterNameInfo CurvatureCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_CurvatureCoeff, "ρ*f");
            internal static readonly ParameterNameInfo HaCoefficient = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_HaCoefficient, "h*ₐₘ");
            internal static readonly ParameterNameInfo HfCoefficient = new ParameterNameInfo(Resources.IDS_WormGearing_Standardized_HfCoefficient, "h*fₘ");
        }

        /// <summary>
        /// Holds the globoid counterparts of the source contour coefficients. All of them are
        /// unit-less and each has its own resource.
        /// </summary>
        internal static class GloboidWormNominalSourceContour
        {
            internal static readonly ParameterNameInfo AddendumCoefficientWorm = new ParameterNameInfo(Resources.IDS_WormGearing_GloboidStandardized_HaCoefficient, "hₐ₁");
            internal static readonly ParameterNameInfo DepthCoefficientWorm = new ParameterNameInfo(Resources.IDS_WormGearing_GloboidStandardized_H1Coefficient, "h*₁");
            internal static readonly ParameterNameInfo RadialGapCoefficientWorm = new ParameterNameInfo(Resources.IDS_WormGearing_GloboidStandardized_C1Coefficient, "c*₁");
            internal static readonly ParameterNameInfo RadialGapCoefficientWheel = new ParameterNameInfo(Resources.IDS_WormGearing_GloboidStandardized_C2Coefficient, "c*₂");
            internal static readonly ParameterNameInfo ReferenceAxialThicknessCoefficientWorm = new ParameterNameInfo(Resources.IDS_WormGearing_GloboidStandardized_RofCoefficient, "s*₁");
            internal static readonly ParameterNameInfo CurvatureCoefficientWorm = new ParameterNameInfo(Resources.IDS_WormGearing_GloboidStandardized_S1Coefficient, "ρ*f₁");
            /// <summary>
            /// This is a plain string, not a ParameterNameInfo. Being static readonly rather than
            /// const, it is read at run time and is not copied into code that references it.
            /// </summary>
            internal static readonly string GostTypeGB = "GB";
        }

        /// <summary>
        /// Tool contour descriptors are all built without a unit, even the module and the reference
        /// lead angle. The matching nominal worm angle does carry degrees.
        /// </summary>
        internal static class WormNominalToolSourceContour
        {
            internal static readonly ParameterNameInfo DepthCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_DepthCoeff, "h*₀");
            internal static readonly ParameterNameInfo AddendumCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_AddendumCoeff, "h*ₐ₀");
            internal static readonly ParameterNameInfo DedendumCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_DedendumCoeff, "h*f₀");
            internal static readonly ParameterNameInfo ThicknessCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_ThicknessCoeff, "s*₀");
            internal static readonly ParameterNameInfo CurvatureCoeff = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_CurvatureCoeff, "ρ*f₀");
            internal static readonly ParameterNameInfo DiameterQuotient = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_DiameterQuotient, "q₀");
            internal static readonly ParameterNameInfo TeethNumber = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_TeethNumber, "z₀");
            internal static readonly ParameterNameInfo Module = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_Module, "m₀");
            internal static readonly ParameterNameInfo ReferenceLeadAngle = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_ReferenceLeadAngle, "γₘₒ");
        }

        /// <summary>
        /// Holds the two globoid-specific tool contour coefficients, which are also unit-less.
        /// </summary>
        internal static class GloboidWormNominalToolSourceContour
        {
            internal static readonly ParameterNameInfo AddendumCoefficientToolWorm = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_AddendumCoefficientToolWorm, "hₐ₀₁");
            internal static readonly ParameterNameInfo RadiusCoefficientToolWorm = new ParameterNameInfo(Resources.IDS_WormGearing_Nominal_ToolContour_RadiusCoefficientToolWorm, "ρₖ₀₁");
        }

        internal static partial class WormNominalTool
        {
            /// <summary>
            /// Returns whether the normal pressure angle field is shown. The rule depends on
            /// whether GOST rules apply, checked through IsGost, and on the worm profile type read
            /// for that standard.
            /// </summary>
            internal static bool IsNormalPressureAngleVisible(WormGearInput input)
            {
                // Under GOST the profile comes from the GOST-specific property. The ISO branch
                // instead asks GetProfileTypeIso, so each standard has its own profile
                // enumeration.
                if (IsGost(input))
                {
                    ProfilesTypeGost profileType = input.GeometryInput.WormProfilesTypeGost;
                    // Because of the && short-circuit, AreToolParamsVisible is called first and
                    // the profile is compared only if it returns true. For example, a ZK or ZT
                    // profile gives false even when tool parameters are visible.
                    return AreToolParamsVisible(input) && profileType != ProfilesTypeGost.ZK && profileType != ProfilesTypeGost.ZT;
                }
                else
                {
                    // The ISO branch ignores AreToolParamsVisible entirely. Profile A returns
                    // false and every other ISO profile returns true.
                    return GetProfileTypeIso(input) != WormProfilesType.A;
                }
            }

            /// <summary>
            /// Returns whether the transverse pressure angle field is shown. Under GOST it applies
            /// exactly the same rule as the normal angle, so under GOST the two fields are always
            /// shown or hidden together.
            /// </summary>
            internal static bool IsTransversePressureAngleVisible(WormGearInput input)
            {
                if (IsGost(input))
                {
                    ProfilesTypeGost profileType = input.GeometryInput.WormProfilesTypeGost;
                    // This GOST expression must stay identical to the one in
                    // IsNormalPressureAngleVisible if the two fields are to keep appearing
                    // together.
                    return AreToolParamsVisible(input) && profileType != ProfilesTypeGost.ZK && profileType != ProfilesTypeGost.ZT;
                }
                else
                {
                    // Under ISO only profile A shows the transverse angle. That keeps this branch
                    // the inverse of the ISO branch of IsNormalPressureAngleVisible.
                    return GetProfileTypeIso(input) == WormProfilesType.A;
                }
            }

            /// <summary>
            /// Returns whether the outside diameter field is shown. Under GOST it follows
            /// AreToolParamsVisible alone, and under ISO it depends only on the profile type.
            /// </summary>
            internal static bool IsOutsideDiameterVisible(WormGearInput input)
            {
                if (IsGost(input))
                {
                    // No profile check is made here, so under GOST a ZK or ZT worm still shows the
                    // outside diameter whenever tool parameters are visible. That differs from
                    // both pressure angle methods.
                    return AreToolParamsVisible(input);
                }
                else
                {
                    WormProfilesType profileType = GetProfileTypeIso(input);
                    // Only ISO profiles C and K show the outside diameter. Profile A, for
                    // instance, returns false here while IsTransversePressureAngleVisible returns
                    // true for it.
                    return profileType == WormProfilesType.C || profileType == WormProfilesType.K;
                }
            }
        }
    }
}
