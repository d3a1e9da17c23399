/*
 * Wraps a GOST tolerance table read from an XML resource and answers single-value lookups.
 * ReadTable returns null on a missing resource or any deserialization error, so callers must check
 * its result before calling TryGetValue. A lookup picks a column by one numeric parameter, then
 * walks precision, symbol and row range, and takes the entry whose column ID matches. The two
 * flags change only whether the row range bounds are inclusive.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;


namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Обертка над таблицей из ГОСТ
    /// </summary>
    class GostResourceTableValues
    {
        private readonly ResourceTable _resourceTable;

        private GostResourceTableValues(ResourceTable resourceTable)
        {
            _resourceTable = resourceTable;
        }

        /// <summary>
        /// Чтение таблицы из XML-ресурса
        /// </summary>
        public static GostResourceTableValues ReadTable(string resourceName)
        {
            // Exceptions are caught and dropped, and the caller only sees the null below.
            try
            {
                using (var stream = Utils.ProvideResourceStream(resourceName, "xml"))
                {
                    if (stream != null)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ResourceTable));
                        var table = (ResourceTable)serializer.Deserialize(stream);
                        if(table != null)
                        {
                            return new GostResourceTableValues(table);
                        }                        
                    }
                }
            }
            catch (Exception)
            {                
            }

            return null;
        }

        public bool TryGetValue(int precisionDegree, string symbol, double rowParamValue, double colParamValue, out double value, bool includeRomBottomLimit = false, bool includeRowTopLimit = true)
        {
            value = 0;
            // Degrees of 255 or more fail at once, without touching the table.
            if (precisionDegree >= 255) return false;
            // Convert.ToDecimal throws OverflowException for NaN, infinity or out-of-range values,
            // and this method does not catch it.
            decimal colValue = Convert.ToDecimal(colParamValue);            
            // A column covers (From, To], so a value of 10 with columns 0–10 and 10–20 picks the
            // first. No match returns false with value left at 0.
            var column = _resourceTable.Columns.FirstOrDefault(col => col.From < colValue && colValue <= col.To);
            if(column == null)
            {
                return false;
            }
            decimal rowValue = Convert.ToDecimal(rowParamValue);

            // Each branch below repeats the same precision, symbol and column steps and differs
            // only in the row predicate. A null at any step leaves par null.
            ResourceTablePrecisionSymbolRowParameter par = null;
            // В зависимости от того, какие значения входят в диапазоны (ограничение сверху и снизу диапазона), нужно определить, какие несколько строк берется из таблицы и как их высчитывать
            // Например, в одних диапазонах бывает, что оба значения из пары (от-до) входят в диапазон, начиная с 10 и заканчивая значением 15 (2 варианта, замкнутый и открытый диапазон)
            //                                                                в других же наоборот исключаются, давая при расчете выборку определенных значений из таблицы
            // Данные варианты учитываются при выставлении флагов includeRomBottomLimit и includeRowTopLimit
            if(includeRomBottomLimit && includeRowTopLimit)
            {
                // Both bounds inclusive: a row value of 10 matches both a row 10–15 and a row
                // 5–10, and whichever comes first in the table is taken.
                var precision = _resourceTable.Precisions.Where(p => p.Value == precisionDegree).FirstOrDefault();
                var precisionSymbol = precision?.Symbols.Where(s => s.ID == symbol).FirstOrDefault();
                var precisionRow = precisionSymbol?.Rows.Where(r => r.From <= rowValue && rowValue <= r.To).FirstOrDefault();
                par = precisionRow?.Parameters.Where(p => column.ID == p.Col).FirstOrDefault();
            }
            else if(!includeRomBottomLimit && !includeRowTopLimit)
            {
                var precision = _resourceTable.Precisions.Where(p => p.Value == precisionDegree).FirstOrDefault();
                var precisionSymbol = precision?.Symbols.Where(s => s.ID == symbol).FirstOrDefault();
                // Both bounds exclusive: a value lying exactly on a bound, such as 10 for row
                // 10–15, matches no row and the lookup returns false.
                var precisionRow = precisionSymbol?.Rows.Where(r => r.From < rowValue && rowValue < r.To).FirstOrDefault();
                par = precisionRow?.Parameters.Where(p => column.ID == p.Col).FirstOrDefault();
            }
            else if(includeRomBottomLimit && !includeRowTopLimit)
            {
                var precision = _resourceTable.Precisions.Where(p => p.Value == precisionDegree).FirstOrDefault();
                var precisionSymbol = precision?.Symbols.Where(s => s.ID == symbol).FirstOrDefault();
                // Bottom inclusive, top exclusive: 10 matches row 10–15 but not row 5–10.
                var precisionRow = precisionSymbol?.Rows.Where(r => r.From <= rowValue && rowValue < r.To).FirstOrDefault();
                par = precisionRow?.Parameters.Where(p => column.ID == p.Col).FirstOrDefault();
            }
            else
            {
                var precision = _resourceTable.Precisions.Where(p => p.Value == precisionDegree).FirstOrDefault();
                var precisionSymbol = precision?.Symbols.Where(s => s.ID == symbol).FirstOrDefault();
                // This is the default flag combination, with bottom excluded and top included,
                // which matches the column rule. Here 10 matches row 5–10 but not row 10–15.
                var precisionRow = precisionSymbol?.Rows.Where(r => r.From < rowValue && rowValue <= r.To).FirstOrDefault();
                par = precisionRow?.Parameters.Where(p => column.ID == p.Col).FirstOrDefault();
            }

            if(par!= null)
            {
                value = (double)par.Value;
                return true;
            }
            return false;
        }
    }
}
