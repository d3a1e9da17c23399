/*
 * Turns enum values from the cylindrical, bevel and worm gear calculations into display text, with
 * one GetDescription extension overload per enum type. Most overloads return a string property of
 * Properties.Resources, so the text follows that resource class's lookup. A few return literal
 * digits or Roman numerals, join two resource texts, or join two symbols taken from Constants. The
 * methods share no state and need no call order. A value with no matching case throws either a
 * bare ArgumentException or an ArgumentOutOfRangeException that names the parameter and carries
 * the value; catching ArgumentException covers both, since the second derives from the first.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// The class is internal and static, so these extension methods work as value.GetDescription()
    /// only inside this assembly. They also bind only when the receiver's compile-time type is one
    /// of the listed enums: a value typed as Enum or object matches none of them. Each overload
    /// picks its text with a switch on the receiver. Supporting a new enum means writing a new
    /// overload with its own cases, because nothing falls back to the member name.
    /// </summary>
    internal static class EnumNamesExtensions
    {
        /// <summary>
        /// None shares the IDS_StraightGearingType resource with ObjectsTypeAngle.Spurgears, so
        /// editing that resource changes both labels. Left and Right use the angle-direction keys,
        /// which are separate from the leaning-direction keys that ObjectsTypeAngle uses for its
        /// directions.
        /// </summary>
        public static string GetDescription(this AngleType angleType)
        {
            switch (angleType)
            {
                case AngleType.None: return Properties.Resources.IDS_StraightGearingType;
                case AngleType.Left: return Properties.Resources.IDS_LeftAngleDirection;
                case AngleType.Right: return Properties.Resources.IDS_RightAngleDirection;
                // A value without a case lands here and throws ArgumentException with no message
                // and no parameter name. That includes an integer cast to AngleType or a member
                // that has no branch above. Callers cannot tell from the exception which overload
                // or value failed. The same bare form is used by the cylindrical overloads and by
                // several bevel ones.
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Three module standards each map to their own resource. Gost9563_60 reads
        /// IDS_ContourModuleStandardName, a key separate from IDS_GostContourStandardName used by
        /// ContourStandard.Gost13755, so the two GOST labels are edited independently.
        /// </summary>
        public static string GetDescription(this ModuleStandard module)
        {
            switch (module)
            {
                case ModuleStandard.Gost9563_60: return Properties.Resources.IDS_ContourModuleStandardName;
                case ModuleStandard.ISO54_96: return Properties.Resources.IDS_IsoModuleStandardName;
                case ModuleStandard.DIN780: return Properties.Resources.IDS_DinModuleStandardName;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Five contour standards are handled. User is the only case that maps to a generic
        /// user-standard resource rather than a standard-name key. Gost13755 and Gost9587 have
        /// separate keys, so the two GOST contours can show different text.
        /// </summary>
        public static string GetDescription(this ContourStandard contourStandard)
        {
            switch (contourStandard)
            {
                case ContourStandard.Gost13755: return Properties.Resources.IDS_GostContourStandardName;
                case ContourStandard.ISO: return Properties.Resources.IDS_IsoContourStandardName;
                case ContourStandard.DIN: return Properties.Resources.IDS_DinContourStandardName;
                case ContourStandard.User: return Properties.Resources.IDS_StandardUser;
                case ContourStandard.Gost9587: return Properties.Resources.IDS_Gost9587ContourStandardName;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Two ways of getting the SigmaFST value, Specified and Approximately, each with its own
        /// calculation-type resource. Any other value throws the bare ArgumentException.
        /// </summary>
        public static string GetDescription(this TypeCalculateSigmaFST type)
        {
            switch (type)
            {
                case TypeCalculateSigmaFST.Specified: return Properties.Resources.IDS_SigmaFSTSpecifiedCalcType;
                case TypeCalculateSigmaFST.Approximately: return Properties.Resources.IDS_SigmaFSTApproximateCalcType;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Sixteen abbreviations each map one-to-one to a resource whose key is IDS_IsoMaterial
        /// followed by the member name; for example, GGGbai reads IDS_IsoMaterialGGGbai. A new
        /// member must get both a case here and a resource following that pattern. Without the case
        /// it reaches the throw below instead of getting any default label.
        /// </summary>
        public static string GetDescription(this IsoMaterialsAbbreviation abbreviation)
        {
            switch (abbreviation)
            {
                case IsoMaterialsAbbreviation.St: return Properties.Resources.IDS_IsoMaterialSt;
                case IsoMaterialsAbbreviation.StCast: return Properties.Resources.IDS_IsoMaterialStCast;
                case IsoMaterialsAbbreviation.GTSperl: return Properties.Resources.IDS_IsoMaterialGTSperl;
                case IsoMaterialsAbbreviation.GGGperl: return Properties.Resources.IDS_IsoMaterialGGGperl;
                case IsoMaterialsAbbreviation.GGGbai: return Properties.Resources.IDS_IsoMaterialGGGbai;
                case IsoMaterialsAbbreviation.GGGferr: return Properties.Resources.IDS_IsoMaterialGGGferr;
                case IsoMaterialsAbbreviation.GG: return Properties.Resources.IDS_IsoMaterialGG;
                case IsoMaterialsAbbreviation.VCarbonSteels: return Properties.Resources.IDS_IsoMaterialVCarbonSteels;
                case IsoMaterialsAbbreviation.VAlloySteels: return Properties.Resources.IDS_IsoMaterialVAlloySteels;
                case IsoMaterialsAbbreviation.VCastCarbonSteels: return Properties.Resources.IDS_IsoMaterialVCastCarbonSteels;
                case IsoMaterialsAbbreviation.VCastAlloySteels: return Properties.Resources.IDS_IsoMaterialVCastAlloySteels;
                case IsoMaterialsAbbreviation.NVNitr: return Properties.Resources.IDS_IsoMaterialNVNitr;
                case IsoMaterialsAbbreviation.NVNitrocar: return Properties.Resources.IDS_IsoMaterialNVNitrocar;
                case IsoMaterialsAbbreviation.NTNitr: return Properties.Resources.IDS_IsoMaterialNTNitr;
                case IsoMaterialsAbbreviation.Eh: return Properties.Resources.IDS_IsoMaterialEh;
                case IsoMaterialsAbbreviation.IF: return Properties.Resources.IDS_IsoMaterialIF;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Two ways to determine ISO material data: from the material base or from the ISO standard
        /// table. Both keys sit under the IsoStrengthCyl_MaterialDetermination group.
        /// </summary>
        public static string GetDescription(this IsoMaterialsDeterminationType determination)
        {
            switch (determination)
            {
                case IsoMaterialsDeterminationType.ByMaterialBase: return Properties.Resources.IDS_IsoStrengthCyl_MaterialDetermination_ByBase;
                case IsoMaterialsDeterminationType.ByStandardTable: return Properties.Resources.IDS_IsoStrengthCyl_MaterialDetermination_ByIsoTable;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// ML, MQ and ME each map to the IDS_IsoStrengthTypeQuality resource whose key ends in the
        /// same two letters. That suffix match is the only link between member and text.
        /// </summary>
        public static string GetDescription(this IsoStrengthTypeQuality isoStrengthTypeQuality)
        {
            switch (isoStrengthTypeQuality)
            {
                case IsoStrengthTypeQuality.ML: return Properties.Resources.IDS_IsoStrengthTypeQualityML;
                case IsoStrengthTypeQuality.MQ: return Properties.Resources.IDS_IsoStrengthTypeQualityMQ;
                case IsoStrengthTypeQuality.ME: return Properties.Resources.IDS_IsoStrengthTypeQualityME;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// TypeA to TypeE map in order to IDS_IsoArrangementFigureTypeA to
        /// IDS_IsoArrangementFigureTypeE. Each letter of the member selects the key with the same
        /// letter.
        /// </summary>
        public static string GetDescription(this ArrangementFigure arrangementFigure)
        {
            switch (arrangementFigure)
            {
                case ArrangementFigure.TypeA: return Properties.Resources.IDS_IsoArrangementFigureTypeA;
                case ArrangementFigure.TypeB: return Properties.Resources.IDS_IsoArrangementFigureTypeB;
                case ArrangementFigure.TypeC: return Properties.Resources.IDS_IsoArrangementFigureTypeC;
                case ArrangementFigure.TypeD: return Properties.Resources.IDS_IsoArrangementFigureTypeD;
                case ArrangementFigure.TypeE: return Properties.Resources.IDS_IsoArrangementFigureTypeE;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// The key for InTowardsMidBearingSpan drops the member's In prefix
        /// (…VariantTowardsMidBearingSpan), while the key for InAwayFromMidBearingSpan keeps it. So
        /// the resource key cannot be built mechanically from the member name.
        /// </summary>
        public static string GetDescription(this ContactPatternPositionVariants variants)
        {
            switch (variants)
            {
                case ContactPatternPositionVariants.InTowardsMidBearingSpan: return Properties.Resources.IDS_ContactPatternPositionVariantTowardsMidBearingSpan;
                case ContactPatternPositionVariants.InAwayFromMidBearingSpan: return Properties.Resources.IDS_ContactPatternPositionVariantInAwayFromMidBearingSpan;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Torque position relative to the pinion. Both keys drop the In prefix of the member
        /// names, for example InTowardsPinion reads IDS_TorquePositionVariantTowardsPinion.
        /// </summary>
        public static string GetDescription(this TorquePositionVariants variants)
        {
            switch (variants)
            {
                case TorquePositionVariants.InTowardsPinion: return Properties.Resources.IDS_TorquePositionVariantTowardsPinion;
                case TorquePositionVariants.InAwayFromPinion: return Properties.Resources.IDS_TorquePositionVariantAwayFromPinion;
                default: throw new ArgumentException();
            }
        }
        /// <summary>
        /// Hardness units map to keys named after hardening kinds: HB reads IDS_HardeningUnits, HRC
        /// reads IDS_HardeningSurfaceUnits and HV reads IDS_HardeningNitroUnits. The text shown for
        /// a unit is whatever the matching key holds.
        /// </summary>
        public static string GetDescription(this TypeHardnessUnit typeHardness)
        {
            switch (typeHardness)
            {
                case TypeHardnessUnit.HB: return Properties.Resources.IDS_HardeningUnits;
                case TypeHardnessUnit.HRC: return Properties.Resources.IDS_HardeningSurfaceUnits;
                case TypeHardnessUnit.HV: return Properties.Resources.IDS_HardeningNitroUnits;
                default: throw new ArgumentException();
            }
        }
        /// <summary>
        /// Two cases, Permissible and NonPermissible pits, with paired resources. Any other value
        /// throws ArgumentException.
        /// </summary>
        public static string GetDescription(this IsoPitsPermissible isoPitsPermissible)
        {
            switch (isoPitsPermissible)
            {
                case IsoPitsPermissible.Permissible: return Properties.Resources.IDS_IsoPitsPermissible;
                case IsoPitsPermissible.NonPermissible: return Properties.Resources.IDS_IsoPitsNonPermissible;
                default: throw new ArgumentException();
            }
        }
        /// <summary>
        /// The three GOST standards read IDS_PrecisionStandard* keys. Iso1328_1 and Din3962 instead
        /// read the accuracy-analysis item keys, IDS_AccuracyAnalysis_IsoItem and
        /// IDS_AccuracyAnalysis_DinItem, so the ISO and DIN labels here are edited under those item
        /// keys.
        /// </summary>
        public static string GetDescription(this PrecisionAnalysisStandard standard)
        {
            switch (standard)
            {
                case PrecisionAnalysisStandard.Gost1643_81: return Properties.Resources.IDS_PrecisionStandardGost1643_81;
                case PrecisionAnalysisStandard.Iso1328_1: return Properties.Resources.IDS_AccuracyAnalysis_IsoItem;
                case PrecisionAnalysisStandard.Din3962: return Properties.Resources.IDS_AccuracyAnalysis_DinItem;
                case PrecisionAnalysisStandard.Gost9178_81: return Properties.Resources.IDS_PrecisionStandardGost9178_81;
                case PrecisionAnalysisStandard.Gost10242: return Properties.Resources.IDS_PrecisionStandardGost10242;
                default: throw new ArgumentException();
            }
        }
        /// <summary>
        /// Bearing base for the DIN analysis: parallel axes, the pinion's axis or the gear's axis.
        /// Each has a resource under IDS_AccuracyAnalysis_Din_Bearings_.
        /// </summary>
        public static string GetDescription(this Din3964BearingsBase value)
        {
            switch (value)
            {
                case Din3964BearingsBase.ParallelAxes: return Properties.Resources.IDS_AccuracyAnalysis_Din_Bearings_Parallel;
                case Din3964BearingsBase.PinionsAxis: return Properties.Resources.IDS_AccuracyAnalysis_Din_Bearings_PinionsAxis;
                case Din3964BearingsBase.GearsAxis: return Properties.Resources.IDS_AccuracyAnalysis_Din_Bearings_GearsAxis;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// The receiver is written GeneralUtils.Type, so it is never confused with System.Type,
        /// which the using System directive brings into scope. External, Internal and Rack each map
        /// to an item resource.
        /// </summary>
        public static string GetDescription(this GeneralUtils.Type type)
        {
            switch (type)
            {
                case GeneralUtils.Type.External:
                    return Properties.Resources.IDS_ExternalItem;
                case GeneralUtils.Type.Internal:
                    return Properties.Resources.IDS_InternalItem;
                case GeneralUtils.Type.Rack:
                    return Properties.Resources.IDS_RackItem;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Standard of the control (measurement) dimensions of a cylindrical gearing.
        /// </summary>
        public static string GetDescription(this ControlStandard сontrolStandard)
        {
            // IDS_Gost16532 and IDS_Gost19274 are also joined by the GeometricCalculationStandard
            // overload, and IDS_DinIso21771 is reused there too. Editing these three keys
            // therefore changes both descriptions.
            switch (сontrolStandard)
            {
                case ControlStandard.Gost16532:
                    return Properties.Resources.IDS_Gost16532;
                case ControlStandard.Gost19274:
                    return Properties.Resources.IDS_Gost19274;
                case ControlStandard.DinIso21771:
                    return Properties.Resources.IDS_DinIso21771;
                case ControlStandard.NumericalComputation:
                    return Properties.Resources.IDS_NumericalComputation;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Strict and inclusive comparisons map to separate sign resources; for example,
        /// LessOrEqual reads IDS_LessThanOrEqualSign, not IDS_LessThanSign. Only the four
        /// comparisons listed get a sign.
        /// </summary>
        public static string GetDescription(this LimitCondition limitCondition)
        {
            switch (limitCondition)
            {
                case LimitCondition.Less:
                    return Properties.Resources.IDS_LessThanSign;
                case LimitCondition.Greater:
                    return Properties.Resources.IDS_GreaterThanSign;
                case LimitCondition.LessOrEqual:
                    return Properties.Resources.IDS_LessThanOrEqualSign;
                case LimitCondition.GreaterOrEqual:
                    return Properties.Resources.IDS_GreaterThanOrEqualSign;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Harding maps to the generic surface-hardening key ending in TypeSurface. Cementation,
        /// NitroCementation and Nitration map to keys named after each process.
        /// </summary>
        public static string GetDescription(this TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            switch (typeOfSurfaceHardening)
            {
                case TypeOfSurfaceHardening.Harding:
                    return Properties.Resources.IDS_SurfaceHardeningTypeSurface;
                case TypeOfSurfaceHardening.Cementation:
                    return Properties.Resources.IDS_SurfaceHardeningTypeCementation;
                case TypeOfSurfaceHardening.NitroCementation:
                    return Properties.Resources.IDS_SurfaceHardeningTypeNitroCementation;
                case TypeOfSurfaceHardening.Nitration:
                    return Properties.Resources.IDS_SurfaceHardeningTypeNitration;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// One-sided and two-sided GOST load map to IDS_LoadTypeOnesided and IDS_LoadTypeTwosided.
        /// Any other value throws the bare ArgumentException.
        /// </summary>
        public static string GetDescription(this TypeGostLoadOnObject type)
        {
            switch (type)
            {
                case TypeGostLoadOnObject.Onesided:
                    return Properties.Resources.IDS_LoadTypeOnesided;
                case TypeGostLoadOnObject.Twosided:
                    return Properties.Resources.IDS_LoadTypeTwosided;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The members of TypeBlankManufacturing are written in lower case (forging, rolling,
        /// casting). Each maps to the matching *ManufacturingType resource.
        /// </summary>
        public static string GetDescription(this TypeBlankManufacturing type)
        {
            switch (type)
            {
                case TypeBlankManufacturing.forging:
                    return Properties.Resources.IDS_ForgingManufacturingType;
                case TypeBlankManufacturing.rolling:
                    return Properties.Resources.IDS_RollingManufacturingType;
                case TypeBlankManufacturing.casting:
                    return Properties.Resources.IDS_CastingManufacturingType;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Five cases. Spurgears shares IDS_StraightGearingType with AngleType.None. The four
        /// leaning directions use IDS_LeaningDirection_* keys, including the combined LeftToRight
        /// and RightToLeft forms, which have their own labels rather than being built from Left and
        /// Right.
        /// </summary>
        public static string GetDescription(this ObjectsTypeAngle type)
        {
            switch (type)
            {
                case ObjectsTypeAngle.Spurgears:
                    return Properties.Resources.IDS_StraightGearingType;
                case ObjectsTypeAngle.Left:
                    return Properties.Resources.IDS_LeaningDirection_Left;
                case ObjectsTypeAngle.Right:
                    return Properties.Resources.IDS_LeaningDirection_Right;
                case ObjectsTypeAngle.LeftToRight:
                    return Properties.Resources.IDS_LeaningDirection_LeftRight;
                case ObjectsTypeAngle.RightToLeft:
                    return Properties.Resources.IDS_LeaningDirection_RightLeft;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Operating strength standard GOST, ISO or DIN. Each maps to a resource named after its
        /// standard number.
        /// </summary>
        public static string GetDescription(this StandaridizedOperatingStandard standard)
        {
            switch (standard)
            {
                case StandaridizedOperatingStandard.Gost213254:
                    return Properties.Resources.IDS_Gost213254;
                case StandaridizedOperatingStandard.Iso6336:
                    return Properties.Resources.IDS_Iso6336;
                case StandaridizedOperatingStandard.Din3990:
                    return Properties.Resources.IDS_Din3990;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Gost stands for two standards at once, so its text is built from two resources. DinIso
        /// returns the single IDS_DinIso21771 text shared with ControlStandard.DinIso21771.
        /// </summary>
        public static string GetDescription(this GeometricCalculationStandard standard)
        {
            switch (standard)
            {
                case GeometricCalculationStandard.Gost:
                    // String interpolation reads both resources on each call and joins them with a
                    // comma and a space. If they held X and Y, the result is "X, Y".
                    return $"{Properties.Resources.IDS_Gost16532}, {Properties.Resources.IDS_Gost19274}";
                case GeometricCalculationStandard.DinIso:
                    return Properties.Resources.IDS_DinIso21771;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Five tolerance ranges. Nominal's key is also used by the bevel ToleranceCalcType
        /// overload. The two DIN ISO 21771 cases, with and without appendix, have separate keys.
        /// </summary>
        public static string GetDescription(this ToleranceRangeType type)
        {
            switch (type)
            {
                case ToleranceRangeType.Nominal:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_Nominal;
                case ToleranceRangeType.DinIso21771WithAppendix:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_DinIsoAppendix;
                case ToleranceRangeType.DinIso21771:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_DinIso;
                case ToleranceRangeType.PrecisionGost164381:
                    // String.Format joins the two GOST precision texts with a single space, not
                    // the comma used for GeometricCalculationStandard.Gost. Texts X and Y give "X
                    // Y".
                    return String.Format("{0} {1}",
                                         Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_PrecisionGost,
                                         Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_PrecisionGost9178);
                case ToleranceRangeType.PrecisionDin:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_PrecisionDin;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Upper, Middle and Lower read IDS_GeometricParameters_ToleranceCalcType_* keys. The bevel
        /// ToleranceCalcType overload shows the same three words from ToleranceRangeType_* keys, so
        /// the two sets of labels are edited separately.
        /// </summary>
        public static string GetDescription(this CylindricalToleranceCalcType type)
        {
            switch (type)
            {
                case CylindricalToleranceCalcType.Upper:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceCalcType_Upper;
                case CylindricalToleranceCalcType.Middle:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceCalcType_Middle;
                case CylindricalToleranceCalcType.Lower:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceCalcType_Lower;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Three ways of computing the middle value: by offset, by tooth thickness or by general
        /// normal. Each reads a MiddleCalcVariant resource.
        /// </summary>
        public static string GetDescription(this MiddleCalculstionVariant value)
        {
            switch (value)
            {
                case MiddleCalculstionVariant.MiddleOffset:
                    return Properties.Resources.IDS_GeometricParameters_MiddleCalcVariant_Offset;
                case MiddleCalculstionVariant.MiddleToothThickness:
                    return Properties.Resources.IDS_GeometricParameters_MiddleCalcVariant_ToothThickness;
                case MiddleCalculstionVariant.MiddleGeneralNormal:
                    return Properties.Resources.IDS_GeometricParameters_MiddleCalcVariant_GeneralNormal;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// MillingCutter, RoundedRack and GearCutter read tool-name keys; RoundedRack uses the
        /// plain rack tool name. AtStandard reads a tool-type key instead, so its label comes from
        /// a different resource group than the other three.
        /// </summary>
        public static string GetDescription(this GearManufacturingType value)
        {
            switch (value)
            {
                case GearManufacturingType.MillingCutter:
                    return Properties.Resources.IDS_MillingCutterToolName;
                case GearManufacturingType.RoundedRack:
                    return Properties.Resources.IDS_RackToolName;
                case GearManufacturingType.GearCutter:
                    return Properties.Resources.IDS_GearCutterToolName;
                case GearManufacturingType.AtStandard:
                    return Properties.Resources.IDS_ToolType_AtStandard;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Automatic or Defined shift for the planetary mechanism, each with a
        /// PlanetaryMechanism_ShiftType resource. Other values throw ArgumentException.
        /// </summary>
        public static string GetDescription(this PlanetaryGearShiftType value)
        {
            switch (value)
            {
                case PlanetaryGearShiftType.Automatic:
                    return Properties.Resources.IDS_PlanetaryMechanism_ShiftType_Automatic;
                case PlanetaryGearShiftType.Defined:
                    return Properties.Resources.IDS_PlanetaryMechanism_ShiftType_Defined;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// ByPinion and ByGear here read centering keys. LoadObjectType below has members with the
        /// same names but reads operational keys, so identical member names do not share text.
        /// </summary>
        public static string GetDescription(this CylindricalTwoShaftCenteringType value)
        {
            switch (value)
            {
                case CylindricalTwoShaftCenteringType.ByPinion:
                    return Properties.Resources.IDS_CylindricalTwoShaftCentering_Pinion;
                case CylindricalTwoShaftCenteringType.ByGear:
                    return Properties.Resources.IDS_CylindricalTwoShaftCentering_Gear;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Pinion or gear as the loaded object. The labels come from the Cylindrical_Operational
        /// keys, not from the centering keys above.
        /// </summary>
        public static string GetDescription(this LoadObjectType value)
        {
            switch (value)
            {
                case LoadObjectType.ByPinion:
                    return Properties.Resources.IDS_Cylindrical_Operational_Pinion;
                case LoadObjectType.ByGear:
                    return Properties.Resources.IDS_Cylindrical_Operational_Gear;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Returns the method number as a literal digit instead of a resource, so the text is the
        /// same in every language; for example, Method2 gives "2". Unmatched values still throw the
        /// bare ArgumentException.
        /// </summary>
        public static string GetDescription(this BevelISO23509Method value)
        {
            switch (value)
            {
                case BevelISO23509Method.Method0:
                    return "0";
                case BevelISO23509Method.Method1:
                    return "1";
                case BevelISO23509Method.Method2:
                    return "2";
                case BevelISO23509Method.Method3:
                    return "3";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Three bevel calculation standards. From here on, most overloads throw
        /// ArgumentOutOfRangeException with nameof(value) and the value itself, so the exception
        /// names the parameter and shows the rejected number.
        /// </summary>
        public static string GetDescription(this CalcStandard value)
        {
            switch (value)
            {
                case CalcStandard.ISO23509:
                    return Properties.Resources.IDS_BevelGearing_CalcStandard_Iso;
                case CalcStandard.Gost19624_74_19326_73:
                    return Properties.Resources.IDS_BevelGearing_CalcStandard_Gost;
                case CalcStandard.Din3971:
                    return Properties.Resources.IDS_BevelGearing_CalcStandard_Din;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Three module types for bevel gearing: mean normal, mean transverse and outer transverse.
        /// Each reads a BevelGearing_ModuleType resource, and anything else throws the bare
        /// ArgumentException.
        /// </summary>
        public static string GetDescription(this BevelModuleType value)
        {
            switch (value)
            {
                case BevelModuleType.MeanNormal:
                    return Properties.Resources.IDS_BevelGearing_ModuleType_MeanNormal;
                case BevelModuleType.MeanTransverse:
                    return Properties.Resources.IDS_BevelGearing_ModuleType_MeanTransverse;
                case BevelModuleType.OuterTransverce:
                    return Properties.Resources.IDS_BevelGearing_ModuleType_OuterTransverse;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// This is the bevel ToleranceCalcType, and the worm overload further down takes a
        /// different enum of the same simple name, so overload resolution depends on the qualifier.
        /// Nominal reuses the cylindrical ToleranceRangeType_Nominal key. Upper, Middle and Lower
        /// read ToleranceRangeType_* keys, not the ToleranceCalcType_* keys used by
        /// CylindricalToleranceCalcType.
        /// </summary>
        public static string GetDescription(this Bevel.ToleranceCalcType value)
        {
            switch (value)
            {
                case Bevel.ToleranceCalcType.Nominal:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_Nominal;
                case Bevel.ToleranceCalcType.Upper:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_Upper;
                case Bevel.ToleranceCalcType.Middle:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_Middle;
                case Bevel.ToleranceCalcType.Lower:
                    return Properties.Resources.IDS_GeometricParameters_ToleranceRangeType_Lower;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Four backlash kinds, combining mean or outer with normal or transverse. Each reads a
        /// BevelGearing_Main_Backlash resource whose key names both parts.
        /// </summary>
        public static string GetDescription(this BevelTypeBacklashInput value)
        {
            switch (value)
            {
                case BevelTypeBacklashInput.MeanNormalBacklash:
                    return Properties.Resources.IDS_BevelGearing_Main_Backlash_MeanNormal;
                case BevelTypeBacklashInput.MeanTransverseBacklash:
                    return Properties.Resources.IDS_BevelGearing_Main_Backlash_MeanTransverse;
                case BevelTypeBacklashInput.OuterNormalBacklash:
                    return Properties.Resources.IDS_BevelGearing_Main_Backlash_OuterNormal;
                case BevelTypeBacklashInput.OuterTransverseBacklash:
                    return Properties.Resources.IDS_BevelGearing_Main_Backlash_OuterTransverse;
                default:
                    throw new ArgumentException();
            }
        }

        public static string GetDescription(this BevelInitionalDataForToothProfileParametersType value)
        {
            switch (value)
            {
                case BevelInitionalDataForToothProfileParametersType.DataTypeI:
                    return "I";
                case BevelInitionalDataForToothProfileParametersType.DataTypeII:
                    return "II";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Four depthwise taper forms read Standardized_DepthwiseTaper_* keys. The GOST forms use a
        /// separate enum and the next overload.
        /// </summary>
        public static string GetDescription(this BevelDepthwiseTaper value)
        {
            switch (value)
            {
                case BevelDepthwiseTaper.Standard:
                    return Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaper_Standard;
                case BevelDepthwiseTaper.UniformDepth:
                    return Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaper_UniformDepth;
                case BevelDepthwiseTaper.ConstantSlotWidth:
                    return Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaper_ConstantSlotWidth;
                case BevelDepthwiseTaper.ModifiedSlotWidth:
                    return Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaper_ModifiedSlotWidth;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// GOST taper forms I, II and III map to keys ending FormI, FormII and FormIII. Any other
        /// value throws ArgumentException.
        /// </summary>
        public static string GetDescription(this BevelDepthwiseTaperGost value)
        {
            switch (value)
            {
                case BevelDepthwiseTaperGost.FormI:
                    return Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormI;
                case BevelDepthwiseTaperGost.FormII:
                    return Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormII;
                case BevelDepthwiseTaperGost.FormIII:
                    return Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormIII;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Face hobbing or face milling as the cutting process, each with a Tool_CuttingProcessType
        /// resource.
        /// </summary>
        public static string GetDescription(this BevelCuttingProcessesType value)
        {
            switch (value)
            {
                case BevelCuttingProcessesType.FaceHobbing:
                    return Properties.Resources.IDS_BevelGearing_Tool_CuttingProcessType_FaceHobbing;
                case BevelCuttingProcessesType.FaceMilling:
                    return Properties.Resources.IDS_BevelGearing_Tool_CuttingProcessType_FaceMilling;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// One-sided or two-sided GOST wheel cutter. Each reads a Tool_WheelCutterTypeGost
        /// resource.
        /// </summary>
        public static string GetDescription(this BevelWheelCutterTypeGost value)
        {
            switch (value)
            {
                case BevelWheelCutterTypeGost.OneSided:
                    return Properties.Resources.IDS_BevelGearing_Tool_WheelCutterTypeGost_OneSided;
                case BevelWheelCutterTypeGost.TwoSided:
                    return Properties.Resources.IDS_BevelGearing_Tool_WheelCutterTypeGost_TwoSided;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Three ways to set the GOST wheel cutter: calculate it, round it by GOST 11902, or take
        /// user input. Each reads its own Tool_WheelCutterCalcTypeGost key.
        /// </summary>
        public static string GetDescription(this BevelWheelCutterCalcTypeGost value)
        {
            switch (value)
            {
                case BevelWheelCutterCalcTypeGost.Calculate:
                    return Properties.Resources.IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_Calculate;
                case BevelWheelCutterCalcTypeGost.RoundByGost11902:
                    return Properties.Resources.IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_RoundByGost11902;
                case BevelWheelCutterCalcTypeGost.UserInput:
                    return Properties.Resources.IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_UserInput;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Five tooth forms. HelicalConstAngle reads the key ending HelicalSkew, so its resource
        /// name differs from its member name. Any other form throws the bare ArgumentException.
        /// </summary>
        public static string GetDescription(this BevelToothFormType value)
        {
            switch (value)
            {
                case BevelToothFormType.Straight:
                    return Properties.Resources.IDS_BevelGearing_Main_ToothType_Straight;
                case BevelToothFormType.Oblique:
                    return Properties.Resources.IDS_BevelGearing_Main_ToothType_Oblique;
                case BevelToothFormType.HelicalConstAngle:
                    return Properties.Resources.IDS_BevelGearing_Main_ToothType_HelicalSkew;
                case BevelToothFormType.Spiral:
                    return Properties.Resources.IDS_BevelGearing_Main_ToothType_Spiral;
                case BevelToothFormType.Hypoid:
                    return Properties.Resources.IDS_BevelGearing_Main_ToothType_Hypoid;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// GOST tooth forms Straight and Circle read the GostToothFormType keys. Unlike
        /// BevelToothFormType above, this overload throws ArgumentOutOfRangeException carrying the
        /// value.
        /// </summary>
        public static string GetDescription(this BevelToothFormTypeGost value)
        {
            switch (value)
            {
                case BevelToothFormTypeGost.Straight:
                    return Properties.Resources.IDS_BevelGearing_Main_GostToothFormType_Straight;
                case BevelToothFormTypeGost.Circle:
                    return Properties.Resources.IDS_BevelGearing_Main_GostToothFormType_Circle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// The skew and curved members carry German names (Schraeg, Bogen). They map to straight, skew and
        /// curved labels.
        /// </summary>
        public static string GetDescription(this BevelToothFormTypeDin value)
        {
            switch (value)
            {
                case BevelToothFormTypeDin.Straight:
                    return Properties.Resources.IDS_BevelGearing_Main_DinToothFormType_Straight;
                case BevelToothFormTypeDin.Schraeg:
                    return Properties.Resources.IDS_BevelGearing_Main_DinToothFormType_Skew;
                case BevelToothFormTypeDin.Bogen:
                    return Properties.Resources.IDS_BevelGearing_Main_DinToothFormType_Curved;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Whether the GOST general parameters are typed in or taken from a table. Each case reads
        /// a GostInputType resource.
        /// </summary>
        public static string GetDescription(this BevelGeneralParamInputTypeGost value)
        {
            switch (value)
            {
                case BevelGeneralParamInputTypeGost.Input:
                    return Properties.Resources.IDS_BevelGearing_Main_GostInputType_Input;
                case BevelGeneralParamInputTypeGost.ByTable:
                    return Properties.Resources.IDS_BevelGearing_Main_GostInputType_ByTable;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Normal or transverse section for bevel precision. Each case reads a
        /// BevelPrecision_Section resource.
        /// </summary>
        public static string GetDescription(this BevelSectionPositionType value)
        {
            switch (value)
            {
                case BevelSectionPositionType.Normal:
                    return Properties.Resources.IDS_BevelPrecision_Section_Normal;
                case BevelSectionPositionType.Transverse:
                    return Properties.Resources.IDS_BevelPrecision_Section_Transverse;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// None is a valid choice here with its own label, not an error. Only values outside None,
        /// Pinion and Wheel throw.
        /// </summary>
        public static string GetDescription(this FixInAssembly value)
        {
            switch (value)
            {
                case FixInAssembly.None:
                    return Properties.Resources.IDS_BevelPositioning_FixInAssembly_None;
                case FixInAssembly.Pinion:
                    return Properties.Resources.IDS_BevelPositioning_FixInAssembly_Pinion;
                case FixInAssembly.Wheel:
                    return Properties.Resources.IDS_BevelPositioning_FixInAssembly_Wheel;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Clockwise and counter-clockwise pinion rotation read the
        /// BevelOperating_RotationDirection keys. Other values throw with the value attached.
        /// </summary>
        public static string GetDescription(this BevelPinionRotationDirection value)
        {
            switch (value)
            {
                case BevelPinionRotationDirection.Clockwise:
                    return Properties.Resources.IDS_BevelOperating_RotationDirection_Clockwise;
                case BevelPinionRotationDirection.CounterClockwise:
                    return Properties.Resources.IDS_BevelOperating_RotationDirection_CounterClockwise;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Auto, Gost and Manual selection of the fillet radius coefficient. Each reads a
        /// FilletRadiusCoefficientType resource under the GOST standardized group.
        /// </summary>
        public static string GetDescription(this FilletRadiusCoefficientType value)
        {
            switch (value)
            {
                case FilletRadiusCoefficientType.Auto:
                    return Properties.Resources.IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Auto;
                case FilletRadiusCoefficientType.Gost:
                    return Properties.Resources.IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Gost;
                case FilletRadiusCoefficientType.Manual:
                    return Properties.Resources.IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Manual;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// StrengthStandard has only ISO 10300 here. There is no default branch. Any other value leaves
        /// the switch and reaches the throw after it, so it fails the same way as the other
        /// methods.
        /// </summary>
        public static string GetDescription(this StrengthStandard value)
        {
            switch (value)
            {
                case StrengthStandard.ISO10300:
                    return Properties.Resources.IDS_BevelStandardStrength_Standard_Iso;
            }

            // Reached for every value except ISO10300.
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        /// <summary>
        /// Methods B1 and B2 for bevel strength. Each reads a BevelStandardStrength_Method
        /// resource.
        /// </summary>
        public static string GetDescription(this BevelMethodBSwitch value)
        {
            switch (value)
            {
                case BevelMethodBSwitch.MethodB1:
                    return Properties.Resources.IDS_BevelStandardStrength_Method_B1;
                case BevelMethodBSwitch.MethodB2:
                    return Properties.Resources.IDS_BevelStandardStrength_Method_B2;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Three mounting cases, counted by how many of pinion and wheel are cantilever mounted:
        /// neither, one or both. Each reads its own MountingConditions key.
        /// </summary>
        public static string GetDescription(this BevelMountingConditionsOfPinionAndWheel value)
        {
            switch (value)
            {
                case BevelMountingConditionsOfPinionAndWheel.NeitherMemberCantileverMounted:
                    return Properties.Resources.IDS_BevelStandardStrength_Iso_MountingConditions_NeitherMember;
                case BevelMountingConditionsOfPinionAndWheel.OneMemberCantileverMounted:
                    return Properties.Resources.IDS_BevelStandardStrength_Iso_MountingConditions_OneMember;
                case BevelMountingConditionsOfPinionAndWheel.BothMembersCantileverMounted:
                    return Properties.Resources.IDS_BevelStandardStrength_Iso_MountingConditions_BothMembers;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Low or High profile crowning, with keys ending in the same word.
        /// </summary>
        public static string GetDescription(this BevelProfileCrowning value)
        {
            switch (value)
            {
                case BevelProfileCrowning.Low:
                    return Properties.Resources.IDS_BevelStandardStrength_Iso_ProfileCrowning_Low;
                case BevelProfileCrowning.High:
                    return Properties.Resources.IDS_BevelStandardStrength_Iso_ProfileCrowning_High;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Bevel accuracy standards GOST 1758, ISO 17485 and DIN 3965. Each reads a
        /// BevelAccuracy_Standard resource ending in Gost, Iso or Din.
        /// </summary>
        public static string GetDescription(this BevelAccuracyStandard value)
        {
            switch (value)
            {
                case BevelAccuracyStandard.Gost1758:
                    return Properties.Resources.IDS_BevelAccuracy_Standard_Gost;
                case BevelAccuracyStandard.Iso17485:
                    return Properties.Resources.IDS_BevelAccuracy_Standard_Iso;
                case BevelAccuracyStandard.Din3965:
                    return Properties.Resources.IDS_BevelAccuracy_Standard_Din;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Typical single-flank values by application: passenger car, truck, industrial or
        /// aircraft. Each reads a key ending in the member name.
        /// </summary>
        public static string GetDescription(this BevelAccuracyIsoSingleFlankTypicalValues value)
        {
            switch (value)
            {
                case BevelAccuracyIsoSingleFlankTypicalValues.PassengerCar:
                    return Properties.Resources.IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_PassengerCar;
                case BevelAccuracyIsoSingleFlankTypicalValues.Truck:
                    return Properties.Resources.IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Truck;
                case BevelAccuracyIsoSingleFlankTypicalValues.Industrial:
                    return Properties.Resources.IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Industrial;
                case BevelAccuracyIsoSingleFlankTypicalValues.Aircraft:
                    return Properties.Resources.IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Aircraft;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Thickness input given directly, or derived from mean or outer normal backlash. Each case
        /// reads a ThicknessType resource.
        /// </summary>
        public static string GetDescription(this BevelIsoAccuracyThicknessInputType value)
        {
            switch (value)
            {
                case BevelIsoAccuracyThicknessInputType.ByThickness:
                    return Properties.Resources.IDS_BevelAccuracy_Iso_ThicknessType_ByThickness;
                case BevelIsoAccuracyThicknessInputType.ByMeanNormalBacklash:
                    return Properties.Resources.IDS_BevelAccuracy_Iso_ThicknessType_ByMeanNormalBacklash;
                case BevelIsoAccuracyThicknessInputType.ByOuterNormalBacklash:
                    return Properties.Resources.IDS_BevelAccuracy_Iso_ThicknessType_ByOuterNormalBacklash;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Builds text from Constants symbols rather than resources. Each case joins two Symbol
        /// values with a comma and a space, so symbols A and B give "A, B"; the verbatim @", " is
        /// the same string as ", ". The parameter is named it, so the exception reports "it" as the
        /// parameter name.
        /// </summary>
        public static string GetDescription(this BevelAccuracyGostBacklashChosenParams it)
        {
            switch (it)
            {
                case BevelAccuracyGostBacklashChosenParams.EscsAndTsc:
                    return Constants.BevelAccuracyBacklashNormsGost.Escs.Symbol + @", " + Constants.BevelAccuracyBacklashNormsGost.TH.Symbol;
                case BevelAccuracyGostBacklashChosenParams.EsceAndTsce:
                    return Constants.BevelAccuracyBacklashNormsGost.EscseOuter.Symbol + @", " + Constants.BevelAccuracyBacklashNormsGost.THsceOuter.Symbol;
                case BevelAccuracyGostBacklashChosenParams.EssxAndTsx:
                    return Constants.BevelAccuracyBacklashNormsGost.EssxMeasured.Symbol + @", " + Constants.BevelAccuracyBacklashNormsGost.THsxMeasured.Symbol;
                default:
                    throw new ArgumentOutOfRangeException(nameof(it), it, null);
            }
        }

        /// <summary>
        /// Whether the main bevel size is given by module, by diameter or by cone distance. Each
        /// reads a BevelGearing_Main_Type resource.
        /// </summary>
        public static string GetDescription(this ModuleDiameterType value)
        {
            switch (value)
            {
                case ModuleDiameterType.Module:
                    return Properties.Resources.IDS_BevelGearing_Main_Type_Module;
                case ModuleDiameterType.Diameter:
                    return Properties.Resources.IDS_BevelGearing_Main_Type_Diameter;
                case ModuleDiameterType.ConeDistance:
                    return Properties.Resources.IDS_BevelGearing_Main_Type_ConeDistance;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Convergence test for the hypoid solution: by a value or by the ISO 23509 criterion. Each
        /// reads a HypoidSolutionConvergenceType resource.
        /// </summary>
        public static string GetDescription(this BevelHypoidSolutionConvergence value)
        {
            switch (value)
            {
                case BevelHypoidSolutionConvergence.ByValue:
                    return Properties.Resources.IDS_BevelPrecision_HypoidSolutionConvergenceType_Value;
                case BevelHypoidSolutionConvergence.ByISO23509Сriterion:
                    return Properties.Resources.IDS_BevelPrecision_HypoidSolutionConvergenceType_Iso;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// The Tregold approximation or the spherical generator. Each reads a BevelGeneratorType
        /// resource ending Tregold or Spherical.
        /// </summary>
        public static string GetDescription(this BevelCalculationGeneratorType value)
        {
            switch (value)
            {
                case BevelCalculationGeneratorType.ByTregoldApproximation:
                    return Properties.Resources.IDS_BevelPrecision_BevelGeneratorType_Tregold;
                case BevelCalculationGeneratorType.BySphericalEvol:
                    return Properties.Resources.IDS_BevelPrecision_BevelGeneratorType_Spherical;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Ka is found either from a coefficient or from a formula, each with a CoefficientKa_Type
        /// resource.
        /// </summary>
        public static string GetDescription(this BevelGostCoefficientKaCalcType value)
        {
            switch (value)
            {
                case BevelGostCoefficientKaCalcType.ByCoefficient:
                    return Properties.Resources.IDS_BevelGearing_Main_CoefficientKa_Type_Coefficient;
                case BevelGostCoefficientKaCalcType.ByFormula:
                    return Properties.Resources.IDS_BevelGearing_Main_CoefficientKa_Type_Formula;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Every overload from here to the end of the class throws ArgumentOutOfRangeException
        /// carrying the value. WormAndWheel reads the key ending Both, and Wheel reads the key
        /// ending Gear.
        /// </summary>
        public static string GetDescription(this WormBuildType value)
        {
            switch (value)
            {
                case WormBuildType.WormAndWheel:
                    return Properties.Resources.IDS_WormGearing_Geometry_BuildType_Both;
                case WormBuildType.Worm:
                    return Properties.Resources.IDS_WormGearing_Geometry_BuildType_Worm;
                case WormBuildType.Wheel:
                    return Properties.Resources.IDS_WormGearing_Geometry_BuildType_Gear;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Cylindrical or globoid worm, each with a WormGearing_Geometry_Type resource. Other
        /// values throw with the value attached.
        /// </summary>
        public static string GetDescription(this WormType value)
        {
            switch (value)
            {
                case WormType.Cylindrical:
                    return Properties.Resources.IDS_WormGearing_Geometry_Type_Cylindrical;
                case WormType.Globoid:
                    return Properties.Resources.IDS_WormGearing_Geometry_Type_Globoid;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Three worm calculation standards: ISO TR 10828, GOST 19650 and DIN 3975. Each reads a
        /// CalcStandard key ending Iso, Gost or Din.
        /// </summary>
        public static string GetDescription(this WormCalcStandard value)
        {
            switch (value)
            {
                case WormCalcStandard.IsoTr10828:
                    return Properties.Resources.IDS_WormGearing_Geometry_CalcStandard_Iso;
                case WormCalcStandard.Gost19650:
                    return Properties.Resources.IDS_WormGearing_Geometry_CalcStandard_Gost;
                case WormCalcStandard.Din3975:
                    return Properties.Resources.IDS_WormGearing_Geometry_CalcStandard_Din;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// AGMA 6135-A02 and GOST 17696 for globoid worms. Each reads a GloboidCalcStandard
        /// resource.
        /// </summary>
        public static string GetDescription(this GloboidWormCalcStandard value)
        {
            switch (value)
            {
                case GloboidWormCalcStandard.AGMA6135A02:
                    return Properties.Resources.IDS_WormGearing_Geometry_GloboidCalcStandard_AGMA;
                case GloboidWormCalcStandard.Gost17696:
                    return Properties.Resources.IDS_WormGearing_Geometry_GloboidCalcStandard_Gost;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Left or right tilt of the worm's reference lead angle. Each reads a
        /// WormReferenceLeadAngle resource.
        /// </summary>
        public static string GetDescription(this WormLeadAngleTilt value)
        {
            switch (value)
            {
                case WormLeadAngleTilt.Left:
                    return Properties.Resources.IDS_WormGearing_Main_WormReferenceLeadAngle_Left;
                case WormLeadAngleTilt.Right:
                    return Properties.Resources.IDS_WormGearing_Main_WormReferenceLeadAngle_Right;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// The fully qualified receiver keeps this overload apart from the bevel ToleranceCalcType
        /// overload. Its four labels use worm-specific keys, not the shared geometric keys the
        /// bevel overload reads.
        /// </summary>
        public static string GetDescription(this TFlex.Gears.Worm.ToleranceCalcType value)
        {
            switch (value)
            {
                case TFlex.Gears.Worm.ToleranceCalcType.Nominal:
                    return Properties.Resources.IDS_WormGearing_Geometry_ToleranceCalcType_Nominal;
                case TFlex.Gears.Worm.ToleranceCalcType.Upper:
                    return Properties.Resources.IDS_WormGearing_Geometry_ToleranceCalcType_Upper;
                case TFlex.Gears.Worm.ToleranceCalcType.Middle:
                    return Properties.Resources.IDS_WormGearing_Geometry_ToleranceCalcType_Middle;
                case TFlex.Gears.Worm.ToleranceCalcType.Lower:
                    return Properties.Resources.IDS_WormGearing_Geometry_ToleranceCalcType_Lower;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Pitch and module entered by module or by pitch. Each reads a PitchModuleInputType
        /// resource.
        /// </summary>
        public static string GetDescription(this WormPitchModuleInputType value)
        {
            switch (value)
            {
                case WormPitchModuleInputType.ByModule:
                    return Properties.Resources.IDS_WormGearing_Geometry_PitchModuleInputType_ByModule;
                case WormPitchModuleInputType.ByPitch:
                    return Properties.Resources.IDS_WormGearing_Geometry_PitchModuleInputType_ByPitch;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Axial-transverse or normal pitch and module type. Each reads a PitchModuleType resource.
        /// </summary>
        public static string GetDescription(this WormPitchModuleType value)
        {
            switch (value)
            {
                case WormPitchModuleType.AxialTransverse:
                    return Properties.Resources.IDS_WormGearing_Geometry_PitchModuleType_AxialTransverse;
                case WormPitchModuleType.Normal:
                    return Properties.Resources.IDS_WormGearing_Geometry_PitchModuleType_Normal;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Each case names the two quantities that are given: center distance and shift, reference
        /// lead angle and shift, reference diameter and shift, or center distance and reference
        /// diameter. Each reads the Main_InputType key for that pair.
        /// </summary>
        public static string GetDescription(this BasicRelativeParametersInputType value)
        {
            switch (value)
            {
                case BasicRelativeParametersInputType.ByCentereDistanceAndShift:
                    return Properties.Resources.IDS_WormGearing_Main_InputType_ByCenterDistanceAndShift;
                case BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift:
                    return Properties.Resources.IDS_WormGearing_Main_InputType_ByReferenceLeadAngleAndShift;
                case BasicRelativeParametersInputType.ByReferenceDiameterAndShift:
                    return Properties.Resources.IDS_WormGearing_Main_InputType_ByReferenceDiameterAndShift;
                case BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter:
                    return Properties.Resources.IDS_WormGearing_Main_InputType_ByCentereDistanceAndReferenceDiameter;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// GOST input by center distance and diameter coefficient, or by shift and diameter
        /// coefficient. Each reads a Main_InputType_Gost resource.
        /// </summary>
        public static string GetDescription(this RelativeParametersInputGost value)
        {
            switch (value)
            {
                case RelativeParametersInputGost.ByCenterDistanceAndDiametersCoeff:
                    return Properties.Resources.IDS_WormGearing_Main_InputType_Gost_ByCenterDistanceAndDiametersCoeff;
                case RelativeParametersInputGost.ByShiftAndDiametersKoeff:
                    return Properties.Resources.IDS_WormGearing_Main_InputType_Gost_ByShiftAndDiametersKoeff;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Three worm accuracy standards. Gost16502 reads the key ending GloboidGost, so it is
        /// labelled apart from Gost367571.
        /// </summary>
        public static string GetDescription(this AccuracyStandard value)
        {
            switch (value)
            {
                case AccuracyStandard.Gost367571:
                    return Properties.Resources.IDS_WormGearing_Accuracy_Standard_Gost;
                case AccuracyStandard.Din3974And3967:
                    return Properties.Resources.IDS_WormGearing_Accuracy_Standard_Din;
                case AccuracyStandard.Gost16502:
                    return Properties.Resources.IDS_WormGearing_Accuracy_Standard_GloboidGost;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Ok returns an empty string instead of throwing, so mapping any code to text gives
        /// nothing for success. Binding and Chamfer reuse IDS_MessageInvalidBinding and
        /// IDS_BevelResultMessage_InCorrectionChamfer, which are not in the WormGearing_Error
        /// group. Chamfer, ChamferAndRg2AndDe2 and CalculationChamfer each have their own message.
        /// </summary>
        public static string GetDescription(this WormErrorCode value)
        {
            switch (value)
            {
                case WormErrorCode.Ok:
                    return "";
                case WormErrorCode.General:
                    return Properties.Resources.IDS_WormGearing_Error_General;
                case WormErrorCode.LoftError:
                    return Properties.Resources.IDS_WormGearing_Error_LoftFailed;
                case WormErrorCode.ChamferAndRg2AndDe2:
                    return Properties.Resources.IDS_WormGearing_Error_ChamferError;
                case WormErrorCode.SectionNumber:
                    return Properties.Resources.IDS_WormGearing_Error_SectionNumber;
                case WormErrorCode.CalculationChamfer:
                    return Properties.Resources.IDS_WormGearing_Error_CalculationChamfer;
                case WormErrorCode.SectionLine:
                    return Properties.Resources.IDS_WormGearing_Error_SectionLine;
                case WormErrorCode.Binding:
                    return Properties.Resources.IDS_MessageInvalidBinding;
                case WormErrorCode.Chamfer:
                    return Properties.Resources.IDS_BevelResultMessage_InCorrectionChamfer;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// ISO TS 14521, DIN 3996 and AGMA 6135-A02 strength standards. The AGMA case reads a key
        /// from the GloboidWormGearing group, while the ISO and DIN cases read WormGearing_Strength
        /// keys.
        /// </summary>
        public static string GetDescription(this WormStrengthStandard value)
        {
            switch (value)
            {
                case WormStrengthStandard.IsoTs14521:
                    return Properties.Resources.IDS_WormGearing_Strength_StandardSelect_Iso;
                case WormStrengthStandard.Din3996:
                    return Properties.Resources.IDS_WormGearing_Strength_StandardSelect_Din;
                case WormStrengthStandard.AGMA6135A02:
                    return Properties.Resources.IDS_GloboidWormGearing_Strength_StandardSelect_AGMA6135A02;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Method C alone, or methods C and B together. Each reads a MethodSelect resource ending C
        /// or CB.
        /// </summary>
        public static string GetDescription(this WormIso14521Method value)
        {
            switch (value)
            {
                case WormIso14521Method.MethodC:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MethodSelect_C;
                case WormIso14521Method.MethodCAndB:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MethodSelect_CB;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Which member drives: the worm driving the wheel, or the wheel driving the worm. Each
        /// reads a LoadTab_DrivingType resource.
        /// </summary>
        public static string GetDescription(this WormDrivingTypeByIso14521 value)
        {
            switch (value)
            {
                case WormDrivingTypeByIso14521.WormDrivingWheel:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingTypeWorm;
                case WormDrivingTypeByIso14521.WheelDrivingWorm:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingTypeWheel;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Power entered at the worm or at the wheel. Each reads a LoadTab_InputType resource.
        /// </summary>
        public static string GetDescription(this WormPowerInputType value)
        {
            switch (value)
            {
                case WormPowerInputType.ByWorm:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_InputTypeWorm;
                case WormPowerInputType.ByWheel:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_InputTypeWheel;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// The same six wheel materials also appear in the DIN 3996 enum below. This ISO version
        /// reads keys without a suffix, and the DIN version reads the same keys with _Din appended,
        /// so the two standards can show different text.
        /// </summary>
        public static string GetDescription(this WormWheelMaterialTypeByIso14521 value)
        {
            switch (value)
            {
                case WormWheelMaterialTypeByIso14521.Bronze:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Bronze;
                case WormWheelMaterialTypeByIso14521.NickelBronze_GZ:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGZ;
                case WormWheelMaterialTypeByIso14521.NickelBronze_GC:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGC;
                case WormWheelMaterialTypeByIso14521.AluminiumBronze:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_AluminiumBronze;
                case WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_SpheroidalGraphiteCastIron;
                case WormWheelMaterialTypeByIso14521.GreyCastIron:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_GreyCastIron;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// These are the DIN 3996 counterparts of the ISO materials above. Each case reads the
        /// matching key with the _Din suffix.
        /// </summary>
        public static string GetDescription(this WormWheelMaterialTypeByDIN3996 value)
        {
            switch (value)
            {
                case WormWheelMaterialTypeByDIN3996.Bronze:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Bronze_Din;
                case WormWheelMaterialTypeByDIN3996.NickelBronze_GZ:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGZ_Din;
                case WormWheelMaterialTypeByDIN3996.NickelBronze_GC:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGC_Din;
                case WormWheelMaterialTypeByDIN3996.AluminiumBronze:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_AluminiumBronze_Din;
                case WormWheelMaterialTypeByDIN3996.SpheroidalGraphiteCastIron:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_SpheroidalGraphiteCastIron_Din;
                case WormWheelMaterialTypeByDIN3996.GreyCastIron:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_GreyCastIron_Din;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Splash or spray lubrication. Each reads a LubricationType resource.
        /// </summary>
        public static string GetDescription(this WormLubricationTypeByIso14521 value)
        {
            switch (value)
            {
                case WormLubricationTypeByIso14521.SplashLubrication:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_SplashLubrication;
                case WormLubricationTypeByIso14521.SprayLubrication:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_SprayLubrication;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Three lubricant bases: mineral oil, polyalphaolefin and polyglycol. Each reads a
        /// LubricationAdditiveType resource.
        /// </summary>
        public static string GetDescription(this WormLubricationAdditiveTypeByIso14521 value)
        {
            switch (value)
            {
                case WormLubricationAdditiveTypeByIso14521.MineralOil:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_MineralOil;
                case WormLubricationAdditiveTypeByIso14521.Polyalphaolefin:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Polyalphaolefin;
                case WormLubricationAdditiveTypeByIso14521.Polyglycol:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Polyglycol;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Adjusted or located/non-located bearing arrangement. Each reads a BearingType resource.
        /// </summary>
        public static string GetDescription(this WormBearingTypeByIso14521 value)
        {
            switch (value)
            {
                case WormBearingTypeByIso14521.Adjusted:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingType_Adjusted;
                case WormBearingTypeByIso14521.LocatedNonLocated:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingType_LocatedNonLocated;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// DinUpTo7 puts every grade up to 7 under one label. Grades 8 through 12 each have their
        /// own key, giving six cases in total.
        /// </summary>
        public static string GetDescription(this WormAccordingAccuracyGradeDINByIso14521 value)
        {
            switch (value)
            {
                case WormAccordingAccuracyGradeDINByIso14521.DinUpTo7:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_DinUpTo7;
                case WormAccordingAccuracyGradeDINByIso14521.Din8:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din8;
                case WormAccordingAccuracyGradeDINByIso14521.Din9:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din9;
                case WormAccordingAccuracyGradeDINByIso14521.Din10:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din10;
                case WormAccordingAccuracyGradeDINByIso14521.Din11:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din11;
                case WormAccordingAccuracyGradeDINByIso14521.Din12:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din12;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Permissible wear types a to d map to keys ending in the same lower-case letter.
        /// </summary>
        public static string GetDescription(this WormPermissibleWearTypeByIso14521 value)
        {
            switch (value)
            {
                case WormPermissibleWearTypeByIso14521.a:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_a;
                case WormPermissibleWearTypeByIso14521.b:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_b;
                case WormPermissibleWearTypeByIso14521.c:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_c;
                case WormPermissibleWearTypeByIso14521.d:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_d;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Normal or reduced shear endurance limit. Each reads a ShearEnduranceLimitType resource.
        /// </summary>
        public static string GetDescription(this WormShearEnduranceLimitTypeByIso14521 value)
        {
            switch (value)
            {
                case WormShearEnduranceLimitTypeByIso14521.Normal:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Normal;
                case WormShearEnduranceLimitTypeByIso14521.Reduced:
                    return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Reduced;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// GOST, DIN and globoid GOST control parameters. Each reads a StandardControll_Type
        /// resource, and the blank lines between cases have no effect on the switch.
        /// </summary>
        public static string GetDescription(this StandardParametersType value)
        {
            switch (value)
            {
                case StandardParametersType.Gost:
                    return Properties.Resources.IDS_WormGearing_StandardControll_Type_Gost;

                case StandardParametersType.Din:
                    return Properties.Resources.IDS_WormGearing_StandardControll_Type_Din;

                case StandardParametersType.GloboidGost:
                    return Properties.Resources.IDS_WormGearing_StandardControll_Type_GloboidGost;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
