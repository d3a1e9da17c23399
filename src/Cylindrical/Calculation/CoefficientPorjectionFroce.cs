/*
 * Computes a force projection coefficient for one radius: sin φ, written as cos(π/2 − φ), where φ
 * comes from AngleBetweenRadiusAndGearingLine.CalculateAngle, times the cosine of
 * RadToothLeaningAngle. For example, φ = 90° with no lean gives 1. A radius of zero or less yields
 * 0 without computing the angle.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчета коэффициента проецирования силы
    /// </summary>
    class CoefficientPorjectionFroce
    {
        public static double CalculateCoeff(EstimatedParameters estimatedParameters, GearingBorders gearingBorders, AnalysisType typeObject, double radius,
            double xCoordinate)
        {
            double coeff;

            if (radius > 0)
            {
                double phiGearingAngle = AngleBetweenRadiusAndGearingLine.CalculateAngle(gearingBorders, typeObject, xCoordinate, radius);

                coeff = Math.Cos(Math.PI / 2 - phiGearingAngle) * Math.Cos(estimatedParameters.RadToothLeaningAngle);
            } else
            {
                coeff = 0;
            }

            return coeff;
        }
    }
}
