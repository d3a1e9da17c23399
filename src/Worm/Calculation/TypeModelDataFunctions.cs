/*
 * Closed-form relations between centre distance a, worm reference diameter dm1, reference lead
 * angle γm1 and wheel profile shift x2, each solved for one unknown, plus numerical search for γm1
 * when only the normal module is given. With the axial module the relations are plain algebra.
 * With the normal module, mx1 = mn / cos γm1 and dm1 = mn·z1 / sin γm1 make the balance depend on
 * the angle, so ReferenceLeadAngleForEquation gives a residual that is zero at the wanted γm1.
 * PreDefineReferenceLeadAngle scans for a rough root of it, and
 * ReferenceLeadAngle_gammam1ByEquation refines a starting guess passed as nullStep. All angles are
 * in radians, as the Math trig functions use.
 */
namespace TFlex.Gears.Worm.Calculation
{
    using System;

    internal class TypeModelDataFunctions
    {
        internal class BaiscRelativeParameres
        {
            /// <summary>
            /// Example: mx1 = 4, z2 = 40, dm1 = 40 and x2 = 0 give q = 10 and a = 4·(0.5·50 + 0) =
            /// 100; x2 = 0.5 gives 102.
            /// </summary>
            public static double CentreDistanceCalc(double axialModule_mx1, double teethNumberWheel, double referenceDiameterWorm_dm1, double profileShiftCoefficient_x2)
            {
                var diameterQuotient_q = referenceDiameterWorm_dm1 / axialModule_mx1;
                return axialModule_mx1 * (0.5 * (diameterQuotient_q + teethNumberWheel) + profileShiftCoefficient_x2);
            }

            /// <summary>
            /// Inverse of CentreDistanceCalc for x2: with mx1 = 4, z2 = 40, dm1 = 40 and a = 102,
            /// x2 = (204 − 40 − 160) / 8 = 0.5.
            /// </summary>
            public static double ProfileShiftCoefficientWheelCalc(double axialModule_mx1, double teethNumberWheel_z2, double centreDistance_a, double referenceDiameterWorm_dm1)
            {
                return (2 * centreDistance_a - referenceDiameterWorm_dm1 - axialModule_mx1 * teethNumberWheel_z2) / (2 * axialModule_mx1);
            }

            /// <summary>
            /// Same relation solved for dm1 = 2a − 2·mx1·x2 − mx1·z2; the example above gives 204 −
            /// 4 − 160 = 40.
            /// </summary>
            public static double ReferenceDiameterWorm_dm1ByShift(double axialModule_mx1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2)
            {
                return -(2 * axialModule_mx1 * profileShiftCoefficient_x2 - 2 * centreDistance_a + axialModule_mx1 * teethNumberWheel_z2);
            }

            /// <summary>
            /// Uses tan γm1 = mx1·z1 / dm1: mx1 = 4, z1 = 2 and dm1 = 40 give atan(0.2), about
            /// 0.197 rad.
            /// </summary>
            public static double ReferenceLeadAngleCalc(double axialModule_mx1, double teethNumberWorm_z1, double referenceDiameterWorm_dm1)
            {
                return  Math.Atan((axialModule_mx1 * teethNumberWorm_z1) / referenceDiameterWorm_dm1);
            }

            public static double ReferenceDiameterWorm_dm1ByLeadAngle(double axialModule_mx1, double teethNumberWorm_z1, double referenceLeadAngle_gammam1)
            {
                return (axialModule_mx1 * teethNumberWorm_z1) / Math.Tan(referenceLeadAngle_gammam1);
            }

            //в ГОСТ присутствует предел изменения нормального модуля отсюда и расчеты с мельчайшей разницей в числах
            public static double ReferenceLeadAngle_gammam1ByNormalModule(double normalModule_mn, double teethNumberWorm_z1, double referenceDiameterWorm_dm1)
            {
                // From mn = mx1·cos γ and tan γ = mx1·z1 / dm1 it follows that sin γ = mn·z1 /
                // dm1. An argument above 1 makes Math.Asin return NaN.
                return  Math.Asin((normalModule_mn * teethNumberWorm_z1) / referenceDiameterWorm_dm1);
            }

            public static double CentreDistance_aByNormalModule(double normalModule_mn, double teethNumberWheel, double referenceDiameterWorm_dm1, double profileShiftCoefficient_x2, double referenceLeadAngle_gammam1)
            {
                double axialModule_mx1 = normalModule_mn / Math.Cos(referenceLeadAngle_gammam1);
                double diameterQuotient_q = referenceDiameterWorm_dm1 / axialModule_mx1;
                return axialModule_mx1 * (0.5 * (diameterQuotient_q + teethNumberWheel) + profileShiftCoefficient_x2);
            }

            public static double ReferenceDiameterWorm_dm1ByNormalModule(double normalModule_mn, double teethNumberWorm_z1, double referenceLeadAngle_gammam1)
            {
                return (normalModule_mn * teethNumberWorm_z1) / Math.Sin(referenceLeadAngle_gammam1);
            }

            // Как решать неизвестно, неизвестно даже если один из коэффициентов корригирования не задан, т.е формулы не имеют решений
			// для этого случая
			public static double ReferenceLeadAngleForEquation(double normalModule_mn, double teethNumberWorm_z1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2, double referenceLeadAngle_gammam1)
            {
                double axialModule_mx1 = normalModule_mn / Math.Cos(referenceLeadAngle_gammam1);
                // The residual is 2·mx1·x2 − (2a − dm1 − mx1·z2), with mx1 and dm1 both taken from
                // γ. It is zero where x2 equals what ProfileShiftCoefficientWheelCalc would return
                // for that angle.
                return 2 * axialModule_mx1 * profileShiftCoefficient_x2 - (2 * centreDistance_a - ReferenceDiameterWorm_dm1ByNormalModule(normalModule_mn, teethNumberWorm_z1, referenceLeadAngle_gammam1) - axialModule_mx1 * teethNumberWheel_z2);
            }

            public static double PreDefineReferenceLeadAngle(double normalModule_mn, double teethNumberWorm_z1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2)
            {
                int counter = 1000;
                double border = 0.0001;
                // The scan starts at 30° (π/6 rad) and walks downward first, because
                // signRootMoving starts at −1.
                double[] x = { 30 * (Math.PI / 180), 0 };
                double[] f_x = { ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, x[0]), 0 };

                double deltaStep;
                double signRootMoving = -1;
                double baseStepDivider = 50;
                int dividerIncreaseCounter = 0;

                for (int i = 1; i < counter; i++)
                {
                    // The step is π/10 divided by baseStepDivider: about 0.00628 rad at first,
                    // then ten times smaller after each reversal.
                    deltaStep = (Math.PI / 10) / baseStepDivider;
                    x[1] = x[0] + signRootMoving * deltaStep;
                    f_x[1] = ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, x[1]);
                    // When |f| stops shrinking, the search ends if |f| at the current point is at
                    // most 1e-4. Otherwise the direction flips and the step shrinks.
                    if (Math.Abs(f_x[1]) >= Math.Abs(f_x[0]))
                    {
                        if (Math.Abs(f_x[0]) <= border)
                            return x[0];
                        signRootMoving = -signRootMoving;
                        baseStepDivider *= 10;
                        dividerIncreaseCounter++;
                    }
                    
                    // After 999 steps the latest point is returned whatever its residual.
                    if (i == counter - 1)
                    {
                        return x[1];
                    }
                    
                    x[0] = x[1];
                    x[1] = 0;
                    f_x[0] = f_x[1];
                    f_x[1] = 0;
                }

                return 0;
            }

            public static double ReferenceLeadAngle_gammam1ByEquation(double normalModule_mn, double teethNumberWorm_z1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2, double nullStep)
            {
                int counter = 1000;
                double border = 0.0000000001d;
                double derivativeDiff = nullStep / 1000; //почему-то так шустрее...
                double gamma_m1TestResult = 1;

                // Метод касательных для подбора γω1
                // The tangent method of pitch angle settings
                double derivativeValue = 
                    (
                    ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, nullStep )
                    -
                    ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, nullStep + derivativeDiff)
                    )
                    /
                    derivativeDiff;

                double[] x = { nullStep, nullStep, nullStep };

                x[0] = nullStep;
                // The second point comes from a one-sided difference over nullStep/1000, which
                // gives the secant loop below its two starting points.
                x[1] = x[0] -
                    ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, x[0]) / derivativeValue;

                int loopCounter = 2;

                double currentErrorStep = 1d;

                // The loop stops when |f| at the newest point is at most 1e-10, or once
                // loopCounter passes 998, which allows at most 997 secant steps.
                while (gamma_m1TestResult > border && loopCounter <= counter -2)
                {

                    x[2] = x[1] - ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, x[1]) * 
                        (x[1] - x[0]) 
                        /
                        (
                        ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, x[1]) - 
                        ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, x[0])
                        );

                    gamma_m1TestResult = Math.Abs(ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, x[2]));

                    // A non-positive, NaN or infinite angle is replaced by a substitute. For k =
                    // 1..20 the substitute is nullStep·(1 − k/30), down to nullStep/3, and for k =
                    // 21..40 it is nullStep·(1 + (k−20)/30), up to 5/3·nullStep. After that,
                    // nullStep itself is returned.
                    if (x[2] <=0 || double.IsNaN(x[2]) || double.IsInfinity(x[2]))
                    {
                        if (currentErrorStep <= 20)
                        {
                            x[2] = nullStep - (nullStep / 30) * currentErrorStep;
                            currentErrorStep++;
                        }
                        else if (currentErrorStep > 20 && currentErrorStep <= 40)
                        {
                            x[2] = nullStep + (nullStep / 30) * (currentErrorStep - 20);
                            currentErrorStep++;
                        }
                        else
                        {
                            x[1] = nullStep;
                            break;
                        }
                    }

                    x[0] = x[1];
                    x[1] = x[2];
                    x[2] = 0;
                    loopCounter++;
                }

                return x[1];
            }
            
        }

    }
}
