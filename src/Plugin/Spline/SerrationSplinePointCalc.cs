/*
 * Runs the serration section calculation for hub and shaft as soon as it is constructed. Each side
 * gets a fresh SerrationSplineSection fed with the shared geometry objects, its own root and tip
 * edge modifications, its chamfer/rounding entries and groove version, and the common cutter
 * diameter. The two resulting pipe paths replace the empty defaults in output.
 */
using TFlex.Gears.Plugin.Geometry;
using static TFlex.Gears.Plugin.SplineJoints.SplineGeometricProperties;

namespace TFlex.Gears.Plugin.Spline
{
    internal class SerrationSplinePointCalc
    {
        public readonly SerrationSegmentCalcInput serrationSplineCalcInput = new SerrationSegmentCalcInput();

        public readonly SerrationSplineCalcOutput output = new SerrationSplineCalcOutput();

        public SerrationSplinePointCalc(SerrationSegmentCalcInput input, 
            SerrationSplineGeometryObjects geomObjects, 
            ChamferRoundingOutput chamfRound, 
            double cutterDiam)
        {
            output.HubSplineSection = new SerrationSplineSection().SerrationHubSectionCalc(
                geomObjects, input.HubToothRoot, input.HubToothTip, chamfRound.HubRoot, chamfRound.HubTip, input.HubGrooveVersion, cutterDiam);
            output.ShaftSplineSection = new SerrationSplineSection().SerrationShaftSectionCalc(
                geomObjects, input.ShaftToothRoot, input.ShaftToothTip, chamfRound.ShaftRoot, chamfRound.ShaftTip, input.ShaftGrooveVersion, cutterDiam);
        }
    }
}
