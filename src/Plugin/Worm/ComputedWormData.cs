using System.Collections.Generic;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// One calculation's results for a worm pair. WormGearData and BindingInfo are always set;
    /// each analysis result stays null unless its calculation option was requested.
    /// </summary>
    internal class ComputedWormData
    {
        /// <summary>
        /// Qualified, because TFlex.Gears.Plugin holds a GearData of the cylindrical gearing.
        /// </summary>
        public TFlex.Gears.Worm.Calculation.GearData WormGearData { get; set; }

        /// <summary>
        /// How the worm and the wheel are bound in the assembly.
        /// </summary>
        public WormBindingGeometry.Info BindingInfo { get; set; }

        /// <summary>
        /// Control dimensions (chords, dimensions over rollers) by GOST and DIN.
        /// </summary>
        public StandardParameters StandardControll { get; set; }

        public AccuracyParametersGost AccuracyGost { get; set; }
        public GloboidAccuracyParameters GloboidAccuracyGost { get; set; }
        public AccuracyParametersDin AccuracyDin { get; set; }
        public StrengthCalculationIso StrengthIsoDin { get; set; }
        public GloboidStrengthAGMA GloboidStrengthAGMA { get; set; }

        /// <summary>
        /// Messages of the calculation; one that locks the calculation stops the build.
        /// </summary>
        public List<ResultMessage> Messages { get; } = new List<ResultMessage>();
    }
}
