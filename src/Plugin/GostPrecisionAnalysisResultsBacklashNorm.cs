/*
 * Shows backlash-norm results for the GOST accuracy analysis: j_nmin and fa as numeric controls
 * with static text, and twelve more parameters as control pairs. The constructor records the
 * computed gear data and whether the dialog's standard is GOST 9178-81, then creates every
 * control. LoadFromData fills the controls from the Gost result parameters and the computed
 * backlash table, and SaveToDialogData writes them back to the same fields. UpdateAvailability
 * decides visibility from the base edit mode and build type. For GOST 9178-81 it hides the six
 * parameters from Ecs through TM outright.
 */
using System.Linq.Expressions;

using TFlex.Gears.Plugin;

namespace TFlex.Gears.Plugin
{

    /// <summary>
    /// Rows built with AddPair are set and saved as whole pairs. j_nmin and fa are handled through
    /// their inner NumericControl instead.
    /// </summary>
    internal class GostPrecisionAnalysisResultsBacklashNorm : BaseResultsTable
    {
        private readonly CalculatedGearData _calculatedGearData;
        /// <summary>
        /// Read once from the dialog's standard in the constructor. A table that already exists
        /// does not see a later change of standard.
        /// </summary>
        private readonly bool _isGost9178;

        public NumericWithStaticText Parameter_j_nmin { get; set; }
        public NumericWithStaticText Parameter_fa { get; set; }

        public NumericControlPair ParameterEHsi { get; set; }
        public NumericControlPair ParameterTH { get; set; }
        public NumericControlPair ParameterEWsi { get; set; }
        public NumericControlPair ParameterEWmsi { get; set; }
        public NumericControlPair ParameterTWm { get; set; }
        public NumericControlPair ParameterTW { get; set; }
        public NumericControlPair ParameterEcs { get; set; }
        public NumericControlPair ParameterTc { get; set; }
        public NumericControlPair ParameterEalfaDoubledash_s { get; set; }
        public NumericControlPair ParameterEalfaDoubledash_i { get; set; }
        public NumericControlPair ParameterEMs { get; set; }
        public NumericControlPair ParameterTM { get; set; }

        public GostPrecisionAnalysisResultsBacklashNorm(CalculatedGearData calculatedGearData, DialogData dialogData)
        {
            _calculatedGearData = calculatedGearData;
            _isGost9178 = dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81;

            // Both j_nmin and fa are NumericWithStaticText. Set, UpdateParameter and AddPlusMinus
            // all reach them through NumericControl.
            Parameter_j_nmin = AddNumericWithStaticText(Constants.AccuracyAnalysis.Parameter_j_nmin, false, false, ColumnPosition.BothColumns);
            Parameter_fa = AddNumericWithStaticText(Constants.AccuracyAnalysis.Parameter_fa, false, false, ColumnPosition.BothColumns);
            // Of all the rows, only fa's numeric control gets AddPlusMinus.
            AddPlusMinus(Parameter_fa.NumericControl);

            ParameterEHsi = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_ParameterEHsi, Constants.AccuracyAnalysis.ParameterEHsi, false);
            ParameterTH = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TH, Constants.AccuracyAnalysis.ParameterTH, false);

            ParameterEWsi = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EWsi, Constants.AccuracyAnalysis.ParameterEWsi, false);
            ParameterEWmsi = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EWmsi, Constants.AccuracyAnalysis.ParameterEWmsi, false);
            ParameterTWm = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TWm, Constants.AccuracyAnalysis.ParameterTWm, false);
            ParameterTW = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TW, Constants.AccuracyAnalysis.ParameterTW, false);

            ParameterEcs = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_Ecs, Constants.AccuracyAnalysis.ParameterEcs, false);
            ParameterTc = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_Tc, Constants.AccuracyAnalysis.ParameterTc, false);

            ParameterEalfaDoubledash_s = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_s, false);
            ParameterEalfaDoubledash_i = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_i, false);

            ParameterEMs = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EMs, Constants.AccuracyAnalysis.ParameterEMs, false);
            ParameterTM = AddPair(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TM, Constants.AccuracyAnalysis.ParameterTM, false);
        }

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            base.LoadFromData(dialogData, gearData);

            var rp = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
            // This reads StandardAccuracyBacklash rather than the rack table, and from the Gost
            // result parameters rather than RackGost. No unit is passed to any Set call here.
            var gabForTableValues = _calculatedGearData.ComputedData.GostAccuracyControlParameterDeviations.StandardAccuracyBacklash;

            // j_nmin and fa receive the .Value of their computed entries, while the pairs below
            // receive the computed entries themselves.
            Set(Parameter_j_nmin.NumericControl, rp.Parameter_j_nmin, gabForTableValues.Parameter_j_nmin.Value);
            Set(Parameter_fa.NumericControl, rp.Parameter_fa, gabForTableValues.Parameter_fa.Value);
            Set(ParameterEHsi, rp.ParameterEHsi, gabForTableValues.ParameterEHsi);
            Set(ParameterTH, rp.ParameterTH, gabForTableValues.ParameterTH);
            Set(ParameterEWsi, rp.ParameterEWsi, gabForTableValues.ParameterEWsi);
            Set(ParameterEWmsi, rp.ParameterEWmsi, gabForTableValues.ParameterEWmsi);
            Set(ParameterTWm, rp.ParameterTWm, gabForTableValues.ParameterTWm);
            Set(ParameterTW, rp.ParameterTW, gabForTableValues.ParameterTW);

            Set(ParameterEcs, rp.ParameterEcs, gabForTableValues.ParameterEcs);
            Set(ParameterTc, rp.ParameterTc, gabForTableValues.ParameterTc);

            Set(ParameterEalfaDoubledash_s, rp.ParameterEalfaDoubledash_s, gabForTableValues.ParameterEalfaDoubledash_s);
            Set(ParameterEalfaDoubledash_i, rp.ParameterEalfaDoubledash_i, gabForTableValues.ParameterEalfaDoubledash_i);

            Set(ParameterEMs, rp.ParameterEMs, gabForTableValues.ParameterEMs);
            Set(ParameterTM, rp.ParameterTM, gabForTableValues.ParameterTM);

        }

        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();

            // _mode and _buildType are not declared in this class and drive every visibility
            // decision below.
            var isFullMode = _mode == GearEditMode.Full;

            // j_nmin and fa are shown only in Full mode. This runs before the GOST 9178-81 branch,
            // so it applies under either standard.
            Parameter_j_nmin.IsVisible = isFullMode;
            Parameter_fa.IsVisible = isFullMode;

            // The first six pairs, EHsi through TW, are not touched in this method, so they keep
            // whatever visibility the base gives them.
            if (_isGost9178)
            {
                // Inside this branch !_isGost9178 is always false, so all six rows are hidden
                // whatever the mode.
                ParameterEcs.IsVisible = !_isGost9178;
                ParameterTc.IsVisible = !_isGost9178;
                ParameterEalfaDoubledash_s.IsVisible = !_isGost9178;
                ParameterEalfaDoubledash_i.IsVisible = !_isGost9178;
                ParameterEMs.IsVisible = !_isGost9178;
                ParameterTM.IsVisible = !_isGost9178;
                // Returning here skips UpdateVisibility, so mode and build type have no effect on
                // these six rows under GOST 9178-81.
                return;
            }

            // For other standards, each of the six pairs gets UpdateVisibility with the current
            // mode and build type.
            ParameterEcs.UpdateVisibility(_mode, _buildType);
            ParameterTc.UpdateVisibility(_mode, _buildType);
            ParameterEalfaDoubledash_s.UpdateVisibility(_mode, _buildType);
            ParameterEalfaDoubledash_i.UpdateVisibility(_mode, _buildType);
            ParameterEMs.UpdateVisibility(_mode, _buildType);
            ParameterTM.UpdateVisibility(_mode, _buildType);

            // These assignments run after UpdateVisibility and override it for the Ealfa pair. For
            // example, outside Full mode under a standard other than GOST 9178-81, Ecs may still
            // be shown while both Ealfa rows are hidden.
            ParameterEalfaDoubledash_s.IsVisible = isFullMode;
            ParameterEalfaDoubledash_i.IsVisible = isFullMode;
        }

        internal override void SaveToDialogData(DialogData dialogData)
        {
            // Writes all fourteen controls back into the Gost result parameters that LoadFromData
            // read, in the same order.
            var rp = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

            UpdateParameter(Parameter_j_nmin.NumericControl, rp.Parameter_j_nmin);
            UpdateParameter(Parameter_fa.NumericControl, rp.Parameter_fa);

            UpdateParameter(ParameterEHsi, rp.ParameterEHsi);
            UpdateParameter(ParameterTH, rp.ParameterTH);
            UpdateParameter(ParameterEWsi, rp.ParameterEWsi);
            UpdateParameter(ParameterEWmsi, rp.ParameterEWmsi);
            UpdateParameter(ParameterTWm, rp.ParameterTWm);
            UpdateParameter(ParameterTW, rp.ParameterTW);

            UpdateParameter(ParameterEcs, rp.ParameterEcs);
            UpdateParameter(ParameterTc, rp.ParameterTc);
            UpdateParameter(ParameterEalfaDoubledash_s, rp.ParameterEalfaDoubledash_s);
            UpdateParameter(ParameterEalfaDoubledash_i, rp.ParameterEalfaDoubledash_i);

            UpdateParameter(ParameterEMs, rp.ParameterEMs);
            UpdateParameter(ParameterTM, rp.ParameterTM);
        }
    }
}
