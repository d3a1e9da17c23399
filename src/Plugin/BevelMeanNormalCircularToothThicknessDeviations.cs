/*
 * Stores upper, middle and lower mean normal tooth thickness deviations, each as a pinion and
 * wheel pair.
 */
namespace TFlex.Gears.Plugin
{
    class BevelMeanNormalCircularToothThicknessDeviations
    {
        public BevelDoublePair UpperDeviation { get; set; } = new BevelDoublePair();
        public BevelDoublePair MiddleDeviation { get; set; } = new BevelDoublePair();
        public BevelDoublePair LowerDeviation { get; set; } = new BevelDoublePair();
    }
}
