/*
 * Builds the GOST backlash-norm results dialog and chooses its tables by the accuracy standard
 * stored in the dialog data. GOST 10242 gets three tables, general, pinion and rack. Any other
 * standard gets a single backlash-norm table. Every table is built from the calculated gear data
 * and the dialog data, and no page here gets report buttons.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Диалог с результатами анализа точности по ГОСТ.
    /// </summary>
    internal class GostAccuracyAnalysisBacklashNorms : BaseAccuracyAnalysisResultsDialog
    {
        public GostAccuracyAnalysisBacklashNorms(CalculatedGearData calculatedGearData, DialogData dialogData)
        {
            if (dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242)
            {
                // The title is replaced only in this branch; in the other branch the dialog keeps
                // the base dialog's title.
                Title = Resources.IDS_AccuracyAnalysis_BacklashNorm;
                AddTable(
                    new Gost10242PrecisionAnalysisResultsBacklashNormGeneral(calculatedGearData, dialogData),
                    Resources.IDS_AccuracyAnalysis_BacklashNorm_General);

                AddTable(
                    new Gost10242PrecisionAnalysisResultsBacklashNormPinion(calculatedGearData, dialogData),
                    Resources.IDS_AccuracyAnalysis_BacklashNorm_Pinion);
                
                AddTable(
                    new Gost10242PrecisionAnalysisResultsBacklashNormRack(calculatedGearData, dialogData),
                    Resources.IDS_AccuracyAnalysis_BacklashNorm_Rack);
            }
            else
            {
                AddTable(
                    new GostPrecisionAnalysisResultsBacklashNorm(calculatedGearData, dialogData),
                    Resources.IDS_AccuracyAnalysis_BacklashNorm);
            }
        }
    }
}
