/*
 * Builds an allowed value range and out-of-range messages for every geometry parameter of a spline
 * joint input. Recalculate creates one HintMessageResultSplineGeometry per
 * SplineGeometryParameters value, each fed the ParameterInputCharacteristics from
 * SetParameterConditions, then copies their message strings into Messages. A range is set in the
 * parameter's own unit. A cross-limit between two diameters is read in millimetres through
 * InMillimeters and converted back. The results hold the values read at the last Recalculate, so
 * it has to run again after the input changes.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Класс проверки диапазонов значения геометрических параметров
    /// </summary>
    internal class SplineGeometryHintAndLimitsCalculator : HintAndLimitsCalculatorBase
    {
        #region Fields

        /// <summary>
        /// Список результатов
        /// </summary>
        private List<HintMessageResultSplineGeometry> Results;

        /// <summary>
        /// Тип шлицевого соединения
        /// </summary>
        private SplineType _splineType => _splineInput.GeometricProperties.SplineType;

        /// <summary>
        /// Объект входных данных
        /// </summary>
        private readonly SplineJointInput _splineInput;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves _splineInput and Results null; GetCalculation then falls back to an empty result
        /// instead of failing.
        /// </summary>
        public SplineGeometryHintAndLimitsCalculator ()
        {
        }
        public SplineGeometryHintAndLimitsCalculator ( SplineJointInput splineInput ): base ()
        {
            _splineInput = splineInput;
            // Runs at construction so results and messages are ready as soon as the object exists.
            Recalculate ();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Пересчет сообщений и результатов
        /// </summary>
        internal override void Recalculate ()
        {
            // A fresh list on each call, so a repeated Recalculate replaces the previous results
            // instead of appending a second set.
            Results = new List<HintMessageResultSplineGeometry> ();
            ParameterConditionCalculation ();

            // Runs after the results are filled, because it only copies messages the new results
            // already hold.
            LoadParameterMessages ();
        }

        /// <summary>
        /// Вычисление диапазонов параметров
        /// </summary>
        private void ParameterConditionCalculation ()
        {
            // Every enum value gets a result, including parameters the current spline type does
            // not use; those end up with MessageAllowed false in SetParameterConditions.
            SplineGeometryParameters[] paramArr = GeneralUtils.Utils.GetEnumArray<SplineGeometryParameters> ();

            foreach( SplineGeometryParameters param in paramArr )
            {
                ParameterInputCharacteristics paramCharact = SetParameterConditions ( param );

                // Each result gets the input and the parameter kind so it can look up its own
                // parameter and description when it builds its message.
                Results.Add ( new HintMessageResultSplineGeometry ( paramCharact, _splineInput, param ) );
            }
        }
        /// <summary>
        /// Range of one geometry parameter, in the parameter's own unit. A parameter that the
        /// current spline type does not use gets no range and no message. Limits that depend on
        /// another parameter are applied only while that parameter is set (greater than zero).
        /// </summary>
        protected override ParameterInputCharacteristics SetParameterConditions<T>(T type)
        {
            var result = new ParameterInputCharacteristics();
            // Any T that is not a SplineGeometryParameters value gets default characteristics with
            // no limits applied.
            if (!(type is SplineGeometryParameters param))
            {
                return result;
            }

            // A null _splineInput also gives a null parameter, so the parameter is treated as
            // unused.
            InputParameter parameter = _splineInput?.GetParameter(param);
            if (parameter == null)
            {
                result.MessageAllowed = false;
                return result;
            }

            // A parameter type that ValueOf does not recognise reads as 0.
            result.CurrentValue = ValueOf(parameter);
            // Null for parameters without a unit; their limits are then used as raw numbers.
            Unit unit = UnitOf(parameter);

            switch (param)
            {
                case SplineGeometryParameters.RotationAngle:
                case SplineGeometryParameters.InvoluteOffset:
                    // No bounds at all, so negative values are accepted too.
                    result.AnyDoubleValue();
                    break;

                case SplineGeometryParameters.StraightTeethNumber:
                case SplineGeometryParameters.InvoluteTeethNumber:
                case SplineGeometryParameters.SerrationTeethNumber:
                    // At least one tooth.
                    result.GreaterThanZero();
                    // Assigned after GreaterThanZero so it replaces that call's lower bound;
                    // reversing the two lines would lose it.
                    result.StartValue = 1;
                    break;

                case SplineGeometryParameters.StraightShaftToothRootDiameter:
                    result.GreaterThanZero();
                    // Example: with the tip diameter at 50 mm, the end becomes 50 mm, exclusive.
                    // With the tip at 0 (unset or unused), only the lower bound from
                    // GreaterThanZero remains.
                    LimitBelow(result, SplineGeometryParameters.StraightShaftToothTipDiameter, unit);
                    break;
                case SplineGeometryParameters.StraightShaftToothTipDiameter:
                    // LimitAbove calls GreaterThanZero itself, so these cases need no separate
                    // call.
                    LimitAbove(result, SplineGeometryParameters.StraightShaftToothRootDiameter, unit);
                    break;
                case SplineGeometryParameters.StraightHubToothTipDiameter:
                    result.GreaterThanZero();
                    // For the hub the relation is reversed: the tip diameter stays below the hub
                    // root diameter.
                    LimitBelow(result, SplineGeometryParameters.StraightHubToothRootDiameter, unit);
                    break;
                case SplineGeometryParameters.StraightHubToothRootDiameter:
                    LimitAbove(result, SplineGeometryParameters.StraightHubToothTipDiameter, unit);
                    break;
                case SplineGeometryParameters.StraightShaftTeethWidth:
                    {
                        result.GreaterThanZero();
                        // Neighbouring teeth must not overlap on the root circle: the width stays
                        // below the chord of one pitch, d·sin(π/z).
                        double rootDiameter = InMillimeters(SplineGeometryParameters.StraightShaftToothRootDiameter);
                        // The tooth count is read as a raw number, with no unit conversion.
                        double teethNumber = ValueOf(_splineInput.GetParameter(SplineGeometryParameters.StraightTeethNumber));
                        // A root diameter of 0 means it is not set. One tooth would give sin(π) =
                        // 0, an empty range, and zero teeth would divide by zero, so both are
                        // skipped.
                        if (rootDiameter > 0 && teethNumber >= 2)
                        {
                            // Example: root diameter 46 mm and 8 teeth give 46 · sin(22.5°) ≈
                            // 17.60 mm as the exclusive upper limit, then converted to the width's
                            // unit.
                            SetEnd(result, rootDiameter * Math.Sin(Math.PI / teethNumber), unit);
                        }
                        break;
                    }

                case SplineGeometryParameters.InvoluteShaftRootDiameter:
                    result.GreaterThanZero();
                    LimitBelow(result, SplineGeometryParameters.InvoluteShaftTipDiameter, unit);
                    break;
                case SplineGeometryParameters.InvoluteShaftTipDiameter:
                    LimitAbove(result, SplineGeometryParameters.InvoluteShaftRootDiameter, unit);
                    break;
                case SplineGeometryParameters.InvoluteHubTipDiameter:
                    result.GreaterThanZero();
                    LimitBelow(result, SplineGeometryParameters.InvoluteHubRootDiameter, unit);
                    break;
                case SplineGeometryParameters.InvoluteHubRootDiameter:
                    LimitAbove(result, SplineGeometryParameters.InvoluteHubTipDiameter, unit);
                    break;

                case SplineGeometryParameters.SerrationHubRootDiameterByRounding:
                    // Only a lower limit, the hub tip diameter; no upper limit is set for this
                    // diameter.
                    LimitAbove(result, SplineGeometryParameters.SerrationHubTipDiameter, unit);
                    break;

                case SplineGeometryParameters.InvolutePressureAngle:
                case SplineGeometryParameters.ShaftRootChamferAngle:
                case SplineGeometryParameters.ShaftTipChamferAngle:
                case SplineGeometryParameters.HubRootChamferAngle:
                case SplineGeometryParameters.HubTipChamferAngle:
                    // Example: if the angle parameter is kept in radians, the exclusive end of 90°
                    // becomes about 1.5708.
                    SetAngleRange(result, 90, unit);
                    break;
                case SplineGeometryParameters.SerrationShaftToothAngle:
                    // The shaft tooth angle may reach up to but not including 180°.
                    SetAngleRange(result, 180, unit);
                    break;

                // Lengths, diameters, module, widths, roundings and chamfer lengths.
                default:
                    result.GreaterThanZero();
                    break;
            }

            // A range closed on both sides is shown to the user as a hint.
            result.HintReqiured = !double.IsInfinity(result.StartValue) && !double.IsInfinity(result.EndValue);

            return result;
        }

        /// <summary>
        /// Strictly between 0 and maxDegrees, converted to the parameter's unit (degrees when it
        /// has none).
        /// </summary>
        private static void SetAngleRange(ParameterInputCharacteristics result, double maxDegrees, Unit unit)
        {
            result.StartValue = 0;
            // Both ends are exclusive, so exactly 0 and exactly the maximum are reported as out of
            // range.
            result.StartIncluded = false;
            result.EndValue = unit == null ? maxDegrees : StandardUnits.Angle.Degree.ConvertTo(unit, maxDegrees);
            result.EndIncluded = false;
        }

        /// <summary>
        /// The value must stay below the other (set) diameter.
        /// </summary>
        private void LimitBelow(ParameterInputCharacteristics result, SplineGeometryParameters other, Unit unit)
        {
            // InMillimeters returns 0 for an unset or unused diameter, so the cross-limit is
            // skipped and the range stays open on that side.
            double otherValue = InMillimeters(other);
            if (otherValue > 0)
            {
                SetEnd(result, otherValue, unit);
            }
        }

        /// <summary>
        /// The value must stay above the other (set) diameter.
        /// </summary>
        private void LimitAbove(ParameterInputCharacteristics result, SplineGeometryParameters other, Unit unit)
        {
            // Applied first so a positive lower bound exists even when the other diameter is
            // unset; a set value then overrides it.
            result.GreaterThanZero();
            double otherValue = InMillimeters(other);
            if (otherValue > 0)
            {
                // The millimetre value goes back into this parameter's unit; for example, another
                // diameter of 50 mm becomes 5 if this parameter is in centimetres. With no unit,
                // the millimetre figure is used as is.
                result.StartValue = unit == null ? otherValue : StandardUnits.Length.Millimeter.ConvertTo(unit, otherValue);
                result.StartIncluded = false;
            }
        }

        private static void SetEnd(ParameterInputCharacteristics result, double valueMm, Unit unit)
        {
            // Same conversion as in LimitAbove, applied to the exclusive upper bound.
            result.EndValue = unit == null ? valueMm : StandardUnits.Length.Millimeter.ConvertTo(unit, valueMm);
            result.EndIncluded = false;
        }

        /// <summary>
        /// Value of a length parameter in millimetres; 0 when the parameter is not used.
        /// </summary>
        private double InMillimeters(SplineGeometryParameters type)
        {
            InputParameter parameter = _splineInput.GetParameter(type);
            Unit unit = UnitOf(parameter);
            double value = ValueOf(parameter);
            // A parameter with no unit is taken to already be in millimetres.
            return unit == null ? value : unit.ConvertTo(StandardUnits.Length.Millimeter, value);
        }

        private static double ValueOf(InputParameter parameter)
        {
            // A null parameter matches no case and gives 0. That is what lets InMillimeters report
            // an unused parameter as 0.
            switch (parameter)
            {
                case IntParameter intParameter:
                    return intParameter.Value;
                case DoubleParameter doubleParameter:
                    return doubleParameter.Value;
                case RealParameter realParameter:
                    return realParameter.Value;
                default:
                    return 0;
            }
        }

        private static Unit UnitOf(InputParameter parameter)
        {
            switch (parameter)
            {
                // DoubleUnitParameter is checked before RealParameter; any other type, and null,
                // has no unit.
                case DoubleUnitParameter unitParameter:
                    return unitParameter.Unit;
                case RealParameter realParameter:
                    return realParameter.Unit;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Вывод сообщений о параметрах
        /// </summary>
        protected override void LoadParameterMessages ()
        {
            // Cleared first so repeated calls do not duplicate messages.
            Messages.Clear();

            foreach ( HintMessageResultSplineGeometry res in Results )
            {
                foreach ( string msg in res.Messages )
                {
                    // Both flags are set to whether the result is out of range, so any message
                    // from an in-range result has both flags false.
                    ResultMessage message = new ResultMessage ( msg, !res.IsInRange, !res.IsInRange );
                    Messages.Add ( message );
                }
            }
        }

        /// <summary>
        /// Получить результат вычислений определенного типа параметра
        /// </summary>
        /// <param name="paramType"> Входной параметр </param>
        /// <returns> Определенный объект сообщений и результата</returns>
        internal HintMessageResultSplineGeometry GetCalculation ( SplineGeometryParameters paramType )
                                                            => Results?.Find(it => it.IsThisType(paramType)) ?? new HintMessageResultSplineGeometry ();
        #endregion
    }
}
