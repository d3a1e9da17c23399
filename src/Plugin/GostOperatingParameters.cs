namespace TFlex.Gears.Plugin
{
    using System;
    using System.Xml.Serialization;
    using TFlex.Gears.Cylindrical.Calculation;
    using static TFlex.Model.Units.StandardUnits;

    /// <summary>
    /// Содержит набор параметров расчета по ГОСТ в стандартном представлении
    /// </summary>
    [Serializable]
    public class GostOperatingParameters
    {
        /// <summary>
        /// Selects which standard's rules apply. Assign copies it last, after the nested data.
        /// </summary>
        public StandaridizedOperatingStandard OperatingStandard { get; set; }

        /// <summary>
        /// Одинаковые для шестерни и колеса
        /// </summary>
        public bool SameAsPinionGearParameters { get; set; }

        /// <summary>
        /// Created eagerly so that Assign and AssignDefaults can call into it without a null check.
        /// XML deserialization replaces it only when the element is present.
        /// </summary>
        public StandardizedOperatingToothParameters Pinion { get; set; } = new StandardizedOperatingToothParameters();

        public StandardizedOperatingToothParameters Gear { get; set; } = new StandardizedOperatingToothParameters();

        /// <summary>
        /// The XML element name differs from the property name. Saved files depend on it, so
        /// renaming the property must not change the element name.
        /// </summary>
        [XmlElement( ElementName = "LineContactBearingSkew2" )]
        public DoubleDefaultUnitParameter LineContactBearingSkew { get; set; } = new DoubleDefaultUnitParameter( 0, Length.Micrometer );

        /// <summary>
        /// The element name is fixed in the saved XML independently of the property name. Keep it
        /// when renaming.
        /// </summary>
        [XmlElement( ElementName = "ToothDirectionOffset2" )]
        public DoubleDefaultUnitParameter ToothDirectionOffset { get; set; } = new DoubleDefaultUnitParameter( 0, Length.Micrometer );

        /// <summary>
        /// Наибольший длительный вращающий момент двигателя
        /// </summary>
        public DoubleDefaultUnitParameter MaxTorqueDefUnits { get; set; } = new DoubleDefaultUnitParameter( 100, Torque.NewtonMeter );

        /// <summary>
        /// Количество шагов нагружения
        /// </summary>
        public DoubleUnitParameter LoadStepNumber { get; set; } = new DoubleUnitParameter( 1000, Time.Hour );

        public ContactCoefficients ContactCoefficients { get; set; } = new ContactCoefficients();

        public ContactStresses ContactStresses { get; set; } = new ContactStresses();

        public BendingCoefficients BendingCoeffs { get; set; } = new BendingCoefficients();

        public BendingStresses BendingStresses { get; set; } = new BendingStresses();

        /// <summary>
        /// Copies the user's choices from other. The tooth data, the coefficient objects and the
        /// stress objects are copied member by member, so each instance keeps its own objects.
        /// </summary>
        public void Assign( GostOperatingParameters other )
        {
            Pinion.Assign( other.Pinion );
            Gear.Assign( other.Gear );

            // Member-by-member copy: this and other keep separate ContactCoefficients
            // instances.
            ContactCoefficients.Assign( other.ContactCoefficients );

            ContactStresses.Assign( other.ContactStresses );

            // Member-by-member copy: this and other keep separate BendingCoefficients
            // instances.
            BendingCoeffs.Assign( other.BendingCoeffs );

            BendingStresses.Assign( other.BendingStresses );

            SameAsPinionGearParameters = other.SameAsPinionGearParameters;

            OperatingStandard = other.OperatingStandard;
        }

        /// <summary>
        /// Refreshes every computed default from one GOST analysis result. Each parameter the user
        /// has marked with UseValue keeps its own value.
        /// </summary>
        internal void AssignDefaults( GostOperationalAnalysisData defaults )
        {
            BendingCoeffs.AssignDefaults( defaults );
            ContactCoefficients.AssignDefaults( defaults );
            BendingStresses.AssignDefaults( defaults );
            ContactStresses.AssignDefaults( defaults );
        }
    }
}
