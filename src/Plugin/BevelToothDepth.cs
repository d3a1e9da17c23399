/*
 * Extends the mean addendum and dedendum to the outer and inner ends of the face along the
 * addendum and dedendum angles. Outer values add be·tan θ and inner values subtract bi·tan θ.
 * Whole depth at each end is that end's addendum plus dedendum. With zero angles, as for uniform
 * depth, every end value equals the mean value.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelToothDepth
    {
        public BevelDoublePair OuterAddendum { get; set; } = new BevelDoublePair();
        public BevelDoublePair OuterDedendum { get; set; } = new BevelDoublePair();
        public BevelDoublePair OuterWholeDepth { get; set; } = new BevelDoublePair();
        public BevelDoublePair InnerAddendum { get; set; } = new BevelDoublePair();
        public BevelDoublePair InnerDedendum { get; set; } = new BevelDoublePair();
        public BevelDoublePair InnerWholeDepth { get; set; } = new BevelDoublePair();

        public static double OuterAddendumCalculationISO(
            double meanAddendum,
            double faceWidthFromCalculationPointToOutside,
            double addendumAngle)
        {
            // Example: ham = 4, be = 15, θa = 0.02 gives 4 + 15·0.0200 ≈ 4.300.
            return meanAddendum + faceWidthFromCalculationPointToOutside * Math.Tan(addendumAngle);
        }

        public static double OuterDedendumCalculationISO(
            double meanDedendum,
            double faceWidthFromCalculationPointToOutside,
            double dedendumAngle)
        {
            return meanDedendum + faceWidthFromCalculationPointToOutside * Math.Tan(dedendumAngle);
        }

        public static double OuterWholeDepthCalculationISO(
            double outerAddendum,
            double outerDedendum)
        {
            return outerAddendum + outerDedendum;
        }

        public static double InnerAddendumCalculationISO(
            double meanAddendum,
            double faceWidthFromCalculationPointToInside,
            double addendumAngle)
        {
            // Same numbers with bi = 15 give 4 − 0.300 ≈ 3.700. A large bi or angle can make the
            // result negative.
            return meanAddendum - faceWidthFromCalculationPointToInside * Math.Tan(addendumAngle);
        }

        public static double InnerDedendumCalculationISO(
            double meanDedendum,
            double faceWidthFromCalculationPointToInside,
            double dedendumAngle)
        {
            return meanDedendum - faceWidthFromCalculationPointToInside * Math.Tan(dedendumAngle);
        }

        public static double InnerWholeDepthCalculationISO(
            double innerAddendum,
            double innerDedendum)
        {
            return innerAddendum + innerDedendum;
        }
    }
}
