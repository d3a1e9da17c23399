/*
 * Shows the computed GOST chords and chord heights of a globoid worm pair on two read-only tabs,
 * worm first and wheel second. The tabs are filled from the GloboidGost part of the results
 * whenever the base class loads data.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Control dimensions of a globoid pair by GOST: chord and chord height of the worm thread and
    /// of the wheel tooth, each on its own tab.
    /// </summary>
    internal class WormStandardControllModalDialogGloboidGost : WormStandardControllModalDialogBase
    {
        /// <summary>
        /// Each tab holds two rows, and the worm tab is appended before the wheel tab, which fixes
        /// their order in the window.
        /// </summary>
        private readonly ResultsTab _wormTab = new ResultsTab();
        private readonly ResultsTab _wheelTab = new ResultsTab();
        private readonly NumericInputControl _chordWorm;
        private readonly NumericInputControl _heightChordWorm;
        private readonly NumericInputControl _chordWheel;
        private readonly NumericInputControl _heightChordWheel;

        internal WormStandardControllModalDialogGloboidGost()
        {
            _chordWorm = _wormTab.AddRow(Constants.GloboidWormStandardControllParametersGost.ChordWorm);
            _heightChordWorm = _wormTab.AddRow(Constants.GloboidWormStandardControllParametersGost.HeightChordWorm);
            this.AppendTab(_wormTab.CoeffGrid, Resources.IDS_WormGearing_StandardControll_GloboidGostWormTab_Name);

            _chordWheel = _wheelTab.AddRow(Constants.GloboidWormStandardControllParametersGost.ChordWheel);
            _heightChordWheel = _wheelTab.AddRow(Constants.GloboidWormStandardControllParametersGost.HeightChordWheel);
            this.AppendTab(_wheelTab.CoeffGrid, Resources.IDS_WormGearing_StandardControll_GloboidGostWheelTab_Name);
        }

        protected override void Load(TFlex.Gears.Worm.Calculation.StandardParameters controlDimensions)
        {
            // These results have separate worm and wheel properties rather than pairs, so each row
            // reads its own property. The info passed to Show is the one given to AddRow, which
            // keeps the unit in step with the label.
            var gost = controlDimensions.GloboidGost;
            _wormTab.Show(_chordWorm, Constants.GloboidWormStandardControllParametersGost.ChordWorm, gost.ChordWorm);
            _wormTab.Show(_heightChordWorm, Constants.GloboidWormStandardControllParametersGost.HeightChordWorm, gost.HeightChordWorm);
            _wheelTab.Show(_chordWheel, Constants.GloboidWormStandardControllParametersGost.ChordWheel, gost.ChordWheel);
            _wheelTab.Show(_heightChordWheel, Constants.GloboidWormStandardControllParametersGost.HeightChordWheel, gost.HeightChordWheel);
        }
    }
}
