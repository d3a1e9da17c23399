/*
 * Maps one XML element with ID, From and To attributes to a plain object for XmlSerializer. The
 * element's schema type is anonymous, and each property only stores and returns its value, with no
 * checks.
 */
namespace TFlex.Gears.Plugin.Iso {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ResourceTableModul {
        private byte idField;
        /// <summary>
        /// The decimal type keeps the attribute's decimal fraction exactly as written, and nothing
        /// here requires From to be below To.
        /// </summary>
        private decimal fromField;
        private decimal toField;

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
        public decimal To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
    }
}
