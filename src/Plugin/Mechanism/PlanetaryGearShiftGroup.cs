/*
 * Places a numeric shift value and an element drop-down in one labelled grid with one row and two
 * columns. The grid is exposed as Parent, so the owner adds and hides the pair as a unit. LoadData
 * and SaveFromControls copy InputShiftElement and InputShiftValue between gear.Parameters and the
 * two controls. An edit to either control reports an input change with a null sender.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Mechanism
{
    class PlanetaryGearShiftGroup
    {
        readonly IControlsData _controlsData;

        public GridControl Parent { get; }
        public NumericInputControl ShiftValue { get; }
        public FixedElementGearSelectControl ShiftElement { get; }

        public PlanetaryGearShiftGroup(IControlsData controlsData)
        {
            this._controlsData = controlsData;

            Parent = new GridControl(nameof(PlanetaryGearShiftGroup), 1, 2)
            {
                Label = Resources.IDS_Shift,
                LabelPosition = LabelPosition.Left
            };

            ShiftValue = new NumericInputControl();
            ShiftElement = new FixedElementGearSelectControl();

            Parent.SetControl(0, 0, ShiftValue);
            Parent.SetControl(0, 1, ShiftElement);

            // The value reports through ChangesApplied and the list through SelectedItemChanged.
            // Both end in the same TriggerInputChanged(null) call.
            ShiftValue.ChangesApplied += OnChangesApplied;
            ShiftElement.SelectedItemChanged += OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }

        private void OnChangesApplied(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }

        internal void LoadData(SingleRowPlanetaryGear gear)
        {
            ShiftElement.SelectedEnum = gear.Parameters.InputShiftElement;
            ShiftValue.Set(gear.Parameters.InputShiftValue);
        }

        internal void SaveFromControls(
            SingleRowPlanetaryGear gear)
        {
            gear.Parameters.InputShiftElement = ShiftElement.SelectedEnum;
            gear.Parameters.InputShiftValue = ShiftValue.Value;
        }
    }
}
