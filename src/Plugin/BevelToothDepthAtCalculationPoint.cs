/*
 * Computes tooth depths at the mean calculation point from the mean normal module and the basic
 * crown gear factors in BevelToothProfileParametersDataTypeI. Profile shift moves depth between
 * addendum and dedendum with opposite signs for pinion and wheel. As a result, the two mean
 * addenda sum to the mean working depth. Any tooth type other than Wheel is handled as the pinion.
 */
namespace TFlex.Gears.Plugin
{
    internal class BevelToothDepthAtCalculationPoint
    {
        public BevelDoublePair MeanAddendum_ham { get; set; } = new BevelDoublePair();
        public BevelDoublePair MeanDedendum_hfm { get; set; } = new BevelDoublePair();
        public double MeanWorkingDepth_hmw { get; set; }
        public double Clearance_c { get; set; }
        public double MeanWholeDepth { get; set; }

        public static double MeanWorkingDepthCalculationISO(
            double meanNormalModule,
            double basicCrownGearAddendumFactor)
        {
            // Example: mmn = 4 and khap = 1 give hmw = 8.
            return 2 * meanNormalModule * basicCrownGearAddendumFactor;
        }

        public static double MeanAddendumCalculationISO(
            BevelToothType bevelToothType,
            BevelToothProfileParameters bevelToothProfileParameters,
            double meanNormalModule)
        {
            var bevelToothProfileParametersDataTypeI = bevelToothProfileParameters.BevelToothProfileParametersDataTypeI;

            // The wheel subtracts the profile shift and the pinion adds it. With mmn = 4, khap =
            // 1, x = 0.3 this gives ham1 = 5.2 and ham2 = 2.8, which sum to hmw = 8.
            double sign;
            if (bevelToothType == BevelToothType.Wheel)
            {
                sign = -1;
            }
            else
            {
                sign = 1;
            }

            return meanNormalModule *
                (bevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor +
                sign * bevelToothProfileParametersDataTypeI.ProfileShiftCoefficient);
        }

        public static double MeanDedendumCalculationISO(
            BevelToothType bevelToothType,
            BevelToothProfileParameters bevelToothProfileParameters,
            double meanNormalModule)
        {
            var bevelToothProfileParametersDataTypeI = bevelToothProfileParameters.BevelToothProfileParametersDataTypeI;

            // Signs are the reverse of the addendum case. With khfp = 1.25 and the same values,
            // hfm1 = 3.8 and hfm2 = 6.2.
            double sign;
            if (bevelToothType == BevelToothType.Wheel)
            {
                sign = 1;
            }
            else
            {
                sign = -1;
            }

            return meanNormalModule *
                (bevelToothProfileParametersDataTypeI.BasicCrownGearDedendumFactor +
                sign * bevelToothProfileParametersDataTypeI.ProfileShiftCoefficient);
        }

        public static double ClearanceCalculationISO(
            BevelToothProfileParameters bevelToothProfileParameters,
            double meanNormalModule)
        {
            var bevelToothProfileParametersDataTypeI = bevelToothProfileParameters.BevelToothProfileParametersDataTypeI;

            // Example: 4·(1.25 − 1) = 1. A dedendum factor below the addendum factor gives a
            // negative clearance.
            return meanNormalModule *
                (bevelToothProfileParametersDataTypeI.BasicCrownGearDedendumFactor -
                bevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor);
        }

        public static double MeanWholeDepthCalculationISO(
            BevelToothProfileParameters bevelToothProfileParameters,
            double meanNormalModule)
        {
            var bevelToothProfileParametersDataTypeI = bevelToothProfileParameters.BevelToothProfileParametersDataTypeI;

            // Profile shift is left out because it cancels: 4·(1 + 1.25) = 9 = ham1 + hfm1 = 5.2 +
            // 3.8.
            return meanNormalModule *
                (bevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor +
                bevelToothProfileParametersDataTypeI.BasicCrownGearDedendumFactor);
        }
    }
}
