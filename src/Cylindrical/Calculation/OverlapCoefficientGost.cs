/*
 * Computes the contact ratios of a gear pair. EpsilonBeta is the axial ratio from WorkDepth and
 * the helix angle. EpsolonAlfa is the transverse ratio from both tip angles and the gearing angle.
 * EpsolonGamma is their sum. EpsolonAlfa gets the tip angles from AngleAlfaDefineGost with the
 * chosen formula variant, and for the Internal type it flips the signs of the gear terms.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчета коэффициентов перекрытия зубчатого зацепления по ГОСТ 9178-81.
    /// </summary>
    class OverlapCoefficientGost
    {
        /// <summary>
        /// Расчет коэффициента перекрытия в осевой плоскости.
        /// </summary>
        public static double EpsilonBeta(EstimatedParameters estimatedParameters, TypeModelData typeModelData, bool chevron)
        {
            double WorkDepth = typeModelData.WorkDepth;
            if (chevron)
            {
                // With chevron set, only half of WorkDepth enters the ratio.
                WorkDepth = typeModelData.WorkDepth / 2;
            }
            // εβ = WorkDepth·sin β/(π·m). Example: WorkDepth = 20, β = 15°, m = 2 gives about
            // 0.824. With β = 0 the divisor is infinite and the result is 0.
            return WorkDepth / (Math.PI * estimatedParameters.Module / Math.Sin(estimatedParameters.RadToothLeaningAngle));
        }

        /// <summary>
        /// Расчет коэффициента перекрытия в торцовом сечении.
        /// </summary>
        public static double EpsolonAlfa(TypeFormula typeGOSTCalculate, TFlex.Gears.GeneralUtils.Type type, EstimatedParameters estimatedParameters, TypeModelData typeModelData, 
            GearingBorders gearingBorders, Diameters diameters, ExternalInternalDiameters externalInternalDiameters)
        {
            double signForInternalGear;
            // Here the sign depends only on the pair type, not on which member is analysed.
            if (type == Type.Internal)
            {
                signForInternalGear = -1;
            }
            else
            {
                signForInternalGear = 1;
            }
            // External: (z1·tan αa1 + z2·tan αa2 − (z2 + z1)·tan αw)/(2π). Internal: (z1·tan αa1 −
            // z2·tan αa2 + (z2 − z1)·tan αw)/(2π).
            return (typeModelData.PinionTeethNumber * Math.Tan(AngleAlfaDefineGost.CalculateAngle(estimatedParameters, diameters.PinionPitchDiameter, 
                externalInternalDiameters.Da1, diameters.PinionBasicDiameter, typeGOSTCalculate)) + signForInternalGear * typeModelData.GearTeethNumber * Math.Tan(AngleAlfaDefineGost.CalculateAngle(estimatedParameters,
                diameters.GearPitchDiameter, externalInternalDiameters.Da2, diameters.GearBasicDiameter, typeGOSTCalculate)) - signForInternalGear * (typeModelData.GearTeethNumber + signForInternalGear * typeModelData.PinionTeethNumber) *
                Math.Tan(gearingBorders.GearingAngle)) / (2 * Math.PI);
        }

        /// <summary>
        /// Расчет коэффициента перекрытия скосного зубчатого зацепления.
        /// </summary>
        public static double EpsolonGamma(TypeFormula typeGOSTCalculate, TFlex.Gears.GeneralUtils.Type type, EstimatedParameters estimatedParameters, TypeModelData typeModelData,
            GearingBorders gearingBorders, Diameters diameters, ExternalInternalDiameters externalInternalDiameters, bool chevron)
        {
            // The two parts are independent, so chevron halving affects only the axial part.
            return EpsilonBeta(estimatedParameters, typeModelData, chevron) + EpsolonAlfa(typeGOSTCalculate, type, estimatedParameters, typeModelData, gearingBorders, diameters,
                externalInternalDiameters);
        }

    } //end class OverlapCoefficientGost

} //end space TFlex.Gears.Cylindrical.Calculation
