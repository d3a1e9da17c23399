using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета толщины зуба в точках общей нормали.
    /// </summary>
    class CurvatureAtPointsOfNormalGost
    {
        /// <summary>
        /// Half of the common normal length, converted through the base helix angle. Every gear
        /// type divides by cos βb.
        /// </summary>
        public static double Calculate(DialogData data, EstimatedParameters estimatedParameters, double numberTeeth, double offset, bool userMeasuringTeethNumber, int userTeethNumber)
        {
            double result = 0;
            if (data.Type != Type.Internal)
            {
                result = 0.5 * GeneralNormalLengthGost.Calculate(estimatedParameters, numberTeeth, offset, userMeasuringTeethNumber, userTeethNumber) / Math.Cos(ChordCurvatureGost.CalculateBetaB(estimatedParameters));
            }
            else
            {
                result = 0.5 * GeneralNormalLengthGost.Calculate(estimatedParameters, numberTeeth, offset, userMeasuringTeethNumber, userTeethNumber) / Math.Cos(ChordCurvatureGost.CalculateBetaB(estimatedParameters));
            }

            return result;
        }
    
    } //end class CurvatureAtPointsOfNormalGost     

} //end space TFlex.Gears.Cylindrical.Calculation
