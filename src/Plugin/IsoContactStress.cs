/*
 * Holds the ISO contact stress limits as pinion/gear pairs and whether pitting is permissible on
 * each wheel. AssignDefaults loads the three stress pairs from an IsoOperationalAnalysisData
 * result, and Assign also copies the two pitting choices.
 */
namespace TFlex.Gears.Plugin
{
    using System;

    [Serializable]
    public class IsoContactStress
    {
        public DoubleDefaultPair SigmaHlim { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair SigmaHG { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair SigmaHGStatic { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Both pitting settings start as NonPermissible and change only through the user or
        /// Assign; AssignDefaults leaves them alone.
        /// </summary>
        public IsoPitsPermissible PinionPitsPermissible { get; set; } = IsoPitsPermissible.NonPermissible;

        public IsoPitsPermissible GearPitsPermissible { get; set; } = IsoPitsPermissible.NonPermissible;

        internal void Assign( IsoContactStress other )
        {
            SigmaHlim.Assign( other.SigmaHlim );
            SigmaHG.Assign( other.SigmaHG );
            SigmaHGStatic.Assign( other.SigmaHGStatic );
            PinionPitsPermissible = other.PinionPitsPermissible;
            GearPitsPermissible = other.GearPitsPermissible;
        }

        internal void AssignDefaults( IsoOperationalAnalysisData defaults )
        {
            SigmaHlim.Load( defaults.SigmaHlim );
            SigmaHG.Load( defaults.SigmaHG );
            SigmaHGStatic.Load( defaults.SigmaHGStatic );
        }
    }
}
