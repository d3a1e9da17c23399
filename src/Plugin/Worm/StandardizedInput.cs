/*
 * Collects the secondary input groups of a worm gear: cylindrical and globoid profile
 * coefficients, tool coefficients, positioning, wheel correction with chamfers, and accuracy
 * grades. Most groups have a LoadIntermediate that copies values from the calculated
 * ComputedWormData back into the inputs after a run. Cylindrical data comes from the GOST basic
 * rack and tool parameters, and globoid data comes from the globoid GOST or AGMA profile. Assign
 * methods copy selection flags and enums from another instance, not the numeric parameters.
 * AccuracyInput forwards its calls to both the GOST and DIN groups.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
	/// <summary>
	/// Входные данные для чертежа и модели червячной передачи
	/// </summary>
	public class StandardizedInput
	{
		/// <summary>
		/// Addendum and dedendum coefficients for worm and wheel; the wheel pair is overwritten
		/// from the worm pair on every LoadIntermediate, so only the worm values act as inputs.
		/// </summary>
		public DoubleParameter WormHaCoefficient { get; set; } = new DoubleParameter(1);
		public DoubleParameter WheelHaCoefficient { get; set; } = new DoubleParameter(1);
		public DoubleParameter WormHfCoefficient { get; set; } = new DoubleParameter(1.2);
		public DoubleParameter WheelHfCoefficient { get; set; } = new DoubleParameter(1.2);
		public DoubleUnitParameter PressureAngle { get; set; } = new DoubleUnitParameter(20, Angle.Degree);
		public DoubleParameter ThreadDepthCoefficient { get; set; } = new DoubleParameter(2.2);
		public DoubleParameter TipThreadDepthCoefficientNumeric { get; set; } = new DoubleParameter(1);

		/// <summary>
		/// Коэфф. расч. толщ. зубьев.
		/// </summary>
		public DoubleDefaultVarParameter ThreadCalcDepthCoefficient { get; set; } = new DoubleDefaultVarParameter(0);
		/// <summary>
		/// Коэфф. закругления головки зубьев
		/// </summary>
		public DoubleDefaultVarParameter CurvatureCoeff { get; set; } = new DoubleDefaultVarParameter(0);
		#region System params

		/// <summary>
		/// Copies the worm addendum and dedendum onto the wheel first, then loads the thickness and
		/// tip curvature coefficients from the computed GOST basic rack.
		/// </summary>
		internal void LoadIntermediate(ComputedWormData data)
		{
			this.WheelHaCoefficient.Set(this.WormHaCoefficient);
			this.WheelHfCoefficient.Set(this.WormHfCoefficient);

			TFlex.Gears.Worm.Calculation.GeometricalParameters.BasicRackGostParam basicRackGostParam = data.WormGearData.WormStandardGeometricalParameters.BasicRackGost;

			this.ThreadCalcDepthCoefficient.Load(basicRackGostParam.ThicknessCoeff_star_s);
			this.CurvatureCoeff.Load(basicRackGostParam.CurvatureCoeff_star_rof1);
		}

		#endregion
	}

	/// <summary>
	/// Входные данные для чертежа и модели червячной передачи для глобоидного червяка
	/// </summary>
	public class GloboidStandardizedInput
	{
		/// <summary>
		/// Default of 25 degrees; LoadIntermediate changes it only for Gost17696 and AGMA6135A02.
		/// </summary>
		public DoubleDefaultUnitParameter PressureAngle { get; set; } = new DoubleDefaultUnitParameter(25, Angle.Degree);

		/// <summary>
		/// Коэффициент головки витка теоретического червяка.
		/// </summary>
		public DoubleDefaultVarParameter GostReferenceAddendumCoefficientWorm_ha1 { get; set; } = new DoubleDefaultVarParameter(0.9);

		/// <summary>
		/// Коэффициент высоты витка теоретического червяка.
		/// </summary>
		public DoubleDefaultVarParameter GostDepthCoefficientWorm_h1 { get; set; } = new DoubleDefaultVarParameter(2);

		/// <summary>
		/// Коэффициент радиального зазора для червяка.
		/// </summary>
		public DoubleDefaultVarParameter GostRadialGapWorm { get; set; } = new DoubleDefaultVarParameter(0.2);

		/// <summary>
		/// Коэффициент радиального зазора для колеса.
		/// </summary>
		public DoubleDefaultVarParameter GostRadialGapWheel { get; set; } = new DoubleDefaultVarParameter(0.2);

		/// <summary>
		/// Коэффициент толщины зуба теоретического червяка в осевом сечении.
		/// </summary>
		public DoubleDefaultVarParameter GostReferenceAxialThicknessCoefficientWorm_sxl { get; set; } = new DoubleDefaultVarParameter(0.45);

		/// <summary>
		/// Коэффициент радиуса закругления зуба червяка.
		/// </summary>
		public DoubleDefaultVarParameter GostCurvatureCoefficientWorm_rof1 { get; set; } = new DoubleDefaultVarParameter(0.3);

		#region System params

		/// <summary>
		/// The pressure angle source depends on the globoid standard: the GOST axial angle for
		/// Gost17696, the AGMA normal angle for AGMA6135A02, and no change for any other standard.
		/// The other six coefficients are loaded from the GOST profile regardless of standard.
		/// </summary>
		internal void LoadIntermediate(ComputedWormData computedWormData)
		{
			TFlex.Gears.Worm.Calculation.GloboidBasicProfileGost basicProfileGost = computedWormData.WormGearData.WormStandardGeometricalParameters.GloboidBasicProfileGost;
			if (computedWormData.WormGearData.WormStandardGeometricalParameters.GloboidCalcStandard == GloboidWormCalcStandard.Gost17696)
				this.PressureAngle.Load(basicProfileGost.ReferenceAxialPressureAngleWorm_alfax);

			if (computedWormData.WormGearData.WormStandardGeometricalParameters.GloboidCalcStandard == GloboidWormCalcStandard.AGMA6135A02)
				this.PressureAngle.Load(computedWormData.WormGearData.WormStandardGeometricalParameters.GloboidBasicProfileAGMA.NormalPressureAngle_alfan);

			this.GostReferenceAddendumCoefficientWorm_ha1.Load(basicProfileGost.ReferenceAddendumCoefficientWorm_ha1);
			this.GostDepthCoefficientWorm_h1.Load(basicProfileGost.DepthCoefficientWorm_h1);
			// The radial gap coefficient is one computed pair; its worm and wheel halves go to
			// separate inputs.
			this.GostRadialGapWorm.Load(basicProfileGost.RadialGapCoefficient_c.Worm);
			this.GostRadialGapWheel.Load(basicProfileGost.RadialGapCoefficient_c.Wheel);
			this.GostReferenceAxialThicknessCoefficientWorm_sxl.Load(basicProfileGost.ReferenceAxialThicknessCoefficientWorm_sxl);
			this.GostCurvatureCoefficientWorm_rof1.Load(basicProfileGost.CurvatureCoefficientWorm_rof1);
		}

		#endregion
	}

	/// <summary>
	/// Входные данные для чертежа инструмента
	/// </summary>
	public class ToolInput
	{
		/// <summary>
		/// Угол профиля исходного производящего контура
		/// </summary>
		public DoubleUnitParameter ToolNormalPressureAngle { get; set; } = new DoubleUnitParameter(20, Angle.Degree);
		/// <summary>
		/// LoadIntermediate does not touch this angle, so it keeps whatever value it was given.
		/// </summary>
		public DoubleUnitParameter ToolTransversePressureAngle { get; set; } = new DoubleUnitParameter(20, Angle.Degree);

		/// <summary>
		/// Наружный диаметр шлифовального круга
		/// </summary>
		public DoubleUnitParameter GrindingWheelOutsideDiameter { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

		/// <summary>
		/// Радиус впадины между витками шлифовального круга
		/// </summary>
		public DoubleUnitParameter GrindingWheelCurvatureRadius { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

		/// <summary>
		/// Коэффициент высоты витка исходного производящего контура в длинах рабочего хода.
		/// </summary>
		public DoubleDefaultVarParameter DepthCoeff { get; set; } = new DoubleDefaultVarParameter(0);

		/// <summary>
		/// Коэффициент высоты головки зуба
		/// </summary>
		public DoubleDefaultVarParameter AddendumCoeff { get; set; } = new DoubleDefaultVarParameter(0);

		/// <summary>
		/// Коэффициент толщины зуба по делительной прямой в зоне рабочего хода.
		/// </summary>
		public DoubleDefaultVarParameter ThicknessCoeff { get; set; } = new DoubleDefaultVarParameter(0);
		/// <summary>
		/// Коэффициент радиуса закругления головки витка
		/// </summary>
		public DoubleDefaultVarParameter CurvatureCoeff { get; set; } = new DoubleDefaultVarParameter(0);
		/// <summary>
		/// Коэффициент диаметра червячной фрезы
		/// </summary>
		public DoubleDefaultVarParameter DiameterQuotient { get; set; } = new DoubleDefaultVarParameter(0);

		/// <summary>
		/// Число зубьев фрезы
		/// </summary>
		public DoubleDefaultVarParameter TeethNumber { get; set; } = new DoubleDefaultVarParameter(0);

		#region System params
		/// <summary>
		/// Tool coefficients are loaded only under Gost19650; for other standards all six keep the
		/// values they had.
		/// </summary>
		internal void LoadIntermediate(ComputedWormData data, WormGearInput input)
		{
			if (input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
			{
				TFlex.Gears.Worm.Calculation.GeometricalParameters.ToolBasicRackGostParam ToolGost = data.WormGearData.WormStandardGeometricalParameters.ToolGost;
				this.DepthCoeff.Load(ToolGost.DepthCoeff_star_h1);
				this.AddendumCoeff.Load(ToolGost.AddendumCoeff_star_ha1);
				this.ThicknessCoeff.Load(ToolGost.ThicknessCoeff_star_s);
				this.CurvatureCoeff.Load(ToolGost.CurvatureCoeff_star_rof1);
				this.DiameterQuotient.Load(ToolGost.DiameterQuotient_q0);
				this.TeethNumber.Load(ToolGost.TeethNumber_z10);
			}
		}

		#endregion
	}

	/// <summary>
	/// Входные данные для чертежа инструмента для глобоидного червяка
	/// </summary>
	public class GloboidToolInput
	{
		/// <summary>
		/// Коэффициент головки витка червячной фрезы
		/// </summary>
		public DoubleDefaultVarParameter GostReferenceAddendumCoefficientToolWorm_ha10 { get; set; } = new DoubleDefaultVarParameter(1.1);

		/// <summary>
		/// Коэффициент радиуса закругления зуба рейки
		/// </summary>
		public DoubleDefaultVarParameter GostTipRadiusCoefficientToolWorm_rok10 { get; set; } = new DoubleDefaultVarParameter(0.15);

		#region System params
		/// <summary>
		/// Loads both globoid tool coefficients from the computed GOST tool data, with no check of
		/// the globoid standard.
		/// </summary>
		internal void LoadIntermediate(ComputedWormData computedWormData)
		{
			TFlex.Gears.Worm.Calculation.GloboidToolGost GloboidToolGost = computedWormData.WormGearData.WormStandardGeometricalParameters.GloboidToolGost;
			this.GostReferenceAddendumCoefficientToolWorm_ha10.Load(GloboidToolGost.ReferenceAddendumCoefficientToolWorm_ha10);
			this.GostTipRadiusCoefficientToolWorm_rok10.Load(GloboidToolGost.TipRadiusCoefficientToolWorm_rok10);
		}

		#endregion
	}

	/// <summary>
	/// Входные данные для чертежа и модели червячной передачи
	/// </summary>
	public class PositioningInput
	{
		/// <summary>
		/// Центр впадины зуба колеса
		/// </summary>
		public bool CenterGearTeethByToothCavity { get; set; } = true;

		/// <summary>
		/// Each additional binding rotation has a flag and an angle; Assign copies the flags but
		/// not the angles.
		/// </summary>
		public bool IsBindingAdditionalRotationWorm { get; set; }
		public DoubleUnitParameter BindingAdditionalRotationWorm { get; set; } = new DoubleUnitParameter(0, Angle.Degree);

		public bool IsBindingAdditionalRotationWheel { get; set; }
		public DoubleUnitParameter BindingAdditionalRotationWheel { get; set; } = new DoubleUnitParameter(0, Angle.Degree);

		internal void Assign(PositioningInput other)
		{
			this.CenterGearTeethByToothCavity = other.CenterGearTeethByToothCavity;
			this.IsBindingAdditionalRotationWorm = other.IsBindingAdditionalRotationWorm;
			this.IsBindingAdditionalRotationWheel = other.IsBindingAdditionalRotationWheel;
		}
	}

	public class CorrectionInput
	{
		/// <summary>
		/// The computed wheel outside diameter and throat radius replace these only while UseValue
		/// is false, so a user value survives recalculation.
		/// </summary>
		public DoubleDefaultUnitParameter WheelOutsideDiameter { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);

		public DoubleDefaultUnitParameter ThroatFormRadius { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);

		public ChamferParameters ChamferParameters { get; set; } = new ChamferParameters();

		public bool IsAutoChamfer { get; set; }

		public CorrectionInput()
		{
			ChamferParameters.SameAsPinionGearParameters = false;
		}
		internal void LoadIntermediate(ComputedWormData computedWormData, WormGearInput wormGearInput)
		{
			// The null-conditional returns early when there is no calculation result; then nothing
			// is loaded, including the chamfer step at the end.
			TFlex.Gears.Worm.Calculation.GeometricalParameters geometricalParameters = computedWormData?.WormGearData.WormStandardGeometricalParameters;
			if (geometricalParameters == null)
				return;

			if (!this.WheelOutsideDiameter.UseValue)
				this.WheelOutsideDiameter.Set(geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value);
			if (!this.ThroatFormRadius.UseValue)
				this.ThroatFormRadius.Set(geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value);

			// Auto chamfer applies only when chamfers are enabled and auto mode is on; the right
			// pinion side is made symmetrical even if the calculated chamfer turns out unusable.
			if (ChamferParameters.Enabled && IsAutoChamfer)
			{
				ChamferParameters.PinionRight.IsSymmetrical = true;

				TFlex.Gears.Worm.Calculation.GeometricalParameters.CalculationChamfers calculationChamfer = geometricalParameters.WormCalculationChamfer;

				// Angle, offset and type are taken together only when the calculation marks its
				// chamfer as correct; otherwise the previous pinion values remain.
				if (calculationChamfer.CalculationChamferIsCorrect)
				{
					ChamferParameters.Pinion.Angle.Set(calculationChamfer.Angle);
					ChamferParameters.Pinion.FirstOffset.Set(calculationChamfer.Offset1);
					ChamferParameters.Pinion.ChamferType = calculationChamfer.TypeChamfers;
				}

			}

			// Runs whether or not auto chamfer applied, with the worm build type mapped to the
			// generic 3D enum and full edit mode.
			ChamferParameters.LoadIntermediate(ConvertBuildType(wormGearInput.GeometryInput.WormBuildType), GearEditMode.Full);
		}

		/// <summary>
		/// Maps worm to pinion and wheel to gear; WormAndWheel and any unlisted value both give
		/// PinionAndGear.
		/// </summary>
		private BuildType3D ConvertBuildType(WormBuildType buildType)
		{
			switch (buildType)
			{
				case WormBuildType.WormAndWheel:
					return BuildType3D.PinionAndGear;
				case WormBuildType.Worm:
					return BuildType3D.Pinion;
				case WormBuildType.Wheel:
					return BuildType3D.Gear;
				default:
					return BuildType3D.PinionAndGear;
			}
		}

		/// <summary>
		/// Copies the chamfer settings and the auto flag; the outside diameter and throat radius
		/// parameters are not copied.
		/// </summary>
		public void Assign(CorrectionInput other)
		{
			ChamferParameters.Assign(other.ChamferParameters);
			IsAutoChamfer = other.IsAutoChamfer;
		}

	}

	/// <summary>
	/// Holds both GOST and DIN accuracy inputs at once, with AccuracyStandard stored beside them;
	/// Assign, LoadIntermediate and OnBeforeRecalculate always act on both groups.
	/// </summary>
	public class AccuracyInput
	{

		public AccuracyInputGost Gost { get; set; } = new AccuracyInputGost();

		public AccuracyInputDin Din { get; set; } = new AccuracyInputDin();

		public AccuracyStandard AccuracyStandard { get; set; }

		internal void Assign(AccuracyInput other)
		{
			this.AccuracyStandard = other.AccuracyStandard;
			this.Gost.Assign(other.Gost);
			this.Din.Assign(other.Din);
		}

		internal void LoadIntermediate(ComputedWormData computedWormData)
		{
			this.Gost.LoadIntermediate(computedWormData);
			this.Din.LoadIntermediate(computedWormData);
		}

		public void OnBeforeRecalculate()
		{
			this.Gost.OnBeforeRecalculate();
			this.Din.OnBeforeRecalculate();
		}
	}
	public class AccuracyInputGost
	{

		public bool DifferentAccuracyGrade { get; set; }

		/// <summary>
		/// Every grade defaults to 7.
		/// </summary>
		public int CommonAccuracyGrade { get; set; } = 7;
		public int KinematicNormGrade { get; set; } = 7;

		public int SmoothNormWormGrade { get; set; } = 7;
		public int SmoothNormWheelGrade { get; set; } = 7;

		/// <summary>
		/// While true, OnBeforeRecalculate overwrites the wheel smoothness grade with the worm's.
		/// </summary>
		public bool SmoothSameAsWorm { get; set; } = true;

		public int ContactNormGrade { get; set; } = 7;

		public bool NormFilterRange { get; set; }

		public bool UserBacklashAccuracyType { get; set; }

		public TFlex.Gears.Worm.Calculation.CouplingAccuracyTypeGost3675 CouplingAccuracy { get; set; } = TFlex.Gears.Worm.Calculation.CouplingAccuracyTypeGost3675.H;
		public TFlex.Gears.Worm.Calculation.BacklashAccuracyTypeGost3675 BacklashAccuracy { get; set; } = TFlex.Gears.Worm.Calculation.BacklashAccuracyTypeGost3675.h;

		/// <summary>
		/// Results and GloboidResults are filled by LoadIntermediate from the calculation; Assign
		/// does not copy them.
		/// </summary>
		public AccuracyInputGostResults Results { get; set; } = new AccuracyInputGostResults();
		public GloboidAccuracyInputGostResults GloboidResults { get; set; } = new GloboidAccuracyInputGostResults();


		/// <summary>
		/// Copies every setting except the Results and GloboidResults objects.
		/// </summary>
		public void Assign(AccuracyInputGost other)
		{
			this.DifferentAccuracyGrade = other.DifferentAccuracyGrade;
			this.NormFilterRange = other.NormFilterRange;

			this.CommonAccuracyGrade = other.CommonAccuracyGrade;
			this.KinematicNormGrade = other.KinematicNormGrade;

			this.SmoothNormWormGrade = other.SmoothNormWormGrade;
			this.SmoothNormWheelGrade = other.SmoothNormWheelGrade;
			this.SmoothSameAsWorm = other.SmoothSameAsWorm;

			this.ContactNormGrade = other.ContactNormGrade;

			this.CouplingAccuracy = other.CouplingAccuracy;
			this.UserBacklashAccuracyType = other.UserBacklashAccuracyType;
			this.BacklashAccuracy = other.BacklashAccuracy;
		}

		/// <summary>
		/// Fills both the cylindrical and the globoid results from the same computed data,
		/// unconditionally.
		/// </summary>
		internal void LoadIntermediate(ComputedWormData computedWormData)
		{
			this.Results.LoadIntermediate(computedWormData);
			this.GloboidResults.LoadIntermediate(computedWormData);
		}

		public void OnBeforeRecalculate()
		{
			// For example, worm grade 8 with wheel grade 7 leaves both at 8; with SmoothSameAsWorm
			// off the wheel grade stays 7.
			if (SmoothSameAsWorm)
				this.SmoothNormWheelGrade = this.SmoothNormWormGrade;
		}
	}
}
