/*
 * Holds per-tooth input for the ISO-style calculation: material and quality choices, a yield
 * strength, three accuracy deviations that can be user values or computed defaults, and surface
 * roughness settings. AssignDefaults fills the accuracy deviations from the accuracy analysis of a
 * GearData result for the given standard and tooth. Assign copies only the enum choices and the
 * two custom-roughness flags.
 */
namespace TFlex.Gears.Plugin
{
    using System;
    using System.Xml.Serialization;
    using static TFlex.Model.Units.StandardUnits;

    /// <summary>
    /// Набор параметров расчета зубьев по ГОСТ для ИСО в стандартном представлении
    /// </summary>
    [Serializable]
    public class IsoToothOperatingParameters
    {
        public IsoMaterialsAbbreviation IsoMaterialsAbbreviation { get; set; } = IsoMaterialsAbbreviation.VCarbonSteels;

        public IsoMaterialsDeterminationType MaterialsDeterminationType { get; set; }

        public IsoStrengthTypeQuality IsoStrengthTypeQuality { get; set; } = IsoStrengthTypeQuality.MQ;

        /// <summary>
        /// Starts at 450 MPa and, like the two roughness values below, is neither copied by Assign
        /// nor loaded by AssignDefaults.
        /// </summary>
        public DoubleUnitParameter YieldStrength { get; set; } = new DoubleUnitParameter( 450, Pressure.Megapascal );

        /* Дополнительные параметры */

        /// <summary>
        /// Степень точности, предельное отклонение шага (∓fpb) (ISO 1328: 1997), Пользовательский параметр
        /// </summary>
        [XmlElement( ElementName = "ParameterFpb2" )]
        public DoubleDefaultUnitParameter ParameterFpb { get; set; } =
            new DoubleDefaultUnitParameter( 0, Length.Micrometer );

        /// <summary>
        /// Степень точности, предельное отклонение наклона линии зубьев (FHBeta) (ISO 1328: 1997), Пользовательский параметр
        /// </summary>
        [XmlElement( ElementName = "ParameterFhBeta2" )]
        public DoubleDefaultUnitParameter ParameterFhBeta { get; set; } =
            new DoubleDefaultUnitParameter( 0, Length.Micrometer );

        /// <summary>
        /// Степень точности, предельное отклонение наклона линии зубьев (FHBeta) (ISO 1328: 1997), Пользовательский параметр
        /// </summary>
        [XmlElement( ElementName = "ParameterFhBetaGrade2" )]
        public DoubleDefaultUnitParameter ParameterFhBetaGrade { get; set; } =
            new DoubleDefaultUnitParameter( 0, Length.Micrometer );

        /// <summary>
        /// These flags only mark whether the user picked a custom roughness; the 3.2 values below
        /// are plain parameters with no default mechanism.
        /// </summary>
        public bool CustomFlankSurfaceRoughnessSelected { get; set; }

        public bool CustomFilletSurfaceRoughnessSelected { get; set; }

        public DoubleParameter FlankSurfaceRoughness { get; set; } = new DoubleParameter( 3.2 );

        public DoubleParameter FilletSurfaceRoughness { get; set; } = new DoubleParameter( 3.2 );

        public void Assign( IsoToothOperatingParameters other )
        {
            IsoMaterialsAbbreviation = other.IsoMaterialsAbbreviation;
            MaterialsDeterminationType = other.MaterialsDeterminationType;
            IsoStrengthTypeQuality = other.IsoStrengthTypeQuality;
            CustomFilletSurfaceRoughnessSelected = other.CustomFilletSurfaceRoughnessSelected;
            CustomFlankSurfaceRoughnessSelected = other.CustomFlankSurfaceRoughnessSelected;
        }

        internal void AssignDefaults( GearData gearData, StandaridizedOperatingStandard standard, ToothType toothType )
        {
            // Picks the pinion or gear side of an accuracy pair by toothType; for example, called
            // with ToothType.Gear it returns pair.Gear.Value.
            double GetValue( AccuracyDataPair pair ) => toothType == ToothType.Pinion ? pair.Pinion.Value : pair.Gear.Value;

            // Only Din3990 and Iso6336 load anything; for any other standard the three deviations
            // keep their current values.
            if ( standard == StandaridizedOperatingStandard.Din3990 )
            {
                DinStandardizedAccuracyAnalysisData din = gearData.AccuracyAnalysisResults.Din;

                // In the DIN branch fpb is filled from the DIN 3962 fpe value, and both helix
                // entries come from part 2 of the same data.
                ParameterFpb.Load( GetValue( din.Din3962DataTeil1.Parameter_fpe ) );
                ParameterFhBeta.Load( GetValue( din.Din3962DataTeil2.Parameter_fHBeta ) );
                ParameterFhBetaGrade.Load( GetValue( din.Din3962DataTeil2.Parameter_fHBeta5 ) );
            }
            else if ( standard == StandaridizedOperatingStandard.Iso6336 )
            {
                IsoStandardizedAccuracyAnalysisData iso = gearData.AccuracyAnalysisResults.Iso;

                // In the ISO branch the values come from the ISO 1328 pitch and helix deviation
                // results, and the grade entry reads a different helix value from the plain one.
                ParameterFpb.Load( GetValue( iso.ISO1328PitchDeviations.Parameter_fpb ) );
                ParameterFhBeta.Load( GetValue( iso.ISO1328HelixDeviations.Parameter_fHBetaT ) );
                ParameterFhBetaGrade.Load( GetValue( iso.ISO1328HelixDeviations.Parameter_fHBetaT6 ) );
            }
        }
    }
}
