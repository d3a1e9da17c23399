/*
 * Holds four per-wheel radial tolerance pairs, each created at construction, and derives FrT from
 * FpT.
 */
namespace TFlex.Gears.Plugin
{
    internal class RadialDeviations
    {
        /// <summary>
        /// Метод для вычисления FrT
        /// </summary>
        /// <param name="parameterFpT">Параметр fP</param>
        public static double CalculateParameterFrT(double parameterFpT)
        {
            // Takes nine tenths of FpT, then rounds by band: FpT 30 gives 27, kept whole; FpT 8
            // gives 7.2, which the 5–10 band rounds to 7.0.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(0.9 * parameterFpT);
        }

        public AccuracyDataPair ParameterFrT
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair ParameterFdoubleDashi
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair Parameter_fDoubledashi
        {
            get;
            set;
        } = new AccuracyDataPair();

        public AccuracyDataPair ParameterFr
        {
            get;
            set;
        } = new AccuracyDataPair();
    }
}
