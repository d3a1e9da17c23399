/*
 * Serration-spline variant that builds the base view model from the settings and part type, with
 * no extra chosen parameters.
 */
using System.Linq;

namespace TFlex.Gears.Plugin.Interface
{
    public class SerrationSplinePSSettingsVM : SplineProductStructureSettingsVM
    {
        public SerrationSplinePSSettingsVM(SplineProductStructureSetting productStructure, string partType) : base(productStructure, Enumerable.Empty<Spline.SplineTableParameter>(), partType)
        {
        }
    }
}
