/*
 * Converts input parameters that carry their own units into the SI units used by the shaft
 * calculations. Static readonly fields name the target unit for each quantity. The two Convert
 * overloads, one per parameter type, map a UnitType to one of these fields and convert the
 * parameter's value from its own unit with Unit.Convert. A UnitType without a mapping yields 0
 * rather than an error.
 */
using System;
using TFlex.Model.Units;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Shaft
{
    static class ShaftUnitsConverter
    {
        #region Object Varriables
        /// <summary>
        /// These target units are fixed once, at type initialisation; Deflection is in micrometres
        /// rather than metres.
        /// </summary>
        public static readonly Unit Length = TFlex.Model.Units.StandardUnits.Length.Meter;
        public static readonly Unit PointForce = Force.Newton;
        public static readonly Unit ContiniousForce = TorsionalStrength.NewtonPerMeter;
        public static readonly Unit Density = TFlex.Model.Units.StandardUnits.Density.KilogramPerCubicMeter;
        public static readonly Unit InertiaMoment = MomentOfInertia.KilogramSquareMeter;
        public static readonly Unit Moment = Torque.NewtonMeter;
        public static readonly Unit BendingMoment = Torque.NewtonMeter;
        public static readonly Unit ElastityModulus = Pressure.Pascal;
        public static readonly Unit RigidityModulus = Pressure.Pascal;
        public static readonly Unit Stress = Pressure.Pascal;
        public static readonly Unit Angle = TFlex.Model.Units.StandardUnits.Angle.Radian;
        public static readonly Unit Deflection = TFlex.Model.Units.StandardUnits.Length.Micrometer;
        public static readonly Unit ShearForce = Force.Newton;
        #endregion
        #region Conversion Methods
        /// <summary>
        /// Конвертирует число в систему СИ, описываемое данным типом
        /// </summary>
        /// <param name="type">Тип входного значения</param>
        /// <param name="parameter">Входное значение</param>
        /// <returns>Значение, приведенное к СИ</returns>
        public static double Convert(UnitType type, DoubleUnitParameter parameter)
        {
            // Eight UnitType values are mapped here, and any other value leaves SIUnit null.
            Unit SIUnit = null;
            switch (type)
            {
                case UnitType.Length:
                    SIUnit = Length;
                    break;
                case UnitType.PointForce:
                    SIUnit = PointForce;
                    break;
                case UnitType.ContiniousForce:
                    SIUnit = ContiniousForce;
                    break;
                case UnitType.Density:
                    SIUnit = Density;
                    break;
                case UnitType.InertiaMoment:
                    SIUnit = InertiaMoment;
                    break;
                case UnitType.Moment:
                    SIUnit = Moment;
                    break;
                case UnitType.ElastityModulus:
                    SIUnit = ElastityModulus;
                    break;
                case UnitType.RigidityModulus:
                    SIUnit = RigidityModulus;
                    break;
                default:
                    break;
            }
            // With no mapping the method returns 0 without reading parameter. A mapped value
            // converts from its own unit; e.g. 250 millimetres with UnitType.Length gives 0.25.
            if (SIUnit != null)
                return Unit.Convert(parameter.Unit, SIUnit, parameter.Value);
            else
                return 0;
        }
        /// <summary>
        /// Конвертирует число в систему СИ, описываемое данным типом
        /// </summary>
        /// <param name="type">Тип входного значения</param>
        /// <param name="parameter">Входное значение</param>
        /// <returns>Значение, приведенное к СИ</returns>
        public static double Convert(UnitType type, RealParameter parameter)
        {
            // Uses the same mapping as the DoubleUnitParameter overload, so a new UnitType must be
            // added to both switches to convert alike for both parameter types.
            Unit SIUnit = null;
            switch (type)
            {
                case UnitType.Length:
                    SIUnit = Length;
                    break;
                case UnitType.PointForce:
                    SIUnit = PointForce;
                    break;
                case UnitType.ContiniousForce:
                    SIUnit = ContiniousForce;
                    break;
                case UnitType.Density:
                    SIUnit = Density;
                    break;
                case UnitType.InertiaMoment:
                    SIUnit = InertiaMoment;
                    break;
                case UnitType.Moment:
                    SIUnit = Moment;
                    break;
                case UnitType.ElastityModulus:
                    SIUnit = ElastityModulus;
                    break;
                case UnitType.RigidityModulus:
                    SIUnit = RigidityModulus;
                    break;
                default:
                    break;
            }
            // Unmapped types again return 0, and mapped ones convert parameter.Value from
            // parameter.Unit; e.g. 2 kN with UnitType.PointForce gives 2000.
            if (SIUnit != null)
                return Unit.Convert(parameter.Unit, SIUnit, parameter.Value);
            else
                return 0;
        }
        #endregion
    }
}
