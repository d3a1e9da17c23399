/*
 * Exposes a SplineSettings object together with the option lists its view offers: spline type,
 * plus a standard list and a calculation list for each of the straight, involute and serration
 * kinds. Each property is assigned only in the constructor, from its own EnumItemUtils call.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.Interface
{
    public class SplineSettingsVm
    {
        public SplineSettings SplineSetting { get; }

        public IEnumerable<SplineType> SplineType { get; }

        public IEnumerable<StrSplineStandard> StrSplineStandard { get; }

        public IEnumerable<InvoluteSplineStandard> InvoluteSplineStandard { get; }

        public IEnumerable<SerrSplineStandard> SerrSplineStandard { get; }

        /// <summary>
        /// Each spline kind gets its own calculation list, although all three share the
        /// CalculationStandards type.
        /// </summary>
        public IEnumerable<CalculationStandards> StrSplineCalc { get; }

        public IEnumerable<CalculationStandards> InvoluteSplineCalc { get; }

        public IEnumerable<CalculationStandards> SerrSplineCalc { get; }

        public SplineSettingsVm(SplineSettings splineSettings)
        {
            SplineSetting = splineSettings;
            SplineType = EnumItemUtils.GetSplineType();
            StrSplineStandard = EnumItemUtils.GetStrSplineStandard();
            InvoluteSplineStandard = EnumItemUtils.GetInvoluteSplineStandard();
            SerrSplineStandard = EnumItemUtils.GetSerrSplineStandard();
            StrSplineCalc = EnumItemUtils.GetStrSplineCalc();
            InvoluteSplineCalc = EnumItemUtils.GetInvoluteSplineCalc();
            SerrSplineCalc = EnumItemUtils.GetSerrSplineCalc();
        }
    }
}
