/*
 * Serves as the base for horizontal pinion/wheel number pairs: a left-labelled group holding two
 * numeric inputs that accept variables, with the controls data kept for derived classes. Applying
 * a value raises the input-changed notification and rechecks that control's up/down buttons. A
 * lock toggle only rechecks the buttons, so subclasses that need recalculation on a lock change
 * subscribe their own handler.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BasePairGroup
	{
		protected readonly IControlsData _controlsData;
		public GroupControl Parent { get; }
		public NumericInputControl Pinion { get; private set; }
		public NumericInputControl Wheel { get; private set; }

		public BasePairGroup(IControlsData data)
		{
			_controlsData = data;

			Parent = new GroupControl
			{
				LabelPosition = LabelPosition.Left,
				Orientation = GroupControlOrientation.Horizontal
			};

			Pinion = Parent.Add(new NumericInputControl
			{
				Label = Resources.IDS_PinionLabel,
				AllowVariable = true
			});
			Wheel = Parent.Add(new NumericInputControl
			{
				Label = Resources.IDS_GearLabel,
				AllowVariable = true
			});

			Pinion.ChangesApplied += OnChangesApplied;
			Wheel.ChangesApplied += OnChangesApplied;
			Pinion.LockedChanged += OnLockedChanged;
			Wheel.LockedChanged += OnLockedChanged;
		}

		private void OnChangesApplied(object sender, BaseEventArgs e)
		{
			_controlsData.TriggerInputChanged();
			if (sender is NumericInputControl num)
				TFlexUtils.CheckUpDownButtons(num);
		}

		private void OnLockedChanged(object sender, BaseEventArgs e)
		{
			if (sender is NumericInputControl num)
				TFlexUtils.CheckUpDownButtons(num);
		}
	}
}
