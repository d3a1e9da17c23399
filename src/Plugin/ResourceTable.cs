using System.Xml.Serialization;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A tolerance table of a standard, read from an XML resource by GostResourceTableValues,
    /// DinResourceTableValues and IsoResourceTableValues. Each standard fills the parts it uses:
    /// GOST tables hold Columns and Precisions, DIN tables Rows and Symbols with modules, ISO tables
    /// Columns, Rows and Symbols with diameters. Rolling bearing tables hold Properties and
    /// DiameterSeries.
    /// </summary>
    [XmlRoot(ElementName = "ResourceTable")]
    public class ResourceTable
    {
        [XmlArray("Columns"), XmlArrayItem("Column")]
        public ResourceTableColumn[] Columns { get; set; } = new ResourceTableColumn[] { };

        [XmlArray("Rows"), XmlArrayItem("Row")]
        public ResourceTableRow[] Rows { get; set; } = new ResourceTableRow[] { };

        [XmlArray("Precisions"), XmlArrayItem("Precision")]
        public ResourceTablePrecision[] Precisions { get; set; } = new ResourceTablePrecision[] { };

        [XmlArray("Symbols"), XmlArrayItem("Symbol")]
        public ResourceTableSymbol[] Symbols { get; set; } = new ResourceTableSymbol[] { };

        /// <summary>
        /// Rolling bearing tables: the dataset type, interior, database, bearing type and units of
        /// the determinant dimension, in this order.
        /// </summary>
        [XmlArray("Properties"), XmlArrayItem("Property")]
        public ResourceTableProperty[] Properties { get; set; } = new ResourceTableProperty[] { };

        /// <summary>
        /// Rolling bearing tables: the bearings by diameter series, then by width series.
        /// </summary>
        [XmlArray("DiameterSeries"), XmlArrayItem("Series")]
        public ResourceTableDiameterSeries[] DiameterSeries { get; set; } = new ResourceTableDiameterSeries[] { };
    }

    public class ResourceTableProperty
    {
        [XmlAttribute]
        public string Value { get; set; }
    }

    public class ResourceTableDiameterSeries
    {
        [XmlAttribute]
        public int Value { get; set; }

        [XmlArray("WidthSeries"), XmlArrayItem("Series")]
        public ResourceTableWidthSeries[] WidthSeries { get; set; } = new ResourceTableWidthSeries[] { };
    }

    /// <summary>
    /// The bearings of one width series, one row each.
    /// </summary>
    public class ResourceTableWidthSeries
    {
        [XmlAttribute]
        public int Value { get; set; }

        [XmlArray("Rows"), XmlArrayItem("Row")]
        public ResourceTableSeriesRow[] Rows { get; set; } = new ResourceTableSeriesRow[] { };
    }

    /// <summary>
    /// One bearing: column 0 holds its designation, column 1 its inner diameter.
    /// </summary>
    public class ResourceTableSeriesRow
    {
        [XmlArray("Parameters"), XmlArrayItem("Parameter")]
        public ResourceTableSeriesParameter[] Parameters { get; set; } = new ResourceTableSeriesParameter[] { };
    }

    public class ResourceTableSeriesParameter
    {
        [XmlAttribute]
        public int Col { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// A column: a range of the column parameter (GOST), or an accuracy grade (ISO).
    /// </summary>
    public class ResourceTableColumn
    {
        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public decimal From { get; set; }

        [XmlAttribute]
        public decimal To { get; set; }

        [XmlAttribute]
        public int Value { get; set; }
    }

    /// <summary>
    /// A row: a range of the row parameter, from exclusive to inclusive unless the caller says otherwise.
    /// </summary>
    public class ResourceTableRow
    {
        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public decimal From { get; set; }

        [XmlAttribute]
        public decimal To { get; set; }
    }

    /// <summary>
    /// The values of one accuracy grade (GOST tables).
    /// </summary>
    public class ResourceTablePrecision
    {
        [XmlAttribute]
        public int Value { get; set; }

        [XmlArray("Symbols"), XmlArrayItem("Symbol")]
        public ResourceTablePrecisionSymbol[] Symbols { get; set; } = new ResourceTablePrecisionSymbol[] { };
    }

    public class ResourceTablePrecisionSymbol
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlArray("Rows"), XmlArrayItem("Row")]
        public ResourceTablePrecisionSymbolRow[] Rows { get; set; } = new ResourceTablePrecisionSymbolRow[] { };
    }

    public class ResourceTablePrecisionSymbolRow
    {
        [XmlAttribute]
        public decimal From { get; set; }

        [XmlAttribute]
        public decimal To { get; set; }

        [XmlArray("Parameters"), XmlArrayItem("Parameter")]
        public ResourceTablePrecisionSymbolRowParameter[] Parameters { get; set; } = new ResourceTablePrecisionSymbolRowParameter[] { };
    }

    /// <summary>
    /// The value of a GOST table in the column Col.
    /// </summary>
    public class ResourceTablePrecisionSymbolRowParameter
    {
        [XmlAttribute]
        public int Col { get; set; }

        [XmlAttribute]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// The values of one tolerance symbol (DIN and ISO tables), by module (DIN) or by diameter (ISO).
    /// </summary>
    public class ResourceTableSymbol
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlElement("Module")]
        public ResourceTableSymbolRange[] Module { get; set; } = new ResourceTableSymbolRange[] { };

        [XmlElement("Diameter")]
        public ResourceTableSymbolRange[] Diameters { get; set; } = new ResourceTableSymbolRange[] { };
    }

    public class ResourceTableSymbolRange
    {
        [XmlAttribute]
        public decimal From { get; set; }

        [XmlAttribute]
        public decimal To { get; set; }

        /// <summary>
        /// The values, as DIN tables hold them: in a Parameters element.
        /// </summary>
        public ResourceTableParameters Parameters { get; set; } = new ResourceTableParameters();

        /// <summary>
        /// The values, as ISO tables hold them: directly in the range.
        /// </summary>
        [XmlElement("Parameter")]
        public ResourceTableParameter[] Parameter { get; set; } = new ResourceTableParameter[] { };
    }

    public class ResourceTableParameters
    {
        [XmlElement("Parameter")]
        public ResourceTableParameter[] Parameter { get; set; } = new ResourceTableParameter[] { };
    }

    /// <summary>
    /// A value for a row and an accuracy grade (DIN) or the ID of a grade's column (ISO).
    /// </summary>
    public class ResourceTableParameter
    {
        [XmlAttribute]
        public int Row { get; set; }

        [XmlAttribute]
        public int Precision { get; set; }

        [XmlAttribute]
        public decimal Value { get; set; }
    }
}
