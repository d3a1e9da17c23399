/*
 * Holds one row of spline inspection values named after GOST 6033, mapped one to one onto XML
 * attributes so XmlSerializer can read or write a row. A missing attribute leaves its property at
 * the default: 0 for numbers and null for strings.
 */
namespace TFlex.Gears.Plugin.SplineJoints
{
    using System.Xml.Serialization;

    public class SplineInspectionGOST6033Row
    {
        /// <summary>
        /// Double attributes are parsed with XML number rules, independent of the current culture.
        /// </summary>
        [XmlAttribute("RangeDiameter")]
        public double RangeDiameter
        {
            get;
            set;
        }

        [XmlAttribute("Std")]
        public string Std
        {
            get;
            set;
        }

        [XmlAttribute("Group")]
        public string Group
        {
            get;
            set;
        }

        [XmlAttribute("Module")]
        public double Module
        {
            get;
            set;
        }

        [XmlAttribute("BallDmHub")]
        public double BallDmHub
        {
            get;
            set;
        }
        
        [XmlAttribute("HubMeasureMi")]
        public double HubMeasureMi
        {
            get;
            set;
        }
        
        [XmlAttribute("FactorKi")]
        public double FactorKi
        {
            get;
            set;
        }
        
        [XmlAttribute("BallDmShaft")]
        public double BallDmShaft
        {
            get;
            set;
        }
        
        [XmlAttribute("ShaftMeasureMa")]
        public double ShaftMeasureMa
        {
            get;
            set;
        }
        
        [XmlAttribute("FactorKa")]
        public double FactorKa
        {
            get;
            set;
        }
        
        /// <summary>
        /// The XML attribute name differs from the property name. Files use MeasureTeethNumberzW,
        /// so renaming the property keeps them readable but changing the attribute name does not.
        /// </summary>
        [XmlAttribute("MeasureTeethNumberzW")]
        public double MeasureTeethNumberk
        {
            get;
            set;
        }
        
        [XmlAttribute("MeasureW")]
        public double MeasureW
        {
            get;
            set;
        }
    }
}
