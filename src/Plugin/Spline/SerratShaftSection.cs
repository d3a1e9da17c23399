/*
 * Serrated shaft section kind: Serration or Involute.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum SerratShaftSection
    {
        Serration, // 0 - SERRAT_TYPE_TOOTHS_1
        Involute // 1 - SERRAT_TYPE_TOOTHS_2
    }
}
