/*
 * Modal dialog that shows geometric analysis results for the control standard chosen in the dialog
 * data. The constructor picks a results grid and its table by standard and puts them on the first
 * page with the report save buttons. For DIN/ISO 21771 it adds a second page of precision
 * parameters, holding either the DIN 21773 deviation controls or the ISO 21771 backlash controls,
 * never both. ShowData fills the grid and those controls from the computed gear data. SaveData
 * copies the edited values back into a DialogData.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using General = TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Interface
{
    class GeometricalStandardizedResultsWindow : ModalDialog
    {
        public StandardAnalysisGridControl ResultsControl { get; private set; }
        public GeometricalReportButtons SaveControls { get; }
        private readonly DialogData _dialogData;
        private readonly CalculatedGearData _calculatedGearData;
        private readonly Iso21771BacklashValueControls _iso21771BacklashValueControls;
        private readonly Din21773DeviationsControls _din21773DeviationsControls;
        private bool _isRack;

        public GeometricalStandardizedResultsWindow(DialogData dialogData, CalculatedGearData calculatedGearData)
        {
            _dialogData = dialogData;
            _calculatedGearData = calculatedGearData;
            // Must be set before BuildAnalysisGrid, because every Create method passes _isRack to
            // its grid constructor.
            _isRack = dialogData.Type == General.Type.Rack;
            
            // Assigns ResultsControl, so it has to run before the grid is added to the page. The
            // switch has no default, so a standard outside its four cases leaves ResultsControl
            // null.
            BuildAnalysisGrid();
            
            var resultsDialog = new ControlsWindowForm {Caption = Resources.IDS_GeomerticalAnalysisLabel};
            resultsDialog.Controls.Add(ResultsControl);

            SaveControls = new GeometricalReportButtons();
            resultsDialog.Controls.Add(SaveControls);
            
            Pages.Add(new ModalDialogPage(resultsDialog));

            // UseDin21773 decides which one of the two precision control sets is built; the other
            // field stays null. For the GOST and numerical standards both stay null. SaveData and
            // ShowData rely on those nulls.
            if (dialogData.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.DinIso21771)
            {
                var standardDlg = new ControlsWindowForm { Caption = Resources.IDS_PrecisionParameters };
                if (dialogData.OperatingCharacteristics.StandardizedControlParameters.UseDin21773)
                {
                    _din21773DeviationsControls = new Din21773DeviationsControls();
                    standardDlg.Controls.Add(_din21773DeviationsControls.CoeffGrid);
                }
                else
                {
                    _iso21771BacklashValueControls = new Iso21771BacklashValueControls();
                    standardDlg.Controls.Add(_iso21771BacklashValueControls.CoeffGrid);
                }
                Pages.Add(new ModalDialogPage(standardDlg));
            }
        }

        private void BuildAnalysisGrid()
        {
            switch (_dialogData.OperatingCharacteristics.StandardizedControlParameters.ControlStandard)
            {
                case ControlStandard.Gost16532:
                    CreateGost16532();
                    break;
                case ControlStandard.Gost19274:
                    CreateGost19274();
                    break;
                case ControlStandard.DinIso21771:
                    CreateDinIso();
                    break;
                case ControlStandard.NumericalComputation:
                    CreateNumerical();
                    break;
            }
        }

        /// <summary>
        /// The grid writes into StandardizedControlParameters. The null-conditional calls then save
        /// only the precision control set that the constructor created, if any.
        /// </summary>
        internal void SaveData(DialogData dialogData)
        {
            ResultsControl.LoadDataFromControls(dialogData.OperatingCharacteristics.StandardizedControlParameters);
            _iso21771BacklashValueControls?.SaveToDialogData(dialogData);
            _din21773DeviationsControls?.SaveToDialogData(dialogData);
        }

        internal void ShowData()
        {
            StandardAnalysisTable table = ResultsControl.GetTable();
            // When GetTable returns null, the grid is not filled, but the type check below still
            // runs and fails.
            if (table != null)
            {
                table.ShowResults(_calculatedGearData.ComputedData, _dialogData);
                table.UpdateControlsVisibility(_dialogData);
            }

            // Исключительно заполнение зазоров в табличке со стандарта ISO 21771
            if (table is IsoDin21771 isoTable)
            {
                // Only CreateDinIso makes an IsoDin21771 table, and it does so for the same
                // standard under which the constructor builds the precision controls. So those
                // controls are filled only in that case.
                var data = _calculatedGearData.ComputedData.DinIsoGeometricalData;
                if (_iso21771BacklashValueControls != null)
                {
                    _iso21771BacklashValueControls.ShowData(data.Iso21771BacklashValue);
                    _iso21771BacklashValueControls.LoadFromData(_dialogData, _calculatedGearData.ComputedData.GearData);
                    // Runs last, after both the computed values and the dialog inputs are loaded
                    // into the controls.
                    _iso21771BacklashValueControls.UpdateAvailability();
                }

                if (_din21773DeviationsControls != null)
                {
                    _din21773DeviationsControls.ShowData(data.Din21773Deviations);
                    _din21773DeviationsControls.LoadFromData(_dialogData, _calculatedGearData.ComputedData.GearData);
                    _din21773DeviationsControls.UpdateAvailability();
                }
            }
        }

        /// <summary>
        /// Each Create method follows the same pattern. It builds a grid for the rack flag,
        /// publishes it as ResultsControl, then creates the table bound to that grid and makes it
        /// the grid's Current.
        /// </summary>
        private void CreateNumerical()
        {
            var analysisGrid = new NumericalStandardAnalysisGrid(_isRack);
            ResultsControl = analysisGrid;
            var table = new NumericalComputationTable(analysisGrid);
            analysisGrid.Current = table;
        }

        private void CreateDinIso()
        {
            var analysisGrid = new DinIsoStandardAnalysisGrid(_isRack);
            ResultsControl = analysisGrid;
            var table = new IsoDin21771(analysisGrid);
            analysisGrid.Current = table;
        }

        private void CreateGost19274()
        {
            var analysisGrid = new GostStandardAnalysisGrid(_isRack);
            ResultsControl = analysisGrid;
            var table = new Gost19274(analysisGrid);
            analysisGrid.Current = table;
        }

        /// <summary>
        /// Uses the same GOST grid type as CreateGost19274; only the table class differs.
        /// </summary>
        private void CreateGost16532()
        {
            var analysisGrid = new GostStandardAnalysisGrid(_isRack);
            ResultsControl = analysisGrid;
            var table = new Gost16532(analysisGrid);
            analysisGrid.Current = table;
        }
    }
}
