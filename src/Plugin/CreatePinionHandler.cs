/*
 * Connects the single-gear properties window to the shared GearPair. Each control change
 * recalculates the gear data inside one document change block, shows the diagnostics and reloads
 * the window. The constructor also wires the accuracy and standardized analysis handlers and the
 * HTML/PDF report buttons. It creates the input's document change handler when the pair has none
 * yet. In modal mode this handler does not sync values between the controls and the model.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Control handler for pinion control window gearings.
    /// </summary>
    class CreatePinionHandler : IMechanismControlsHandler
    {
        private readonly IGearPairSynchronizer _pairSync;
        private readonly GearPair _input;
        private readonly CreatePinionCommandInterface _controls;
        private readonly CalculatedGearData _calculatedGearData;
        private readonly DiagnosticsHandler _diagnosticsHandler;
        private readonly bool _isModalDialog;


        public CreatePinionHandler(IGearPairSynchronizer sync, 
            BackgroundOperationHandler backgroundOperationHandler, Document document, GearPair input, 
            MaterialLoader materialLoader, CreatePinionCommandInterface controls, bool isModalDialog = false)
        {
            (_pairSync, _input, _controls) = (sync, input, controls);
            // This calculation object is shared with both analysis handlers, so they and this
            // handler see the same results.
            _calculatedGearData = new CalculatedGearData(input, materialLoader);
            _diagnosticsHandler = new DiagnosticsHandler(document);
            _isModalDialog = isModalDialog;

            var docChangeHandler = _input.DocumentChangeHandler;
            var repFileGenerator = new ReportFileGenerator(document);

            // The analysis handlers are created for their wiring into the controls; no reference
            // to them is kept here.
            new AccuracyAnalysisHandler(controls.AccuracyAnalysisControl, input, sync, _calculatedGearData, repFileGenerator, isModalDialog);
            new StandardizedAnalysisHandler(controls.StandardGeomAnalysisControls, _input, _calculatedGearData, sync,
                backgroundOperationHandler, repFileGenerator, _diagnosticsHandler, isModalDialog);

            controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToHtmlButton.Clicked +=
                (object s, BaseEventArgs a) =>
                {
                    // The report is generated from the input as it stands when the button is
                    // clicked.
                    repFileGenerator.GenerateReport(_input, ReportFileType.Html, new GearingReportChapter());
                };
            controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToPdfButton.Clicked +=
                (object s, BaseEventArgs a) =>
                {
                    repFileGenerator.GenerateReport(_input, ReportFileType.Pdf, new GearingReportChapter());
                };
            

            
            // A change handler is made only when the input has none; the edit command passes true
            // and the create command passes false.
            if (sync is EditPinionCommand && docChangeHandler == null)
            {
                _input.InitChangeHandler(document, true);
            }
            else if (sync is CreatePinionCommand && docChangeHandler == null)
            {
                _input.InitChangeHandler(document, false);
            }

            controls.InputChanged += OnControlsInputChanged;
        }

        /// <summary>
        /// OK stays available unless the diagnostics hold a blocking warning.
        /// </summary>
        public bool CanExecuteOk() => _diagnosticsHandler == null ? true : !_diagnosticsHandler.HasBlockingWarnings;

        public void Cleanup()
        {
            _diagnosticsHandler.ClearMessages();
        }

        private void OnControlsInputChanged(object sender, System.EventArgs e)
        {
            var docChangeHandler = _input.DocumentChangeHandler;
            // Everything up to ApplyChanges runs in one change block of the input's handler.
            docChangeHandler.BeginChanges();

            _diagnosticsHandler.ClearMessages();
            if (!_isModalDialog)
            {
                _pairSync.UpdateGearPairFromControls();
            }
            // Cached results are invalidated before recalculation, so the values just saved from
            // the controls are used.
            _calculatedGearData.Invalidate();
            _calculatedGearData.Recalculate(new CalculationOptions());
            _input.Parameters.AssignIntermediateParameters(_calculatedGearData.GearData);
            _diagnosticsHandler.ShowMessage(_calculatedGearData.GearData.ResultMessage);
            if (!_isModalDialog)
            {
                // After the intermediate results are stored in the input, the controls are
                // reloaded from the model, and then the intermediate fields and availability are
                // updated.
                _pairSync.UpdateControlsFromModel();
            }
            _controls.LoadIntermediate(_input, _calculatedGearData);
            _controls.UpdateAvailability();

            docChangeHandler.ApplyChanges();
        }

        public DocumentChangesHandler GetDocumentHandler() => _input.DocumentChangeHandler;
    }
};
