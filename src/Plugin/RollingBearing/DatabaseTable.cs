using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// The list of rolling bearing databases and the standards each holds, read from an XML
    /// resource by DatabaseTableValues.
    /// </summary>
    [XmlRoot(ElementName = "DatabaseTable")]
    public class DatabaseTable
    {
        [XmlArray("Databases"), XmlArrayItem("Database")]
        public DatabaseTableDatabase[] Databases { get; set; } = new DatabaseTableDatabase[] { };
    }

    public class DatabaseTableDatabase
    {
        [XmlAttribute]
        public string Value { get; set; }

        [XmlArray("Standards"), XmlArrayItem("Standard")]
        public DatabaseTableStandard[] Standards { get; set; } = new DatabaseTableStandard[] { };
    }

    public class DatabaseTableStandard
    {
        [XmlAttribute]
        public string Value { get; set; }
    }
}
