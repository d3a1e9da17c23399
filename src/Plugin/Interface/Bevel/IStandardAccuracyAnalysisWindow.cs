/*
 * Window contract for bevel accuracy input: LoadInput takes the pair and its computed data, while
 * SaveInput takes only the pair.
 */
using System;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel {
    internal interface IStandardAccuracyAnalysisWindow
    {
        event EventHandler OnInputChanged;

        void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData);

        void SaveInput(BevelGearPair bevelGear);

        bool ShowDialog();
    }
}
