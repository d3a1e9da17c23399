/*
 * Converts a center distance or an LG value into a zero-based table row by testing fixed ascending
 * intervals. It also carries three double results that stay at zero until they are set.
 */
namespace TFlex.Gears.Plugin
{
    internal class Din3964
    {
        /// <summary>
        /// The three properties are plain doubles with no initializer, so they read 0 until a
        /// caller assigns them.
        /// </summary>
        public double ParameterAae
        {
            get;
            set;
        }
        public double ParameterAai
        {
            get;
            set;
        }
        public double Parameter_fSummBeta
        {
            get;
            set;
        }

        /// <summary>
        /// Eighteen intervals map to rows 0–17 with inclusive upper bounds; for example 100 lies in
        /// (80, 120] and gives row 4, while 18 or less, including zero or negative input, gives row
        /// 0.
        /// </summary>
        public static int RowTable1(double centralDistance)
        {
            int row;
            // Each lower-bound test repeats what the previous branch already excluded, so only the
            // upper bounds decide the row; values above 2500 and NaN reach the final else and give
            // row 17.
            if (centralDistance <= 18)
            {
                row = 0;
            }
            else if (centralDistance > 18 && centralDistance <= 30)
            {
                row = 1;
            }
            else if (centralDistance > 30 && centralDistance <= 50)
            {
                row = 2;
            }
            else if (centralDistance > 50 && centralDistance <= 80)
            {
                row = 3;
            }
            else if (centralDistance > 80 && centralDistance <= 120)
            {
                row = 4;
            }
            else if (centralDistance > 120 && centralDistance <= 180)
            {
                row = 5;
            }
            else if (centralDistance > 180 && centralDistance <= 250)
            {
                row = 6;
            }
            else if (centralDistance > 250 && centralDistance <= 315)
            {
                row = 7;
            }
            else if (centralDistance > 315 && centralDistance <= 400)
            {
                row = 8;
            }
            else if (centralDistance > 400 && centralDistance <= 500)
            {
                row = 9;
            }
            else if (centralDistance > 500 && centralDistance <= 630)
            {
                row = 10;
            }
            else if (centralDistance > 630 && centralDistance <= 800)
            {
                row = 11;
            }
            else if (centralDistance > 800 && centralDistance <= 1000)
            {
                row = 12;
            }
            else if (centralDistance > 1000 && centralDistance <= 1250)
            {
                row = 13;
            }
            else if (centralDistance > 1250 && centralDistance <= 1600)
            {
                row = 14;
            }
            else if (centralDistance > 1600 && centralDistance <= 2000)
            {
                row = 15;
            }
            else if (centralDistance > 2000 && centralDistance <= 2500)
            {
                row = 16;
            }
            else
            {
                row = 17;
            }

            return row;
        }

        /// <summary>
        /// Eight intervals map to rows 0–7 the same way; for example 300 lies in (280, 560] and
        /// gives row 3.
        /// </summary>
        public static int RowTable2(double parameterLG)
        {
            int row;
            if (parameterLG <= 50)
            {
                row = 0;
            }
            else if (parameterLG > 50 && parameterLG <= 125)
            {
                row = 1;
            }
            else if (parameterLG > 125 && parameterLG <= 280)
            {
                row = 2;
            }
            else if (parameterLG > 280 && parameterLG <= 560)
            {
                row = 3;
            }
            else if (parameterLG > 560 && parameterLG <= 1000)
            {
                row = 4;
            }
            else if (parameterLG > 1000 && parameterLG <= 1600)
            {
                row = 5;
            }
            else if (parameterLG > 1600 && parameterLG <= 2500)
            {
                row = 6;
            }
            else
            {
                // Values above 2500, and NaN, which fails every comparison, give the last row, 7.
                row = 7;
            }

            return row;
        }
    }
}
