/*
 * Holds fixed catalogues of spline parameter descriptors, grouped by profile family (Straight,
 * Involute, Serration) and then by standard in nested classes. Each standard class builds its
 * descriptors as static fields when the class is first used. Every descriptor pairs a string key
 * with a localized label, a localized part name (shaft or hub), a symbol from
 * SplineJoints.SplineReportDesignations and a boolean flag. A per-standard iterator method hands
 * out the shaft or hub set in a fixed order for a requested JointPart. Nothing here computes
 * values: callers read the descriptors and, in the straight and involute classes, a Designation
 * and MatingPart pair.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Acts only as a container for the nested profile classes. Every descriptor is reached through
    /// a path such as SplingSettingTableParameters.Involute.DIN5480. Everything inside is static,
    /// so there is one set of descriptors per standard for the whole process.
    /// </summary>
    public class SplingSettingTableParameters
    {
        /// <summary>
        /// Groups the standards that have four descriptors per part: teeth number, tip diameter,
        /// root diameter and tooth width. Its three nested classes use the same keys, labels and
        /// flags and differ only in the designation symbols they pass. A caller can therefore treat
        /// them interchangeably and pick one by standard.
        /// </summary>
        public class Straight
        {
            /// <summary>
            /// Descriptor set for GOST1139_ISO14. Shaft and hub get parallel fields with the same
            /// label resources, and GetAllForSettings returns one side or the other. Designation
            /// and MatingPart are PsTableParameter instances owned by this class alone.
            /// </summary>
            public class GOST1139_ISO14
            {
                /// <summary>
                /// Static field initializers run in the order they appear in the class. These two
                /// part-name strings must therefore stay above the descriptor fields that read
                /// them; if moved below, those fields would be built while these still hold null.
                /// Both strings are read from the resources once, at type initialization, so a
                /// later change of UI culture is not reflected in them.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                /// <summary>
                /// Hub part name. It is passed as the third constructor argument of the hub
                /// descriptors below, while _shaftType is passed for the shaft ones.
                /// </summary>
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                /// <summary>
                /// Constructor arguments are, in order: a string key, a localized label, the
                /// localized part name, a symbol from SplineJoints.SplineReportDesignations and a
                /// boolean flag. All four straight-sided shaft fields in this class pass true as
                /// the flag. The fields are static but not readonly, so assigning a new descriptor
                /// to one changes what later enumerations of GetAllForSettings yield.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberStraightShaft = new SplineSettingsStandardDimension("_teethNumberStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                /// <summary>
                /// The shaft tip diameter here takes symbol D and the shaft root diameter takes d.
                /// On the hub side below, the tip takes d and the root takes D. Keep this pairing
                /// as written when editing, because the other two straight classes use a different
                /// scheme.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterStraightShaft = new SplineSettingsStandardDimension("_toothTipDiameterStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.D, true);
                public static SplineSettingsStandardDimension ToothRootDiameterStraightShaft = new SplineSettingsStandardDimension("_toothRootDiameterStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.d, true);
                /// <summary>
                /// Shaft width uses the ToothThicknessShaft label, and its hub counterpart uses the
                /// ToothGrooveWidthHub label. Both carry symbol b, so the symbol alone does not
                /// tell shaft from hub; the part-name argument does.
                /// </summary>
                public static SplineSettingsStandardDimension ToothWidthStraightShaft = new SplineSettingsStandardDimension("_teethWidthStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_ToothThicknessShaft, _shaftType, SplineJoints.SplineReportDesignations.b, true);

                /// <summary>
                /// Hub descriptors mirror the shaft ones: same flag, _hubType as the part name, and
                /// keys ending in Hub instead of Shaft. Each shaft key therefore has exactly one
                /// hub counterpart in this class.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberStraightHub = new SplineSettingsStandardDimension("_teethNumberStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, true);
                /// <summary>
                /// This key string is repeated character for character in DIN5464 and DIN5471_72.
                /// The three straight classes share keys only while the spellings stay identical.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterStraightHub = new SplineSettingsStandardDimension("_toothTipDiameterStraigthHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _hubType, SplineJoints.SplineReportDesignations.d, true);
                public static SplineSettingsStandardDimension ToothRootDiameterStraightHub = new SplineSettingsStandardDimension("_toothRootDiameterStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _hubType, SplineJoints.SplineReportDesignations.D, true);
                /// <summary>
                /// This key is also repeated verbatim in the two sibling straight classes, so
                /// editing it here alone would make the classes' hub width keys differ.
                /// </summary>
                public static SplineSettingsStandardDimension ToothWidthStraightHub = new SplineSettingsStandardDimension("_teethWidhtStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_ToothGrooveWidthHub, _hubType, SplineJoints.SplineReportDesignations.b, true);
                /// <summary>
                /// Lazily yields the four descriptors for the requested part, in the order teeth
                /// number, tip diameter, root diameter, width. Shaft and hub use the same order, so
                /// index i names the same quantity on both sides. Because this is an iterator,
                /// nothing runs until the caller enumerates, and each enumeration reads the static
                /// fields afresh. Example: the first element for JointPart.Hub is
                /// TeethNumberStraightHub.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAllForSettings(JointPart part)
                {
                    // Only Shaft and Hub are handled. Any other JointPart value matches no case,
                    // so the iterator ends without yielding and the caller gets an empty sequence
                    // rather than an exception.
                    switch (part)
                    {
                        // Yields the four shaft fields in declaration order.
                        case JointPart.Shaft:
                            yield return TeethNumberStraightShaft;
                            yield return ToothTipDiameterStraightShaft;
                            yield return ToothRootDiameterStraightShaft;
                            yield return ToothWidthStraightShaft;
                            // Inside an iterator, break leaves the switch. No code follows it, so
                            // the sequence ends after the fourth element.
                            break;

                        // The hub branch uses the same order as the shaft branch. A caller zipping
                        // the two sequences pairs TeethNumberStraightShaft with
                        // TeethNumberStraightHub, and so on through the width.
                        case JointPart.Hub:
                            yield return TeethNumberStraightHub;
                            yield return ToothTipDiameterStraightHub;
                            yield return ToothRootDiameterStraightHub;
                            yield return ToothWidthStraightHub;
                            break;
                    }
                }

                /// <summary>
                /// Created with the parameterless constructor and not referenced anywhere else in
                /// this class. Unlike the descriptor fields it is readonly, so the reference cannot
                /// be replaced. It is not part of the GetAllForSettings output.
                /// </summary>
                public static readonly PsTableParameter Designation = new PsTableParameter();
                /// <summary>
                /// Each standard class creates its own MatingPart instance.
                /// GOST1139_ISO14.MatingPart and DIN5464.MatingPart are therefore distinct objects,
                /// even though both come from the same parameterless constructor.
                /// </summary>
                public static readonly PsTableParameter MatingPart = new PsTableParameter();
            }
            /// <summary>
            /// DIN5464 set. Keys, labels and flags are identical to GOST1139_ISO14. The only
            /// difference is that tip and root diameters carry d2 and d1 on both shaft and hub,
            /// instead of the D/d split used there.
            /// </summary>
            public class DIN5464
            {
                /// <summary>
                /// As in every standard class here, these part names must be declared above the
                /// descriptor fields that use them, because static initializers run top to bottom.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                /// <summary>
                /// Keys equal those in the sibling straight classes. Two descriptors from different
                /// straight standards can therefore hold equal key strings, and only the owning
                /// class tells them apart.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberStraightShaft = new SplineSettingsStandardDimension("_teethNumberStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                /// <summary>
                /// The shaft tip diameter uses d2 and the root diameter d1. The hub fields below
                /// reuse the same pair, whereas DIN5471_72 gives the hub d3 and d4.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterStraightShaft = new SplineSettingsStandardDimension("_toothTipDiameterStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.d2, true);
                public static SplineSettingsStandardDimension ToothRootDiameterStraightShaft = new SplineSettingsStandardDimension("_toothRootDiameterStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.d1, true);
                public static SplineSettingsStandardDimension ToothWidthStraightShaft = new SplineSettingsStandardDimension("_teethWidthStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_ToothThicknessShaft, _shaftType, SplineJoints.SplineReportDesignations.b, true);
                /// <summary>
                /// The hub set follows the shaft set with _hubType as the part name, Hub-suffixed
                /// keys and the same flags.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberStraightHub = new SplineSettingsStandardDimension("_teethNumberStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ToothTipDiameterStraightHub = new SplineSettingsStandardDimension("_toothTipDiameterStraigthHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _hubType, SplineJoints.SplineReportDesignations.d2, true);
                public static SplineSettingsStandardDimension ToothRootDiameterStraightHub = new SplineSettingsStandardDimension("_toothRootDiameterStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _hubType, SplineJoints.SplineReportDesignations.d1, true);
                public static SplineSettingsStandardDimension ToothWidthStraightHub = new SplineSettingsStandardDimension("_teethWidhtStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_ToothGrooveWidthHub, _hubType, SplineJoints.SplineReportDesignations.b, true);
                /// <summary>
                /// Same contract as GOST1139_ISO14.GetAllForSettings: four descriptors in
                /// teeth-number, tip, root, width order, or an empty sequence for a part other than
                /// Shaft or Hub.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAllForSettings(JointPart part)
                {
                    // There is no default branch, so an unmatched part simply produces no
                    // elements.
                    switch (part)
                    {
                        case JointPart.Shaft:
                            yield return TeethNumberStraightShaft;
                            yield return ToothTipDiameterStraightShaft;
                            yield return ToothRootDiameterStraightShaft;
                            yield return ToothWidthStraightShaft;
                            break;

                        // The hub order matches the shaft order above, so position alone
                        // identifies the quantity.
                        case JointPart.Hub:
                            yield return TeethNumberStraightHub;
                            yield return ToothTipDiameterStraightHub;
                            yield return ToothRootDiameterStraightHub;
                            yield return ToothWidthStraightHub;
                            break;
                    }
                }

                /// <summary>
                /// These are readonly instances owned by DIN5464, separate from those in the other
                /// standard classes.
                /// </summary>
                public static readonly PsTableParameter Designation = new PsTableParameter();
                public static readonly PsTableParameter MatingPart = new PsTableParameter();
            }

            /// <summary>
            /// DIN5471_72 set. It is the only straight standard here where shaft and hub carry
            /// different symbols for both diameters and the width: d2, d1 and b1 on the shaft, and
            /// d3, d4 and b2 on the hub. Keys, labels and flags match the sibling classes.
            /// </summary>
            public class DIN5471_72
            {
                /// <summary>
                /// The part names are read once at type initialization and must stay above the
                /// fields below.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                public static SplineSettingsStandardDimension TeethNumberStraightShaft = new SplineSettingsStandardDimension("_teethNumberStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ToothTipDiameterStraightShaft = new SplineSettingsStandardDimension("_toothTipDiameterStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.d2, true);
                public static SplineSettingsStandardDimension ToothRootDiameterStraightShaft = new SplineSettingsStandardDimension("_toothRootDiameterStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.d1, true);
                /// <summary>
                /// Width symbol b1 on the shaft pairs with b2 on the hub below. The other two
                /// straight classes use b on both sides.
                /// </summary>
                public static SplineSettingsStandardDimension ToothWidthStraightShaft = new SplineSettingsStandardDimension("_teethWidthStraightShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_ToothThicknessShaft, _shaftType, SplineJoints.SplineReportDesignations.b1, true);
                public static SplineSettingsStandardDimension TeethNumberStraightHub = new SplineSettingsStandardDimension("_teethNumberStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, true);
                /// <summary>
                /// Hub tip and root diameters take d3 and d4 rather than reusing the shaft's d2 and
                /// d1.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterStraightHub = new SplineSettingsStandardDimension("_toothTipDiameterStraigthHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _hubType, SplineJoints.SplineReportDesignations.d3, true);
                public static SplineSettingsStandardDimension ToothRootDiameterStraightHub = new SplineSettingsStandardDimension("_toothRootDiameterStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _hubType, SplineJoints.SplineReportDesignations.d4, true);
                public static SplineSettingsStandardDimension ToothWidthStraightHub = new SplineSettingsStandardDimension("_teethWidhtStraightHub", Properties.Resources.IDS_SplineJoint_GeomParams_Straight_ToothGrooveWidthHub, _hubType, SplineJoints.SplineReportDesignations.b2, true);
                /// <summary>
                /// Returns four entries per part in the order shared by every straight-sided class.
                /// Callers can switch standards without changing how they index the result.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAllForSettings(JointPart part)
                {
                    // A JointPart other than Shaft or Hub yields an empty sequence.
                    switch (part)
                    {
                        // Shaft branch: teeth number, tip, root, width.
                        case JointPart.Shaft:
                            yield return TeethNumberStraightShaft;
                            yield return ToothTipDiameterStraightShaft;
                            yield return ToothRootDiameterStraightShaft;
                            yield return ToothWidthStraightShaft;
                            break;

                        // Hub branch in the same order as the shaft branch.
                        case JointPart.Hub:
                            yield return TeethNumberStraightHub;
                            yield return ToothTipDiameterStraightHub;
                            yield return ToothRootDiameterStraightHub;
                            yield return ToothWidthStraightHub;
                            break;
                    }
                }

                /// <summary>
                /// Designation and MatingPart are default-constructed and not yielded by
                /// GetAllForSettings; callers reach them directly through the class.
                /// </summary>
                public static readonly PsTableParameter Designation = new PsTableParameter();
                public static readonly PsTableParameter MatingPart = new PsTableParameter();
            }
        }

        /// <summary>
        /// Groups the involute standards, each with eighteen descriptors per part returned by a
        /// GetAll method. The four classes share keys and role order and differ in symbols, flags
        /// and, for some roles, label resources.
        /// </summary>
        public class Involute
        {
            /// <summary>
            /// GOST6033 set. Beyond teeth number and diameters, it adds entries for module,
            /// pressure angle, pitch, pitch and base diameters, tooth thickness, ball measurement,
            /// tolerances, profile shift, deviation factor and chord measurement, each in a shaft
            /// and a hub version.
            /// </summary>
            public class GOST6033
            {
                /// <summary>
                /// Declared first so the descriptor initializers below see non-null part names,
                /// since static initializers run in textual order.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                /// <summary>
                /// Involute keys contain "Involute", so they never equal a straight or serration
                /// key. They are, however, identical across the four involute standard classes.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberShaft = new SplineSettingsStandardDimension("_teethNumberInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                /// <summary>
                /// In this class exactly five shaft entries pass true as the flag: teeth number,
                /// module, pitch diameter, tip diameter and root diameter. Every other shaft entry
                /// passes false, and the hub side repeats the same pattern.
                /// </summary>
                public static SplineSettingsStandardDimension ModuleShaft = new SplineSettingsStandardDimension("_moduleInvoluteShaft", Properties.Resources.IDS_Module, _shaftType, SplineJoints.SplineReportDesignations.m, true);
                /// <summary>
                /// Pressure angle passes false in every involute class, whereas the serration class
                /// passes true on both parts.
                /// </summary>
                public static SplineSettingsStandardDimension PressureAngleShaft = new SplineSettingsStandardDimension("_pressureAngleInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _shaftType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchShaft = new SplineSettingsStandardDimension("_pitchInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothPitch, _shaftType, SplineJoints.SplineReportDesignations.p, false);
                public static SplineSettingsStandardDimension PitchDiameterShaft = new SplineSettingsStandardDimension("_pitchDiameterInvoluteShaft", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _shaftType, SplineJoints.SplineReportDesignations.d, true);
                public static SplineSettingsStandardDimension BaseDiameterShaft = new SplineSettingsStandardDimension("_baseDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _shaftType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// Shaft tip and root use symbols da and df. The hub below uses Da and Df, so in
                /// this standard the letter case alone separates the shaft and hub symbols for
                /// these two roles.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterShaft = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.da, true);
                public static SplineSettingsStandardDimension ToothRootDiameterShaft = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.df, true);
                /// <summary>
                /// Shaft tooth thickness takes s. The hub entry reuses the same label resource with
                /// e, while the other involute standards use S for the shaft.
                /// </summary>
                public static SplineSettingsStandardDimension ToothThickShaft = new SplineSettingsStandardDimension("_toothThickInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _shaftType, SplineJoints.SplineReportDesignations.s, false);
                public static SplineSettingsStandardDimension MeasureBtwBallShaft = new SplineSettingsStandardDimension("_measureBtwBallInvoluteShaft", Properties.Resources.IDS_RollerDimension, _shaftType, SplineJoints.SplineReportDesignations.Ma, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterShaft = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteShaft", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _shaftType, SplineJoints.SplineReportDesignations.Dm, false);
                /// <summary>
                /// These three tolerance entries pass an empty string where other entries pass a
                /// SplineReportDesignations symbol. The same holds in every involute class and in
                /// the serration class.
                /// </summary>
                public static SplineSettingsStandardDimension TotalPitchDeviationShaft = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteShaft", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _shaftType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationShaft = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteShaft", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _shaftType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceShaft = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteShaft", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _shaftType, "", false);
                /// <summary>
                /// Profile shift uses xm on both parts in this standard. DIN5480 and ISO4156 split
                /// it into x1m for the shaft and x2m for the hub.
                /// </summary>
                public static SplineSettingsStandardDimension ProfilShiftShaft = new SplineSettingsStandardDimension("_profilShiftInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _shaftType, SplineJoints.SplineReportDesignations.xm, false);
                /// <summary>
                /// The shaft deviation factor uses Ka, and its hub counterpart uses Ki.
                /// </summary>
                public static SplineSettingsStandardDimension DeviationFactorShaft = new SplineSettingsStandardDimension("_deviationFactorInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ka, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordShaft = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteShaft", Properties.Resources.IDS_PsTableParameter_SizeByRoller, _shaftType, SplineJoints.SplineReportDesignations.W, false);
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureShaft = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteShaft", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _hubType, SplineJoints.SplineReportDesignations.Zw, false);

                /// <summary>
                /// Hub block: each shaft role above has one counterpart here, whose key swaps the
                /// Shaft suffix for Hub.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberHub = new SplineSettingsStandardDimension("_teethNumberInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleHub = new SplineSettingsStandardDimension("_moduleInvoluteHub", Properties.Resources.IDS_Module, _hubType, SplineJoints.SplineReportDesignations.m, true);
                public static SplineSettingsStandardDimension PressureAngleHub = new SplineSettingsStandardDimension("_pressureAngleInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _hubType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchHub = new SplineSettingsStandardDimension("_pitchInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothPitch, _hubType, SplineJoints.SplineReportDesignations.p, false);
                public static SplineSettingsStandardDimension PitchDiameterHub = new SplineSettingsStandardDimension("_pitchDiameterInvoluteHub", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _hubType, SplineJoints.SplineReportDesignations.d, true);
                public static SplineSettingsStandardDimension BaseDiameterHub = new SplineSettingsStandardDimension("_baseDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _hubType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// Hub tip and root use their own hub label resources (HubTipDiameter,
                /// HubRootDiameter) rather than the shaft ones, with symbols Da and Df.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterHub = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubTipDiameter, _hubType, SplineJoints.SplineReportDesignations.Da, true);
                public static SplineSettingsStandardDimension ToothRootDiameterHub = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter, _hubType, SplineJoints.SplineReportDesignations.Df, true);
                /// <summary>
                /// The label matches ToothThickShaft; symbol e distinguishes the hub entry.
                /// </summary>
                public static SplineSettingsStandardDimension ToothThickHub = new SplineSettingsStandardDimension("_toothThickInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _hubType, SplineJoints.SplineReportDesignations.e, false);
                /// <summary>
                /// Ball measurement uses Ma on the shaft and Mi on the hub, while the ball diameter
                /// entries on both sides share Dm.
                /// </summary>
                public static SplineSettingsStandardDimension MeasureBtwBallHub = new SplineSettingsStandardDimension("_measureBtwBallInvoluteHub", Properties.Resources.IDS_RollerDimension, _hubType, SplineJoints.SplineReportDesignations.Mi, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterHub = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteHub", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _hubType, SplineJoints.SplineReportDesignations.Dm, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationHub = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteHub", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _hubType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationHub = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteHub", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _hubType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceHub = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteHub", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _hubType, "", false);
                public static SplineSettingsStandardDimension ProfilShiftHub = new SplineSettingsStandardDimension("_profilShiftInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _hubType, SplineJoints.SplineReportDesignations.xm, false);
                /// <summary>
                /// Declared before DeviationFactorHub and MeasureOnToothChordHub, yet GetAll yields
                /// it after them. The yield order, not the declaration order, defines the sequence
                /// callers see.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureHub = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteHub", Properties.Resources.IDS_SplineMeasureChordTeethNumber, _hubType, SplineJoints.SplineReportDesignations.Zw, false);
                public static SplineSettingsStandardDimension DeviationFactorHub = new SplineSettingsStandardDimension("_deviationFactorInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ki, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordHub = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteHub", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _shaftType, SplineJoints.SplineReportDesignations.W, false);


                /// <summary>
                /// Lazily yields eighteen descriptors for the requested part. Both branches follow
                /// the same role order: teeth number, module, pressure angle, pitch, pitch
                /// diameter, base diameter, tip, root, thickness, ball measurement, ball diameter,
                /// three tolerance entries, profile shift, deviation factor, chord measurement and
                /// chord teeth number. Position i therefore names the same role for shaft and hub.
                /// Example: zero-based element 6 is ToothTipDiameterShaft for Shaft and
                /// ToothTipDiameterHub for Hub.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAll(JointPart part)
                {
                    // Unmatched JointPart values fall through the switch and produce an empty
                    // sequence, not an exception.
                    switch (part)
                    {
                        // The shaft branch yields its eighteen fields in the shared role order.
                        case JointPart.Shaft:
                            yield return TeethNumberShaft;
                            yield return ModuleShaft;
                            yield return PressureAngleShaft;
                            yield return PitchShaft;
                            yield return PitchDiameterShaft;
                            yield return BaseDiameterShaft;
                            yield return ToothTipDiameterShaft;
                            yield return ToothRootDiameterShaft;
                            yield return ToothThickShaft;
                            yield return MeasureBtwBallShaft;
                            yield return MeasureBallDiameterShaft;
                            yield return TotalPitchDeviationShaft;
                            yield return TotalProfileDeviationShaft;
                            yield return DeviationAllowanceShaft;
                            yield return ProfilShiftShaft;
                            yield return DeviationFactorShaft;
                            // The chord-measure entries come last in both branches. A role added
                            // to only one branch would shift every later position and break the
                            // shaft-to-hub pairing by index.
                            yield return MeasureOnToothChordShaft;
                            yield return TeethNumberByChordMeasureShaft;
                            break;

                        // Same eighteen roles, same order as the shaft branch.
                        case JointPart.Hub:
                            yield return TeethNumberHub;
                            yield return ModuleHub;
                            yield return PressureAngleHub;
                            yield return PitchHub;
                            yield return PitchDiameterHub;
                            yield return BaseDiameterHub;
                            yield return ToothTipDiameterHub;
                            yield return ToothRootDiameterHub;
                            yield return ToothThickHub;
                            yield return MeasureBtwBallHub;
                            yield return MeasureBallDiameterHub;
                            yield return TotalPitchDeviationHub;
                            yield return TotalProfileDeviationHub;
                            yield return DeviationAllowanceHub;
                            yield return ProfilShiftHub;
                            // Yielded ahead of TeethNumberByChordMeasureHub, even though the field
                            // declarations put that one first, which keeps the hub order aligned
                            // with the shaft order.
                            yield return DeviationFactorHub;
                            yield return MeasureOnToothChordHub;
                            yield return TeethNumberByChordMeasureHub;
                            break;
                    }
                }

                /// <summary>
                /// Readonly, default-constructed and not included in GetAll. Each involute class
                /// has its own pair.
                /// </summary>
                public static readonly PsTableParameter Designation = new PsTableParameter();
                public static readonly PsTableParameter MatingPart = new PsTableParameter();
            }


            /// <summary>
            /// OST1_00086 set, with the same eighteen roles and keys as GOST6033. Pitch diameter
            /// passes false on both parts, so only teeth number, module, tip and root diameters
            /// carry true on each side.
            /// </summary>
            public class OST1_00086
            {
                /// <summary>
                /// The part names come first, for the initializer-order reason noted in the sibling
                /// classes.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                public static SplineSettingsStandardDimension TeethNumberShaft = new SplineSettingsStandardDimension("_teethNumberInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleShaft = new SplineSettingsStandardDimension("_moduleInvoluteShaft", Properties.Resources.IDS_Module, _shaftType, SplineJoints.SplineReportDesignations.m, true);
                public static SplineSettingsStandardDimension PressureAngleShaft = new SplineSettingsStandardDimension("_pressureAngleInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _shaftType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchShaft = new SplineSettingsStandardDimension("_pitchInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothPitch, _shaftType, SplineJoints.SplineReportDesignations.p, false);
                /// <summary>
                /// The flag is false here, where GOST6033 passes true for the same key.
                /// </summary>
                public static SplineSettingsStandardDimension PitchDiameterShaft = new SplineSettingsStandardDimension("_pitchDiameterInvoluteShaft", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _shaftType, SplineJoints.SplineReportDesignations.d, false);
                public static SplineSettingsStandardDimension BaseDiameterShaft = new SplineSettingsStandardDimension("_baseDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _shaftType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// The shaft tip diameter uses Da here, and the hub tip below uses Da1.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterShaft = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.Da, true);
                public static SplineSettingsStandardDimension ToothRootDiameterShaft = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.df, true);
                /// <summary>
                /// Tooth thickness uses S on both shaft and hub in this standard.
                /// </summary>
                public static SplineSettingsStandardDimension ToothThickShaft = new SplineSettingsStandardDimension("_toothThickInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _shaftType, SplineJoints.SplineReportDesignations.S, false);
                public static SplineSettingsStandardDimension MeasureBtwBallShaft = new SplineSettingsStandardDimension("_measureBtwBallInvoluteShaft", Properties.Resources.IDS_RollerDimension, _shaftType, SplineJoints.SplineReportDesignations.Ma, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterShaft = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteShaft", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _shaftType, SplineJoints.SplineReportDesignations.Dm, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationShaft = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteShaft", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _shaftType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationShaft = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteShaft", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _shaftType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceShaft = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteShaft", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _shaftType, "", false);
                public static SplineSettingsStandardDimension ProfilShiftShaft = new SplineSettingsStandardDimension("_profilShiftInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _shaftType, SplineJoints.SplineReportDesignations.xm, false);
                public static SplineSettingsStandardDimension DeviationFactorShaft = new SplineSettingsStandardDimension("_deviationFactorInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ka, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordShaft = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteShaft", Properties.Resources.IDS_SplineMeasureChordTeethNumber, _shaftType, SplineJoints.SplineReportDesignations.W, false);
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureShaft = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteShaft", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _hubType, SplineJoints.SplineReportDesignations.Zw, false);

                public static SplineSettingsStandardDimension TeethNumberHub = new SplineSettingsStandardDimension("_teethNumberInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleHub = new SplineSettingsStandardDimension("_moduleInvoluteHub", Properties.Resources.IDS_Module, _hubType, SplineJoints.SplineReportDesignations.m, true);
                public static SplineSettingsStandardDimension PressureAngleHub = new SplineSettingsStandardDimension("_pressureAngleInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _hubType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchHub = new SplineSettingsStandardDimension("_pitchInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothPitch, _hubType, SplineJoints.SplineReportDesignations.p, false);
                /// <summary>
                /// Hub pitch diameter also passes false, matching the shaft side in this class.
                /// </summary>
                public static SplineSettingsStandardDimension PitchDiameterHub = new SplineSettingsStandardDimension("_pitchDiameterInvoluteHub", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _hubType, SplineJoints.SplineReportDesignations.d, false);
                public static SplineSettingsStandardDimension BaseDiameterHub = new SplineSettingsStandardDimension("_baseDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _hubType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// The hub tip symbol is Da1 and the hub root symbol is Df.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterHub = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubTipDiameter, _hubType, SplineJoints.SplineReportDesignations.Da1, true);
                public static SplineSettingsStandardDimension ToothRootDiameterHub = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter, _hubType, SplineJoints.SplineReportDesignations.Df, true);
                public static SplineSettingsStandardDimension ToothThickHub = new SplineSettingsStandardDimension("_toothThickInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _hubType, SplineJoints.SplineReportDesignations.S, false);
                public static SplineSettingsStandardDimension MeasureBtwBallHub = new SplineSettingsStandardDimension("_measureBtwBallInvoluteHub", Properties.Resources.IDS_RollerDimension, _hubType, SplineJoints.SplineReportDesignations.Mi, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterHub = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteHub", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _hubType, SplineJoints.SplineReportDesignations.Dm, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationHub = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteHub", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _hubType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationHub = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteHub", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _hubType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceHub = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteHub", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _hubType, "", false);
                public static SplineSettingsStandardDimension ProfilShiftHub = new SplineSettingsStandardDimension("_profilShiftInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _hubType, SplineJoints.SplineReportDesignations.xm, false);
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureHub = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteHub", Properties.Resources.IDS_SplineMeasureChordTeethNumber, _hubType, SplineJoints.SplineReportDesignations.Zw, false);
                public static SplineSettingsStandardDimension DeviationFactorHub = new SplineSettingsStandardDimension("_deviationFactorInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ki, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordHub = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteHub", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _shaftType, SplineJoints.SplineReportDesignations.W, false);


                /// <summary>
                /// Same eighteen-entry order as GOST6033.GetAll; only the field values differ. A
                /// caller can swap standards without changing how it reads positions.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAll(JointPart part)
                {
                    switch (part)
                    {
                        // Shaft branch in the shared involute order.
                        case JointPart.Shaft:
                            yield return TeethNumberShaft;
                            yield return ModuleShaft;
                            yield return PressureAngleShaft;
                            yield return PitchShaft;
                            yield return PitchDiameterShaft;
                            yield return BaseDiameterShaft;
                            yield return ToothTipDiameterShaft;
                            yield return ToothRootDiameterShaft;
                            yield return ToothThickShaft;
                            yield return MeasureBtwBallShaft;
                            yield return MeasureBallDiameterShaft;
                            yield return TotalPitchDeviationShaft;
                            yield return TotalProfileDeviationShaft;
                            yield return DeviationAllowanceShaft;
                            yield return ProfilShiftShaft;
                            yield return DeviationFactorShaft;
                            yield return MeasureOnToothChordShaft;
                            yield return TeethNumberByChordMeasureShaft;
                            break;

                        // The hub branch mirrors the shaft branch position for position.
                        case JointPart.Hub:
                            yield return TeethNumberHub;
                            yield return ModuleHub;
                            yield return PressureAngleHub;
                            yield return PitchHub;
                            yield return PitchDiameterHub;
                            yield return BaseDiameterHub;
                            yield return ToothTipDiameterHub;
                            yield return ToothRootDiameterHub;
                            yield return ToothThickHub;
                            yield return MeasureBtwBallHub;
                            yield return MeasureBallDiameterHub;
                            yield return TotalPitchDeviationHub;
                            yield return TotalProfileDeviationHub;
                            yield return DeviationAllowanceHub;
                            yield return ProfilShiftHub;
                            yield return DeviationFactorHub;
                            yield return MeasureOnToothChordHub;
                            yield return TeethNumberByChordMeasureHub;
                            break;
                    }
                }

                /// <summary>
                /// This class owns its Designation and MatingPart, separate from the other classes'
                /// instances.
                /// </summary>
                public static readonly PsTableParameter Designation = new PsTableParameter();
                public static readonly PsTableParameter MatingPart = new PsTableParameter();
            }

            /// <summary>
            /// DIN5480 set. Keys and role order match the other involute classes. Its symbols
            /// number the two parts explicitly: da1, df1, x1m and M1 on the shaft, and da2, df2,
            /// x2m and M2 on the hub. Pitch diameter is true on the shaft but false on the hub.
            /// </summary>
            public class DIN5480
            {
                /// <summary>
                /// Part names come first so the initializers below read them after they are set.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                public static SplineSettingsStandardDimension TeethNumberShaft = new SplineSettingsStandardDimension("_teethNumberInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleShaft = new SplineSettingsStandardDimension("_moduleInvoluteShaft", Properties.Resources.IDS_Module, _shaftType, SplineJoints.SplineReportDesignations.m, true);
                public static SplineSettingsStandardDimension PressureAngleShaft = new SplineSettingsStandardDimension("_pressureAngleInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _shaftType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchShaft = new SplineSettingsStandardDimension("_pitchInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothPitch, _shaftType, SplineJoints.SplineReportDesignations.p, false);
                /// <summary>
                /// True here, while PitchDiameterHub in this class passes false, so the flag
                /// differs between the two parts for the same role.
                /// </summary>
                public static SplineSettingsStandardDimension PitchDiameterShaft = new SplineSettingsStandardDimension("_pitchDiameterInvoluteShaft", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _shaftType, SplineJoints.SplineReportDesignations.d, true);
                public static SplineSettingsStandardDimension BaseDiameterShaft = new SplineSettingsStandardDimension("_baseDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _shaftType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// Tip and root use da1 and df1; the hub below mirrors them with da2 and df2.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterShaft = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.da1, true);
                public static SplineSettingsStandardDimension ToothRootDiameterShaft = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.df1, true);
                public static SplineSettingsStandardDimension ToothThickShaft = new SplineSettingsStandardDimension("_toothThickInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _shaftType, SplineJoints.SplineReportDesignations.S, false);
                public static SplineSettingsStandardDimension MeasureBtwBallShaft = new SplineSettingsStandardDimension("_measureBtwBallInvoluteShaft", Properties.Resources.IDS_RollerDimension, _shaftType, SplineJoints.SplineReportDesignations.Ma, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterShaft = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteShaft", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _shaftType, SplineJoints.SplineReportDesignations.Dm, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationShaft = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteShaft", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _shaftType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationShaft = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteShaft", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _shaftType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceShaft = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteShaft", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _shaftType, "", false);
                /// <summary>
                /// x1m here pairs with x2m on the hub.
                /// </summary>
                public static SplineSettingsStandardDimension ProfilShiftShaft = new SplineSettingsStandardDimension("_profilShiftInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _shaftType, SplineJoints.SplineReportDesignations.x1m, false);
                /// <summary>
                /// The deviation factor uses M1 on the shaft and M2 on the hub, rather than the
                /// Ka/Ki pair of GOST6033.
                /// </summary>
                public static SplineSettingsStandardDimension DeviationFactorShaft = new SplineSettingsStandardDimension("_deviationFactorInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.M1, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordShaft = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteShaft", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _shaftType, SplineJoints.SplineReportDesignations.W, false);
                /// <summary>
                /// Chord teeth number uses symbol k on both parts here and in ISO4156, where
                /// GOST6033 and OST1_00086 use Zw.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureShaft = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteShaft", Properties.Resources.IDS_SplineMeasureChordTeethNumber, _shaftType, SplineJoints.SplineReportDesignations.k, false);

                public static SplineSettingsStandardDimension TeethNumberHub = new SplineSettingsStandardDimension("_teethNumberInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleHub = new SplineSettingsStandardDimension("_moduleInvoluteHub", Properties.Resources.IDS_Module, _hubType, SplineJoints.SplineReportDesignations.m, true);
                public static SplineSettingsStandardDimension PressureAngleHub = new SplineSettingsStandardDimension("_pressureAngleInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _hubType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchHub = new SplineSettingsStandardDimension("_pitchInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothPitch, _hubType, SplineJoints.SplineReportDesignations.p, false);
                /// <summary>
                /// Hub pitch diameter passes false, unlike the shaft's true.
                /// </summary>
                public static SplineSettingsStandardDimension PitchDiameterHub = new SplineSettingsStandardDimension("_pitchDiameterInvoluteHub", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _hubType, SplineJoints.SplineReportDesignations.d, false);
                public static SplineSettingsStandardDimension BaseDiameterHub = new SplineSettingsStandardDimension("_baseDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _hubType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// Hub tip and root use da2 and df2, the hub counterparts of da1 and df1 on the
                /// shaft.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterHub = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubTipDiameter, _hubType, SplineJoints.SplineReportDesignations.da2, true);
                public static SplineSettingsStandardDimension ToothRootDiameterHub = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter, _hubType, SplineJoints.SplineReportDesignations.df2, true);
                public static SplineSettingsStandardDimension ToothThickHub = new SplineSettingsStandardDimension("_toothThickInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _hubType, SplineJoints.SplineReportDesignations.S, false);
                public static SplineSettingsStandardDimension MeasureBtwBallHub = new SplineSettingsStandardDimension("_measureBtwBallInvoluteHub", Properties.Resources.IDS_RollerDimension, _hubType, SplineJoints.SplineReportDesignations.Mi, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterHub = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteHub", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _hubType, SplineJoints.SplineReportDesignations.Dm, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationHub = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteHub", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _hubType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationHub = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteHub", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _hubType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceHub = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteHub", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _hubType, "", false);
                /// <summary>
                /// x2m, pairing with x1m on the shaft.
                /// </summary>
                public static SplineSettingsStandardDimension ProfilShiftHub = new SplineSettingsStandardDimension("_profilShiftInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _hubType, SplineJoints.SplineReportDesignations.x2m, false);
                /// <summary>
                /// Declared after ProfilShiftHub but yielded last by GetAll.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureHub = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteHub", Properties.Resources.IDS_SplineMeasureChordTeethNumber, _hubType, SplineJoints.SplineReportDesignations.k, false);
                public static SplineSettingsStandardDimension DeviationFactorHub = new SplineSettingsStandardDimension("_deviationFactorInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.M2, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordHub = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteHub", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _shaftType, SplineJoints.SplineReportDesignations.W, false);
                /// <summary>
                /// Eighteen entries per part in the shared involute order; an unmatched part yields
                /// nothing.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAll(JointPart part)
                {
                    switch (part)
                    {
                        // Shaft branch in the shared order.
                        case JointPart.Shaft:
                            yield return TeethNumberShaft;
                            yield return ModuleShaft;
                            yield return PressureAngleShaft;
                            yield return PitchShaft;
                            yield return PitchDiameterShaft;
                            yield return BaseDiameterShaft;
                            yield return ToothTipDiameterShaft;
                            yield return ToothRootDiameterShaft;
                            yield return ToothThickShaft;
                            yield return MeasureBtwBallShaft;
                            yield return MeasureBallDiameterShaft;
                            yield return TotalPitchDeviationShaft;
                            yield return TotalProfileDeviationShaft;
                            yield return DeviationAllowanceShaft;
                            yield return ProfilShiftShaft;
                            yield return DeviationFactorShaft;
                            yield return MeasureOnToothChordShaft;
                            yield return TeethNumberByChordMeasureShaft;
                            break;

                        // The hub branch follows the same positions as the shaft branch.
                        case JointPart.Hub:
                            yield return TeethNumberHub;
                            yield return ModuleHub;
                            yield return PressureAngleHub;
                            yield return PitchHub;
                            yield return PitchDiameterHub;
                            yield return BaseDiameterHub;
                            yield return ToothTipDiameterHub;
                            yield return ToothRootDiameterHub;
                            yield return ToothThickHub;
                            yield return MeasureBtwBallHub;
                            yield return MeasureBallDiameterHub;
                            yield return TotalPitchDeviationHub;
                            yield return TotalProfileDeviationHub;
                            yield return DeviationAllowanceHub;
                            yield return ProfilShiftHub;
                            yield return DeviationFactorHub;
                            yield return MeasureOnToothChordHub;
                            yield return TeethNumberByChordMeasureHub;
                            break;
                    }
                }

                public static readonly PsTableParameter Designation = new PsTableParameter();
                public static readonly PsTableParameter MatingPart = new PsTableParameter();
            }

            /// <summary>
            /// ISO4156 set. Its shaft side passes true for teeth number, module, pitch diameter,
            /// tip and root diameters. Every hub entry passes false, so the flag differs between
            /// parts for each of those five roles.
            /// </summary>
            public class ISO4156
            {
                /// <summary>
                /// Must stay above the descriptors, because static initializers run in textual
                /// order.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                public static SplineSettingsStandardDimension TeethNumberShaft = new SplineSettingsStandardDimension("_teethNumberInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleShaft = new SplineSettingsStandardDimension("_moduleInvoluteShaft", Properties.Resources.IDS_Module, _shaftType, SplineJoints.SplineReportDesignations.m, true);
                public static SplineSettingsStandardDimension PressureAngleShaft = new SplineSettingsStandardDimension("_pressureAngleInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _shaftType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchShaft = new SplineSettingsStandardDimension("_pitchInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothPitch, _shaftType, SplineJoints.SplineReportDesignations.p, false);
                public static SplineSettingsStandardDimension PitchDiameterShaft = new SplineSettingsStandardDimension("_pitchDiameterInvoluteShaft", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _shaftType, SplineJoints.SplineReportDesignations.d, true);
                public static SplineSettingsStandardDimension BaseDiameterShaft = new SplineSettingsStandardDimension("_baseDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _shaftType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// Shaft tip and root carry Dee and DFe; the hub tip and root below carry DFi and
                /// Dii.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterShaft = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.Dee, true);
                public static SplineSettingsStandardDimension ToothRootDiameterShaft = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.DFe, true);
                public static SplineSettingsStandardDimension ToothThickShaft = new SplineSettingsStandardDimension("_toothThickInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _shaftType, SplineJoints.SplineReportDesignations.S, false);
                /// <summary>
                /// Ball measurement and ball diameter use MRe and DRe on the shaft and MRi and DRi
                /// on the hub. The serration class also uses MRe and DRe for its shaft.
                /// </summary>
                public static SplineSettingsStandardDimension MeasureBtwBallShaft = new SplineSettingsStandardDimension("_measureBtwBallInvoluteShaft", Properties.Resources.IDS_RollerDimension, _shaftType, SplineJoints.SplineReportDesignations.MRe, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterShaft = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteShaft", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _shaftType, SplineJoints.SplineReportDesignations.DRe, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationShaft = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteShaft", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _shaftType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationShaft = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteShaft", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _shaftType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceShaft = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteShaft", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _shaftType, "", false);
                public static SplineSettingsStandardDimension ProfilShiftShaft = new SplineSettingsStandardDimension("_profilShiftInvoluteShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _shaftType, SplineJoints.SplineReportDesignations.x1m, false);
                public static SplineSettingsStandardDimension DeviationFactorShaft = new SplineSettingsStandardDimension("_deviationFactorInvoluteShaft", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ke, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordShaft = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteShaft", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _shaftType, SplineJoints.SplineReportDesignations.W, false);
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureShaft = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteShaft", Properties.Resources.IDS_SplineMeasureChordTeethNumber, _shaftType, SplineJoints.SplineReportDesignations.k, false);

                /// <summary>
                /// From here on, every hub descriptor passes false as the flag, including teeth
                /// number and module, which are true on the shaft.
                /// </summary>
                public static SplineSettingsStandardDimension TeethNumberHub = new SplineSettingsStandardDimension("_teethNumberInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, false);
                public static SplineSettingsStandardDimension ModuleHub = new SplineSettingsStandardDimension("_moduleInvoluteHub", Properties.Resources.IDS_Module, _hubType, SplineJoints.SplineReportDesignations.m, false);
                public static SplineSettingsStandardDimension PressureAngleHub = new SplineSettingsStandardDimension("_pressureAngleInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_PressureAngle, _hubType, SplineJoints.SplineReportDesignations.alfa, false);
                public static SplineSettingsStandardDimension PitchHub = new SplineSettingsStandardDimension("_pitchInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothPitch, _hubType, SplineJoints.SplineReportDesignations.p, false);
                public static SplineSettingsStandardDimension PitchDiameterHub = new SplineSettingsStandardDimension("_pitchDiameterInvoluteHub", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _hubType, SplineJoints.SplineReportDesignations.d, false);
                public static SplineSettingsStandardDimension BaseDiameterHub = new SplineSettingsStandardDimension("_baseDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _hubType, SplineJoints.SplineReportDesignations.db, false);
                public static SplineSettingsStandardDimension ToothTipDiameterHub = new SplineSettingsStandardDimension("_toothTipDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubTipDiameter, _hubType, SplineJoints.SplineReportDesignations.DFi, false);
                public static SplineSettingsStandardDimension ToothRootDiameterHub = new SplineSettingsStandardDimension("_toothRootDiameterInvoluteHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter, _hubType, SplineJoints.SplineReportDesignations.Dii, false);
                /// <summary>
                /// Hub tooth thickness uses E, against S on the shaft.
                /// </summary>
                public static SplineSettingsStandardDimension ToothThickHub = new SplineSettingsStandardDimension("_toothThickInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _hubType, SplineJoints.SplineReportDesignations.E, false);
                public static SplineSettingsStandardDimension MeasureBtwBallHub = new SplineSettingsStandardDimension("_measureBtwBallInvoluteHub", Properties.Resources.IDS_RollerDimension, _hubType, SplineJoints.SplineReportDesignations.MRi, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterHub = new SplineSettingsStandardDimension("_measureBallDiameterInvoluteHub", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _hubType, SplineJoints.SplineReportDesignations.DRi, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationHub = new SplineSettingsStandardDimension("_totalPitchDeviationInvoluteHub", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _hubType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationHub = new SplineSettingsStandardDimension("_totalProfileDeviationInvoluteHub", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _hubType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceHub = new SplineSettingsStandardDimension("_deviationAllowanceInvoluteHub", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _hubType, "", false);
                public static SplineSettingsStandardDimension ProfilShiftHub = new SplineSettingsStandardDimension("_profilShiftInvoluteHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _hubType, SplineJoints.SplineReportDesignations.x2m, false);
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureHub = new SplineSettingsStandardDimension("_teethNumberByChordMeasureInvoluteHub", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _hubType, SplineJoints.SplineReportDesignations.k, false);
                public static SplineSettingsStandardDimension DeviationFactorHub = new SplineSettingsStandardDimension("_deviationFactorInvoluteHub", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ki, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordHub = new SplineSettingsStandardDimension("_measureOnToothChordHubInvoluteHub", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _shaftType, SplineJoints.SplineReportDesignations.W, false);


                /// <summary>
                /// Same order as the other involute GetAll methods. For Hub, the result is eighteen
                /// entries whose flags are all false.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAll(JointPart part)
                {
                    switch (part)
                    {
                        // Shaft branch in the shared involute order.
                        case JointPart.Shaft:
                            yield return TeethNumberShaft;
                            yield return ModuleShaft;
                            yield return PressureAngleShaft;
                            yield return PitchShaft;
                            yield return PitchDiameterShaft;
                            yield return BaseDiameterShaft;
                            yield return ToothTipDiameterShaft;
                            yield return ToothRootDiameterShaft;
                            yield return ToothThickShaft;
                            yield return MeasureBtwBallShaft;
                            yield return MeasureBallDiameterShaft;
                            yield return TotalPitchDeviationShaft;
                            yield return TotalProfileDeviationShaft;
                            yield return DeviationAllowanceShaft;
                            yield return ProfilShiftShaft;
                            yield return DeviationFactorShaft;
                            yield return MeasureOnToothChordShaft;
                            yield return TeethNumberByChordMeasureShaft;
                            break;

                        // The hub branch keeps the same positions as the shaft branch above.
                        case JointPart.Hub:
                            yield return TeethNumberHub;
                            yield return ModuleHub;
                            yield return PressureAngleHub;
                            yield return PitchHub;
                            yield return PitchDiameterHub;
                            yield return BaseDiameterHub;
                            yield return ToothTipDiameterHub;
                            yield return ToothRootDiameterHub;
                            yield return ToothThickHub;
                            yield return MeasureBtwBallHub;
                            yield return MeasureBallDiameterHub;
                            yield return TotalPitchDeviationHub;
                            yield return TotalProfileDeviationHub;
                            yield return DeviationAllowanceHub;
                            yield return ProfilShiftHub;
                            yield return DeviationFactorHub;
                            yield return MeasureOnToothChordHub;
                            yield return TeethNumberByChordMeasureHub;
                            break;
                    }
                }

                /// <summary>
                /// Readonly, default-constructed and outside the GetAll output.
                /// </summary>
                public static readonly PsTableParameter Designation = new PsTableParameter();
                public static readonly PsTableParameter MatingPart = new PsTableParameter();
            }

        }

        /// <summary>
        /// Groups the serration standard, which follows the involute layout of eighteen roles per
        /// part returned by a GetAll method.
        /// </summary>
        public class Serration
        {
            /// <summary>
            /// OST1000092 serration set. Keys contain "Serration" instead of "Involute", so they
            /// differ from every involute key. Six roles pass true on both parts: teeth number,
            /// module, pressure angle, tip diameter, root diameter and tooth thickness.
            /// </summary>
            public class OST1000092
            {
                /// <summary>
                /// Read once at type initialization and kept above the descriptors because of
                /// initializer order.
                /// </summary>
                private static string _shaftType = Properties.Resources.IDS_Commands_Shaft;
                private static string _hubType = Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                public static SplineSettingsStandardDimension TeethNumberShaft = new SplineSettingsStandardDimension("_teethNumberSerrationShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Serration_TeethNumber, _shaftType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleShaft = new SplineSettingsStandardDimension("_moduleSerrationShaft", Properties.Resources.IDS_Module, _shaftType, SplineJoints.SplineReportDesignations.m, true);
                /// <summary>
                /// Serration pressure angle uses its own label resource and symbol gammae; the hub
                /// uses gammai. It passes true, unlike in every involute class.
                /// </summary>
                public static SplineSettingsStandardDimension PressureAngleShaft = new SplineSettingsStandardDimension("_pressureAngleSerrationShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Serration_PressureAngle, _shaftType, SplineJoints.SplineReportDesignations.gammae, true);
                public static SplineSettingsStandardDimension PitchShaft = new SplineSettingsStandardDimension("_pitchSerrationShaft", Properties.Resources.IDS_SplineJoint_ToothPitch, _shaftType, SplineJoints.SplineReportDesignations.p, false);
                public static SplineSettingsStandardDimension PitchDiameterShaft = new SplineSettingsStandardDimension("_pitchDiameterSerrationShaft", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _shaftType, SplineJoints.SplineReportDesignations.d, false);
                public static SplineSettingsStandardDimension BaseDiameterShaft = new SplineSettingsStandardDimension("_baseDiameterSerrationShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _shaftType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// The shaft tip uses the serration tip label with da. The shaft root reuses the
                /// involute root label with df1.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterShaft = new SplineSettingsStandardDimension("_toothTipDiameterSerrationShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Serration_ShaftTipDiameter, _shaftType, SplineJoints.SplineReportDesignations.da, true);
                public static SplineSettingsStandardDimension ToothRootDiameterShaft = new SplineSettingsStandardDimension("_toothRootDiameterSerrationShaft", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter, _shaftType, SplineJoints.SplineReportDesignations.df1, true);
                /// <summary>
                /// Tooth thickness passes true here, unlike in any involute class, and uses symbol
                /// st; the hub uses et.
                /// </summary>
                public static SplineSettingsStandardDimension ToothThickShaft = new SplineSettingsStandardDimension("_toothThickSerrationShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _shaftType, SplineJoints.SplineReportDesignations.st, true);
                public static SplineSettingsStandardDimension MeasureBtwBallShaft = new SplineSettingsStandardDimension("_measureBtwBallSerrationShaft", Properties.Resources.IDS_RollerDimension, _shaftType, SplineJoints.SplineReportDesignations.MRe, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterShaft = new SplineSettingsStandardDimension("_measureBallDiameterSerrationShaft", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _shaftType, SplineJoints.SplineReportDesignations.DRe, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationShaft = new SplineSettingsStandardDimension("_totalPitchDeviationSerrationShaft", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _shaftType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationShaft = new SplineSettingsStandardDimension("_totalProfileDeviationSerrationShaft", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _shaftType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceShaft = new SplineSettingsStandardDimension("_deviationAllowanceSerrationShaft", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _shaftType, "", false);
                public static SplineSettingsStandardDimension ProfilShiftShaft = new SplineSettingsStandardDimension("_profilShiftSerrationShaft", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _shaftType, SplineJoints.SplineReportDesignations.xm, false);
                public static SplineSettingsStandardDimension DeviationFactorShaft = new SplineSettingsStandardDimension("_deviationFactorSerrationShaft", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ke, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordShaft = new SplineSettingsStandardDimension("_measureOnToothChordHubSerrationShaft", Properties.Resources.IDS_PsTableParameter_SizeByRoller, _shaftType, SplineJoints.SplineReportDesignations.W, false);
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureShaft = new SplineSettingsStandardDimension("_teethNumberByChordMeasureSerrationShaft", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _hubType, SplineJoints.SplineReportDesignations.Zw, false);

                public static SplineSettingsStandardDimension TeethNumberHub = new SplineSettingsStandardDimension("_teethNumberSerrationHub", Properties.Resources.IDS_SplineJoint_GeomParams_Serration_TeethNumber, _hubType, SplineJoints.SplineReportDesignations.z, true);
                public static SplineSettingsStandardDimension ModuleHub = new SplineSettingsStandardDimension("_moduleSerrationHub", Properties.Resources.IDS_Module, _hubType, SplineJoints.SplineReportDesignations.m, true);
                /// <summary>
                /// Hub pressure angle, true like the shaft one.
                /// </summary>
                public static SplineSettingsStandardDimension PressureAngleHub = new SplineSettingsStandardDimension("_pressureAngleSerrationHub", Properties.Resources.IDS_SplineJoint_GeomParams_Serration_PressureAngle, _hubType, SplineJoints.SplineReportDesignations.gammai, true);
                public static SplineSettingsStandardDimension PitchHub = new SplineSettingsStandardDimension("_pitchSerrationHub", Properties.Resources.IDS_SplineJoint_ToothPitch, _hubType, SplineJoints.SplineReportDesignations.p, false);
                public static SplineSettingsStandardDimension PitchDiameterHub = new SplineSettingsStandardDimension("_pitchDiameterSerrationHub", Properties.Resources.IDS_NominalGeneralParams_PitchDiameter, _hubType, SplineJoints.SplineReportDesignations.d, false);
                public static SplineSettingsStandardDimension BaseDiameterHub = new SplineSettingsStandardDimension("_baseDiameterSerrationHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter, _hubType, SplineJoints.SplineReportDesignations.db, false);
                /// <summary>
                /// Serration tip label for the hub, followed on the next field by the involute hub
                /// root label.
                /// </summary>
                public static SplineSettingsStandardDimension ToothTipDiameterHub = new SplineSettingsStandardDimension("_toothTipDiameterSerrationHub", Properties.Resources.IDS_SplineJoint_GeomParams_Serration_HubTipDiameter, _hubType, SplineJoints.SplineReportDesignations.df, true);
                public static SplineSettingsStandardDimension ToothRootDiameterHub = new SplineSettingsStandardDimension("_toothRootDiameterSerrationHub", Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter, _hubType, SplineJoints.SplineReportDesignations.da1, true);
                /// <summary>
                /// Hub thickness uses et and is true, pairing with st on the shaft.
                /// </summary>
                public static SplineSettingsStandardDimension ToothThickHub = new SplineSettingsStandardDimension("_toothThickSerrationHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle, _hubType, SplineJoints.SplineReportDesignations.et, true);
                public static SplineSettingsStandardDimension MeasureBtwBallHub = new SplineSettingsStandardDimension("_measureBtwBallSerrationHub", Properties.Resources.IDS_RollerDimension, _hubType, SplineJoints.SplineReportDesignations.MRi, false);
                public static SplineSettingsStandardDimension MeasureBallDiameterHub = new SplineSettingsStandardDimension("_measureBallDiameterSerrationHub", Properties.Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric, _hubType, SplineJoints.SplineReportDesignations.Dm, false);
                public static SplineSettingsStandardDimension TotalPitchDeviationHub = new SplineSettingsStandardDimension("_totalPitchDeviationSerrationHub", Properties.Resources.IDS_BevelAccuracy_Din3965Results_Fp, _hubType, "", false);
                public static SplineSettingsStandardDimension TotalProfileDeviationHub = new SplineSettingsStandardDimension("_totalProfileDeviationSerrationHub", Properties.Resources.IDS_SplineJoint_TotalProfileDeviation, _hubType, "", false);
                public static SplineSettingsStandardDimension DeviationAllowanceHub = new SplineSettingsStandardDimension("_deviationAllowanceSerrationHub", Properties.Resources.IDS_SplineJoint_DeviationAllowance, _hubType, "", false);
                public static SplineSettingsStandardDimension ProfilShiftHub = new SplineSettingsStandardDimension("_profilShiftSerrationHub", Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, _hubType, SplineJoints.SplineReportDesignations.xm, false);
                public static SplineSettingsStandardDimension TeethNumberByChordMeasureHub = new SplineSettingsStandardDimension("_teethNumberByChordMeasureSerrationHub", Properties.Resources.IDS_SplineMeasureChordTeethNumber, _hubType, SplineJoints.SplineReportDesignations.Zw, false);
                public static SplineSettingsStandardDimension DeviationFactorHub = new SplineSettingsStandardDimension("_deviationFactorSerrationHub", Properties.Resources.IDS_SplineJoint_ToothDeviationFactor, _shaftType, SplineJoints.SplineReportDesignations.Ki, false);
                public static SplineSettingsStandardDimension MeasureOnToothChordHub = new SplineSettingsStandardDimension("_measureOnToothChordHubSerrationHub", Properties.Resources.IDS_PsTableParameter_GeneralNormalLength, _shaftType, SplineJoints.SplineReportDesignations.W, false);

                /// <summary>
                /// Lazily yields the eighteen serration descriptors for the requested part, in the
                /// same role order as the involute GetAll methods. Code that reads involute results
                /// by position can read these the same way. A part other than Shaft or Hub yields
                /// an empty sequence.
                /// </summary>
                public static IEnumerable<SplineSettingsStandardDimension> GetAll(JointPart part)
                {
                    switch (part)
                    {
                        // Shaft branch in the shared order.
                        case JointPart.Shaft:
                            yield return TeethNumberShaft;
                            yield return ModuleShaft;
                            yield return PressureAngleShaft;
                            yield return PitchShaft;
                            yield return PitchDiameterShaft;
                            yield return BaseDiameterShaft;
                            yield return ToothTipDiameterShaft;
                            yield return ToothRootDiameterShaft;
                            yield return ToothThickShaft;
                            yield return MeasureBtwBallShaft;
                            yield return MeasureBallDiameterShaft;
                            yield return TotalPitchDeviationShaft;
                            yield return TotalProfileDeviationShaft;
                            yield return DeviationAllowanceShaft;
                            yield return ProfilShiftShaft;
                            yield return DeviationFactorShaft;
                            yield return MeasureOnToothChordShaft;
                            yield return TeethNumberByChordMeasureShaft;
                            break;

                        // Hub branch in the shaft order.
                        case JointPart.Hub:
                            yield return TeethNumberHub;
                            yield return ModuleHub;
                            yield return PressureAngleHub;
                            yield return PitchHub;
                            yield return PitchDiameterHub;
                            yield return BaseDiameterHub;
                            yield return ToothTipDiameterHub;
                            yield return ToothRootDiameterHub;
                            yield return ToothThickHub;
                            yield return MeasureBtwBallHub;
                            yield return MeasureBallDiameterHub;
                            yield return TotalPitchDeviationHub;
                            yield return TotalProfileDeviationHub;
                            yield return DeviationAllowanceHub;
                            yield return ProfilShiftHub;
                            // Yielded before MeasureOnToothChordHub and
                            // TeethNumberByChordMeasureHub, matching the shaft branch even though
                            // TeethNumberByChordMeasureHub is declared earlier.
                            yield return DeviationFactorHub;
                            yield return MeasureOnToothChordHub;
                            yield return TeethNumberByChordMeasureHub;
                            break;
                    }
                }
            }
        }
    }
}
