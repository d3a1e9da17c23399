
/*
 * Toggle that maps checked to IncludeNonToleranceSolution.Include and unchecked to NonInclude,
 * captioned from resources.
 */
namespace TFlex.Gears.Plugin.Mechanism
{
    /// <summary>
    ///  Control including non-tolerance solutoion.
    /// </summary>
    class IncludeNonToleranceToggleControl : EnumToggleControl<IncludeNonToleranceSolution>
    {
        public IncludeNonToleranceToggleControl() : base(
            IncludeNonToleranceSolution.NonInclude,
            IncludeNonToleranceSolution.Include)
        {
            Text = Properties.Resources.IDS_IncludeNonToleranceSolution;
        }
    }
}
