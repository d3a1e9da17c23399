/*
 * Groups the full ISO-style calculation input: contact and bending coefficients, contact and
 * bending stresses, load parameters, per-tooth parameters for pinion and gear, and gearing-level
 * choices. Assign copies each group through that group's own Assign. AssignDefaults spreads
 * analysis results over the groups, taking coefficients and stresses from
 * IsoOperationalAnalysisData and load and tooth data from GearData.
 */
namespace TFlex.Gears.Plugin
{
    using System;

    [Serializable]
    public class IsoOperatingParameters
    {
        public IsoContactCoefficients ContactCoefficients { get; set; } = new IsoContactCoefficients();

        public IsoBendingCoefficients BendingCoefficients { get; set; } = new IsoBendingCoefficients();

        public IsoContactStress IsoContactStresses { get; set; } = new IsoContactStress();

        public IsoBendingStress IsoBendingStresses { get; set; } = new IsoBendingStress();

        public IsoLoadParameters IsoLoadParameters { get; set; } = new IsoLoadParameters();

        public IsoToothOperatingParameters Pinion { get; set; } = new IsoToothOperatingParameters();

        public IsoToothOperatingParameters Gear { get; set; } = new IsoToothOperatingParameters();

        public IsoGearingOperatingParameters Gearing { get; set; } = new IsoGearingOperatingParameters();

        /// <summary>
        /// Одинаковые для шестерни и колеса
        /// </summary>
        public bool SameAsPinionGearParameters { get; set; }

        /// <summary>
        /// The coefficient, stress and load objects, the tooth and the gearing data are copied
        /// member by member, so each instance keeps its own objects.
        /// </summary>
        public void Assign( IsoOperatingParameters other )
        {
            ContactCoefficients.Assign( other.ContactCoefficients );
            BendingCoefficients.Assign( other.BendingCoefficients );
            IsoContactStresses.Assign( other.IsoContactStresses );
            IsoBendingStresses.Assign( other.IsoBendingStresses );
            IsoLoadParameters.Assign( other.IsoLoadParameters );
            // Each group's Assign decides what it copies; the tooth data, for instance, takes only
            // its choices and flags, not its values.
            Pinion.Assign( other.Pinion );
            Gear.Assign( other.Gear );
            Gearing.Assign( other.Gearing );
            SameAsPinionGearParameters = other.SameAsPinionGearParameters;
        }

        /// <summary>
        /// Both teeth get the same standard but a different ToothType, so each reads its own side
        /// of the accuracy pairs. SameAsPinionGearParameters and Gearing are not touched here.
        /// </summary>
        internal void AssignDefaults( IsoOperationalAnalysisData defaults, GearData gearData, StandaridizedOperatingStandard standard )
        {
            ContactCoefficients.AssignDefaults( defaults );
            BendingCoefficients.AssignDefaults( defaults );
            IsoContactStresses.AssignDefaults( defaults );
            IsoBendingStresses.AssignDefaults( defaults );
            IsoLoadParameters.AssignDefaults( gearData );
            Pinion.AssignDefaults( gearData, standard, ToothType.Pinion );
            Gear.AssignDefaults( gearData, standard, ToothType.Gear );
        }
    }
}
