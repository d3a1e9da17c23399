/*
 * XML table of standard rows under a ResourceTable root, whose Rows element holds Row items. Rows
 * defaults to an empty array when nothing is read.
 */
namespace TFlex.Gears.Plugin.Spring
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "ResourceTable")]
    public class SpringStandardTable<T> where T : StandardTableRow
    {
        public string StandardName { get; set; }

        [XmlArray("Rows"), XmlArrayItem("Row")]
        public T[] Rows { get; set; } = new T[0];
    }
}
