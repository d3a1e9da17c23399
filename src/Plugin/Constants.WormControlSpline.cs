/*
 * Defines display descriptors for worm-gear inspection values and for spline-joint dimensions and
 * loads, grouped into nested classes by tab or calculation area. Each field is a ParameterNameInfo
 * built from a localized label in the generated resources class, with an optional symbol string
 * and a unit from StandardUnits, so callers read a ready-made descriptor instead of assembling
 * label, symbol and unit themselves. Every value comes from a static field initializer, which runs
 * once, when its nested class is first used. The label text is read from resources at that moment
 * and kept for the life of the process. No initializer reads another field, so nothing depends on
 * the order in which they run.
 */
using TFlex.Model.Units;

using RU = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        internal partial class WormStandardControllParametersDin
        {
            // Червячная передача
            internal static readonly ParameterNameInfo ChordWorm = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_ChordWorm, "s̅ₐ₁", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The upper and lower limit entries extend the nominal chord symbol with a suffix and
            /// keep its millimetre unit. The three worm chord values therefore differ only by that
            /// suffix and by their label key.
            /// </summary>
            internal static readonly ParameterNameInfo ChordWormMax = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_ChordWormMax, "s̅ₐ₁max", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The lower-limit symbol uses a capitalised suffix, and every lower-limit entry in
            /// this class follows that same form.
            /// </summary>
            internal static readonly ParameterNameInfo ChordWormMin = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_ChordWormMin, "s̅ₐ₁Min", StandardUnits.Length.Millimeter);

            // Червячное колесо
            internal static readonly ParameterNameInfo ChordWheel = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_ChordWheel, "s̅ₐ₂", StandardUnits.Length.Millimeter);
            /// <summary>
            /// Wheel counterparts of the worm chord entries follow the same pattern with subscript
            /// 2 in place of subscript 1. Every worm and wheel pair in this class is told apart
            /// that way.
            /// </summary>
            internal static readonly ParameterNameInfo ChordWheelMax = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_ChordWheelMax, "s̅ₐ₂max", StandardUnits.Length.Millimeter);
            /// <summary>
            /// Lower limit of the wheel chord, in millimetres like every entry in this class.
            /// </summary>
            internal static readonly ParameterNameInfo ChordWheelMin = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_ChordWheelMin, "s̅ₐ₂Min", StandardUnits.Length.Millimeter);

            // Червяк
            internal static readonly ParameterNameInfo MeasureDiameterByRoll = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterByRollWorm, "dmM₁", StandardUnits.Length.Millimeter);

            // Червячное колесо
            internal static readonly ParameterNameInfo MeasureDiameterByRollWheel = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterByRollWheel, "dmM₂", StandardUnits.Length.Millimeter);

            // Червяк
            internal static readonly ParameterNameInfo DimensionByRollWorm = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWorm, "M₁", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The roller dimensions are ordered worm then wheel at each level: nominal, then
            /// upper, then lower. This differs from the chord groups, which list all three worm
            /// values before the wheel ones.
            /// </summary>
            internal static readonly ParameterNameInfo DimensionByRollWheel = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheel, "M₂", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The upper limits for worm and wheel use the same max suffix as the chord limits and
            /// keep the nominal subscripts 1 and 2.
            /// </summary>
            internal static readonly ParameterNameInfo DimensionByRollWormMax = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWormMax, "M₁max", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo DimensionByRollWheelMax = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheelMax, "M₂max", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The lower limits close the roller group, again worm before wheel, with the
            /// capitalised Min suffix.
            /// </summary>
            internal static readonly ParameterNameInfo DimensionByRollWormMin = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWormMin, "M₁Min", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo DimensionByRollWheelMin = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheelMin, "M₂Min", StandardUnits.Length.Millimeter);

            // Червячное колесо
            internal static readonly ParameterNameInfo MeasureDiameterGeneralNormalWheel = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterGeneralNormalWheel, "dmWk₂", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The nominal span value for the wheel carries subscript 2. With its max and min
            /// entries it repeats the nominal, upper and lower pattern of the chord and roller
            /// groups.
            /// </summary>
            internal static readonly ParameterNameInfo GeneralNormalWheel = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheel, "Wk₂", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo GeneralNormalWheelMax = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheelMax, "Wk₂max", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo GeneralNormalWheelMin = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheelMin, "Wk₂Min", StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Holds chord descriptors for the globoid worm pair. The class is not partial, so all of
        /// its members are declared here. It has two chord entries, and each one is followed by its
        /// height entry.
        /// </summary>
        internal class GloboidWormStandardControllParametersGost
        {
            // Глобоидный червяк
            internal static readonly ParameterNameInfo ChordWorm = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_GloboidGostWormTab_ChordWorm, "s̅₁", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The worm chord and its height take labels from the worm-tab resource group and use
            /// subscript 1.
            /// </summary>
            internal static readonly ParameterNameInfo HeightChordWorm = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_GloboidGostWormTab_HeightChordWorm, "h̅ₐ₁", StandardUnits.Length.Millimeter);

            // Глобоидное колесо
            internal static readonly ParameterNameInfo ChordWheel = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_GloboidGostWheelTab_ChordWheel, "s̅₂", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The wheel entries switch to the wheel-tab resource group and subscript 2, mirroring
            /// the worm pair above.
            /// </summary>
            internal static readonly ParameterNameInfo HeightChordWheel = new ParameterNameInfo(RU.IDS_WormGearing_StandardControll_GloboidGostWheelTab_HeightChordWheel, "h̅ₐ₂", StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Descriptors for the spline joint main-parameter screen. These fields are not marked
        /// readonly, so code elsewhere in the assembly can store a different object in them. Any
        /// later reader then gets that object.
        /// </summary>
        internal static class MainParameters
        {
           /// <summary>
           /// Shaft and hub lengths carry a millimetre unit and an empty symbol argument. Every
           /// remaining spline and load entry that has a unit is created in this same form.
           /// </summary>
           internal static ParameterNameInfo  ShaftLength                  = new ParameterNameInfo(RU.IDS_SplineJoint_MainParams_ShaftSplineLength, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo  HubLength                    = new ParameterNameInfo(RU.IDS_SplineJoint_MainParams_HubSplineLength, "", StandardUnits.Length.Millimeter);

           /// <summary>
           /// This entry and the three after it pass only the label, using the single-argument
           /// constructor, with no symbol or unit argument given.
           /// </summary>
           internal static ParameterNameInfo  RecomendedByTeethNumber      = new ParameterNameInfo(RU.IDS_SplineJoint_MainParams_Involute_RecommendedSizes);
           internal static ParameterNameInfo  ModuleRange                  = new ParameterNameInfo(RU.IDS_SplineJoint_MainParams_Involute_RangeNumber_Module);
           internal static ParameterNameInfo  DiameterRange                = new ParameterNameInfo(RU.IDS_SplineJoint_MainParams_Involute_RangeNumber_Diameter);
           /// <summary>
           /// The last main-parameter entry is also label-only.
           /// </summary>
           internal static ParameterNameInfo  AllDimensions                = new ParameterNameInfo(RU.IDS_SplineJoint_MainParams_ShowAllTypeSizes);
        }

        /// <summary>
        /// Geometry descriptors for straight-sided, involute and serrated splines, taken mostly
        /// from resource groups of those three names and in that order. Lengths are in millimetres
        /// and angles in degrees. Counts and the involute module have no unit argument.
        /// </summary>
        internal static class StandardDimensions
        {

           /// <summary>
           /// The outer and groove-bottom diameters take their labels from the strength-geometry
           /// resources, while their neighbours use the straight-spline geometry labels.
           /// </summary>
           internal static ParameterNameInfo OuterDiameter                 = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Geometry_OuterDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo InnerDiameter                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_InnerDiameter, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// The tooth count is created without a unit argument, like the involute module below.
           /// </summary>
           internal static ParameterNameInfo TeethNumber                   = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_TeethNumber);
           internal static ParameterNameInfo GrooveBottomDiameter          = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Geometry_BottomDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo DistanceH                     = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_DistanceH, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo WidthM                        = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_WidthM, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// Tooth thickness uses the shaft resource and the groove width after it uses the hub
           /// resource, so these two describe opposite members of the joint.
           /// </summary>
           internal static ParameterNameInfo ToothThickness                = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_ToothThicknessShaft, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ToothGrooveWidth              = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_ToothGrooveWidthHub, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// The remaining straight-spline entries (groove width, height and rounding) are plain
           /// millimetre lengths.
           /// </summary>
           internal static ParameterNameInfo GrooveWidth_a                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_GrooveWidth, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HeightN                       = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_HeightN, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo RoundingR2                    = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Straight_RoundingR2, "", StandardUnits.Length.Millimeter);

           /// <summary>
           /// Start of the involute group: a diameter range in millimetres, followed by the
           /// pressure angle, which is the only degree-valued entry in this group.
           /// </summary>
           internal static ParameterNameInfo RangeDiameter                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_RangeDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo PressureAngle                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_PressureAngle, "", StandardUnits.Angle.Degree);
           /// <summary>
           /// The involute module is label-only, while the serration module further down carries a
           /// millimetre unit. They are separate entries with different unit settings.
           /// </summary>
           internal static ParameterNameInfo InvoluteModule                = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_InvoluteModule);
           internal static ParameterNameInfo PitchDiameter                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_PitchDiameter, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// Base circle diameter; BaseDiameter further down is built from the same label key and
           /// unit.
           /// </summary>
           internal static ParameterNameInfo BaseCircleDiameter            = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ShaftTipDiameter              = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ShaftRootDiameter             = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubTipDiameter                = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_HubTipDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubRootDiameter               = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ProfilShift                   = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo CircularPitch                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_CircularPitch, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo RangePitchToothThick          = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_RangePitchToothThick, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// Addendum, dedendum and tooth height are given separately for shaft and hub. The shaft
           /// trio comes first, then the hub tooth height ahead of the hub addendum and dedendum.
           /// </summary>
           internal static ParameterNameInfo ShaftAddendum                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_ShaftAddendum, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ShaftDedendum                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_ShaftDedendum, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ShaftToothHeight              = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_ShaftToothHeight, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubToothHeight                = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_HubToothHeight, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubAddendum                   = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_HubAddendum, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubDedendum                   = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_HubDedendum, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// The groove-width range pairs with the tooth-thickness range above, both in
           /// millimetres.
           /// </summary>
           internal static ParameterNameInfo RangePitchGrooveWidth         = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_RangePitchGrooveWidth, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// The bottom clearance closes the involute group.
           /// </summary>
           internal static ParameterNameInfo BottomClearance               = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_BottomClearance, "", StandardUnits.Length.Millimeter);

           /// <summary>
           /// Serration group: module and reference diameter come first, then the shaft and hub
           /// tooth angles in degrees. After that come, for each member with shaft before hub, the
           /// rounding-start, groove-rounding and intersection diameters.
           /// </summary>
           internal static ParameterNameInfo Module                        = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_Module, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ReferenceDiameter             = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_ReferenceDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ShaftTeethAngle               = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_ShaftTeethAngle, "", StandardUnits.Angle.Degree);
           internal static ParameterNameInfo HubTeethAngle                 = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_HubTeethAngle, "", StandardUnits.Angle.Degree);
           /// <summary>
           /// The three shaft diameters here are matched one-for-one by the three hub diameters
           /// that follow.
           /// </summary>
           internal static ParameterNameInfo ShaftRoundStartDiameter       = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_ShaftRoundStartDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ShaftGrooveRoundDiameter      = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_ShaftGrooveRoundDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo ShaftIntersectDiameter        = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_ShaftIntersectDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubRoundStartDiameter         = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_HubRoundStartDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubGrooveRoundDiameter        = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_HubGrooveRoundDiameter, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo HubIntersectDiameter          = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_HubIntersectDiameter, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// This tooth width takes its label from the serration resources, not the involute
           /// group, even though its name says involute.
           /// </summary>
           internal static ParameterNameInfo InvoluteToothWidth            = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Serration_InvoluteToothWidth, "", StandardUnits.Length.Millimeter);

           /// <summary>
           /// BaseDiameter uses exactly the same label key and unit as BaseCircleDiameter, so both
           /// give identical text. The two fields still hold separate objects.
           /// </summary>
           internal static ParameterNameInfo BaseDiameter                  = new ParameterNameInfo(RU.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// ProfileShift takes its label from the accuracy-window resources rather than from any
           /// geometry group.
           /// </summary>
           internal static ParameterNameInfo ProfileShift                  = new ParameterNameInfo(RU.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, "", StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Load descriptors. The first block uses the general strength-load resources plus a few
        /// from the Niemann group. From BendingMomentMb1a on, every entry uses the DIN 5466 load
        /// resources.
        /// </summary>
        internal static class Loads
        {
           /// <summary>
           /// Torque entries are in newton-metres. The equivalent-torque label comes from the
           /// Niemann resources rather than the general load group.
           /// </summary>
           internal static ParameterNameInfo Torque                         = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Loads_Torque_T, "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo TorqueMax                      = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Loads_Torque_Tmax, "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo TorqueEq                       = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Niemann_Loads_EqTorque, "", StandardUnits.Torque.NewtonMeter);
           /// <summary>
           /// The average speed is in revolutions per minute, while the angular velocity below uses
           /// revolutions per second. Comparing the two needs a conversion.
           /// </summary>
           internal static ParameterNameInfo AverRevolutionSpeed            = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Loads_AverRevolutionSpeed, "", StandardUnits.AngularVelocity.RevolutionsPerMinute);
           internal static ParameterNameInfo BaseRevolutionNumber           = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Loads_BaseRevolutionNumber, "", StandardUnits.Length.Millimeter);
           internal static ParameterNameInfo TotalWorkingTime               = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Loads_TotalWorkingTime, "", StandardUnits.Length.Millimeter);
           /// <summary>
           /// The load reversal count is label-only, with no unit argument.
           /// </summary>
           internal static ParameterNameInfo LoadReverceNumber              = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Niemann_Loads_ReverseNumber);
           internal static ParameterNameInfo CalculatedCycleNumber          = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Loads_CalculatedCycleNumber, "", StandardUnits.Length.Millimeter);

           /// <summary>
           /// These labels are built by appending a fixed suffix to one resource text. The three
           /// bending-moment entries append 1a, 1u and 2e, so they share the base text and differ
           /// only in the suffix. The concatenation runs once, during type initialization, so the
           /// suffix follows the text in whatever language the resources returned at that time.
           /// </summary>
           internal static ParameterNameInfo BendingMomentMb1a = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_BendingMoment_Mb + "1a", "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo BendingMomentMb1u = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_BendingMoment_Mb + "1u", "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo BendingMomentMb2e = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_BendingMoment_Mb + "2e", "", StandardUnits.Torque.NewtonMeter);
           /// <summary>
           /// The force components append the axis letter x, y or z to a shared base text, giving
           /// three labels for each base. The Fq entries form one such triple and the Fm entries
           /// the next.
           /// </summary>
           internal static ParameterNameInfo VectorForce_Fqx = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fq + "x", "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo VectorForce_Fqy = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fq + "y", "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo VectorForce_Fqz = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fq + "z", "", StandardUnits.Torque.NewtonMeter);
           /// <summary>
           /// This second triple uses the Fm base text with the same x, y, z suffixes.
           /// </summary>
           internal static ParameterNameInfo VectorForce_Fmbx = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fm + "x", "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo VectorForce_Fmby = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fm + "y", "", StandardUnits.Torque.NewtonMeter);
           internal static ParameterNameInfo VectorForce_Fmbz = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fm + "z", "", StandardUnits.Torque.NewtonMeter);
           /// <summary>
           /// The rotation moment also appends z, so its label ends with the same axis letter as
           /// the z force components.
           /// </summary>
           internal static ParameterNameInfo RotationMoment = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_RotationMoment + "z", "", StandardUnits.Torque.NewtonMeter);
           /// <summary>
           /// The axial force is in newtons, the same unit used by the maximum side force and the
           /// required force further down.
           /// </summary>
           internal static ParameterNameInfo AxialForce_Fa = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_AxialForce_Fa, "", StandardUnits.Force.Newton);
           /// <summary>
           /// The angular velocity is in revolutions per second, unlike the per-minute average
           /// speed above.
           /// </summary>
           internal static ParameterNameInfo AngleVelocity_omega = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_AngleVelocity, "", StandardUnits.AngularVelocity.RevolutionsPerSecond);
           /// <summary>
           /// The side pressure and its maximum are in newtons per square metre.
           /// </summary>
           internal static ParameterNameInfo SidePressure = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_SidePressure, "", StandardUnits.Pressure.NewtonPerSquareMeter);
           internal static ParameterNameInfo MaxSidePressure = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_MaxSidePressure, "", StandardUnits.Pressure.NewtonPerSquareMeter);
           /// <summary>
           /// The maximum side force and the required force under load close the DIN 5466 block,
           /// both in newtons.
           /// </summary>
           internal static ParameterNameInfo MaxSidePressureForce = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_MaxSideNormForce_Fmax, "", StandardUnits.Force.Newton);
           internal static ParameterNameInfo RequirdForceUnderLoad = new ParameterNameInfo(RU.IDS_SplineJoint_Strength_Din5466_Loads_RequirdForceUnderLoad, "", StandardUnits.Force.Newton);
        }
    }
}
