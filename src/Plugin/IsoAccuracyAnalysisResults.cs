/*
 * Shows ISO accuracy-analysis results in a dialog with one table tab. The tab's constructor builds
 * its rows in pitch, profile, helix and radial groups split by separators. LoadFromData fills each
 * control from a stored parameter together with the computed deviation, and SaveToDialogData
 * writes the same controls back to the stored parameters. Most rows bind to the ISO accuracy
 * result parameters. The fpb and fHBetaT rows instead bind to the pinion and gear entries of the
 * ISO operating table, in micrometres.
 */
using System.Windows.Controls;
using TFlex.Dialogs;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	class IsoAccuracyAnalysisResults : BaseAccuracyAnalysisResultsDialog
	{
		public IsoAccuracyAnalysisResults() : base()
		{
			AddTable(new IsoAccuracyResultsTab(), Constants.AccuracyAnalysis.IsoResults, true);
		}

	}

	/// <summary>
	/// Most properties are pinion/gear control pairs; ffAlfaT is a single control.
	/// </summary>
	class IsoAccuracyResultsTab : BaseResultsTable
	{
		public NumericControlPair Parameter_fpT { get; set; }
		public NumericControlPair Parameter_fpb { get; set; }
		
		public NumericControlPair ParameterFpT { get; set; }
		public NumericControlPair ParameterFpkT { get; set; }
		
		public NumericControlPair Parameter_fHAlfaT { get; set; }
		/// <summary>
		/// This initializer is replaced in the constructor by the control that AddSingleParameter
		/// returns.
		/// </summary>
		public NumericInputControl Parameter_ffAlfaT { get; set; } = new NumericInputControl();
		public NumericControlPair ParameterFAlfaT { get; set; }

		public NumericControlPair Parameter_fHBetaT { get; set; }
		public NumericControlPair Parameter_ffBetaT { get; set; }
		public NumericControlPair ParameterFBetaT { get; set; }
		
		public NumericControlPair ParameterFrT { get; set; }
		
		public NumericControlPair ParameterFdoubleDashi { get; set; }
		public NumericControlPair Parameter_fDoubledashi { get; set; }
		public NumericControlPair ParameterFr { get; set; }

		public IsoAccuracyResultsTab()
		{
			Parameter_fpT = AddPair(Constants.AccuracyAnalysis.Parameter_fpT, false, false);
			// Unlike the neighbouring rows, fpb takes the strength-analysis hint and label with an
			// explicit micrometre unit, matching its binding to the operating table instead of the
			// result parameters.
			Parameter_fpb = AddPair(Constants.StrengthAnalysis.fpb_hint, Constants.StrengthAnalysis.fpb, StandardUnits.Length.Micrometer);
			
			ParameterFpT = AddPair(Constants.AccuracyAnalysis.ParameterFpT, false, false);
			ParameterFpkT = AddPair(Constants.AccuracyAnalysis.ParameterFpkT, false, false);

			AddSeparator();
			Parameter_fHAlfaT = AddPlusMinus(AddPair(Constants.AccuracyAnalysis.Parameter_fHAlfaT, false, false));
			// One control spanning both columns instead of a pinion/gear pair, so load and save
			// treat it as a single value.
			Parameter_ffAlfaT = AddSingleParameter(Constants.AccuracyAnalysis.Parameter_ffAlfaT, false, false, "", ColumnPosition.BothColumns);
			ParameterFAlfaT = AddPair(Constants.AccuracyAnalysis.ParameterFAlfaT, false, false);

			AddSeparator();
			Parameter_fHBetaT = AddPlusMinus(AddPair(Constants.StrengthAnalysis.fHBetaT_hint, Constants.StrengthAnalysis.fHBetaT, StandardUnits.Length.Micrometer));
			Parameter_ffBetaT = AddPair(Constants.AccuracyAnalysis.Parameter_ffBetaT, false, false);
			ParameterFBetaT = AddPair(Constants.AccuracyAnalysis.ParameterFBetaT, false, false);

			AddSeparator();
			ParameterFdoubleDashi = AddPair(Constants.AccuracyAnalysis.ParameterFdoubleDashi, false, false);
			Parameter_fDoubledashi = AddPair(Constants.AccuracyAnalysis.Parameter_fDoubledashi, false, false);
			ParameterFr = AddPair(Constants.AccuracyAnalysis.ParameterFrIso, false, false);
			ParameterFrT = AddPair(Constants.AccuracyAnalysis.ParameterFrT, false, false);
		}

		/// <summary>
		/// The base load runs first; the three data sources are then fetched once and reused for
		/// every row.
		/// </summary>
		internal override void LoadFromData(DialogData dialogData, GearData gearData)
		{
			base.LoadFromData(dialogData, gearData);
			var resultParameters = dialogData.AccuracyAnalysisParameters.Iso.ResultParameters;
			var pitchDeviations = gearData.AccuracyAnalysisResults.Iso.ISO1328PitchDeviations;
			var operativeTableIso = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

			Set(Parameter_fpT, resultParameters.Parameter_fpT, pitchDeviations.Parameter_fpT);
			// fpb is set separately for each side because its stored value lives in the separate
			// pinion and gear operating tables, not in one paired result parameter.
			Set(Parameter_fpb.Pinion, operativeTableIso.Pinion.ParameterFpb, pitchDeviations.Parameter_fpb.Pinion, StandardUnits.Length.Micrometer);
			Set(Parameter_fpb.Gear, operativeTableIso.Gear.ParameterFpb, pitchDeviations.Parameter_fpb.Gear, StandardUnits.Length.Micrometer);
			Set(ParameterFpT, resultParameters.ParameterFpT, pitchDeviations.ParameterFpT);
			Set(ParameterFpkT, resultParameters.ParameterFpkT, pitchDeviations.ParameterFpkT);
			
			var profileDeviations = gearData.AccuracyAnalysisResults.Iso.ISO1328ProfileDeviations;
			Set(Parameter_fHAlfaT, resultParameters.Parameter_fHAlfaT, profileDeviations.Parameter_fHAlfaT);
			// The computed profile form deviation is passed as its Value because the target
			// control is single, not a pair.
			Set(Parameter_ffAlfaT, resultParameters.Parameter_ffAlfaT, profileDeviations.Parameter_ffAlfaT.Value);
			Set(ParameterFAlfaT, resultParameters.ParameterFAlfaT, profileDeviations.ParameterFAlfaT);
			
			var helixDeviations = gearData.AccuracyAnalysisResults.Iso.ISO1328HelixDeviations;
			Set(Parameter_fHBetaT.Pinion, operativeTableIso.Pinion.ParameterFhBeta, helixDeviations.Parameter_fHBetaT.Pinion, StandardUnits.Length.Micrometer);
			Set(Parameter_fHBetaT.Gear, operativeTableIso.Gear.ParameterFhBeta, helixDeviations.Parameter_fHBetaT.Gear, StandardUnits.Length.Micrometer);
			Set(Parameter_ffBetaT, resultParameters.Parameter_ffBetaT, helixDeviations.Parameter_ffBetaT);
			Set(ParameterFBetaT, resultParameters.ParameterFBetaT, helixDeviations.ParameterFBetaT);
			
			var radialDeviations = gearData.AccuracyAnalysisResults.Iso.ISO1328RadialDeviations;
			Set(ParameterFrT, resultParameters.ParameterFrT, radialDeviations.ParameterFrT);
			Set(ParameterFdoubleDashi, resultParameters.ParameterFdoubleDashi, radialDeviations.ParameterFdoubleDashi);
			Set(Parameter_fDoubledashi, resultParameters.Parameter_fDoubledashi, radialDeviations.Parameter_fDoubledashi);
			Set(ParameterFr, resultParameters.ParameterFr, radialDeviations.ParameterFr);
		}

		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();

			// The two double-dash radial rows are visible only in Full edit mode; all other rows
			// keep the availability set by the base class.
			bool is01 = _mode == GearEditMode.Full;
			ParameterFdoubleDashi.IsVisible = is01;
			Parameter_fDoubledashi.IsVisible = is01;
		}

		internal override void SaveToDialogData(DialogData dialogData)
		{
			// Writes back to the same parameters that LoadFromData reads, through the same
			// bindings; the computed deviations are not written here.
			var resultParameters = dialogData.AccuracyAnalysisParameters.Iso.ResultParameters;
			var operativeTableIso = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
			UpdateParameter(Parameter_fpT, resultParameters.Parameter_fpT);
			// The pinion and gear fpb values return to their separate operating-table entries,
			// mirroring how they were loaded.
			UpdateParameter(Parameter_fpb.Pinion, operativeTableIso.Pinion.ParameterFpb);
			UpdateParameter(Parameter_fpb.Gear, operativeTableIso.Gear.ParameterFpb);
			UpdateParameter(ParameterFpT, resultParameters.ParameterFpT);
			UpdateParameter(ParameterFpkT, resultParameters.ParameterFpkT);
			UpdateParameter(Parameter_fHAlfaT, resultParameters.Parameter_fHAlfaT);
			UpdateParameter(Parameter_ffAlfaT, resultParameters.Parameter_ffAlfaT);
			UpdateParameter(ParameterFAlfaT, resultParameters.ParameterFAlfaT);
			UpdateParameter(Parameter_fHBetaT.Pinion, operativeTableIso.Pinion.ParameterFhBeta);
			UpdateParameter(Parameter_fHBetaT.Gear, operativeTableIso.Gear.ParameterFhBeta);
			UpdateParameter(Parameter_ffBetaT, resultParameters.Parameter_ffBetaT);
			UpdateParameter(ParameterFBetaT, resultParameters.ParameterFBetaT);
			UpdateParameter(ParameterFrT, resultParameters.ParameterFrT);
			UpdateParameter(ParameterFdoubleDashi, resultParameters.ParameterFdoubleDashi);
			UpdateParameter(Parameter_fDoubledashi, resultParameters.Parameter_fDoubledashi);
			UpdateParameter(ParameterFr, resultParameters.ParameterFr);
		}
	}
}
