/*
 * Gives a value at the lower boundary of the active profile, and through AngleAlfaDefineGost the
 * profile angle at a given diameter. Calculate combines the centre distance and the gearing angle
 * from GearingBorders with half the base diameter times the tangent of the angle at Da.
 * AngleAlfaDefineGost is also used by the top-point, overlap and tip-thickness calculations.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета толщины зуба в нижних точках.
    /// </summary>
    class CurvatureAtBottomPointsGost
    {
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, GearingBorders gearingBorders,
            double pithDiameter, double basicDiameter, double Da, TypeFormula variant)
        {
            double result = 0.0;
            // For external pairs the result is |a|·sin αw − rb·tan αDa. Internal pairs reverse the
            // order, and the internal gear adds the centre-distance term.
            if (data.Type != Type.Internal)
            {
                result = Math.Abs(gearingBorders.CentralDistance) * Math.Sin(gearingBorders.GearingAngle) - 0.5 * basicDiameter *
                    Math.Tan(AngleAlfaDefineGost.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant));
            }
            else
            {
                if (typeObject == AnalysisType.Pinion)
                {
                    result = 0.5 * basicDiameter * Math.Tan(AngleAlfaDefineGost.CalculateAngle(estimatedParameters, pithDiameter, Da,
                        basicDiameter, variant)) - Math.Abs(gearingBorders.CentralDistance) * Math.Sin(gearingBorders.GearingAngle);
                }
                else
                {
                    result = 0.5 * basicDiameter * Math.Tan(AngleAlfaDefineGost.CalculateAngle(estimatedParameters, pithDiameter, Da,
                        basicDiameter, variant)) + Math.Abs(gearingBorders.CentralDistance) * Math.Sin(gearingBorders.GearingAngle);
                }
            }
            return result;
        }

    } //end class CurvatureAtBottomPointsGost

    class AngleAlfaDefineGost
    {
        public static double CalculateAngle(EstimatedParameters estimatedParameters, double pithDiameter, double Dy, double basicDiameter, TypeFormula variant)
        {
            // The Defining variant uses acos(d·cos(TanPressureAngle)/Dy), and any other variant
            // uses acos(db/Dy). Math.Acos returns NaN when its argument exceeds 1.
            return (variant == TypeFormula.Defining) ? Math.Acos(pithDiameter * Math.Cos(estimatedParameters.TanPressureAngle) / Dy) : Math.Acos(basicDiameter / Dy);
        }
    } //end class AngleAlfaDefineGost

} //end space TFlex.Gears.Cylindrical.Calculation
