/*
 * Holds one calculation result: the base geometry plus optional standard analyses filled by
 * CalculatedBevelGearData.Recalculate.
 */
namespace TFlex.Gears.Plugin.Bevel
{
    internal class ComputedBevelData
    {
        /// <summary>
        /// Recalculate sets this on every new instance; the other properties stay null unless their
        /// option flag was set in that pass.
        /// </summary>
        public BevelGearData BevelGearData { get; set; }
        public BevelStandardParameters BevelStandardParameters { get; set; }
        public BevelStandardParametersIso BevelStandardParametersIso { get; internal set; }
        public BevelStandardParametersDin BevelStandardParametersDin { get; internal set; }
        public BevelStandardOperationalСharacteristicsIso StrengthAnalysisIso { get; internal set; }
        public BevelStandardAccuracyParameters AccuracyAnalysisGost { get; internal set; }
        public BevelStandardAccuracyParametersIso AccuracyAnalysisIso { get; internal set; }
        public BevelStandardAccuracyParametersDin AccuracyAnalysisDin { get; internal set; }
    }
}
