/*
 * Holds five contact-accuracy parameters as AccuracyDataObj values, each created at construction
 * so none starts null; none of them is an AccuracyDataPair.
 */
namespace TFlex.Gears.Plugin
{
    internal class StandardAccuracyContact
    {
        public AccuracyDataObj ParameterFpxn { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj ParameterFk { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj ParameterFbeta { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj Parameter_fx { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj Parameter_fy { get; set; } = new AccuracyDataObj();
    }
}
