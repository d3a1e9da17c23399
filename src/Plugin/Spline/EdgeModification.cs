/*
 * Internal edge modification: None (0), Chamfer or Rounding.
 */
namespace TFlex.Gears.Plugin.Spline
{
    internal enum EdgeModification
    {
        None,
        Chamfer,
        Rounding,
    }
}
