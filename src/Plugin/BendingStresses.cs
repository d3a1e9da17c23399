/*
 * Holds the GOST bending-stress inputs: four stress limits kept in megapascals, a minimum
 * safety-factor pair, and a calculation-type choice for pinion and for gear. AssignDefaults
 * refills the pairs from the bending-stress block of a GostOperationalAnalysisData result, while
 * Assign copies the user's choices from another instance.
 */
using System;
using System.Xml.Serialization;
using TFlex.Gears.Cylindrical.Calculation;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin
{
    [Serializable]
    public class BendingStresses
    {
        /// <summary>
        /// Both calculation types are set only by Assign or by the user; AssignDefaults leaves them
        /// as they are.
        /// </summary>
        public TypeCalculateSigmaFST PinionSigmaFSTCalculationType { get; set; }
        public TypeCalculateSigmaFST GearSigmaFSTCalculationType { get; set; }

        /// <summary>
        /// Assign never touches the four unit pairs, so after copying they keep this instance's
        /// values until AssignDefaults loads them again.
        /// </summary>
        public DoubleDefaultUnitPair SigmaFlimb0UnitPair { get; set; } = new DoubleDefaultUnitPair( Pressure.Megapascal );
        public DoubleDefaultUnitPair SigmaFPmaxUnitPair { get; set; } = new DoubleDefaultUnitPair( Pressure.Megapascal );
        public DoubleDefaultUnitPair SigmaFStUnitPair { get; set; } = new DoubleDefaultUnitPair( Pressure.Megapascal );
        public DoubleDefaultUnitPair SigmaFSt0UnitPair { get; set; } = new DoubleDefaultUnitPair( Pressure.Megapascal );
        public DoubleDefaultPair SFmin { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Only the safety-factor pair and the two calculation types are taken from other. SFmin is
        /// copied member by member.
        /// </summary>
        internal void Assign( BendingStresses other )
        {
            SFmin.Assign( other.SFmin );
            PinionSigmaFSTCalculationType = other.PinionSigmaFSTCalculationType;
            GearSigmaFSTCalculationType = other.GearSigmaFSTCalculationType;
        }

        internal void AssignDefaults( GostOperationalAnalysisData defaults )
        {
            SigmaFlimb0UnitPair.Load( defaults.BendingStressParameter.SigmaFlimb0 );
            SigmaFPmaxUnitPair.Load( defaults.BendingStressParameter.SigmaFPmax );
            SigmaFStUnitPair.Load( defaults.BendingStressParameter.SigmaFSt );
            SigmaFSt0UnitPair.Load( defaults.BendingStressParameter.SigmaFSt0 );
            SFmin.Load( defaults.BendingStressParameter.SFmin );
        }
    }
}
