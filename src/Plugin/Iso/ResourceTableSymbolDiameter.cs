/*
 * Represents one diameter range, given by an ID and From and To attributes, together with its list
 * of Parameter objects, all filled by XmlSerializer. The element's schema type is anonymous. The
 * Parameter entries appear as repeated Parameter elements directly under this element, with no
 * wrapping array element.
 */
namespace TFlex.Gears.Plugin.Iso {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ResourceTableSymbolDiameter {
        private ResourceTableSymbolDiameterParameter[] parameterField;
        private byte idField;
        private decimal fromField;
        /// <summary>
        /// To is a ushort, unlike the decimal From, so a fractional or negative To attribute makes
        /// deserialization fail, and To is limited to 0 to 65535.
        /// </summary>
        private ushort toField;

        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public ResourceTableSymbolDiameterParameter[] Parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
    }
}
