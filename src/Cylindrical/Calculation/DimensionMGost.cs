/*
 * Computes dimension M from the roller-contact diameter dD given by
 * CurvatureAtContactPointsGost.CalculateDiameterD. The roller diameter D is subtracted for the
 * internal gear and added in every other case. For an even tooth count with helix angle below π/4,
 * dD is used as it is. All other cases first multiply dD by cos(π/(2z)).
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета размера М по ГОСТ 9178-81.
    /// </summary>
    class DimensionMGost
    {
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth, double offset, double 
            rollDiameter)
        {
            double result = 0;
            // Only the Internal type together with the Gear object takes this branch; an
            // internal-type pinion goes to the external formulas.
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
            {
                // Внутренняя расчетная шестерня.
                if ((numberTeeth % 2 == 0) && (estimatedParameters.RadToothLeaningAngle < (Math.PI / 4)))
                {
                    // Example: even z, β = 0, dD = 42, D = 3.5 gives M = 38.5.
                    result = result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    // Odd z with straight teeth: z = 21 gives cos(π/42) ≈ 0.9972, so dD shrinks
                    // slightly before D is taken off.
                    result = result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) * 
                        Math.Cos(Math.PI / 2 / numberTeeth) - rollDiameter;
                }
                else
                {
                    // Covers odd z with a helix and even z with β ≥ π/4, using the same formula as
                    // the odd straight case.
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) *
                    Math.Cos(Math.PI / 2 / numberTeeth) - rollDiameter;
                }
            }
            else
            {
                // Внешняя расчетная шестерня или внутреннее зубчатое колесо.
                if ((numberTeeth % 2 == 0) && (estimatedParameters.RadToothLeaningAngle < (Math.PI / 4)))
                {
                    // Example: even z, β = 0, dD = 42, D = 3.5 gives M = 45.5.
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) *
                        Math.Cos(Math.PI / 2 / numberTeeth) + rollDiameter;
                }
                else
                {
                    // numberTeeth is a double, so the parity tests above use a floating remainder.
                    result = CurvatureAtContactPointsGost.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) *
                        Math.Cos(Math.PI / 2 / numberTeeth) + rollDiameter;
                }
            }
            return result;
        }
    
    } //end class DimensionMGost

} //end space TFlex.Gears.Cylindrical.Calculation
