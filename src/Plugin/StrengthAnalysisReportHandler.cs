/*
 * Exports strength analysis reports from a results window. The contact and bending stress sections
 * both route their HTML and PDF buttons to one MakeReport, and the calls differ only by file type.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{
    class StrengthAnalysisReportHandler
    {
        private readonly AnimationGearing _tempPair;
        private readonly ControlsHandler _controlsHandler;
        private readonly ReportFileGenerator _reportFileGenerator;

        public StrengthAnalysisReportHandler(AnimationGearing tempPair, ControlsHandler controlsHandler, IAnalysisReportControls window, ReportFileGenerator reportFileGenerator)
        {
            _tempPair = tempPair;
            _controlsHandler = controlsHandler;
            _reportFileGenerator = reportFileGenerator;
            window.ContactStressReportControls.SaveReportToHtmlButton.Clicked += OnMakeHtmlReportClicked;
            window.ContactStressReportControls.SaveReportToPdfButton.Clicked += OnMakePdfReportClicked;
            window.BendingStressReportControls.SaveReportToHtmlButton.Clicked += OnMakeHtmlReportClicked;
            window.BendingStressReportControls.SaveReportToPdfButton.Clicked += OnMakePdfReportClicked;
        }

        private void OnMakePdfReportClicked(object sender, BaseEventArgs e)
            => MakeReport(ReportFileType.Pdf);

        private void OnMakeHtmlReportClicked(object sender, BaseEventArgs e)
            => MakeReport(ReportFileType.Html);

        private void MakeReport(ReportFileType type)
        {
            // The materials, stressing, strength calculation and strength analysis chapters are
            // enabled; no other chapter is set here.
            GearingReportChapter gearingReportChapter = new GearingReportChapter();
            gearingReportChapter.Materials.IsChecked = true;
            gearingReportChapter.Stressing.IsChecked = true;
            gearingReportChapter.StrengthCalculation.IsChecked = true;
            gearingReportChapter.StrengthAnalysis.IsChecked = true;
            // Controls are synced into the pair first, so the report uses the current input.
            _controlsHandler.UpdateGearPairFromControls();
            _reportFileGenerator.GenerateReport(_tempPair.GearPair, type, gearingReportChapter);
        }
    }
}
