using A = TFlex.Gears.Plugin.Constants.StrengthAnalysis;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Results of the bending stress calculation to ISO 6336 / DIN 3990: the stresses for the
    /// endurance, static and limited-life cases, the safety factors and the service life.
    /// </summary>
    class IsoBendingStressGridControl : BaseOperationResultsGrid<IsoOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaFControl { get; private set; }

        public AnalysisGridRow SigmaFforStControl { get; private set; }

        public AnalysisGridRow SigmaFforLimitedLifeControl { get; private set; }

        public AnalysisGridRow SFControl { get; private set; }

        public AnalysisGridRow SFStaticControl { get; private set; }

        public AnalysisGridRow BendingServiceLifeControl { get; private set; }

        public IsoBendingStressGridControl()
            : base()
        {
            SigmaFControl = AddRow(A.BendingSigmaF);
            SigmaFforStControl = AddRow(A.SigmaFforSt);
            SigmaFforLimitedLifeControl = AddRow(A.SigmaFforLimitedLife);
            // The safety factor row carries the SFmax label, as in the report.
            SFControl = AddRow(A.SFmax);
            SFStaticControl = AddRow(A.SFStatic);
            BendingServiceLifeControl = AddRow(A.BendingWorkResource);
        }

        public override void LoadFromData(IsoOperationalAnalysisData results)
        {
            IsoBendingStressParameterData bendingStressParameter = results.BendingStressParameter;

            SigmaFControl.Fill(bendingStressParameter.SigmaF);
            SigmaFforStControl.Fill(bendingStressParameter.SigmaFforSt);
            SigmaFforLimitedLifeControl.Fill(bendingStressParameter.SigmaFforLimitedLife);
            SFControl.Fill(bendingStressParameter.SF);
            SFStaticControl.Fill(bendingStressParameter.SFStatic);
            BendingServiceLifeControl.Fill(bendingStressParameter.BendingServiceLife);
        }
    }
}
