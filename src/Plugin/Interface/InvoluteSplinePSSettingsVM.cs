/*
 * Involute-spline variant that gives the base view model an empty chosen-parameter list along with
 * the settings and part type.
 */
using System.Linq;

namespace TFlex.Gears.Plugin.Interface
{
    public class InvoluteSplinePSSettingsVM : SplineProductStructureSettingsVM
    {
        public InvoluteSplinePSSettingsVM(SplineProductStructureSetting productStructure, string partType) : base(productStructure, Enumerable.Empty<Spline.SplineTableParameter>(), partType)
        {
        }
    }
}
