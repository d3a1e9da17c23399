/*
 * Exposes a BevelSettings object together with the option lists its settings view picks from, each
 * filled once in the constructor from EnumItemUtils. GeometricStandards and CalculationStandards
 * both come from GetBevelCalcStandards, so they offer the same choices.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin.Interface
{
    public class BevelCommonSettingsVm : BaseVM
    {
        public BevelSettings BevelSettings { get; }

        public IEnumerable<CalcStandard> GeometricStandards { get; }

        public IEnumerable<CalcStandard> CalculationStandards { get; }

        public IEnumerable<BevelAccuracyStandard> AccuracyStandards { get; }
        
        public BevelCommonSettingsVm(BevelSettings bevelSettings)
        {
            BevelSettings = bevelSettings;
            GeometricStandards = EnumItemUtils.GetBevelCalcStandards();
            CalculationStandards = EnumItemUtils.GetBevelCalcStandards();
            AccuracyStandards = EnumItemUtils.GetBevelAccuracyStandards();
        }
    }
}
