/*
 * Holds the ISO bending stress limits as pinion and gear pairs. AssignDefaults loads all three
 * from an IsoOperationalAnalysisData result, and Assign copies them member by member into this
 * instance's own pairs.
 */
namespace TFlex.Gears.Plugin
{
    using System;

    [Serializable]
    public class IsoBendingStress
    {
        public DoubleDefaultPair SigmaFlim { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair SigmaFG { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair SigmaFGStatic { get; set; } = new DoubleDefaultPair();

        internal void Assign( IsoBendingStress other )
        {
            SigmaFlim.Assign( other.SigmaFlim );
            SigmaFG.Assign( other.SigmaFG );
            SigmaFGStatic.Assign( other.SigmaFGStatic );
        }

        internal void AssignDefaults( IsoOperationalAnalysisData defaults )
        {
            SigmaFlim.Load( defaults.SigmaFlim );
            SigmaFG.Load( defaults.SigmaFG );
            SigmaFGStatic.Load( defaults.SigmaFGStatic );
        }
    }
}
