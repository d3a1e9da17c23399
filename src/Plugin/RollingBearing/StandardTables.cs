/*
 * Loads four double tables from resources once and shares them through the static Instance. The
 * private constructor runs when Instance is initialized, reading each table with TableReader by a
 * name prefixed with "RollingBearing.", so every later access returns the same arrays without
 * reading them again.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.RollingBearing
{
    class StandardTables
    {
        public double[,] Gost2893TableMain { get; }
        public double[,] Gost2893Table1819 { get; }

        public double[,] ChermenskyNeedleBearingFw { get; }

        public double[,] ChermenskyNeedleBearingEw { get; }

        public static StandardTables Instance { get; } = new StandardTables();

        private StandardTables ()
        {
            TableReader tableReader = new TableReader();

            Gost2893TableMain = tableReader.ReadDoubleArray("RollingBearing.Gost2893TableMain");
            Gost2893Table1819 = tableReader.ReadDoubleArray("RollingBearing.Gost2893Table1819");
            ChermenskyNeedleBearingFw = tableReader.ReadDoubleArray("RollingBearing.ChermenskyNeedleBearingFw");
            ChermenskyNeedleBearingEw = tableReader.ReadDoubleArray("RollingBearing.ChermenskyNeedleBearingEw");
        }
    }
}
