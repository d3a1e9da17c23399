/*
 * Shows the computed DIN control dimensions of a cylindrical worm pair on two read-only tabs, one
 * for the worm and one for the wheel. The constructor creates each row with AddRow and then
 * appends its tab, so the on-screen order follows the order of the calls. Load copies each value
 * from the Din part of the results into its row. The base UpdateData calls Load only when loading
 * and only when computed results exist. Each row gets the same parameter info in AddRow and in
 * Show, so the label and the unit shown with a value come from one entry.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Control dimensions of a cylindrical worm pair by DIN: chords and dimensions over rollers
    /// with their limits for the worm, and in addition the span measurement for the wheel.
    /// </summary>
    internal class WormStandardControllModalDialogDin : WormStandardControllModalDialogBase
    {
        /// <summary>
        /// Holds the seven worm rows; its CoeffGrid is appended as the first tab.
        /// </summary>
        private readonly ResultsTab _wormTab = new ResultsTab();
        /// <summary>
        /// Holds the eleven wheel rows; its CoeffGrid is appended as the second tab.
        /// </summary>
        private readonly ResultsTab _wheelTab = new ResultsTab();

        /// <summary>
        /// The worm rows are nominal, maximum and minimum chord, the measuring diameter over
        /// rollers, and the nominal, maximum and minimum dimension over rollers, each filled from
        /// the Worm member of the matching Din result.
        /// </summary>
        private readonly NumericInputControl _chordWorm;
        private readonly NumericInputControl _chordWormMax;
        private readonly NumericInputControl _chordWormMin;
        private readonly NumericInputControl _measureDiameterByRoll;
        private readonly NumericInputControl _dimensionByRollWorm;
        private readonly NumericInputControl _dimensionByRollWormMax;
        private readonly NumericInputControl _dimensionByRollWormMin;

        /// <summary>
        /// The wheel rows mirror the worm rows and add four rows for the span measurement, whose
        /// values are read from Din directly rather than from a Wheel member.
        /// </summary>
        private readonly NumericInputControl _chordWheel;
        private readonly NumericInputControl _chordWheelMax;
        private readonly NumericInputControl _chordWheelMin;
        private readonly NumericInputControl _measureDiameterByRollWheel;
        private readonly NumericInputControl _dimensionByRollWheel;
        private readonly NumericInputControl _dimensionByRollWheelMax;
        private readonly NumericInputControl _dimensionByRollWheelMin;
        private readonly NumericInputControl _measureDiameterGeneralNormalWheel;
        private readonly NumericInputControl _generalNormalWheel;
        private readonly NumericInputControl _generalNormalWheelMax;
        private readonly NumericInputControl _generalNormalWheelMin;

        internal WormStandardControllModalDialogDin()
        {
            _chordWorm = _wormTab.AddRow(Constants.WormStandardControllParametersDin.ChordWorm);
            _chordWormMax = _wormTab.AddRow(Constants.WormStandardControllParametersDin.ChordWormMax);
            _chordWormMin = _wormTab.AddRow(Constants.WormStandardControllParametersDin.ChordWormMin);
            _measureDiameterByRoll = _wormTab.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterByRoll);
            _dimensionByRollWorm = _wormTab.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWorm);
            _dimensionByRollWormMax = _wormTab.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWormMax);
            _dimensionByRollWormMin = _wormTab.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWormMin);
            // The worm tab is appended before the wheel tab is built, which puts it first in the
            // window.
            this.AppendTab(_wormTab.CoeffGrid, Resources.IDS_WormGearing_StandardControll_DinWormTab_Name);

            _chordWheel = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.ChordWheel);
            _chordWheelMax = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.ChordWheelMax);
            _chordWheelMin = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.ChordWheelMin);
            _measureDiameterByRollWheel = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterByRollWheel);
            _dimensionByRollWheel = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheel);
            _dimensionByRollWheelMax = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheelMax);
            _dimensionByRollWheelMin = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheelMin);
            _measureDiameterGeneralNormalWheel = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterGeneralNormalWheel);
            _generalNormalWheel = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheel);
            _generalNormalWheelMax = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheelMax);
            _generalNormalWheelMin = _wheelTab.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheelMin);
            this.AppendTab(_wheelTab.CoeffGrid, Resources.IDS_WormGearing_StandardControll_DinWheelTab_Name);
        }

        protected override void Load(TFlex.Gears.Worm.Calculation.StandardParameters controlDimensions)
        {
            // Only the Din part of the results is read here; whatever controlDimensions holds for
            // the other standards is not shown by this window.
            var din = controlDimensions.Din;

            // Chord, measuring diameter and dimension-over-rollers results come as worm and wheel
            // pairs. This tab takes the Worm member of each, and the wheel tab below takes the
            // Wheel member of the same result.
            _wormTab.Show(_chordWorm, Constants.WormStandardControllParametersDin.ChordWorm, din.Chord.Worm);
            _wormTab.Show(_chordWormMax, Constants.WormStandardControllParametersDin.ChordWormMax, din.ChordMax.Worm);
            _wormTab.Show(_chordWormMin, Constants.WormStandardControllParametersDin.ChordWormMin, din.ChordMin.Worm);
            _wormTab.Show(_measureDiameterByRoll, Constants.WormStandardControllParametersDin.MeasureDiameterByRoll, din.MeasureDiameterByRoll.Worm);
            _wormTab.Show(_dimensionByRollWorm, Constants.WormStandardControllParametersDin.DimensionByRollWorm, din.DimensionByRoll.Worm);
            _wormTab.Show(_dimensionByRollWormMax, Constants.WormStandardControllParametersDin.DimensionByRollWormMax, din.DimensionByRollMax.Worm);
            _wormTab.Show(_dimensionByRollWormMin, Constants.WormStandardControllParametersDin.DimensionByRollWormMin, din.DimensionByRollMin.Worm);

            _wheelTab.Show(_chordWheel, Constants.WormStandardControllParametersDin.ChordWheel, din.Chord.Wheel);
            _wheelTab.Show(_chordWheelMax, Constants.WormStandardControllParametersDin.ChordWheelMax, din.ChordMax.Wheel);
            _wheelTab.Show(_chordWheelMin, Constants.WormStandardControllParametersDin.ChordWheelMin, din.ChordMin.Wheel);
            _wheelTab.Show(_measureDiameterByRollWheel, Constants.WormStandardControllParametersDin.MeasureDiameterByRollWheel, din.MeasureDiameterByRoll.Wheel);
            _wheelTab.Show(_dimensionByRollWheel, Constants.WormStandardControllParametersDin.DimensionByRollWheel, din.DimensionByRoll.Wheel);
            _wheelTab.Show(_dimensionByRollWheelMax, Constants.WormStandardControllParametersDin.DimensionByRollWheelMax, din.DimensionByRollMax.Wheel);
            _wheelTab.Show(_dimensionByRollWheelMin, Constants.WormStandardControllParametersDin.DimensionByRollWheelMin, din.DimensionByRollMin.Wheel);
            // The measuring diameter and span values with their limits exist for the wheel only,
            // so they are read as single values straight from Din.
            _wheelTab.Show(_measureDiameterGeneralNormalWheel, Constants.WormStandardControllParametersDin.MeasureDiameterGeneralNormalWheel, din.MeasureDiameterGeneralNormalWheel);
            _wheelTab.Show(_generalNormalWheel, Constants.WormStandardControllParametersDin.GeneralNormalWheel, din.GeneralNormalWheel);
            _wheelTab.Show(_generalNormalWheelMax, Constants.WormStandardControllParametersDin.GeneralNormalWheelMax, din.GeneralNormalWheelMax);
            _wheelTab.Show(_generalNormalWheelMin, Constants.WormStandardControllParametersDin.GeneralNormalWheelMin, din.GeneralNormalWheelMin);
        }
    }
}
