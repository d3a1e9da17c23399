/*
 * Shows contact-stress results as a grid of five rows. The constructor creates the rows once
 * through AddRow and keeps each in a property. LoadFromData then copies the matching values from
 * the ContactStressParameter of a GostOperationalAnalysisData into those rows, so the constructor
 * must run before any load.
 */
using A = TFlex.Gears.Plugin.Constants.StrengthAnalysis;
using R = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Панель результатов расчетов контактных напряжений по ГОСТ 21354-87
    /// </summary>
    class GostContactStressGridControl : BaseOperationResultsGrid<GostOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaHControl { get; private set; }

        public AnalysisGridRow SigmaHMaxControl { get; private set; }

        public AnalysisGridRow SHControl { get; private set; }

        public AnalysisGridRow СyclesNumberNLControl { get; private set; }

        public AnalysisGridRow WorkResourceControl { get; private set; }

        public GostContactStressGridControl()
            // контактная прочность
            : base()
        {
            // Each row is kept in its property so that LoadFromData can fill it again without
            // searching the grid.
            SigmaHControl = AddRow(A.SigmaH);
            SigmaHMaxControl = AddRow(A.SigmaHMax);
            SHControl = AddRow(A.SH);
            СyclesNumberNLControl = AddRow(A.СyclesNumberNL);
            WorkResourceControl = AddRow(A.WorkResource);
        }

        public override void LoadFromData(GostOperationalAnalysisData results)
        {
            // results must not be null, and a null ContactStressParameter would throw at the first
            // Fill.
            GostContactStressParameterData contactStressParameter = results.ContactStressParameter;

            SigmaHControl.Fill(contactStressParameter.SigmaH);
            SigmaHMaxControl.Fill(contactStressParameter.SigmaHmax);
            SHControl.Fill(contactStressParameter.SH);
            СyclesNumberNLControl.Fill(contactStressParameter.СyclesNumberNL);
            // The WorkResource row takes WorkResourceLL, the one value whose name differs from its
            // row's.
            WorkResourceControl.Fill(contactStressParameter.WorkResourceLL);
        }
    }
}
