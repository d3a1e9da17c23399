/*
 * Shows the ISO results grid as a single tab in a modal dialog and delegates loading and saving to
 * it. Grid edits are re-raised as this window's OnInputChanged, with the window as sender.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    //Расчет геометрии по станд. - Точность - Результаты - Iso
    internal class StandardAccuracyIsoResultsWindow : ModalDialog, IStandardAccuracyAnalysisWindow
    {
        private readonly StandardAccuracyIsoResultControls _controls;

        public event EventHandler OnInputChanged;

        public StandardAccuracyIsoResultsWindow()
            : base(Resources.IDS_BevelAccuracy_IsoResults_WindowTitle)
        {
            _controls = new StandardAccuracyIsoResultControls();
            this.AppendTab(_controls.CoeffGrid, Resources.IDS_BevelAccuracy_IsoResults);

            // Without this subscription, edits in the grid would not reach listeners of this
            // window.
            _controls.OnInputChanged += OnControlsInputChanged;
        }

        private void OnControlsInputChanged(object sender, EventArgs e)
        {
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
        {
            _controls.LoadInput(bevelGear, computedBevelData);
        }

        public void SaveInput(BevelGearPair bevelGear)
        {
            _controls.SaveInput(bevelGear);
        }
    }
}
