/*
 * Loads a DIN tolerance table from an XML resource and looks up single values in it. ReadTable
 * builds the wrapper or returns null, so its result must be checked before TryGetValue is called.
 * TryGetValue narrows the table by diameter row, then by symbol and module range, and takes the
 * parameter that matches that row and the precision.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Din;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Обертка над таблицей из ДИН
    /// </summary>
    class DinResourceTableValues
    {
        private readonly ResourceTable _resourceTable;

        private DinResourceTableValues(ResourceTable resourceTable)
        {
            _resourceTable = resourceTable;
        }

        public static DinResourceTableValues ReadTable(string resourceName)
        {
            // Any failure while opening or deserializing, such as malformed XML, is caught and
            // dropped, and the method falls through to the null return.
            try
            {
                using (var stream = Utils.ProvideResourceStream(resourceName, "xml"))
                {
                    if (stream != null)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ResourceTable));
                        var table = (ResourceTable)serializer.Deserialize(stream);
                        if (table != null)
                        {
                            return new DinResourceTableValues(table);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public bool TryGetValue(int precisionDegree, double moduleVal, string symbol, double diameterVal, out double value)
        {
            value = 0;
            // Convert.ToDecimal throws OverflowException for NaN, infinity or values outside the
            // decimal range, and this method does not catch it.
            decimal diameter = Convert.ToDecimal(diameterVal);
            // Ranges are open below and closed above, so a diameter of 50 falls in a row 0–50, not
            // in a row 50–125. The first matching row wins.
            var row = _resourceTable.Rows.FirstOrDefault(r => r.From < diameter && diameter <= r.To);
            if(row == null)
            {
                return false;
            }
            decimal module = Convert.ToDecimal(moduleVal);
            var workSymbol = _resourceTable.Symbols.Where(s => s.ID == symbol).FirstOrDefault();
            var workModul = workSymbol?.Module.Where(m => m.From < module && module <= m.To).FirstOrDefault();
           
            var par = workModul?.Parameters.Parameter.Where(p => p.Row == row.ID && p.Precision ==(byte)precisionDegree).FirstOrDefault();

            if (par != null)
            {
                value = (double)par.Value;
                return true;
            }
            return false;
        }
    }
}
