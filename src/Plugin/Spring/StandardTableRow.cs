/*
 * Row types for the standard spring tables. Each maps XML attributes onto properties so that
 * SpringStandardTable<T> can deserialize rows of either kind. The compression row describes one
 * standard spring: number, maximum force, rod and outer diameters, single-turn rigidity and
 * deflection, and rope diameter. The parameter row holds class, grade and type, force and
 * rod-diameter ranges given as low and upper bounds, endurance, load type, impact and Rm flags and
 * a maximum stress. StandardTables finds compression rows by Number.
 */
namespace TFlex.Gears.Plugin.Spring
{
    using System.Xml.Serialization;

    public abstract class StandardTableRow
    {
        /// <summary>
        /// The protected constructor blocks creating the abstract base directly. The concrete rows
        /// keep the implicit public parameterless constructor that XmlSerializer needs.
        /// </summary>
        protected StandardTableRow()
        {
        }
    }

    public class CompressionSpringGOST133766to13376Row : StandardTableRow
    {
        /// <summary>
        /// A double, compared in GetRowFromStandards with an int that converts to double. A whole
        /// number in the XML, such as 12, matches the number 12 exactly.
        /// </summary>
        [XmlAttribute("Number")]
        public double Number { get; set; }

        [XmlAttribute("MaxDeformationForce")]
        public double MaxDeformationForce { get; set; }

        [XmlAttribute("RodDiameter")]
        public double RodDiameter { get; set; }

        [XmlAttribute("OuterDiameter")]
        public double OuterDiameter { get; set; }

        [XmlAttribute("SingleTurnRigidity")]
        public double SingleTurnRigidity { get; set; }

        [XmlAttribute("MaxDeflectionOfSingleTurn")]
        public double MaxDeflectionOfSingleTurn { get; set; }

        [XmlAttribute("RopeDiameter")]
        public double RopeDiameter { get; set; }
    }

    public class PressureSpringGOST13764ParametersRow : StandardTableRow
    {
        /// <summary>
        /// Read as text, unlike SpringGrade, which is an integer.
        /// </summary>
        [XmlAttribute("SpringClass")]
        public string SpringClass { get; set; }

        [XmlAttribute("SpringGrade")]
        public int SpringGrade { get; set; }

        // для сравнения тип либо номер
        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("MaxForceLow")]
        public double MaxForceLow { get; set; }

        [XmlAttribute("MaxForceUpper")]
        public double MaxForceUpper { get; set; }

        [XmlAttribute("RodDiameterLow")]
        public double RodDiameterLow { get; set; }

        [XmlAttribute("RodDiameterUpper")]
        public double RodDiameterUpper { get; set; }

        [XmlAttribute("RecourceName")]
        public string RecourceName { get; set; }

        [XmlAttribute("Endurance")]
        public int Endurance { get; set; }

        // Вариант изготовления
        [XmlAttribute("LoadType")]
        public string LoadType { get; set; }

        [XmlAttribute("Impaction")]
        public bool Impaction { get; set; }

        [XmlAttribute("IsRmRequired")]
        public bool IsRmRequired { get; set; }

        [XmlAttribute("MaxStressTau3")]
        public double MaxStressTau3 { get; set; }
    }
}
