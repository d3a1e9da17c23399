/*
 * Holds the input values for one bearing calculation, each with a default: where the data come
 * from, whether model geometry is used, axial and radial load ratings, pitch, ball and roller
 * diameters, effective roller length, contact angle, row and element counts, the static safety
 * factor and its sufficiency, and the type of operation.
 */
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.RollingBearing
{
    public class RollingBearingGOST18854_2013Input
    {
        public GOST18854_2013_InputDataOriginType InputDataOriginType { get; set; } = GOST18854_2013_InputDataOriginType.DirectInput;
        
        public bool IsModelGeometryUsed { get; set; } = false;

        public RealParameter BasicStaticAxialLoad_C0a { get; set; } = new RealParameter(0, StandardUnits.Force.Newton);
        public RealParameter BasicStaticRadialLoad_C0r { get; set; } = new RealParameter(36000.0, StandardUnits.Force.Newton); // [Н]
        public RealParameter PitchDiameter_Dpw { get; set; } = new RealParameter(80, StandardUnits.Length.Millimeter); // [миллиметр]
        public RealParameter BallDiameter_Dw { get; set; } = new RealParameter(19.05, StandardUnits.Length.Millimeter); // [миллиметр]
        public RealParameter RollerDiameter_Dwe { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        public RealParameter EffectiveRolerLength_Lwe { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Given in degrees, with a default of 0.
        /// </summary>
        public RealParameter ContactAngle_alpha { get; set; } = new RealParameter(0, StandardUnits.Angle.Degree);
        /// <summary>
        /// Counts are kept as unitless RealParameter values; by default one row of 8 rolling
        /// elements.
        /// </summary>
        public RealParameter NumberOfRows_i { get; set; } = new RealParameter(1);
        public RealParameter NumberOfRollingElementsInRow_Z { get; set; } = new RealParameter (8);
        /// <summary>
        /// Starts at 0, with IsStaticSafetyFactorSufficient false until set.
        /// </summary>
        public RealParameter StaticSafetyFactor_S0 { get; set; } = new RealParameter (0);
        public bool IsStaticSafetyFactorSufficient { get; set; } = false;
        public RollingBearingTypeOfOperation TypeOfOperation { get; set; }

        /// <summary>
        /// Copies only the origin type, the geometry flag, the type of operation and the
        /// sufficiency flag; this instance's RealParameter properties keep their values.
        /// </summary>
        public void Assign (RollingBearingGOST18854_2013Input other)
        {
            InputDataOriginType = other.InputDataOriginType;
            IsModelGeometryUsed = other.IsModelGeometryUsed;
            TypeOfOperation = other.TypeOfOperation;
            IsStaticSafetyFactorSufficient = other.IsStaticSafetyFactorSufficient;
        }
    }
}
