// Stand-in for the CAD host's model API (TFlex.Model.Units): units of measure with real conversion.
using System;
using System.Collections.Generic;

namespace TFlex.Model.Units
{
    /// <summary>A unit of measure: value_in_base = value * CoefficientToBase + OffsetToBase.</summary>
    public class Unit
    {
        private static readonly List<Unit> _all = new List<Unit>();

        public Unit(string category, string shortName, string fullName, double coefficientToBase, double offsetToBase = 0)
        {
            Category = category;
            ShortName = shortName;
            FullName = fullName;
            CoefficientToBase = coefficientToBase;
            OffsetToBase = offsetToBase;
            // A stable index (from category and name) so that saved indices survive restarts.
            uint hash = 2166136261;
            foreach (char c in category + "/" + fullName)
                hash = (hash ^ c) * 16777619;
            Index = (int)(hash & 0x7fffffff);
            lock (_all)
                _all.Add(this);
        }

        public string Category { get; }
        public string ShortName { get; }
        public string FullName { get; }
        public string Name => FullName;
        public int Index { get; }
        public double CoefficientToBase { get; }
        public double OffsetToBase { get; }

        internal static IReadOnlyList<Unit> All
        {
            get
            {
                StandardUnits.EnsureLoaded();
                return _all;
            }
        }

        internal static Unit Find(int index)
        {
            StandardUnits.EnsureLoaded();
            lock (_all)
                return _all.Find(u => u.Index == index);
        }

        public double ToBase(double value) => value * CoefficientToBase + OffsetToBase;

        public double FromBase(double value) => (value - OffsetToBase) / CoefficientToBase;

        /// <summary>Converts a value given in this unit into <paramref name="target"/>.</summary>
        public double ConvertTo(Unit target, double value)
        {
            if (target == null || ReferenceEquals(target, this))
                return value;
            if (target.Category != Category)
                throw new InvalidOperationException($"Cannot convert {FullName} to {target.FullName}");
            return target.FromBase(ToBase(value));
        }

        /// <summary>Converts a value given in this unit from <paramref name="source"/>.</summary>
        public double ConvertFrom(Unit source, double value) => source == null ? value : source.ConvertTo(this, value);

        public static double Convert(Unit from, Unit to, double value) => from == null ? value : from.ConvertTo(to, value);

        public override string ToString() => ShortName;
    }

    /// <summary>The host's unit table.</summary>
    public class UnitsCollection : IEnumerable<Unit>
    {
        public Unit FindUnit(int index) => Unit.Find(index);

        public IEnumerator<Unit> GetEnumerator() => Unit.All.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class StandardUnits
    {
        internal static void EnsureLoaded()
        {
            _ = Length.Millimeter; _ = Angle.Degree; _ = Pressure.Pascal; _ = Force.Newton; _ = Torque.NewtonMeter;
            _ = Power.Watt; _ = Temperature.CelsiusDegree; _ = AngularVelocity.RevolutionsPerMinute; _ = Time.Second;
            _ = Area.SquareMeter; _ = Velocity.MeterPerSecond; _ = Mass.Kilogram; _ = Density.KilogramPerCubicMeter;
            _ = Energy.Joule; _ = Volume.CubicMeter; _ = KinematicViscosity.SquareMeterPerSecond;
            _ = FlowRate.CubicMeterPerSecond; _ = BreakingStrength.Pascal; _ = TorsionalStrength.NewtonPerMeter;
            _ = MomentOfInertia.KilogramSquareMeter; _ = MomentOfInertiaForCrossSection.MeterToTheFourthPower; _ = ThermalExpansionCoefficient._1PerDegree;
        }

        /// <summary>Base unit: metre.</summary>
        public static class Length
        {
            public static readonly Unit Meter = new Unit(nameof(Length), "m", "meter", 1);
            public static readonly Unit Millimeter = new Unit(nameof(Length), "mm", "millimeter", 1e-3);
            public static readonly Unit Micrometer = new Unit(nameof(Length), "µm", "micrometer", 1e-6);
            public static readonly Unit Centimeter = new Unit(nameof(Length), "cm", "centimeter", 1e-2);
            public static readonly Unit Inch = new Unit(nameof(Length), "in", "inch", 0.0254);
            public static readonly Unit Foot = new Unit(nameof(Length), "ft", "foot", 0.3048);
        }

        /// <summary>Base unit: radian.</summary>
        public static class Angle
        {
            public static readonly Unit Radian = new Unit(nameof(Angle), "rad", "radian", 1);
            public static readonly Unit Degree = new Unit(nameof(Angle), "°", "degree", Math.PI / 180);
            public static readonly Unit Deg = Degree;
            public static readonly Unit Revolution = new Unit(nameof(Angle), "rev", "revolution", 2 * Math.PI);
        }

        /// <summary>Base unit: pascal.</summary>
        public static class Pressure
        {
            public static readonly Unit Pascal = new Unit(nameof(Pressure), "Pa", "pascal", 1);
            public static readonly Unit NewtonPerSquareMeter = new Unit(nameof(Pressure), "N/m²", "newton per square meter", 1);
            public static readonly Unit Megapascal = new Unit(nameof(Pressure), "MPa", "megapascal", 1e6);
        }

        /// <summary>Base unit: pascal.</summary>
        public static class BreakingStrength
        {
            public static readonly Unit Pascal = new Unit(nameof(BreakingStrength), "Pa", "pascal", 1);
            public static readonly Unit Megapascal = new Unit(nameof(BreakingStrength), "MPa", "megapascal", 1e6);
        }

        /// <summary>Base unit: newton.</summary>
        public static class Force
        {
            public static readonly Unit Newton = new Unit(nameof(Force), "N", "newton", 1);
            public static readonly Unit Kilonewton = new Unit(nameof(Force), "kN", "kilonewton", 1e3);
        }

        /// <summary>Base unit: newton metre.</summary>
        public static class Torque
        {
            public static readonly Unit NewtonMeter = new Unit(nameof(Torque), "N·m", "newton meter", 1);
            public static readonly Unit KilonewtonMeter = new Unit(nameof(Torque), "kN·m", "kilonewton meter", 1e3);
        }

        /// <summary>Base unit: watt.</summary>
        public static class Power
        {
            public static readonly Unit Watt = new Unit(nameof(Power), "W", "watt", 1);
            public static readonly Unit Kilowatt = new Unit(nameof(Power), "kW", "kilowatt", 1e3);
        }

        /// <summary>Base unit: kelvin.</summary>
        public static class Temperature
        {
            public static readonly Unit Kelvin = new Unit(nameof(Temperature), "K", "kelvin", 1);
            public static readonly Unit CelsiusDegree = new Unit(nameof(Temperature), "°C", "degree Celsius", 1, 273.15);
        }

        /// <summary>Base unit: radian per second.</summary>
        public static class AngularVelocity
        {
            public static readonly Unit RadianPerSecond = new Unit(nameof(AngularVelocity), "rad/s", "radian per second", 1);
            public static readonly Unit DegreePerSecond = new Unit(nameof(AngularVelocity), "°/s", "degree per second", Math.PI / 180);
            public static readonly Unit RevolutionsPerSecond = new Unit(nameof(AngularVelocity), "rps", "revolutions per second", 2 * Math.PI);
            public static readonly Unit RevolutionsPerMinute = new Unit(nameof(AngularVelocity), "rpm", "revolutions per minute", 2 * Math.PI / 60);
        }

        /// <summary>Base unit: second.</summary>
        public static class Time
        {
            public static readonly Unit Second = new Unit(nameof(Time), "s", "second", 1);
            public static readonly Unit Minute = new Unit(nameof(Time), "min", "minute", 60);
            public static readonly Unit Hour = new Unit(nameof(Time), "h", "hour", 3600);
        }

        /// <summary>Base unit: square metre.</summary>
        public static class Area
        {
            public static readonly Unit SquareMeter = new Unit(nameof(Area), "m²", "square meter", 1);
            public static readonly Unit SquareMillimeter = new Unit(nameof(Area), "mm²", "square millimeter", 1e-6);
        }

        /// <summary>Base unit: cubic metre.</summary>
        public static class Volume
        {
            public static readonly Unit CubicMeter = new Unit(nameof(Volume), "m³", "cubic meter", 1);
            public static readonly Unit CubicMillimeter = new Unit(nameof(Volume), "mm³", "cubic millimeter", 1e-9);
        }

        /// <summary>Base unit: metre per second.</summary>
        public static class Velocity
        {
            public static readonly Unit MeterPerSecond = new Unit(nameof(Velocity), "m/s", "meter per second", 1);
            public static readonly Unit MillimeterPerSecond = new Unit(nameof(Velocity), "mm/s", "millimeter per second", 1e-3);
            public static readonly Unit MeterPerMinute = new Unit(nameof(Velocity), "m/min", "meter per minute", 1.0 / 60);
        }

        /// <summary>Base unit: kilogram.</summary>
        public static class Mass
        {
            public static readonly Unit Kilogram = new Unit(nameof(Mass), "kg", "kilogram", 1);
            public static readonly Unit Gram = new Unit(nameof(Mass), "g", "gram", 1e-3);
            public static readonly Unit Milligram = new Unit(nameof(Mass), "mg", "milligram", 1e-6);
        }

        /// <summary>Base unit: kilogram per cubic metre.</summary>
        public static class Density
        {
            public static readonly Unit KilogramPerCubicMeter = new Unit(nameof(Density), "kg/m³", "kilogram per cubic meter", 1);
            public static readonly Unit GramPerCubicCentimeter = new Unit(nameof(Density), "g/cm³", "gram per cubic centimeter", 1e3);
        }

        /// <summary>Base unit: joule.</summary>
        public static class Energy
        {
            public static readonly Unit Joule = new Unit(nameof(Energy), "J", "joule", 1);
        }

        /// <summary>Base unit: square metre per second.</summary>
        public static class KinematicViscosity
        {
            public static readonly Unit SquareMeterPerSecond = new Unit(nameof(KinematicViscosity), "m²/s", "square meter per second", 1);
            public static readonly Unit SquareCentimeterPerSecond = new Unit(nameof(KinematicViscosity), "cm²/s", "square centimeter per second", 1e-4);
            public static readonly Unit SquareMillimeterPerSecond = new Unit(nameof(KinematicViscosity), "mm²/s", "square millimeter per second", 1e-6);
        }

        /// <summary>Base unit: cubic metre per second.</summary>
        public static class FlowRate
        {
            public static readonly Unit CubicMeterPerSecond = new Unit(nameof(FlowRate), "m³/s", "cubic meter per second", 1);
        }

        /// <summary>Base unit: newton per metre.</summary>
        public static class TorsionalStrength
        {
            public static readonly Unit NewtonPerMeter = new Unit(nameof(TorsionalStrength), "N/m", "newton per meter", 1);
            public static readonly Unit NewtonPerMillimeter = new Unit(nameof(TorsionalStrength), "N/mm", "newton per millimeter", 1e3);
        }

        /// <summary>Base unit: kilogram square metre.</summary>
        public static class MomentOfInertia
        {
            public static readonly Unit KilogramSquareMeter = new Unit(nameof(MomentOfInertia), "kg·m²", "kilogram square meter", 1);
        }

        /// <summary>Base unit: metre to the fourth power (second moment of area of a cross-section).</summary>
        public static class MomentOfInertiaForCrossSection
        {
            public static readonly Unit MeterToTheFourthPower = new Unit(nameof(MomentOfInertiaForCrossSection), "m⁴", "meter to the fourth power", 1);
            public static readonly Unit MillimeterToTheFourthPower = new Unit(nameof(MomentOfInertiaForCrossSection), "mm⁴", "millimeter to the fourth power", 1e-12);
        }

        /// <summary>Base unit: 1/K.</summary>
        public static class ThermalExpansionCoefficient
        {
            public static readonly Unit _1PerDegree = new Unit(nameof(ThermalExpansionCoefficient), "1/°C", "per degree", 1);
        }
    }
}
