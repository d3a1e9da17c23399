/*
 * Declares fixed catalogs of gear parameter descriptors: each static readonly field pairs a
 * caption from the localized Resources class with a short symbol string and, for lengths and
 * angles, a unit from StandardUnits. Each nested class is a separate catalog: NominalParameters
 * for cylindrical gearing, BevelNominal for bevel gearing, and BevelSourceContour for basic-rack
 * coefficients. Each nested class is its own type, so its fields are built by that class's static
 * initializer the first time it is touched, independently of the others. Constants is static
 * partial, so these nested classes merge with same-named declarations in other files of the
 * program.
 */
using TFlex.Gears.Plugin.Properties;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin {
  //--------------------------------------------------------------
  internal static partial class Constants {

    /// <summary>
    /// Descriptors for cylindrical gear nominal parameters; field names here repeat in BevelNominal
    /// (PitchDiameter, Ratio, TeethNumber, FaceWidth), so callers must qualify by the nested class
    /// to get the right caption and symbol.
    /// </summary>
    internal static class NominalParameters {
      /// <summary>
      /// Every entry follows one pattern: the localized caption, then the symbol text, then an
      /// optional unit. The caption is read from Resources once, when the static initializer runs,
      /// so a culture change after that does not re-run these constructor calls.
      /// </summary>
      internal static readonly ParameterNameInfo PitchDiameter = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_PitchDiameter, "d", Length.Millimeter);

      internal static readonly ParameterNameInfo BasicDiameter = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_BaseDiameter, "db", Length.Millimeter);

      /// <summary>
      /// The symbol uses the Unicode subscript ā (U+2090) rather than a plain "a". Any code that
      /// looks descriptors up by symbol must compare against these exact code points.
      /// </summary>
      internal static readonly ParameterNameInfo DaDiameter = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_TipDiameter, "dₐ", Length.Millimeter);

      /// <summary>
      /// This table writes the root diameter as plain "df", while BevelNominal.RootDiameter uses
      /// "d𝒻", so the same quantity has different symbol text in the two catalogs.
      /// </summary>
      internal static readonly ParameterNameInfo DfDiameter = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_RootDiameter, "df", Length.Millimeter);

      /// <summary>
      /// Working pitch diameter, in millimetres like the other diameters above it.
      /// </summary>
      internal static readonly ParameterNameInfo WorkDiameter = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_WorkingPitchDiameter, "dw", Length.Millimeter);

      /// <summary>
      /// Normal and transverse tooth thickness form a pair distinguished only by the subscript ₙ or
      /// ₜ and by their resource captions.
      /// </summary>
      internal static readonly ParameterNameInfo NormalPitchToothThickness = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_NormalPitchToothThickness, "sₙ", Length.Millimeter);

      internal static readonly ParameterNameInfo TransversePitchToothThickness = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_TransversePitchToothThickness, "sₜ", Length.Millimeter);

      /// <summary>
      /// Pitch entries follow the same normal/transverse split as the thickness entries above.
      /// </summary>
      internal static readonly ParameterNameInfo NormalPitch = new ParameterNameInfo(
        Resources.IDS_NominalGeneralParams_NormalPitch, "pₙ", Length.Millimeter);

      internal static readonly ParameterNameInfo TransversePitch = new ParameterNameInfo(
        Resources.IDS_NominalGeneralParams_TransversePitch, "pₜ", Length.Millimeter);

      /// <summary>
      /// Centre distance is a length, so it carries Length.Millimeter. Its symbol is the literal
      /// string shown, not derived from the caption.
      /// </summary>
      internal static readonly ParameterNameInfo CentralDistance = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_CentreDistance, "αw", Length.Millimeter);

      /// <summary>
      /// Angles pass Angle.Degree from the statically imported StandardUnits instead of a length
      /// unit.
      /// </summary>
      internal static readonly ParameterNameInfo GearingAngle = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_GearingAngle, "αwt", Angle.Degree);

      /// <summary>
      /// The contact and overlap ratios use the two-argument constructor, with no unit, because
      /// they are dimensionless.
      /// </summary>
      internal static readonly ParameterNameInfo EpsilonAlfa = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_TransverseContactRatio, "εα");

      internal static readonly ParameterNameInfo EpsilonBeta = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_OverlapRatio, "εᵦ");

      internal static readonly ParameterNameInfo EpsilonGamma = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_TotalContactRatio, "εγ");

      /// <summary>
      /// The three backlash descriptors are all lengths in millimetres, told apart by their symbol
      /// subscripts.
      /// </summary>
      internal static readonly ParameterNameInfo BacklashJbn = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_BacklashJbn, "jbₙ", Length.Millimeter);

      /// <summary>
      /// "j𝓌ₜ" contains the mathematical script letter 𝓌, which lies outside the Basic Multilingual
      /// Plane and takes a surrogate pair, so this string's Length is 4 UTF-16 units, not 3.
      /// </summary>
      internal static readonly ParameterNameInfo BacklashJwt = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_BacklashJwt, "j𝓌ₜ", Length.Millimeter);

      internal static readonly ParameterNameInfo BacklashJr = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_BacklashJr, "jᵣ", Length.Millimeter);

      /// <summary>
      /// Gear ratio, teeth number and shift below carry no unit, since they are plain numbers.
      /// </summary>
      internal static readonly ParameterNameInfo Ratio = new ParameterNameInfo(
          Resources.IDS_GearRatioItem, "u");

      internal static readonly ParameterNameInfo LeaningAngle = new ParameterNameInfo(
          Resources.IDS_LeaningAngleItem, "β", Angle.Degree);

      internal static readonly ParameterNameInfo TeethNumber = new ParameterNameInfo(
          Resources.IDS_TeethNumberLabel, "z");

      /// <summary>
      /// Face width takes its caption from IDS_DepthLabel, a label resource rather than a
      /// NominalGeneralParams one, so editing that label's text also changes this descriptor's
      /// caption.
      /// </summary>
      internal static readonly ParameterNameInfo FaceWidth = new ParameterNameInfo(
          Resources.IDS_DepthLabel, "b", Length.Millimeter);

      internal static readonly ParameterNameInfo Shift = new ParameterNameInfo(
          Resources.IDS_Shift, "x");

      internal static readonly ParameterNameInfo ChevronGroove = new ParameterNameInfo(
          Resources.IDS_MainParams_ChevronGroove, "bc", Length.Millimeter);

      /// <summary>
      /// The input backlash takes its caption from the report resource group and uses "jₙ", which
      /// differs from the "jbₙ" used by BacklashJbn above.
      /// </summary>
      internal static readonly ParameterNameInfo InputBacklashJn = new ParameterNameInfo(
          Resources.IDS_NominalGeneralParams_Report_Backlash, "jₙ", Length.Millimeter);
    }


    //--------------------------------------------------------------------------------------------
    internal static class BevelNominal {
      /// <summary>
      /// Descriptors for bevel and hypoid gear nominal parameters, covering ratios, angles,
      /// modules, diameters, cone distances, backlash, coefficients and tooth depths.
      /// </summary>
      internal static readonly ParameterNameInfo Ratio = new ParameterNameInfo(
          Resources.IDS_BevelNominal_Ratio, "u");

      internal static readonly ParameterNameInfo TeethNumber = new ParameterNameInfo(
          Resources.IDS_BevelNominal_TeethNumber, "z");

      internal static readonly ParameterNameInfo Offset = new ParameterNameInfo(
          Resources.IDS_BevelNominal_Offset, "x");

      internal static readonly ParameterNameInfo FaceWidth = new ParameterNameInfo(
          Resources.IDS_BevelNominal_FaceWidth, "b", Length.Millimeter);

      /// <summary>
      /// Hypoid shift is a length in millimetres with the bare symbol "a". Its caption comes from
      /// the BevelGearing_Main resource group, not BevelNominal.
      /// </summary>
      internal static readonly ParameterNameInfo HypoidShift = new ParameterNameInfo(
          Resources.IDS_BevelGearing_Main_HypoidShift, "a", Length.Millimeter);

      internal static readonly ParameterNameInfo TransverseOverlapCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelNominal_TransverseOverlapCoefficient, "εα");

      /// <summary>
      /// RatioOverlapCoefficient and FaceContactRatioCoefficient below both use "εᵦ" with different
      /// captions, and NominalParameters.EpsilonBeta uses it too, so a symbol alone does not
      /// identify a single descriptor.
      /// </summary>
      internal static readonly ParameterNameInfo RatioOverlapCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelNominal_RatioOverlapCoefficient, "εᵦ");

      internal static readonly ParameterNameInfo TotalOverlapCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelNominal_TotalOverlapCoefficient, "εγ");

      internal static readonly ParameterNameInfo FaceContactRatioCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelNominal_FaceContactRatioCoefficient, "εᵦ");

      /// <summary>
      /// Cone and spiral angle descriptors from here on are all in degrees.
      /// </summary>
      internal static readonly ParameterNameInfo PitchAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_PitchAngle, "δ", Angle.Degree);

      internal static readonly ParameterNameInfo MeanSpiralAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanSpiralAngle, "βₘ", Angle.Degree);

      /// <summary>
      /// Outer, mean and inner variants differ by the subscripts ₑ, ₘ and ᵢ, a convention repeated
      /// for the modules, diameters, cone distances and depths below.
      /// </summary>
      internal static readonly ParameterNameInfo OuterSpiralAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterSpiralAngle, "βₑ", Angle.Degree);

      internal static readonly ParameterNameInfo InnerSpiralAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InnerSpiralAngle, "βᵢ", Angle.Degree);

      internal static readonly ParameterNameInfo AddendumAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_AddendumAngle, "θₐ", Angle.Degree);

      /// <summary>
      /// "θ𝒻" uses the script letter 𝒻 outside the Basic Multilingual Plane, as do the other
      /// dedendum and root symbols in this class, so such symbols cannot be handled as single
      /// 16-bit chars.
      /// </summary>
      internal static readonly ParameterNameInfo DedendumAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_DedendumAngle, "θ𝒻", Angle.Degree);

      internal static readonly ParameterNameInfo FaceAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_FaceAngle, "δₐ", Angle.Degree);

      internal static readonly ParameterNameInfo RootAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_RootAngle, "δ𝒻", Angle.Degree);

      /// <summary>
      /// Shaft angle and its departure are both in degrees; the departure is marked by the Δ prefix
      /// in its symbol.
      /// </summary>
      internal static readonly ParameterNameInfo ShaftAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_ShaftAngle, "Σ", Angle.Degree);

      internal static readonly ParameterNameInfo ShaftAngleDeparture = new ParameterNameInfo(
          Resources.IDS_BevelNominal_ShaftAngleDeparture, "ΔΣ", Angle.Degree);

      /// <summary>
      /// The coast and drive pressure angles are told apart by a trailing plain "C" or "D" after
      /// the subscript, not by a subscript letter.
      /// </summary>
      internal static readonly ParameterNameInfo GeneratedNormalPressureAngleCoast = new ParameterNameInfo(
          Resources.IDS_BevelNominal_GeneratedNormalPressureAngleCoast, "αₙC", Angle.Degree);

      internal static readonly ParameterNameInfo GeneratedNormalPressureAngleDrive = new ParameterNameInfo(
          Resources.IDS_BevelNominal_GeneratedNormalPressureAngleDrive, "αₙD", Angle.Degree);

      internal static readonly ParameterNameInfo EffectivePressureAngleCoast = new ParameterNameInfo(
          Resources.IDS_BevelNominal_EffectivePressureAngleCoast, "αₑC", Angle.Degree);

      internal static readonly ParameterNameInfo EffectivePressureAngleDrive = new ParameterNameInfo(
          Resources.IDS_BevelNominal_EffectivePressureAngleDrive, "αₑD", Angle.Degree);

      /// <summary>
      /// Mean normal pressure angle shares "αₙ" with the stem of the coast and drive symbols above,
      /// but without their suffix.
      /// </summary>
      internal static readonly ParameterNameInfo MeanNormalPressureAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanNormalPressureAngle, "αₙ", Angle.Degree);

      /// <summary>
      /// The module descriptors are built with the two-argument constructor, so no unit is attached
      /// to them here.
      /// </summary>
      internal static readonly ParameterNameInfo MeanNormalModule = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanNormalModule, "mₘₙ");

      internal static readonly ParameterNameInfo MeanTransverseModule = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanTransverseModule, "mₘₜ");

      internal static readonly ParameterNameInfo OuterNormalModule = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterNormalModule, "mₑₙ");

      internal static readonly ParameterNameInfo OuterTransverseModule = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterTransverseModule, "mₑₜ");

      /// <summary>
      /// Pitch diameters at the outer, mean and inner sections, each in millimetres.
      /// </summary>
      internal static readonly ParameterNameInfo OuterPitchDiameter = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterPitchDiameter, "dₑ", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanPitchDiameter = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanPitchDiameter, "dₘ", Length.Millimeter);

      internal static readonly ParameterNameInfo InnerPitchDiameter = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InnerPitchDiameter, "dᵢ", Length.Millimeter);

      /// <summary>
      /// The addendum and dedendum outside and inside diameters use an uppercase "D" to set them
      /// apart from the lowercase pitch diameters.
      /// </summary>
      internal static readonly ParameterNameInfo OutsideDiameterOfAddendumDae = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OutsideDiameterOfAddendumDae, "Dₐₑ", Length.Millimeter);

      internal static readonly ParameterNameInfo OutsideDiameterOfDedendumDfe = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OutsideDiameterOfDedendumDfe, "D𝒻ₑ", Length.Millimeter);

      internal static readonly ParameterNameInfo InsideDiameterOfAddendumDai = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InsideDiameterOfAddendumDai, "Dₐᵢ", Length.Millimeter);

      internal static readonly ParameterNameInfo InsideDiameterOfDedendumDfi = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InsideDiameterOfDedendumDfi, "D𝒻ᵢ", Length.Millimeter);

      /// <summary>
      /// Pitch cone distances share the outer, mean and inner subscript convention used for the
      /// diameters.
      /// </summary>
      internal static readonly ParameterNameInfo OuterPitchConeDistance = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterPitchConeDistance, "Rₑ", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanPitchConeDistance = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanPitchConeDistance, "Rₘ", Length.Millimeter);

      internal static readonly ParameterNameInfo InnerPitchConeDistance = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InnerPitchConeDistance, "Rᵢ", Length.Millimeter);

      /// <summary>
      /// The backlash descriptors combine a section subscript (ₑ or ₘ) with a direction subscript
      /// (ₙ or ₜ), giving four distinct symbols.
      /// </summary>
      internal static readonly ParameterNameInfo OuterNormalBacklash = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterNormalBacklash, "jₑₙ", Length.Millimeter);

      internal static readonly ParameterNameInfo OuterTransverseBacklash = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterTransverseBacklash, "jₑₜ", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanNormalBacklash = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanNormalBacklash, "jₘₙ", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanTransverseBacklash = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanTransverseBacklash, "jₘₜ", Length.Millimeter);

      /// <summary>
      /// The profile shift coefficient is dimensionless, so no unit is passed.
      /// </summary>
      internal static readonly ParameterNameInfo ProfileShiftCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelNominal_ProfileShiftCoefficient, "xₕₘ");

      /// <summary>
      /// The three thickness correction fields share one resource,
      /// IDS_BevelNominal_ThicknessCorrectionCoef, so their captions are identical and only the
      /// symbol text differs between the Gost, Iso and Din variants.
      /// </summary>
      internal static readonly ParameterNameInfo ThicknessCorrectionCoefGost = new ParameterNameInfo(
          Resources.IDS_BevelNominal_ThicknessCorrectionCoef, "xτ₁,₂");

      internal static readonly ParameterNameInfo ThicknessCorrectionCoefIso = new ParameterNameInfo(
          Resources.IDS_BevelNominal_ThicknessCorrectionCoef, "xₛₘ");

      /// <summary>
      /// This symbol "xₛ₁,₂" is the same string used by BevelSourceContour.DinXsCoefficient, though
      /// the captions come from different resources.
      /// </summary>
      internal static readonly ParameterNameInfo ThicknessCorrectionCoefDin = new ParameterNameInfo(
          Resources.IDS_BevelNominal_ThicknessCorrectionCoef, "xₛ₁,₂");

      internal static readonly ParameterNameInfo MeanNormalCircularToothThickness = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanNormalCircularToothThickness, "sₘₙ", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanTransverseCircularThickness = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanTransverseCircularThickness, "sₘₜ", Length.Millimeter);

      /// <summary>
      /// Axial distances from the crossing point are lengths, told apart by the subscripts ₓₒ and
      /// ₓᵢ.
      /// </summary>
      internal static readonly ParameterNameInfo CrossingPointToCrownAlongAxis = new ParameterNameInfo(
          Resources.IDS_BevelNominal_CrossingPointToCrownAlongAxis, "tₓₒ", Length.Millimeter);

      internal static readonly ParameterNameInfo CrossingPointToFrontCrownAlongAxis = new ParameterNameInfo(
          Resources.IDS_BevelNominal_CrossingPointToFrontCrownAlongAxis, "tₓᵢ", Length.Millimeter);

      /// <summary>
      /// The teeth-number descriptors for the cone-planar and plane gears are counts with no unit.
      /// </summary>
      internal static readonly ParameterNameInfo ConePlanarTeethNumber = new ParameterNameInfo(
          Resources.IDS_BevelNominal_ConePlanarTeethNumber, "zₚ");

      internal static readonly ParameterNameInfo PlaneGearTeethNumber = new ParameterNameInfo(
          Resources.IDS_BevelNominal_PlaneGearTeethNumber, "zc");

      /// <summary>
      /// The equivalent ratio and the equivalent pinion teeth number are dimensionless and carry no
      /// unit.
      /// </summary>
      internal static readonly ParameterNameInfo EquivalentConicRatio = new ParameterNameInfo(
          Resources.IDS_BevelNominal_EquivalentConicRatio, "uᵥb");

      internal static readonly ParameterNameInfo EquivalentConicTeethNumberPinion = new ParameterNameInfo(
          Resources.IDS_BevelNominal_EquivalentConicTeethNumberPinion, "zᵥb₁");

      /// <summary>
      /// Whole depth at the outer, inner and mean sections, in millimetres.
      /// </summary>
      internal static readonly ParameterNameInfo OuterWholeDepth = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterWholeDepth, "hₑ", Length.Millimeter);

      internal static readonly ParameterNameInfo InnerWholeDepth = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InnerWholeDepth, "hᵢ", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanWholeDepth = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanWholeDepth, "hₘ", Length.Millimeter);

      /// <summary>
      /// Addendum and dedendum descriptors at each section combine a part subscript (ₐ or 𝒻) with a
      /// section subscript (ₑ, ᵢ or ₘ).
      /// </summary>
      internal static readonly ParameterNameInfo OuterAddendum = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterAddendum, "hₐₑ", Length.Millimeter);

      internal static readonly ParameterNameInfo OuterDedendum = new ParameterNameInfo(
          Resources.IDS_BevelNominal_OuterDedendum, "h𝒻ₑ", Length.Millimeter);

      internal static readonly ParameterNameInfo InnerAddendum = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InnerAddendum, "hₐᵢ", Length.Millimeter);

      internal static readonly ParameterNameInfo InnerDedendum = new ParameterNameInfo(
          Resources.IDS_BevelNominal_InnerDedendum, "h𝒻ᵢ", Length.Millimeter);

      /// <summary>
      /// "hₘ𝓌" also contains the script letter 𝓌, giving a 4-unit UTF-16 string.
      /// </summary>
      internal static readonly ParameterNameInfo MeanWorkingDepth = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanWorkingDepth, "hₘ𝓌", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanAddendum = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanAddendum, "hₐₘ", Length.Millimeter);

      internal static readonly ParameterNameInfo MeanDedendum = new ParameterNameInfo(
          Resources.IDS_BevelNominal_MeanDedendum, "h𝒻ₘ", Length.Millimeter);

      /// <summary>
      /// Clearance is a length in millimetres with the single-letter symbol "c".
      /// </summary>
      internal static readonly ParameterNameInfo Clearance = new ParameterNameInfo(
          Resources.IDS_BevelNominal_Clearance, "c", Length.Millimeter);

      /// <summary>
      /// The pressure angle and the transverse pressure angle are in degrees, distinguished by the
      /// ₜ subscript.
      /// </summary>
      internal static readonly ParameterNameInfo PressureAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_PressureAngle, "α", Angle.Degree);

      internal static readonly ParameterNameInfo TransversePressureAngle = new ParameterNameInfo(
          Resources.IDS_BevelNominal_TransversePressureAngle, "αₜ", Angle.Degree);

      /// <summary>
      /// These pitch, base, tip and root diameter entries mirror NominalParameters but take their
      /// captions from BevelNominal resources.
      /// </summary>
      internal static readonly ParameterNameInfo PitchDiameter = new ParameterNameInfo(
          Resources.IDS_BevelNominal_PitchDiameter, "d", Length.Millimeter);

      internal static readonly ParameterNameInfo BasicDiameter = new ParameterNameInfo(
          Resources.IDS_BevelNominal_BasicDiameter, "db", Length.Millimeter);

      internal static readonly ParameterNameInfo TipDiameter = new ParameterNameInfo(
          Resources.IDS_BevelNominal_TipDiameter, "dₐ", Length.Millimeter);

      internal static readonly ParameterNameInfo RootDiameter = new ParameterNameInfo(
          Resources.IDS_BevelNominal_RootDiameter, "d𝒻", Length.Millimeter);

      /// <summary>
      /// The cutter head diameter takes its caption from the BevelGearing_Tool resource group and
      /// is in millimetres.
      /// </summary>
      internal static readonly ParameterNameInfo GostCutterHeadDiameter = new ParameterNameInfo(
          Resources.IDS_BevelGearing_Tool_GostCutterHeadDiameter, "d₀", Length.Millimeter);
    }


    //--------------------------------------------------------------------------------------------
    internal class BevelSourceContour {

      /// <summary>
      /// The parameterless constructor does nothing. The descriptors below are static, so they are
      /// reached through the type name and an instance holds none of them.
      /// </summary>
      public BevelSourceContour() { }

      /// <summary>
      /// The Din coefficient symbols use a plain "f" in "h*fₚ", whereas the Gost symbols below use
      /// the script letter 𝒻.
      /// </summary>
      internal static readonly ParameterNameInfo DinHapCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelGearing_Standardized_HapCoefficient, "h*ₐₚ");

      internal static readonly ParameterNameInfo DinHfpCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelGearing_Standardized_HfpCoefficient, "h*fₚ");

      /// <summary>
      /// This symbol matches BevelNominal.ThicknessCorrectionCoefDin exactly, so the two
      /// descriptors differ only in their captions.
      /// </summary>
      internal static readonly ParameterNameInfo DinXsCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelGearing_Standardized_XsCoefficient, "xₛ₁,₂");

      /// <summary>
      /// The Gost coefficients take their captions from the _Hint resources and are all built
      /// without a unit, as dimensionless factors.
      /// </summary>
      internal static readonly ParameterNameInfo GostHaCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelStandardized_Gost_HaCoefficient_Hint, "h*ₐ");

      internal static readonly ParameterNameInfo GostHfCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelStandardized_Gost_HfCoefficient_Hint, "h*𝒻");

      /// <summary>
      /// The radial gap coefficient uses the bare symbol "c*", which differs from
      /// BevelNominal.Clearance ("c") only by the asterisk.
      /// </summary>
      internal static readonly ParameterNameInfo GostRadialGapCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelStandardized_Gost_RadialGapCoefficient_Hint, "c*");

      internal static readonly ParameterNameInfo GostHWCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelStandardized_Gost_HWCoefficient_Hint, "h*𝓌");

      internal static readonly ParameterNameInfo GostHiCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelStandardized_Gost_HiCoefficient_Hint, "h*ᵢ");

      /// <summary>
      /// The fillet radius coefficient uses "ρ*𝒻", again with the script letter outside the Basic
      /// Multilingual Plane.
      /// </summary>
      internal static readonly ParameterNameInfo GostFilletRadiusCoefficient = new ParameterNameInfo(
          Resources.IDS_BevelStandardized_Gost_FilletRadiusCoefficient_Hint, "ρ*𝒻");
    }


    //--------------------------------------------------------------------------------------------
    internal partial class BevelStandardGeometrical {

      /// <summary>
      /// The public parameterless constructor has an empty body, so creating an instance runs no
      /// setup.
      /// </summary>
      public BevelStandardGeometrical() { }
    }
  }
}
