/*
 * Finds the angle αD at the points where a measuring roller of diameter D touches the tooth. From
 * αD it derives the diameter dD, the helix angle βD there and a value along the line of action.
 * CalculateAngleD solves Inv.CalculateInv(αD) = target by secant iteration. InvAngleD builds the
 * target from tooth count, offset, roller diameter and module, and DifferentForCalculationEquation
 * returns the residual. CalculateDiameterD, CalculateBetaD and Calculate each run the whole solve
 * again, so every extra result repeats the iteration.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// ОБЩИЙ КЛАСС РАСЧЕТА ТОЛЩИНЫ ЗУБА В КОНТАКТНЫХ ТОЧКАХ.
    /// Используется для расчета размера М по ГОСТ 9178-81.
    /// Распределяет расчет угла в контактной точке в зависимости от типа зуба.
    /// </summary>
    class CurvatureAtContactPointsGost
    {
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double basicDiameter, double numberTeeth, double offset, double rollDiameter)
        {
            double signForInternalGear = 1;
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
            {
                signForInternalGear = -1;
            }
            else
            {
                signForInternalGear = 1;
            }
            // The result is half of db·tan αD minus D / cos βb. For the internal gear the sign
            // turns the roller term into an addition.
            return 0.5 * (basicDiameter * Math.Tan(CalculateAngleD(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter)) - signForInternalGear * 
                rollDiameter / Math.Cos(ChordCurvatureGost.CalculateBetaB(estimatedParameters)));
        }

        public static double CalculateAngleD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double numberTeeth, double offset, double rollDiameter)
        {
            // The iterate array has 1000 slots and the loop stops at i = 998, so at most 997
            // secant steps follow the first step.
            int N = 1000;
            // Stopping tolerance on the absolute residual, not on the step size.
            double delta = 1e-10;
            // The search starts 0.1% above TanPressureAngle.
            double x0 = 1.001 * estimatedParameters.TanPressureAngle;
            double xn;
            double e = estimatedParameters.TanPressureAngle / 1000;
            // eps starts at 1 so that the loop runs at least once.
            double eps = 1.0;
            double derivative;
            // The residual difference between x0 and e = TanPressureAngle/1000, divided by e,
            // gives the slope for the first step from x0 to x[1].
            derivative = (DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x0) - DifferentForCalculationEquation(data, 
                typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, e)) / e;
            double[] x = new double[N];
            x[0] = x0;
            x[1] = x[0] - DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[0]) / derivative;
            int i = 2;
            while (eps > delta && i <= N - 2)
            {
                // Secant update x_i = x_{i−1} − f(x_{i−1})·(x_{i−1} − x_{i−2}) / (f(x_{i−1}) −
                // f(x_{i−2})). Equal residuals make the division give infinity or NaN.
                x[i] = x[i - 1] - DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i - 1]) *
                    (x[i - 1] - x[i - 2]) / (DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i - 1]) - 
                    DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i - 2]));
                // The loop ends as soon as |f(x_i)| ≤ 1e-10.
                eps = Math.Abs(DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i]));
                i++;
            }
            // i was already advanced, so x[i−1] is the last iterate. When the iteration limit is
            // reached, that value is returned without meeting the tolerance.
            xn = x[i - 1];
            return xn;
        }

        // Формула 7.126, стр. 466, ч.2 книги Баумана.
        private static double InvAngleD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double numberTeeth, double offset, double rollDiameter)
        {
            double value = 0;
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
            {
                // Internal gear target: (π/2 + 2x·tan α)/z − D/(z·m·cos α) +
                // Inv.CalculateInv(TanPressureAngle). Here a larger roller lowers the target.
                value = (0.5 * Math.PI + 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle)) / numberTeeth - rollDiameter / (numberTeeth * estimatedParameters.Module * 
                    Math.Cos(estimatedParameters.RadPressureAngle)) + Inv.CalculateInv(estimatedParameters.TanPressureAngle);
            }
            else
            {
                // Other objects: D/(z·m·cos α) + Inv.CalculateInv(TanPressureAngle) − (π/2 −
                // 2x·tan α)/z. Here a larger roller raises the target.
                value = rollDiameter / (numberTeeth * estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle)) + Inv.CalculateInv(estimatedParameters.TanPressureAngle)
                    - (0.5 * Math.PI - 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle)) / numberTeeth;
            }
            return value;
        }

        // Метод необходим для нахождения угла в контактной точке alfa_d внутри зацепления методом хорд(секущих).
        private static double DifferentForCalculationEquation(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double numberTeeth, double offset, 
            double rollDiameter, double desiredAngle)
        {
            // The target does not depend on desiredAngle, so only the second term changes between
            // iterations.
            return InvAngleD(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter) - Inv.CalculateInv(desiredAngle);
        }

        // Формула 7.125, стр. 465, ч.2 книги Баумана.
        public static double CalculateDiameterD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth,
            double offset, double rollDiameter)
        {
            // dD = d·cos(TanPressureAngle)/cos αD, which equals d when αD matches
            // TanPressureAngle.
            return pithDiameter * Math.Cos(estimatedParameters.TanPressureAngle) / Math.Cos(CalculateAngleD(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter));
        }

        // Формула 7.129, стр. 466, ч.2 книги Баумана.
        public static double CalculateBetaD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth, 
            double offset, double rollDiameter)
        {
            // βD = atan(cos(TanPressureAngle)·tan β / cos αD). It is 0 for straight teeth.
            return Math.Atan(Math.Cos(estimatedParameters.TanPressureAngle) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / Math.Cos(CalculateAngleD(data, typeObject,
                estimatedParameters, numberTeeth, offset, rollDiameter)));
        }
    
    } //end class CurvatureAtContactPointsGost

} //end space TFlex.Gears.Cylindrical.Calculation
