/*
 * Edits DIN/ISO tolerance inputs and shows calculated defaults beside them; the inputs are tooth
 * thickness limits, center distance limits, measured diameter, measured chord and tip diameter.
 * LoadData restores the user's values from DialogData, LoadFromData fills defaults and range
 * validity from the calculated GearData, and SaveToDialogData writes the user's values back.
 * Loading and setting defaults run with events suppressed, so that only edits made outside them
 * reach OnInputChanged, which forwards them to the shared IControlsData. UpdateAvailability picks
 * visible rows from the UseDinIso21771/UseDinIso21773 flags, the edit mode, the build type and the
 * pairing type read from the selector passed in.
 */
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	internal class DinIsoToleranceControls : BaseResultsTable
	{
		/// <summary>
		/// Read in UpdateAvailability to decide the rack layout; this table takes the pairing type
		/// from the selector, not from base state.
		/// </summary>
		private readonly PairingTypeSelectControl _pairingTypeSelectControl;

		public NumericControlPair ToothThicknessSbnMax { get; private set; }

		public NumericControlPair ToothThicknessSbnMin { get; private set; }

		public NumericWithStaticText CentralDistanceMax { get; private set; }

		public NumericWithStaticText CentralDistanceMin { get; private set; }

		public NumericControlPair MeasuredDiameterDy { get; private set; }

		public NumericControlPair MeasuredChordSyMax { get; private set; }

		public NumericControlPair MeasuredChordSyMin { get; private set; }

		public NumericControlPair DiameterDaMax { get; private set; }

		public NumericControlPair DiameterDaMin { get; private set; }

		/// <summary>
		/// Set by the owner before UpdateAvailability runs. UseDinIso21771 alone drives CoeffGrid
		/// visibility, and UseDinIso21773 switches to the reduced layout.
		/// </summary>
		public bool UseDinIso21771 { get; set; }

		public bool UseDinIso21773 { get; set; }

		public DinIsoToleranceControls(IControlsData controlsData, PairingTypeSelectControl pairingTypeSelectControl)
		{
			ToothThicknessSbnMax = AddPair(Constants.GeometricalAnalysis.SbnMax, false);
			ToothThicknessSbnMin = AddPair(Constants.GeometricalAnalysis.SbnMin, false);

			CentralDistanceMax = AddNumericWithStaticText(Constants.GeometricalAnalysis.CentralDistanceMax, false, false, ColumnPosition.BothColumns);
			CentralDistanceMin = AddNumericWithStaticText(Constants.GeometricalAnalysis.CentralDistanceMin, false, false, ColumnPosition.BothColumns);

			AddSeparator();

			MeasuredDiameterDy = AddPair(Constants.GeometricalAnalysis.DiameterDy, false);
			// The measured chord rows are not loaded or saved with the other inputs; LoadFromData
			// fills them only from calculated backlash values.
			MeasuredChordSyMax = AddPair(Constants.GeometricalAnalysis.MeasuredChordSyMax, true, false);
			MeasuredChordSyMin = AddPair(Constants.GeometricalAnalysis.MeasuredChordSyMin, true, false);
			DiameterDaMax = AddPair(Constants.GeometricalAnalysis.DiameterDaMax, false, false);
			DiameterDaMin = AddPair(Constants.GeometricalAnalysis.DiameterDaMin, false, false);

			// Every input change is forwarded to the shared controls data, with null as the
			// argument.
			OnInputChanged += (sender, args) => controlsData.TriggerInputChanged(null);

			_pairingTypeSelectControl = pairingTypeSelectControl;
		}

		internal void LoadData(DialogData dialogData)
		{
			// Calls the base version explicitly with a null GearData, because this class's
			// override dereferences gearData and would throw if called with null.
			base.LoadFromData(dialogData, null);

			Load(ToothThicknessSbnMax, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMax);
			Load(ToothThicknessSbnMin, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMin);

			Load(CentralDistanceMax.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMax);
			Load(CentralDistanceMin.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMin);

			Load(MeasuredDiameterDy, dialogData.DinIsoToleranceParameters.MeasuredDiameterDy);

			Load(DiameterDaMax, dialogData.DinIsoToleranceParameters.DiameterDaMax);
			Load(DiameterDaMin, dialogData.DinIsoToleranceParameters.DiameterDaMin);
		}

		/// <summary>
		/// Loads the pinion and gear columns independently from the matching halves of the stored
		/// pair.
		/// </summary>
		private void Load(NumericControlPair pair, DoubleDefaultUnitPair values)
		{
			Load(pair.Pinion, values.Pinion);
			Load(pair.Gear, values.Gear);
		}

		private void Load(NumericInputControl control, DoubleDefaultUnitParameter parameter)
		{
			// Events are suppressed so that restoring saved values is not forwarded as an input
			// change.
			using (control.SuppressEvents())
				control.Set(parameter, false);
		}

		/// <summary>
		/// Precondition: gearData and its IntermediateParameters are non-null; dialogData is not
		/// used. The values are calculated intermediate results, so they become control defaults
		/// rather than entered values.
		/// </summary>
		internal override void LoadFromData(DialogData dialogData, GearData gearData)
		{
			IsoDeviationsParametersUserInput deviations = gearData.IntermediateParameters.IsoDeviationsParametersUserInput;
			IsoFirstCalculationBacklash backlash = gearData.IntermediateParameters.IsoFirstCalculationBacklash;

			SetDefault(ToothThicknessSbnMax, deviations.ToothThicknessSbnMax, StandardUnits.Length.Millimeter);
			SetDefault(ToothThicknessSbnMin, deviations.ToothThicknessSbnMin, StandardUnits.Length.Millimeter);

			SetDefault(CentralDistanceMax.NumericControl, deviations.CentralDistanceMax, StandardUnits.Length.Millimeter);
			SetDefault(CentralDistanceMin.NumericControl, deviations.CentralDistanceMin, StandardUnits.Length.Millimeter);

			SetDefault(MeasuredDiameterDy, deviations.MeasuredDiameterDy, StandardUnits.Length.Millimeter);
			// The chord rows take calculated backlash results through the base Set rather than as
			// defaults, which matches their never being saved as input.
			Set(MeasuredChordSyMax, backlash.ToothThicknessSynMax, StandardUnits.Length.Millimeter);
			Set(MeasuredChordSyMin, backlash.ToothThicknessSynMin, StandardUnits.Length.Millimeter);
			SetDefault(DiameterDaMax, deviations.DiameterDaMax, StandardUnits.Length.Millimeter);
			SetDefault(DiameterDaMin, deviations.DiameterDaMin, StandardUnits.Length.Millimeter);
		}

		private void SetDefault(NumericControlPair pair, GearingStandardizedParameter parameter, Unit unit)
		{
			SetDefault(pair.Pinion, parameter.Pinion, unit);
			SetDefault(pair.Gear, parameter.Gear, unit);
		}

		/// <summary>
		/// After the default is placed, the control's validity flag follows IsInRange. For example,
		/// a default outside its standardized range is still displayed but marked invalid.
		/// </summary>
		private void SetDefault(NumericInputControl control, StandardizedParameter parameter, Unit unit)
		{
			SetDefault(control, parameter.Value, unit);
			using (control.SuppressEvents())
				control.IsValid = parameter.IsInRange();
		}

		private void SetDefault(NumericInputControl control, double defaultValue, Unit defUnits)
		{
			// Defaults are rounded by the general precision before display, and the unit tells the
			// control how to read the raw value.
			using (control.SuppressEvents())
				control.SetDefaultValue(defaultValue.RoundByGeneralPrecision(), defUnits);
		}

		/// <summary>
		/// Overload for plain numeric pairs: it sets rounded defaults for each wheel but, unlike
		/// the standardized overload, sets no validity flag.
		/// </summary>
		private void SetDefault(NumericControlPair controls, DoublePair pair, Unit defaultUnit)
		{
			SetDefault(controls.Pinion, pair.Pinion, defaultUnit);
			SetDefault(controls.Gear, pair.Gear, defaultUnit);
		}

		/// <summary>
		/// Mirror of LoadData: writes back the same seven rows and leaves out the chord rows, which
		/// hold calculated values.
		/// </summary>
		internal override void SaveToDialogData(DialogData dialogData)
		{
			UpdateParameter(ToothThicknessSbnMax, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMax);
			UpdateParameter(ToothThicknessSbnMin, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMin);

			UpdateParameter(CentralDistanceMax.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMax);
			UpdateParameter(CentralDistanceMin.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMin);

			UpdateParameter(MeasuredDiameterDy, dialogData.DinIsoToleranceParameters.MeasuredDiameterDy);
			
			UpdateParameter(DiameterDaMax, dialogData.DinIsoToleranceParameters.DiameterDaMax);
			UpdateParameter(DiameterDaMin, dialogData.DinIsoToleranceParameters.DiameterDaMin);
		}

		internal override void UpdateAvailability()
		{
			// Visibility is computed entirely here without calling the base, and CoeffGrid is
			// shown only when UseDinIso21771 is set.
			CoeffGrid.IsVisible = UseDinIso21771;

			bool isFullMode = _mode == GearEditMode.Full;
			bool isRack = _pairingTypeSelectControl.SelectedEnum == Type.Rack;

			// DIN ISO 21773 layout: every grid child is hidden first, then MeasuredDiameterDy is
			// made visible again and narrowed by mode and build type. Headers appear only in Full
			// mode for a non-rack pair.
			if (UseDinIso21773)
			{
				foreach (BaseControl control in CoeffGrid.Children)
				{
					control.IsVisible = false;
				}
				HeaderLabelsVisible = _mode == GearEditMode.Full && !isRack;
				MeasuredDiameterDy.IsVisible = true;
				MeasuredDiameterDy.UpdateVisibility(_mode, _buildType);
			}
			else
			{
				// Otherwise every child is shown first and then each pair narrows itself by mode
				// and build type. Reversing these loops would leave visible the rows that
				// UpdateVisibility hid.
				foreach (BaseControl control in CoeffGrid.Children)
				{
					control.IsVisible = true;
				}
				foreach (ITableRowElement control in _pairs)
				{
					control.UpdateVisibility(_mode, _buildType);
				}
				// The center distance limits are single values and appear only in Full mode.
				CentralDistanceMax.IsVisible = isFullMode;
				CentralDistanceMin.IsVisible = isFullMode;
			}
			
			// For a rack the gear column of the measured rows is hidden, and the header texts
			// switch to the rack variant.
			if (isRack)
			{
				MeasuredDiameterDy.Gear.IsVisible = false;
				MeasuredChordSyMax.Gear.IsVisible = false;
				MeasuredChordSyMin.Gear.IsVisible = false;
				DiameterDaMax.Gear.IsVisible = false;
				DiameterDaMin.Gear.IsVisible = false;
				SetHeaderLabelsTextByRack();
			}
			else if (isFullMode || (!isFullMode && _buildType == BuildType3D.Gear))
			{
				MeasuredDiameterDy.Gear.IsVisible = true;
				MeasuredChordSyMax.Gear.IsVisible = !UseDinIso21773;
				MeasuredChordSyMin.Gear.IsVisible = !UseDinIso21773;
				DiameterDaMax.Gear.IsVisible = !UseDinIso21773;
				DiameterDaMin.Gear.IsVisible = !UseDinIso21773;
				SetHeaderLabelsTextByOriginal();
			}

			// Up/down button state for both center distance controls is refreshed with their
			// events suppressed, so the refresh is not forwarded as input.
			using (CentralDistanceMax.NumericControl.SuppressEvents())
			using (CentralDistanceMin.NumericControl.SuppressEvents())
			{
				TFlexUtils.CheckUpDownButtons(CentralDistanceMax.NumericControl);
				TFlexUtils.CheckUpDownButtons(CentralDistanceMin.NumericControl);
			}
		}
	}
}
