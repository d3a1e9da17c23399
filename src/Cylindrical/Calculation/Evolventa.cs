/*
 * Computes one point of an involute flank at the requested radius. It takes the pinion or gear
 * values from EvolInputData, then either evaluates the involute in closed form (Analytical) or
 * places a polar point at the half-angle of tooth thickness taken from AdjustedToothThickness
 * (Numerical). The rotation type sets which flank is drawn. The gear of an internal pair is
 * mirrored by reversing that sign. The result is a 1×2 array with x at [0,0] and y at [0,1]; it
 * stays (0, 0) if the calculation type is neither of the two handled.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class Evolventa
    {
        public static double[,] Coordinates(EvolInputData ped, GeneralUtils.Type gearingType, AnalysisType typeObject, TypeRotation typeRotation, double rotationAngle, double radiusVector)
        {
            double pitchDiameter, basicDiameter, tanPressAngle, pressAngle, thicknessAngle;
            TypeCalculationEvol typeCalculation;
            GeometricCalculationStandard geometricCalculationStandard;
            double offset, teethNumber;
            // Left gives +1 and Right gives −1. Any other rotation keeps the default of +1.
            double sign = 1;
            if (typeRotation == TypeRotation.Left)
            {
                sign = 1;
            }
            else if (typeRotation == TypeRotation.Right)
            {
                sign = -1;
            }
            // Used only for the internal gear, where the flank faces the opposite way.
            double mirrorSign = -sign;
            // The gear values are used for every object that is not the pinion.
            if (typeObject == AnalysisType.Pinion)
            {
                pitchDiameter = ped.PitchDiameter.Pinion;
                basicDiameter = ped.BasicDiameter.Pinion;
                tanPressAngle = ped.TanPresseAngle.Pinion;
                pressAngle = ped.PresseAngle.Pinion;
                thicknessAngle = ped.ThicknessAngle.Pinion;
                typeCalculation = ped.TypeCalculationEvol;
                geometricCalculationStandard = ped.GeometricCalculationStandard;
                offset = ped.Offset.Pinion;
                teethNumber = ped.TeethNumber.Pinion;

            }
            else
            {
                pitchDiameter = ped.PitchDiameter.Gear;
                basicDiameter = ped.BasicDiameter.Gear;
                tanPressAngle = ped.TanPresseAngle.Gear;
                pressAngle = ped.PresseAngle.Gear;
                thicknessAngle = ped.ThicknessAngle.Gear;
                typeCalculation = ped.TypeCalculationEvol;
                geometricCalculationStandard = ped.GeometricCalculationStandard;
                offset = ped.Offset.Gear;
                teethNumber = ped.TeethNumber.Gear;
            }

            double[,] evolLineSet = new double[1, 2];

            //Точка на делительной окружности.
            double angleForEvolventa = (AdjustedToothThickness.TangentThickness(tanPressAngle, pressAngle, pitchDiameter, teethNumber, offset, 2 * radiusVector, gearingType, typeObject, geometricCalculationStandard)) / (2 * radiusVector);

            if (gearingType == GeneralUtils.Type.Internal && typeObject == AnalysisType.Gear)
            {
                // Standard involute x = rb(sin θ − γ cos θ), y = rb(cos θ + γ sin θ), with θ = γ
                // plus the rotation. Here half of thicknessAngle is added instead of subtracted,
                // to mirror the flank.
                if (typeCalculation == TypeCalculationEvol.Analytical)
                {
                    evolLineSet[0, 0] = ((basicDiameter / 2) * (Math.Sin(mirrorSign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle + mirrorSign * thicknessAngle / 2)) - mirrorSign * GammaToRv(basicDiameter, radiusVector) * Math.Cos(mirrorSign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle + mirrorSign * thicknessAngle / 2))));

                    evolLineSet[0, 1] = ((basicDiameter / 2) * (Math.Cos(mirrorSign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle + mirrorSign * thicknessAngle / 2)) + mirrorSign * GammaToRv(basicDiameter, radiusVector) * Math.Sin(mirrorSign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle + mirrorSign * thicknessAngle / 2))));
                }
                else if (typeCalculation == TypeCalculationEvol.Numerical)
                {
                    // Polar point at radius radiusVector, offset from rotationAngle by the half
                    // thickness angle on the side chosen by the sign.
                    evolLineSet[0, 0] = (Math.Sin(rotationAngle - sign * angleForEvolventa) * radiusVector);
                    evolLineSet[0, 1] = (Math.Cos(rotationAngle - sign * angleForEvolventa) * radiusVector);
                }
            }
            else
            {
                if (typeCalculation == TypeCalculationEvol.Analytical)
                {
                    // Same involute form with sign and minus half of thicknessAngle. For a
                    // radiusVector equal to the base radius, γ is 0 and the point lies on the base
                    // circle at the flank's start angle.
                    evolLineSet[0, 0] = ((basicDiameter / 2) * (Math.Sin(sign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle - sign * thicknessAngle / 2)) - sign * GammaToRv(basicDiameter, radiusVector) * Math.Cos(sign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle - sign * thicknessAngle / 2))));

                    evolLineSet[0, 1] = ((basicDiameter / 2) * (Math.Cos(sign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle - sign * thicknessAngle / 2)) + sign * GammaToRv(basicDiameter, radiusVector) * Math.Sin(sign * GammaToRv(basicDiameter, radiusVector) + (rotationAngle - sign * thicknessAngle / 2))));
                }
                else if (typeCalculation == TypeCalculationEvol.Numerical)
                {
                    evolLineSet[0, 0] = (Math.Sin(rotationAngle - sign * angleForEvolventa) * radiusVector);
                    evolLineSet[0, 1] = (Math.Cos(rotationAngle - sign * angleForEvolventa) * radiusVector);
                }
            }

            return evolLineSet;
        }
        /// <summary>
        /// Returns the unrolled angle γ = tan(acos(rb/r)). For base diameter 40 and radius 25,
        /// acos(0.8) ≈ 0.6435 and γ = 0.75, and rb·√(1+γ²) = 20·1.25 = 25 recovers the radius. For
        /// a radius below the base radius the Acos argument is above 1 and the result is NaN.
        /// </summary>
        public static double GammaToRv(double basicDiameter, double radiusVector)
        {
            //Формула определения развертки окружности
            return (Math.Tan(Math.Acos(basicDiameter / (2 * radiusVector))));
        }
    }
}
