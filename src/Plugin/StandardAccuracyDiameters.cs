/*
 * Holds two diameter accuracy parameters, Eda and Tda, each starting as a new AccuracyDataPair.
 */
namespace TFlex.Gears.Plugin
{
    internal class StandardAccuracyDiameters
    {
        public AccuracyDataPair ParameterEda { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTda { get; set; } = new AccuracyDataPair();
    }
}
