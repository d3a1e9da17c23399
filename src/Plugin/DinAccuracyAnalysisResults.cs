/*
 * Builds the DIN results dialog: the main results page always carries the report buttons, and a
 * clearance page is added only for a full gear.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Диалог с результатами анализа точности (ДИН).
    /// </summary>
    internal class DinAccuracyAnalysisResults : BaseAccuracyAnalysisResultsDialog
    {
        public DinAccuracyAnalysisResults(bool isFullGear)
        {
            AddTable(new DinAccuracyResultsTab(), Constants.AccuracyAnalysis.DinResults, true);
            if (isFullGear)
            {
                AddTable(new DinAccuracyResultsTabClearance(), Resources.IDS_AccuracyAnalysis_Din_Results_Clearance);
            }
        }
    }
}
