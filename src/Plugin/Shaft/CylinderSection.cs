/*
 * Describes a cylindrical shaft step of constant diameter. Every constructor converts the diameter
 * through ShaftUnitsConverter and converts the coordinates from millimetres into
 * ShaftUnitsConverter.Length. It then computes the inertia moment, polar inertia moment and area
 * once, using the base Round* helpers. The per-coordinate getters return these cached values
 * inside [StartCoordinate, EndCoordinate) and null outside it. A step can be built from cylinder
 * input, from multi-angular step input, or from explicit parameters. GetMassLoad turns the step
 * into a distributed radial force for deflection calculations.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class CylinderSection : ShaftSection
    {
        private double _diameter;
        /// <summary>
        /// Cached because the diameter is only assigned in constructors, so these values never need
        /// recomputing.
        /// </summary>
        private double _inertiaMoment = 0;
        private double _polarInertiaMoment = 0;
        private double _area = 0;
        
        #region Свойства
        internal double Diameter => _diameter;
        internal double InertiaMoment => _inertiaMoment;
        internal double PolarInertiaMoment => _polarInertiaMoment;
        internal double Area => _area;
        #endregion
        public CylinderSection(CylinderStepInput cylinder) : base(cylinder.StepLocation)
        {
            _diameter = ShaftUnitsConverter.Convert(UnitType.Length, cylinder.Diameter);
            _startCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, cylinder.StartCoordinate);
            _endCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, cylinder.EndCoordinate);
            _inertiaMoment = RoundInertiaMoment(Diameter);
            _polarInertiaMoment = RoundPolarInertiaMoment(Diameter);
            _area = RoundArea(Diameter);
        }
        /// <summary>
        /// The section is built from InternalDiameter and uses the same Round* helpers as a plain
        /// cylinder.
        /// </summary>
        public CylinderSection(MultAngularStepInput mAngle) : base(mAngle.StepLocation)
        {
            //Получим значения коор-т начала и конца ступеней из размерных входов
            _diameter = ShaftUnitsConverter.Convert(UnitType.Length, mAngle.InternalDiameter);
            _startCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, mAngle.StartCoordinate);
            _endCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, mAngle.EndCoordinate);
            _inertiaMoment = RoundInertiaMoment(Diameter);
            _polarInertiaMoment = RoundPolarInertiaMoment(Diameter);
            _area = RoundArea(Diameter);
        }

        /// <summary>
        /// Цилиндр по диаметру и координатам 
        /// </summary>
        public CylinderSection(RealParameter diameter, double startCoord, double endCoord, StepLocation location) : base(location)
        {
            _diameter = ShaftUnitsConverter.Convert(UnitType.Length, diameter);
            _startCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, startCoord);
            _endCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, endCoord);
            _inertiaMoment = RoundInertiaMoment(Diameter);
            _polarInertiaMoment = RoundPolarInertiaMoment(Diameter);
            _area = RoundArea(Diameter);
        }

        /// <summary>
        /// Создает объект распределенной нагрузки по ступени для расчетов прогиба
        /// </summary>
        /// <param name="density">плотность металла, из которого изготовлен вал</param>
        /// <returns></returns>
        public ContiniousLoad GetMassLoad(double density)
        {
            // The specific value is density times the base-class LocationFactor, spread over the
            // whole step. Example: density 7.8 and factor 2 give 15.6 per unit length from
            // StartCoordinate to EndCoordinate.
            double singleLoad = density * LocationFactor;
            return new ContinuiousRadialForce(StartCoordinate, EndCoordinate, singleLoad);
        }

        internal override double? GetInertiaMomentByCoordinate(double coord)
        {
            // The range is half-open, so a coordinate exactly at EndCoordinate belongs to the next
            // section.
            if (coord < EndCoordinate && coord >= StartCoordinate)
                return InertiaMoment;
            else
                return null;
        }

        internal override double? GetMaxMeasureByCoordinate(double coord)
        {
            // Only steps located as Internal with a nonzero diameter report a measure. Every other
            // step returns null at any coordinate. Example: an internal step of diameter 30 gives
            // 15 inside its range.
            if (Location != StepLocation.Internal ||
                Diameter.DoublesAreEqual(0) )
                return null;
            if (coord < EndCoordinate && coord >= StartCoordinate)
                return Diameter / 2;
            else
                return null;
        }

        internal override double GetDiameterByCoord(double coord)
        {
            // There is no range check. The same diameter is returned for any coordinate.
            return _diameter;
        }

        internal override double? GetAreaByCoordinate(double coord)
        {
            if (coord < EndCoordinate && coord >= StartCoordinate)
                return Area;
            else return null;
        }

        internal override double? GetPolarInertiaMomentByCoordinate(double coord)
        {
            if (coord < EndCoordinate && coord >= StartCoordinate)
                return PolarInertiaMoment;
            else return null;
        }
    }
}
