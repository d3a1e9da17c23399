
/*
 * Runs the same two-pass calculation for GOST precision, with an optional step that computes GOST
 * accuracy norms. The first pass of variants feeds intermediate parameters, the geometrical
 * analysis, the optional norms and the strength analysis. The second pass takes its middle
 * tolerance ranges from the GOST control-parameter deviations and its nominal offsets from the
 * GOST geometrical data, so it depends on the steps before it having filled both. PrepareOptions
 * adds the flag that turns the norms step on.
 */
namespace TFlex.Gears.Plugin
{
    internal class PrecisionGost164381CalculationStrategy : CalculationStrategy
    {
        public PrecisionGost164381CalculationStrategy(GearPair gearPair, MaterialLoader materialLoader) : base(gearPair, materialLoader)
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
                GearData = variants,
            };
            // Assigned before any analysis so that the analyses start from the first-pass
            // variants.
            _gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);
            DoGeometricalAnalysis(options);
            // Accuracy norms are computed from the geometrical analysis's nominal offsets only
            // when the control-parameter deviation flag is set, and this has to come after
            // DoGeometricalAnalysis.
            if (options.HasFlag(CalculationOption.ForceGostControlParameterDeviations))
            {
                DoGostAccuracyNorms(ComputedData.GostGeometricalData.NominalOffsets);
            }
            DoStrengthAnalysis(options);
            // This pass reads from _computedData, which the steps above have written to.
            GearData results = TFlex.Gears.Plugin.CalculationVariants.GetItems(new CalculationInput
            {
                GearPair = _gearPair,
                CalculationOptions = options,
                MiddleToleranceRanges = _computedData.GostAccuracyControlParameterDeviations.MiddleToleranceRanges,
                NominalOffsets = _computedData.GostGeometricalData.NominalOffsets,
                IsSecondCalculation = true
            });            
            // Both the second-pass and first-pass variants are passed in before the first-pass
            // data is overwritten.
            FillOffsets(results, variants);                
            _computedData.GearData = results;
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.PrecisionGost164381;
        }

        protected override void PrepareOptions(CalculationOptions options)
        {
            ControlStandard controlStandard = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard;
            // Options are changed only when the accuracy standard is GOST 1643-81, GOST 9178-81 or GOST
            // 10242 and the control standard is GOST 16532 or GOST 19274. Every other combination leaves
            // options untouched.
            if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 ||
                _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81 ||
                _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242)
            {
                if (controlStandard == ControlStandard.Gost16532 || controlStandard == ControlStandard.Gost19274)
                {
                    // The flags are OR-ed in, so options that are already set are kept, and they
                    // are in place before the geometrical and strength preparation runs.
                    options.Current |= CalculationOption.ForceGostGeomAnalysis;
                    options.Current |= CalculationOption.ForceGostControlParameterDeviations;
                    PrepareOptionsForGeometricalAnalysis(options);
                    PrepareOptionsForStrengthAnalysis(options);
                }
            }
        }
    }
}
