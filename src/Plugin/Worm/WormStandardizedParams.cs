/*
 * Builds the group of standard source-contour inputs for the worm gear dialog. On each refresh it
 * shows only the inputs that match the chosen worm type and calculation standard. The constructor
 * creates every control once, adds it to Parent and registers the input-bound ones with
 * DialogEvents. UpdateData later reads the handler's Input and computed data and pushes values
 * into those same controls. Three sets exclude each other: the ha/hf pairs for cylindrical worms
 * outside Gost19650, six thread coefficients for cylindrical Gost19650, and six globoid
 * coefficients for globoid Gost17696. The pressure angle is shared by the last two cases and by
 * any globoid worm.
 */
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormStandardizedParams
	{
		/// <summary>
		/// Label for the pressure angle when the worm profile is ZA. UpdateData swaps the label
		/// between this and _pressureAngleSymbol on every refresh, so both symbols are kept from
		/// construction.
		/// </summary>
		private string _pressureAngleSymbolZA = Constants.WormNominalSourceContour.AxialPressureAngle.Symbol;
		private string _pressureAngleSymbol = Constants.WormNominalSourceContour.NormalPressureAngle.Symbol;
		/// <summary>
		/// Wrapper rows that put the worm and wheel ha inputs (and below, the hf inputs) under one
		/// symbol. UpdateData hides the whole row instead of each child control.
		/// </summary>
		private readonly WrapPanelControl _haCoefficientGroup;
		private readonly WrapPanelControl _hfCoefficientGroup;

		public GroupControl Parent { get; }
		public NumericInputControl WormHaCoefficient { get; }
		public NumericInputControl WheelHaCoefficient { get; }
		public NumericInputControl WormHfCoefficient { get; }
		public NumericInputControl WheelHfCoefficient { get; }
		public NumericInputControl PressureAngleNumeric { get; }
		public NumericInputControl ThreadDepthCoefficientNumeric { get; }
		public NumericInputControl TipThreadDepthCoefficientNumeric { get; }
		public NumericInputControl RootThreadDepthCoefficientNumeric { get; }
		public NumericInputControl RadialGapNumeric { get; }
		public NumericInputControl ThreadCalcDepthCoefficientNumeric { get; }
		public NumericInputControl CurvatureCoeffNumeric { get; }
		public NumericInputControl GloboidAddendumCoefficientWorm { get; }
		public NumericInputControl GloboidDepthCoefficientWorm { get; }
		public NumericInputControl GloboidRadialGapCoefficientWorm { get; }
		public NumericInputControl GloboidRadialGapCoefficientWheel { get; }
		public NumericInputControl GloboidReferenceAxialThicknessCoefficientWorm { get; }
		public NumericInputControl GloboidCurvatureCoefficientWorm { get; }

		/// <summary>
		/// Each control bound to an Input field is passed to SubscribeToChanges right after it is
		/// created, including the disabled wheel coefficients. RootThreadDepthCoefficientNumeric
		/// and RadialGapNumeric are skipped, since UpdateData fills them only from computed results
		/// through Set.
		/// </summary>
		public WormStandardizedParams(DialogEvents dialogEvents)
		{
			Parent = new GroupControl();

			_haCoefficientGroup = Parent.Add(new WrapPanelControl
			{
				Label = Constants.WormNominalSourceContour.HaCoefficient.Symbol,
				HintText = Constants.WormNominalSourceContour.HaCoefficient.Name,
				LabelPosition = LabelPosition.Left
			});
			WormHaCoefficient = _haCoefficientGroup.Add(new NumericInputControl
			{
				Label = Resources.IDS_WormGearing_Worm,
				AllowVariable = true,
				MinWidth = 120
			});
			dialogEvents.SubscribeToChanges(WormHaCoefficient);
			// Created disabled, so the wheel ha value cannot be typed here. It is still subscribed
			// and refreshed in UpdateData in the same way as the worm value.
			WheelHaCoefficient = _haCoefficientGroup.Add(new NumericInputControl
			{
				Label = Resources.IDS_WormGearing_Wheel,
				AllowVariable = true,
				IsEnabled = false,
				MinWidth = 120
			});
			dialogEvents.SubscribeToChanges(WheelHaCoefficient);
			_hfCoefficientGroup = Parent.Add(new WrapPanelControl
			{
				Label = Constants.WormNominalSourceContour.HfCoefficient.Symbol,
				HintText = Constants.WormNominalSourceContour.HfCoefficient.Name,
				LabelPosition = LabelPosition.Left
			});
			WormHfCoefficient = _hfCoefficientGroup.Add(new NumericInputControl
			{
				Label = Resources.IDS_WormGearing_Worm,
				AllowVariable = true,
				MinWidth = 120
			});
			dialogEvents.SubscribeToChanges(WormHfCoefficient);
			WheelHfCoefficient = _hfCoefficientGroup.Add(new NumericInputControl
			{
				Label = Resources.IDS_WormGearing_Wheel,
				AllowVariable = true,
				IsEnabled = false,
				MinWidth = 120
			});
			dialogEvents.SubscribeToChanges(WheelHfCoefficient);

			// Starts with the ZA axial symbol. UpdateData replaces the label according to the
			// profile type each time it runs.
			PressureAngleNumeric = Parent.Add(new NumericInputControl
			{
				Label = _pressureAngleSymbolZA,
				HintText = Constants.WormNominalSourceContour.AxialPressureAngle.Name,
				AllowVariable = true,
				Unit = StandardUnits.Angle.Degree,
			});
			dialogEvents.SubscribeToChanges(PressureAngleNumeric);

			ThreadDepthCoefficientNumeric = Parent.Add(new NumericInputControl
			{
				Label = Constants.WormNominalSourceContour.ThreadDepthCoefficient.Symbol,
				HintText = Constants.WormNominalSourceContour.ThreadDepthCoefficient.Name,
				AllowVariable = true,
			});
			dialogEvents.SubscribeToChanges(ThreadDepthCoefficientNumeric);

			TipThreadDepthCoefficientNumeric = Parent.Add(new NumericInputControl
			{
				Label = Constants.WormNominalSourceContour.TipThreadDepthCoeff.Symbol,
				HintText = Constants.WormNominalSourceContour.TipThreadDepthCoeff.Name,
				AllowVariable = true,
			});
			dialogEvents.SubscribeToChanges(TipThreadDepthCoefficientNumeric);

			// Read-only output: it is disabled, not subscribed, and uses the general numeric
			// precision. Its value arrives only through Set in UpdateData, from the computed basic
			// rack.
			RootThreadDepthCoefficientNumeric = Parent.Add(new NumericInputControl
			{
				Label = Constants.WormNominalSourceContour.RootThreadDepthCoeff.Symbol,
				HintText = Constants.WormNominalSourceContour.RootThreadDepthCoeff.Name,
				IsEnabled = false,
			});
			RootThreadDepthCoefficientNumeric.SetNumericPrecisionByGeneralSettings();

			// Follows the same read-only pattern as the root coefficient, showing the worm entry
			// of the computed radial gap coefficient.
			RadialGapNumeric = Parent.Add(new NumericInputControl
			{
				Label = Constants.WormNominalSourceContour.RadialGap.Symbol,
				HintText = Constants.WormNominalSourceContour.RadialGap.Name,
				IsEnabled = false,
			});
			RadialGapNumeric.SetNumericPrecisionByGeneralSettings();

			// This control and the globoid coefficients that follow show the lock tool (LockMode
			// Visible, LockBehavior Everything). UpdateData also passes an extra false argument
			// when refreshing them, unlike the plain inputs above.
			ThreadCalcDepthCoefficientNumeric = Parent.Add(new NumericInputControl
			{
				Label = Constants.WormNominalSourceContour.ThreadCalcDepthCoeff.Symbol,
				HintText = Constants.WormNominalSourceContour.ThreadCalcDepthCoeff.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(ThreadCalcDepthCoefficientNumeric);

			CurvatureCoeffNumeric = Parent.Add(new NumericInputControl
			{
				Label = Constants.WormNominalSourceContour.CurvatureCoeff.Symbol,
				HintText = Constants.WormNominalSourceContour.CurvatureCoeff.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(CurvatureCoeffNumeric);

			GloboidAddendumCoefficientWorm = Parent.Add(new NumericInputControl()
			{
				Label = Constants.GloboidWormNominalSourceContour.AddendumCoefficientWorm.Symbol,
				HintText = Constants.GloboidWormNominalSourceContour.AddendumCoefficientWorm.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(GloboidAddendumCoefficientWorm);

			GloboidDepthCoefficientWorm = Parent.Add(new NumericInputControl()
			{
				Label = Constants.GloboidWormNominalSourceContour.DepthCoefficientWorm.Symbol,
				HintText = Constants.GloboidWormNominalSourceContour.DepthCoefficientWorm.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(GloboidDepthCoefficientWorm);

			GloboidRadialGapCoefficientWorm = Parent.Add(new NumericInputControl()
			{
				Label = Constants.GloboidWormNominalSourceContour.RadialGapCoefficientWorm.Symbol,
				HintText = Constants.GloboidWormNominalSourceContour.RadialGapCoefficientWorm.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(GloboidRadialGapCoefficientWorm);

			GloboidRadialGapCoefficientWheel = Parent.Add(new NumericInputControl()
			{
				Label = Constants.GloboidWormNominalSourceContour.RadialGapCoefficientWheel.Symbol,
				HintText = Constants.GloboidWormNominalSourceContour.RadialGapCoefficientWheel.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(GloboidRadialGapCoefficientWheel);

			GloboidReferenceAxialThicknessCoefficientWorm = Parent.Add(new NumericInputControl()
			{
				Label = Constants.GloboidWormNominalSourceContour.ReferenceAxialThicknessCoefficientWorm.Symbol,
				HintText = Constants.GloboidWormNominalSourceContour.ReferenceAxialThicknessCoefficientWorm.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(GloboidReferenceAxialThicknessCoefficientWorm);

			GloboidCurvatureCoefficientWorm = Parent.Add(new NumericInputControl()
			{
				Label = Constants.GloboidWormNominalSourceContour.CurvatureCoefficientWorm.Symbol,
				HintText = Constants.GloboidWormNominalSourceContour.CurvatureCoefficientWorm.Name,
				AllowVariable = true,
				LockBehavior = ControlLockBehavior.Everything,
				LockMode = ToolVisibility.Visible
			});
			dialogEvents.SubscribeToChanges(GloboidCurvatureCoefficientWorm);
		}

		/// <summary>
		/// Every UpdateData call passes dialogHandler.IsSaved, so each control receives the
		/// handler's saved state. Example: a globoid worm with Gost17696 hides the ha/hf rows and
		/// the six cylindrical controls, and shows the pressure angle and the six globoid controls.
		/// A cylindrical worm under another standard shows only the ha/hf rows.
		/// </summary>
		public void UpdateData(WormDialogHandler dialogHandler)
		{
			var standardizedInput = dialogHandler.Input.StandardizedInput;
			var globoidStandardizedInput = dialogHandler.Input.GloboidStandardizedInput;
			// isGost19650 reads the cylindrical standard even for globoid worms, which is why the
			// cylindrical rules below also test !isGlobus.
			var isGost19650 = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
			var isGlobus = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
			var isGost17696 = dialogHandler.Input.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696;

			_haCoefficientGroup.IsVisible = !isGost19650 && !isGlobus;
			_hfCoefficientGroup.IsVisible = !isGost19650 && !isGlobus;
			// Values are written whatever the row's visibility, so hidden controls still mirror
			// the input.
			WormHaCoefficient.UpdateData(standardizedInput.WormHaCoefficient, dialogHandler.IsSaved);
			WheelHaCoefficient.UpdateData(standardizedInput.WheelHaCoefficient, dialogHandler.IsSaved);
			WormHfCoefficient.UpdateData(standardizedInput.WormHfCoefficient, dialogHandler.IsSaved);
			WheelHfCoefficient.UpdateData(standardizedInput.WheelHfCoefficient, dialogHandler.IsSaved);

			// These six controls belong to the cylindrical Gost19650 contour. They show only when
			// that standard is chosen and the worm is not globoid.
			var controls = new List<NumericInputControl> { ThreadDepthCoefficientNumeric, TipThreadDepthCoefficientNumeric, RootThreadDepthCoefficientNumeric, RadialGapNumeric, ThreadCalcDepthCoefficientNumeric, CurvatureCoeffNumeric };
			foreach (var control in controls)
			{
				control.IsVisible = isGost19650 && !isGlobus;
			}

			// Shown for cylindrical Gost19650 or for any globoid worm. The non-short-circuit |
			// gives the same result as || here, because both operands are plain bools.
			PressureAngleNumeric.IsVisible = isGost19650 | isGlobus;
			PressureAngleNumeric.UpdateData(standardizedInput.PressureAngle, dialogHandler.IsSaved);
			// ZA profiles use the axial-angle symbol; every other profile type uses the
			// normal-angle symbol.
			PressureAngleNumeric.Label = dialogHandler.Input.GeometryInput.WormProfilesTypeGost == ProfilesTypeGost.ZA ? _pressureAngleSymbolZA : _pressureAngleSymbol;

			ThreadDepthCoefficientNumeric.UpdateData(standardizedInput.ThreadDepthCoefficient, dialogHandler.IsSaved);
			TipThreadDepthCoefficientNumeric.UpdateData(standardizedInput.TipThreadDepthCoefficientNumeric, dialogHandler.IsSaved);
			// The ?. yields null when ComputedWormData is null. Once ComputedWormData exists,
			// WormGearData is read without a null check.
			var geometricalParameters = dialogHandler.ComputedWormData?.WormGearData.WormStandardGeometricalParameters;

			// Without computed parameters, the two read-only outputs are left unchanged and keep
			// their last displayed value.
			if (geometricalParameters != null)
			{
				RootThreadDepthCoefficientNumeric.Set(geometricalParameters.BasicRackGost.DedendumCoeff_star_hf1, false);
				RadialGapNumeric.Set(geometricalParameters.BasicRackGost.RadialGapCoef_star_c.Worm, false);
			}

			ThreadCalcDepthCoefficientNumeric.UpdateData(standardizedInput.ThreadCalcDepthCoefficient, dialogHandler.IsSaved, false);
			CurvatureCoeffNumeric.UpdateData(standardizedInput.CurvatureCoeff, dialogHandler.IsSaved, false);

			GloboidAddendumCoefficientWorm.UpdateData(globoidStandardizedInput.GostReferenceAddendumCoefficientWorm_ha1, dialogHandler.IsSaved, false);
			GloboidDepthCoefficientWorm.UpdateData(globoidStandardizedInput.GostDepthCoefficientWorm_h1, dialogHandler.IsSaved, false);
			GloboidRadialGapCoefficientWorm.UpdateData(globoidStandardizedInput.GostRadialGapWorm, dialogHandler.IsSaved, false);
			GloboidRadialGapCoefficientWheel.UpdateData(globoidStandardizedInput.GostRadialGapWheel, dialogHandler.IsSaved, false);
			GloboidReferenceAxialThicknessCoefficientWorm.UpdateData(globoidStandardizedInput.GostReferenceAxialThicknessCoefficientWorm_sxl, dialogHandler.IsSaved, false);
			GloboidCurvatureCoefficientWorm.UpdateData(globoidStandardizedInput.GostCurvatureCoefficientWorm_rof1, dialogHandler.IsSaved, false);

			// The six globoid coefficients read from GloboidStandardizedInput and share one rule:
			// visible only for a globoid worm calculated by Gost17696.
			var controls2 = new List<NumericInputControl>
			{
				GloboidAddendumCoefficientWorm,
				GloboidDepthCoefficientWorm,
				GloboidRadialGapCoefficientWorm,
				GloboidRadialGapCoefficientWheel,
				GloboidReferenceAxialThicknessCoefficientWorm,
				GloboidCurvatureCoefficientWorm
			};

			foreach (var control in controls2)
			{
				control.IsVisible = isGlobus && isGost17696;
			}
		}
	}

}
