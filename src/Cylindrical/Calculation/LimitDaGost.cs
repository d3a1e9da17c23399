/*
 * Computes a tip-diameter limit from the roller-contact diameter dD of
 * CurvatureAtContactPointsGost and the roller diameter D. The internal gear subtracts the roller
 * term and every other case adds it. Even z with β below π/4 and odd z with β = 0 use D directly.
 * The remaining cases divide D by cos βD, the helix angle at dD, so the roller term grows with the
 * helix.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета минимально допустимого диаметра вершин.
    /// По ГОСТ 9178-81.
    /// </summary>
    class LimitDaGost
    {
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth, 
            double offset, double rollDiameter)
        {
            double result = 0;
            // The same selection as in DimensionMGost: only the Internal type together with the
            // Gear object.
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
            {
                // Внутренняя расчетная шестерня.
                if ((numberTeeth % 2 == 0) && (estimatedParameters.RadToothLeaningAngle < (Math.PI / 4)))
                {
                    // The even and odd straight branches give the same value, and no cos(π/(2z))
                    // factor is applied here.
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter;
                }
                else
                {
                    // This branch handles odd z with β ≠ 0, or even z with β ≥ π/4. Example: βD =
                    // 30° turns D = 3.5 into about 4.04 before subtraction.
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter / 
                        Math.Cos(CurvatureAtContactPointsGost.CalculateBetaD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter));
                }
            }
            else
            {
                // Внешняя расчетная шестерня или внутреннее зубчатое колесо.
                if ((numberTeeth % 2 == 0) && (estimatedParameters.RadToothLeaningAngle < (Math.PI / 4)))
                {
                    // Example: dD = 42, D = 3.5 gives 45.5.
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter;
                }
                else
                {
                    // The helix-corrected roller term is added, so the limit rises with βD.
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter /
                        Math.Cos(CurvatureAtContactPointsGost.CalculateBetaD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter));
                }
            }
            return result;
        }
    
    } //end class LimitDaGost

} //end space TFlex.Gears.Cylindrical.Calculation
