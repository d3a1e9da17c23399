/*
 * Grid of six contact stress result rows: the constructor creates one row per value, labelled by a
 * StrengthAnalysis constant, and LoadFromData copies the six matching values of
 * results.ContactStressParameter into them. The properties keep the rows so that the fill can
 * reach each one.
 */
using A = TFlex.Gears.Plugin.Constants.StrengthAnalysis;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Results of the contact stress calculation to ISO 6336 / DIN 3990: the stresses for the
    /// endurance, static and limited-life cases, the safety factors and the service life.
    /// </summary>
    class IsoContactStressGridControl : BaseOperationResultsGrid<IsoOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaHControl { get; private set; }

        public AnalysisGridRow SigmaHforStControl { get; private set; }

        public AnalysisGridRow SigmaHforLimitedLifeControl { get; private set; }

        public AnalysisGridRow SHControl { get; private set; }

        public AnalysisGridRow SHStaticControl { get; private set; }

        public AnalysisGridRow ContactServiceLifeControl { get; private set; }

        public IsoContactStressGridControl()
            : base()
        {
            // Each row pairs with one field of IsoContactStressParameterData filled in
            // LoadFromData, so a new result needs a row here and a Fill call there.
            SigmaHControl = AddRow(A.SigmaHDinIso);
            SigmaHforStControl = AddRow(A.SigmaHforSt);
            SigmaHforLimitedLifeControl = AddRow(A.SigmaHforLimitedLife);
            SHControl = AddRow(A.SHDinIso);
            SHStaticControl = AddRow(A.SHStatic);
            ContactServiceLifeControl = AddRow(A.ContactServiceLife);
        }

        public override void LoadFromData(IsoOperationalAnalysisData results)
        {
            // Expects results and its ContactStressParameter to be set; neither is checked for
            // null here.
            IsoContactStressParameterData contactStressParameter = results.ContactStressParameter;

            SigmaHControl.Fill(contactStressParameter.SigmaH);
            SigmaHforStControl.Fill(contactStressParameter.SigmaHforSt);
            SigmaHforLimitedLifeControl.Fill(contactStressParameter.SigmaHforLimitedLife);
            SHControl.Fill(contactStressParameter.SH);
            SHStaticControl.Fill(contactStressParameter.SHStatic);
            ContactServiceLifeControl.Fill(contactStressParameter.ContactServiceLife);
        }
    }
}
