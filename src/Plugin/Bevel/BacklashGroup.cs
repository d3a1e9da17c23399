/*
 * Builds one labelled grid row with a backlash value in millimetres beside a selector for how that
 * backlash is given. An applied value or a changed selection raises the shared input-changed
 * notification. Load and Save move both values between the controls and MainGearingInput.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BacklashGroup
	{
		public GridControl Parent { get; }
		public NumericInputControl BacklashControl { get; }
		public BevelTypeBacklashInputSelectControl TypeBacklashSelectControl { get; }

		public BacklashGroup(IControlsData data)
		{
			Parent = new GridControl("BacklashGrid", 1, 2)
			{
				Label = Resources.IDS_Backlash,
				LabelPosition = LabelPosition.Left,
			};

			BacklashControl = new NumericInputControl()
			{
				Unit = StandardUnits.Length.Millimeter,
				AllowVariable = true,
			};
			Parent.SetControl(0, 0, BacklashControl);

			TypeBacklashSelectControl = new BevelTypeBacklashInputSelectControl();
			Parent.SetControl(0, 1, TypeBacklashSelectControl);

			Parent.SetAutoWidth(1);

			BacklashControl.ChangesApplied += (sender, args) => { data.TriggerInputChanged(); };
			TypeBacklashSelectControl.SelectedItemChanged += (sender, args) => { data.TriggerInputChanged(); };
		}

		internal void Load(MainGearingInput input)
		{
			BacklashControl.Load(input.Backlash);
			TypeBacklashSelectControl.Load(input.BevelTypeBacklashInput);
		}

		internal void Save(MainGearingInput input)
		{
			BacklashControl.Save(input.Backlash);
			// The selector's current enum is assigned directly, while the backlash value goes
			// through the control's own Save.
			input.BevelTypeBacklashInput = TypeBacklashSelectControl.SelectedEnum;
		}
	}
}
