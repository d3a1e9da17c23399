/*
 * Wraps an ISO tolerance table read from an XML resource, and ReadTable returns null on any load
 * failure. TryGetValue first maps the precision degree to a column by exact value. It then takes
 * the row by module range, the symbol by ID, and within that symbol the range entry by diameter.
 * The result is the parameter whose row and precision IDs match the chosen row and column.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Iso;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Обертка над таблицей из ИСО
    /// </summary>
    class IsoResourceTableValues
    {
        private readonly ResourceTable _resourceTable;

        private IsoResourceTableValues(ResourceTable resourceTable)
        {
            _resourceTable = resourceTable;
        }

        /// <summary>
        /// Чтение таблицы из XML-ресурса
        /// </summary>
        public static IsoResourceTableValues ReadTable(string resourceName)
        {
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
                            return new IsoResourceTableValues(table);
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
            // Precision is matched exactly by value here, unlike the ranges below. An unknown
            // degree returns false.
            var column = _resourceTable.Columns.FirstOrDefault(c => c.Value == precisionDegree);
            if(column == null)
            {
                return false;
            }
            decimal module = Convert.ToDecimal(moduleVal);
            // Module ranges are open below and closed above, so a module of 2 with rows 1–2 and
            // 2–3.5 lands in the first.
            var row = _resourceTable.Rows.FirstOrDefault(r => r.From < module && module <= r.To);
            if(row == null)
            {
                return false;
            }

            decimal diameter = Convert.ToDecimal(diameterVal);
            var workSymbol = _resourceTable.Symbols.Where(s => s.ID == symbol).FirstOrDefault();
            // Here the diameter, not the module, selects the entry inside the symbol, and
            // workModul holds that diameter range.
            var workModul = workSymbol?.Diameters.Where(m => m.From < diameter && diameter <= m.To).FirstOrDefault();
            var par = workModul?.Parameter.Where(p => p.Row == row.ID && p.Precision == column.ID).FirstOrDefault();
            if (par != null)
            {
                value = (double)par.Value;
                return true;
            }
            return false;
        }
    }
}
