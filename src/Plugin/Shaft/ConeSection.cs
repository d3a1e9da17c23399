/*
 * Describes a conical shaft step whose diameter changes linearly from LeftDiameter at
 * StartCoordinate to RightDiameter at EndCoordinate. Diameters go through
 * ShaftUnitsConverter.Convert. Coordinates are converted from millimetres into
 * ShaftUnitsConverter.Length. Each per-coordinate query gets the local diameter from FindDiameter
 * and passes it to the base Round* helpers. Outside the half-open range [StartCoordinate,
 * EndCoordinate) these queries return null. GetDiameterByCoord takes a different path, through
 * ConeGeometry.
 */
using System;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ConeSection : ShaftSection
    {
        private double _leftDiameter;
        internal double LeftDiameter => _leftDiameter;

        private double _rightDiameter { get; }

        internal double RightDiameter => _rightDiameter;
        /// <summary>
        /// Найти коэффициент уменьшения по диаметру конуса
        /// </summary>
        private double ConeFactor => (RightDiameter - LeftDiameter) / Length;

        public ConeSection(ConeStepInput cone) : base(cone.StepLocation)
        {
            _leftDiameter = ShaftUnitsConverter.Convert(UnitType.Length, cone.DiameterLeft);
            _rightDiameter = ShaftUnitsConverter.Convert(UnitType.Length, cone.DiameterRight);
            // Coordinates are converted directly from millimetres, while the diameters above use
            // ShaftUnitsConverter.Convert.
            _startCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, cone.StartCoordinate);
            _endCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, cone.EndCoordinate);
        }

        /// <summary>
        /// Коническая ступень по переданным диаметрам и координатам
        /// </summary>
        public ConeSection(RealParameter leftDiameter, RealParameter rightDiameter, double startCoordinate, double endCoordinate, StepLocation location) : base(location)
        {
            _leftDiameter = ShaftUnitsConverter.Convert(UnitType.Length, leftDiameter);
            _rightDiameter = ShaftUnitsConverter.Convert(UnitType.Length, rightDiameter);
            _startCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, startCoordinate);
            _endCoordinate = TFlex.Model.Units.Unit.Convert(TFlex.Model.Units.StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, endCoordinate);
        }

        public ContiniousLoad GetMassLoad(double density)
        {
            return null;
        }

        internal override double? GetInertiaMomentByCoordinate(double coord)
        {
            // The end is excluded, so at EndCoordinate the next section answers.
            if (coord < EndCoordinate && coord >= StartCoordinate)
            {
                var curDiam = FindDiameter(coord);
                if (!curDiam.HasValue)
                    return null;
                else return RoundInertiaMoment(curDiam.Value);
            }
            else
                return null;
        }

        internal override double? GetMaxMeasureByCoordinate(double coord)
        {
            if (coord < EndCoordinate && coord >= StartCoordinate)
            {
                var curDiam = FindDiameter(coord);
                // Returns the radius. A null diameter stays null through the lifted division.
                return curDiam / 2;
            }
            else
                return null;
        }

        internal override double? GetAreaByCoordinate(double coord)
        {
            if (coord < EndCoordinate && coord >= StartCoordinate)
            {
                var curDiam = FindDiameter(coord);
                if (!curDiam.HasValue)
                    return null;
                else return RoundArea(curDiam.Value);
            }
            else
                return null;
        }

        /// <summary>
        /// Works in two steps. First it asks ConeGeometry for the cone angle from both diameters
        /// and the section length. Then it passes the left diameter, coord as the height and that
        /// angle, and returns Diameter2. This path does no range check.
        /// </summary>
        internal override double GetDiameterByCoord(double coord)
        {
            var gear = new ConeGeometry();
            gear.CalculateByDiametersAndHeight(LeftDiameter, RightDiameter, Length);
            var angle = gear.Angle;
            gear.CalculateByDiameter1HeigthAndAngle(LeftDiameter, coord, angle, ConeSide.Left);
            return gear.Diameter2;
        }

        private double? FindDiameter(double coord)
        {
            // Example: start 200, left diameter 40, factor 0.2. Coord 250 gives 40 + 50·0.2 = 50.
            if (coord < EndCoordinate && coord >= StartCoordinate)
                return LeftDiameter + (coord - StartCoordinate) * ConeFactor;
            else
                return null;
        }

        internal override double? GetPolarInertiaMomentByCoordinate(double coord)
        {
            // The range check is left to FindDiameter: null outside the section.
            var d = FindDiameter(coord);
            if (!d.HasValue)
                return null;
            return RoundPolarInertiaMoment(d.Value);
        }
    }
}
