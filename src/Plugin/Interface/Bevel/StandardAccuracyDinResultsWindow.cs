/*
 * Modal dialog for the DIN accuracy results with two tabs. The first holds the DIN 3965 grid. The
 * second stacks the DIN 3967 choice selector above the DIN 3967 grid in a vertical group. Loading
 * and saving run through DIN 3965, then the selector's ChosenParams, then DIN 3967. Edits in
 * either grid and changes of the selector are all raised as this window's OnInputChanged.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    //Расчет геометрии по станд. - Точность - Результаты - Din
    internal class StandardAccuracyDinResultsWindow : ModalDialog, IStandardAccuracyAnalysisWindow
    {
        private readonly StandardAccuracyDin3965ResultControls _controls;
        private readonly StandardAccuracyDin3967ResultControls _controlsDin3967;

        public event EventHandler OnInputChanged;

        public StandardAccuracyDinResultsWindow()
            : base(Resources.IDS_BevelAccuracy_DinResults_WindowTitle)
        {
            _controls = new StandardAccuracyDin3965ResultControls();
            this.AppendTab(_controls.CoeffGrid, Resources.IDS_BevelAccuracy_Din3965Results);

            // A vertical group lets the selector and the DIN 3967 grid share one tab, with the
            // selector on top.
            var din3967ResultsGroup = new GroupControl { Orientation = GroupControlOrientation.Vertical };

            // The control returned by Add is kept in a get-only property that is assigned only
            // here.
            AccuracyDin3967SelectionSelect = din3967ResultsGroup.Add(new AccuracyDin3967SelectionSelect());

            _controlsDin3967 = new StandardAccuracyDin3967ResultControls();
            din3967ResultsGroup.Children.Add(_controlsDin3967.CoeffGrid);

            this.AppendTab(din3967ResultsGroup, Resources.IDS_BevelAccuracy_Din3967Results);

            _controls.OnInputChanged += OnControlsInputChanged;
            _controlsDin3967.OnInputChanged += OnControlsInputChanged;

            // Selector changes are forwarded separately. The DIN 3967 locks, however, are set only
            // by that grid's LoadInput from stored input.
            AccuracyDin3967SelectionSelect.SelectedItemChanged += OnSelectedItemChanged;
        }

        private AccuracyDin3967SelectionSelect AccuracyDin3967SelectionSelect { get; }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnControlsInputChanged(object sender, EventArgs e)
        {
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
        {
            _controls.LoadInput(bevelGear, computedBevelData);

            // The selector is loaded from the same stored ChosenParams that the DIN 3967 grid uses
            // for its locks.
            AccuracyDin3967SelectionSelect.Load(bevelGear.Parameters.AccuracyInput.AccuracyDinInput.Din3967Results.ChosenParams);

            _controlsDin3967.LoadInput(bevelGear, computedBevelData);
        }

        public void SaveInput(BevelGearPair bevelGear)
        {
            _controls.SaveInput(bevelGear);

            // The choice is saved here, between the two grids, because the DIN 3967 grid's
            // SaveInput stores only the Asne, Asni and Tsn values.
            bevelGear.Parameters.AccuracyInput.AccuracyDinInput.Din3967Results.ChosenParams = AccuracyDin3967SelectionSelect.SelectedEnum;

            _controlsDin3967.SaveInput(bevelGear);
        }
    }
}
