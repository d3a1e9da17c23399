/*
 * Connects the standardized operating analysis buttons to coefficient and results windows. GOST
 * buttons use GOST data, while the DIN and ISO buttons share the same ISO handlers. Each action
 * first syncs controls into the gear pair, computes data through the background handler, and then
 * fills and shows a modal window. Results windows also get a report handler for HTML and PDF
 * export. GetGostData keeps the intermediate GOST analysis between calls, so coefficient edits are
 * recomputed without repeating it.
 */
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{
    class StandardizedOperationAnalysisHandler
    {
        private readonly AnimationGearing _tempPair;
        private readonly Controls _controls;
        private readonly ControlsHandler _controlsHandler;
        private readonly StandardValuesLoader _standardValuesLoader;
        /// <summary>
        /// Cache of the intermediate GOST analysis. It is refilled whenever GetGostData is called
        /// without the cache flag or before it was ever filled.
        /// </summary>
        private GostStanardizedAnalysisData _calculatedGostAnalysisData;
        private readonly BackgroundOperationHandler _backgroundOperationHandler;
        private readonly ReportFileGenerator _reportFileGenerator;

        public StandardizedOperationAnalysisHandler(Controls controls, AnimationGearing tempPair, ControlsHandler controlsHandler, 
            StandardValuesLoader standardValuesLoader, BackgroundOperationHandler backgroundOperationHandler, ReportFileGenerator reportFileGenerator)
        {
            _tempPair = tempPair;
            _controls = controls;
            _controlsHandler = controlsHandler;
            _standardValuesLoader = standardValuesLoader;
            _backgroundOperationHandler = backgroundOperationHandler;
            _reportFileGenerator = reportFileGenerator;

            controls.StandardizedOperatingGroup.GostAnalysis.ShowCoefficientsButton.Clicked += OnShowOperationalCoeffWindow;
            controls.StandardizedOperatingGroup.GostAnalysis.ShowResultsButton.Clicked += OnStandardizedOperationalAnalysis;
            controls.StandardizedOperatingGroup.DinAnalysis.ShowCoefficientsButton.Clicked += OnShowIsoCoeffWindow;
            controls.StandardizedOperatingGroup.DinAnalysis.ShowResultsButton.Clicked += OnShowIsoAnalysisWindow;
            controls.StandardizedOperatingGroup.IsoAnalysis.ShowCoefficientsButton.Clicked += OnShowIsoCoeffWindow;
            controls.StandardizedOperatingGroup.IsoAnalysis.ShowResultsButton.Clicked += OnShowIsoAnalysisWindow;
        }

        private void OnShowIsoAnalysisWindow(object sender, BaseEventArgs e)
        {
            // The window is told whether the pair is a rack.
            IsoOperatingAnalysisResultsWindow window = new IsoOperatingAnalysisResultsWindow(_controlsHandler.GearPair.Parameters.Type == GeneralUtils.Type.Rack);
            SetupWindowHandler(window);
            ShowOperationalAnalysis(window, data => GetIsoData(data));
        }

        private void ShowCoeffWindow<T>(OperationalCoefficientsWindow<T> window, System.Func<DialogData, bool, T> resultsProducer)
        {
            _controlsHandler.UpdateGearPairFromControls();

            DialogData dialogData = _tempPair.GearPair.Parameters;

            // Defaults are computed with the cache flag off, which invalidates the gear data and,
            // for GOST, refills the cache.
            _backgroundOperationHandler.Start(() => resultsProducer(dialogData, false),
                (defaults) =>
                {
                    window.LoadFromData(dialogData, defaults);
                    // Each input change saves the window into the pair parameters and reloads the
                    // window with recomputed values, passing true so cached data is reused.
                    window.OnInputChanged += (sender, args) =>
                    {
                        DialogData data = _tempPair.GearPair.Parameters;
                        window.SaveToDialogData(data);
                        window.LoadFromData(dialogData, resultsProducer(data, true));
                    };
                    // Values are written back only when the dialog is accepted.
                    if (window.ShowDialog())
                    {
                        window.SaveToDialogData(dialogData);
                    }
                }, true);
        }

        private void OnShowIsoCoeffWindow(object sender, BaseEventArgs e)
            => ShowCoeffWindow(new IsoOperationalCoefficientsWindow(), (data, force) => GetIsoData(data, force));

        private void OnShowOperationalCoeffWindow(object sender, BaseEventArgs e)
            => ShowCoeffWindow(new GostOperationalCoefficientsWindow(), (data, force) => GetGostData(data, force));

        private void OnStandardizedOperationalAnalysis(object sender, BaseEventArgs e)
        {
            GostOperatingAnalysisResultsWindow window = new GostOperatingAnalysisResultsWindow(_controlsHandler.GearPair.Parameters.Type == GeneralUtils.Type.Rack);
            SetupWindowHandler(window);
            ShowOperationalAnalysis(window, data => GetGostData(data));
        }

        private void ShowOperationalAnalysis<T>(OperatingAnalysisResultsWindow<T> window, System.Func<DialogData, T> resultsProducer)
        {
            _controlsHandler.UpdateGearPairFromControls();

            DialogData dialogData = _tempPair.GearPair.Parameters;

            // Results are computed without the cache flag, so gear data is always invalidated
            // first; nothing from the window is saved back.
            _backgroundOperationHandler.Start(() => resultsProducer(dialogData),
                (data) =>
                {
                    window.LoadFromData(data);
                    window.ShowDialog();
                }, true);
        }

        private void SetupWindowHandler(IAnalysisReportControls window)        
        {
            // The handler is not stored; its constructor subscribes to the window's report
            // buttons.
            new StrengthAnalysisReportHandler(_tempPair, _controlsHandler, window, _reportFileGenerator);
        }

        /// <summary>
        /// Загружает стандартные значения ГОСТ по офильтрованным значениям из БД.
        /// </summary>
        /// <param name="dialogData">типоразмер для которого нужно рассчитать стандартные характеристики.</param>
        /// <param name="useCachedGostData">true - реализует возможность не пересчитывать КП и ТХО тк, последние можно использовать из прошлых расчетов для текущего типоразмера.</param>
        /// <returns>Заполненные данные разных коэффициентов и пределов выносливости.</returns>
        public GostOperationalAnalysisData GetGostData(DialogData dialogData, bool useCachedGostData = false)
        {
            // The first call with true still computes, because the cache is null. Later calls with
            // true reuse it, and any call with false refreshes both the gear data and the cache.
            if (!useCachedGostData || _calculatedGostAnalysisData == null)
            {
                _tempPair.CalculatedGearData.Invalidate();
                GearData gearData = _tempPair.CalculatedGearData.GearData;
                _calculatedGostAnalysisData = StandardParametersGost.CalculateParam(dialogData, gearData);
            }

            // The final characteristics are recalculated on every call, cached or not.
            return StandardOperationalСharacteristics.CalculateParamGost(dialogData, _tempPair.CalculatedGearData.GearData, _calculatedGostAnalysisData, _standardValuesLoader);
        }

        public IsoOperationalAnalysisData GetIsoData(DialogData dialogData, bool useCachedGostData = false)
        {
            // ISO has no cache of its own; the flag only decides whether gear data is invalidated
            // first.
            if (!useCachedGostData)
                _tempPair.CalculatedGearData.Invalidate();

            return StandardOperationalСharacteristicsIso.CalculateParamIso(dialogData, _tempPair.CalculatedGearData.GearData, _standardValuesLoader);
        }
    }
}
