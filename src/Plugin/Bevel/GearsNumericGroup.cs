/*
 * Serves as the base for pinion/wheel pairs laid out as a one-row, two-column grid, with the
 * pinion in column 0 and the wheel in column 1, both accepting variables. Applying a value in
 * either raises the input-changed notification. Unlike BasePairGroup, it has no lock handling and
 * no up/down button checks.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class GearsNumericGroup
	{
		private IControlsData _data;

		public GridControl Parent { get; }
		public NumericInputControl PinionControl { get; }
		public NumericInputControl WheelControl { get; }

		public GearsNumericGroup(IControlsData data)
		{
			_data = data;
			Parent = new GridControl
			{
				RowCount = 1,
				ColumnCount = 2,
				LabelPosition = LabelPosition.Left,
			};

			PinionControl = new NumericInputControl()
			{
				AllowVariable = true,
			};
			WheelControl = new NumericInputControl()
			{
				AllowVariable = true,
			};
			Parent.SetControl(0, 0, PinionControl);
			Parent.SetControl(0, 1, WheelControl);

			PinionControl.ChangesApplied += OnChangesApplied;
			WheelControl.ChangesApplied += OnChangesApplied;
		}

		private void OnChangesApplied(object sender, BaseEventArgs e)
		{
			_data.TriggerInputChanged();
		}
	}
}
