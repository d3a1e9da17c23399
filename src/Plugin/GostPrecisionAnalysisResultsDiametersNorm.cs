/*
 * Shows two diameter-norm results, Eda and Tda, as control pairs for the GOST accuracy analysis.
 * It loads them from the Gost result parameters and the GOST 1643 diameter results in gearData,
 * and saves them back to the same result fields.
 */
using System.Linq.Expressions;

using TFlex.Gears.Plugin;

namespace TFlex.Gears.Plugin
{
    internal class GostPrecisionAnalysisResultsDiametersNorm : BaseResultsTable
    {
        /// <summary>
        /// The setters are private, so only the constructor assigns the pairs.
        /// </summary>
        public NumericControlPair ParameterEda { get; private set; }
        public NumericControlPair ParameterTda { get; private set; }

        public GostPrecisionAnalysisResultsDiametersNorm()
        {

            ParameterEda = AddPair(Constants.AccuracyAnalysis.ParameterEda, false, false);
            ParameterTda = AddPair(Constants.AccuracyAnalysis.ParameterTda, false, false);
        }

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            base.LoadFromData(dialogData, gearData);
            var rp = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
            var dn = gearData.AccuracyAnalysisResults.Gost.Gost1643DiametersNorm;

            Set(ParameterEda, rp.ParameterEda, dn.ParameterEda);
            Set(ParameterTda, rp.ParameterTda, dn.ParameterTda);
        }

        internal override void SaveToDialogData(DialogData dialogData)
        {
            // This save calls the base save first, then writes its own two pairs.
            base.SaveToDialogData(dialogData);
            var rp = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

            UpdateParameter(ParameterEda, rp.ParameterEda);
            UpdateParameter(ParameterTda, rp.ParameterTda);
        }
    }
}
