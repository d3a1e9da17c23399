/*
 * Shows the computed GOST chord, chord height and dimension over rollers of a cylindrical worm on
 * one read-only tab, filled from the Gost part of the results whenever the base class loads data.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Control dimensions of a cylindrical worm by GOST: chord, chord height and dimension over
    /// rollers of the worm thread.
    /// </summary>
    internal class WormStandardControllModalDialogGost : WormStandardControllModalDialogBase
    {
        /// <summary>
        /// The window has this single tab, and its three rows appear in the order AddRow is called.
        /// </summary>
        private readonly ResultsTab _tab = new ResultsTab();
        private readonly NumericInputControl _chordWorm;
        private readonly NumericInputControl _heightChordWorm;
        private readonly NumericInputControl _dimensionByRollWorm;

        internal WormStandardControllModalDialogGost()
        {
            _chordWorm = _tab.AddRow(Constants.WormStandardControllParametersGost.ChordWorm);
            _heightChordWorm = _tab.AddRow(Constants.WormStandardControllParametersGost.HeightChordWorm);
            _dimensionByRollWorm = _tab.AddRow(Constants.WormStandardControllParametersGost.DimensionByRollWorm);
            this.AppendTab(_tab.CoeffGrid, Resources.IDS_WormGearing_StandardControll_GostTab_Name);
        }

        protected override void Load(TFlex.Gears.Worm.Calculation.StandardParameters controlDimensions)
        {
            // Each row gets the same parameter info it was created with, so the unit shown matches
            // the row's label.
            var gost = controlDimensions.Gost;
            _tab.Show(_chordWorm, Constants.WormStandardControllParametersGost.ChordWorm, gost.ChordWorm);
            _tab.Show(_heightChordWorm, Constants.WormStandardControllParametersGost.HeightChordWorm, gost.HeightChordWorm);
            _tab.Show(_dimensionByRollWorm, Constants.WormStandardControllParametersGost.DimensionByRollWorm, gost.DimensionByRollWorm);
        }
    }
}
