/*
 * Builds the standardized accuracy results for a gear calculation. Each standard's calculator runs
 * only when a calculation option forces it, or when the dialog's precision-analysis standard or
 * operating standard calls for it. Several branches can run in one call. Any standard that is not
 * computed keeps the default-constructed object it started with, so its property is never null.
 */
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    internal class AccuracyAnalysisResults
    {
        /// <summary>
        /// Every result property starts as a fresh default so callers can read it without a null
        /// check. The private setters let only NewInstance replace these values.
        /// </summary>
        public GostStandardizedAccuracyAnalysisData Gost { get; private set; } = new GostStandardizedAccuracyAnalysisData();
        public GostStandardizedAccuracyAnalysisDataRack RackGost { get; private set; } = new GostStandardizedAccuracyAnalysisDataRack();
        public IsoStandardizedAccuracyAnalysisData Iso { get; private set; } = new IsoStandardizedAccuracyAnalysisData();
        public DinStandardizedAccuracyAnalysisData Din { get; private set; } = new DinStandardizedAccuracyAnalysisData();

        /// <summary>
        /// Private, so instances come only from NewInstance.
        /// </summary>
        private AccuracyAnalysisResults()
        {

        }

        public static AccuracyAnalysisResults NewInstance(CalculationOptions options, DialogData data, NominalOffsets nominalOffsets,
            EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, GearingBorders gearingBorders)
        {
			AccuracyAnalysisResults accuracyAnalysisResults = new AccuracyAnalysisResults();
			
			PrecisionAnalysisStandard precisionAnalysisStandard = data.AccuracyAnalysisParameters.Standard;
			// The operating standard is read from the GOST part of the operating parameters even
			// when its value selects ISO or DIN, and every branch below tests it.
			StandaridizedOperatingStandard operatingStandard = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard;

			// GOST 1643 results are produced when GOST 1643-81 or GOST 9178-81 is chosen, or GOST
			// 21354 strength, so they serve as the fallback.
			if (options.HasFlag(CalculationOption.ForceAccuracyGostAnalysis) || precisionAnalysisStandard == PrecisionAnalysisStandard.Gost1643_81
				|| precisionAnalysisStandard == PrecisionAnalysisStandard.Gost9178_81 || operatingStandard == StandaridizedOperatingStandard.Gost213254)
			{
				accuracyAnalysisResults.Gost = StandardAccuracyParameters.CalculateParam(data, nominalOffsets, estimatedParameters,
					diameters, typeModelData, gearingBorders);
			}

			// Rack results cover GOST 10242 plus the forced and operating cases. They are not
			// computed for GOST 1643-81 or 9178-81 alone. For example, choosing Gost1643_81
			// without a force flag fills Gost but leaves RackGost at its default.
			if (options.HasFlag(CalculationOption.ForceAccuracyGostAnalysis) ||
				precisionAnalysisStandard == PrecisionAnalysisStandard.Gost10242 || operatingStandard == StandaridizedOperatingStandard.Gost213254)
			{
				accuracyAnalysisResults.RackGost = RackStandardAccuracyParameters.CalculateParam(data, nominalOffsets, estimatedParameters,
					diameters, typeModelData, gearingBorders);
			}

			if (options.HasFlag(CalculationOption.ForceAccuracyIsoAnalysis)
				|| precisionAnalysisStandard == PrecisionAnalysisStandard.Iso1328_1 || operatingStandard == StandaridizedOperatingStandard.Iso6336)
			{
				// The ISO calculator takes no nominal offsets or gearing borders. The DIN
				// calculator below takes gearing borders but no nominal offsets.
				accuracyAnalysisResults.Iso = StandardAccuracyParametersIso.CalculateParam(data, estimatedParameters,
					diameters, typeModelData);
			}

			if (options.HasFlag(CalculationOption.ForceAccuracyDinAnalysis) 
				|| precisionAnalysisStandard == PrecisionAnalysisStandard.Din3962 || operatingStandard == StandaridizedOperatingStandard.Din3990)
			{
				accuracyAnalysisResults.Din = StandardAccuracyParametersDin.CalculateParam(data, estimatedParameters,
					diameters, typeModelData, gearingBorders);
			}

			return accuracyAnalysisResults;
		}
	}
}
