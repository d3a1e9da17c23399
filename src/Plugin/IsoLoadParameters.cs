/*
 * Holds shaft and thickness data per wheel for the ISO strength calculation. AssignDefaults takes
 * the values from the geometric strength parameters of a GearData result, and Assign copies them
 * member by member.
 */
namespace TFlex.Gears.Plugin
{
    using System;

    [Serializable]
    public class IsoLoadParameters
    {
        public DoubleDefaultPair ShaftDiameter { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ShaftLength { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ShaftOffset { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ThicknessSR { get; set; } = new DoubleDefaultPair();

        internal void Assign( IsoLoadParameters other )
        {
            ShaftDiameter.Assign( other.ShaftDiameter );
            ShaftLength.Assign( other.ShaftLength );
            ShaftOffset.Assign( other.ShaftOffset );
            ThicknessSR.Assign( other.ThicknessSR );
        }

        internal void AssignDefaults( GearData gearData )
        {
            var pars = gearData.IsoGeometricParametersForStrengthCal;
            // ThicknessSR is the only pair given separate pinion and gear values here; each shaft
            // pair is loaded from a single entry of the shaft parameters.
            ThicknessSR.Load( pars.ThicknessSRPinion, pars.ThicknessSRGear );
            var shaftPars = pars.IsoShaftParameters;
            ShaftDiameter.Load( shaftPars.DiameterDsh );
            ShaftLength.Load( shaftPars.LengthL );
            ShaftOffset.Load( shaftPars.OffsetS );
        }
    }
}
