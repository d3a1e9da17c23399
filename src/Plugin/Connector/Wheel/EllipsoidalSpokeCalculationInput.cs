/*
 * Settable dimensions read by EllipsoidalSpokeCalculation.Calculate, which also adds
 * AdditionalRiffOuterOffset to RiffLength in place.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /*тут все входные данные для рассчета эллипсоидной спицы*/
    public class EllipsoidalSpokeCalculationInput
    {
        /// <summary>
        /// The default of 1 is below the minimum of 3 that Calculate accepts, so it must be set.
        /// </summary>
        public int NumberOfSpokes { get; set; } = 1;
        public double InnerDiameter { get; set; }
        public double OuterDiameter { get; set; }
        public double RiffLength { get; set; }
        public double Rounding { get; set; }
        public double OuterRimRounding { get; set; }
        public double OuterHubRounding { get; set; }
        public double SpokeEllipseInnerLenght { get; set; }
        public double OuterDiameterOffset { get; set; }
        public double InnerConstructionDiameter { get; set; }
        public double AdditionalRiffOuterOffset { get; set; }
        /// <summary>
        /// Compared as an int with 0 to choose between the derived hub rounding and the given one.
        /// </summary>
        public EllipseSpokeInnerRadiusType EllipseSpokeInnerRadiusType { get; set; }
    }
}
