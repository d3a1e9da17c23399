/*
 * Computes the normal tooth thickness at the tip diameter Da as Da·((π/2 ± 2x·tan α)/z ±
 * Inv.CalculateInv(TanPressureAngle) ∓ Inv.CalculateInv(αa))·cos βa. The lower signs apply to
 * typeObject 1 of an Internal type. The tip angle αa comes from AngleAlfaDefineGost with the
 * chosen variant, and BetaA gives the helix angle at Da.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета толщины зуба на окружности вершин.
    /// </summary>
    class ToothTopNormalThicknessGost
    {
        public static double Calculate(DialogData data, int typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double Da, double offset, double numberTeeth, double basicDiameter, TypeFormula variant)
        {
            double signForInternalGear;
            // typeObject is an int here, and only the value 1 takes the internal signs.
            if (data.Type == Type.Internal && typeObject == 1)
            {
                signForInternalGear = -1;
            }
            else
            {
                signForInternalGear = 1;
            }
            return Da * ((0.5 * Math.PI + signForInternalGear * 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle)) / numberTeeth + signForInternalGear * Inv.CalculateInv(estimatedParameters.TanPressureAngle) - signForInternalGear * Inv.CalculateInv(AngleAlfaDefineGost.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant))) * Math.Cos(BetaA(estimatedParameters, pithDiameter, Da));
        }

        public static double BetaA(EstimatedParameters estimatedParameters, double pithDiameter, double Da)
        {
            // βa = atan((Da/d)·tan β). Example: Da/d = 1.1 and β = 15° give about 16.4°.
            return Math.Atan((Da / pithDiameter) * Math.Tan(estimatedParameters.RadToothLeaningAngle));
        }

    } //end class ToothTopNormalThicknessGost

} //end space TFlex.Gears.Cylindrical.Calculation
