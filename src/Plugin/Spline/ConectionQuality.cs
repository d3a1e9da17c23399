/*
 * Six connection quality grades, from first (0) through sixth (5).
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum ConectionQuality  // из-за формы зубьев
    {
        first,
        second,
        third,
        fourth,
        fifth,
        sixth
    }

}
