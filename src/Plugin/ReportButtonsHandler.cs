/*
 * Connects the HTML and PDF save buttons to report generation for the gear pair that is current
 * when the button is clicked.
 */
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{
    internal class ReportButtonsHandler
	{
		readonly AnimationGearing _animationGearing;
		readonly ReportFileGenerator _reportFileGenerator;

		public ReportButtonsHandler(Controls controls, AnimationGearing animationGearing, ReportFileGenerator reportFileGenerator)
		{
			_animationGearing = animationGearing;
			_reportFileGenerator = reportFileGenerator;

			// Each click creates a new GearingReportChapter, and the gear pair is read only inside
			// MakeReport, so each report uses the gear pair as it is at that moment.
			controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToHtmlButton.Clicked += (s, a) => MakeReport(ReportFileType.Html, new GearingReportChapter());
			controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToPdfButton.Clicked += (s, a) => MakeReport(ReportFileType.Pdf, new GearingReportChapter());
		}

		private void MakeReport(ReportFileType type, GearingReportChapter reportChapters)
		{
			_reportFileGenerator.GenerateReport(_animationGearing.GearPair, type, reportChapters);
		}
	}
}
