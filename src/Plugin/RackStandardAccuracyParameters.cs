/*
 * Collects the GOST 1643 and GOST 10242 accuracy norms for a rack-and-pinion pair and turns dialog
 * input into a GostStandardizedAccuracyAnalysisDataRack. CalculateParam fixes the five accuracy
 * grades, the centre-distance class and the backlash type, and optionally builds norm filter
 * windows. It then fills the AccuracyDataObj slots from StandardValuesLoader tables keyed by
 * grade, norm name, module and a size such as pitch diameter, rack length or work depth. Some
 * slots are derived from others, so lookup order matters: f_f before F'i, both F'i values before
 * Fdashi0, and f_beta before f_k. MapToGostStandardizedAccuracyAnalysisData then hands the filled
 * objects to the result.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;


namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Параметры рейки
	/// </summary>
	internal class RackStandardAccuracyParameters
	{
		/// <summary>
		/// Every group and every slot inside it is created with the instance, so CalculateParam can
		/// write into any slot directly, and a table lookup that fails simply leaves its slot
		/// unwritten.
		/// </summary>
		public KinematicsRackParam KinematicsRack { get; set; } = new KinematicsRackParam();
		public KinematicsPinionParam KinematicsPinion { get; set; } = new KinematicsPinionParam();
		public SmoothOperationRackParam SmoothOperationRack { get; set; } = new SmoothOperationRackParam();
		public SmoothOperationPinionParam SmoothOperationPinion { get; set; } = new SmoothOperationPinionParam();
		public ContactParam Contact { get; set; } = new ContactParam();
		public AdditionalAccuracyClasses AdditionalAccuracy { get; set; } = new AdditionalAccuracyClasses();
		public StandardAccuracyNumbers AccuracyNumbers { get; set; } = new StandardAccuracyNumbers();

		/// <summary>
		/// Параметры кинематики рейки ГОСТ 10242
		/// </summary>
		internal class KinematicsRackParam
		{
			/// <summary>
			/// Fdashi and Fdashi0 are not read from a table: CalculateParam sets Fdashi to Fp plus
			/// the rack f_f and Fdashi0 through Fdashi0CoeffK, while the other four come from GOST
			/// 10242 tables.
			/// </summary>
			public AccuracyDataObj Fdashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Fp { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Fpg { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj FdoubleDashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Fr { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Fdashi0 { get; set; } = new AccuracyDataObj();

			/// <summary>
			/// Step table over the rack equivalent ratio in bands 0.25 wide, each open below and
			/// closed above: up to 0.5 gives 0.57 and anything above 3.25 gives 0.97. The
			/// lower-bound tests repeat what the earlier returns already exclude. Example: 1.1
			/// falls in (1.0, 1.25] and gives 0.67; a NaN ratio fails every comparison and ends at
			/// 0.97.
			/// </summary>
			public static double Fdashi0CoeffK(double rackEquivalentRatio)
			{
				if (rackEquivalentRatio <= 0.5) return 0.57;
				if (rackEquivalentRatio > 0.5 && rackEquivalentRatio <= 0.75) return 0.6;
				if (rackEquivalentRatio > 0.75 && rackEquivalentRatio <= 1.0) return 0.64;
				if (rackEquivalentRatio > 1.0 && rackEquivalentRatio <= 1.25) return 0.67;
				if (rackEquivalentRatio > 1.25 && rackEquivalentRatio <= 1.5) return 0.7;
				if (rackEquivalentRatio > 1.5 && rackEquivalentRatio <= 1.75) return 0.75;
				if (rackEquivalentRatio > 1.75 && rackEquivalentRatio <= 2.0) return 0.77;
				if (rackEquivalentRatio > 2.0 && rackEquivalentRatio <= 2.25) return 0.8;
				if (rackEquivalentRatio > 2.25 && rackEquivalentRatio <= 2.5) return 0.83;
				if (rackEquivalentRatio > 2.5 && rackEquivalentRatio <= 2.75) return 0.87;
				if (rackEquivalentRatio > 2.75 && rackEquivalentRatio <= 3.0) return 0.9;
				if (rackEquivalentRatio > 3.0 && rackEquivalentRatio <= 3.25) return 0.93;
				return 0.97;
			}
		}
		/// <summary>
		/// Параметры кинематики шестерни ГОСТ 1643
		/// </summary>
		internal class KinematicsPinionParam
		{
			/// <summary>
			/// ParameterFdashi is computed as ParameterFp plus the pinion f_f once F_p is found; Fp
			/// and Fpk come from their own tables, and Fr, Fc, FdoubleDashi and FupsilonW from GOST
			/// 1643 table 6.
			/// </summary>
			public AccuracyDataObj ParameterFdashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterFr { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterFc { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterFdoubleDashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterFupsilonW { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterFpk { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterFp { get; set; } = new AccuracyDataObj();
		}
		/// <summary>
		/// Параметры плавности рейки ГОСТ 10242
		/// </summary>
		internal class SmoothOperationRackParam
		{
			/// <summary>
			/// The rack f_pb is not looked up; CalculateParam copies the pinion f_pb Value into it.
			/// The other four come from GOST 10242 table 9 by the rack smooth-operation grade.
			/// </summary>
			public AccuracyDataObj Param_fdashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Param_fpt { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Param_ff { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Param_fDoubledashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_fpb { get; set; } = new AccuracyDataObj();
		}
		/// <summary>
		/// Параметры плавности по выбранному ГОСТ каталогу
		/// </summary>
		internal class SmoothOperationPinionParam
		{
			/// <summary>
			/// Parameter_fzz is computed from fzz0 by
			/// StandardAccuracySmoothOperation.Calculation_fzz, and Parameter_fzk is looked up only
			/// when zkr exceeds the rack equivalent ratio; the rest are plain table values for the
			/// pinion smooth-operation grade.
			/// </summary>
			public AccuracyDataObj Parameter_fdashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_fpb { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_fpt { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_ff { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_fDoubledashi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_fzz0 { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_fzz { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Parameter_fzk { get; set; } = new AccuracyDataObj();
		}
		/// <summary>
		/// Параметры контакта ГОСТ 10242
		/// </summary>
		internal class ContactParam
		{
			/// <summary>
			/// Fbeta can be written twice, first from the "f_beta" column and then from the
			/// "F_beta" column of the same table, the later successful lookup winning. Fk holds the
			/// smaller of the table f_k and a computed value when the overlap coefficient is at
			/// most 0.80.
			/// </summary>
			public AccuracyDataObj Fbeta { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Param_fx { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Param_fy { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Fk { get; set; } = new AccuracyDataObj();
		}
		/// <summary>
		/// Параметры бокового зазора
		/// </summary>
		internal class Backlash
		{
			/// <summary>
			/// Groups the general, rack and pinion backlash slots as a standalone nested type
			/// rather than a property of RackStandardAccuracyParameters.
			/// </summary>
			public BacklashGeneralParam BacklashGeneral { get; set; } = new BacklashGeneralParam();
			public BacklashRackParam BacklashRack { get; set; } = new BacklashRackParam();
			public BacklashPinionParam BacklashPinion { get; set; } = new BacklashPinionParam();
		}
		/// <summary>
		/// Общие параметры бокового зазора
		/// </summary>
		internal class BacklashGeneralParam
		{
			public AccuracyDataObj Param_j_nmin { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj Param_fa { get; set; } = new AccuracyDataObj();
		}
		/// <summary>
		/// Параметры бокового зазора рейки
		/// </summary>
		internal class BacklashRackParam
		{
			public AccuracyDataObj ParameterEHs { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterTH { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterEss { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterTs { get; set; } = new AccuracyDataObj();
		}
		/// <summary>
		/// Параметры бокового зазора шестерни
		/// </summary>
		internal class BacklashPinionParam
		{
			public AccuracyDataObj ParameterEHsi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterTH { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterEWsi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterEWmsi { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterTWm { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterTW { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterEcs { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterTc { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterEalfaDoubledash_s { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterEalfaDoubledash_i { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterEMs { get; set; } = new AccuracyDataObj();
			public AccuracyDataObj ParameterTM { get; set; } = new AccuracyDataObj();
		}
		/// <summary>
		/// Доп классы точности
		/// </summary>
		internal class AdditionalAccuracyClasses
		{
			/// <summary>
			/// Defaults only; CalculateParam always overwrites both, from the pairing type or from
			/// the user's custom choice.
			/// </summary>
			public CenterDistanceAccuracyClassGost10242 CenterDistanceAccuracyClassGost10242 { get; set; } = CenterDistanceAccuracyClassGost10242.IV;
			public BacklashAccuracyTypeGost10242 BacklashAccuracyTypeGost10242 { get; set; } = BacklashAccuracyTypeGost10242.c;
		}
		/// <summary>
		/// Стандартизованные числа точности и 
		///
		///доп точности
		/// </summary>
		internal class StandardAccuracyNumbers
		{
			/// <summary>
			/// These windows are filled only when NormFilterRange is set; otherwise they keep
			/// whatever AccuracyNormRangeLimits starts with.
			/// </summary>
			public AccuracyNormRangeLimits SmoothRangeLimits { get; set; } = new AccuracyNormRangeLimits();
			public AccuracyNormRangeLimits ContactRangeLimits { get; set; } = new AccuracyNormRangeLimits();
			public AccuracyNormRangeLimits CouplingRangeLimits { get; set; } = new AccuracyNormRangeLimits();
			/// <summary>
			/// The grades are recorded before the filter block runs, so they hold the chosen
			/// grades, not the clamped ones.
			/// </summary>
			public int AccuracyGradeKinematicsPinion { get; set; }
			public int AccuracyGradeSmoothOperationPinion { get; set; }
			public int AccuracyGradeKinematicsRack { get; set; }
			public int AccuracyGradeSmoothOperationRack { get; set; }
			public int AccuracyGradeContact { get; set; }
		}
		// calculation
		public static GostStandardizedAccuracyAnalysisDataRack CalculateParam(DialogData data, NominalOffsets nominalOffsets,
			TFlex.Gears.Cylindrical.Calculation.EstimatedParameters estimatedParameters,
			TFlex.Gears.Cylindrical.Calculation.Diameters diameters,
			TFlex.Gears.Cylindrical.Calculation.TypeModelData typeModelData,
			TFlex.Gears.Cylindrical.Calculation.GearingBorders gearingBorders)
		{
			// Built fresh on each call and returned only through the mapping at the end.
			var rackParameters = new RackStandardAccuracyParameters();
			var standardValuesLoader = StandardValuesLoader.Instance;
			// Chevron presence changes the overlap coefficient used for f_k and the f_zz
			// calculation.
			bool hasChevron = data.ChevronInput.HasChevron;

			#region Подбор степеней точности
			int accuracyGradeKinematicsPinion;
			int accuracyGradeKinematicsRack;
			int accuracyGradeSmoothOperationPinion;
			int accuracyGradeSmoothOperationRack;
			int accuracyGradeContact;
			// With one common grade, all five norms use RackGostAccuracyGrade; otherwise each norm
			// reads its own RackGost property.
			if (data.AccuracyAnalysisParameters.RackGost.DifferentAccuracyGrade == false)
			{
				accuracyGradeKinematicsPinion = data.AccuracyAnalysisParameters.RackGostAccuracyGrade;
				accuracyGradeKinematicsRack = data.AccuracyAnalysisParameters.RackGostAccuracyGrade;
				accuracyGradeSmoothOperationPinion = data.AccuracyAnalysisParameters.RackGostAccuracyGrade;
				accuracyGradeSmoothOperationRack = data.AccuracyAnalysisParameters.RackGostAccuracyGrade;
				accuracyGradeContact = data.AccuracyAnalysisParameters.RackGostAccuracyGrade;
			}
			else
			{
				bool isVariantUserError = true;
				accuracyGradeKinematicsPinion = data.AccuracyAnalysisParameters.RackGost.KinematicsAccuracyGradePinion;
				accuracyGradeKinematicsRack = data.AccuracyAnalysisParameters.RackGost.KinematicsAccuracyGradeRack;
				if (data.AccuracyAnalysisParameters.RackGost.KinematicsAccuracyGradeRackUser && isVariantUserError)
				{
					accuracyGradeKinematicsRack = data.AccuracyAnalysisParameters.RackGost.KinematicsAccuracyGradeRack;
				}
				accuracyGradeSmoothOperationPinion = data.AccuracyAnalysisParameters.RackGost.SmoothOperationAccuracyGradePinion;
				accuracyGradeSmoothOperationRack = data.AccuracyAnalysisParameters.RackGost.SmoothOperationAccuracyGradeRack;
				if (data.AccuracyAnalysisParameters.RackGost.SmoothOperationAccuracyGradeRackUser && isVariantUserError)
				{
					accuracyGradeSmoothOperationRack = data.AccuracyAnalysisParameters.RackGost.SmoothOperationAccuracyGradeRack;
				}
				accuracyGradeContact = data.AccuracyAnalysisParameters.RackGost.ContactAccuracyGrade;
			}
			#endregion
			#region Доп классы точности
			CenterDistanceAccuracyClassGost10242 centerDistanceAccuracyClassGost10242;
			bool isCustomCenterDistanceAccuracyClass = data.AccuracyAnalysisParameters.RackGost.CustomCenterDistanceAccuracyClass;
			var pairingsTypeGost10242 = data.AccuracyAnalysisParameters.RackGost.PairingsType;
			// Unless the user picked a class, the centre-distance class follows the pairing type:
			// A gives VI, B gives V, C gives IV, D gives III, and any other value gives II.
			if (isCustomCenterDistanceAccuracyClass == false)
			{
				if (pairingsTypeGost10242 == PairingsTypeGost10242.A)
				{
					centerDistanceAccuracyClassGost10242 = CenterDistanceAccuracyClassGost10242.VI;
				}
				else if (pairingsTypeGost10242 == PairingsTypeGost10242.B)
				{
					centerDistanceAccuracyClassGost10242 = CenterDistanceAccuracyClassGost10242.V;
				}
				else if (pairingsTypeGost10242 == PairingsTypeGost10242.C)
				{
					centerDistanceAccuracyClassGost10242 = CenterDistanceAccuracyClassGost10242.IV;
				}
				else if (pairingsTypeGost10242 == PairingsTypeGost10242.D)
				{
					centerDistanceAccuracyClassGost10242 = CenterDistanceAccuracyClassGost10242.III;
				}
				else
				{
					centerDistanceAccuracyClassGost10242 = CenterDistanceAccuracyClassGost10242.II;//E
				}
			}
			else
			{
				centerDistanceAccuracyClassGost10242 = data.AccuracyAnalysisParameters.RackGost.CenterDistanceAccuracyClass;
			}
			rackParameters.AdditionalAccuracy.CenterDistanceAccuracyClassGost10242 = centerDistanceAccuracyClassGost10242;

			BacklashAccuracyTypeGost10242 backlashAccuracyTypeGost10242;
			bool isCustomBacklashAccuracyType = data.AccuracyAnalysisParameters.RackGost.CustomBacklashAccuracyType;
			// The backlash type follows the same pairing rule unless customised: A, B, C and D map
			// to a, b, c and d, and anything else maps to h.
			if (isCustomBacklashAccuracyType == false)
			{
				if (pairingsTypeGost10242 == PairingsTypeGost10242.A)
				{
					backlashAccuracyTypeGost10242 = BacklashAccuracyTypeGost10242.a;
				}
				else if (pairingsTypeGost10242 == PairingsTypeGost10242.B)
				{
					backlashAccuracyTypeGost10242 = BacklashAccuracyTypeGost10242.b;
				}
				else if (pairingsTypeGost10242 == PairingsTypeGost10242.C)
				{
					backlashAccuracyTypeGost10242 = BacklashAccuracyTypeGost10242.c;
				}
				else if (pairingsTypeGost10242 == PairingsTypeGost10242.D)
				{
					backlashAccuracyTypeGost10242 = BacklashAccuracyTypeGost10242.d;
				}
				else
				{
					backlashAccuracyTypeGost10242 = BacklashAccuracyTypeGost10242.h;//E
				}
			}
			else
			{
				backlashAccuracyTypeGost10242 = data.AccuracyAnalysisParameters.RackGost.BacklashAccuracyType;
			}
			rackParameters.AdditionalAccuracy.BacklashAccuracyTypeGost10242 = backlashAccuracyTypeGost10242;
			#endregion

			rackParameters.AccuracyNumbers.AccuracyGradeContact = accuracyGradeContact;
			rackParameters.AccuracyNumbers.AccuracyGradeKinematicsPinion = accuracyGradeKinematicsPinion;
			rackParameters.AccuracyNumbers.AccuracyGradeSmoothOperationPinion = accuracyGradeSmoothOperationPinion;
			rackParameters.AccuracyNumbers.AccuracyGradeKinematicsRack = accuracyGradeKinematicsRack;
			rackParameters.AccuracyNumbers.AccuracyGradeSmoothOperationRack = accuracyGradeSmoothOperationRack;

			#region //Фильтрация числовых значений на основе пределов точности колеса и шестерни на заданном диапазоне
			// The filter builds windows of admissible grades for the smooth, contact and coupling
			// norms. The wheel window runs from 2 below to 1 above the rack kinematics grade,
			// clamped to the general range 3..12. Example: grade 4 gives 2..5, clamped to 3..5;
			// grade 12 gives 10..13, clamped to 10..12.
			if (data.AccuracyAnalysisParameters.RackGost.NormFilterRange)
			{
				AccuracyNormRangeLimits smoothRangeLimits = rackParameters.AccuracyNumbers.SmoothRangeLimits;
				AccuracyNormRangeLimits contactRangeLimits = rackParameters.AccuracyNumbers.ContactRangeLimits;
				AccuracyNormRangeLimits couplingRangeLimits = rackParameters.AccuracyNumbers.CouplingRangeLimits;

				smoothRangeLimits.GeneralNormLimits.UpperLimit = 12;
				smoothRangeLimits.GeneralNormLimits.LowerLimit = 3;
				smoothRangeLimits.CurrentLimitsWheel.UpperLimit = accuracyGradeKinematicsRack + 1;
				smoothRangeLimits.CurrentLimitsWheel.LowerLimit = accuracyGradeKinematicsRack - 2;
				if (smoothRangeLimits.CurrentLimitsWheel.UpperLimit > smoothRangeLimits.GeneralNormLimits.UpperLimit)
				{
					smoothRangeLimits.CurrentLimitsWheel.UpperLimit = smoothRangeLimits.GeneralNormLimits.UpperLimit;
				}
				if (smoothRangeLimits.CurrentLimitsWheel.LowerLimit < smoothRangeLimits.GeneralNormLimits.LowerLimit)
				{
					smoothRangeLimits.CurrentLimitsWheel.LowerLimit = smoothRangeLimits.GeneralNormLimits.LowerLimit;
				}

				// The pinion window's upper end comes from the pinion kinematics grade plus 1, while its
				// lower end comes from the pinion kinematics grade minus 2. Both ends are clamped
				// to 3..12.
				smoothRangeLimits.CurrentLimitsPinion.UpperLimit = accuracyGradeKinematicsPinion + 1;
				smoothRangeLimits.CurrentLimitsPinion.LowerLimit = accuracyGradeKinematicsPinion - 2;


				if (smoothRangeLimits.CurrentLimitsPinion.UpperLimit > smoothRangeLimits.GeneralNormLimits.UpperLimit)
				{
					smoothRangeLimits.CurrentLimitsPinion.UpperLimit = smoothRangeLimits.GeneralNormLimits.UpperLimit;
				}

				if (smoothRangeLimits.CurrentLimitsPinion.LowerLimit < smoothRangeLimits.GeneralNormLimits.LowerLimit)
				{
					smoothRangeLimits.CurrentLimitsPinion.LowerLimit = smoothRangeLimits.GeneralNormLimits.LowerLimit;
				}

				// Each smooth-operation grade is pulled into its own window: the pinion grade into
				// the pinion window and the rack grade into the wheel window. Example: pinion
				// kinematics grade 7 gives the window 5..8, so a pinion smooth grade of 10 becomes
				// 8.
				int minTemp_SmoothOperation = accuracyGradeSmoothOperationPinion;
				int maxTemp_SmoothOperation = accuracyGradeSmoothOperationRack;

				if (smoothRangeLimits.CurrentLimitsPinion.UpperLimit < accuracyGradeSmoothOperationPinion)
				{
					minTemp_SmoothOperation = smoothRangeLimits.CurrentLimitsPinion.UpperLimit;
				}

				if (smoothRangeLimits.CurrentLimitsPinion.LowerLimit > accuracyGradeSmoothOperationPinion)
				{
					minTemp_SmoothOperation = smoothRangeLimits.CurrentLimitsPinion.LowerLimit;
				}

				if (smoothRangeLimits.CurrentLimitsWheel.UpperLimit < accuracyGradeSmoothOperationRack)
				{
					maxTemp_SmoothOperation = smoothRangeLimits.CurrentLimitsWheel.UpperLimit;
				}

				if (smoothRangeLimits.CurrentLimitsWheel.LowerLimit > accuracyGradeSmoothOperationRack)
				{
					maxTemp_SmoothOperation = smoothRangeLimits.CurrentLimitsWheel.LowerLimit;
				}

				// The gearing class is the larger of the two clamped grades, except in SingleGear
				// mode where only the pinion value counts. Example: pinion 8 and rack 6 give 8;
				// pinion 5 and rack 9 give 9, or 5 in SingleGear mode.
				int accuracyClassGearing = minTemp_SmoothOperation;
				if (maxTemp_SmoothOperation > minTemp_SmoothOperation)
				{
					accuracyClassGearing = maxTemp_SmoothOperation;
				}

				if (data.GearEditMode == GearEditMode.SingleGear)
				{
					accuracyClassGearing = minTemp_SmoothOperation;
				}

				// The contact window runs from 3 up to the gearing class, with the upper end
				// capped at 12.
				contactRangeLimits.GeneralNormLimits.UpperLimit = 12;
				contactRangeLimits.GeneralNormLimits.LowerLimit = 3;
				contactRangeLimits.CurrentLimitsGearing.UpperLimit = accuracyClassGearing;
				contactRangeLimits.CurrentLimitsGearing.LowerLimit = 3;

				if (contactRangeLimits.CurrentLimitsGearing.UpperLimit > contactRangeLimits.GeneralNormLimits.UpperLimit)
				{
					contactRangeLimits.CurrentLimitsGearing.UpperLimit = contactRangeLimits.GeneralNormLimits.UpperLimit;
				}

				// The coupling window always ends at 6, and its lower end steps up with the
				// gearing class: up to 7 gives 1, 8 gives 3, 9 gives 4, 10 gives 5, and 12 or more
				// gives 6.
				couplingRangeLimits.GeneralNormLimits.UpperLimit = 6;
				couplingRangeLimits.GeneralNormLimits.LowerLimit = 1;
				couplingRangeLimits.CurrentLimitsGearing.UpperLimit = 6;
				if (accuracyClassGearing <= 7)
				{
					couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 1;
				}

				if (accuracyClassGearing <= 8 && accuracyClassGearing > 7)
				{
					couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 3;
				}

				if (accuracyClassGearing <= 9 && accuracyClassGearing > 8)
				{
					couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 4;
				}

				if (accuracyClassGearing <= 10 && accuracyClassGearing > 9)
				{
					couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 5;
				}

				if (accuracyClassGearing >= 12)
				{
					couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 6;
				}
			}
			#endregion

			// RackLenght is the size key for the rack F_p and F_pg lookups, and the teeth count
			// feeds f_zz0, zkr and the pitch arc length.
			double diameterPinion = diameters.PinionPitchDiameter;
			double rackLength = typeModelData.RackLenght;
			double pinionTeethCount = typeModelData.PinionTeethNumber;
			double rackTeethCount = typeModelData.RackTeethNumber;

			// A NaN pitch diameter becomes 0 and a NaN teeth count becomes 1, so the
			// diameter-keyed lookups and the zkr division get finite inputs.
			if (double.IsNaN(diameterPinion))
			{
				diameterPinion = 0;
			}

			if (double.IsNaN(pinionTeethCount))
			{
				pinionTeethCount = 1;
			}

			#region Расчетные данные по плавности шестерни
			#region //Нормы плавности шестерни ГОСТ 1643-81
			// par is shared by every lookup below and each call overwrites it, so any read of it
			// must follow its own lookup directly.
			double par;
			if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinion, "f_pb", estimatedParameters.Module,
				diameterPinion, out par, false, true))
			{
				rackParameters.SmoothOperationPinion.Parameter_fpb.SetStandardValue(par);
			}
			// Runs whether or not the f_pb lookup succeeded, copying whatever Value the pinion
			// slot holds, through Value rather than SetStandardValue.
			rackParameters.SmoothOperationRack.Parameter_fpb.Value = rackParameters.SmoothOperationPinion.Parameter_fpb.Value;

			var RackParam_fbeta10242 = 0.0;
			#region //Нормы контакта рейки ГОСТ 10242-83 Норма f_beta
			if (standardValuesLoader.Gost10242Table10.TryGetValue(accuracyGradeContact, "f_beta", estimatedParameters.Module, typeModelData.WorkDepth, out par, false, true))
			{
				rackParameters.Contact.Fbeta.SetStandardValue(par);
			}
			// Assigned outside the if, so it takes whatever TryGetValue wrote to par even when
			// that lookup failed; only the f_k branch below reads it.
			RackParam_fbeta10242 = par;
			#endregion
			#region //Нормы контакта рейки ГОСТ 10242-83 Норма f_bk зубьев
			// The f_k limit comes from GOST 1643 table 11, keyed by contact grade, module and work
			// depth. At an overlap coefficient of 0.80 or less, ParameterFkE gives a second
			// candidate and the smaller one wins. Example: a table value of 20 and a computed 15
			// store 15; an overlap of 0.9 stores 20 directly. Fk is written through Value, not
			// SetStandardValue.
			if (standardValuesLoader.Gost1643Table11.TryGetValue(accuracyGradeContact, "f_k", estimatedParameters.Module, typeModelData.WorkDepth, out par, false, true))
			{
				double overlapCoefficient = OverlapCoefficientGost.EpsilonBeta(estimatedParameters, typeModelData, hasChevron);
				if (overlapCoefficient <= 0.80)
				{
					double par2 = StrengthCalculationAccuracyParam.ParameterFkE(overlapCoefficient, RackParam_fbeta10242);
					if (par2 <= par)
					{
						rackParameters.Contact.Fk.Value = par2;
					}
					else
					{
						rackParameters.Contact.Fk.Value = par;
					}
				}
				else
				{
					rackParameters.Contact.Fk.Value = par;
				}
			}
			#endregion
			#region Нормы плавности шестерни ГОСТ 1643-81 Норма f_dash_i
			if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinion, "f_dash_i", estimatedParameters.Module,
				diameterPinion, out par, false, true))
			{
				rackParameters.SmoothOperationPinion.Parameter_fdashi.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности рейки ГОСТ 10242-83 Норма f_dash_i
			// Rack smooth norms come from GOST 10242 table 9, keyed by the rack smooth-operation
			// grade and module with no diameter, unlike the pinion lookups in GOST 1643 table 8.
			if (standardValuesLoader.Gost10242Table9.TryGetValue(accuracyGradeSmoothOperationRack, "f_dash_i", 5, estimatedParameters.Module,
				out par, false, true))
			{
				rackParameters.SmoothOperationRack.Param_fdashi.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности шестерни ГОСТ 1643-81 Норма f_pt
			if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinion, "f_pt",
				estimatedParameters.Module, diameterPinion, out par, false, true))
			{
				rackParameters.SmoothOperationPinion.Parameter_fpt.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности рейки ГОСТ 10242-83 Норма f_pt
			if (standardValuesLoader.Gost10242Table9.TryGetValue(accuracyGradeSmoothOperationRack, "f_pt", 5, estimatedParameters.Module, out par, false, true))
			{
				rackParameters.SmoothOperationRack.Param_fpt.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности шестерни ГОСТ 1643-81 Норма f_f
			// The pinion f_f must be looked up before the F_p block below, which adds it into the
			// pinion F'i.
			if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinion, "f_f", estimatedParameters.Module, diameterPinion, out par, false, true))
			{
				rackParameters.SmoothOperationPinion.Parameter_ff.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности рейки ГОСТ 10242-83 Норма f_f
			// The rack f_f slot is filled from the "f_f" column of the same table.
			if (standardValuesLoader.Gost10242Table9.TryGetValue(accuracyGradeSmoothOperationRack, "f_f", 5, estimatedParameters.Module, out par, false, true))
			{
				rackParameters.SmoothOperationRack.Param_ff.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности шестерни ГОСТ 1643-81 Норма f_doubledash_i 
			if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperationPinion, "f_doubledash_i", estimatedParameters.Module, diameterPinion, out par, false, true))
			{
				rackParameters.SmoothOperationPinion.Parameter_fDoubledashi.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности рейки ГОСТ 10242-83 Норма f_doubledash_i
			if (standardValuesLoader.Gost10242Table9.TryGetValue(accuracyGradeSmoothOperationRack, "f_doubledash_i", 5, estimatedParameters.Module, out par, false, true))
			{
				rackParameters.SmoothOperationRack.Param_fDoubledashi.SetStandardValue(par);
			}
			#endregion
			#region Нормы плавности ГОСТ 1643-81 Норма f_zz0
			// f_zz0 is keyed by module and pinion teeth count, and Parameter_fzz is computed only
			// when it is found, so a failed lookup leaves both slots unwritten.
			if (standardValuesLoader.Gost1643Table9.TryGetValue(accuracyGradeSmoothOperationPinion,
				"f_zz0",
				estimatedParameters.Module, pinionTeethCount, out par, false, true))
			{
				rackParameters.SmoothOperationPinion.Parameter_fzz0.SetStandardValue(par);
				rackParameters.SmoothOperationPinion.Parameter_fzz.Value = StandardAccuracySmoothOperation.Calculation_fzz(accuracyGradeSmoothOperationPinion, estimatedParameters, typeModelData, par, hasChevron);

			}
			#endregion
			#region Нормы плавности шестерни ГОСТ 1643-81 Норма f_zk
			// zkr is the pinion teeth count divided by 6 and rounded up; 20 teeth give ceil(3.33)
			// = 4. The module picks the table variant (up to 6.3, or above), and f_zk is looked up
			// only when zkr exceeds the rack equivalent ratio; otherwise Parameter_fzk is left
			// untouched.
			double zkr = Math.Ceiling(pinionTeethCount / 6.0);

			if (estimatedParameters.Module <= 6.3)
			{
				if (zkr > typeModelData.RackEquivalentRatio)
				{
					if (standardValuesLoader.Gost1643Table10ModuleVariant1.TryGetValue(accuracyGradeSmoothOperationPinion,
						"f_zkr",
						zkr,
						estimatedParameters.Module, out par, false, true))
					{
						rackParameters.SmoothOperationPinion.Parameter_fzk.SetStandardValue(par);
					}
				}
			}
			else
			{
				if (zkr > typeModelData.RackEquivalentRatio)
				{
					if (standardValuesLoader.Gost1643Table10ModuleVariant2.TryGetValue(accuracyGradeSmoothOperationPinion,
						"f_zkr",
						zkr,
						estimatedParameters.Module, out par, false, true))
					{
						rackParameters.SmoothOperationPinion.Parameter_fzk.SetStandardValue(par);
					}
				}
			}
			#endregion
			#endregion
			#region Нормы кинематики шестерни ГОСТ 1643-81Норма Fr
			// Pinion kinematics norms use the pinion kinematics grade, the module and the pitch
			// diameter; a failed lookup leaves its slot unchanged.
			if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematicsPinion, "F_r", estimatedParameters.Module,
				diameterPinion, out par, false, true))
			{
				rackParameters.KinematicsPinion.ParameterFr.SetStandardValue(par);
			}
			#endregion
			#region Нормы кинематики рейки ГОСТ 10242-83 Норма Fr
			// Rack F_r and F''i come from GOST 10242 table 7 by the rack kinematics grade.
			if (standardValuesLoader.Gost10242Table7.TryGetValue(accuracyGradeKinematicsRack, "F_r", 5, estimatedParameters.Module, out par, false, true))
			{
				rackParameters.KinematicsRack.Fr.SetStandardValue(par);
			}
			#endregion
			#region Нормы кинематики шестерни ГОСТ 1643-81Норма Fc
			if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematicsPinion, "F_c", estimatedParameters.Module,
				diameterPinion, out par, false, true))
			{
				rackParameters.KinematicsPinion.ParameterFc.SetStandardValue(par);
			}
			#endregion
			#region Нормы кинематики шестерни ГОСТ 1643-81Норма Fdoubledash_i
			if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematicsPinion, "F_doubledash_i",
				estimatedParameters.Module, diameterPinion, out par, false, true))
			{
				rackParameters.KinematicsPinion.ParameterFdoubleDashi.SetStandardValue(par);
			}
			#endregion
			#region Нормы кинематики рейки ГОСТ 10242-83 Норма Fdoubledash_i
			if (standardValuesLoader.Gost10242Table7.TryGetValue(accuracyGradeKinematicsRack, "F_doubledash_i", 5, estimatedParameters.Module, out par, false, true))
			{
				rackParameters.KinematicsRack.FdoubleDashi.SetStandardValue(par);
			}
			#endregion
			#region Нормы кинематики шестерни ГОСТ 1643-81Норма Fupsilon_w
			if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematicsPinion, "F_upsilon_W",
				estimatedParameters.Module, diameterPinion, out par, false, true))
			{
				rackParameters.KinematicsPinion.ParameterFupsilonW.SetStandardValue(par);
			}
			#endregion
			#region Нормы кинематики шестерни ГОСТ 1643-81Норма Fp
			// The pinion F'i is F_p plus f_f and is written only when F_p is found; F_p of 30 and
			// f_f of 12 give 42.
			if (standardValuesLoader.Gost1643Table7fp.TryGetValue(accuracyGradeKinematicsPinion, "F_p", estimatedParameters.Module,
				diameterPinion, out par, false, true))
			{
				rackParameters.KinematicsPinion.ParameterFp.SetStandardValue(par);
				rackParameters.KinematicsPinion.ParameterFdashi.Value = rackParameters.KinematicsPinion.ParameterFp.Value + rackParameters.SmoothOperationPinion.Parameter_ff.Value;
			}
			#endregion
			#region Нормы кинематики рейки ГОСТ 10242-83 Норма Fp
			// Rack F_p and F_pg are keyed by module and rack length rather than by a diameter.
			if (standardValuesLoader.Gost10242Table6.TryGetValue(accuracyGradeKinematicsRack, "F_p", estimatedParameters.Module, rackLength, out par, false, true))
			{
				rackParameters.KinematicsRack.Fp.SetStandardValue(par);
				// The rack F'i is likewise F_p + f_f, using the rack f_f value
				// noted above. It is only updated when the F_p lookup succeeds.
				rackParameters.KinematicsRack.Fdashi.Value = rackParameters.KinematicsRack.Fp.Value + rackParameters.SmoothOperationRack.Param_ff.Value;
			}
			#endregion
			#region calculate Fdashi0  //ГОСТ 10242-83 Норма кинематики Fdashi0
			// Computed unconditionally from the current pinion and rack F'i values, so it runs
			// even when either F_p lookup failed. Example: a ratio of 1.1 gives K = 0.67, and F'i
			// values of 40 and 60 give 0.67 × 100 = 67.
			var paramFdashi0 = RackStandardAccuracyParameters.KinematicsRackParam.Fdashi0CoeffK(typeModelData.RackEquivalentRatio) * (rackParameters.KinematicsPinion.ParameterFdashi.Value + rackParameters.KinematicsRack.Fdashi.Value);
			rackParameters.KinematicsRack.Fdashi0.Value = paramFdashi0;
			#endregion
			#region Нормы кинематики рейки ГОСТ 10242-83 Норма Fpg
			if (standardValuesLoader.Gost10242Table6.TryGetValue(accuracyGradeKinematicsRack, "F_pg", estimatedParameters.Module, rackLength, out par, false, true))
			{
				rackParameters.KinematicsRack.Fpg.SetStandardValue(par);
			}
			#endregion
			#region Нормы кинематики шестерни ГОСТ 1643-81 Норма Fpk
			// PitchArcLength6 turns the teeth count and diameter into the length key for the F_pk
			// table.
			double par2_length = StandardAccuracyKinematics.PitchArcLength6(pinionTeethCount, diameterPinion);
			if (standardValuesLoader.Gost1643Table7fpk.TryGetValue(accuracyGradeKinematicsPinion, "F_pk", estimatedParameters.Module,
				par2_length, out par, false, true))
			{
				rackParameters.KinematicsPinion.ParameterFpk.SetStandardValue(par);
			}
			#endregion

			#region
			// f_x, f_y and F_beta share GOST 10242 table 10 with f_beta, keyed by contact grade,
			// module and work depth. A successful F_beta lookup overwrites the Fbeta stored from
			// f_beta, after f_beta has already been used for f_k.
			if (standardValuesLoader.Gost10242Table10.TryGetValue(accuracyGradeContact, "f_x", estimatedParameters.Module, typeModelData.WorkDepth, out par, false, true))
			{
				rackParameters.Contact.Param_fx.SetStandardValue(par);
			}

			if (standardValuesLoader.Gost10242Table10.TryGetValue(accuracyGradeContact, "f_y", estimatedParameters.Module, typeModelData.WorkDepth, out par, false, true))
			{
				rackParameters.Contact.Param_fy.SetStandardValue(par);
			}

			if (standardValuesLoader.Gost10242Table10.TryGetValue(accuracyGradeContact, "F_beta", estimatedParameters.Module, typeModelData.WorkDepth, out par, false, true))
			{
				rackParameters.Contact.Fbeta.SetStandardValue(par);
			}
			#endregion
			#endregion
			return MapToGostStandardizedAccuracyAnalysisData(rackParameters);
		}

		/// <summary>
		/// Copies slot references, not values: AccuracyDataObj is a class, since its Value is set
		/// through property chains, so the result shares slot objects and the AccuracyNumbers
		/// instance with rackParameters.
		/// </summary>
		public static GostStandardizedAccuracyAnalysisDataRack MapToGostStandardizedAccuracyAnalysisData(
			RackStandardAccuracyParameters rackParameters)
		{
			// The nested braces without new assign into group objects the result already holds, so
			// its constructor must create them; the two accuracy enums are copied by value.
			var standardizedAccuracyAnalysisDataRack = new GostStandardizedAccuracyAnalysisDataRack
			{
				Gost10242KinematicsNormPinion =
				{
					ParameterFc = rackParameters.KinematicsPinion.ParameterFc,
					ParameterFp = rackParameters.KinematicsPinion.ParameterFp,
					ParameterFr = rackParameters.KinematicsPinion.ParameterFr,
					ParameterFpk = rackParameters.KinematicsPinion.ParameterFpk,
					ParameterFupsilonW = rackParameters.KinematicsPinion.ParameterFupsilonW,
					ParameterFdashi = rackParameters.KinematicsPinion.ParameterFdashi,
					ParameterFdoubleDashi = rackParameters.KinematicsPinion.ParameterFdoubleDashi
				},
				Gost10242KinematicsNormRack =
				{
					Fdashi = rackParameters.KinematicsRack.Fdashi,
					Fdashi0 = rackParameters.KinematicsRack.Fdashi0,
					FdoubleDashi = rackParameters.KinematicsRack.FdoubleDashi,
					Fp = rackParameters.KinematicsRack.Fp,
					Fpg = rackParameters.KinematicsRack.Fpg,
					Fr = rackParameters.KinematicsRack.Fr
				},

				Gost10242SmoothOperationsNormPinion =
				{
					Parameter_fdashi = rackParameters.SmoothOperationPinion.Parameter_fdashi,
					Parameter_fDoubledashi = rackParameters.SmoothOperationPinion.Parameter_fDoubledashi,
					Parameter_ff = rackParameters.SmoothOperationPinion.Parameter_ff,
					Parameter_fpb = rackParameters.SmoothOperationPinion.Parameter_fpb,
					Parameter_fpt = rackParameters.SmoothOperationPinion.Parameter_fpt,
					Parameter_fzk = rackParameters.SmoothOperationPinion.Parameter_fzk,
					Parameter_fzz = rackParameters.SmoothOperationPinion.Parameter_fzz,
					Parameter_fzz0 = rackParameters.SmoothOperationPinion.Parameter_fzz0
				},

				Gost10242SmoothOperationsNormRack =
				{
					Parameter_fpb = rackParameters.SmoothOperationRack.Parameter_fpb,
					Param_fdashi = rackParameters.SmoothOperationRack.Param_fdashi,
					Param_fDoubledashi = rackParameters.SmoothOperationRack.Param_fDoubledashi,
					Param_ff = rackParameters.SmoothOperationRack.Param_ff,
					Param_fpt = rackParameters.SmoothOperationRack.Param_fpt
				},

				Gost10242ContactsNormRack =
				{
					Fbeta = rackParameters.Contact.Fbeta,
					Param_fx = rackParameters.Contact.Param_fx,
					Param_fy = rackParameters.Contact.Param_fy,
					Fk = rackParameters.Contact.Fk
				},

				CenterDistanceAccuracyClassGost10242 =
					rackParameters.AdditionalAccuracy.CenterDistanceAccuracyClassGost10242,

				BacklashAccuracyTypeGost10242 =
					rackParameters.AdditionalAccuracy.BacklashAccuracyTypeGost10242,

				StandardAccuracyNumbersRack = rackParameters.AccuracyNumbers
			};
			return standardizedAccuracyAnalysisDataRack;
		}
	}
}
