using System;
using TFlex.Gears.Plugin;
using TFlex.Gears;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета толщины зуба в граничных точках.
    /// </summary>
    class CurvaturAtBoundaryPointsGost
    {
        public static double Calculate(DialogData data, int typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double offset)
        {
            double signForInternalGear;
            // The integer 1 takes the place of the wheel value of AnalysisType in this overload.
            if (data.Type == Type.Internal && typeObject == 1)
            {
                //Данный множитель необходим для внутреннего расчета зубчатой передачи.
                signForInternalGear = -1;
            }
            else
            {
                signForInternalGear = 1;
            }
            // The shift enters with the sign applied twice, so the internal wheel inverts both the
            // bracket and the offset inside it.
            return 0.5 * pithDiameter * Math.Sin(estimatedParameters.TanPressureAngle) - signForInternalGear * (estimatedParameters.HiCoefficient - estimatedParameters.HaCoefficient - signForInternalGear * offset) * estimatedParameters.Module / Math.Sin(estimatedParameters.TanPressureAngle);
        }

    } //end class CurvaturAtBoundaryPointsGost

} //end space TFlex.Gears.Cylindrical.Calculation
