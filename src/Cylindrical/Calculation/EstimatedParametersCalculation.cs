/*
 * Builds an EstimatedParameters object from the dialog input. Angles are converted to radians, and
 * profile coefficients are taken from the contour input, with the dedendum coefficient derived
 * unless the contour standard is User. The matching heights come from multiplying those
 * coefficients by the module. The transverse pressure angle is then computed by the selected
 * geometric standard, and the normal, transverse and axial pitches follow from module and helix
 * angle.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class EstimatedParametersCalculation
    {
        /// <summary>
        /// Both angles are multiplied by koefPi and then passed to Math trigonometric functions, so
        /// koefPi must convert the dialog's angle unit into radians (π/180 for degrees).
        /// </summary>
        public EstimatedParameters Calculate(DialogData data, double koefPi)
        {
            EstimatedParameters estimatedParameters = new EstimatedParameters();

            estimatedParameters.RadToothLeaningAngle = data.ToothLeaningAngle * koefPi;
            estimatedParameters.RadPressureAngle = data.ContourInput.PressureAngle * koefPi;
            estimatedParameters.Module = data.Module;

            estimatedParameters.RadialGapCoefficient = data.ContourInput.RadialBacklashCoefficient;
            estimatedParameters.HaCoefficient = data.ContourInput.BoundaryToothDepthCoefficient;
            // HiCoefficient is always twice HaCoefficient, whatever the contour standard.
            estimatedParameters.HiCoefficient = estimatedParameters.HaCoefficient * 2;
            estimatedParameters.FilletRadiusCoefficient = data.ContourInput.FilletRadius;

            // Standard contours derive Hf as Ha plus the radial gap, for example 1.0 + 0.25 =
            // 1.25. A User contour takes the entered value and ignores the gap.
            if (data.ContourStandard != TFlex.Gears.Plugin.ContourStandard.User)
            {
                estimatedParameters.HfCoefficient = estimatedParameters.HaCoefficient + estimatedParameters.RadialGapCoefficient;
            }
            else
            {
                estimatedParameters.HfCoefficient = data.ContourInput.HfCoefficient;
            }

            // Each height is its coefficient times the module: with module 2 and an Ha coefficient
            // of 1, HaParameter is 2.
            estimatedParameters.HaParameter = data.ContourInput.BoundaryToothDepthCoefficient * estimatedParameters.Module;
            estimatedParameters.HiParameter = 2 * estimatedParameters.HaCoefficient * estimatedParameters.Module;
            estimatedParameters.FilletRadiusParameter = data.ContourInput.FilletRadius * estimatedParameters.Module;

            if (data.ContourStandard != TFlex.Gears.Plugin.ContourStandard.User)
            {
                estimatedParameters.HfParameter = (estimatedParameters.HaCoefficient + estimatedParameters.RadialGapCoefficient) * estimatedParameters.Module;
            }
            else
            {
                estimatedParameters.HfParameter = data.ContourInput.HfCoefficient * estimatedParameters.Module;
            }

            // Both branches give the same angle for helix angles below 90°, because the DIN-ISO
            // arccos form has tangent tanα/cosβ. If the standard is neither Gost nor DinIso,
            // TanPressureAngle keeps its default value.
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                // With α = 20° and β = 0, cos β = 1, so the result stays 20° (in radians).
                estimatedParameters.TanPressureAngle = Math.Atan(Math.Tan(estimatedParameters.RadPressureAngle) / Math.Cos(estimatedParameters.RadToothLeaningAngle));
            }
            else if (data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // DIN - ISO
                estimatedParameters.TanPressureAngle = Math.Acos(Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                           Math.Sqrt(Math.Pow(Math.Tan(estimatedParameters.RadPressureAngle), 2) + Math.Pow(Math.Cos(estimatedParameters.RadToothLeaningAngle), 2)));
            }

            estimatedParameters.NormalPitch = Math.PI * estimatedParameters.Module;
            estimatedParameters.TransversePitch = Math.PI * estimatedParameters.Module / Math.Cos(estimatedParameters.RadToothLeaningAngle);
            // For a spur gear (β = 0) the sine is 0, and double division then gives infinity
            // instead of throwing.
            estimatedParameters.AxialPith = Math.PI * estimatedParameters.Module / Math.Sin(estimatedParameters.RadToothLeaningAngle);

            return estimatedParameters;
        }
    }
}
