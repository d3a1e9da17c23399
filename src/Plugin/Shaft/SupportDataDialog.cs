/*
 * Shows a shaft support's position and type together with the reaction forces computed for it.
 * Coordinates and type come from the selected SupportInput, while the four reaction fields are
 * read-only and refilled from the strength calculator on every UpdateData. The constructor builds
 * one framed group holding the coordinates, the base toggles, a separator and the reactions. The
 * update also decides whether this support may be dropped from the calculation.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	internal class SupportDataDialog : StrengthInputValues
	{
		internal NumericInputControl RelativeCoordinateNumeric { get; }
		internal NumericInputControl AbsoluteCoordinateNumeric { get; }
		internal NumericInputControl StartCoordinateNumeric { get; }
		internal SupportTypeSelect SupportTypeSelect { get; }

		internal NumericInputControl RadialReaction_Fy { get; }
		internal NumericInputControl RadialReaction_Fz { get; }
		internal NumericInputControl RadialReaction_Summed { get; }
		internal NumericInputControl AxialReaction { get; }

		public SupportDataDialog(DialogEvents dialogEvents, bool isGearingDisplayMode = false) : base(dialogEvents, isGearingDisplayMode)
		{
			RadialReaction_Fy = new NumericInputControl { Label = Resources.IDS_Shaft_Strength_SupportRadialReaction_Fy };
			RadialReaction_Fy.SetNumericPrecisionByGeneralSettings();

			RadialReaction_Fz = new NumericInputControl { Label = Resources.IDS_Shaft_Strength_SupportRadialReaction_Fz };
			RadialReaction_Fz.SetNumericPrecisionByGeneralSettings();

			RadialReaction_Summed = new NumericInputControl { Label = Resources.IDS_Shaft_Strength_SupportRadialReaction_Summed };
			RadialReaction_Summed.SetNumericPrecisionByGeneralSettings();

			AxialReaction = new NumericInputControl { Label = Resources.IDS_Shaft_Strength_AxialForce };
			AxialReaction.SetNumericPrecisionByGeneralSettings();

			// Reaction forces are calculation results, so the user can see them but not edit them.
			RadialReaction_Fy.IsReadOnly = true;
			RadialReaction_Fz.IsReadOnly = true;
			RadialReaction_Summed.IsReadOnly = true;
			AxialReaction.IsReadOnly = true;

			// All four reactions are shown in newtons.
			AxialReaction.Unit = StandardUnits.Force.Newton;
			RadialReaction_Fz.Unit = StandardUnits.Force.Newton;
			RadialReaction_Fy.Unit = StandardUnits.Force.Newton;
			RadialReaction_Summed.Unit = StandardUnits.Force.Newton;

			SupportTypeSelect = new SupportTypeSelect();
			// The support type is displayed but cannot be changed from this panel.
			SupportTypeSelect.IsEnabled = false;

			RelativeCoordinateNumeric = AddNumeric(Resources.IDS_Shaft_Strength_RelativeCoordinate);
			AbsoluteCoordinateNumeric = AddNumeric(Resources.IDS_Shaft_Strength_AbsoluteCoordinate);
			// The absolute coordinate is display-only, as in the point load panel.
			AbsoluteCoordinateNumeric.IsEnabled = false;
			StartCoordinateNumeric = AddNumeric(Resources.IDS_Shaft_Strength_StartCoordinate);

			FrameControl supportDataFrame = new FrameControl
			{
				HeaderText = Resources.IDS_Shaft_Strength_SupportFrameHeader
			};

			// Only the position inputs and the type selector raise change events; the read-only
			// reaction fields are not subscribed.
			TFlexExtensions.SubscribeControlsToChanges(dialogEvents, new BaseControl[]
			{
				SupportTypeSelect,
				StartCoordinateNumeric,
				RelativeCoordinateNumeric
			});

			// Frame order: start, relative and absolute coordinates, the two toggles, then a
			// separator before the reaction block.
			TFlexExtensions.AddControlsToParrent(supportDataFrame, new BaseControl[]
			{
				StartCoordinateNumeric,
				RelativeCoordinateNumeric,
				AbsoluteCoordinateNumeric,
				IsUsedInCalculation,
				IsVisibleOnGraph,
				new SeparatorControl()
			});

			TFlexExtensions.AddControlsToParrent(supportDataFrame, new BaseControl[]
			{
				RadialReaction_Fy,
				RadialReaction_Fz,
				RadialReaction_Summed,
				AxialReaction
			});

			supportDataFrame.Add(IsUsedInCalculation);
			supportDataFrame.Add(IsVisibleOnGraph);

			TFlexExtensions.AddControlsToParrent(Parent, supportDataFrame);
		}

		/// <summary>
		/// Unlike the point load version, this helper sets the label on the field itself, because
		/// this panel uses no grid of separate labels.
		/// </summary>
		protected NumericInputControl AddNumeric(string label)
		{
			NumericInputControl numeric = new NumericInputControl { Label = label, AutoAddLabelColon = true };
			numeric.SetNumericPrecisionByGeneralSettings();
			return numeric;
		}

		internal override void SetRanges(ShaftDialogHandler handler)
		{
			double totalLength = handler.Shaft.Input.Geometry.TotalShaftLength;
		}

		internal override void UpdateData(ShaftDialogHandler handler)
		{
			base.UpdateData(handler);

			ShaftStrengthInput input = handler.Shaft.Input.Strength;

			if (!(input.SelectedElement is SupportInput support))
				return;

			bool saved = handler.IsSaved;

			// The calculator supplies the reactions shown below; the axial value is not looked up
			// by support, while the radial values are looked up by this support's Id.
			ShaftStrengthCalculator calculator = handler.Input.StrengthCalculation;

			support.Type = SupportTypeSelect.UpdateData(support.Type, saved);
			AbsoluteCoordinateNumeric.UpdateData(support.AbsoluteCoordinate, saved);
			StartCoordinateNumeric.UpdateData(support.StartPointCoordinate, saved);
			RelativeCoordinateNumeric.UpdateData(support.RelativeCoordinate, saved);

			SetRanges(handler);

			double forceAxial = calculator.GetAxialResistance();
			double forceY = calculator.GetXYResistance(support.Id);
			double forceZ = calculator.GetXZResistance(support.Id);
			// The summed radial reaction is the hypotenuse of the two plane components: Fy 300 and
			// Fz 400 give 500.
			double forceResult = ShaftStrengthCalculator.RadialEpuresSummed.HypothenuseLength(forceY, forceZ);

			// Counts every support currently used in calculation, including this one if it is
			// used.
			var listSupports = input.Supports.ExpandedList(input.Supports.FullList).Where(it => it.IsUsedInCalculation).ToList();

			RadialReaction_Fy.Set(forceY);
			RadialReaction_Fz.Set(forceZ);
			RadialReaction_Summed.Set(forceResult);
			AxialReaction.Set(forceAxial);
			// Axial reaction is shown only for a fixed support.
			AxialReaction.IsVisible = support.Type == SupportType.Fixed;

			// A used support can be excluded only if it is not fixed and more than two supports
			// are in use, while an unused support can always be re-included. With three used
			// simple supports the toggle stays enabled; with two it is disabled.
			IsUsedInCalculation.IsEnabled = (support.Type != SupportType.Fixed && listSupports.Count > 2) || !support.IsUsedInCalculation;
		}

		internal override void TogglesClicked(ShaftDialogHandler handler, ToggleControl toggle)
		{
			base.TogglesClicked(handler, toggle);
		}
	}
}
