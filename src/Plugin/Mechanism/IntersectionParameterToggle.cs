
/*
 * Toggle that maps checked to ControlIntersectionParamer.Control and unchecked to NonControl,
 * captioned with the intersections text.
 */
namespace TFlex.Gears.Plugin.Mechanism
{
    class IntersectionParameterToggle : EnumToggleControl<ControlIntersectionParamer>
    {
        public IntersectionParameterToggle() : base(
            ControlIntersectionParamer.NonControl,
            ControlIntersectionParamer.Control)
        {
            Text = Properties.Resources.IDS_PinionChain_ConsiderIntersections;
        }
    }
}
