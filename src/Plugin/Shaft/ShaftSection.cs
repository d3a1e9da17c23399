using System;

namespace TFlex.Gears.Plugin.Shaft
{
    abstract class ShaftSection
    {
        protected double _startCoordinate;
        protected double _endCoordinate;

        protected StepLocation Location { get; }

        internal double StartCoordinate => _startCoordinate;

        internal double EndCoordinate => _endCoordinate;

        internal virtual double Length => EndCoordinate - StartCoordinate;

        internal abstract double? GetInertiaMomentByCoordinate(double coord);
        internal abstract double? GetMaxMeasureByCoordinate(double coord);
        internal abstract double? GetPolarInertiaMomentByCoordinate(double diam);
        internal abstract double? GetAreaByCoordinate(double coord);
        internal abstract double GetDiameterByCoord(double coord);

        /// <summary>
        /// The sign depends on whether the step is an outer step (+1) or a bore step (-1). The
        /// properties below are therefore signed so that the bore is subtracted when the
        /// contributions are added together.
        /// </summary>
        protected int LocationFactor => Location == StepLocation.External ? 1 : -1;

        protected double RoundInertiaMoment(double diam)
        {
            // Solid round section: I = pi*d^4/64, e.g. d = 20 gives about 7854, then multiplied by
            // the sign.
            return LocationFactor* Math.PI * Math.Pow(diam, 4) / 64;
        }

        protected double RoundPolarInertiaMoment(double diam)
        {
            // Polar moment is twice the axial one: pi*d^4/32.
            return LocationFactor * Math.PI * Math.Pow(diam, 4) / 32;
        }

        protected double RoundArea(double diam)
        {
            return LocationFactor * Math.PI * Math.Pow(diam, 2) / 4;
        }

        public ShaftSection(StepLocation location)
        {
            Location = location;
        }
    }
}
