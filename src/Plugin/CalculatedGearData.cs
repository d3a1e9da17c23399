
/*
 * Holds the calculation strategy for one gear pair and exposes its computed results. Each
 * recalculation first builds a new strategy from the pair and the material loader. That strategy
 * replaces the current one only when its tolerance range type differs, so the existing strategy
 * object is kept while that type stays the same. ComputedData groups the per-standard result sets
 * that a strategy fills.
 */
namespace TFlex.Gears.Plugin
{
    internal class CalculatedGearData
    {
        CalculationStrategy _strategy;
 
        public ComputedData ComputedData
        {
            // Reads through the current strategy, so after a strategy swap it returns the new
            // strategy's data.
            get => _strategy.ComputedData;
        }

        readonly GearPair _gearPair;
        readonly MaterialLoader _materialLoader;
        public GearData GearData { get => _strategy.ComputedData.GearData; }

        public CalculatedGearData(GearPair tempPair, MaterialLoader materialLoader)
        {
            _gearPair = tempPair;
            _materialLoader = materialLoader;
            ChangeStrategy();
        }

        /// <summary>
        /// Выполняется проверка, не установлена ли стратегия, отвечающая выбранному стандарту точности, в случае, если изменился - создается новая.
        /// </summary>
        void ChangeStrategy()
        {
            // A candidate is built on every call, even when it is then discarded because the
            // tolerance range type is unchanged.
            var calculationStrategy = CalculationStrategy.NewInstance(_gearPair, _materialLoader);

            if (_strategy == null || calculationStrategy.GetToleranceRangeType() != _strategy.GetToleranceRangeType())
            {
                _strategy = calculationStrategy;
            }
        }


        public void Recalculate(CalculationOptions options)
        {
            // The strategy is checked first so that the recalculation runs with one that matches
            // the pair's current tolerance setting.
            ChangeStrategy();
            _strategy.Recalculate(options);
        }
         

        public void Invalidate()
        {
            // Works on whichever strategy is current; it does not check whether the tolerance
            // setting has changed since.
            _strategy.Invalidate();
        }
    }


    class ComputedData
    {
        public GearData GearData { get; set; }

        public GostStanardizedAnalysisData GostGeometricalData { get; set; }

        public DinIso21771StandardizedData DinIsoGeometricalData { get; set; }

        public NumericalComputationData NumericalGeometricalData { get; set; }

        public GostOperationalAnalysisData GostStrengthData { get; set; }

        public IsoOperationalAnalysisData IsoStrengthData { get; set; }

        public GostControlParameterDeviations GostAccuracyControlParameterDeviations {  get; set; }
    }
}
