
/*
 * Calculates a gear pair in two passes. The first pass builds gear data, copies it into the pair's
 * parameters, and runs geometric and strength analysis. The second pass repeats the calculation
 * with the middle tolerance ranges from the geometric analysis. Offsets are then filled from the
 * first pass, and the second-pass data is kept as the result. Option preparation enables this path
 * only for ISO 21771 control with ISO 1328-1 accuracy.
 */
namespace TFlex.Gears.Plugin
{
    /// <summary>
    ///   Стратегия расчета СТП и ОЗП по ISO 21771
    /// </summary>
    internal class DinIso21771CalculationStrategy : CalculationStrategy
    {
        public DinIso21771CalculationStrategy(GearPair gearPair, MaterialLoader materialLoader)
          : base(gearPair, materialLoader)
        {
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.DinIso21771;
        }

        /// <summary>
        ///    Выполняет расчет согласно ISO 21771.
        /// </summary>
        public override void DoCalculation(CalculationOptions options)
        {
            // The first pass has no tolerance ranges, because they come from the geometric
            // analysis that depends on this data.
            var firstCalculationGearData = CalculationVariants.GetItems(
              new CalculationInput
              {
                  GearPair = _gearPair,
                  CalculationOptions = options
              });
            // Replaces any previous result, so a repeated call does not reuse stale analysis data.
            _computedData               = new ComputedData
            {
               GearData = firstCalculationGearData
            };

            // Done before the analyses, so they work on a gear pair that already carries the
            // first-pass values.
            _gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);

            // Must run before the second pass, which reads
            // DinIsoGeometricalData.MiddleToleranceRanges produced here.
            DoGeometricalAnalysis(options);

            DoStrengthAnalysis(options);

            // Marked as the second calculation, and uses the middle tolerance ranges instead of
            // the options alone.
            var secondCalculationGearData = CalculationVariants.GetItems(new CalculationInput
            {
                GearPair = _gearPair,
                CalculationOptions = options,
                MiddleToleranceRanges = _computedData.DinIsoGeometricalData.MiddleToleranceRanges,
                IsSecondCalculation = true
            });

            // The second-pass data is passed first and the first-pass data second.
            CalculationStrategy.FillOffsets(secondCalculationGearData, firstCalculationGearData);
            _computedData.GearData = secondCalculationGearData;
        }

        /// <summary>
        /// Подготавливает переданный набор опций расчета.
        /// </summary>
        protected override void PrepareOptions(CalculationOptions options)
        {
            // Both conditions must hold; in any other combination the options are not changed
            // here.
            if (_gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.DinIso21771 &&
                _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1)
            {
                options.Current |= CalculationOption.ForceDinIsoGeomAnalysis;
                PrepareOptionsForGeometricalAnalysis(options);
                PrepareOptionsForStrengthAnalysis(options);
            }
        }
    }
}
