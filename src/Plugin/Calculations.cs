/*
 * Gives a compact picker for the ShiftModel offset model and a one-row grid that places it beside
 * a button. A change of pick makes the shared IControlsData refresh availability and then raise an
 * input change.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	class CalcOffsetSelectControl : EnumSelectControl<ShiftModel>
    {
		public CalcOffsetSelectControl()
		{
			this.Mode = SelectControlMode.Compact;

            this.AddItem(ShiftModel.EquallyDistributed, Resources.IDS_EquallyDistributedItem);
            this.AddItem(ShiftModel.Defined, Resources.IDS_GivenItem);
            this.AddItem(ShiftModel.ContactStressOptimisation, Resources.IDS_ContactStressItem);
            this.AddItem(ShiftModel.BendingStressOptimisation, Resources.IDS_BendingStressItem);
            
			// The picker starts on the equally distributed model. No handler is attached yet at
			// this point, so setting it here notifies no one.
			this.SelectedEnum = ShiftModel.EquallyDistributed;
		}
	}

	class CalcOffsetsGroup : GridControl
    {
		public CalcOffsetSelectControl SelectControl { get; private set; }
		public ButtonControl CalcOffsetsButton { get; private set; }

		public CalcOffsetsGroup(IControlsData controlsData)
        {
			this.RowCount = 1;
			this.ColumnCount = 2;
			this.Label = Resources.IDS_CalcOffsetsComboBoxLbl;
			this.LabelPosition = LabelPosition.Top;
            
            this.SelectControl = new CalcOffsetSelectControl();
			this.SetControl(0, 0, this.SelectControl);

			// The button starts hidden. Column 1 is auto-sized, so the button takes only the width
			// it needs.
			CalcOffsetsButton = new ButtonControl()
            {
				Text = Resources.IDS_CalcGridLbl,
				IsVisible = false,
			};
			this.SetControl(0, 1, CalcOffsetsButton);
            this.SetAutoWidth(1);

			// Availability is refreshed before the input-changed signal, so controls that depend
			// on the offset model are updated first.
			this.SelectControl.SelectedItemChanged += (s, e) =>
			{
				controlsData.UpdateAvailability();
                controlsData.TriggerInputChanged(null);
			};
		}
	}
}
