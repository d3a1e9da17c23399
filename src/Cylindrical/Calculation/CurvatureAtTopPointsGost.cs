using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета толщины зуба в вершинных точках.
    /// </summary>
    class CurvatureAtTopPointsGost
    {
        public static double Calculate(EstimatedParameters estimatedParameters, double pithDiameter, double Da, double basicDiameter, TypeFormula variant)
        {
            // Half of the tip diameter times the sine of the tip profile angle, which is the
            // distance along the normal from the axis projection.
            return 0.5 * Da * Math.Sin(AngleAlfaDefineGost.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant));
        }

    } //end class CurvatureAtTopPointsGost

} //end space TFlex.Gears.Cylindrical.Calculation
