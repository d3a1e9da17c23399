/*
 * Shows read-only DIN 21773 deviation results for a gear pair: tooth offsets, backlash limits,
 * chord lengths, span lengths and two dimension groups. The constructor lays out rows and
 * separators once, and that order fixes what the user sees. ShowData copies one Din21773Deviations
 * result into those controls. UpdateAvailability reads the base table's _mode and _isRack to hide
 * rows, so that state must be current before it runs.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
	internal class Din21773DeviationsControls : BaseResultsTable
	{
		/// <summary>
		/// Kept as a field, unlike the other separators, so UpdateAvailability can hide it together
		/// with the four backlash rows it heads.
		/// </summary>
		private readonly SeparatorControl _backlashSeparator;

		public NumericControlPair OffsetXEms { get; private set; }

		public NumericControlPair OffsetXEm { get; private set; }

		public NumericControlPair OffsetXEmi { get; private set; }

		public NumericControlPair LengthChordScns { get; private set; }

		public NumericControlPair LengthChordScni { get; private set; }

		public NumericControlPair YLengthChordScnys { get; private set; }

		public NumericControlPair YLengthChordScnyi { get; private set; }

		public NumericControlPair GeneralNormalLengthWks { get; private set; }

		public NumericControlPair GeneralNormalLengthWki { get; private set; }

		public NumericControlPair DimensionMdKs { get; private set; }

		public NumericControlPair DimensionMdKi { get; private set; }

		public NumericControlPair DimensionDaMs { get; private set; }

		public NumericControlPair DimensionDaMi { get; private set; }

		/// <summary>
		/// The backlash limits are single-value rows with one NumericControl each, not pinion/gear
		/// pairs, and ShowData fills each from one value.
		/// </summary>
		public NumericWithStaticText JbnMax { get; set; }

		public NumericWithStaticText JbnMin { get; set; }

		public NumericWithStaticText JtMax { get; set; }

		public NumericWithStaticText JtMin { get; set; }

		public Din21773DeviationsControls()
		{
			OffsetXEms = AddReadonlyControlPair(Constants.GeomResultsDin21773.OffsetXEms, false);
			OffsetXEm = AddReadonlyControlPair(Constants.GeomResultsDin21773.OffsetXEm, false);
			OffsetXEmi = AddReadonlyControlPair(Constants.GeomResultsDin21773.OffsetXEmi, false);

			// Row order here fixes the on-screen order: offsets, then the backlash block, then the
			// chord, span-length and dimension groups, each set apart by a separator.
			_backlashSeparator = AddSeparator();
			JbnMax = AddNumericWithStaticText(Constants.GeomResultsDin21773.JbnMax, true, true, ColumnPosition.BothColumns);
			JbnMin = AddNumericWithStaticText(Constants.GeomResultsDin21773.JbnMin, true, true, ColumnPosition.BothColumns);
			JtMax = AddNumericWithStaticText(Constants.GeomResultsDin21773.JtMax, true, true, ColumnPosition.BothColumns);
			JtMin = AddNumericWithStaticText(Constants.GeomResultsDin21773.JtMin, true, true, ColumnPosition.BothColumns);

			AddSeparator();

			LengthChordScns = AddReadonlyControlPair(Constants.GeomResultsDin21773.LengthChordScns, false);
			LengthChordScni = AddReadonlyControlPair(Constants.GeomResultsDin21773.LengthChordScni, false);

			AddSeparator();

			YLengthChordScnys = AddReadonlyControlPair(Constants.GeomResultsDin21773.YLengthChordScnys, false);
			YLengthChordScnyi = AddReadonlyControlPair(Constants.GeomResultsDin21773.YLengthChordScnyi, false);

			AddSeparator();

			GeneralNormalLengthWks = AddReadonlyControlPair(Constants.GeomResultsDin21773.GeneralNormalLengthWks, false);
			GeneralNormalLengthWki = AddReadonlyControlPair(Constants.GeomResultsDin21773.GeneralNormalLengthWki, false);

			AddSeparator();

			DimensionMdKs = AddReadonlyControlPair(Constants.GeomResultsDin21773.DimensionMdKs, false);
			DimensionMdKi = AddReadonlyControlPair(Constants.GeomResultsDin21773.DimensionMdKi, false);

			AddSeparator();

			DimensionDaMs = AddReadonlyControlPair(Constants.GeomResultsDin21773.DimensionDaMs, false);
			DimensionDaMi = AddReadonlyControlPair(Constants.GeomResultsDin21773.DimensionDaMi, false);
		}

		/// <summary>
		/// Precondition: results and results.Din21773Flankenspiel are non-null, as both are read
		/// without checks. The call order differs from the layout order, which is harmless because
		/// each value reaches its control through a property, not by position.
		/// </summary>
		internal void ShowData(Din21773Deviations results)
		{
			Set(OffsetXEms, results.OffsetXEms);
			Set(OffsetXEm, results.OffsetXEm);
			Set(OffsetXEmi, results.OffsetXEmi);

			Set(LengthChordScns, results.LengthChordScns);
			Set(LengthChordScni, results.LengthChordScni);

			Set(YLengthChordScnys, results.YLengthChordScnys);
			Set(YLengthChordScnyi, results.YLengthChordScnyi);

			Set(GeneralNormalLengthWks, results.GeneralNormalLengthWks);
			Set(GeneralNormalLengthWki, results.GeneralNormalLengthWki);

			Set(DimensionMdKs, results.DimensionMdKs);
			Set(DimensionMdKi, results.DimensionMdKi);

			Set(DimensionDaMs, results.DimensionDaMs);
			Set(DimensionDaMi, results.DimensionDaMi);

			// Backlash values sit in a nested object rather than on results itself.
			Din21773Flankenspiel flankenspiel = results.Din21773Flankenspiel;

			Set(JbnMax.NumericControl, flankenspiel.JbnMax);
			Set(JbnMin.NumericControl, flankenspiel.JbnMin);
			Set(JtMax.NumericControl, flankenspiel.JtMax);
			Set(JtMin.NumericControl, flankenspiel.JtMin);
		}

		internal override void UpdateAvailability()
		{
			// The base runs first, so the assignments below come last and take precedence over any
			// visibility the base sets for the same controls.
			base.UpdateAvailability();

			bool isFullMode = _mode == GearEditMode.Full;

			// Outside GearEditMode.Full the whole backlash block is hidden, separator included.
			// For example, in any other mode all four Jbn/Jt rows disappear while the offset rows
			// stay.
			_backlashSeparator.IsVisible = isFullMode;
			JbnMax.IsVisible = isFullMode;
			JbnMin.IsVisible = isFullMode;
			JtMax.IsVisible = isFullMode;
			JtMin.IsVisible = isFullMode;

			// For a rack only the gear column of these pairs is hidden, while the offset and
			// chord-length pairs keep both columns.
			YLengthChordScnys.Gear.IsVisible = !_isRack;
			YLengthChordScnyi.Gear.IsVisible = !_isRack;
			GeneralNormalLengthWks.Gear.IsVisible = !_isRack;
			GeneralNormalLengthWki.Gear.IsVisible = !_isRack;
			DimensionMdKs.Gear.IsVisible = !_isRack;
			DimensionMdKi.Gear.IsVisible = !_isRack;
			DimensionDaMs.Gear.IsVisible = !_isRack;
			DimensionDaMi.Gear.IsVisible = !_isRack;
		}
	}
}
