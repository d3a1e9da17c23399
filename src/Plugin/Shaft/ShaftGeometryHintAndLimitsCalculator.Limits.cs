namespace TFlex.Gears.Plugin.Shaft
{
    internal partial class ShaftGeometryHintAndLimitsCalculator
    {
        /// <summary>
        /// Allowed range of one step parameter, read from the fields that ParameterConditionCalculation
        /// sets (_currentStep, CurrentParameter, _isExternal, _isInternalLonger). Lengths and
        /// diameters are compared in millimetres, angles in degrees.
        /// </summary>
        protected override ParameterInputCharacteristics SetParameterConditions<T>(T type)
        {
            var input = new ParameterInputCharacteristics();
            if (!(type is ShaftGeometryParameters param) || CurrentParameter == null)
            {
                input.MessageAllowed = false;
                return input;
            }

            // The side number has no unit and is compared as it is.
            input.CurrentValue = param == ShaftGeometryParameters.SideNumber
                ? CurrentParameter.Value
                : IsAngle(param) ? CurrentParameter.In_deg() : CurrentParameter.In_mm();

            switch (param)
            {
                case ShaftGeometryParameters.StartBindingOffset:
                case ShaftGeometryParameters.EndBindingOffset:
                case ShaftGeometryParameters.GeometryBeginOffset:
                case ShaftGeometryParameters.RotationAngle:
                    input.AnyDoubleValue();
                    break;

                case ShaftGeometryParameters.StepLength:
                    Positive(input);
                    // The free bore step takes whatever length is left, so it is not checked.
                    if (IsFreeStep)
                        input.MessageAllowed = false;
                    // A bore step may not run past the shaft: while the bore steps together are
                    // longer than the shaft, its length is limited to the room that is left.
                    if (internalLengthActive && _isInternalLonger)
                    {
                        input.EndValue = bee<ShaftGeometryParameters>();
                        input.EndIncluded = true;
                        input.HintReqiured = true;
                    }
                    break;

                case ShaftGeometryParameters.SideNumber:
                    // A polygon has at least three sides.
                    input.GreaterThanZero();
                    input.StartValue = 3;
                    break;

                case ShaftGeometryParameters.MultyangleRounding:
                case ShaftGeometryParameters.CenterHoleInputRounding_R:
                    input.GreaterThanZero();
                    break;

                case ShaftGeometryParameters.InternalDiameter:
                    // The inscribed circle of a polygon lies inside its circumscribed circle.
                    Positive(input);
                    LimitBelow(input, ShaftGeometryParameters.OuterDiameter);
                    break;
                case ShaftGeometryParameters.OuterDiameter:
                    Positive(input);
                    LimitAbove(input, ShaftGeometryParameters.InternalDiameter);
                    break;

                case ShaftGeometryParameters.InnerDiameterLeftDiskForm:
                    Positive(input);
                    LimitBelow(input, ShaftGeometryParameters.OuterDiameterLeftDiskForm);
                    break;
                case ShaftGeometryParameters.OuterDiameterLeftDiskForm:
                    Positive(input);
                    LimitAbove(input, ShaftGeometryParameters.InnerDiameterLeftDiskForm);
                    break;
                case ShaftGeometryParameters.InnerDiameterRightDiskForm:
                    Positive(input);
                    LimitBelow(input, ShaftGeometryParameters.OuterDiameterRightDiskForm);
                    break;
                case ShaftGeometryParameters.OuterDiameterRightDiskForm:
                    Positive(input);
                    LimitAbove(input, ShaftGeometryParameters.InnerDiameterRightDiskForm);
                    break;

                case ShaftGeometryParameters.FrontConeSmallDiameterBevelWorpiece:
                    Positive(input);
                    LimitBelow(input, ShaftGeometryParameters.FrontConeGreaterDiameterBevelWorpiece);
                    break;
                case ShaftGeometryParameters.FrontConeGreaterDiameterBevelWorpiece:
                    Positive(input);
                    LimitAbove(input, ShaftGeometryParameters.FrontConeSmallDiameterBevelWorpiece);
                    break;

                case ShaftGeometryParameters.CenterHoleInputDiameter_d:
                    Positive(input);
                    LimitBelow(input, ShaftGeometryParameters.CenterHoleInputDiameter_D);
                    break;
                case ShaftGeometryParameters.CenterHoleInputDiameter_D:
                    Positive(input);
                    LimitAbove(input, ShaftGeometryParameters.CenterHoleInputDiameter_d);
                    break;

                case ShaftGeometryParameters.AngleLeftDiskForm:
                case ShaftGeometryParameters.AngleRightDiskForm:
                case ShaftGeometryParameters.LeftEdgeCylinderRelatedAngle:
                case ShaftGeometryParameters.LeftEdgeFaceRelatedAngle:
                case ShaftGeometryParameters.RigthEdgeCylinderRelatedAngle:
                case ShaftGeometryParameters.RigthEdgeFaceRelatedAngle:
                    // A slope or tool-out angle lies between 0° and 90°; 0° itself is allowed for
                    // a disk form without a slope.
                    input.StartValue = 0;
                    input.StartIncluded = IsDiskAngle(param);
                    input.EndValue = 90;
                    input.EndIncluded = false;
                    input.HintReqiured = true;
                    break;

                case ShaftGeometryParameters.BackConeAngleBevelWorpiece:
                case ShaftGeometryParameters.FrontConeAngleBevelWorpiece:
                case ShaftGeometryParameters.InnerConeAngleBevelWorpiece:
                case ShaftGeometryParameters.PitchConeAngleBevelWorpiece:
                    input.StartValue = 0;
                    input.StartIncluded = false;
                    input.EndValue = 90;
                    input.EndIncluded = true;
                    input.HintReqiured = true;
                    break;

                case ShaftGeometryParameters.ConeAngle:
                case ShaftGeometryParameters.BlindHoleStepConeAngle:
                case ShaftGeometryParameters.CenterHoleInputAlpha:
                case ShaftGeometryParameters.CenterHoleInputAlpha1:
                case ShaftGeometryParameters.CenterHoleInputAlpha2:
                case ShaftGeometryParameters.CenterHoleInputAlpha3:
                case ShaftGeometryParameters.CenterHoleInputBottomAngle:
                    // A cone's full angle lies strictly between 0° and 180°.
                    input.StartValue = 0;
                    input.StartIncluded = false;
                    input.EndValue = 180;
                    input.EndIncluded = false;
                    input.HintReqiured = true;
                    break;

                default:
                    // Edge sizes may be 0, as for the edges without parameters; every other
                    // length or diameter has to be positive.
                    if (param >= ShaftGeometryParameters.LeftEdgeOffsetFromRelatedFace
                        && param <= ShaftGeometryParameters.RigthEdgeToothOrThreadBottomDiameter)
                        input.GreaterThanZero();
                    else
                        Positive(input);
                    break;
            }

            return input;
        }

        private static bool IsDiskAngle(ShaftGeometryParameters param)
            => param == ShaftGeometryParameters.AngleLeftDiskForm || param == ShaftGeometryParameters.AngleRightDiskForm;

        private static bool IsAngle(ShaftGeometryParameters param)
        {
            switch (param)
            {
                case ShaftGeometryParameters.ConeAngle:
                case ShaftGeometryParameters.RotationAngle:
                case ShaftGeometryParameters.LeftEdgeCylinderRelatedAngle:
                case ShaftGeometryParameters.LeftEdgeFaceRelatedAngle:
                case ShaftGeometryParameters.RigthEdgeCylinderRelatedAngle:
                case ShaftGeometryParameters.RigthEdgeFaceRelatedAngle:
                case ShaftGeometryParameters.BackConeAngleBevelWorpiece:
                case ShaftGeometryParameters.FrontConeAngleBevelWorpiece:
                case ShaftGeometryParameters.InnerConeAngleBevelWorpiece:
                case ShaftGeometryParameters.PitchConeAngleBevelWorpiece:
                case ShaftGeometryParameters.AngleLeftDiskForm:
                case ShaftGeometryParameters.AngleRightDiskForm:
                case ShaftGeometryParameters.BlindHoleStepConeAngle:
                case ShaftGeometryParameters.CenterHoleInputAlpha:
                case ShaftGeometryParameters.CenterHoleInputBottomAngle:
                case ShaftGeometryParameters.CenterHoleInputAlpha1:
                case ShaftGeometryParameters.CenterHoleInputAlpha2:
                case ShaftGeometryParameters.CenterHoleInputAlpha3:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The bore step with id 0 is the free step: with no bore its diameter and length are 0.
        /// </summary>
        private bool IsFreeStep => internalLengthActive && _currentStep?.Id == ShaftStepInput.InternalDependentStepId;

        /// <summary>
        /// Strictly greater than zero; the free bore step may also be 0.
        /// </summary>
        private void Positive(ParameterInputCharacteristics input)
        {
            input.GreaterThanZero();
            input.StartIncluded = IsFreeStep;
        }

        /// <summary>
        /// The value must stay below the other parameter of the same step, when that one is set.
        /// </summary>
        private void LimitBelow(ParameterInputCharacteristics input, ShaftGeometryParameters other)
        {
            double value = OtherInMillimeters(other);
            if (value > 0)
            {
                input.EndValue = value;
                input.EndIncluded = false;
                input.HintReqiured = true;
            }
        }

        /// <summary>
        /// The value must stay above the other parameter of the same step, when that one is set.
        /// </summary>
        private void LimitAbove(ParameterInputCharacteristics input, ShaftGeometryParameters other)
        {
            double value = OtherInMillimeters(other);
            if (value > 0)
            {
                input.StartValue = value;
                input.StartIncluded = false;
            }
        }

        private double OtherInMillimeters(ShaftGeometryParameters other)
        {
            RealParameter parameter = ShaftInputParameters.GetParameter(other, _currentStep);
            return parameter == null ? 0 : parameter.In_mm();
        }
    }
}
