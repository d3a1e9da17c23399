/*
 * Shows the GOST backlash controls as a single tab in a modal dialog and forwards their loading
 * and saving. Both a change of the selector and any edit in the grid are raised as this window's
 * own OnInputChanged, with the window as sender.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    //Расчет геометрии по станд.: Точность - Norms of Backlash
    internal class StandardAccuracyBacklashWindow : ModalDialog, IStandardAccuracyAnalysisWindow
    {
        private readonly StandardAccuracyBacklashControls _controls;

        public event EventHandler OnInputChanged;

        public StandardAccuracyBacklashWindow()
            : base(Resources.IDS_BevelAccuracyGostBacklash_BacklashTitle)
        {
            _controls = new StandardAccuracyBacklashControls();
            this.AppendTab(_controls.CoeffGrid, Resources.IDS_BevelAccuracyGostBacklash);
            // The selector's change event is hooked separately from the grid's OnInputChanged, so
            // picking a new choice also reaches subscribers of this window.
            _controls.ChosenParametersSelect.SelectedItemChanged += OnChosenParametersChanged;
            _controls.OnInputChanged += OnControlsInputChanged;
        }

        private void OnChosenParametersChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            // The original sender and event data are dropped. Listeners only learn that something
            // on this window changed.
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnControlsInputChanged(object sender, EventArgs e)
        {
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
        {
            // This call has the same arguments as IStandardAccuracyAnalysisWindow, so callers can
            // treat this window like the other accuracy windows.
            _controls.LoadInput(bevelGear, computedBevelData);
        }

        public void SaveInput(BevelGearPair bevelGear)
        {
            _controls.SaveInput(bevelGear);
        }
    }
}
