/*
 * Splits the wheel's depthwise taper into addendum and dedendum angles for one of four taper
 * types. The single static method first builds two candidate sums of dedendum angles. One comes
 * from the mean dedendums and one from the cutter and slot-width geometry. The switch then picks,
 * caps or zeroes the sum, sets the wheel addendum angle, and takes the dedendum angle as the sum
 * minus the addendum angle. BevelRootAndFaceAngles holds one of these objects as
 * AddendumDedendumWheelAngles.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelAddendumDedendumWheelAngles
    {
        /// <summary>
        /// All three angles are in radians. In every branch, including a taper value the switch
        /// does not list, AddendumAngleOfWheel_Thetaa2 plus DedendumAngleOfWheel_Thetaf2 equals
        /// SumOfDedendumAngles_SummTheta.
        /// </summary>
        public double SumOfDedendumAngles_SummTheta { get; set; }
        public double AddendumAngleOfWheel_Thetaa2 { get; set; }
        public double DedendumAngleOfWheel_Thetaf2 { get; set; }

        /// <summary>
        /// The two slot-width cases scale by ham2 / hmw, so MeanWorkingDepth_hmw must be nonzero
        /// for them. A taper value outside the four cases leaves every angle at its default of 0.
        /// </summary>
        public static BevelAddendumDedendumWheelAngles SumOfDedendumAnglesCalculationISO(
            BevelDepthwiseTaper depthwiseTaper,
            BevelPitchConeParameters pitchConeParameters,
            BevelBasicData basicData,
            BevelToothDepthAtCalculationPoint depthAtCalculationPoint,
            double cutterRadius)
        {
            BevelAddendumDedendumWheelAngles bevelAddendumDedendumWheelAnglesCalculationISO = new BevelAddendumDedendumWheelAngles();

            // Sum of the pinion and wheel dedendum angles, both measured against the wheel's mean
            // cone distance. Example: hfm1 = 2, hfm2 = 3, Rm2 = 100 gives atan(0.02) + atan(0.03)
            // ≈ 0.0200 + 0.0300 = 0.0500 rad.
            double cutwisedSumOfDedendumAngles =
                Math.Atan(depthAtCalculationPoint.MeanDedendum_hfm.Pinion / pitchConeParameters.MeanConeDistance.Wheel) +
                Math.Atan(depthAtCalculationPoint.MeanDedendum_hfm.Wheel / pitchConeParameters.MeanConeDistance.Wheel);

            // This expression is 90·met2 / (Re2·tan αn·cos βm2) · (1 − Rm2·sin βm2 / rc0) in
            // degrees, taken here in radians like the other sum. A cutter radius of zero makes it
            // infinite. This value is computed for every taper type but used only by the
            // slot-width cases.
            double uniformSlotWidthSumOfDedendumAngles =
                (90 * pitchConeParameters.OuterTransverseModule.Wheel / (pitchConeParameters.OuterPitchConeDistanceWheel * Math.Tan(basicData.MeanNormalPressureAngle) * Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel))) *
                (1 - (pitchConeParameters.MeanConeDistance.Wheel * Math.Sin(pitchConeParameters.MeanSpiralAngle.Wheel) / cutterRadius)) * Math.PI / 180;

            switch (depthwiseTaper)
            {
                case BevelDepthwiseTaper.Standard:
                    {
                        bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta =
                            cutwisedSumOfDedendumAngles;
                        // The wheel addendum angle is set to the pinion dedendum angle. With the
                        // example above, θa2 ≈ 0.0200 and θf2 ≈ 0.0300, which is atan(hfm2 / Rm2).
                        bevelAddendumDedendumWheelAnglesCalculationISO.AddendumAngleOfWheel_Thetaa2 =
                            Math.Atan(depthAtCalculationPoint.MeanDedendum_hfm.Pinion / pitchConeParameters.MeanConeDistance.Wheel);
                        bevelAddendumDedendumWheelAnglesCalculationISO.DedendumAngleOfWheel_Thetaf2 =
                            bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta -
                            bevelAddendumDedendumWheelAnglesCalculationISO.AddendumAngleOfWheel_Thetaa2;
                    }
                    break;
                case BevelDepthwiseTaper.UniformDepth:
                    {
                        // Uniform depth has no taper along the face, so all angles are zero and
                        // BevelToothDepth then gives outer and inner depths equal to the mean
                        // ones.
                        bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta = 0;
                        bevelAddendumDedendumWheelAnglesCalculationISO.AddendumAngleOfWheel_Thetaa2 = 0;
                        bevelAddendumDedendumWheelAnglesCalculationISO.DedendumAngleOfWheel_Thetaf2 = 0;
                    }
                    break;
                case BevelDepthwiseTaper.ConstantSlotWidth:
                    {
                        bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta =
                            uniformSlotWidthSumOfDedendumAngles;
                        // The sum is shared in the ratio of wheel mean addendum to mean working
                        // depth. Example: sum 0.05, ham2 = 2, hmw = 5 gives θa2 = 0.02 and θf2 =
                        // 0.03.
                        bevelAddendumDedendumWheelAnglesCalculationISO.AddendumAngleOfWheel_Thetaa2 =
                            bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta * depthAtCalculationPoint.MeanAddendum_ham.Wheel / depthAtCalculationPoint.MeanWorkingDepth_hmw;
                        bevelAddendumDedendumWheelAnglesCalculationISO.DedendumAngleOfWheel_Thetaf2 =
                            bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta -
                            bevelAddendumDedendumWheelAnglesCalculationISO.AddendumAngleOfWheel_Thetaa2;
                    }
                    break;
                case BevelDepthwiseTaper.ModifiedSlotWidth:
                    {
                        // Takes the slot-width sum but caps it at 1.3 times the standard sum.
                        // Example: standard 0.05 and slot-width 0.08 gives 0.065. A slot-width
                        // value of 0.06 would be kept because it is below 0.065.
                        if (uniformSlotWidthSumOfDedendumAngles <= 1.3 * cutwisedSumOfDedendumAngles)
                        {
                            bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta =
                                uniformSlotWidthSumOfDedendumAngles;
                        }
                        else
                        {
                            bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta =
                                1.3 * cutwisedSumOfDedendumAngles;
                        }
                        // Split as in the constant slot width case, using the possibly capped sum.
                        bevelAddendumDedendumWheelAnglesCalculationISO.AddendumAngleOfWheel_Thetaa2 =
                            bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta * depthAtCalculationPoint.MeanAddendum_ham.Wheel / depthAtCalculationPoint.MeanWorkingDepth_hmw;
                        bevelAddendumDedendumWheelAnglesCalculationISO.DedendumAngleOfWheel_Thetaf2 =
                            bevelAddendumDedendumWheelAnglesCalculationISO.SumOfDedendumAngles_SummTheta -
                            bevelAddendumDedendumWheelAnglesCalculationISO.AddendumAngleOfWheel_Thetaa2;
                    }
                    break;
            }

            return bevelAddendumDedendumWheelAnglesCalculationISO;
        }
    }
}
