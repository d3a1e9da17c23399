/*
 * Holds the GOST contact-stress inputs: two stress limits in megapascals and a minimum
 * safety-factor pair. AssignDefaults loads all three from the contact-stress block of a
 * GostOperationalAnalysisData result, while Assign takes only the safety-factor pair.
 */
using System;
using System.Xml.Serialization;
using TFlex.Gears.Cylindrical.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin
{
    [Serializable]
    public class ContactStresses
    {
        /// <summary>
        /// Both unit pairs are filled only by AssignDefaults and are kept as they are by Assign.
        /// </summary>
        public DoubleDefaultUnitPair SigmaHlimUnitPair { get; set; } = new DoubleDefaultUnitPair( Pressure.Megapascal );
        public DoubleDefaultUnitPair SigmaHPmaxUnitPair { get; set; } = new DoubleDefaultUnitPair( Pressure.Megapascal );
        public DoubleDefaultPair SHminPair { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Only the SHmin pair is taken from other, and it is copied member by member.
        /// </summary>
        internal void Assign( ContactStresses other )
        {
            SHminPair.Assign( other.SHminPair );
        }

        internal void AssignDefaults( GostOperationalAnalysisData defaults )
        {
            SigmaHlimUnitPair.Load( defaults.ContactStressParameter.SigmaHlim );
            SigmaHPmaxUnitPair.Load( defaults.ContactStressParameter.SigmaHPmax );
            SHminPair.Load( defaults.ContactStressParameter.SHmin );
        }
    }
}
