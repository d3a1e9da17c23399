using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета предельной длины общей нормали
    /// </summary>
    class LimitNormalLengthGost
    {
        public static double Calculate(EstimatedParameters estimatedParameters, double workDepth)
        {
            // Projects the face width onto the base helix. For a spur gear, sin βb = 0 makes this
            // infinite.
            return workDepth / Math.Sin(ChordCurvatureGost.CalculateBetaB(estimatedParameters));
        } 

    } //end class LimitNormalLengthGost

} //end space TFlex.Gears.Cylindrical.Calculation
