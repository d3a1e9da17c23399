/*
 * Pairs a worm settings object with the lists of standards a form can offer for it: cylindrical
 * and globoid calculation, accuracy, standard parameter types and strength. All lists are fetched
 * once in the constructor, and the get-only properties never point anywhere else afterwards. The
 * settings object is exposed exactly as given.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Plugin.Interface
{
    public class WormSettingsVm
    {
        public WormSettings WormSettings { get; }
        public IEnumerable<WormCalcStandard> CalculationStandards { get; }
        public IEnumerable<GloboidWormCalcStandard> GloboidCalculationStandards { get; }
        public IEnumerable<TFlex.Gears.Plugin.Worm.AccuracyStandard> AccuracyStandards { get; }
        public IEnumerable<StandardParametersType> StandardParameters { get; }
        public IEnumerable<WormStrengthStandard> StrengthStandards { get; }

        public WormSettingsVm(WormSettings wormSettings)
        {
            WormSettings = wormSettings;
            CalculationStandards = EnumItemUtils.GetWormCalcStandards();
            GloboidCalculationStandards = EnumItemUtils.GetGloboidWormCalcStandards();
            AccuracyStandards = EnumItemUtils.GetWormAccuracyStandards();
            StandardParameters = EnumItemUtils.GetWormStandardParameters();
            StrengthStandards = EnumItemUtils.GetWormStrengthStandards();
        }
    }
}
