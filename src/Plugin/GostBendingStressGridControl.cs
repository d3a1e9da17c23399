/*
 * Shows the GOST bending stress results as a grid of five rows. The constructor adds one row per
 * value, captioned from the StrengthAnalysis constants, and LoadFromData fills those rows from the
 * bending stress part of the analysis data. The row properties are set only in the constructor, so
 * LoadFromData relies on it having run.
 */
using A = TFlex.Gears.Plugin.Constants.StrengthAnalysis;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Results of the bending stress calculation to GOST 21354-87.
    /// </summary>
    class GostBendingStressGridControl : BaseOperationResultsGrid<GostOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaFControl { get; private set; }

        public AnalysisGridRow SigmaFMaxControl { get; private set; }

        public AnalysisGridRow SFControl { get; private set; }

        public AnalysisGridRow СyclesNumberNLControl { get; private set; }

        public AnalysisGridRow WorkResourceControl { get; private set; }

        public GostBendingStressGridControl()
            : base()
        {
            // Rows appear in the order they are added.
            SigmaFControl = AddRow(A.SigmaF);
            SigmaFMaxControl = AddRow(A.SigmaFmax);
            SFControl = AddRow(A.SF);
            СyclesNumberNLControl = AddRow(A.BendingСyclesNumberNL);
            WorkResourceControl = AddRow(A.BendingWorkResource);
        }

        public override void LoadFromData(GostOperationalAnalysisData results)
        {
            // Only the bending stress part of the results is read. Each row takes the value of the
            // same name, except the work resource row, which takes WorkResourceLL.
            GostCBendingStressParameterData bendingStressParameter = results.BendingStressParameter;

            SigmaFControl.Fill(bendingStressParameter.SigmaF);
            SigmaFMaxControl.Fill(bendingStressParameter.SigmaFmax);
            SFControl.Fill(bendingStressParameter.SF);
            СyclesNumberNLControl.Fill(bendingStressParameter.СyclesNumberNL);
            WorkResourceControl.Fill(bendingStressParameter.WorkResourceLL);
        }
    }
}
