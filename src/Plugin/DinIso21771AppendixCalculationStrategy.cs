
/*
 * Selects the ISO 21771 calculation path with the DIN 3962 appendix tolerance range. It inherits
 * the two-pass calculation unchanged and differs only in the reported tolerance range type and in
 * the accuracy standard that turns on the DIN/ISO option set.
 */
namespace TFlex.Gears.Plugin
{
    /// <summary>
    ///   Стратегия расчета СТП и ОЗП по DIN 3962 и ISO 21771.
    /// </summary>
    internal class DinIso21771AppendixCalculationStrategy : DinIso21771CalculationStrategy
    {
        public DinIso21771AppendixCalculationStrategy(GearPair gearPair, MaterialLoader materialLoader)
          : base(gearPair, materialLoader)
        {

        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.DinIso21771WithAppendix;
        }

        /// <summary>
        /// Подготавливает переданный набор опций расчета.
        /// </summary>
        protected override void PrepareOptions(CalculationOptions options)
        {
            // Same check as the parent, except the accuracy standard must be DIN 3962 instead of
            // ISO 1328-1; otherwise the options are left untouched.
            if (_gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.DinIso21771 &&
                _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962)
            {
                // OR keeps the caller's existing flags and sets the force flag before the
                // geometric and strength preparation steps run.
                options.Current |= CalculationOption.ForceDinIsoGeomAnalysis;
                PrepareOptionsForGeometricalAnalysis(options);
                PrepareOptionsForStrengthAnalysis(options);
            }
        }
    }
}
