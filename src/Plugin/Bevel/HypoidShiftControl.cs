/*
 * Builds the hypoid offset row: a millimetre input and an up/down icon selector, with the selector
 * column auto-sized. Both controls report edits through TriggerInputChanged.
 */
using TFlex.Dialogs;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class HypoidShiftGrid
	{
		public GridControl Parent { get; }
		public NumericInputControl ShiftNumeric { get; }
		public HypoidShiftDirectionSelect DirectionSelect { get; }
		public HypoidShiftGrid(IControlsData controlsData)
		{
			Parent = new GridControl("HypoidShiftGrid", 1, 2)
			{
				Label = Properties.Resources.IDS_BevelGearing_Main_HypoidShift,
				LabelPosition = LabelPosition.Top
			};

			ShiftNumeric = new NumericInputControl
			{
				Unit = StandardUnits.Length.Millimeter,
				AllowVariable = true,
			};
			Parent.SetControl(0, 0, ShiftNumeric);
			ShiftNumeric.ChangesApplied += (sender, args) => controlsData.TriggerInputChanged(null);

			DirectionSelect = new HypoidShiftDirectionSelect(controlsData);
			Parent.SetControl(0, 1, DirectionSelect);

			Parent.SetAutoWidth(1);
		}
	}

	/// <summary>
	/// Icon-only selector of offset direction that starts at its first item, Up. Unlike the other
	/// controls here, it passes itself as sender to TriggerInputChanged rather than null.
	/// </summary>
	internal class HypoidShiftDirectionSelect : EnumSelectControl<HypoidShiftDirection>
	{
		public HypoidShiftDirectionSelect(IControlsData controlsData)
		{
			AddIconItem(HypoidShiftDirection.Up, "HypoidShiftUp", TFlex.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Main_HypoidShift_Up);
			AddIconItem(HypoidShiftDirection.Down, "HypoidShiftDown", TFlex.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Main_HypoidShift_Down);
			SetupIconOnlyMode();

			SelectedIndex = 0;
			SelectedItemChanged += (sender, e) => controlsData.TriggerInputChanged(sender);
		}
	}
}
