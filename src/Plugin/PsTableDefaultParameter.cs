/*
 * Defines an XML-serializable table parameter that carries a default value as text. Equality and
 * hashing cover the base state and also the id, name, symbol and default value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;


namespace TFlex.Gears.Plugin
{
    [XmlRoot]
    public class PsTableDefaultParameter : PsTableParameter, IEquatable<PsTableDefaultParameter>
    {
        /// <summary>
        /// XmlSerializer leaves the element out when the value equals the declared default of an
        /// empty string.
        /// </summary>
        [XmlElement(ElementName = "DefaultValue")]
        [DefaultValue("")]
        public string DefaultValue { get; set; } = "";

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances during
        /// deserialization.
        /// </summary>
        public PsTableDefaultParameter() : base()
        {
        }

        /// <summary>
        /// Replaces the id with a new GUID string, so a copy stops matching its source in Equals.
        /// </summary>
        public void SetupRandomId()
        {
            Id = Guid.NewGuid().ToString();
        }

        public PsTableDefaultParameter(string id, string name, string symbol, string defaultValue) : base(id, name, symbol, false)
        {
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// Copies only the identity fields of a plain parameter and starts with an empty default
        /// value.
        /// </summary>
        public PsTableDefaultParameter(PsTableParameter parameter) : base(parameter.Id, parameter.Name, parameter.Symbol, false)
        {
            DefaultValue = "";
        }

        public PsTableDefaultParameter(PsTableDefaultParameter parameter) : base(parameter.Id, parameter.Name, parameter.Symbol, false)
        {
            DefaultValue = parameter.DefaultValue;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PsTableDefaultParameter);
        }
        /// <summary>
        /// A null argument, including a non-matching type cast by the object overload, returns
        /// false.
        /// </summary>
        public bool Equals(PsTableDefaultParameter other)
        {
            return other != null && base.Equals(other) &&
                   Id == other.Id &&
                   Name == other.Name &&
                   Symbol == other.Symbol &&
                   DefaultValue == other.DefaultValue;
        }

        /// <summary>
        /// Folds the base hash and the four strings into the hash, so two objects that are equal
        /// under Equals give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = unchecked(1116546664 * -1521134295 + base.GetHashCode());
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Symbol);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultValue);
            return hashCode;
        }
    }
}
