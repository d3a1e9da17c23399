/*
 * Runs the nominal-tolerance calculation in fixed order. It computes gear data from the variants,
 * writes intermediate parameters back into the pair, runs geometric analysis, optionally derives
 * GOST accuracy norms from nominal offsets, and then runs strength analysis. PrepareOptions adds
 * the flags that those steps need according to the pair's chosen standards.
 */
namespace TFlex.Gears.Plugin
{
	internal class NominalCalculationStrategy : CalculationStrategy
	{
		public NominalCalculationStrategy(GearPair tempPair, MaterialLoader materialLoader) : base(tempPair, materialLoader)
		{
			// Starts with default options, before any calculation has run.
			_currentOptions = new CalculationOptions();
		}

		public override ToleranceRangeType GetToleranceRangeType()
		{
			return ToleranceRangeType.Nominal;
		}

		public override void DoCalculation(CalculationOptions options)
		{
			var gearData = CalculationVariants.GetItems(new CalculationInput { GearPair = _gearPair, CalculationOptions = options });
			_computedData = new ComputedData { GearData = gearData };

			// The pair's parameters are updated with the computed gear data before the analyses
			// below run.
			_gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);

			DoGeometricalAnalysis(options);

			if (options.HasFlag(CalculationOption.ForceGostControlParameterDeviations))
			{
				// Runs after DoGeometricalAnalysis because GetNominalOffsets reads ComputedData.
				DoGostAccuracyNorms(GetNominalOffsets());
			}

			DoStrengthAnalysis(options);
		}

		protected NominalOffsets GetNominalOffsets()
		{
			var standard = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters
				.ControlStandard;

			// Both GOST control standards share the GOST geometry offsets. DIN ISO and any other
			// standard get a new NominalOffsets, whose values are all 0.
			switch (standard)
			{
				case ControlStandard.Gost16532:
					return ComputedData.GostGeometricalData.NominalOffsets;
				case ControlStandard.Gost19274:
					return ComputedData.GostGeometricalData.NominalOffsets;
				case ControlStandard.DinIso21771:
					return new NominalOffsets();
				case ControlStandard.NumericalComputation:
					return ComputedData.NumericalGeometricalData.NominalOffsets;
				default:
					return new NominalOffsets();
			}
		}

		protected override void PrepareOptions(CalculationOptions options)
		{
			// For the three listed GOST accuracy standards, geometric analysis and forced
			// deviations are both turned on, which makes DoCalculation call DoGostAccuracyNorms.
			// Numerical control needs only geometric analysis. Base preparation follows.
			if (options.HasFlag(CalculationOption.ComputeAccuracyWithNorms))
			{
				if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 ||
				    _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81 ||
				    _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242)
				{
					options.Current |= CalculationOption.ComputeGeometricalAnalysis;
					options.Current |= CalculationOption.ForceGostControlParameterDeviations;
				}

				if (_gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard ==
				    ControlStandard.NumericalComputation)
				{
					options.Current |= CalculationOption.ComputeGeometricalAnalysis;
				}
			}

			base.PrepareOptions(options);
		}
	}
}
