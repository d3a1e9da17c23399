/*
 * Shows computed standardized gear geometry in a grid and decides which pinion and gear cells are
 * visible. ShowResults hides the whole grid when no geometry result exists; otherwise it fills
 * each row from the result, adding dialog parameters where a row needs them.
 * UpdateControlsVisibility first applies the base rules, then switches rows by edit mode, gear
 * type, tooth leaning angle and 3D build type. Rack gears have their gear cells turned off last,
 * so that setting wins over the earlier ones.
 */
using TFlex.Gears.GeneralUtils;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin
{
	class IsoDin21771 : StandardAnalysisTable
	{
		/// <summary>
		/// Typed reference to the same grid handed to the base constructor; it gives this class
		/// access to the rows specific to this grid.
		/// </summary>
		private readonly DinIsoStandardAnalysisGrid _grid;

		public IsoDin21771(DinIsoStandardAnalysisGrid grid) : base(grid)
		{
			_grid = grid;
		}
		
		public override void ShowResults(ComputedData data, DialogData dialogData)
		{
			DinIso21771StandardizedData results = data.DinIsoGeometricalData;
			// With no geometry result the grid is hidden and no row is filled.
			if (results == null)
			{
				_grid.IsVisible = false;
				return;
			}

			_grid.IsVisible = true;

			_grid.Offset.Fill(results.Offset);
			
			var standardizedParams = dialogData.OperatingCharacteristics.StandardizedControlParameters;

			// Two rows differ from the rest: SizeD gets the dialog's selected unit parameter plus
			// Length.Millimeter, and the lower teeth limit row gets the dialog's teeth-in-pair
			// setting, each alongside the computed value.
			_grid.SizeD.Fill(standardizedParams.DinIsoParameters.SizeDUnits, results.SizeD, Length.Millimeter);
			_grid.YLengthChordScy.Fill(results.YLengthChordScy);
			_grid.YHeightChordHcy.Fill(results.YHeightChordHcy);
			_grid.DimensionM.Fill(results.DimensionM);
			_grid.LengthChord.Fill(results.LengthChord);
			_grid.HeightChord.Fill(results.HeightChord);
			_grid.LimitNumberTeethInGeneralNormalLower.Fill(standardizedParams.DinIsoParameters.NumberOfTeethInGeneralNormalPair, results.NumberTeethInGeneralNormalForLowerLimit);
			_grid.LimitNumberTeethInGeneralNormalUpper.Fill(results.NumberTeethInGeneralNormalForUpperLimit);
			_grid.Depth.Fill(results.Depth);
			_grid.GeneralNormalLength.Fill(results.GeneralNormalLength);
			_grid.OverlapRatioCoefficient.Fill(results.OverlapRatioCoefficient);
			_grid.TransverseOverlapCoefficient.Fill(results.TransverceOverlapCoefficient);
			_grid.GenerallOverlapCoefficient.Fill(results.GenerallOverlapCoefficient);
		}

		public override void UpdateControlsVisibility(DialogData dialogData)
		{
			// The base rules run first, so every assignment below overrides what the base set for
			// the same control.
			base.UpdateControlsVisibility(dialogData);

			// The overlap coefficient title and its three rows are shown only in Full edit mode.
			bool fullMode = dialogData.GearEditMode == GearEditMode.Full;
			_grid.OverlapCoefficientsTitle.IsVisible = fullMode;
			_grid.OverlapRatioCoefficient.IsVisible = fullMode;
			_grid.TransverseOverlapCoefficient.IsVisible = fullMode;
			_grid.GenerallOverlapCoefficient.IsVisible = fullMode;

			// The offset limit is shown only for external gears in Full mode.
			_grid.Offset.GearControls.Limit.IsVisible = dialogData.Type == Type.External && fullMode;

			// An internal gear with a non-zero leaning angle hides the gear column in every mode.
			// For example, Internal at 15 degrees in Full mode shows the pinion column only.
			bool isInternalAndHelical = dialogData.Type == Type.Internal && !Utils.DoublesAreEqual(dialogData.ToothLeaningAngle, 0);
			// Outside Full mode the build type picks the column: BuildType3D.Gear hides the pinion
			// column, BuildType3D.Pinion hides the gear column, and any other build type keeps
			// both.
			bool pinionVisibleForThis = fullMode || dialogData.BuildType3D != BuildType3D.Gear;
			bool gearVisibleForThis = !isInternalAndHelical && (fullMode || dialogData.BuildType3D != BuildType3D.Pinion);
			// A row label stays visible while at least one of its two columns is shown.
			bool visibleForThis = pinionVisibleForThis || gearVisibleForThis;

			_grid.GeneralNormalLength.Pinion.IsVisible = pinionVisibleForThis;
			_grid.GeneralNormalLength.Gear.IsVisible = gearVisibleForThis;
			_grid.GeneralNormalLength.Label.IsVisible = visibleForThis;

			_grid.LimitNumberTeethInGeneralNormalLower.Pinion.IsVisible = pinionVisibleForThis;
			_grid.LimitNumberTeethInGeneralNormalLower.Gear.IsVisible = gearVisibleForThis;
			_grid.LimitNumberTeethInGeneralNormalLower.Label.IsVisible = visibleForThis;

			_grid.LimitNumberTeethInGeneralNormalUpper.PinionControls.IsVisible = pinionVisibleForThis;
			_grid.LimitNumberTeethInGeneralNormalUpper.GearControls.IsVisible = gearVisibleForThis;
			_grid.LimitNumberTeethInGeneralNormalUpper.Label.IsVisible = visibleForThis;

			_grid.Depth.PinionControls.IsVisible = pinionVisibleForThis;
			_grid.Depth.GearControls.IsVisible = gearVisibleForThis;
			_grid.Depth.Label.IsVisible = visibleForThis;

			_grid.HeaderStaticTexts.PinionStatic.IsVisible = pinionVisibleForThis;
			_grid.HeaderStaticTexts.PinionLimitStatic.IsVisible = pinionVisibleForThis;
			_grid.HeaderStaticTexts.GearStatic.IsVisible = gearVisibleForThis;
			_grid.HeaderStaticTexts.GearLimitStatic.IsVisible = gearVisibleForThis;
			
			// For a rack this also turns off the gear cells of the chord, M and SizeD rows, which
			// the code above leaves alone.
			if (dialogData.Type == Type.Rack)
			{
				_grid.YHeightChordHcy.Gear.IsVisible = false;
				_grid.YLengthChordScy.Gear.IsVisible = false;
				_grid.GeneralNormalLength.Gear.IsVisible = false;
				_grid.LimitNumberTeethInGeneralNormalLower.Gear.IsVisible = false;
				_grid.LimitNumberTeethInGeneralNormalUpper.GearControls.IsVisible = false;
				_grid.Depth.GearControls.IsVisible = false;
				_grid.Offset.GearControls.Limit.IsVisible = false;
				_grid.DimensionM.Gear.IsVisible = false;
				_grid.SizeD.Gear.IsVisible = false;
			}
		}
	}
}
