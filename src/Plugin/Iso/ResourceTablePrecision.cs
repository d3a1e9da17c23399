/*
 * Has the same shape as the DIN precision record: one ID and one Value, each serialized as an XML
 * attribute of an anonymously typed element, with plain get and set and no validation.
 */
namespace TFlex.Gears.Plugin.Iso {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ResourceTablePrecision {
        private byte idField;
        /// <summary>
        /// If the attribute is missing, this field keeps the byte default of 0.
        /// </summary>
        private byte valueField;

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
        public byte Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
