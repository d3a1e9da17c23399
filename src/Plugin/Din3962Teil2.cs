/*
 * Looks up DIN 3962 part 2 values in a preloaded two-dimensional table. The row comes from the
 * parameter kind and a work-depth band, and the column from the accuracy grade. The instance holds
 * four per-wheel value pairs, each created at construction.
 */
namespace TFlex.Gears.Plugin
{
    internal class Din3962Teil2
    {
        public AccuracyDataPair ParameterFBeta
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fHBeta
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fHBeta5
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fBetaf
        {
            get;
            set;
        } = new AccuracyDataPair();

        /// <summary>
        /// Rows are grouped three per depth band, so row = 3 × band + column; for example
        /// Parameter_fHBeta with workDepth 50 falls in band 2 (40–100) and reads row 7.
        /// </summary>
        public static double Din3962Teil2Table(Din3962Teil2Parameters din3962Teil2Parameters, int accuracyDinParameter, double workDepth, StandardValuesLoader standardValuesLoader)
        {
            int row = 0;
            int column = 0;

            // Any other enum value keeps column 0 and reads the same row as ParameterFBeta.
            if (din3962Teil2Parameters == Din3962Teil2Parameters.ParameterFBeta)
                column = 0;
            else if (din3962Teil2Parameters == Din3962Teil2Parameters.Parameter_fHBeta)
                column = 1;
            else if (din3962Teil2Parameters == Din3962Teil2Parameters.Parameter_fBetaf)
                column = 2;

            // Band tops are inclusive, so 20 stays in the first band; depths above 160, and NaN,
            // which fails every comparison, fall to the last band.
            if (workDepth <= 20)
            {
                row = column;
            }
            else if (workDepth > 20 && workDepth <= 40)
            {
                row = 3 + column;
            }
            else if (workDepth > 40 && workDepth <= 100)
            {
                row = 6 + column;
            }
            else if (workDepth > 100 && workDepth <= 160)
            {
                row = 9 + column;
            }
            else
            {
                row = 12 + column;
            }

            // The grade is one-based: grade 1 reads column 0, and the grade is not range-checked
            // here.
            return standardValuesLoader.Din3962_2Table[row, accuracyDinParameter - 1];
        }
    }
}
