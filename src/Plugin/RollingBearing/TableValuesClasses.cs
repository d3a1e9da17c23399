/*
 * Reads rolling-bearing tables from XML resources and answers lookups on them. Both reader classes
 * prefix the resource name through the base class, deserialize the stream with XmlSerializer and
 * wrap the result, returning null when the stream is missing, the result is null or anything
 * throws. DatabaseTableValues exposes a list of databases, each with its standards, addressed by
 * index. GostResourceTableValues exposes header properties by fixed position and a hierarchy of
 * diameter series, width series and rows of parameters, from which values are fetched either by
 * matching series values and a row key or by positional indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.RollingBearing;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class TableValues
    {
        /// <summary>
        /// For example GetName("X") returns "RollingBearing.X"; the "xml" extension is passed
        /// separately to ProvideResourceStream.
        /// </summary>
        protected static string GetName(string resourceName)
        {
            return "RollingBearing." + resourceName;
        }
    }


    internal class DatabaseTableValues : TableValues
    {
        private readonly DatabaseTable _databaseTable;

        private DatabaseTableValues (DatabaseTable databaseTable)
        {
            _databaseTable = databaseTable;
        }

        /// <summary>
        /// Callers must check for null: a missing stream, a null deserialization result and any
        /// exception while reading all end in null. The using block disposes the stream on every
        /// path.
        /// </summary>
        public static DatabaseTableValues ReadTable (string resourceName)
        {
            try
            {
                using (System.IO.Stream stream = Utils.ProvideResourceStream(GetName(resourceName), "xml"))
                {
                    if (stream != null)
                    {
                        XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(DatabaseTable));
                        DatabaseTable databaseTable = (DatabaseTable)ser.Deserialize(stream);
                        if (databaseTable != null)
                        {
                            return new DatabaseTableValues(databaseTable);
                        }
                    }
                }
            } catch (Exception)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// One name per database in stored order, taken from each entry's Value.
        /// </summary>
        public List<string> TryGetDatabases ()
        {
            List<string> databases = new List<string>();
            for(int i = 0; i < _databaseTable.Databases.Length; i++)
            {
                databases.Add (_databaseTable.Databases.ElementAt (i).Value);
            }
            return databases;
        }

        /// <summary>
        /// databaseIndex is a position in Databases; an out-of-range value makes ElementAt throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string TryGetSelectedDatabaseName (int databaseIndex)
        {
            return _databaseTable.Databases.ElementAt(databaseIndex).Value;
        }

        /// <summary>
        /// Lists the Value of each standard under the database at databaseIndex, in stored order.
        /// </summary>
        public List<string> TryGetStandards (int databaseIndex)
        {
            List<string> standards = new List<string>();
            for (int i = 0; i < _databaseTable.Databases.ElementAt (databaseIndex).Standards.Length; i++)
            {
                standards.Add(_databaseTable.Databases.ElementAt(databaseIndex).Standards.ElementAt(i).Value);
            }
            return standards;
        }

        public string TryGetSelectedStandardName (int databaseIndex, int standardIndex)
        {
            return _databaseTable.Databases.ElementAt(databaseIndex).Standards.ElementAt(standardIndex).Value;
        }

        /// <summary>
        /// Returns the same value as TryGetSelectedStandardName for the same indexes.
        /// </summary>
        public string TryGetStandardName (int databaseIndex, int standardIndex)
        {
            return _databaseTable.Databases.ElementAt(databaseIndex).Standards.ElementAt(standardIndex).Value;
        }
    }

    internal class GostResourceTableValues : TableValues
    {
        private readonly ResourceTable _resourceTable;

        private GostResourceTableValues (ResourceTable resourceTable)
        {
            _resourceTable = resourceTable;
        }

        /// <summary>
        /// Follows the same reading and null rules as DatabaseTableValues.ReadTable, but
        /// deserializes a ResourceTable.
        /// </summary>
        public static GostResourceTableValues ReadTable (string resourceName)
        {
            try
            {
                using (System.IO.Stream stream = Utils.ProvideResourceStream (GetName(resourceName), "xml"))
                {
                    if (stream != null)
                    {
                        XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof (ResourceTable));
                        ResourceTable resourceTable = (ResourceTable) ser.Deserialize(stream);
                        if (resourceTable != null)
                        {
                            return new GostResourceTableValues(resourceTable);
                        }
                    }
                }
            } catch (Exception)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// The five header properties are read by positions 0 to 4 in Properties, so their order in
        /// the XML decides which string each method returns, and a shorter list makes the indexer
        /// throw.
        /// </summary>
        public string TryGetDatasetType()
        {
            return _resourceTable.Properties[0].Value;
        }

        public string TryGetInteriorType ()
        {
            return _resourceTable.Properties[1].Value;
        }

        public string TryGetDatabaseType()
        {
            return _resourceTable.Properties[2].Value;
        }

        public string TryGetRollingBearingType ()
        {
            return _resourceTable.Properties[3].Value;
        }

        public string TryGetRollingBearingDeterminantalUnits ()
        {
            return _resourceTable.Properties[4].Value;
        }

        /// <summary>
        /// Each diameter series' Value converted to text, in stored order.
        /// </summary>
        public List<string> TryGetDiameterSeries ()
        {
            List<string> diameterSeries = new List<string>();
            for (int i = 0; i < _resourceTable.DiameterSeries.Length; i++)
            {
                diameterSeries.Add(_resourceTable.DiameterSeries.ElementAt(i).Value.ToString());
            }
            return diameterSeries;
        }

        /// <summary>
        /// Lists the width series values of the diameter series at the given position.
        /// </summary>
        public List<string> TryGetWidthSeries(int diameterSeriesIndex)
        {
            List<string> widthSeries = new List<string>();
            for (int i = 0; i < _resourceTable.DiameterSeries.ElementAt(diameterSeriesIndex).WidthSeries.Length; i++)
            {
                widthSeries.Add(_resourceTable.DiameterSeries.ElementAt(diameterSeriesIndex).WidthSeries.ElementAt(i).Value.ToString());
            }
            return widthSeries;
        }

        /// <summary>
        /// Collects the parameter at position 1 of every row in the selected width series, while
        /// TryGetDesignation reads position 0 of the same rows.
        /// </summary>
        public List<string> TryGetInnerDiameters (int diameterSeriesIndex, int widthSeriesIndex)
        {
            List<string> innerDiameters = new List<string>();
            for (int j = 0; j < _resourceTable.DiameterSeries.ElementAt(diameterSeriesIndex).WidthSeries.ElementAt(widthSeriesIndex).Rows.Length; j++)
            {
                innerDiameters.Add(_resourceTable.DiameterSeries.ElementAt(diameterSeriesIndex).WidthSeries.ElementAt(widthSeriesIndex).Rows.ElementAt(j).Parameters.ElementAt(1).Value.ToString());
            }
            return innerDiameters;
        }
        
        /// <summary>
        /// Walks the hierarchy by value, not by position: the first diameter series whose Value
        /// equals diameterSeries, in it the first width series equal to widthSeries, then the first
        /// row whose first parameter equals designation, and in that row the parameter whose Col
        /// equals dataIndex. A miss at any level turns the ?. chain into null, so the method
        /// returns false and value stays empty. For example, diameterSeries 2, widthSeries 0 and
        /// dataIndex 3 read the parameter with Col 3 from the matching row under series 2 and width
        /// series 0.
        /// </summary>
        public bool TryGetValue (int diameterSeries, int widthSeries, string designation, int dataIndex, double innerDiameter, out string value)
        {
            value = string.Empty;
            string retValue = _resourceTable.DiameterSeries.Where(dS => dS.Value == diameterSeries)
                .FirstOrDefault()?.WidthSeries.Where(wS => wS.Value == widthSeries)
                .FirstOrDefault()?.Rows.Where(r => r.Parameters[0].Value == designation)
                .FirstOrDefault()?.Parameters.Where(p => p.Col == dataIndex)
                .FirstOrDefault()?.Value;
            if (retValue != null)
            {
                value = retValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same walk as the designation overload, except that a row matches when its first
        /// parameter, parsed with double.Parse, equals innerDiameter. double.Parse uses the current
        /// culture and throws FormatException for a non-numeric first parameter, and nothing here
        /// catches it.
        /// </summary>
        public bool TryGetValue (int diameterSeries, int widthSeries, int innerDiameter, int dataIndex, out string value)
        {
            value = string.Empty;
            string retValue = _resourceTable.DiameterSeries.Where(dS => dS.Value == diameterSeries)
                .FirstOrDefault()?.WidthSeries.Where(wS => wS.Value == widthSeries)
                .FirstOrDefault()?.Rows.Where(r => double.Parse(r.Parameters[0].Value) == innerDiameter)
                .FirstOrDefault()?.Parameters.Where(p => p.Col == dataIndex)
                .FirstOrDefault()?.Value;
            if (retValue != null)
            {
                value = retValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selects every level by position, and the parameter by its position in the row rather
        /// than by Col. An out-of-range index throws, and false comes back only when the stored
        /// Value is null.
        /// </summary>
        public bool TryGetValueByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, int dataIndex, out string value)
        {
            value = string.Empty;
            string retValue = _resourceTable.DiameterSeries.ElementAt(diameterSeriesIndex).WidthSeries.ElementAt(widthSeriesIndex).Rows.ElementAt(innerDiameterIndex).Parameters.ElementAt(dataIndex).Value;
            if (retValue != null)
            {
                value = retValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first parameter of the row chosen by positions, the same field that the
        /// designation overload of TryGetValue matches against.
        /// </summary>
        public string TryGetDesignation (int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex)
        {
            return _resourceTable.DiameterSeries.ElementAt(diameterSeriesIndex).WidthSeries.ElementAt(widthSeriesIndex).Rows.ElementAt(innerDiameterIndex).Parameters.ElementAt(0).Value;
        }
    }
}
