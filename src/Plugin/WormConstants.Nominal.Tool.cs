/*
 * Decides which nominal-tool parameters of a worm gear are shown, and declares their display
 * names, symbols and units. Each visibility check branches on whether the input uses the GOST
 * 19650 calculation standard. Under GOST it defers to AreToolParamsVisible and the GOST profile
 * type; otherwise it tests the separate ISO profile type. The checks only read input.GeometryInput
 * and keep no state.
 */
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        internal static partial class WormNominalTool
        {
            /// <summary>
            /// This check is narrower than the grinding-wheel checks: outside GOST only profile C
            /// shows it. A K profile therefore hides the radius while the wheel distance and wheel
            /// radius stay visible.
            /// </summary>
            internal static bool IsCurvatureRadiusVisible(WormGearInput input)
            {
                if (IsGost(input))
                    return AreToolParamsVisible(input);
                else
                {
                    var profType = GetProfileTypeIso(input);
                    return profType == WormProfilesType.C;
                }
            }
            /// <summary>
            /// For example, a GOST input with ZA gives false, and a non-GOST input with K gives
            /// true. IsGrindingWheelNominalRadiusVisible applies the same rule, so the two
            /// parameters appear together.
            /// </summary>
            internal static bool IsGrindingWheelCentreDistanceVisible(WormGearInput input)
            {
                if (IsGost(input))
                    return AreToolParamsVisible(input);
                else
                {
                    var profType = GetProfileTypeIso(input);
                    return profType == WormProfilesType.C || profType == WormProfilesType.K;
                }
            }
            internal static bool IsGrindingWheelNominalRadiusVisible(WormGearInput input)
            {
                if (IsGost(input))
                    return AreToolParamsVisible(input);
                else
                {
                    var profType = GetProfileTypeIso(input);
                    return profType == WormProfilesType.C || profType == WormProfilesType.K;
                }
            }
            /// <summary>
            /// Reads WormProfilesType, not WormProfilesTypeGost, so its result only matters on the
            /// non-GOST branch.
            /// </summary>
            private static WormProfilesType GetProfileTypeIso(WormGearInput input)
            {
                return input.GeometryInput.WormProfilesType;
            }
            /// <summary>
            /// Returns false only for a GOST input with GOST profile ZA, ZN or ZI. Any other GOST
            /// profile, and every non-GOST input, gives true without looking at the ISO profile.
            /// </summary>
            internal static bool AreToolParamsVisible(WormGearInput input)
            {
                bool isGost = input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
                var profTypeGost = input.GeometryInput.WormProfilesTypeGost;
                if (isGost)
                {
                    switch (profTypeGost)
                    {
                        case ProfilesTypeGost.ZA: //Инструментальный червяк ZA
                        case ProfilesTypeGost.ZN: //Инструментальный червяк ZN
                        case ProfilesTypeGost.ZI: //Инструментальный червяк ZI
                            return false;
                        default: break;
                    }
                    return true;
                }
                return true;
            }
            private static bool IsGost(WormGearInput input)
            {
                return input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
            }
            internal static readonly ParameterNameInfo ToolNormalPressureAngle = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Nominal_Tool_ToolNormalPressureAngle,
                "α₀ₙ",
                StandardUnits.Angle.Degree);
            internal static readonly ParameterNameInfo ToolTransversePressureAngle = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Nominal_Tool_ToolTransversePressureAngle,
                "α₀ₜ",
                StandardUnits.Angle.Degree);
            internal static readonly ParameterNameInfo TipDiameter = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Nominal_Tool_TipDiameter,
                "DGₐ",
                StandardUnits.Length.Millimeter);
            /// <summary>
            /// The ɢ here and in Rɢₘ is a small capital G, not a subscript letter, so text searches
            /// for these symbols must use that character.
            /// </summary>
            internal static readonly ParameterNameInfo CurvatureRadius = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Nominal_Tool_CurvatureRadius,
                "ρɢₘ",
                StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo GrindingWheelCentreDistance = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Nominal_Tool_GrindingWheelCentreDistance,
                "a₀",
                StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo GrindingWheelNominalRadius = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Nominal_Tool_GrindingWheelNominalRadius,
                "Rɢₘ",
                StandardUnits.Length.Millimeter);
        }
    }
}
