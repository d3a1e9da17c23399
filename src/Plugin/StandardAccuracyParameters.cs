/*
 * Builds the standard tolerance values for a cylindrical gear pair's accuracy analysis from the
 * dialog's accuracy grades and the selected GOST standard. CalculateParam first settles the
 * kinematic, smooth-operation and contact grades for pinion and gear. It then picks
 * center-distance and backlash classes and, optionally, narrows the grade windows used for the
 * combined-norm check. Next it reads each tolerance from the StandardValuesLoader tables of the
 * selected standard, derives a few values from others and copies the user's outer-diameter values.
 * Everything is collected in one StandardAccuracyParameters instance, which
 * MapToGostStandardizedAccuracyAnalysisData turns into the returned result object.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Holds the intermediate result of one calculation, grouped by norm kind. CalculateParam
	/// creates a fresh instance on every call, so nothing carries over from one calculation to the
	/// next.
	/// </summary>
	class StandardAccuracyParameters
	{
		/// <summary>
		/// Each group starts as a new object, so CalculateParam can set nested values such as
		/// ParameterFr.Pinion without null checks. A parameter whose table lookup yields nothing
		/// keeps the contents it had at construction.
		/// </summary>
		public StandardAccuracyKinematics StandardAccuracyKinematics { get; set; } = new StandardAccuracyKinematics();
		public StandardAccuracySmoothOperation StandardAccuracySmoothOperation { get; set; } = new StandardAccuracySmoothOperation();
		public StandardAccuracyContact StandardAccuracyContact { get; set; } = new StandardAccuracyContact();
		public StandardAccuracyDiameters StandardAccuracyDiameters { get; set; } = new StandardAccuracyDiameters();
        /// <summary>
        /// Receives the five grades in use and, when NormFilterRange is set, the smooth, contact
        /// and coupling range limits. It is handed to the result as one object rather than field by
        /// field.
        /// </summary>
        public StandardAccuracyNumbers StandardAccuracyNumbers { get; set; } = new StandardAccuracyNumbers();
        /// <summary>
        /// Center-distance and backlash classes for both standards. A calculation writes only the
        /// pair that belongs to the selected standard, and the other pair keeps its constructed
        /// values.
        /// </summary>
        public AdditionalAccuracyClasses AdditionalAccuracyClasses { get; set; } = new AdditionalAccuracyClasses();


        /// <summary>
        /// Static entry point that returns the filled result. The steps run in a fixed order
        /// because later ones read earlier output: grades first, then classes, range limits, table
        /// lookups and diameters last. A tolerance whose table lookup fails stays at its initial
        /// value rather than raising an error.
        /// </summary>
        public static GostStandardizedAccuracyAnalysisData CalculateParam(DialogData data,
			NominalOffsets nominalOffsets,
			EstimatedParameters estimatedParameters,
			Diameters diameters,
			TypeModelData typeModelData,
			GearingBorders gearingBorders)
		{
			// The single working object that every step below writes into. It is converted to the
			// return type only at the very end.
			var standardAccuracyParameters = new StandardAccuracyParameters();

			// Shared source of the GOST tables. Every table tolerance below comes from it through
			// TryGetValue, and each write is guarded by that call returning true.
			var loader = StandardValuesLoader.Instance;

			// Read once and passed to the overlap-ratio and f_zz calculations, so a chevron pair
			// changes those derived values but not the plain table lookups.
			var hasChevron = data.ChevronInput.HasChevron;
			int kinematicsAccuracyGrade;
			int kinematicsAccuracyGradeGear;
			int smoothOperationAccuracyGrade;
			int smoothOperationAccuracyGradeGear;
			int contactAccuracyGrade;

			// With one common grade, all five grades equal GostAccuracyGrade and the per-norm
			// settings are ignored. For example, grade 7 gives 7 for kinematics, smooth operation
			// and contact on both wheels.
			if (!data.AccuracyAnalysisParameters.Gost.DifferentAccuracyGrade)
			{
				kinematicsAccuracyGrade = data.AccuracyAnalysisParameters.GostAccuracyGrade;
				kinematicsAccuracyGradeGear = data.AccuracyAnalysisParameters.GostAccuracyGrade;
				smoothOperationAccuracyGrade = data.AccuracyAnalysisParameters.GostAccuracyGrade;
				smoothOperationAccuracyGradeGear = data.AccuracyAnalysisParameters.GostAccuracyGrade;
				contactAccuracyGrade = data.AccuracyAnalysisParameters.GostAccuracyGrade;
			}
			else
			{
				// Separate gear-side grades are honoured only in Full edit mode. In any other mode
				// the gear copies the pinion grade even when the user flag is set.
				var isFullMode = data.GearEditMode == GearEditMode.Full;
				kinematicsAccuracyGrade = data.AccuracyAnalysisParameters.Gost.KinematicsAccuracyGrade;
                // The gear grade defaults to the pinion grade and is replaced only when both the
                // user flag and Full mode hold. With pinion kinematics 7 and a user gear grade of
                // 8 in Full mode, the gear uses 8; in another mode it uses 7.
                kinematicsAccuracyGradeGear = data.AccuracyAnalysisParameters.Gost.KinematicsAccuracyGrade;
                if (data.AccuracyAnalysisParameters.Gost.KinematicsAccuracyGradeGearUser && isFullMode)
                {
                    kinematicsAccuracyGradeGear = data.AccuracyAnalysisParameters.Gost.KinematicsAccuracyGradeGear;
                }

                // Smooth operation follows the same rule as kinematics: the pinion grade is copied
                // to the gear unless the user flag is set in Full mode.
                smoothOperationAccuracyGrade = data.AccuracyAnalysisParameters.Gost.SmoothOperationAccuracyGrade;
                smoothOperationAccuracyGradeGear = data.AccuracyAnalysisParameters.Gost.SmoothOperationAccuracyGrade;
                if (data.AccuracyAnalysisParameters.Gost.SmoothOperationAccuracyGradeGearUser && isFullMode)
                {
                    smoothOperationAccuracyGradeGear = data.AccuracyAnalysisParameters.Gost.SmoothOperationAccuracyGradeGear;
                }

                // Contact has one grade for the whole pair, so it has no gear-side variant.
                contactAccuracyGrade = data.AccuracyAnalysisParameters.Gost.ContactAccuracyGrade;
			}

            #region Справочные

            // For Gost 1643 the center-distance class follows the pairing type unless the user
            // chose a class. Pairing types A, B, C and D map to VI, V, IV and III. Any other
            // pairing type keeps the starting value II.
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
            {
                var useCustomCenterClass = data.AccuracyAnalysisParameters.Gost.CustomCenterDistanceAccuracyClass;
                var selectedPairingsType = data.AccuracyAnalysisParameters.Gost.PairingsType;
                var centerClass = CenterDistanceAccuracyClassGost1643.II;
                if (!useCustomCenterClass)
                {
                    if (selectedPairingsType == PairingsTypeGost1643.A)
                        centerClass = CenterDistanceAccuracyClassGost1643.VI;
                    else if (selectedPairingsType == PairingsTypeGost1643.B)
                        centerClass = CenterDistanceAccuracyClassGost1643.V;
                    else if (selectedPairingsType == PairingsTypeGost1643.C)
                        centerClass = CenterDistanceAccuracyClassGost1643.IV;
                    else if (selectedPairingsType == PairingsTypeGost1643.D)
                        centerClass = CenterDistanceAccuracyClassGost1643.III;
                }
                else
                {
                    // With the custom flag set, the user's class replaces the whole pairing-type
                    // mapping, whatever the pairing type is.
                    centerClass = data.AccuracyAnalysisParameters.Gost.CenterDistanceAccuracyClass;
                }

                standardAccuracyParameters.AdditionalAccuracyClasses.CenterDistanceAccuracyClassGost1643 = centerClass;

                // The backlash type follows the same pairing type unless its own custom flag is
                // set. A to D give a to d, and any other type gives h. Every branch assigns the
                // variable, so it is always set before it is stored.
                BacklashAccuracyTypeGost1643 backlachType;
                if (!data.AccuracyAnalysisParameters.Gost.CustomBacklashAccuracyTypeGost1643)
                {
                    if (selectedPairingsType == PairingsTypeGost1643.A)
                        backlachType = BacklashAccuracyTypeGost1643.a;
                    else if (selectedPairingsType == PairingsTypeGost1643.B)
                        backlachType = BacklashAccuracyTypeGost1643.b;
                    else if (selectedPairingsType == PairingsTypeGost1643.C)
                        backlachType = BacklashAccuracyTypeGost1643.c;
                    else if (selectedPairingsType == PairingsTypeGost1643.D)
                        backlachType = BacklashAccuracyTypeGost1643.d;
                    else
                        backlachType = BacklashAccuracyTypeGost1643.h;
                }
                else
                {
                    backlachType = data.AccuracyAnalysisParameters.Gost.BacklashAccuracyTypeGost1643;
                }

                // Only the Gost 1643 fields of AdditionalAccuracyClasses are written here. The
                // Gost 9178 fields keep their constructed values unless that block runs instead.
                standardAccuracyParameters.AdditionalAccuracyClasses.BacklashAccuracyTypeGost1643 = backlachType;
            }

            // Gost 9178 applies the same scheme with its own enums and its own custom flags. The
            // checks are separate ifs rather than else-ifs, but each compares against a different
            // pairing type. A type outside H to D keeps the starting class IV.
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
            {
                var useCustomCenterClass = data.AccuracyAnalysisParameters.Gost.CustomCenterDistanceAccuracyClass9178;
                var selectedPairingsType = data.AccuracyAnalysisParameters.Gost.PairingsType9178;
                var centerClass = CenterDistanceAccuracyClassGost9178.IV;
                if (!useCustomCenterClass)
                {
                    if (selectedPairingsType == PairingsTypeGost9178.H)
                        centerClass = CenterDistanceAccuracyClassGost9178.II;
                    if (selectedPairingsType == PairingsTypeGost9178.G)
                        centerClass = CenterDistanceAccuracyClassGost9178.III;
                    if (selectedPairingsType == PairingsTypeGost9178.F)
                        centerClass = CenterDistanceAccuracyClassGost9178.IV;
                    if (selectedPairingsType == PairingsTypeGost9178.E)
                        centerClass = CenterDistanceAccuracyClassGost9178.V;
                    if (selectedPairingsType == PairingsTypeGost9178.D)
                        centerClass = CenterDistanceAccuracyClassGost9178.VI;
                }
                else
                {
                    // The user's Gost 9178 class is read from its own field, separate from the
                    // Gost 1643 class.
                    centerClass = data.AccuracyAnalysisParameters.Gost.CenterDistanceAccuracyClass9178;
                }

                standardAccuracyParameters.AdditionalAccuracyClasses.CenterDistanceAccuracyClassGost9178 = centerClass;

                // The backlash type starts from f, which stays when no listed pairing type
                // matches. The custom flag replaces the whole mapping with the user's type.
                var useCustomBacklashAccuracy = data.AccuracyAnalysisParameters.Gost.CustomBacklashAccuracyTypeGost9178;
                var backlashType = BacklashAccuracyTypeGost9178.f;
                if (!useCustomBacklashAccuracy)
                {
                    if (selectedPairingsType == PairingsTypeGost9178.H)
                        backlashType = BacklashAccuracyTypeGost9178.h;
                    if (selectedPairingsType == PairingsTypeGost9178.G)
                        backlashType = BacklashAccuracyTypeGost9178.g;
                    if (selectedPairingsType == PairingsTypeGost9178.F)
                        backlashType = BacklashAccuracyTypeGost9178.f;
                    if (selectedPairingsType == PairingsTypeGost9178.E)
                        backlashType = BacklashAccuracyTypeGost9178.e;
                    if (selectedPairingsType == PairingsTypeGost9178.D)
                        backlashType = BacklashAccuracyTypeGost9178.e;
                }
                else
                {
                    backlashType = data.AccuracyAnalysisParameters.Gost.BacklashAccuracyTypeGost9178;
                }

                standardAccuracyParameters.AdditionalAccuracyClasses.BacklashAccuracyTypeGost9178 = backlashType;
            }

            #endregion

            // The grades are stored as resolved at the top, before any clamping below. The clamped
            // effective grades affect only the range limits, never the recorded grades or the
            // grades used for the table lookups.
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeContact = contactAccuracyGrade;
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeKinematics = kinematicsAccuracyGrade;
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeSmoothOperation = smoothOperationAccuracyGrade;
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeKinematicsGear = kinematicsAccuracyGradeGear;
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeSmoothOperationGear = smoothOperationAccuracyGradeGear;


            #region Нормы допусков на определение приведенной степени

            // When NormFilterRange is off, none of the range limits below are set, and the limit
            // objects inside StandardAccuracyNumbers keep their initial values.
            var useRange = data.AccuracyAnalysisParameters.Gost.NormFilterRange;
            if (useRange)
            {
                var smoothRangeLimits = standardAccuracyParameters.StandardAccuracyNumbers.SmoothRangeLimits;
                var contactLimits = standardAccuracyParameters.StandardAccuracyNumbers.ContactRangeLimits;
                var couplingLimits = standardAccuracyParameters.StandardAccuracyNumbers.CouplingRangeLimits;

                // The smooth-operation window for each wheel is built from that wheel's kinematic
                // grade and then clipped to the general range of 3 to 12. For Gost 1643 it runs
                // from grade−2 to grade+1. Kinematic grade 7 gives 5 to 8, and grade 12 gives 10
                // to 13, which is clipped to 10 to 12.
                smoothRangeLimits.GeneralNormLimits.UpperLimit = 12;
                smoothRangeLimits.GeneralNormLimits.LowerLimit = 3;

                smoothRangeLimits.CurrentLimitsPinion.UpperLimit = kinematicsAccuracyGrade + 1;
                smoothRangeLimits.CurrentLimitsPinion.LowerLimit = kinematicsAccuracyGrade - 2;
                // Gost 9178 raises the lower end to grade−1. For a module of 0.5 or less it also
                // caps the top at 10. Kinematic grade 10 with module 0.4 gives 9 to 11, which is
                // capped to 9 to 10.
                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
                {
                    smoothRangeLimits.CurrentLimitsPinion.LowerLimit = kinematicsAccuracyGrade - 1;
                    if (estimatedParameters.Module <= 0.5
                        && smoothRangeLimits.CurrentLimitsPinion.UpperLimit > 10)
                    {
                        smoothRangeLimits.CurrentLimitsPinion.UpperLimit = 10;
                    }
                }
                // Clipping to the general limits runs after the standard-specific changes, so the
                // 3 and 12 bounds take the last word on both ends.
                if (smoothRangeLimits.CurrentLimitsPinion.UpperLimit > smoothRangeLimits.GeneralNormLimits.UpperLimit)
                {
                    smoothRangeLimits.CurrentLimitsPinion.UpperLimit = smoothRangeLimits.GeneralNormLimits.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsPinion.LowerLimit < smoothRangeLimits.GeneralNormLimits.LowerLimit)
                {
                    smoothRangeLimits.CurrentLimitsPinion.LowerLimit = smoothRangeLimits.GeneralNormLimits.LowerLimit;
                }

                // The same window is built for the gear from the gear's kinematic grade, which
                // differs from the pinion's only in Full mode with the user flag.
                smoothRangeLimits.CurrentLimitsWheel.UpperLimit = kinematicsAccuracyGradeGear + 1;
                smoothRangeLimits.CurrentLimitsWheel.LowerLimit = kinematicsAccuracyGradeGear - 2;
                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
                {
                    smoothRangeLimits.CurrentLimitsWheel.LowerLimit = kinematicsAccuracyGradeGear - 1;
                    if (estimatedParameters.Module <= 0.5
                        && smoothRangeLimits.CurrentLimitsWheel.UpperLimit > 10)
                    {
                        smoothRangeLimits.CurrentLimitsWheel.UpperLimit = 10;
                    }
                }
                if (smoothRangeLimits.CurrentLimitsWheel.UpperLimit > smoothRangeLimits.GeneralNormLimits.UpperLimit)
                {
                    smoothRangeLimits.CurrentLimitsWheel.UpperLimit = smoothRangeLimits.GeneralNormLimits.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsWheel.LowerLimit < smoothRangeLimits.GeneralNormLimits.LowerLimit)
                {
                    smoothRangeLimits.CurrentLimitsWheel.LowerLimit = smoothRangeLimits.GeneralNormLimits.LowerLimit;
                }

                // The effective pinion grade is the smooth-operation grade clamped into the pinion
                // window. With a window of 5 to 8, grade 10 becomes 8, grade 3 becomes 5, and
                // grade 6 stays 6. The lower check runs second, so if the window is inverted, the
                // lower limit wins.
                var SOGrade = smoothOperationAccuracyGrade;
                if (smoothRangeLimits.CurrentLimitsPinion.UpperLimit < smoothOperationAccuracyGrade)
                {
                    SOGrade = smoothRangeLimits.CurrentLimitsPinion.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsPinion.LowerLimit > smoothOperationAccuracyGrade)
                {
                    SOGrade = smoothRangeLimits.CurrentLimitsPinion.LowerLimit;
                }

                // The gear-side counterpart, clamped into the gear window built from the gear's
                // kinematic grade.
                var SOGradeG = smoothOperationAccuracyGradeGear;
                if (smoothRangeLimits.CurrentLimitsWheel.UpperLimit < smoothOperationAccuracyGradeGear)
                {
                    SOGradeG = smoothRangeLimits.CurrentLimitsWheel.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsWheel.LowerLimit > smoothOperationAccuracyGradeGear)
                {
                    SOGradeG = smoothRangeLimits.CurrentLimitsWheel.LowerLimit;
                }

                // The pair's reference grade for the contact and coupling windows is the higher,
                // coarser, of the two effective grades. Effective grades 7 and 8 give 8.
                var stGrade = SOGrade;
                if (SOGradeG > SOGrade)
                {
                    stGrade = SOGradeG;
                }

                // In SingleGear mode only the pinion's effective grade counts, even if the gear's
                // is higher.
                if (data.GearEditMode == GearEditMode.SingleGear)
                {
                    stGrade = SOGrade;
                }

                // Contact window: the lower bound is fixed at 3 and the upper bound is one above
                // the reference grade, capped at 12. Reference grade 8 gives 3 to 9, and grade 12
                // gives 3 to 12.
                contactLimits.GeneralNormLimits.UpperLimit = 12;
                contactLimits.GeneralNormLimits.LowerLimit = 3;

                contactLimits.CurrentLimitsGearing.UpperLimit = stGrade + 1;
                contactLimits.CurrentLimitsGearing.LowerLimit = 3;
                if (contactLimits.CurrentLimitsGearing.UpperLimit > contactLimits.GeneralNormLimits.UpperLimit)
                {
                    contactLimits.CurrentLimitsGearing.UpperLimit = contactLimits.GeneralNormLimits.UpperLimit;
                }

                // The Gost 1643 coupling window has general limits of 1 to 6 and a current top of
                // 6. Its lower bound rises with the reference grade. Because stGrade is an
                // integer, these bands cover every value without gaps.
                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
                {
                    couplingLimits.GeneralNormLimits.UpperLimit = 6;
                    couplingLimits.GeneralNormLimits.LowerLimit = 1;

                    couplingLimits.CurrentLimitsGearing.UpperLimit = 6;
                    // Bands: up to 7 gives 1, 8 gives 3, 9 gives 4, 10 and 11 give 5, and 12 or
                    // more gives 6. Reference grade 10 therefore gives a current window of 5 to 6.
                    if (stGrade <= 7)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 1;
                    }

                    if (stGrade <= 8 && stGrade > 7)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 3;
                    }

                    if (stGrade <= 9 && stGrade > 8)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 4;
                    }

                    if (stGrade <= 11 && stGrade > 9)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 5;
                    }

                    if (stGrade >= 12)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 6;
                    }
                }

                // Gost 9178 uses general coupling limits of 1 to 5 and its own bands for the lower
                // bound. Up to 7 gives 1, 8 gives 2, 9 and 10 give 3, and 11 or more gives 4.
                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
                {
                    couplingLimits.GeneralNormLimits.UpperLimit = 5;
                    couplingLimits.GeneralNormLimits.LowerLimit = 1;

                    if (stGrade <= 7)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 1;
                    }

                    if (stGrade <= 8 && stGrade > 7)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 2;
                    }

                    if (stGrade <= 10 && stGrade > 8)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 3;
                    }

                    if (stGrade >= 11)
                    {
                        couplingLimits.CurrentLimitsGearing.LowerLimit = 4;
                    }
                }
            }

            #endregion

            // z1 and z2 take the pitch diameters of pinion and gear, and z3 and z4 take their
            // teeth numbers. All four serve below as size keys for the table lookups.
            var z1 = diameters.PinionPitchDiameter;
            var z2 = diameters.GearPitchDiameter;
            var z3 = typeModelData.PinionTeethNumber;
            var z4 = typeModelData.GearTeethNumber;


            // A NaN diameter becomes 0 and a NaN tooth count becomes 1, so every lookup receives a
            // number. A count of 1 gives ceil(1/6) = 1 for the f_zk key.
            if (double.IsNaN(z1))
            {
                z1 = 0;
            }

            if (double.IsNaN(z2))
            {
                z2 = 0;
            }

            if (double.IsNaN(z3))
            {
                z3 = 1;
            }

            if (double.IsNaN(z4))
            {
                z4 = 1;
            }

            // Gost 1643 lookups. Most use the grade, the tolerance name, the module and a size
            // value as keys. The pinion uses its own grade with z1, and the gear uses its grade
            // with z2. Each result is written only when the lookup succeeds.
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
            {
                // Smooth-operation values use the smooth grades, kinematic values use the
                // kinematic grades, and contact values use the single contact grade. These are the
                // grades resolved at the top, not the clamped effective grades.
                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGrade, "f_pb", estimatedParameters.Module, z1,
                    out var temp_fpb1Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb.Pinion.SetStandardValue(
                        temp_fpb1Value);
                }

                // The gear side repeats each pinion lookup with the gear grade and z2, so the two
                // sides can differ in both grade and diameter.
                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGradeGear, "f_pb", estimatedParameters.Module, z2,
                    out var temp_fpb2Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb.Gear.SetStandardValue(
                        temp_fpb2Value);
                }

                // Contact tolerances from table 11 are keyed by module and the working depth from
                // the type model rather than by diameter.
                if (loader.Gost1643Table11.TryGetValue(contactAccuracyGrade, "f_beta", estimatedParameters.Module,
                    typeModelData.WorkDepth, out var temp_fbetaValue))
                {
                    standardAccuracyParameters.StandardAccuracyContact.ParameterFbeta.SetStandardValue(temp_fbetaValue);
                }
                
                // Fk normally comes from the table. When the axial overlap ratio from
                // OverlapCoefficientGost.EpsilonBeta is 0.8 or less, a second value is computed
                // from that ratio and the F_beta read above, and the smaller of the two is stored.
                // Above 0.8 the table value is stored as is. Fk is set through Value, not
                // SetStandardValue like the plain table parameters.
                if (loader.Gost1643Table11.TryGetValue(contactAccuracyGrade, "f_k", estimatedParameters.Module, typeModelData.WorkDepth,
                    out var temp_fkValue))
                {
                    var nB = OverlapCoefficientGost.EpsilonBeta(estimatedParameters, typeModelData, hasChevron);
                    
                    if (nB <= 0.8)
                    {
                        var temp_fkValue2 = StrengthCalculationAccuracyParam.ParameterFkE(
                            OverlapCoefficientGost.EpsilonBeta(estimatedParameters, typeModelData, hasChevron),
                            temp_fbetaValue);
                        // For example, a table Fk of 20 and a computed 16 store 16, while a
                        // computed 25 stores the table's 20.
                        if (temp_fkValue2 <= temp_fkValue)
                        {
                            standardAccuracyParameters.StandardAccuracyContact.ParameterFk.Value =
                                temp_fkValue2;
                        }
                        else
                        {
                            standardAccuracyParameters.StandardAccuracyContact.ParameterFk.Value =
                                temp_fkValue;
                        }
                    }
                    else
                    {
                        standardAccuracyParameters.StandardAccuracyContact.ParameterFk.Value =
                            temp_fkValue;
                    }
                }

                // The f_dash_i, f_pt, f_f and f_doubledash_i lookups all use table 8 with the same
                // key scheme as f_pb.
                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGrade, "f_dash_i", estimatedParameters.Module, z1,
                    out var temp_fdashi1Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi.Pinion.SetStandardValue(
                        temp_fdashi1Value);
                }
                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGradeGear, "f_dash_i", estimatedParameters.Module, z2,
                    out var temp_fdashi2Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi.Gear.SetStandardValue(
                        temp_fdashi2Value);
                }

                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGrade, "f_pt", estimatedParameters.Module, z1,
                    out var temp_fpt1Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt.Pinion.SetStandardValue(
                        temp_fpt1Value);
                }
                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGradeGear, "f_pt", estimatedParameters.Module, z2,
                    out var temp_fpt2Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt.Gear.SetStandardValue(
                        temp_fpt2Value);
                }

                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGrade, "f_f", estimatedParameters.Module, z1,
                    out var temp_ff1Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Pinion.SetStandardValue(
                        temp_ff1Value);
                }
                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGradeGear, "f_f", estimatedParameters.Module, z2,
                    out var temp_ff2Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Gear.SetStandardValue(
                        temp_ff2Value);
                }

                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGrade, "f_doubledash_i", estimatedParameters.Module, z1,
                    out var temp_fdoubledashi1Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi.Pinion.SetStandardValue(
                        temp_fdoubledashi1Value);
                }
                if (loader.Gost1643Table8.TryGetValue(smoothOperationAccuracyGradeGear, "f_doubledash_i", estimatedParameters.Module, z2,
                    out var temp_fdoubledashi2Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi.Gear.SetStandardValue(
                        temp_fdoubledashi2Value);
                }

                // f_zz0 is keyed by the teeth number, z3 or z4, instead of the diameter. When it
                // is found, f_zz is derived from it by Calculation_fzz using the same grade, the
                // geometry and the chevron flag. f_zz therefore stays unset whenever f_zz0 is
                // missing.
                if (loader.Gost1643Table9.TryGetValue(smoothOperationAccuracyGrade, "f_zz0", estimatedParameters.Module, z3,
                    out var temp_fzz01Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz0.Pinion.SetStandardValue(
                        temp_fzz01Value);
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz.Pinion.Value =
                        StandardAccuracySmoothOperation.Calculation_fzz(smoothOperationAccuracyGrade, estimatedParameters, typeModelData,
                            temp_fzz01Value, hasChevron);
                }
                // The gear's f_zz uses the gear smooth grade, so it can differ from the pinion's
                // even with identical geometry inputs.
                if (loader.Gost1643Table9.TryGetValue(smoothOperationAccuracyGradeGear, "f_zz0", estimatedParameters.Module, z4,
                    out var temp_fzz02Value))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz0.Gear.SetStandardValue(
                        temp_fzz02Value);
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz.Gear.Value =
                        StandardAccuracySmoothOperation.Calculation_fzz(smoothOperationAccuracyGradeGear, estimatedParameters, typeModelData,
                            temp_fzz02Value, hasChevron);
                }

                // The f_zk key is the teeth number divided by six and rounded up: 20 teeth give
                // ceil(3.33) = 4. A value is looked up only when this key exceeds
                // typeModelData.Ratio; otherwise f_zk keeps its initial value.
                var y1 = Math.Ceiling(z3 / 6);
                var y2 = Math.Ceiling(z4 / 6);
                // Modules up to and including 6.3 read the first variant of table 10, and larger
                // modules read the second. In both variants the key is passed before the module.
                if (estimatedParameters.Module <= 6.3)
                {
                    if (y1 > typeModelData.Ratio
                        && loader.Gost1643Table10ModuleVariant1.TryGetValue(smoothOperationAccuracyGrade, "f_zkr", y1,
                            estimatedParameters.Module,
                            out var temp_fkzr1Value))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Pinion.SetStandardValue(
                            temp_fkzr1Value);
                    }

                    if (y2 > typeModelData.Ratio
                        && loader.Gost1643Table10ModuleVariant1.TryGetValue(smoothOperationAccuracyGradeGear, "f_zkr", y2,
                            estimatedParameters.Module,
                            out var temp_fkzr2Value))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Gear.SetStandardValue(
                            temp_fkzr2Value);
                    }
                }
                else
                {
                    if (y1 > typeModelData.Ratio
                        && loader.Gost1643Table10ModuleVariant2.TryGetValue(smoothOperationAccuracyGrade, "f_zkr", y1,
                            estimatedParameters.Module,
                            out var temp_fkzr1Value))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Pinion.SetStandardValue(
                            temp_fkzr1Value);
                    }

                    if (y2 > typeModelData.Ratio
                        && loader.Gost1643Table10ModuleVariant2.TryGetValue(smoothOperationAccuracyGradeGear, "f_zkr", y2,
                            estimatedParameters.Module,
                            out var temp_fkzr2Value))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Gear.SetStandardValue(
                            temp_fkzr2Value);
                    }
                }

                // Kinematic tolerances from table 6 use the kinematic grades with z1 and z2. F_r,
                // F_c, F_doubledash_i and F_upsilon_W all share this key scheme.
                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGrade, "F_r", estimatedParameters.Module, z1,
                    out var temp_Fr1Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.SetStandardValue(
                        temp_Fr1Value);
                }
                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGradeGear, "F_r", estimatedParameters.Module, z2,
                    out var temp_Fr2Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.SetStandardValue(
                        temp_Fr2Value);
                }

                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGrade, "F_c", estimatedParameters.Module, z1,
                    out var temp_Fc1Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc.Pinion.SetStandardValue(
                        temp_Fc1Value);
                }
                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGradeGear, "F_c", estimatedParameters.Module, z2,
                    out var temp_Fc2Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc.Gear.SetStandardValue(
                        temp_Fc2Value);
                }

                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGrade, "F_doubledash_i", estimatedParameters.Module, z1,
                    out var temp_Fdoubledashi1Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi.Pinion.SetStandardValue(
                        temp_Fdoubledashi1Value);
                }
                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGradeGear, "F_doubledash_i", estimatedParameters.Module, z2,
                    out var temp_Fdoubledashi2Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi.Gear.SetStandardValue(
                        temp_Fdoubledashi2Value);
                }

                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGrade, "F_upsilon_W", estimatedParameters.Module, z1,
                    out var temp_FupsilonW1Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW.Pinion.SetStandardValue(
                        temp_FupsilonW1Value);
                }
                if (loader.Gost1643Table6.TryGetValue(kinematicsAccuracyGradeGear, "F_upsilon_W", estimatedParameters.Module, z2,
                    out var temp_FupsilonW2Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW.Gear.SetStandardValue(
                        temp_FupsilonW2Value);
                }

                // When F_p is found, ParameterFdashi is set to F_p plus the same wheel's f_f. This
                // reads Parameter_ff, so the f_f lookups must stay above. If f_f was not found,
                // its initial value enters the sum. F_p 45 and f_f 11 give 56.
                if (loader.Gost1643Table7fp.TryGetValue(kinematicsAccuracyGrade, "F_p", estimatedParameters.Module, z1,
                    out var temp_Fp1Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Pinion.SetStandardValue(
                        temp_Fp1Value);
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi.Pinion.Value =
                        standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Pinion.Value +
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Pinion.Value;
                }
                if (loader.Gost1643Table7fp.TryGetValue(kinematicsAccuracyGradeGear, "F_p", estimatedParameters.Module, z2,
                    out var temp_Fp2Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Gear.SetStandardValue(
                        temp_Fp2Value);
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi.Gear.Value =
                        standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Gear.Value +
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Gear.Value;
                }

                // F_pk is keyed by a length from StandardAccuracyKinematics.PitchArcLength6, built
                // from the teeth number and the pitch diameter, instead of by the diameter itself.
                var fpk1 = StandardAccuracyKinematics.PitchArcLength6(z3, z1);
                var fpk2 = StandardAccuracyKinematics.PitchArcLength6(z4, z2);

                if (loader.Gost1643Table7fpk.TryGetValue(kinematicsAccuracyGrade, "F_pk", estimatedParameters.Module, fpk1,
                    out var temp_Fpk1Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk.Pinion.SetStandardValue(
                        temp_Fpk1Value);
                }
                if (loader.Gost1643Table7fpk.TryGetValue(kinematicsAccuracyGradeGear, "F_pk", estimatedParameters.Module, fpk2,
                    out var temp_Fpk2Value))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk.Gear.SetStandardValue(
                        temp_Fpk2Value);
                }

                // F_Pxn, f_x and f_y come from table 11 with the contact grade, module and working
                // depth, the same keys as F_beta and Fk.
                if (loader.Gost1643Table11.TryGetValue(contactAccuracyGrade, "F_Pxn", estimatedParameters.Module,
                    typeModelData.WorkDepth, out var temp_Fpxn))
                {
                    standardAccuracyParameters.StandardAccuracyContact.ParameterFpxn.SetStandardValue(temp_Fpxn);
                }

                if (loader.Gost1643Table11.TryGetValue(contactAccuracyGrade, "f_x", estimatedParameters.Module,
                    typeModelData.WorkDepth, out var temp_fxValue))
                {
                    standardAccuracyParameters.StandardAccuracyContact.Parameter_fx.SetStandardValue(temp_fxValue);
                }

                if (loader.Gost1643Table11.TryGetValue(contactAccuracyGrade, "f_y", estimatedParameters.Module,
                    typeModelData.WorkDepth, out var temp_fyValue))
                {
                    standardAccuracyParameters.StandardAccuracyContact.Parameter_fy.SetStandardValue(temp_fyValue);
                }
            }

            // Gost 9178 lookups. The smooth-operation ones on table 6 pass a fixed 1 as the size
            // key, so their result varies only with grade and module. Both smooth and kinematic
            // lookups pass two extra boolean arguments. The kinematic ones on table 5 use z1 and
            // z2 as in Gost 1643.
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
            {
                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGrade, "f_pb", estimatedParameters.Module, 1,
                    out var temp_fpb1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb.Pinion.SetStandardValue(
                        temp_fpb1Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGradeGear, "f_pb", estimatedParameters.Module, 1,
                    out var temp_fpb2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb.Gear.SetStandardValue(
                        temp_fpb2Value);
                }

                // For this standard F_beta comes from table 7 with the working depth passed before
                // the module. No Fk, f_zz0, f_zz or f_zk lookups exist in this branch, so those
                // parameters keep their initial values.
                if (loader.Gost9178Table7.TryGetValue(contactAccuracyGrade, "F_beta", typeModelData.WorkDepth, estimatedParameters.Module,
                    out var temp_fbetaValue))
                {
                    standardAccuracyParameters.StandardAccuracyContact.ParameterFbeta.SetStandardValue(temp_fbetaValue);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGrade, "f_dash_i", estimatedParameters.Module, 1,
                    out var temp_fdashi1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi.Pinion.SetStandardValue(
                        temp_fdashi1Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGradeGear, "f_dash_i", estimatedParameters.Module, 1,
                    out var temp_fdashi2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi.Gear.SetStandardValue(
                        temp_fdashi2Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGrade, "f_pt", estimatedParameters.Module, 1,
                    out var temp_fpt1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt.Pinion.SetStandardValue(
                        temp_fpt1Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGradeGear, "f_pt", estimatedParameters.Module, 1,
                    out var temp_fpt2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt.Gear.SetStandardValue(
                        temp_fpt2Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGrade, "f_f", estimatedParameters.Module, 1, out var temp_ff1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Pinion.SetStandardValue(
                        temp_ff1Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGradeGear, "f_f", estimatedParameters.Module, 1, out var temp_ff2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Gear.SetStandardValue(
                        temp_ff2Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGrade, "f_doubledash_i", estimatedParameters.Module, 1,
                    out var temp_fdoubledashi1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi.Pinion.SetStandardValue(
                        temp_fdoubledashi1Value);
                }

                if (loader.Gost9178Table6.TryGetValue(smoothOperationAccuracyGradeGear, "f_doubledash_i", estimatedParameters.Module, 1,
                    out var temp_fdoubledashi2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi.Gear.SetStandardValue(
                        temp_fdoubledashi2Value);
                }

                // Runout and the other kinematic tolerances come from table 5 with each wheel's
                // kinematic grade and pitch diameter.
                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGrade, "F_r", estimatedParameters.Module, z1, out var temp_Fr1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.SetStandardValue(
                        temp_Fr1Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGradeGear, "F_r", estimatedParameters.Module, z2, out var temp_Fr2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.SetStandardValue(
                        temp_Fr2Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGrade, "F_c", estimatedParameters.Module, z1, out var temp_Fc1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc.Pinion.SetStandardValue(
                        temp_Fc1Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGradeGear, "F_c", estimatedParameters.Module, z2, out var temp_Fc2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc.Gear.SetStandardValue(
                        temp_Fc2Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGrade, "F_doubledash_i", estimatedParameters.Module, z1,
                    out var temp_Fdoubledashi1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi.Pinion.SetStandardValue(
                        temp_Fdoubledashi1Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGradeGear, "F_doubledash_i", estimatedParameters.Module, z2,
                    out var temp_Fdoubledashi2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi.Gear.SetStandardValue(
                        temp_Fdoubledashi2Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGrade, "F_upsilon_W", estimatedParameters.Module, z1,
                    out var temp_FupsilonW1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW.Pinion.SetStandardValue(
                        temp_FupsilonW1Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGradeGear, "F_upsilon_W", estimatedParameters.Module, z2,
                    out var temp_FupsilonW2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW.Gear.SetStandardValue(
                        temp_FupsilonW2Value);
                }

                // As in Gost 1643, ParameterFdashi is F_p plus the wheel's f_f. Here f_f was read
                // from table 6 above, so that lookup must stay before this one.
                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGrade, "F_p", estimatedParameters.Module, z1, out var temp_Fp1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Pinion.SetStandardValue(
                        temp_Fp1Value);
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi.Pinion.Value =
                        standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Pinion.Value +
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Pinion.Value;
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGradeGear, "F_p", estimatedParameters.Module, z2, out var temp_Fp2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Gear.SetStandardValue(
                        temp_Fp2Value);
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi.Gear.Value =
                        standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Gear.Value +
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Gear.Value;
                }

                // The F_pk key is π times the pitch diameter, which is the length of the pitch
                // circle. A 40 mm diameter gives about 125.66, and a NaN diameter, already turned
                // into 0, gives 0.
                var fpk1 = z1 * Math.PI;
                var fpk2 = z2 * Math.PI;
                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGrade, "F_pk", estimatedParameters.Module, fpk1,
                    out var temp_Fpk1Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk.Pinion.SetStandardValue(
                        temp_Fpk1Value);
                }

                if (loader.Gost9178Table5.TryGetValue(kinematicsAccuracyGradeGear, "F_pk", estimatedParameters.Module, fpk2,
                    out var temp_Fpk2Value, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk.Gear.SetStandardValue(
                        temp_Fpk2Value);
                }

                // F_Pxn comes from table 11 with the extra boolean arguments. f_x and f_y come
                // from table 7 with the module before the working depth.
                if (loader.Gost9178Table11.TryGetValue(contactAccuracyGrade, "F_Pxn", estimatedParameters.Module,
                    typeModelData.WorkDepth, out var temp_Fpxn, true, false))
                {
                    standardAccuracyParameters.StandardAccuracyContact.ParameterFpxn.SetStandardValue(temp_Fpxn);
                }

                if (loader.Gost9178Table7.TryGetValue(contactAccuracyGrade, "f_x", estimatedParameters.Module, typeModelData.WorkDepth,
                    out var temp_fxValue))
                {
                    standardAccuracyParameters.StandardAccuracyContact.Parameter_fx.SetStandardValue(temp_fxValue);
                }

                if (loader.Gost9178Table7.TryGetValue(contactAccuracyGrade, "f_y", estimatedParameters.Module, typeModelData.WorkDepth,
                    out var temp_fyValue))
                {
                    standardAccuracyParameters.StandardAccuracyContact.Parameter_fy.SetStandardValue(temp_fyValue);
                }
            }
			
			// Eda and Tda are not read from any table. Each side takes the user's value when its
			// UseValue flag is on and 0 otherwise, so a switched-off field always yields 0 rather
			// than the initial value.
			if (data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Pinion.UseValue)
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterEda.Pinion.Value =
					data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Pinion.Value;
			else
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterEda.Pinion.Value = 0;

			// The gear side is handled independently, so the pinion and the gear can each have
			// their own value or 0.
			if (data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Gear.UseValue)
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterEda.Gear.Value =
					data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Gear.Value;
			else
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterEda.Gear.Value = 0;

			// Tda uses the same rule as Eda: the user value when enabled, otherwise 0.
			if (data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Pinion.UseValue)
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterTda.Pinion.Value =
					data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Pinion.Value;
			else
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterTda.Pinion.Value = 0;

			if (data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Gear.UseValue)
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterTda.Gear.Value =
					data.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Gear.Value;
			else
                standardAccuracyParameters.StandardAccuracyDiameters.ParameterTda.Gear.Value = 0;

			// Mapping happens last, after every step has filled the working object.
			return MapToGostStandardizedAccuracyAnalysisData(standardAccuracyParameters);
		}

		/// <summary>
		/// Copies each parameter group into the matching group of a new
		/// GostStandardizedAccuracyAnalysisData. The nested initializers without new assign into
		/// objects that the result already holds, so its constructor must create
		/// Gost1643KinematicsNorm and the other norm groups, or this throws NullReferenceException.
		/// Values from either standard go into these same groups. The four class fields are copied
		/// one by one, and StandardAccuracyNumbers is passed as a whole.
		/// </summary>
		public static GostStandardizedAccuracyAnalysisData MapToGostStandardizedAccuracyAnalysisData(
			StandardAccuracyParameters standardAccuracyParameters)
		{
			return new GostStandardizedAccuracyAnalysisData
			{
				Gost1643KinematicsNorm =
				{
					ParameterFc = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc,
					ParameterFdashi = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi,
					ParameterFdoubleDashi = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi,
					ParameterFp = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp,
					ParameterFpk = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk,
					ParameterFr = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr,
					ParameterFupsilonW = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW
				},
				Gost1643SmoothOperationsNorm =
				{
					Parameter_fdashi = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi,
					Parameter_fDoubledashi = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi,
					Parameter_ff = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff,
					Parameter_fpb = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb,
					Parameter_fpt = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt,
					Parameter_fzk = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk,
					Parameter_fzz = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz,
					Parameter_fzz0 = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz0
				},
				Gost1643ContactsNorm =
				{
					ParameterFbeta = standardAccuracyParameters.StandardAccuracyContact.ParameterFbeta,
					ParameterFk = standardAccuracyParameters.StandardAccuracyContact.ParameterFk,
					ParameterFpxn = standardAccuracyParameters.StandardAccuracyContact.ParameterFpxn,
					Parameter_fx = standardAccuracyParameters.StandardAccuracyContact.Parameter_fx,
					Parameter_fy = standardAccuracyParameters.StandardAccuracyContact.Parameter_fy
				},
				Gost1643DiametersNorm =
				{
					ParameterEda = standardAccuracyParameters.StandardAccuracyDiameters.ParameterEda,
					ParameterTda = standardAccuracyParameters.StandardAccuracyDiameters.ParameterTda
				},

                CenterDistanceAccuracyClassGost1643 = standardAccuracyParameters.AdditionalAccuracyClasses.CenterDistanceAccuracyClassGost1643,
                BacklashAccuracyTypeGost1643 = standardAccuracyParameters.AdditionalAccuracyClasses.BacklashAccuracyTypeGost1643,
                CenterDistanceAccuracyClassGost9178 = standardAccuracyParameters.AdditionalAccuracyClasses.CenterDistanceAccuracyClassGost9178,
                BacklashAccuracyTypeGost9178 = standardAccuracyParameters.AdditionalAccuracyClasses.BacklashAccuracyTypeGost9178,

                StandardAccuracyNumbers = standardAccuracyParameters.StandardAccuracyNumbers
			};
		}
	}
}
