/*
 * Holds cutter data and computes derived cutter geometry in a fixed order. The lead angle comes
 * from module, blade groups and cutter radius. The crown-gear-to-cutter centre distance uses that
 * lead angle, and the epicycloid base circle radius uses that distance. CuttingProcessesType
 * defaults to FaceMilling, which the spiral angle methods treat as the circular-cutter case rather
 * than face hobbing.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelCutterParameters
    {
        public double NumberOfBladeGroups { get; set; }
        public double CutterRadius { get; set; }
        public double LeadAngleOfCutter { get; set; }
        public double CrownGearToCutterCentreDistance { get; set; }
        public double EpicycloidBaseCircleRadius { get; set; }
        public BevelCuttingProcessesType CuttingProcessesType { get; set; } = BevelCuttingProcessesType.FaceMilling;

        public static double LeadAngleOfCutterCalculationISO(
            double meanNormalModule,
            double numberOfBladeGroups,
            double cutterRadius)
        {
            // Example: 5 blade groups, mmn = 4, rc0 = 100 gives asin(20 / 200) ≈ 0.1002 rad. A
            // ratio above 1 gives NaN.
            return Math.Asin(numberOfBladeGroups * meanNormalModule / (2 * cutterRadius));
        }

        public static double CrownGearToCutterCentreDistanceCalculationISO(
            double meanConeDistanceWheel,
            double meanSpiralAngleWheel,
            double cutterRadius,
            double leadAngleOfCutter)
        {
            // Law of cosines on Rm2 and rc0, with the enclosed angle set by βm2 − ν.
            return Math.Sqrt(Math.Pow(meanConeDistanceWheel, 2) + Math.Pow(cutterRadius, 2) -
                2 * meanConeDistanceWheel * cutterRadius * Math.Sin(meanSpiralAngleWheel - leadAngleOfCutter));
        }

        public static double EpicycloidBaseCircleRadiusCalculationISO(
            double teethNumberWheel,
            double pitchAngleWheel,
            double numberOfBladeGroups,
            double crownGearToCutterCentreDistance)
        {
            // Example: distance 100, 5 blade groups, δ2 = 90°, z2 = 50 gives 100 / 1.1 ≈ 90.91.
            return crownGearToCutterCentreDistance /
                (1 + (numberOfBladeGroups * Math.Sin(pitchAngleWheel) / teethNumberWheel));
        }
    }
}
