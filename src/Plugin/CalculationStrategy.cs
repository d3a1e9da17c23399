/*
 * Runs the gear-pair calculations behind a cache. Recalculate first widens the requested options
 * with the flags each requested analysis depends on. It returns early when stored results already
 * cover the request. Otherwise it records the options, optionally reloads materials and hands off
 * to a subclass's DoCalculation. Subclasses assemble that calculation from the shared geometry,
 * strength and GOST accuracy-norm helpers, which fill the lazily created ComputedData and write
 * some defaults back into the gear pair's parameters. NewInstance picks the subclass from the
 * pair's tolerance range type.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
	abstract class CalculationStrategy
	{
		#region Fields
		/// <summary>
		/// Results of the last calculation; null means none are valid, which both the ComputedData
		/// getter and HasCached test.
		/// </summary>
		protected ComputedData _computedData;
		protected readonly MaterialLoader _materialLoader;
		/// <summary>
		/// Options of the last calculation that actually ran; HasCached compares each new request
		/// against it, and it starts as an empty options object.
		/// </summary>
		protected CalculationOptions _currentOptions;
		protected readonly GearPair _gearPair;
		#endregion

		#region Properties
		public ComputedData ComputedData
		{
			get
			{
				// The first read with no results runs a calculation that requests only plots,
				// which PrepareOptions may widen, so callers can read ComputedData without calling
				// Recalculate first.
				if (_computedData == null)
					Recalculate(new CalculationOptions { ComputePlots = true });
				return _computedData;
			}
		}
		#endregion

		#region Constructors
		public CalculationStrategy(GearPair gearPair, MaterialLoader materialLoader)
		{
			_gearPair = gearPair;
			_materialLoader = materialLoader;
			_currentOptions = new CalculationOptions();
		}
		#endregion

		#region Public
		public void Recalculate(CalculationOptions options)
		{
			// PrepareOptions adds derived flags to the caller's own options object, and it runs
			// before HasCached so the cache check compares the full set the calculation would
			// need.
			PrepareOptions(options);
			if (HasCached(options))
				return;
			// Stored before calculating, so the next HasCached compares against this request.
			_currentOptions = options;
			if (_currentOptions.ReloadMaterials)
				_materialLoader.ReloadMaterialParameters(_gearPair);
			DoCalculation(options);
		}
		
		/// <summary>
		/// Dropping the results makes HasCached false, so the next Recalculate or ComputedData read
		/// calculates again whatever options are passed.
		/// </summary>
		public void Invalidate() => _computedData = null;

		public abstract void DoCalculation(CalculationOptions options);

		public abstract ToleranceRangeType GetToleranceRangeType();
		#endregion
		
		#region Private
		protected bool HasCached(CalculationOptions options)
		{
			// A cache hit needs both stored results and stored options that Contains the request.
			return _computedData != null && _currentOptions.Contains(options);
		}
		
		protected virtual void PrepareOptions(CalculationOptions options)
		{
			PrepareOptionsForGeometricalAnalysis(options);
			PrepareOptionsForGostDeviations(options);
			PrepareOptionsForStrengthAnalysis(options);
		}

		private void PrepareOptionsForGostDeviations(CalculationOptions options)
		{
			if (options.HasFlag(CalculationOption.ComputeAccuracyWithNorms))
			{
				var standard = _gearPair.Parameters.AccuracyAnalysisParameters.Standard;
				// Only these three GOST precision standards add the GOST control-parameter
				// deviation flag; any other standard leaves the options unchanged.
				if ((standard == PrecisionAnalysisStandard.Gost1643_81) ||
					(standard == PrecisionAnalysisStandard.Gost9178_81) ||
					(standard == PrecisionAnalysisStandard.Gost10242))
				{
					options.Current |= CalculationOption.ForceGostControlParameterDeviations;
				}
			}
		}

		protected void PrepareOptionsForStrengthAnalysis(CalculationOptions options)
		{
			if (options.HasFlag(CalculationOption.ComputeStrengthAnalysis))
			{
				// Each operating standard pulls in its matching accuracy analysis; for example
				// Iso6336 adds ForceAccuracyIsoAnalysis, and an unlisted value adds nothing.
				switch (_gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard)
				{
					case StandaridizedOperatingStandard.Gost213254:
						options.Current |= CalculationOption.ForceAccuracyGostAnalysis;
						break;
					case StandaridizedOperatingStandard.Iso6336:
						options.Current |= CalculationOption.ForceAccuracyIsoAnalysis;
						break;
					case StandaridizedOperatingStandard.Din3990:
						options.Current |= CalculationOption.ForceAccuracyDinAnalysis;
						break;
				}
			}
		}

		protected void PrepareOptionsForGeometricalAnalysis(CalculationOptions options)
		{
			if (options.HasFlag(CalculationOption.ComputeGeometricalAnalysis))
			{
				options.Current |= CalculationOption.ComputePlots;
				
				var controlParams = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;
				
				ControlStandard diagStandard = controlParams.ControlStandard;
				// Under DinIso21771 the UseDin21773 switch picks DIN accuracy when true and ISO
				// accuracy when false, so exactly one of the two is added.
				if ((diagStandard == ControlStandard.DinIso21771) && !controlParams.UseDin21773)
					options.Current |= CalculationOption.ForceAccuracyIsoAnalysis;
				
				if ((diagStandard == ControlStandard.DinIso21771) && controlParams.UseDin21773)
					options.Current |= CalculationOption.ForceAccuracyDinAnalysis;

				if ((diagStandard == ControlStandard.Gost16532) || (diagStandard == ControlStandard.Gost19274) || (options.HasFlag(CalculationOption.ForceGostGeomAnalysis)))
					options.Current |= CalculationOption.ForceGostGeomAnalysis;

				if (diagStandard == ControlStandard.DinIso21771)
					options.Current |= CalculationOption.ForceDinIsoGeomAnalysis;

				if (diagStandard == ControlStandard.NumericalComputation)
					options.Current |= CalculationOption.ForceNumericGeomAnalysis;
			}

			// Strength analysis also needs plots, and under Gost213254 it reads
			// GostGeometricalData, so the GOST geometry flag is forced here even when geometry was
			// not requested.
			if (options.HasFlag(CalculationOption.ComputeStrengthAnalysis))
			{
				options.Current |= CalculationOption.ComputePlots;
				if (_gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Gost213254)
					options.Current |= CalculationOption.ForceGostGeomAnalysis;
			}
		}

		protected void DoStrengthAnalysis(CalculationOptions options)
		{
			if (options.HasFlag(CalculationOption.ComputeStrengthAnalysis))
			{
				StandaridizedOperatingStandard operativeTableStandard = _gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard;
				
				// The GOST path reads GostGeometricalData, so DoGeometricalAnalysis must have run
				// with ForceGostGeomAnalysis earlier in the same calculation.
				if (operativeTableStandard == StandaridizedOperatingStandard.Gost213254)
				{
					ComputedData.GostStrengthData = StandardOperationalСharacteristics.CalculateParamGost(
						_gearPair.Parameters, 
						ComputedData.GearData, 
						ComputedData.GostGeometricalData, 
						StandardValuesLoader.Instance);
					// Writes the computed values back into the gear pair's input parameters as
					// defaults, so this step changes the parameters it read.
					_gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.AssignGostDefaults(ComputedData.GostStrengthData);
				}
				else
				{
					ComputedData.IsoStrengthData = StandardOperationalСharacteristicsIso.CalculateParamIso(
						_gearPair.Parameters, 
						ComputedData.GearData, 
						StandardValuesLoader.Instance);
					// Din3990 and every other non-GOST standard share the ISO calculation; only
					// the table that receives the defaults differs.
					if (operativeTableStandard == StandaridizedOperatingStandard.Din3990)
					{
						_gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Din.AssignDefaults(
							ComputedData.IsoStrengthData, ComputedData.GearData, operativeTableStandard);
					}
					else
						_gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Iso.AssignDefaults(
							ComputedData.IsoStrengthData, ComputedData.GearData, operativeTableStandard);
				}
			}
		}

		protected void DoGeometricalAnalysis(CalculationOptions options)
		{
			DialogData dialogData = _gearPair.Parameters;
			GearData gears = ComputedData.GearData;
			
			// The three geometry analyses are independent: any combination of flags runs, and each
			// fills its own ComputedData field.
			if (options.HasFlag(CalculationOption.ForceGostGeomAnalysis)) 
				ComputedData.GostGeometricalData = TFlex.Gears.Cylindrical.Calculation.StandardParametersGost.CalculateParam(dialogData, gears);
			
			if (options.HasFlag(CalculationOption.ForceDinIsoGeomAnalysis))
				ComputedData.DinIsoGeometricalData = StandartParametersDinIso.CalculateParamDINISO(dialogData, gears);
			
			if (options.HasFlag(CalculationOption.ForceNumericGeomAnalysis))
				ComputedData.NumericalGeometricalData = StandardParametersNumerical.CalculateParamNumerical(dialogData, gears);
		}

		protected void DoGostAccuracyNorms(NominalOffsets nominalOffsets)
		{
			var calculation = new GostControlParameterDeviationsCalculation(_gearPair.Parameters, ComputedData.GearData, nominalOffsets);
			ComputedData.GostAccuracyControlParameterDeviations = calculation.Calculate();
		}
		#endregion

		#region Static

		public static CalculationStrategy NewInstance(GearPair gearPair, MaterialLoader loader)
		{
			// The subclass is chosen once from the current tolerance range type; an unlisted type
			// falls back to the nominal strategy, the same as Nominal.
			switch (gearPair.Parameters.ToleranceRangeType)
			{
				case ToleranceRangeType.Nominal:
					return new NominalCalculationStrategy(gearPair, loader);
				case ToleranceRangeType.DinIso21771WithAppendix:
					return new DinIso21771AppendixCalculationStrategy(gearPair, loader);
				case ToleranceRangeType.DinIso21771:
					return new DinIso21771CalculationStrategy(gearPair, loader);
				case ToleranceRangeType.PrecisionGost164381:
					return new PrecisionGost164381CalculationStrategy(gearPair, loader);
				case ToleranceRangeType.PrecisionDin:
					return new PrecisionDinCalculationStrategy(gearPair, loader);
				default:
					return new NominalCalculationStrategy(gearPair, loader);
			}
		}
		
		/// <summary>
		/// Copies only IntermediateParameters from source onto target; every other member of target
		/// stays as it was.
		/// </summary>
		protected static void FillOffsets(GearData target, GearData source)
		{
			target.IntermediateParameters = source.IntermediateParameters;
		}
		#endregion
	}
}
