/*
 * Reads text resources into numbers, either as semicolon-separated tables or as one value per
 * line. ReadLines loads the non-empty lines, and the two Read helpers pass them to ParseArray or
 * ParseDouble. HasError collects problems across all calls on one instance and is never reset, so
 * judging a single table needs a fresh reader.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    class TableReader
    {
        internal bool HasError { get; private set; }

        internal TableReader()
        {
        }

        internal IList<double> ReadDoubleList(String name) => ParseDouble(ReadLines(name));

        internal double[,] ReadDoubleArray(String name) => ParseArray(ReadLines(name));

        internal double[,] ParseArray(List<string> rows)
        {
            if (!rows.Any())
            {
                HasError = true;
                // Empty input yields a 0 by 0 array rather than null.
                return new double[0, 0];
            }
            // The first line fixes the column count for the whole array.
            int colsCount = rows.First().Split(';').Length;
            int rowsCount = rows.Count;
            var values = new double[rows.Count, colsCount];
            for(int rowi = 0; rowi < rowsCount; rowi++)
            {
                var row = rows[rowi];
                var rowVals = row.Split(';');
                if(rowVals.Length == colsCount)
                {
                    for (int coli = 0; coli < colsCount; coli++)
                    {
                        double doubleVal;
                        // InvariantCulture makes '.' the decimal separator whatever the system
                        // locale is. An unparsable cell stays 0.
                        if(double.TryParse(rowVals[coli], NumberStyles.Any, CultureInfo.InvariantCulture, out doubleVal))
                        {
                            values[rowi, coli] = doubleVal;
                        }
                        else
                        {
                            HasError = true;
                        }
                    }
                }
                else
                {
                    // A row with a different number of fields stays all zeros. For example, the
                    // lines '1;2;3', '4;5' and '7;x;9' give a 3 by 3 array where row 1 is zeros,
                    // cell [2,1] is zero and HasError is set.
                    HasError = true;
                }
            }

            return values;
        }

         internal IList<double> ParseDouble(List<string> list)
        {
            var values = new List<double>();
            foreach (var item in list)
            {
                double val;
                // Unlike ParseArray, lines that fail to parse are skipped silently and HasError is
                // not set.
                if (double.TryParse(item, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
                {
                    values.Add(val);
                }
            }
            return values;
        }

        internal List<string> ReadLines(string resourceName)
        {
            List<String> values = new List<string>();

            try
            {
                var stream = Utils.ProvideResourceStream(resourceName, "txt");
                if (stream != null)
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string text;
                        while ((text = reader.ReadLine()) != null)
                        {
                            // Only empty lines are skipped. Lines made only of spaces are kept and
                            // later fail to parse.
                            if (!string.IsNullOrEmpty(text))
                            {
                                values.Add(text);
                            }
                        }
                    }
                    stream.Close();
                }
            }
            catch (Exception)
            {
                // On an exception, the lines read so far are still returned.
                HasError = true;
            }

            return values;
        }
    }
}
