/*
 * Shows DIN accuracy-analysis results as rows of numeric controls, mostly pinion/gear pairs. The
 * constructor creates the rows in display order, with separators between groups. LoadFromData
 * fills each control from a stored dialog parameter together with a computed result from the gear
 * data. SaveToDialogData writes the controls back to the same dialog parameters. The fpe and
 * fHBeta pairs are bound to the DIN standardized operating parameters rather than to the result
 * parameters, and are handled in micrometres.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Таблица с результатами анализа точности (ДИН).
    /// </summary>
    internal class DinAccuracyResultsTab : BaseResultsTable
    {
        #region Поля редактирования.

        /// <summary>
        /// Kept as properties so that LoadFromData, SaveToDialogData and UpdateAvailability can
        /// reach each row created in the constructor.
        /// </summary>
        public NumericInputControl Parameter_ff { get; private set; }
        public NumericInputControl Parameter_fHAlfa { get; private set; }
        public NumericInputControl ParameterFf { get; private set; }
        public NumericControlPair Parameter_fp { get; private set; }
        public NumericControlPair Parameter_fpe { get; private set; }
        public NumericControlPair Parameter_fu { get; private set; }
        public NumericControlPair ParameterFp { get; private set; }
        public NumericControlPair ParameterFpz8 { get; private set; }
        public NumericControlPair ParameterFr { get; private set; }
        public NumericControlPair ParameterRs { get; private set; }
        public NumericControlPair ParameterFBeta { get; private set; }
        public NumericControlPair Parameter_fHBeta { get; private set; }
        public NumericControlPair Parameter_fBetaf { get; private set; }
        public NumericControlPair ParameterAsneTheSameEsns { get; private set; }
        public NumericControlPair ParameterTsn { get; private set; }
        public NumericWithStaticText ParameterAae { get; private set; }
        public NumericWithStaticText ParameterAai { get; private set; }
        public NumericInputControl ParameterFSumBeta { get; private set; }
        public NumericControlPair ParameterAdae { get; private set; }
        public NumericControlPair ParameterAdai { get; private set; }

        #endregion

        public DinAccuracyResultsTab()
        {
            // Rows appear in the order they are created here. The single and paired rows are
            // created with both flags false.
            Parameter_ff = AddSingleParameter(Constants.AccuracyAnalysis.Parameter_ff, false, false, "");
            Parameter_fHAlfa = AddSingleParameter(Constants.AccuracyAnalysis.Parameter_fHAlfa, false, false, "");
            ParameterFf = AddSingleParameter(Constants.AccuracyAnalysis.ParameterFf, false, false, "");
            Parameter_fp = AddPair(Constants.AccuracyAnalysis.Parameter_fp, false, false);
            // fpe uses the overload that takes a hint, a name and a unit, here micrometres, which
            // matches the unit passed when its sides are loaded.
            Parameter_fpe = AddPair(Constants.StrengthAnalysis.fpe_hint,
                Constants.StrengthAnalysis.fpe, StandardUnits.Length.Micrometer);
            Parameter_fu = AddPair(Constants.AccuracyAnalysis.Parameter_fu, false, false);
            ParameterFp = AddPair(Constants.AccuracyAnalysis.ParameterFp, false, false);
            ParameterFpz8 = AddPair(Constants.AccuracyAnalysis.ParameterFpz8, false, false);
            ParameterFr = AddPair(Constants.AccuracyAnalysis.ParameterFr, false, false);
            ParameterRs = AddPair(Constants.AccuracyAnalysis.ParameterRs, false, false);

            // Separators split the rows into pitch/profile, flank-line, tooth-thickness and
            // remaining groups.
            AddSeparator();

            ParameterFBeta = AddPair(Constants.AccuracyAnalysis.ParameterFBeta, false, false);
            Parameter_fHBeta = AddPair(Constants.StrengthAnalysis.fHBeta_hint,
                Constants.StrengthAnalysis.fHBeta, StandardUnits.Length.Micrometer);
            Parameter_fBetaf = AddPair(Constants.AccuracyAnalysis.Parameter_fBetaf, false, false);

            AddSeparator();

            ParameterAsneTheSameEsns = AddPair(Constants.AccuracyAnalysis.ParameterAsneTheSameEsns, false, false);
            ParameterTsn = AddPair(Constants.AccuracyAnalysis.ParameterTsn, false, false);

            AddSeparator();

            // Aae and Aai are numeric-with-text rows, and UpdateAvailability hides them outside
            // full edit mode.
            ParameterAae = AddNumericWithStaticText(Constants.AccuracyAnalysis.ParameterAae, false, false);
            ParameterAai = AddNumericWithStaticText(Constants.AccuracyAnalysis.ParameterAai, false, false);
            ParameterFSumBeta = AddSingleParameter(Constants.AccuracyAnalysis.ParameterFSumBeta, false, false, "");
            ParameterAdae = AddPair(Constants.AccuracyAnalysis.ParameterAdae, false, false);
            ParameterAdai = AddPair(Constants.AccuracyAnalysis.ParameterAdai, false, false);
        }

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            // The base call caches the mode, build type and rack flag that UpdateAvailability
            // reads later.
            base.LoadFromData(dialogData, gearData);

            // Stored values come from the DIN result parameters. Computed values for the first
            // group come from the DIN 3962 part 1 results, where single controls receive the
            // result's Value and paired controls receive the whole result.
            var parameters = dialogData.AccuracyAnalysisParameters.Din.ResultParameters;
            var teil1 = gearData.AccuracyAnalysisResults.Din.Din3962DataTeil1;
            Set(Parameter_ff, parameters.Parameter_ff, teil1.Parameter_ff.Value);
            Set(Parameter_fHAlfa, parameters.Parameter_fHAlfa, teil1.Parameter_fHAlfa.Value);
            Set(ParameterFf, parameters.ParameterFf, teil1.ParameterFf.Value);
            Set(ParameterFf, parameters.ParameterFf, teil1.ParameterFf.Value);
            Set(Parameter_fp, parameters.Parameter_fp, teil1.Parameter_fp);

            // fpe takes its stored value from each side's ParameterFpb in the operating
            // parameters, and pinion and gear are set separately with micrometre units.
            var operatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Din;
            Set(Parameter_fpe.Pinion, operatingParameters.Pinion.ParameterFpb, teil1.Parameter_fpe.Pinion, StandardUnits.Length.Micrometer);
            Set(Parameter_fpe.Gear, operatingParameters.Gear.ParameterFpb, teil1.Parameter_fpe.Gear, StandardUnits.Length.Micrometer);
            Set(Parameter_fu, parameters.Parameter_fu, teil1.Parameter_fu);
            Set(ParameterFp, parameters.ParameterFp, teil1.ParameterFp);
            Set(ParameterFpz8, parameters.ParameterFpz8, teil1.ParameterFpz8);
            Set(ParameterFr, parameters.ParameterFr, teil1.ParameterFr);
            Set(ParameterRs, parameters.ParameterRs, teil1.ParameterRs);

            // Flank-line rows use the DIN 3962 part 2 results. fHBeta is again bound per side, to
            // the operating parameter ParameterFhBeta.
            var teil2 = gearData.AccuracyAnalysisResults.Din.Din3962DataTeil2;
            Set(ParameterFBeta, parameters.ParameterFBeta, teil2.ParameterFBeta);
            Set(Parameter_fHBeta.Pinion, operatingParameters.Pinion.ParameterFhBeta, teil2.Parameter_fHBeta.Pinion, StandardUnits.Length.Micrometer);
            Set(Parameter_fHBeta.Gear, operatingParameters.Gear.ParameterFhBeta, teil2.Parameter_fHBeta.Gear, StandardUnits.Length.Micrometer);
            Set(Parameter_fBetaf, parameters.Parameter_fBetaf, teil2.Parameter_fBetaf);

            // Tooth-thickness rows, and later Adae and Adai, take their computed values from the
            // DIN 3967 results.
            var key3967 = gearData.AccuracyAnalysisResults.Din.Din3967Data;
            Set(ParameterAsneTheSameEsns, parameters.ParameterAsneTheSameEsns, key3967.ParameterAsneTheSameEsns);
            Set(ParameterTsn, parameters.ParameterTsn, key3967.ParameterTsn);

            // Aae, Aai and the fSumBeta row take their results from the DIN 3964 data. Adae and
            // Adai, although shown after them, return to the DIN 3967 data.
            var data3964 = gearData.AccuracyAnalysisResults.Din.Din3964Data;
            Set(ParameterAae.NumericControl, parameters.ParameterAae, data3964.ParameterAae);
            Set(ParameterAai.NumericControl, parameters.ParameterAai, data3964.ParameterAai);
            // The control ParameterFSumBeta is filled from the result field Parameter_fSummBeta.
            Set(ParameterFSumBeta, parameters.ParameterFSumBeta, data3964.Parameter_fSummBeta);
            Set(ParameterAdae, parameters.ParameterAdae, key3967.ParameterAdae);
            Set(ParameterAdai, parameters.ParameterAdai, key3967.ParameterAdai);
        }

        internal override void UpdateAvailability()
        {
            // The base call applies header texts and row visibility first, and then this override
            // adjusts the two extra rows.
            base.UpdateAvailability();

            // Uses the mode cached at the last load, so Aae and Aai stay hidden until a load sets
            // full mode.
            var visibility = _mode == GearEditMode.Full;
            ParameterAae.IsVisible = visibility;
            ParameterAai.IsVisible = visibility;
        }

        internal override void SaveToDialogData(DialogData dialogData)
        {
            // Each control is written back to the same dialog parameter it was loaded from, and
            // the computed results are not written.
            var parameters = dialogData.AccuracyAnalysisParameters.Din.ResultParameters;
            UpdateParameter(Parameter_ff, parameters.Parameter_ff);
            UpdateParameter(Parameter_fHAlfa, parameters.Parameter_fHAlfa);
            UpdateParameter(ParameterFf, parameters.ParameterFf);
            UpdateParameter(ParameterFf, parameters.ParameterFf);
            UpdateParameter(Parameter_fp, parameters.Parameter_fp);

            var operatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Din;
            // fpe and fHBeta go back per side to the operating parameters, so edits here also
            // change the operating-characteristics values.
            UpdateParameter(Parameter_fpe.Pinion, operatingParameters.Pinion.ParameterFpb);
            UpdateParameter(Parameter_fpe.Gear, operatingParameters.Gear.ParameterFpb);
            UpdateParameter(Parameter_fu, parameters.Parameter_fu);
            UpdateParameter(ParameterFp, parameters.ParameterFp);
            UpdateParameter(ParameterFpz8, parameters.ParameterFpz8);
            UpdateParameter(ParameterFr, parameters.ParameterFr);
            UpdateParameter(ParameterRs, parameters.ParameterRs);
            UpdateParameter(ParameterFBeta, parameters.ParameterFBeta);
            UpdateParameter(Parameter_fHBeta.Pinion, operatingParameters.Pinion.ParameterFhBeta);
            UpdateParameter(Parameter_fHBeta.Gear, operatingParameters.Gear.ParameterFhBeta);
            UpdateParameter(Parameter_fBetaf, parameters.Parameter_fBetaf);
            UpdateParameter(ParameterAsneTheSameEsns, parameters.ParameterAsneTheSameEsns);
            UpdateParameter(ParameterTsn, parameters.ParameterTsn);
            UpdateParameter(ParameterAae.NumericControl, parameters.ParameterAae);
            UpdateParameter(ParameterAai.NumericControl, parameters.ParameterAai);
            UpdateParameter(ParameterFSumBeta, parameters.ParameterFSumBeta);
            UpdateParameter(ParameterAdae, parameters.ParameterAdae);
            UpdateParameter(ParameterAdai, parameters.ParameterAdai);
        }
    }
}
