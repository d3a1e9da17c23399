/*
 * Holds every input for a bevel gear pair: option flags, fragment paths, coordinate-system ids,
 * and ten groups of parameters, one property per group. GetInputParameters lists the parameter
 * objects in one fixed order. That order drives four things: holder creation with consecutive ids,
 * copying values from another instance, regenerating variables, and binding or releasing variable
 * references. Because entries are matched purely by position, two instances always line up entry
 * for entry. LoadIntermediate writes computed results from BevelGearData back into inputs the user
 * has not fixed, then judges the geometry from the diagnostic flags. UpgradeFromOldToLatestVersion
 * moves values stored under older proxy versions into their current parameters.
 */
namespace TFlex.Gears.Plugin.Bevel
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using TFlex.Model.Model3D;

	/// <summary>
	/// The parameterless constructor leaves holders uncreated, as XmlSerializer requires, and every
	/// property without XmlIgnore is written to XML. Code that builds an instance that way must
	/// call InitializeHolders itself before using the parameters' variable holders.
	/// </summary>
	public class GearingInput : IVariableHolder
	{
		/// <summary>
		/// Not persisted to XML. SetBySubcommandMode sets it to true, SetByOriginalMode sets it to
		/// false, and Assign copies it.
		/// </summary>
		[XmlIgnore]
		public bool IsInSubcommandMode { get; set; } = false;

		/// <summary>
		/// Starts at -1 and, like IsInSubcommandMode, is excluded from XML. In this class only
		/// Assign touches it.
		/// </summary>
		[XmlIgnore]
		public int CurrentOwnerSubCommandNumber { get; set; } = -1;
		/// <summary>
		/// Kept separately from PrototypeMode.IsDifferentObjectsMode; Assign copies both values.
		/// </summary>
		public bool IsDifferentObjectsMode { get; set; } = false;
		/// <summary>
		/// Assign copies its four values one by one, so each GearingInput keeps its own
		/// PrototypeMode object.
		/// </summary>
		public GearPrototypeModeByObject PrototypeMode { get; set; } = new GearPrototypeModeByObject();
		/// <summary>
		/// Both paths start empty and are changed in this class only by Assign.
		/// </summary>
		public string PinionRelativeFragmentPath { get; set; } = "";
		public string WheelRelativeFragmentPath { get; set; } = "";

		/// <summary>
		/// Local coordinate system ids for the tip pitch cones; Assign copies them along with the
		/// binding ids below.
		/// </summary>
		public ulong PinionTipPitchConeLcsId { get; set; } = 0;
		public ulong WheelTipPitchConeLcsId { get; set; } = 0;

		public ulong PinionBindingLcsId { get; set; } = 0;
		public ulong WheelBindingLcsId { get; set; } = 0;

		/// <summary>
		/// Per-gear rotation about Z in the assembly; Assign copies both.
		/// </summary>
		public double PinionZRotationInAssembly { get; set; } = 0;
		public double WheelZRotationInAssembly { get; set; } = 0;

		public bool IsGeometryFrozen { get; set; } = false;
		public bool IsBodyPrototypeMode { get; set; } = false;

		/// <summary>
		/// CheckVersion sets this to true, and no code in this class ever sets it back to false.
		/// </summary>
		public bool IsNewChamferRecalculation { get; set; } = false;

		public GearingInput() { }

		/// <summary>
		/// C# runs the property initializers before this body, so every group already exists when
		/// InitializeHolders walks GetInputParameters.
		/// </summary>
		public GearingInput(ProxyOperation owner)
		{
			InitializeHolders(owner);
		}

		/// <summary>
		/// Each group is created eagerly, so GetInputParameters can reach into nested members
		/// without null checks on a fresh instance.
		/// </summary>
		public GeometryCalcInput GeometryCalcInput { get; set; } = new GeometryCalcInput();
		public MainGearingInput MainGearingInput { get; set; } = new MainGearingInput();
		public StandardizedInput StandardizedInput { get; set; } = new StandardizedInput();
		public ToolInput ToolInput { get; set; } = new ToolInput();
		public PositioningInput PositioningInput { get; set; } = new PositioningInput();
		public PrecisionInput PrecisionInput { get; set; } = new PrecisionInput();
		public GeometryAnalysis GeometryAnalysis { get; set; } = new GeometryAnalysis();
		public OperatingInput OperatingInput { get; set; } = new OperatingInput();
		public StrengthInput StrengthInput { get; set; } = new StrengthInput();
		public AccuracyInput AccuracyInput { get; set; } = new AccuracyInput();

		/// <summary>
		/// Starts as true. LoadIntermediate recomputes it from the diagnostics after each
		/// intermediate load.
		/// </summary>
		public bool IsGeometryAcceptable { get; set; } = true;
		/// <summary>
		/// True only when all three hold: the GOST calculation standard, circular tooth form, and
		/// depthwise taper FormIII. If any one differs, the spiral angle is not offered for
		/// selection.
		/// </summary>
		public bool CanSpiralAngleBeSelectable
		{
			get
			{
				return GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73 &&
					GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Circle &&
					StandardizedInput.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormIII;
			}
		}

		/// <summary>
		/// Copied through its own Assign, so this instance keeps its own binding object.
		/// </summary>
		public BevelGearingOnPluginBinding OnPluginBindingParam { get; set; } = new BevelGearingOnPluginBinding();

		/// <summary>
		/// Gives each listed parameter a holder whose id is its position plus
		/// BevelGearPair.ParametersOffset. For example, Module gets offset+0. The first null entry,
		/// at position 66, uses up offset+66, so Wheel.YieldStrength gets offset+67. Inserting an
		/// entry anywhere except the end shifts the id of every entry after it.
		/// </summary>
		public void InitializeHolders(ProxyOperation owner)
		{
			int id = BevelGearPair.ParametersOffset;

			foreach (var param in GetInputParameters())
			{
				// Null entries get no holder.
				if (param != null)
					param.CreateHolder(id, owner);

				// The counter advances even for null entries, so their ids stay reserved and later
				// ids do not move.
				id++;
			}
		}

		/// <summary>
		/// A lazy iterator. Each enumeration reads the group properties as they are at that moment,
		/// so groups replaced after construction are picked up. Positions must stay stable:
		/// InitializeHolders uses them as ids, and SetInputParameters and ApplyReferences pair two
		/// instances by them.
		/// </summary>
		private IEnumerable<InputParameter> GetInputParameters()
		{
			yield return GeometryCalcInput.Module;
			yield return MainGearingInput.SpiralAngle;
			yield return MainGearingInput.ShaftAngle;
			yield return MainGearingInput.HypoidShift;
			yield return MainGearingInput.GearRatio;
			yield return MainGearingInput.PinionTeethNumber;
			yield return MainGearingInput.GearTeethNumber;
			yield return MainGearingInput.PinionDepth;
			yield return MainGearingInput.GearDepth;
			yield return MainGearingInput.Backlash;
			yield return StandardizedInput.Type1.ProfileShiftCoefficient;
			yield return StandardizedInput.Type1.BasicCrownGearAddendumFactor;
			yield return StandardizedInput.Type1.BasicCrownGearDedendumFactor;
			yield return StandardizedInput.Type1.ThicknessModificationCoefficient;
			yield return StandardizedInput.Type2.MeanAddendumFactorOfWheel;
			yield return StandardizedInput.Type2.DepthFactor;
			yield return StandardizedInput.Type2.ClearanceFactor;
			yield return StandardizedInput.Type2.ThicknessFactor;
			yield return StandardizedInput.PressureAngle;
			yield return ToolInput.CuttingRadius;
			yield return ToolInput.NumberOfBladeGroups;
			yield return PositioningInput.ChamferParameters.Pinion.FirstOffset;
			yield return PositioningInput.ChamferParameters.Pinion.SecondOffset;
			yield return PositioningInput.ChamferParameters.Pinion.Angle;
			yield return PositioningInput.ChamferParameters.Gear.FirstOffset;
			yield return PositioningInput.ChamferParameters.Gear.SecondOffset;
			yield return PositioningInput.ChamferParameters.Gear.Angle;
			yield return PositioningInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
			yield return PositioningInput.ChamferParameters.PinionRight.Parameters.SecondOffset;
			yield return PositioningInput.ChamferParameters.PinionRight.Parameters.Angle;
			yield return PositioningInput.ChamferParameters.GearRight.Parameters.FirstOffset;
			yield return PositioningInput.ChamferParameters.GearRight.Parameters.SecondOffset;
			yield return PositioningInput.ChamferParameters.GearRight.Parameters.Angle;
			yield return PrecisionInput.LoftPrecision;
			yield return MainGearingInput.OffsetCoefPinionGost;
			yield return MainGearingInput.ThicknessCorrectionCoefPinion;
			yield return MainGearingInput.CoefficientKl;
			yield return MainGearingInput.PinionCoefficientKa;
			yield return MainGearingInput.WheelCoefficientKa;
			yield return StandardizedInput.Gost.HaCoefficient;
			yield return StandardizedInput.Gost.RadialGapCoefficient;
			yield return StandardizedInput.Gost.FilletRadiusCoefficientPinion;
			yield return ToolInput.GostCutterHeadDiameter;
			yield return ToolInput.GostWheelCutterWParameter;
			yield return StandardizedInput.Gost.FilletRadiusCoefficientWheel;
			yield return MainGearingInput.OffsetCoefPinionDin;
			yield return StandardizedInput.Din.HapCoefficient;
			yield return StandardizedInput.Din.HfpCoefficient;
			yield return StandardizedInput.Din.ThicknessCorrectionCoefPinion;
			yield return StandardizedInput.Din.ThicknessCorrectionCoefWheel;
			yield return ToolInput.DinCutterHeadDiameter;
			yield return MainGearingInput.AddendumAngle.Pinion;
			yield return MainGearingInput.AddendumAngle.Gear;
			yield return GeometryAnalysis.MeasureSectionDistance.Pinion;
			yield return GeometryAnalysis.MeasureSectionDistance.Gear;
			yield return GeometryAnalysis.ConeDistanceToCheckedSection.Pinion;
			yield return GeometryAnalysis.ConeDistanceToCheckedSection.Gear;
			yield return GeometryAnalysis.ConeDistanceToMeasureSection.Pinion;
			yield return GeometryAnalysis.ConeDistanceToMeasureSection.Gear;
			yield return OperatingInput.Power;
			yield return OperatingInput.Revolutions;
			yield return OperatingInput.Torque;
			yield return StrengthInput.StrengthIsoInput.Gearing.LoadStepNumber;
			yield return StrengthInput.StrengthIsoInput.Gearing.LubricantViscosity;
			yield return StrengthInput.StrengthIsoInput.Pinion.YieldStrength;
			yield return StrengthInput.StrengthIsoInput.Pinion.FlankSurfaceRoughness;
			// A null placeholder. Every loop in this class skips it, but it still takes a
			// position, which keeps the ids and pairings of later entries in place.
			yield return null;
			yield return StrengthInput.StrengthIsoInput.Wheel.YieldStrength;
			yield return StrengthInput.StrengthIsoInput.Wheel.FlankSurfaceRoughness;
			// Second placeholder, handled the same way as the one above.
			yield return null;
			yield return AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax.Gear;
			yield return AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Gear;
			yield return AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMax;
			yield return AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMin;
			yield return AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMax;
			yield return AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMin;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Gear;
			yield return StandardizedInput.AddendumAngle;
			yield return StandardizedInput.DedendumAngle;
			yield return AccuracyInput.AccuracyIsoInput.Results.ToleranceDiameter.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.ToleranceDiameter.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeTolerance.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeTolerance.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.CumulativePitchTolerance.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.CumulativePitchTolerance.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.RunoutTolerance.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.RunoutTolerance.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeDeviationDesignTooth.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeDeviationDesignTooth.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMax.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMax.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMin.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMin.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.SinglePitchDeviation.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.SinglePitchDeviation.Gear;
			yield return AccuracyInput.AccuracyIsoInput.Results.SinglePitchTolerance.Pinion;
			yield return AccuracyInput.AccuracyIsoInput.Results.SinglePitchTolerance.Gear;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FptParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FptParam.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Gear;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FDashi0Param;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FDashiParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FDashiParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FrParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FrParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FcParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FcParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FDoubleDashiSumm0Param;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FupsilonjParam;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FpkParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FpkParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FpParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.KinematicNorms.FpParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FDoubleDashiSumm0Param;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FcParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FcParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FAMParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FAMParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.Fzz0Param.Pinion;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.Fzz0Param.Gear;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FzkParam.Pinion;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.FzkParam.Gear;
			yield return AccuracyInput.AccuracyGostInput.SmoothnessNorms.Fzk0Param;
			yield return AccuracyInput.AccuracyGostInput.ContactNorms.FaParam;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.JnminParam;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.Esumm;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.Escs.Pinion;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.Escs.Gear;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.TH.Pinion;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.TH.Gear;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.EscseOuter.Pinion;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.EscseOuter.Gear;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.THsceOuter.Pinion;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.THsceOuter.Gear;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.EssxMeasured.Pinion;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.EssxMeasured.Gear;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.THsxMeasured.Pinion;
			yield return AccuracyInput.AccuracyGostInput.BacklashNorms.THsxMeasured.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fu.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fu.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFp.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFp.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFr.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFr.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFiDash.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFiDash.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFiDashGearing;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fiDash.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fiDash.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fiDashGearing;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_flDash.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_flDash.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fkDash.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fkDash.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fa.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fa.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.Param_fsumm;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFrd.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFrd.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFrs.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3965Results.ParamFrs.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3967Results.Asne.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3967Results.Asne.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3967Results.Asni.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3967Results.Asni.Gear;
			yield return AccuracyInput.AccuracyDinInput.Din3967Results.Tsn.Pinion;
			yield return AccuracyInput.AccuracyDinInput.Din3967Results.Tsn.Gear;
			yield return StrengthInput.StrengthIsoInput.Pinion.RootRoughness;
			yield return StrengthInput.StrengthIsoInput.Wheel.RootRoughness;
			yield return StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Pinion;
			yield return StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Gear;
			yield return StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Pinion;
			yield return StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Gear;
			yield return GeometryCalcInput.Diameter;
			yield return StandardizedInput.PressureAngleCoastSide;
			yield return StandardizedInput.InfluenceFactor;
			yield return PrecisionInput.SolutionConvergence;
			yield return GeometryCalcInput.ConeDistance;
			yield return PositioningInput.BindingAdditionalRotationPinion;
			yield return PositioningInput.BindingAdditionalRotationWheel;
			yield return PositioningInput.PinionAxialUserOffset;
			yield return PositioningInput.WheelAxialUserOffset;
		}

		/// <summary>
		/// Corrects inconsistent values group by group in this fixed order. MainGearingInput,
		/// StandardizedInput and ToolInput receive this, so they can read other groups, and any
		/// group corrected earlier in the sequence is already fixed when they read it.
		/// PositioningInput, PrecisionInput, GeometryAnalysis, OperatingInput and AccuracyInput are
		/// not called.
		/// </summary>
		internal void FixIncorrectInput()
		{
			MainGearingInput.FixIncorrectInput(this);
			GeometryCalcInput.FixIncorrectInput();
			StandardizedInput.FixIncorrectInput(this);
			ToolInput.FixIncorrectInput(this);
			StrengthInput.FixIncorrectInput();
		}

		/// <summary>
		/// Takes the results of a calculation and writes them back only into inputs the user has
		/// not pinned, so user-entered values survive a recalculation.
		/// </summary>
		internal void LoadIntermediate(BevelGearData data)
		{
			// The pinion depth is always replaced by the computed pinion face width, with no user
			// override check.
			MainGearingInput.PinionDepth.Set(data.BevelStandardGeometricalParameters.FaceWidth.Pinion);

			// When the ratio is entered through teeth numbers, the ratio itself is the derived
			// value and is refreshed.
			if (MainGearingInput.BevelRatioInputType == BevelRatioInputType.TeethNumber)
				MainGearingInput.GearRatio.Set(data.BevelStandardGeometricalParameters.GearRatio);

			// When the ratio is entered directly, one teeth count is derived instead. Math.Round
			// uses banker's rounding by default, so 12.5 becomes 12 and 13.5 becomes 14.
			if (MainGearingInput.BevelRatioInputType == BevelRatioInputType.Ratio)
			{
				// With Gear selected, the pinion count is the one derived; with any other
				// selection, the wheel count is.
				if (MainGearingInput.RatioToothSelectedModel == RatioToothSelectedModel.Gear)
					MainGearingInput.PinionTeethNumber.Set((int)Math.Round(data.BevelStandardGeometricalParameters.TeethNumber.Pinion));
				else
					MainGearingInput.GearTeethNumber.Set((int)Math.Round(data.BevelStandardGeometricalParameters.TeethNumber.Wheel));
			}

			// Chamfer parameters are reloaded for the current 3D build type, always in full edit
			// mode.
			PositioningInput.ChamferParameters.LoadIntermediate(GeometryCalcInput.BuildType3D, GearEditMode.Full);

			// The GOST pinion offset coefficient comes from the data only in table mode.
			if (MainGearingInput.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.ByTable)
				MainGearingInput.OffsetCoefPinionGost.Set(data.BevelStandardGeometricalParameters.SpecialGeneralParamGost.OffsetCoef.Pinion);

			// The user's W value is kept only when general parameters are entered as Input and the
			// cutter calculation type is UserInput, unless shouldSetWParameter also holds. In
			// every other combination the computed W replaces it.
			bool shouldChangeWParameter = MainGearingInput.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.Input &&
				ToolInput.WheelCutterCalcTypeGost == BevelWheelCutterCalcTypeGost.UserInput;

			bool shouldSetWParameter = GeometryCalcInput.IsEnableByTable && MainGearingInput.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.ByTable;
			if (!shouldChangeWParameter || shouldSetWParameter)
				ToolInput.GostWheelCutterWParameter.Set(data.BevelStandardGeometricalParameters.ToolGost.GostWheelCutterWParameter);

			// The pinion thickness correction is overwritten only in the cases
			// IsThicknessCorrectionCoefPinionCalculated accepts.
			if (IsThicknessCorrectionCoefPinionCalculated())
				MainGearingInput.ThicknessCorrectionCoefPinion.Set(data.BevelStandardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Pinion);

			// A Ka coefficient is refreshed only while its User flag is false; each side is
			// checked on its own.
			if(!MainGearingInput.UserPinionCoefficientKa)
				MainGearingInput.PinionCoefficientKa.Set(data.BevelStandardGeometricalParameters.SpecialGeneralParamGost.CoefficientKa.Pinion);
			if (!MainGearingInput.UserWheelCoefficientKa)
				MainGearingInput.WheelCoefficientKa.Set(data.BevelStandardGeometricalParameters.SpecialGeneralParamGost.CoefficientKa.Wheel);

			// UseValue set to true marks an addendum angle as user-fixed. Only angles not marked
			// that way take the computed value.
			if (!MainGearingInput.AddendumAngle.Pinion.UseValue)
				MainGearingInput.AddendumAngle.Pinion.Set(data.BevelStandardGeometricalParameters.AnglesInDg.AddendumAngle.Pinion);
			if (!MainGearingInput.AddendumAngle.Gear.UseValue)
				MainGearingInput.AddendumAngle.Gear.Set(data.BevelStandardGeometricalParameters.AnglesInDg.AddendumAngle.Wheel);

			// The remaining groups load their own values from the same data.
			StandardizedInput.LoadIntermediate(data);
			GeometryAnalysis.LoadIntermediate(data);
			OperatingInput.LoadIntermediate(data);
			AccuracyInput.LoadIntermediate(data);

			// Reset to true first, so a false left by an earlier load does not persist once the
			// diagnostics are clean.
			IsGeometryAcceptable = true;
			// Any one of these seven diagnostic flags is enough to mark the geometry unacceptable.
			if (data.BevelOutParameters.ParametersDiagnostic.InCorrectionToothTransitonSurface ||
				data.BevelOutParameters.ParametersDiagnostic.InCorrectionAxisAngle ||
				data.BevelOutParameters.ParametersDiagnostic.InCorrectionToolParameters ||
				data.BevelOutParameters.ParametersDiagnostic.ZerolTipToothThickeness ||
				data.BevelOutParameters.ParametersDiagnostic.InCorrectionChamfer ||
				data.BevelOutParameters.ParametersDiagnostic.InCorrectionFaceWidth ||
				data.BevelOutParameters.ParametersDiagnostic.InvalidBinding)
			{
				IsGeometryAcceptable = false;
			}
		}

		/// <summary>
		/// True in table mode. It is also true for one full GOST combination: circular tooth form,
		/// outer transverse module, a two-sided wheel cutter and a user-input cutter calculation.
		/// Changing any one of those four, outside table mode, makes it false.
		/// </summary>
		internal bool IsThicknessCorrectionCoefPinionCalculated()
		{
			return MainGearingInput.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.ByTable ||
				(GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73 &&
				GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Circle &&
				GeometryCalcInput.BevelModuleType == BevelModuleType.OuterTransverce &&
				ToolInput.WheelCutterTypeGost == BevelWheelCutterTypeGost.TwoSided &&
				ToolInput.WheelCutterCalcTypeGost == BevelWheelCutterCalcTypeGost.UserInput);
		}

		/// <summary>
		/// Copies all state from other into this instance without replacing this instance's group
		/// objects, so anything that already points at them stays attached. Scalar fields are
		/// copied first, then each group through its own Assign, then the listed parameters.
		/// </summary>
		public void Assign(GearingInput other)
		{
			IsInSubcommandMode = other.IsInSubcommandMode;
			CurrentOwnerSubCommandNumber = other.CurrentOwnerSubCommandNumber;
			IsDifferentObjectsMode = other.IsDifferentObjectsMode;
			PrototypeMode.Gearing = other.PrototypeMode.Gearing;
			PrototypeMode.FirstObject = other.PrototypeMode.FirstObject;
			PrototypeMode.SecondObject = other.PrototypeMode.SecondObject;
			PrototypeMode.IsDifferentObjectsMode = other.PrototypeMode.IsDifferentObjectsMode;
			PinionRelativeFragmentPath = other.PinionRelativeFragmentPath;
			WheelRelativeFragmentPath = other.WheelRelativeFragmentPath;
			PinionTipPitchConeLcsId = other.PinionTipPitchConeLcsId;
			WheelTipPitchConeLcsId = other.WheelTipPitchConeLcsId;
			PinionBindingLcsId = other.PinionBindingLcsId;
			WheelBindingLcsId = other.WheelBindingLcsId;
			GeometryCalcInput.Assign(other.GeometryCalcInput);
			MainGearingInput.Assign(other.MainGearingInput);
			StandardizedInput.Assign(other.StandardizedInput);
			ToolInput.Assign(other.ToolInput);
			PositioningInput.Assign(other.PositioningInput);
			PrecisionInput.Assign(other.PrecisionInput);
			GeometryAnalysis.Assign(other.GeometryAnalysis);
			OperatingInput.Assign(other.OperatingInput);
			StrengthInput.Assign(other.StrengthInput);
			AccuracyInput.Assign(other.AccuracyInput);
			IsGeometryFrozen = other.IsGeometryFrozen;
			IsBodyPrototypeMode = other.IsBodyPrototypeMode;
			IsGeometryAcceptable = other.IsGeometryAcceptable;
			IsNewChamferRecalculation = other.IsNewChamferRecalculation;
			PinionZRotationInAssembly = other.PinionZRotationInAssembly;
			WheelZRotationInAssembly = other.WheelZRotationInAssembly;
			OnPluginBindingParam.Assign(other.OnPluginBindingParam);

			// Runs after the group Assign calls, so the per-parameter Set from other is the last
			// write to every listed parameter.
			SetInputParameters(other);
		}

		/// <summary>
		/// Zip pairs both sequences by position. Both come from the same method, so they have the
		/// same length and each entry meets its counterpart. A pair with null on either side is
		/// skipped.
		/// </summary>
		internal void SetInputParameters(GearingInput other)
		{
			var pairs = GetInputParameters().Zip(other.GetInputParameters(), (p1, p2) => Tuple.Create(p1, p2));
			foreach (var pair in pairs)
				if (pair.Item1 != null && pair.Item2 != null)
					pair.Item1.Set(pair.Item2);
		}

		/// <summary>
		/// Each block runs only when the stored version is older than its marker, so a very old
		/// file goes through several blocks in order. Each block reads old values by name through
		/// args and leaves current values untouched when a name is not found.
		/// </summary>
		public void UpgradeFromOldToLatestVersion(GearProxyVersion version, ProxyUpgradeArgs args)
		{
			// Copies value and UseValue for both sides from an old pair found by name under
			// parent. If the lookup returns null, the target keeps its current contents.
			void ReadDefaultPair(string parameterName, DoubleDefaultUnitPair parameter, object parent)
			{
				DoubleDefaultPair pair = args.GetByName<DoubleDefaultPair>(parameterName, parent);
				if (pair != null)
				{
					parameter.Pinion.Set(pair.Pinion.Value);
					parameter.Pinion.UseValue = pair.Pinion.UseValue;
					parameter.Gear.Set(pair.Gear.Value);
					parameter.Gear.UseValue = pair.Gear.UseValue;
				}
			}

			// Single-value counterpart of ReadDefaultPair, with the same rule: nothing changes
			// when the old parameter is absent.
			void ReadDefaultParameter(string parameterName, DoubleDefaultUnitParameter unitParameter, object parent)
			{
				DoubleDefaultParameter parameter = args.GetByName<DoubleDefaultParameter>(parameterName, parent);
				if (parameter != null)
				{
					unitParameter.Set(parameter.Value);
					unitParameter.UseValue = parameter.UseValue;
				}
			}

			// Older data stored this coefficient as a plain DoubleParameter with no UseValue. A
			// migrated value is marked UseValue = true so that it counts as the user's value.
			if (version < GearProxyVersion.BevelStandardizedInputChange)
			{
				StandardizedInputDin din = StandardizedInput.Din;
				DoubleParameter thicknessCorrectionCoefWheel = args.GetByName<DoubleParameter>("ThicknessCorrectionCoefWheel", din);
				if (thicknessCorrectionCoefWheel != null)
				{
					din.ThicknessCorrectionCoefWheel.Set(thicknessCorrectionCoefWheel.Value);
					din.ThicknessCorrectionCoefWheel.UseValue = true;
				}
			}
			// Called for every version. Any version check for revolutions is left to this call.
			CommonProxyObjectUpgradeUtils.UpgradeRevolutions(version, args, OperatingInput.Revolutions);

			// Moves old accuracy values into their current parameters. The strings must match the
			// old stored names. The parent argument tells apart names that occur under two groups,
			// such as FcParam and FDoubleDashiSumm0Param.
			if (version < GearProxyVersion.BevelAccuracyCalculationTables)
			{
				AccuracyIsoResultsInput accuracyIsoResultsInput = AccuracyInput.AccuracyIsoInput.Results;
				ReadDefaultPair("ToleranceDiameter", accuracyIsoResultsInput.ToleranceDiameter, accuracyIsoResultsInput);
				ReadDefaultPair("SingleflankCompositeTolerance", accuracyIsoResultsInput.SingleflankCompositeTolerance, accuracyIsoResultsInput);
				ReadDefaultPair("CumulativePitchTolerance", accuracyIsoResultsInput.CumulativePitchTolerance, accuracyIsoResultsInput);
				ReadDefaultPair("RunoutTolerance", accuracyIsoResultsInput.RunoutTolerance, accuracyIsoResultsInput);
				ReadDefaultPair("SingleflankCompositeDeviationDesignTooth", accuracyIsoResultsInput.SingleflankCompositeDeviationDesignTooth, accuracyIsoResultsInput);
				ReadDefaultPair("SingleflankCompositeToleranceToothMax", accuracyIsoResultsInput.SingleflankCompositeToleranceToothMax, accuracyIsoResultsInput);
				ReadDefaultPair("SingleflankCompositeToleranceToothMin", accuracyIsoResultsInput.SingleflankCompositeToleranceToothMin, accuracyIsoResultsInput);
				ReadDefaultPair("SinglePitchDeviation", accuracyIsoResultsInput.SinglePitchDeviation, accuracyIsoResultsInput);
				ReadDefaultPair("SinglePitchTolerance", accuracyIsoResultsInput.SinglePitchTolerance, accuracyIsoResultsInput);

				BevelAccuracyGostKinematicNorms bevelAccuracyGostKinematicNorms = AccuracyInput.AccuracyGostInput.KinematicNorms;
				ReadDefaultParameter("FDashi0Param", bevelAccuracyGostKinematicNorms.FDashi0Param, bevelAccuracyGostKinematicNorms);
				ReadDefaultPair("FDashiParam", bevelAccuracyGostKinematicNorms.FDashiParam, bevelAccuracyGostKinematicNorms);
				ReadDefaultPair("FrParam", bevelAccuracyGostKinematicNorms.FrParam, bevelAccuracyGostKinematicNorms);
				ReadDefaultPair("FcParam", bevelAccuracyGostKinematicNorms.FcParam, bevelAccuracyGostKinematicNorms);
				ReadDefaultParameter("FDoubleDashiSumm0Param", bevelAccuracyGostKinematicNorms.FDoubleDashiSumm0Param, bevelAccuracyGostKinematicNorms);
				ReadDefaultParameter("FupsilonjParam", bevelAccuracyGostKinematicNorms.FupsilonjParam, bevelAccuracyGostKinematicNorms);
				ReadDefaultPair("FpkParam", bevelAccuracyGostKinematicNorms.FpkParam, bevelAccuracyGostKinematicNorms);
				ReadDefaultPair("FpParam", bevelAccuracyGostKinematicNorms.FpParam, bevelAccuracyGostKinematicNorms);

				BevelAccuracyGostSmoothnessNorms bevelAccuracyGostSmoothnessNorms = AccuracyInput.AccuracyGostInput.SmoothnessNorms;
				ReadDefaultPair("FptParam", bevelAccuracyGostSmoothnessNorms.FptParam, bevelAccuracyGostSmoothnessNorms);
				ReadDefaultParameter("FDoubleDashiSumm0Param", bevelAccuracyGostSmoothnessNorms.FDoubleDashiSumm0Param, bevelAccuracyGostSmoothnessNorms);
				ReadDefaultPair("FcParam", bevelAccuracyGostSmoothnessNorms.FcParam, bevelAccuracyGostSmoothnessNorms);
				ReadDefaultPair("FAMParam", bevelAccuracyGostSmoothnessNorms.FAMParam, bevelAccuracyGostSmoothnessNorms);
				ReadDefaultPair("Fzz0Param", bevelAccuracyGostSmoothnessNorms.Fzz0Param, bevelAccuracyGostSmoothnessNorms);
				ReadDefaultPair("FzkParam", bevelAccuracyGostSmoothnessNorms.FzkParam, bevelAccuracyGostSmoothnessNorms);
				ReadDefaultParameter("Fzk0Param", bevelAccuracyGostSmoothnessNorms.Fzk0Param, bevelAccuracyGostSmoothnessNorms);

				BevelAccuracyGostContactNorms bevelAccuracyGostContactNorms = AccuracyInput.AccuracyGostInput.ContactNorms;
				ReadDefaultParameter("FaParam", bevelAccuracyGostContactNorms.FaParam, bevelAccuracyGostContactNorms);

				BevelAccuracyGostBacklashNorms bevelAccuracyGostBacklashNorms = AccuracyInput.AccuracyGostInput.BacklashNorms;
				ReadDefaultParameter("JnminParam", bevelAccuracyGostBacklashNorms.JnminParam, bevelAccuracyGostBacklashNorms);
				ReadDefaultParameter("Esumm", bevelAccuracyGostBacklashNorms.Esumm, bevelAccuracyGostBacklashNorms);
				ReadDefaultPair("Escs", bevelAccuracyGostBacklashNorms.Escs, bevelAccuracyGostBacklashNorms);
				ReadDefaultPair("TH", bevelAccuracyGostBacklashNorms.TH, bevelAccuracyGostBacklashNorms);
				ReadDefaultPair("EscseOuter", bevelAccuracyGostBacklashNorms.EscseOuter, bevelAccuracyGostBacklashNorms);
				ReadDefaultPair("THsceOuter", bevelAccuracyGostBacklashNorms.THsceOuter, bevelAccuracyGostBacklashNorms);
				ReadDefaultPair("EssxMeasured", bevelAccuracyGostBacklashNorms.EssxMeasured, bevelAccuracyGostBacklashNorms);
				ReadDefaultPair("THsxMeasured", bevelAccuracyGostBacklashNorms.THsxMeasured, bevelAccuracyGostBacklashNorms);

				AccuracyDin3965ResultsInput accuracyDin3965ResultsInput = AccuracyInput.AccuracyDinInput.Din3965Results;
				ReadDefaultPair("Param_fp", accuracyDin3965ResultsInput.Param_fp, accuracyDin3965ResultsInput);
				ReadDefaultPair("Param_fu", accuracyDin3965ResultsInput.Param_fu, accuracyDin3965ResultsInput);
				ReadDefaultPair("ParamFp", accuracyDin3965ResultsInput.ParamFp, accuracyDin3965ResultsInput);
				ReadDefaultPair("ParamFr", accuracyDin3965ResultsInput.ParamFr, accuracyDin3965ResultsInput);
				ReadDefaultPair("ParamFiDash", accuracyDin3965ResultsInput.ParamFiDash, accuracyDin3965ResultsInput);
				ReadDefaultParameter("ParamFiDashGearing", accuracyDin3965ResultsInput.ParamFiDashGearing, accuracyDin3965ResultsInput);
				ReadDefaultPair("Param_fiDash", accuracyDin3965ResultsInput.Param_fiDash, accuracyDin3965ResultsInput);
				ReadDefaultParameter("Param_fiDashGearing", accuracyDin3965ResultsInput.Param_fiDashGearing, accuracyDin3965ResultsInput);
				ReadDefaultPair("Param_flDash", accuracyDin3965ResultsInput.Param_flDash, accuracyDin3965ResultsInput);
				ReadDefaultPair("Param_fkDash", accuracyDin3965ResultsInput.Param_fkDash, accuracyDin3965ResultsInput);
				ReadDefaultPair("Param_fa", accuracyDin3965ResultsInput.Param_fa, accuracyDin3965ResultsInput);
				ReadDefaultParameter("Param_fsumm", accuracyDin3965ResultsInput.Param_fsumm, accuracyDin3965ResultsInput);
				ReadDefaultPair("ParamFrd", accuracyDin3965ResultsInput.ParamFrd, accuracyDin3965ResultsInput);
				ReadDefaultPair("ParamFrs", accuracyDin3965ResultsInput.ParamFrs, accuracyDin3965ResultsInput);

				AccuracyDin3967ResultsInput accuracyDin3967ResultsInput = AccuracyInput.AccuracyDinInput.Din3967Results;
				ReadDefaultPair("Asne", accuracyDin3967ResultsInput.Asne, accuracyDin3967ResultsInput);
				ReadDefaultPair("Asni", accuracyDin3967ResultsInput.Asni, accuracyDin3967ResultsInput);
				ReadDefaultPair("Tsn", accuracyDin3967ResultsInput.Tsn, accuracyDin3967ResultsInput);
			}

			// The old viscosity value is copied across. UseValue is not touched here because the
			// source is a plain DoubleParameter.
			if (version < GearProxyVersion.RevertedToIsoWithViscosity)
			{
				StrengthIsoGearingInput strengthIsoGearingInput = StrengthInput.StrengthIsoInput.Gearing;
				DoubleParameter lubricantViscosity = args.GetByName<DoubleParameter>("LubricantViscosity", strengthIsoGearingInput);
				if (lubricantViscosity != null)
					strengthIsoGearingInput.LubricantViscosity.Set(lubricantViscosity.Value);
			}

			// One old YEpsilonFactor is applied to both the drive and the coast side.
			if (version < GearProxyVersion.BevelSeparateYEpsilonFactor)
			{
				StrengthIsoBendingCoefficients bendingCoefficients = StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients;
				DoubleDefaultParameter yEpsilonFactor = args.GetByName<DoubleDefaultParameter>("YEpsilonFactor", bendingCoefficients);
				if (yEpsilonFactor != null)
				{
					bendingCoefficients.DriveSide.YEpsilonFactor.Assign(yEpsilonFactor);
					bendingCoefficients.CoastSide.YEpsilonFactor.Assign(yEpsilonFactor);
				}
			}

			// The drive-side dynamic factor is taken from this instance's own coast-side value,
			// not from args. ZRFactor comes from the old stored pair and is applied to both sides.
			if (version < GearProxyVersion.BevelKVAndZRBothSides)
			{
				StrengthIsoCommonCoefficients commonCoefficients = StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients;
				commonCoefficients.KvDynamicFactorDrive.Assign(commonCoefficients.KvDynamicFactorCoast);

				StrengthIsoContactCoefficients strengthIsoContactCoefficients = StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients;
				DoubleDefaultPair zRFactor = args.GetByName<DoubleDefaultPair>("ZRFactor", strengthIsoContactCoefficients);
				if (zRFactor != null)
				{
					strengthIsoContactCoefficients.DriveSide.ZRFactor.Assign(zRFactor);
					strengthIsoContactCoefficients.CoastSide.ZRFactor.Assign(zRFactor);
				}
			}
		}

		/// <summary>
		/// Version 12 or later turns the flag on. For example, 11 leaves it as it is, while 12 or
		/// 15 sets it to true.
		/// </summary>
		public void CheckVersion(int version)
		{
			if (version >= 12)
				IsNewChamferRecalculation = true;
		}

		/// <summary>
		/// Uses |= instead of ||, so Regenerate runs on every parameter even after one has already
		/// reported a change. A short-circuit operator would skip all the remaining parameters.
		/// </summary>
		internal bool CheckVariablesChanged(bool shouldRewrite)
		{
			var result = false;
			foreach (var param in GetInputParameters())
				if (param != null)
					result |= param.Regenerate(shouldRewrite);
			return result;
		}

		/// <summary>
		/// Points each of this instance's variable holders at the Value of the holder at the same
		/// position in other. Null entries on either side are skipped, just as in
		/// SetInputParameters.
		/// </summary>
		internal void ApplyReferences(GearingInput other)
		{
			var pairs = GetInputParameters().Zip(other.GetInputParameters(), (param, otherParam) => Tuple.Create(param, otherParam));
			foreach (var pair in pairs)
				if (pair.Item1 != null && pair.Item2 != null)
					pair.Item1.VariableHolder.SetReference(pair.Item2.VariableHolder.Value);
		}

		/// <summary>
		/// Undoes ApplyReferences for every non-null entry in this instance.
		/// </summary>
		internal void ReleaseReferences()
		{
			foreach (var param in GetInputParameters())
				if (param != null)
					param.VariableHolder.ReleaseReference();
		}

		/// <summary>
		/// Only these three groups take defaults from the computed data.
		/// </summary>
		internal void AssignDefaults(ComputedBevelData computedBevelData)
		{
			GeometryCalcInput.AssignDefaults(computedBevelData);
			StrengthInput.AssignDefaults(computedBevelData);
			AccuracyInput.AssignDefaults(computedBevelData);
		}

		/// <summary>
		/// Enters subcommand mode and switches the gearing prototype to tooth cavities.
		/// </summary>
		internal void SetBySubcommandMode()
		{
			IsInSubcommandMode = true;
			PrototypeMode.SetGearingMode(GearPrototypeMode.ToothCavities);
		}

		/// <summary>
		/// Leaves subcommand mode. A value of Pinion sets the first object to Full; any other value
		/// sets the second object to Full.
		/// </summary>
		internal void SetByOriginalMode(BevelToothType unusedObject)
		{
			IsInSubcommandMode = false;
			if (unusedObject == BevelToothType.Pinion)
				PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
			else
				PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
		}
	}
}
