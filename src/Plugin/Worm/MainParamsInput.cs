/*
 * Holds the main worm-gear inputs that the UI edits and that the calculation writes back into. The
 * flags and enums record which parameters the user enters directly, and the Is...Manual and
 * Is...Enabled checks turn those choices into yes/no tests. After a calculation, LoadIntermediate
 * overwrites only the parameters those tests mark as not user-entered, taking them from
 * ComputedWormData. Center distance is split between LoadIntermediate and LoadBindingInfo by
 * whether the binding type is ByBoth.
 */
using System;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Worm
{
	public class MainParamsInput
	{

		#region intermediate params
		public DoubleParameter Ratio { get; set; } = new DoubleParameter(9);
		public IntParameter WormTeethNumber { get; set; } = new IntParameter(2);
		public IntParameter WheelTeethNumber { get; set; } = new IntParameter(41);
		public DoubleUnitParameter CenterDistance { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);
		public DoubleParameter WheelProfileShiftCoefficient { get; set; } = new DoubleParameter(0);
		public DoubleParameter GostProfileShiftCoefficient { get; set; } = new DoubleParameter(0);
		public DoubleUnitParameter ReferenceDiameter { get; set; } = new DoubleUnitParameter(20, Length.Millimeter);
		public DoubleParameter DiameterQuotient { get; set; } = new DoubleParameter(9);
		public DoubleUnitParameter ReferenceLeadAngle { get; set; } = new DoubleUnitParameter(0, Angle.Degree);
		/// <summary>
		/// For these Default parameters, a set UseValue keeps the user's value; LoadIntermediate
		/// writes the computed value only while UseValue is false.
		/// </summary>
		public DoubleDefaultUnitParameter WormDepth { get; set; } = new DoubleDefaultUnitParameter(25, Length.Millimeter);
		public DoubleDefaultUnitParameter GloboidWormEffHalfAngle { get; set; } = new DoubleDefaultUnitParameter(10, Angle.Degree);
		public DoubleDefaultUnitParameter WheelDepth { get; set; } = new DoubleDefaultUnitParameter(25, Length.Millimeter);
		public DoubleUnitParameter AxialBacklash { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);

		#endregion

		#region UI params

		public WormRatioInputType WormRatioInputType { get; set; }

		/// <summary>
		/// Расчет пользовательского передаточного числа
		/// </summary>
		public bool IsUserRatio { get; set; }

		public WormRatioToothSelectedModel RatioToothSelectedModel { get; set; }

		public BasicRelativeParametersInputType InputType { get; set; }
		public RelativeParametersInputGost InputTypeGost { get; set; }

		/// <summary>
		/// Расчет пользовательского межосевого расстояния
		/// </summary>
		public bool IsUserCenterDistance { get; set; }

		/// <summary>
		/// True for the three input types whose names include Shift; in those modes the wheel shift
		/// coefficient belongs to the user and LoadIntermediate leaves it alone.
		/// </summary>
		internal bool IsWheelProfileShiftCoefficientManual => InputType == BasicRelativeParametersInputType.ByCentereDistanceAndShift || InputType == BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift || InputType == BasicRelativeParametersInputType.ByReferenceDiameterAndShift;

		/// <summary>
		/// True when the worm reference diameter is one of the two chosen inputs; otherwise the
		/// computed diameter is written back.
		/// </summary>
		internal bool IsWormReferenceDiameterManual => InputType == BasicRelativeParametersInputType.ByReferenceDiameterAndShift || InputType == BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter;
		public bool IsUserDiameterQuotient { get; set; }
		public WormLeadAngleTilt LeadAngleTilt { get; set; }

		/// <summary>
		/// Ratio is typed only in Ratio input mode; in any other mode LoadIntermediate replaces it
		/// with the computed gear ratio.
		/// </summary>
		internal bool IsRatioEnabled => WormRatioInputType == WormRatioInputType.Ratio;

		internal bool IsGostProfileShiftCoefficientManual(WormGearInput input)
		{
			// True for every standard other than Gost19650, and under Gost19650 only with
			// ByShiftAndDiametersKoeff; for example, Gost19650 with
			// ByCenterDistanceAndDiametersCoeff gives false, so the computed worm shift is written
			// back.
			return input.GeometryInput.WormCalcStandard != WormCalcStandard.Gost19650 || this.InputTypeGost == RelativeParametersInputGost.ByShiftAndDiametersKoeff;
		}


		internal bool IsCenterDistanceEnabled(WormGearPair wormGear)
		{
			// When both worm and wheel are bound, center distance is never editable; otherwise the
			// answer depends on the input-type enum of the active standard.
			if (wormGear.WormBinding.HasValue() && wormGear.WheelBinding.HasValue())
				return false;
			else if (wormGear.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
			{
				return InputTypeGost == RelativeParametersInputGost.ByCenterDistanceAndDiametersCoeff;
			}
			else
				return InputType == BasicRelativeParametersInputType.ByCentereDistanceAndShift || InputType == BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter;
		}

		internal bool IsWormReferenceLeadAngleManual(WormGearInput input)
		{
			// Gost19650 has no lead-angle input mode, so there the angle is always taken from the
			// calculation.
			if (input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
				return false;
			return InputType == BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift;
		}

		/// <summary>
		/// Runs after a calculation and uses the checks above so that values the user entered are
		/// not replaced.
		/// </summary>
		internal void LoadIntermediate(ComputedWormData computedWormData, WormGearPair gearPair)
		{
			TFlex.Gears.Worm.Calculation.GearData gearData = computedWormData.WormGearData;
			if (!this.IsRatioEnabled)
				this.Ratio.Set(gearData.WormStandardGeometricalParameters.GearRatio_u);

			if (this.WormRatioInputType == WormRatioInputType.Ratio)
			{
				// In Ratio mode the user gives one tooth count and the other comes from the
				// result, rounded with Math.Round's default banker's rounding (40.6 gives 41, 40.5
				// gives 40).
				WormDoublePair tempPair = gearData.WormStandardGeometricalParameters.TeethNumber_z;
				if (this.RatioToothSelectedModel == WormRatioToothSelectedModel.Worm)
					this.WheelTeethNumber.Set((int)Math.Round(tempPair.Wheel));
				else
					this.WormTeethNumber.Set((int)Math.Round(tempPair.Worm));
			}


			bool typeBindingByBoth = computedWormData.BindingInfo.BindingType == WormBindingGeometry.BindingType.ByBoth;

			// With ByBoth binding the center distance is filled by LoadBindingInfo instead, so it
			// is skipped here.
			if (!IsCenterDistanceEnabled(gearPair) && !typeBindingByBoth)
				this.CenterDistance.Set(gearData.WormStandardGeometricalParameters.CentreDistance_a);

			if (!this.IsWheelProfileShiftCoefficientManual)
				this.WheelProfileShiftCoefficient.Set(gearData.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWheel_x2);

			if (!IsGostProfileShiftCoefficientManual(gearPair.Input))
				this.GostProfileShiftCoefficient.Set(gearData.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWorm_x.Value);

			if (!IsWormReferenceDiameterManual)
				this.ReferenceDiameter.Set(gearData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm);

			if (!IsWormReferenceLeadAngleManual(gearPair.Input))
				this.ReferenceLeadAngle.Set(gearData.WormStandardGeometricalParameters.AngleInDg.ReferenceLeadAngle_gammam1);

			if (!this.WormDepth.UseValue)
				this.WormDepth.Set(gearData.WormStandardGeometricalParameters.FaceWidth.WormFaceWidth_b1.Value);

			if (!this.GloboidWormEffHalfAngle.UseValue)
				this.GloboidWormEffHalfAngle.Set(gearData.WormStandardGeometricalParameters.AngleInDg.GloboidWormHalfGirthAngle_vc.Value);

			if (!this.WheelDepth.UseValue)
				this.WheelDepth.Set(gearData.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value);
		}

		#endregion

		/// <summary>
		/// Copies only the mode flags and enums, not the parameter values.
		/// </summary>
		public void Assign(MainParamsInput other)
		{
			this.IsUserRatio = other.IsUserRatio;
			this.WormRatioInputType = other.WormRatioInputType;
			this.RatioToothSelectedModel = other.RatioToothSelectedModel;
			this.InputType = other.InputType;
			this.InputTypeGost = other.InputTypeGost;
			this.LeadAngleTilt = other.LeadAngleTilt;
			this.IsUserDiameterQuotient = other.IsUserDiameterQuotient;
			this.IsUserCenterDistance = other.IsUserCenterDistance;
		}

		internal void LoadBindingInfo(WormBindingGeometry.Info bindingInfo, WormGearPair wormGear)
		{
			bool typeBindingByBoth = bindingInfo.BindingType == WormBindingGeometry.BindingType.ByBoth;

			// Counterpart of the center-distance step in LoadIntermediate: fills a non-editable
			// center distance from the binding geometry, only for ByBoth binding.
			if (!IsCenterDistanceEnabled(wormGear) && typeBindingByBoth)
				this.CenterDistance.Set(bindingInfo.CenterDistance);
		}


	}
}
