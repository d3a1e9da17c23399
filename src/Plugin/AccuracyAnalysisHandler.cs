/*
 * Wires the accuracy analysis panel's view buttons to result dialogs. Each click recalculates the
 * gear data with accuracy norms and hands a newly built dialog to StartAnalysis. StartAnalysis
 * copies the current control values into the gear pair's parameters, recalculates, then fills and
 * shows the dialog. If _isMadalDialog is set it reads and refreshes through the panel itself,
 * otherwise through the shared IGearPairSynchronizer. While a dialog is open, its report buttons
 * are attached to handlers that write an HTML or PDF report with the accuracy chapter checked.
 */
namespace TFlex.Gears.Plugin
{
    using GeneralUtils;
    using Interface;
    using Properties;
    using TFlex.Dialogs;

    internal class AccuracyAnalysisHandler
    {
        private readonly GearPair _gearPair;
        private readonly IGearPairSynchronizer _controlsHandler;
        private readonly CalculatedGearData _calculatedGearData;
        private readonly ReportFileGenerator _reportFileGenerator;
        private readonly AccuracyAnalysisControls _accuracyAnalysisControl;
        /// <summary>
        /// Chooses where control values are read from and written back to: the accuracy panel
        /// itself when true, the pair-wide synchronizer when false.
        /// </summary>
        private readonly bool _isMadalDialog;

        public AccuracyAnalysisHandler(AccuracyAnalysisControls accuracyAnalysisControl, GearPair gearPair, IGearPairSynchronizer controlsHandler, CalculatedGearData calculatedGearData,
                                         ReportFileGenerator reportFileGenerator, bool isMadalDialog = false)
        {
            _gearPair = gearPair;
            _controlsHandler = controlsHandler;
            _calculatedGearData = calculatedGearData;
            _reportFileGenerator = reportFileGenerator;
            _accuracyAnalysisControl = accuracyAnalysisControl;
            _isMadalDialog = isMadalDialog;

            // Computed once here and captured by the click handlers below. Results dialogs
            // therefore get the edit mode the pair had when this handler was created, even if the
            // mode changes later.
            bool isFullGear = _gearPair.Parameters.GearEditMode == GearEditMode.Full;

            // The three GOST control groups get the same pair of handlers. Results buttons sync
            // parameters from the controls before recalculating. Backlash norm buttons recalculate
            // on the parameters as they stand, and StartAnalysis syncs them afterwards.
            accuracyAnalysisControl.GostControls.ViewResults.Clicked += (sender, args) =>
            {
                UpdateParametersFromControls();

                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                // The standard is read at click time from parameters just copied from the
                // controls.
                StartAnalysis(new GostAccuracyAnalysisResults(isFullGear, _gearPair.Parameters.AccuracyAnalysisParameters.Standard));
            };
            accuracyAnalysisControl.GostControls.ViewBacklashNorms.Clicked += (sender, args) =>
            {
                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                // Built on the data recalculated just above. StartAnalysis syncs controls and
                // recalculates again before loading it.
                StartAnalysis(new GostAccuracyAnalysisBacklashNorms(_calculatedGearData, _gearPair.Parameters));
            };

            accuracyAnalysisControl.GostControls9178.ViewResults.Clicked += (sender, args) =>
            {
                UpdateParametersFromControls();

                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                StartAnalysis(new GostAccuracyAnalysisResults(isFullGear, _gearPair.Parameters.AccuracyAnalysisParameters.Standard));
            };
            accuracyAnalysisControl.GostControls9178.ViewBacklashNorms.Clicked += (sender, args) =>
            {
                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                StartAnalysis(new GostAccuracyAnalysisBacklashNorms(_calculatedGearData, _gearPair.Parameters));
            };

            accuracyAnalysisControl.GostControls10242.ViewResults.Clicked += (sender, args) =>
            {
                UpdateParametersFromControls();

                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                StartAnalysis(new GostAccuracyAnalysisResults(isFullGear, _gearPair.Parameters.AccuracyAnalysisParameters.Standard));
            };
            accuracyAnalysisControl.GostControls10242.ViewBacklashNorms.Clicked += (sender, args) =>
            {
                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                StartAnalysis(new GostAccuracyAnalysisBacklashNorms(_calculatedGearData, _gearPair.Parameters));
            };

            // The ISO and DIN buttons skip the controls sync before their first recalculation.
            // StartAnalysis still syncs before its own recalculation.
            accuracyAnalysisControl.IsoControls.ViewResults.Clicked += (sender, args) =>
            {
                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                StartAnalysis(new IsoAccuracyAnalysisResults());
            };

            accuracyAnalysisControl.DinControls.ViewResults.Clicked += (sender, args) =>
            {
                _calculatedGearData.Recalculate(new CalculationOptions
                {
                    Current = CalculationOption.ComputeAccuracyWithNorms,
                });

                // Besides the GOST results dialogs, only the DIN dialog is told whether the pair
                // is in full edit mode.
                StartAnalysis(new DinAccuracyAnalysisResults(isFullGear));
            };
        }

        /// <summary>
        /// Runs one dialog round trip: sync controls into _gearPair.Parameters, recalculate with
        /// accuracy norms, load parameters and gear data into the dialog, and show it modally. On
        /// acceptance the dialog's values are saved back into dialogData. The controls are
        /// refreshed whether or not the dialog was accepted, so a cancelled dialog still leaves
        /// them showing the synced, recalculated state.
        /// </summary>
        private void StartAnalysis(BaseAccuracyAnalysisResultsDialog dialog)
        {
            if (_isMadalDialog)
            {
                _accuracyAnalysisControl.LoadDataFromControls(_gearPair.Parameters);
            }
            else
            {
                _controlsHandler.UpdateGearPairFromControls();
            }

            DialogData dialogData = _gearPair.Parameters;
            
            // Recalculates on parameters that already hold the synced control values, so the
            // dialog opens on current data.
            _calculatedGearData.Recalculate(new CalculationOptions
            {
                Current = CalculationOption.ComputeAccuracyWithNorms,
            });

            dialog.LoadFromData(dialogData, _calculatedGearData.GearData);

            dialog.UpdateAvailability();
            // The report buttons are wired before the dialog is shown so they work while it is
            // open. They are detached only after the dialog is accepted.
            AddReportHandlers(dialog);

            // When ShowDialog returns true, the dialog's values are saved and the report handlers
            // detached.
            if (dialog.ShowDialog())
            {
                dialog.SaveToDialogData(dialogData);
                RemoveReportHandlers(dialog);
            }

            // Mirrors the sync at the top. The panel reloads parameters, the recalculated
            // intermediate gear data and availability itself; otherwise the synchronizer refreshes
            // the controls from the model.
            if (_isMadalDialog)
            {
                _accuracyAnalysisControl.LoadData(_gearPair.Parameters);
                _accuracyAnalysisControl.LoadFromIntermediate(_calculatedGearData.GearData, dialogData);

                _accuracyAnalysisControl.UpdateAvailability();
            }
            else
            {
                _controlsHandler.UpdateControlsFromModel();
            }
        }

        /// <summary>
        /// The same control-to-parameters sync that starts StartAnalysis, used by the GOST results
        /// buttons before their first recalculation.
        /// </summary>
        private void UpdateParametersFromControls()
        {
            if (_isMadalDialog)
            {
                _accuracyAnalysisControl.LoadDataFromControls(_gearPair.Parameters);
            }
            else
            {
                _controlsHandler.UpdateGearPairFromControls();
            }
        }

        private void AddReportHandlers(BaseAccuracyAnalysisResultsDialog dialog)
        {
            dialog.SaveReportControls.SaveReportToHtmlButton.Clicked += OnSaveHtml;
            dialog.SaveReportControls.SaveReportToPdfButton.Clicked += OnSavePdf;
        }

        private void RemoveReportHandlers(BaseAccuracyAnalysisResultsDialog dialog)
        {
            dialog.SaveReportControls.SaveReportToHtmlButton.Clicked -= OnSaveHtml;
            dialog.SaveReportControls.SaveReportToPdfButton.Clicked -= OnSavePdf;
        }

        /// <summary>
        /// Builds a report chapter with the accuracy section checked and writes the pair report as
        /// HTML. If _gearPair is null, the null-conditional passes a null operation to the chapter.
        /// </summary>
        private void OnSaveHtml(object sender, BaseEventArgs e)
        {
            var chapter = new GearingReportChapter(_gearPair?.Operation)
            {
                Accuracy = { IsChecked = true }
            };
            _reportFileGenerator.GenerateReport(_gearPair, ReportFileType.Html, chapter);
        }

        /// <summary>
        /// The same chapter as OnSaveHtml, written as PDF.
        /// </summary>
        private void OnSavePdf(object sender, BaseEventArgs e)
        {
            var chapter = new GearingReportChapter(_gearPair?.Operation)
            {
                Accuracy = { IsChecked = true }
            };
            _reportFileGenerator.GenerateReport(_gearPair, ReportFileType.Pdf, chapter);
        }
    }
}
