/*
 * Shows read-only ISO 21771 backlash results: tooth thickness limits, offset limits, normal
 * backlash, span lengths, chord values and Mdka dimension rows. The constructor builds the rows
 * once, in display order. ShowData copies one Iso21771BacklashValue into them, and
 * UpdateAvailability hides rows by the edit mode and rack state held by the base table. The two
 * backlash rows hold single values, while every other row is a pinion/gear pair.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	internal class Iso21771BacklashValueControls : BaseResultsTable
	{
		/// <summary>
		/// Stored so that the separator above the backlash rows hides and shows together with them.
		/// </summary>
		private readonly SeparatorControl _backlashSeparator;

		/// <summary>
		/// These get-only properties are assigned once, in the constructor.
		/// </summary>
		public NumericWithStaticText BacklashJbnMax { get; }

		public NumericWithStaticText BacklashJbnMin { get; }

		public NumericControlPair ToothThicknessSbnAMax { get; }

		public NumericControlPair ToothThicknessSbnAMin { get; }

		public NumericControlPair GeneralNormalLengthWkaMax { get; }

		public NumericControlPair GeneralNormalLengthWkaMin { get; }

		public NumericControlPair YNormalChordMax { get; }

		public NumericControlPair YNormalChordMin { get; }

		public NumericControlPair YHeightChordHccy { get; }

		public NumericControlPair DimensionMdkaMax { get; }

		public NumericControlPair DimensionMdkaMin { get; }

		public NumericControlPair OffsetXEsMax { get; }

		public NumericControlPair OffsetXEiMin { get; }

		public Iso21771BacklashValueControls()
		{
			ToothThicknessSbnAMax = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMax, false);
			ToothThicknessSbnAMin = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMin, false);

			AddSeparator();
			OffsetXEsMax = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.OffsetXEsMax, false);
			OffsetXEiMin = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.OffsetXEiMin, false);

			// Only this separator is tracked; the one after the backlash rows stays as the base
			// sets it.
			_backlashSeparator = AddSeparator();

			BacklashJbnMax = AddNumericWithStaticText(Constants.GeomResultsIso21771Backlash.JbnMax, true, true, ColumnPosition.BothColumns);
			BacklashJbnMin = AddNumericWithStaticText(Constants.GeomResultsIso21771Backlash.JbnMin, true, true, ColumnPosition.BothColumns);

			AddSeparator();

			GeneralNormalLengthWkaMax = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.WkaMax, false);
			GeneralNormalLengthWkaMin = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.WkaMin, false);

			AddSeparator();

			YNormalChordMax = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.YNormalChordMax, false);
			YNormalChordMin = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.YNormalChordMin, false);
			YHeightChordHccy = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.YHeightChordHccy, false);

			AddSeparator();

			DimensionMdkaMax = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.DimensionMdkaMax, false);
			DimensionMdkaMin = AddReadonlyControlPair(Constants.GeomResultsIso21771Backlash.DimensionMdkaMin, false);
		}

		/// <summary>
		/// Precondition: results is non-null. The backlash values pass an explicit millimetre unit
		/// to Set, while the pair rows use the base overload without one.
		/// </summary>
		internal void ShowData(Iso21771BacklashValue results)
		{
			Set(BacklashJbnMax.NumericControl, results.BacklashJbnMax, StandardUnits.Length.Millimeter);
			Set(BacklashJbnMin.NumericControl, results.BacklashJbnMin, StandardUnits.Length.Millimeter);

			Set(ToothThicknessSbnAMax, results.ToothThicknessSbnAMax);
			Set(ToothThicknessSbnAMin, results.ToothThicknessSbnAMin);

			Set(GeneralNormalLengthWkaMax, results.GeneralNormalLengthWkaMax);
			Set(GeneralNormalLengthWkaMin, results.GeneralNormalLengthWkaMin);

			Set(YNormalChordMax, results.YNormalChordMax);
			Set(YNormalChordMin, results.YNormalChordMin);

			Set(YHeightChordHccy, results.YHeightChordHccy);

			Set(DimensionMdkaMax, results.DimensionMdkaMax);
			Set(DimensionMdkaMin, results.DimensionMdkaMin);

			Set(OffsetXEsMax, results.OffsetXEsMax);
			Set(OffsetXEiMin, results.OffsetXEiMin);
		}

		internal override void UpdateAvailability()
		{
			// The base runs first, so the visibility set here takes precedence.
			base.UpdateAvailability();

			bool isFullMode = _mode == GearEditMode.Full;

			// The backlash block and its separator appear only in GearEditMode.Full.
			_backlashSeparator.IsVisible = isFullMode;
			BacklashJbnMax.IsVisible = isFullMode;
			BacklashJbnMin.IsVisible = isFullMode;

			// For a rack the gear column of the span-length, chord and Mdka rows is hidden; the
			// thickness and offset rows keep both columns.
			GeneralNormalLengthWkaMax.Gear.IsVisible = !_isRack;
			GeneralNormalLengthWkaMin.Gear.IsVisible = !_isRack;

			YNormalChordMax.Gear.IsVisible = !_isRack;
			YNormalChordMin.Gear.IsVisible = !_isRack;
			YHeightChordHccy.Gear.IsVisible = !_isRack;

			DimensionMdkaMax.Gear.IsVisible = !_isRack;
			DimensionMdkaMin.Gear.IsVisible = !_isRack;
		}
	}
}
