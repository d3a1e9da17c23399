/*
 * Holds one row of a spline report table as an XML-serializable record. A row can be built from
 * raw id and name values, from a default-parameter entry, from a settings dimension with an
 * optional report value, or by copying another row. When a report value is given, its displayed
 * text becomes Value. SplineSettingsStandardDimension carries the same id, name, symbol, part type
 * and report flag, which its two constructor overloads copy across. Equality and hashing use only
 * Id, Name, Symbol and IncludeInReport.
 */
namespace TFlex.Gears.Plugin.Spline
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using TFlex.Gears.Plugin.SplineJoints;

    [XmlRoot]
    public class SplineTableParameter : IEquatable<SplineTableParameter>
    {
        [XmlElement( ElementName = "Id" )]
        [DefaultValue( "spline_default_id" )]
        public string Id { set; get; } = "";

        [XmlElement(ElementName = "Name")]
        [DefaultValue("spline_default_parameter")]
        public string Name { set; get; } = "";

        [XmlElement(ElementName = "Symbol")]
        [DefaultValue("")]
        public string Symbol { set; get; } = "";

        /// <summary>
        /// Without an XmlElement attribute, XmlSerializer still writes this public read/write
        /// property under its own name.
        /// </summary>
        public string Value { set; get; }

        [XmlElement(ElementName = "IncludeInReport")]
        public bool IncludeInReport { set; get; } = true;

        [XmlElement(ElementName = "IsReadOnly")]
        public bool IsReadOnly { set; get; } = true;

        [XmlElement(ElementName = "PartType")]
        public string PartType { set; get; }

        /// <summary>
        /// Symbol stays empty and IsReadOnly stays true. Unlike the settings-dimension overload,
        /// value is dereferenced without a null check, so it must not be null.
        /// </summary>
        public SplineTableParameter( string id, string name, string partType, SplineReportValue value, bool isInclude = true )
        {
            Id = id;
            Name = name;
            Value = value.GetDiplayedValue();
            IncludeInReport = isInclude;
            PartType = partType;
        }

        /// <summary>
        /// Value stays null and IncludeInReport keeps its initializer value of true.
        /// </summary>
        public SplineTableParameter( string id, string name, string partType, string designation )
        {
            Id = id;
            Name = name;
            PartType = partType;
            Symbol = designation;
        }
        
        /// <summary>
        /// PartType and Value stay null.
        /// </summary>
        public SplineTableParameter( PsTableDefaultParameter parameter )
        {
            Id = parameter.Id;
            Name = parameter.Name;
            Symbol = parameter.Symbol;
            IncludeInReport = parameter.IncludeInReport;
        }

        public SplineTableParameter( SplineSettingsStandardDimension stdDim )
        {
            Id = stdDim.Id;
            Name = stdDim.Name;
            Symbol = stdDim.Symbol;
            PartType = stdDim.PartType;
            IncludeInReport = stdDim.IncludeInReport;
        }

        public SplineTableParameter( SplineSettingsStandardDimension stdDim, SplineReportValue value )
        {
            Id = stdDim.Id;
            Name = stdDim.Name;
            Symbol = stdDim.Symbol;
            PartType = stdDim.PartType;
            IncludeInReport = stdDim.IncludeInReport;
            // A null report value leaves Value null instead of throwing.
            Value = ( value != null ) ? value.GetDiplayedValue() : null;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. The random Id set here is
        /// overwritten during deserialization when an Id element is present.
        /// </summary>
        public SplineTableParameter() => SetupRandomId();

        private void SetupRandomId() => Id = Guid.NewGuid().ToString();

        /// <summary>
        /// IsReadOnly is not copied, so a copy always starts with the initializer value of true.
        /// </summary>
        public SplineTableParameter( SplineTableParameter other )
        {
            Id = other.Id;
            Name = other.Name;
            Symbol = other.Symbol;
            Value = other.Value;
            IncludeInReport = other.IncludeInReport;
            PartType = other.PartType;
        }

        /// <summary>
        /// Value and PartType are ignored, so two rows differing only in those compare equal.
        /// String == compares ordinally.
        /// </summary>
        public bool Equals(SplineTableParameter other)
        {
            if (other is null)
                return false;

            return Id == other.Id
                && Name == other.Name
                && Symbol == other.Symbol
                && IncludeInReport == other.IncludeInReport;
        }

        public override int GetHashCode()
        {
            // Fields are combined in the same order as Equals, so equal rows hash equally. Each
            // step computes previous * -1521134295 + fieldHash, and a null string contributes 0.
            // Only the constant product needs unchecked, because overflow in a constant expression
            // is a compile error. The later lines rely on the default unchecked context and wrap
            // around.
            int hashId = unchecked(1660715507 * -1521134295) + EqualityComparer<string>.Default.GetHashCode( Id );
            int hashName = hashId * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            int hashSymbol = hashName * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Symbol);
            int hash = hashSymbol * -1521134295 + IncludeInReport.GetHashCode();

            return hash;
        }
    }

    public class SplineSettingsStandardDimension
    {
        [XmlElement( ElementName = "Id" )]
        [DefaultValue( "spline_default_id" )]
        public string Id { set; get; } = "";

        [XmlElement(ElementName = "Name")]
        [DefaultValue("spline_default_parameter")]
        public string Name { set; get; } = "";

        [XmlElement(ElementName = "Symbol")]
        [DefaultValue("")]
        public string Symbol { set; get; } = "";
        
        [XmlElement(ElementName = "PartType")]
        public string PartType { set; get; }
 
        /// <summary>
        /// This defaults to false here, unlike the table parameter's default of true.
        /// </summary>
        [XmlElement(ElementName = "IncludeInReport")]
        [DefaultValue("")]
        public bool IncludeInReport { set; get; }
        
        /// <summary>
        /// partType comes before symbol here, which differs from the property order, so callers
        /// must pass the arguments in this order.
        /// </summary>
        public SplineSettingsStandardDimension( string id, string name, string partType, string symbol, bool includeInReport = false)
        {
            Id = id;
            Name = name;
            Symbol = symbol;
            PartType = partType;
            IncludeInReport = includeInReport;
        }
    }
}
