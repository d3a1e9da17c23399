/*
 * Computes the common normal length W over zw spanned teeth. zw is either entered by the user or
 * estimated from offset and profile geometry. Calculate picks zw, then forms (π(zw − 0.5) + 2x·tan
 * α + z·Inv.CalculateInv(TanPressureAngle))·m·cos α. CalculateNumberTeeth relies on
 * CalculateAlfaX, which returns 0 when its acos argument is 1 or more.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{    
    /// <summary>
    /// Общая длина общей нормали по ГОСТ 9178-81.
    /// </summary>
    class GeneralNormalLengthGost
    {
        public static double Calculate(EstimatedParameters estimatedParameters, double numberTeeth, double offset, bool userMeasuringTeethNumber, int userTeethNumber)
        {
            double measuringTeethNumber;
            // userTeethNumber counts only when userMeasuringTeethNumber is true.
            if (!userMeasuringTeethNumber)
            {
                measuringTeethNumber = CalculateNumberTeeth(estimatedParameters, numberTeeth, offset);
            }
            else
            {
                measuringTeethNumber = userTeethNumber;
            }
            return (Math.PI * (measuringTeethNumber - 0.5) + 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle) + numberTeeth * Inv.CalculateInv(estimatedParameters.TanPressureAngle)) * estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle);
        }

        // Формулы 7.122.1 и 7.122.2, стр. 459, ч. 2 книги Баумана.
        public static double CalculateNumberTeeth(EstimatedParameters estimatedParameters, double numberTeeth, double offset) 
        {
            double result;
            double AlfaX = CalculateAlfaX(estimatedParameters, numberTeeth, offset);
            if (AlfaX != 0)
            {
                // Rounding is half away from zero, so a raw 2.5 becomes 3.
                result = Math.Round(numberTeeth / Math.PI * (Math.Tan(AlfaX) / Math.Cos(ChordCurvatureGost.CalculateBetaB(estimatedParameters)) - 2 * 
                offset * Math.Tan(estimatedParameters.RadPressureAngle) / numberTeeth - Inv.CalculateInv(estimatedParameters.TanPressureAngle)), MidpointRounding.AwayFromZero);
                // A rounded count of 0 is raised to 1 so that at least one tooth is spanned.
                if (result == 0)
                {
                    result = 1;
                }
            }
            else
            {
                // When CalculateAlfaX returned 0, a fixed count of 3 is used.
                result = 3;
            }
            return result;
        }

        //Формула 7.122.3, стр. 459, ч. 2 книги Баумана.
        public static double CalculateAlfaX(EstimatedParameters estimatedParameters, double numberTeeth, double offset)
        {
            double result;
            // Argument = z·cos(TanPressureAngle) / (z + 2x·cos β). A larger positive offset makes
            // it smaller and the angle larger.
            double ValueForAcos = (numberTeeth * Math.Cos(estimatedParameters.TanPressureAngle)) / (numberTeeth + 2 * offset * Math.Cos(estimatedParameters.RadToothLeaningAngle));
            // acos(1) is already 0, so returning 0 at or above 1 also avoids the NaN that
            // Math.Acos gives above 1.
            if (ValueForAcos < 1)
            {
                result = Math.Acos(ValueForAcos);
            }
            else
            {
                result = 0;
            }
            return result;
        }

    } //end class GeneralNormalLengthGost

} //end space TFlex.Gears.Cylindrical.Calculation
