/*
 * Builds the GOST accuracy results dialog according to the chosen standard. GOST 10242 gets
 * kinematic, smooth-operation and contact tables. Any other standard gets kinematic,
 * smooth-operation and diameter tables, plus a contact table only for a full gear. In both
 * branches only the kinematic page carries report buttons.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Диалог с результатами анализа точности по ГОСТ.
    /// </summary>
    internal class GostAccuracyAnalysisResults : BaseAccuracyAnalysisResultsDialog
    {
        public GostAccuracyAnalysisResults(bool isFullGear, PrecisionAnalysisStandard analysisStandard)
        {
			if (analysisStandard == PrecisionAnalysisStandard.Gost10242)
			{
				AddTable(
						new Gost10242PrecisionAnalysisResultsKinematic(),
						Resources.IDS_AccuracyAnalysis_Results_Kinematic,
						true);

				AddTable(
						new Gost10242PrecisionAnalysisResultsSmoothOperationsNorm(),
						Resources.IDS_AccuracyAnalysis_SmoothOperation);

				AddTable(
						new Gost10242PrecisionAnalysisResultsContactsNorm(),
						Resources.IDS_AccuracyAnalysis_ContactsNorm);
			}
			else
			{
				// This flag changes only the smooth-operation and contact tables, and it is false
				// for every standard other than GOST 9178-81.
				bool isGost9178_81 = analysisStandard == PrecisionAnalysisStandard.Gost9178_81;
				AddTable(
						new GostPrecisionAnalysisResultsKinematic(),
						Resources.IDS_AccuracyAnalysis_Results_Kinematic,
						true);

				AddTable(
						new GostPrecisionAnalysisResultsSmoothOperationsNorm(isGost9178_81),
						Resources.IDS_AccuracyAnalysis_SmoothOperation);

				if (isFullGear)
				{
					AddTable(
							new GostPrecisionAnalysisResultsContactsNorm(isGost9178_81),
							Resources.IDS_AccuracyAnalysis_ContactsNorm);
				}

				AddTable(
						new GostPrecisionAnalysisResultsDiametersNorm(),
						Resources.IDS_AccuracyAnalysis_DiametersNorm);
			}
		}
    }
}
