/*
 * Holds one Precision, Row and Value triple that XmlSerializer reads from a Parameter child
 * element inside a symbol-diameter range. All three are XML attributes, and the element's schema
 * type is anonymous.
 */
namespace TFlex.Gears.Plugin.Iso {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ResourceTableSymbolDiameterParameter {
        /// <summary>
        /// Precision and Row are bytes, so negative attribute values or values above 255 make
        /// deserialization fail, while Value is a decimal and keeps fractions.
        /// </summary>
        private byte precisionField;
        private byte rowField;
        private decimal valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Precision {
            get {
                return this.precisionField;
            }
            set {
                this.precisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Row {
            get {
                return this.rowField;
            }
            set {
                this.rowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
