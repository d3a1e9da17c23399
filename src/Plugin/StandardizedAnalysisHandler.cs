/*
 * Runs the standardized geometrical analysis when its start control is clicked. Input is synced
 * into the gear pair, the analysis is recalculated through the background handler, and a results
 * window is shown modally. In a modal dialog, the controls object loads and saves the pair
 * directly; otherwise an IGearPairSynchronizer syncs controls and model.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{
    class StandardizedAnalysisHandler
    {
        private readonly BackgroundOperationHandler _backgroundOperationHandler;
        private readonly ReportFileGenerator _reportFileGenerator;
        private readonly DiagnosticsHandler _diagnosticsHandler;
        private readonly GearPair _gearPair;
        private readonly CalculatedGearData _calculatedGearData;
        private readonly IGearPairSynchronizer _gearPairSynchronizer;
        private readonly StandardGeomAnalysisControls _standardGeomAnalysisControls;
        private readonly bool _isMadalDialog;

        public StandardizedAnalysisHandler(StandardGeomAnalysisControls standardGeomAnalysisControls, GearPair gearPair, 
            CalculatedGearData calculatedGearData, IGearPairSynchronizer gearPairSynchronizer, 
            BackgroundOperationHandler backgroundOperationHandler, ReportFileGenerator reportFileGenerator, 
            DiagnosticsHandler diagnosticsHandler, bool isMadalDialog = false)
        {
            _standardGeomAnalysisControls = standardGeomAnalysisControls;
            _gearPair = gearPair;
            _calculatedGearData = calculatedGearData;
            _gearPairSynchronizer = gearPairSynchronizer;
            _backgroundOperationHandler = backgroundOperationHandler;
            _reportFileGenerator = reportFileGenerator;
            _diagnosticsHandler = diagnosticsHandler;
            _isMadalDialog = isMadalDialog;

            // The only entry point; every click starts a new analysis run.
            standardGeomAnalysisControls.StartStandardAnalysisControl.Clicked += OnStartAnalysis;
        }

        private void OnStartAnalysis(object sender, BaseEventArgs e)
        {
            // Controls are read into the pair before anything is computed, so the analysis uses
            // what is on screen.
            if (_isMadalDialog)
                _standardGeomAnalysisControls.LoadDialogDataFromControls(_gearPair);
            else
                _gearPairSynchronizer.UpdateGearPairFromControls();

            DialogData dialogData = _gearPair.Parameters;
            GeometricalStandardizedResultsWindow window = new GeometricalStandardizedResultsWindow(dialogData, _calculatedGearData);
            // The report handler is not kept; it only receives the window, pair and data at
            // construction.
            new ReportHandler(_gearPair, _calculatedGearData, _backgroundOperationHandler, window, _reportFileGenerator);
            _backgroundOperationHandler.Start<object>(() =>
            {
                // This is the background part; its result is discarded, and the second callback
                // reads the recalculated data instead.
                _calculatedGearData.Recalculate(new CalculationOptions() { Current = CalculationOption.ComputeGeometricalAnalysis });
                return default;
            }, _ =>
            {
                window.ShowData();
                NumericalComputationData numData = _calculatedGearData.ComputedData.NumericalGeometricalData;
                if (numData != null)
                {
                    _standardGeomAnalysisControls.LoadNumericComputationData(numData);

                    // Only one message is shown. A corrected pinion roller diameter takes priority
                    // over the gear one, and OK appears only when both checks pass; if the numeric
                    // data is null, no message is shown.
                    if (!numData.CheckRollDiameterPinion)
                        _diagnosticsHandler.ShowMessage(ResultMessage.PinionRollerDiameterCorrected);
                    else if (!numData.CheckRollDiameterGear)
                        _diagnosticsHandler.ShowMessage(ResultMessage.GearRollerDiameterCorrected);
                    else
                        _diagnosticsHandler.ShowMessage(ResultMessage.OK);
                }
                if (window.ShowDialog())
                {
                    // Accepted edits are saved into the parameters, and the calculated data is
                    // invalidated so later reads recompute.
                    window.SaveData(dialogData);
                    _calculatedGearData.Invalidate();
                }
                // Controls are refreshed in either mode, even when the window was cancelled.
                if (_isMadalDialog)
                {
                    _standardGeomAnalysisControls.LoadDialogData(_gearPair);
                    _standardGeomAnalysisControls.UpdateAvailability();
                }
                else
                    _gearPairSynchronizer.UpdateControlsFromModel();
            }, true);
        }
    }
}
