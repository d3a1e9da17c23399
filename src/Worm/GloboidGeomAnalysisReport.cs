/*
 * Builds the geometric-analysis report chapter for a globoid worm pair, which has a single control
 * standard, globoid GOST. PrepareOptions requests StandardControll results only when that standard
 * is selected, and FillReport then writes the standard name, a source-data step and a table of
 * worm and wheel chord dimensions. The worm chord row takes its tolerance limits from
 * WormDrawingTable, while the wheel rows show plain computed values.
 */
using System.Collections.Generic;

using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm
{
	/// <summary>
	/// Same report title and check-box condition as the GOST/DIN filler, but reads the GloboidGost
	/// control results.
	/// </summary>
	class GloboidGeomAnalysisReport : IWormGearReportFiller
	{
		public string GetTitle()
		{
			return Resources.IDS_BevelReport_GeomAnalysis;
		}

		public bool CanFill(ReportChapterBase chapters)
		{
			var gearingReport = chapters as GearingReportChapter;
			return gearingReport?.GeometricalAnalysis.IsChecked == true;
		}

		public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			AddStandard(builder, wormInput);
			AddSourceData(builder, wormInput);
			AddControlDimension(builder, wormInput, calculatedData);
		}

		/// <summary>
		/// Sets StandardControll only for GloboidGost; no accuracy flag is added here, and other
		/// standard values leave options unchanged.
		/// </summary>
		public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
		{
			if (wormGearPair.Input.StandardControllInput.Standard == StandardParametersType.GloboidGost)
				options = options | WormCalculationOptions.StandardControll;
		}

		public GloboidGeomAnalysisReport()
		{
		}

		private static void AddStandard(ReportTemplateBuilder builder, WormGearInput wormInput)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_Standard_Title);
			builder.AddChapter(new List<SimpleTextRow>
			{
				new SimpleTextRow(Resources.IDS_WormGearing_Report_Control_Standard, wormInput.StandardControllInput.Standard.GetDescription()),
			});
		}

		/// <summary>
		/// Source data always goes through the GOST path, without checking the selected standard.
		/// </summary>
		private static void AddSourceData(ReportTemplateBuilder builder, WormGearInput wormInput)
		{
			FillGostSourceData(builder, wormInput.StandardControllInput.Gost);
		}

		private static void FillGostSourceData(ReportTemplateBuilder builder, StandardControllInputGost wormInput)
		{
		}

		/// <summary>
		/// Unlike the GOST/DIN filler, there is no switch on the standard; the globoid GOST table
		/// is always written.
		/// </summary>
		private void AddControlDimension(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_ControlDimension);
			FillGostControlDimension(builder, wormInput, calculatedData);
		}

		/// <summary>
		/// The worm chord is the only row with tolerance limits. The chord heights and the wheel
		/// chord appear as single values.
		/// </summary>
		private void FillGostControlDimension(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			var table = new CoefficientsTable("", false);

			double wormChordDeviationDifference;

			// The limits come from the same WormDrawingTable calculation used for cylindrical
			// worms, which receives the globoid accuracy results along with the GOST ones.
			var wormChordDeviation = WormDrawingTable.WormChordDeviationCalc(wormInput, calculatedData.StandardControll, calculatedData.AccuracyGost,
																																	calculatedData.GloboidAccuracyGost, out wormChordDeviationDifference);

			table.AddRow(Constants.GloboidWormStandardControllParametersGost.HeightChordWorm, calculatedData.StandardControll.GloboidGost.HeightChordWorm, false);
			table.AddRow(Constants.GloboidWormStandardControllParametersGost.ChordWorm.Name, Constants.GloboidWormStandardControllParametersGost.ChordWorm.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.GloboidGost.ChordWorm, wormChordDeviation.UpperLimit,
																				wormChordDeviation.BottomLimit));
			// The wheel chord height and chord come directly from the GloboidGost control results,
			// without deviation limits.
			table.AddRow(Constants.GloboidWormStandardControllParametersGost.HeightChordWheel, calculatedData.StandardControll.GloboidGost.HeightChordWheel, false);
			table.AddRow(Constants.GloboidWormStandardControllParametersGost.ChordWheel, calculatedData.StandardControll.GloboidGost.ChordWheel, false);

			builder.AddTable(table);
		}

	}
}
