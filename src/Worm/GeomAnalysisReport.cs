/*
 * Builds the geometric-analysis chapter of a worm gear report and sets the calculation flags that
 * chapter depends on. PrepareOptions turns the user's control standard and accuracy standard into
 * WormCalculationOptions flags, which request the StandardControll and accuracy results that the
 * fill methods later read from ComputedWormData. FillReport writes three sections in a fixed
 * order, each a subtitle followed by its rows: the chosen control standard, its input parameters,
 * and the computed control dimensions with tolerances. The input and dimension sections branch on
 * the same StandardControllInput.Standard value, so both describe GOST data or both describe DIN
 * data.
 */
using System.Collections.Generic;

using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm
{
	/// <summary>
	/// One implementation of IWormGearReportFiller that covers the GOST and DIN control standards;
	/// the globoid GOST case has its own filler.
	/// </summary>
	class GeomAnalysisReport : IWormGearReportFiller
	{
		public string GetTitle()
		{
			return Resources.IDS_BevelReport_GeomAnalysis;
		}

		/// <summary>
		/// Yields true only when the chapter is a GearingReportChapter whose GeometricalAnalysis
		/// box is checked. A null chapter or another chapter type makes the null-conditional
		/// expression null, and null == true is false.
		/// </summary>
		public bool CanFill(ReportChapterBase chapters)
		{
			var gearingReport = chapters as GearingReportChapter;
			return gearingReport?.GeometricalAnalysis.IsChecked == true;
		}

		/// <summary>
		/// The call order fixes the section order in the generated report: standard name, source
		/// data, then control dimensions.
		/// </summary>
		public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			AddStandard(builder, wormInput);
			AddSourceData(builder, wormInput, calculatedData);
			AddControlDimension(builder, wormInput, calculatedData);
		}

		/// <summary>
		/// Options are ORed in and never cleared, so flags already set by other fillers survive. A
		/// standard or accuracy value outside the listed cases leaves options unchanged.
		/// </summary>
		public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
		{
			// GOST and DIN both need the same StandardControll results, so the two cases add the
			// same flag.
			switch (wormGearPair.Input.StandardControllInput.Standard)
			{
				case StandardParametersType.Gost:
					options = options | WormCalculationOptions.StandardControll;
					break;
				case StandardParametersType.Din:
					options = options | WormCalculationOptions.StandardControll;
					break;
			}

			// Accuracy data is chosen independently of the control standard. For example, a DIN
			// control standard with GOST accuracy sets StandardControll | AccuracyGost.
			switch (wormGearPair.Input.AccuracyInput.AccuracyStandard)
			{
				case AccuracyStandard.Gost367571:
					options = options | WormCalculationOptions.AccuracyGost;
					break;
				case AccuracyStandard.Din3974And3967:
					options = options | WormCalculationOptions.AccuracyDin;
					break;
			}
		}

		public GeomAnalysisReport()
		{
		}

		/// <summary>
		/// Writes a single text row holding the description of the selected control standard enum
		/// value.
		/// </summary>
		private static void AddStandard(ReportTemplateBuilder builder, WormGearInput wormInput)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_Standard_Title);

			builder.AddChapter(new List<SimpleTextRow>
			{
				new SimpleTextRow(Resources.IDS_WormGearing_Report_Control_Standard, wormInput.StandardControllInput.Standard.GetDescription()),
			});
		}

		/// <summary>
		/// The subtitle is written before the switch, so a standard that matches neither case
		/// leaves this subtitle with no table under it.
		/// </summary>
		private static void AddSourceData(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_Input);

			switch (wormInput.StandardControllInput.Standard)
			{
				case StandardParametersType.Gost:
					FillGostSourceData(builder, wormInput.StandardControllInput.Gost);
					break;
				case StandardParametersType.Din:
					FillDinSourceData(builder, wormInput, calculatedData);
					break;
			}
		}

		/// <summary>
		/// GOST input has only one parameter, the roll diameter, shown as a single-row two-column
		/// table with an empty title.
		/// </summary>
		private static void FillGostSourceData(ReportTemplateBuilder builder, StandardControllInputGost wormInput)
		{
			var table = new TwoColumnTable("");
			table.AddRow(Resources.IDS_WormGearing_StandardControll_Gost_RollDiameter_D, wormInput.RollDiameter_D);

			builder.AddTable(table);
		}

		/// <summary>
		/// DIN input lists chord heights, roll diameters and the wheel's measured teeth number,
		/// giving worm and wheel values in alternating rows. calculatedData is passed in but not
		/// read here.
		/// </summary>
		private static void FillDinSourceData(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			var table = new TwoColumnTable("");

			table.AddRow(Resources.IDS_WormGearing_StandardControll_Din_HeightChord_h, wormInput.StandardControllInput.Din.HeightChord_h);
			table.AddRow(Resources.IDS_WormGearing_StandardControll_Din_HeightChordWheel_h, wormInput.StandardControllInput.Din.HeightChordWheel_h);
			table.AddRow(Resources.IDS_WormGearing_StandardControll_Din_RollDiameter_D, wormInput.StandardControllInput.Din.RollDiameter_D);
			table.AddRow(Resources.IDS_WormGearing_StandardControll_Din_RollDiameterWheel_D, wormInput.StandardControllInput.Din.RollDiameterWheel_D);
			table.AddRow(Resources.IDS_WormGearing_StandardControll_Din_WheelMeasureTeethNumber_k,
																	wormInput.StandardControllInput.Din.WheelMeasureTeethNumber_k);

			builder.AddTable(table);
		}

		/// <summary>
		/// Same dispatch on the standard as AddSourceData, so the dimension table matches the
		/// source-data table above it.
		/// </summary>
		private void AddControlDimension(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_ControlDimension);

			switch (wormInput.StandardControllInput.Standard)
			{
				case StandardParametersType.Gost:
					FillGostControlDimension(builder, wormInput, calculatedData);
					break;
				case StandardParametersType.Din:
					FillDinControlDimension(builder, wormInput, calculatedData);
					break;
			}
		}

		/// <summary>
		/// Rows carry either a plain value with the false flag or a nominal value with upper and
		/// lower limits wrapped in GostDevietionsForTableValues.
		/// </summary>
		private void FillGostControlDimension(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			var table = new CoefficientsTable("", false);

			double wormChordDeviationDifference;

			// Worm chord tolerance limits come from WormDrawingTable, which uses the control
			// results and both GOST and globoid GOST accuracy data; the out difference value is
			// required by the signature.
			var wormChordDeviation = WormDrawingTable.WormChordDeviationCalc(wormInput, calculatedData.StandardControll, calculatedData.AccuracyGost,
																																	calculatedData.GloboidAccuracyGost, out wormChordDeviationDifference);

			double wormRollDeviationDifference;

			// Worm dimension-over-rolls tolerance limits, derived from the control results only.
			var wormRollDeviation = WormDrawingTable.WormRollDeviationCalc(wormInput, calculatedData.StandardControll, out wormRollDeviationDifference);

			table.AddRow(Constants.WormStandardControllParametersGost.HeightChordWorm, calculatedData.StandardControll.Gost.HeightChordWorm, false);
			// The nominal chord is paired with the limits computed above, so the row shows the
			// value together with its tolerance band.
			table.AddRow(Constants.WormStandardControllParametersGost.ChordWorm.Name, Constants.WormStandardControllParametersGost.ChordWorm.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.Gost.ChordWorm, wormChordDeviation.UpperLimit,
																				wormChordDeviation.BottomLimit));

			table.AddRow(Constants.WormStandardControllParametersGost.DimensionByRollWorm.Name, Constants.WormStandardControllParametersGost.DimensionByRollWorm.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.Gost.DimensionByRollWorm, wormRollDeviation.UpperLimit,
																				wormRollDeviation.BottomLimit));

			builder.AddTable(table);
		}

		/// <summary>
		/// Worm rows take their limits from WormDrawingTable, while wheel rows derive theirs from
		/// the DIN max and min values stored in the control results.
		/// </summary>
		private void FillDinControlDimension(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			double wormChordDeviationDifference;

			var wormChordDeviation = WormDrawingTable.WormChordDeviationCalc(wormInput, calculatedData.StandardControll, calculatedData.AccuracyGost,
																																	calculatedData.GloboidAccuracyGost, out wormChordDeviationDifference);

			double wormRollDeviationDifference;

			var wormRollDeviation = WormDrawingTable.WormRollDeviationCalc(wormInput, calculatedData.StandardControll, out wormRollDeviationDifference);

			// The wheel tooth thickness tolerance is built by WormDrawingTable from the worm's
			// standard geometry, the control results and all three accuracy results, and is added
			// as a finished table value.
			var wormGermanWheelToothThicknessDeviation =
							WormDrawingTable.WormWheelToothThicknessDeviation(wormInput, calculatedData.WormGearData.WormStandardGeometricalParameters, calculatedData.StandardControll,
																															calculatedData.AccuracyGost, calculatedData.GloboidAccuracyGost, calculatedData.AccuracyDin);

			var table = new CoefficientsTable("", false);

			// A row with empty name and symbol serves as a heading that separates the worm block
			// from the wheel block.
			table.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
			table.AddRow(Constants.WormStandardControllParametersDin.ChordWorm.Name, Constants.WormStandardControllParametersDin.ChordWorm.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.Din.Chord.Worm, wormChordDeviation.UpperLimit,
																				wormChordDeviation.BottomLimit));
			// Max and min chord are also listed as plain values beside the toleranced nominal row.
			table.AddRow(Constants.WormStandardControllParametersDin.ChordWormMax, calculatedData.StandardControll.Din.ChordMax.Worm, false);
			table.AddRow(Constants.WormStandardControllParametersDin.ChordWormMin, calculatedData.StandardControll.Din.ChordMin.Worm, false);
			table.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterByRoll, calculatedData.StandardControll.Din.MeasureDiameterByRoll.Worm, false);
			table.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWorm.Name, Constants.WormStandardControllParametersDin.DimensionByRollWorm.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.Din.DimensionByRoll.Worm, wormRollDeviation.UpperLimit,
																				wormRollDeviation.BottomLimit));
			table.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWormMax, calculatedData.StandardControll.Din.DimensionByRollMax.Worm, false);
			table.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWormMin, calculatedData.StandardControll.Din.DimensionByRollMin.Worm, false);
			// Second heading row; every row below describes the wheel.
			table.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
			// Wheel limits are offsets from the nominal. With Chord.Wheel 10.00, ChordMax.Wheel
			// 10.05 and ChordMin.Wheel 9.97, the upper limit is +0.05 and the lower is -0.03.
			table.AddRow(Constants.WormStandardControllParametersDin.ChordWheel.Name, Constants.WormStandardControllParametersDin.ChordWheel.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.Din.Chord.Wheel,
																				calculatedData.StandardControll.Din.ChordMax.Wheel - calculatedData.StandardControll.Din.Chord.Wheel,
																				calculatedData.StandardControll.Din.ChordMin.Wheel - calculatedData.StandardControll.Din.Chord.Wheel));
			table.AddRow(Constants.WormStandardControllParametersDin.ChordWheelMax, calculatedData.StandardControll.Din.ChordMax.Wheel, false);
			table.AddRow(Constants.WormStandardControllParametersDin.ChordWheelMin, calculatedData.StandardControll.Din.ChordMin.Wheel, false);
			table.AddRow(Constants.WormNominal.ReferenceTransverseToothThickness.Name, Constants.WormNominal.ReferenceTransverseToothThickness.Symbol,
				wormGermanWheelToothThicknessDeviation);
			table.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterByRollWheel, calculatedData.StandardControll.Din.MeasureDiameterByRoll.Wheel, false);
			// Same offset scheme for the wheel dimension over rolls: max minus nominal gives the
			// upper limit, min minus nominal gives the lower.
			table.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheel.Name, Constants.WormStandardControllParametersDin.DimensionByRollWheel.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.Din.DimensionByRoll.Wheel,
																				calculatedData.StandardControll.Din.DimensionByRollMax.Wheel - calculatedData.StandardControll.Din.DimensionByRoll.Wheel,
																				calculatedData.StandardControll.Din.DimensionByRollMin.Wheel - calculatedData.StandardControll.Din.DimensionByRoll.Wheel));
			table.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheelMax, calculatedData.StandardControll.Din.DimensionByRollMax.Wheel, false);
			table.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheelMin, calculatedData.StandardControll.Din.DimensionByRollMin.Wheel, false);
			table.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterGeneralNormalWheel, calculatedData.StandardControll.Din.MeasureDiameterGeneralNormalWheel, false);
			// Base tangent length over the wheel, with limits taken as GeneralNormalWheelMax and
			// GeneralNormalWheelMin minus the nominal value.
			table.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheel.Name, Constants.WormStandardControllParametersDin.GeneralNormalWheel.Symbol,
				new GostDevietionsForTableValues(calculatedData.StandardControll.Din.GeneralNormalWheel,
																				calculatedData.StandardControll.Din.GeneralNormalWheelMax - calculatedData.StandardControll.Din.GeneralNormalWheel,
																				calculatedData.StandardControll.Din.GeneralNormalWheelMin - calculatedData.StandardControll.Din.GeneralNormalWheel));
			table.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheelMax, calculatedData.StandardControll.Din.GeneralNormalWheelMax, false);
			table.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheelMin, calculatedData.StandardControll.Din.GeneralNormalWheelMin, false);

			builder.AddTable(table);
		}
	}
}
