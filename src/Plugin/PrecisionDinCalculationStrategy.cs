/*
 * Runs a two-pass gear pair calculation for DIN precision. The first pass of calculation variants
 * supplies intermediate parameters and the data that the geometrical and strength analyses work
 * on. A second pass then uses the DIN middle tolerance ranges taken from that data.
 */
namespace TFlex.Gears.Plugin
{
    internal class PrecisionDinCalculationStrategy : CalculationStrategy
    {
        public PrecisionDinCalculationStrategy(GearPair gearPair, MaterialLoader materialLoader) : base(gearPair, materialLoader)
        {
        }

        public override void DoCalculation(CalculationOptions options)
        {
            GearData variants = TFlex.Gears.Plugin.CalculationVariants.GetItems(new CalculationInput
            {
                GearPair = _gearPair,
                CalculationOptions = options
            });
            _computedData = new ComputedData
            {
                GearData = variants
            };
            // Done before both analyses so that they run with parameters taken from the first-pass
            // variants.
            _gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);
            DoGeometricalAnalysis(options);
            DoStrengthAnalysis(options);
            // The DIN middle tolerance ranges are read only after both analyses have run, so this
            // pass sees whatever they left in the first-pass data.
            GearData results = TFlex.Gears.Plugin.CalculationVariants.GetItems(new CalculationInput 
            {
                GearPair = _gearPair,
                CalculationOptions = options,
                MiddleToleranceRanges = _computedData.GearData.AccuracyAnalysisResults.Din.MiddleToleranceRanges,
                IsSecondCalculation = true
            });
            // Both passes are handed over together before the first-pass data is replaced.
            FillOffsets(results, variants);
            _computedData.GearData = results;
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.PrecisionDin;
        }

        protected override void PrepareOptions(CalculationOptions options)
        {
            // Only DIN 3962 accuracy analysis prepares the options, and any other standard leaves
            // them unchanged.
            if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962)
            {
                PrepareOptionsForGeometricalAnalysis(options);
                PrepareOptionsForStrengthAnalysis(options);
            }
        }
    }
}
