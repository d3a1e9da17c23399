/*
 * Builds the block of radio buttons that switches a spline joint dialog between its modes, and
 * declares enum selects for spline standard and centering. SplineJointModeDialog places a
 * DialogModeSelect in its own group and reports its changes through the shared DialogEvents. It
 * also copies the chosen mode to and from the handler.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Блок с кнопками, выбирающий параметры построения
	/// </summary>
	internal class SplineJointModeDialog
	{
		internal DialogModeSelect DialogModeSelect;
		public GroupControl Parent = new GroupControl();

		internal SplineJointModeDialog(DialogEvents dialogEvents)
		{
			this.DialogModeSelect = Parent.Add(new DialogModeSelect());
			DialogModeSelect.Mode = SelectControlMode.RadioButtons;
			dialogEvents.SubscribeToChanges(DialogModeSelect);
		}

		internal void UpdateData(SplineJointDialogHandler dialogHandler)
		{
			// The select receives the handler's current mode and IsSaved flag, and its result
			// overwrites the handler's DialogMode.
			dialogHandler.DialogMode = DialogModeSelect.UpdateData(dialogHandler.DialogMode, dialogHandler.IsSaved);
		}
	}

	class DialogModeSelect : EnumSelectControl<DialogMode>
	{
		public DialogModeSelect() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class StrSplineStandardSelect : EnumSelectControl<StrSplineStandard>
	{
		/// <summary>
		/// Offers only the standards that EnumItemUtils lists, not every value of the enum.
		/// </summary>
		public StrSplineStandardSelect() : base(SplineJointsNames.GetDescription, EnumItemUtils.GetStrSplineStandard())
		{
			Label = Resources.IDS_SplineJoint_MainParams_Straight_Standard;
		}
	}

	class StrSplineCenteringSelect : EnumSelectControl<StraightSplineCentering>
	{
		public StrSplineCenteringSelect() : base(SplineJointsNames.GetDescription)
		{
			Label = Resources.IDS_SplineJoint_MainParams_Involute_CenteringType;
			// Starts hidden, unlike the other selects in this file.
			IsVisible = false;
		}
	}

	class InvSplineStandardSelect : EnumSelectControl<InvoluteSplineStandard>
	{
		public InvSplineStandardSelect() : base(SplineJointsNames.GetDescription, EnumItemUtils.GetInvoluteSplineStandard())
		{
			Label = Resources.IDS_SplineJoint_MainParams_Involute_Standard;
		}
	}
}
