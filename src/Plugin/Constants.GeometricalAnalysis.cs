/*
 * Holds the shared descriptors that pair each gear accuracy and geometry result with a localized
 * hint from the resource class, a short display symbol and, for most entries, a length unit. The
 * descriptors are grouped into nested classes by analysis area, so a name such as JbnMax can exist
 * in several groups with different hints and symbols, and callers pick one by qualifying it with
 * its group. Every field is static readonly and built by a field initializer. Each value is
 * therefore created once, when its nested class is first used, and the resource text it holds is
 * read at that moment.
 */
namespace TFlex.Gears.Plugin
{
	using TFlex.Gears.Plugin.Properties;
	using static TFlex.Model.Units.StandardUnits;

	internal static partial class Constants
	{
		internal partial class DinAccuracyClearance
		{
			/// <summary>
			/// Descriptors in this group give deviation-style quantities in micrometers and
			/// resulting backlash limits in millimeters, so a consumer that converts or formats
			/// values must take the unit from each descriptor rather than assume one for the group.
			/// </summary>
			internal static readonly ParameterNameInfo DeltaJUpsilon = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DeltaJUpsilon, "Δⱼυ", Length.Micrometer);

			/// <summary>
			/// The third constructor argument sets the unit from the standard length units;
			/// descriptors built without it use the two-argument constructor instead.
			/// </summary>
			internal static readonly ParameterNameInfo DeltaJae = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DeltaJae, "Δₐₑ", Length.Micrometer);

			internal static readonly ParameterNameInfo DeltaJai = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DeltaJae, "Δₐᵢ", Length.Micrometer);

			internal static readonly ParameterNameInfo DeltaJSummBeta = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DeltaJSummBeta, "ΔjΣᵦ", Length.Micrometer);

			internal static readonly ParameterNameInfo DeltaJF = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DeltaJF, "ΔjF", Length.Micrometer);

			internal static readonly ParameterNameInfo DeltaJQ = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DeltaJQ, "ΔjQ", Length.Micrometer);

			/// <summary>
			/// From here on the unit changes to millimeters, even though the symbols sit in the
			/// same group as the micrometer deltas above.
			/// </summary>
			internal static readonly ParameterNameInfo JtMax = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_JtMax_Hint, "jₜₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo JtMin = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_JtMin_Hint, "jₜₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo JbnMax = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DinJbnMax_Hint, "jbₙₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo JbnMin = new ParameterNameInfo(Resources.IDS_AccuracyAnalysis_Din_Clearance_DinJbnMin_Hint, "jbₙₜₘᵢₙ", Length.Millimeter);
		}

		/// <summary>
		/// Collects the result descriptors for tooth thickness, backlash, span measurement, chord
		/// and dimension over balls, each given as a maximum and minimum pair.
		/// </summary>
		internal static class GeomResultsIso21771Backlash
		{
			/// <summary>
			/// Like most symbols in this file, this is a literal string and is not localized; only
			/// the hint text comes from resources.
			/// </summary>
			internal static readonly ParameterNameInfo ToothThicknessSbnAMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_ToothThicknessSbnAMax_Hint, "Sbₙ.ₐₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo ToothThicknessSbnAMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_ToothThicknessSbnAMin_Hint, "Sbₙ.ₐₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo JbnMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_JbnMax_Hint, "jbₙₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo JbnMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_JbnMin_Hint, "jbₙₜₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo WkaMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_WkaMax_Hint, "Wₖ.ₐₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo WkaMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_WkaMin_Hint, "Wₖ.ₐₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo YNormalChordMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_YNormalChordMax_Hint, "Scᵧ.ₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo YNormalChordMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_YNormalChordMin_Hint, "Scᵧ.ₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo YHeightChordHccy = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_YHeightChordHccy, "hccᵧ", Length.Millimeter);

			internal static readonly ParameterNameInfo DimensionMdkaMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DimensionMdkaMax_Hint, "Mdₖₐ.ₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo DimensionMdkaMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DimensionMdkaMin_Hint, "Mdₖₐ.ₘᵢₙ", Length.Millimeter);

			/// <summary>
			/// The symbol for each offset limit is spelled out in the string literal, while the
			/// hint is read from resources.
			/// </summary>
			internal static readonly ParameterNameInfo OffsetXEsMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_OffsetXEMax_Hint, "Xₑₛmₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo OffsetXEiMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_OffsetXEMin_Hint, "Xₑᵢmₙ", Length.Millimeter);

			/// <summary>
			/// Unlike the other descriptors in this group, this one and the three after it are
			/// built with the two-argument constructor, so no length unit is attached to them.
			/// </summary>
			internal static readonly ParameterNameInfo JwtMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJwtMax_Hint, "jwₜₘₐₓ");

			internal static readonly ParameterNameInfo JwtMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJwtMin_Hint, "jwₜₜₘᵢₙ");

			internal static readonly ParameterNameInfo JrMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJrMax_Hint, "jᵣₘₐₓ");

			internal static readonly ParameterNameInfo JrMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJrMin_Hint, "jᵣₜₘᵢₙ");
		}

		/// <summary>
		/// Groups the deviation descriptors with upper and lower pairs for offset, chord length,
		/// span length and dimension over balls, followed by the backlash limits.
		/// </summary>
		internal static class GeomResultsDin21773
		{
			/// <summary>
			/// The three offset descriptors carry no unit, while every chord, span and dimension
			/// descriptor below is given in millimeters.
			/// </summary>
			internal static readonly ParameterNameInfo OffsetXEms = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_OffsetXEms, "Xₑₘₛ");

			internal static readonly ParameterNameInfo OffsetXEm = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_OffsetXEm, "Xₑₘ");

			internal static readonly ParameterNameInfo OffsetXEmi = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_OffsetXEmi, "Xₑₘᵢ");

			internal static readonly ParameterNameInfo LengthChordScns = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_LengthChordScns, "scₙₛ", Length.Millimeter);

			internal static readonly ParameterNameInfo LengthChordScni = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_LengthChordScni, "scₙᵢ", Length.Millimeter);

			internal static readonly ParameterNameInfo YLengthChordScnys = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_YLengthChordScnys, "scₙᵧₛ", Length.Millimeter);

			internal static readonly ParameterNameInfo YLengthChordScnyi = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_YLengthChordScnyi, "scₙᵧᵢ", Length.Millimeter);

			internal static readonly ParameterNameInfo GeneralNormalLengthWks = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_GeneralNormalLengthWks, "Wₖₛ", Length.Millimeter);

			internal static readonly ParameterNameInfo GeneralNormalLengthWki = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_GeneralNormalLengthWki, "Wₖᵢ", Length.Millimeter);

			internal static readonly ParameterNameInfo DimensionMdKs = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_DimensionMdKs, "Mdₖₛ", Length.Millimeter);

			internal static readonly ParameterNameInfo DimensionMdKi = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_DimensionMdKi, "Mdₖᵢ", Length.Millimeter);

			internal static readonly ParameterNameInfo DimensionDaMs = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_DimensionDaMs, "dₐₘₛ", Length.Millimeter);

			internal static readonly ParameterNameInfo DimensionDaMi = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinDeviations_DimensionDaMi, "dₐₘᵢ", Length.Millimeter);

			/// <summary>
			/// This and the next descriptor use the same hint resource and symbol as their
			/// counterparts in the ISO backlash group, but each is a separate instance, so a
			/// reference comparison between the two will not match.
			/// </summary>
			internal static readonly ParameterNameInfo JwtMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJwtMax_Hint, "jwₜₘₐₓ");

			internal static readonly ParameterNameInfo JwtMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJwtMin_Hint, "jwₜₜₘᵢₙ");

			/// <summary>
			/// The name matches descriptors in the other groups, but this one uses its own hint
			/// resource and its own symbol for the minimum.
			/// </summary>
			internal static readonly ParameterNameInfo JbnMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJbnMax_Hint, "jbₙₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo JbnMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJbnMin_Hint, "jbₙₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo JtMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJtMax_Hint, "jₜₘₐₓ");

			internal static readonly ParameterNameInfo JtMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinJtMin_Hint, "jₜₘᵢₙ");
		}

		/// <summary>
		/// Holds the general geometric analysis descriptors. Some labels are literal symbols and
		/// others come from resources, so they can be localized as well as the hints.
		/// </summary>
		internal static class GeometricalAnalysis
		{
			/// <summary>
			/// The two plain strings are declared first because static field initializers run in
			/// textual order. YLengthChordScy and YHeightChordHcy below read them; if these lines
			/// came later, those descriptors would be built with null hints.
			/// </summary>
			internal static readonly string YLengthChordScy_hint = Resources.IDS_GeometricalAnalysis_YLengthChordScy;
			internal static readonly string YHeightChordHcy_hint = Resources.IDS_GeometricalAnalysis_YHeightChordHcy_hint;

			/// <summary>
			/// The minimum is declared before the maximum here, the reverse of the order used in
			/// the other groups.
			/// </summary>
			internal static readonly ParameterNameInfo SbnMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_SbnMin_hint, "Sbₙₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo SbnMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_SbnMax_hint, "Sbₙₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo CentralDistanceMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_CentralDistanceMax_hint, "αwₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo CentralDistanceMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_CentralDistanceMin_hint, "αwₘᵢₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo MeasuredChordSyMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_MeasuredChordSyMax_hint, "Sₙᵧ.ₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo MeasuredChordSyMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_MeasuredChordSyMin_hint, "Sₙᵧ.ₘᵢₙ", Length.Millimeter);

			/// <summary>
			/// The hint resource for this descriptor comes from the DIN/ISO tolerance set, but the
			/// descriptor lives in the general group.
			/// </summary>
			internal static readonly ParameterNameInfo DiameterDy = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DinIsoTolerance_DiameterDy, "dᵧ", Length.Millimeter);

			internal static readonly ParameterNameInfo DiameterDaMax = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DiameterDaMax_Hint, "dₐ.ₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo DiameterDaMin = new ParameterNameInfo(Resources.IDS_GeometricalAnalysis_DiameterDaMin_Hint, "dₐ.ₘᵢₙ", Length.Millimeter);

			/// <summary>
			/// This and the descriptors up to DimensionM take both hint and label from resources
			/// and attach no unit.
			/// </summary>
			internal static readonly ParameterNameInfo LengthChord = new ParameterNameInfo(Resources.IDS_LengthChord, Resources.IDS_LengthChordLabel);

			internal static readonly ParameterNameInfo HeightChord = new ParameterNameInfo(Resources.IDS_HeightChord, Resources.IDS_HeightChordLabel);

			internal static readonly ParameterNameInfo NumberTeethInGeneralNormal = new ParameterNameInfo(Resources.IDS_NumberTeethInGeneralNormal, Resources.IDS_NumberTeethInGeneralNormalLabel);

			internal static readonly ParameterNameInfo LimitGeneralNormalLength = new ParameterNameInfo(Resources.IDS_CommonNormalSize, Resources.IDS_GeneralNormalLengthLabel);

			internal static readonly ParameterNameInfo SizeD = new ParameterNameInfo(Resources.IDS_RollerDiameterSize, Resources.IDS_RollerDiameterSizeLabel);

			internal static readonly ParameterNameInfo DimensionM = new ParameterNameInfo(Resources.IDS_RollerDimension, Resources.IDS_RollerDimensionLabel);

			/// <summary>
			/// Shares its hint with LengthChord but uses a separate DIN/ISO label and adds
			/// millimeters. The result is two descriptors that show the same hint but different
			/// labels and unit handling.
			/// </summary>
			internal static readonly ParameterNameInfo LengthChordDin = new ParameterNameInfo(
				Resources.IDS_LengthChord, Resources.IDS_DinIsoLengthChordLabel, Length.Millimeter);

			internal static readonly ParameterNameInfo HeightChordDin = new ParameterNameInfo(
				Resources.IDS_HeightChord, Resources.IDS_DinIsoHeightChordLabel, Length.Millimeter);

			/// <summary>
			/// Built from the hint string declared at the top of the class, so this initializer
			/// depends on that field already being assigned.
			/// </summary>
			internal static readonly ParameterNameInfo YLengthChordScy = new ParameterNameInfo(
				YLengthChordScy_hint, "scᵧ", Length.Millimeter);

			internal static readonly ParameterNameInfo YHeightChordHcy = new ParameterNameInfo(
				YHeightChordHcy_hint, "hcᵧ", Length.Millimeter);

			/// <summary>
			/// Reuses the hint of NumberTeethInGeneralNormal with a DIN/ISO label. Like that one,
			/// it carries no unit, since a tooth count is dimensionless.
			/// </summary>
			internal static readonly ParameterNameInfo LimitNumberTeethInGeneralNormal = new ParameterNameInfo(
				Resources.IDS_NumberTeethInGeneralNormal, Resources.IDS_DinIsoNumberTeethInGeneralNormalLabel);

			/// <summary>
			/// This and SizeDDinIso pair with DimensionM and SizeD: they keep the same hint, switch
			/// to a DIN/ISO label and add millimeters.
			/// </summary>
			internal static readonly ParameterNameInfo DimensionMDinIso = new ParameterNameInfo(
				Resources.IDS_RollerDimension, Resources.IDS_DinIsoRollerDimensionLabel, Length.Millimeter);

			internal static readonly ParameterNameInfo SizeDDinIso = new ParameterNameInfo(
				Resources.IDS_RollerDiameterSize, Resources.IDS_DinIsoRollerDiameterSizeLabel, Length.Millimeter);

			/// <summary>
			/// The three backlash descriptors give a maximum, a mean and a minimum, all in
			/// millimeters.
			/// </summary>
			internal static readonly ParameterNameInfo BacklashJbnMax = new ParameterNameInfo(
				Resources.IDS_GeometricalAnalysis_BacklashJbnMax_Hint, "jbₙₘₐₓ", Length.Millimeter);

			internal static readonly ParameterNameInfo BacklashJbnMiddle = new ParameterNameInfo(
				Resources.IDS_GeometricalAnalysis_BacklashJbnMean_Hint, "jbₙₘₑₐₙ", Length.Millimeter);

			internal static readonly ParameterNameInfo BacklashJbnMin = new ParameterNameInfo(
				Resources.IDS_GeometricalAnalysis_BacklashJbnMin_Hint, "jbₙₘᵢₙ", Length.Millimeter);

			/// <summary>
			/// This and the two descriptors after it take both hint and label from resources and
			/// carry no unit.
			/// </summary>
			internal static readonly ParameterNameInfo DepthNumerical = new ParameterNameInfo(
				Resources.IDS_DepthAnalysisParameter, Resources.IDS_DepthAnalysisParameterLabel);

			internal static readonly ParameterNameInfo LengthNormalChord = new ParameterNameInfo(
				Resources.IDS_LengthNormalChord, Resources.IDS_LengthNormalChordLabel);

			/// <summary>
			/// The last descriptor uses the two-argument constructor like DepthNumerical and
			/// LengthNormalChord, so its label can be localized and no unit is attached.
			/// </summary>
			internal static readonly ParameterNameInfo HeightNormalChord = new ParameterNameInfo(
				Resources.IDS_HeightNormalChord, Resources.IDS_HeightNormalChordLabel);
		}
	}
}
