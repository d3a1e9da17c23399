/*
 * Connects a gear results window's save and recalculate buttons to the gear pair and its
 * calculated data. A save copies the window's inputs into the pair's parameters, then has the file
 * generator write an HTML or PDF report with the geometrical analysis chapter checked. A
 * recalculate stores the inputs, invalidates the calculated data, and runs only the geometrical
 * analysis through the background handler, refreshing the window afterwards.
 */
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{
    internal class ReportHandler
    {
        private readonly GearPair _gearPair;
        private readonly CalculatedGearData _calculatedGearData;
        private readonly ReportFileGenerator _reportFileGenerator;
        private readonly BackgroundOperationHandler _operationHandler;
        private readonly TFlex.Gears.Plugin.Interface.GeometricalStandardizedResultsWindow _window;


        public ReportHandler(GearPair gearPair, CalculatedGearData calculatedGearData, BackgroundOperationHandler operationHandler,
            TFlex.Gears.Plugin.Interface.GeometricalStandardizedResultsWindow window, ReportFileGenerator reportFileGenerator)
        {
            _gearPair = gearPair;
            _calculatedGearData = calculatedGearData;
            _operationHandler = operationHandler;
            _window = window;
            _reportFileGenerator = reportFileGenerator;
            // Each lambda fixes the file type, so both buttons share one save path.
            _window.SaveControls.SaveReportToHtmlButton.Clicked +=
                (sender, e) => SaveReport(TFlex.Gears.Plugin.Interface.ReportFileType.Html);
            _window.SaveControls.SaveReportToPdfButton.Clicked +=
                (sender, e) => SaveReport(TFlex.Gears.Plugin.Interface.ReportFileType.Pdf);

            _window.SaveControls.Recalculate.Clicked += OnRecalculateClicked;
        }

        private void SaveReport(ReportFileType reportFileType)
        {
            var reportChapterBase = new GearingReportChapter(_gearPair?.Operation)
            {
                GeometricalAnalysis = { IsChecked = true }
            };
 
            // Inputs are stored first so the report uses the values currently shown.
            _window.SaveData(_gearPair.Parameters);
            _reportFileGenerator.GenerateReport(_gearPair, reportFileType,
                reportChapterBase);
        }

        private void OnRecalculateClicked(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            DialogData dialogData = _gearPair.Parameters;
            _window.SaveData(dialogData);
            _calculatedGearData.Invalidate();

            // The work returns null because only its effect on the calculated data matters; the
            // callback redisplays the window.
            _operationHandler.Start<object>(() =>
            {
                _calculatedGearData.Recalculate(new CalculationOptions      
                { Current = CalculationOption.ComputeGeometricalAnalysis});
                return null;
            }, _ => _window.ShowData(),true);
        }
    }
}
