/*
 * Assembles the tangential key joint geometry dialog from three read-only sub-dialogs for the key,
 * the shaft keyway and the hub keyway, each shown on its own tab. The constructor titles each
 * sub-dialog's Parent from resources, wraps it in a Tab tagged from CommonData and adds the
 * inherited TabControl to this dialog's Parent. UpdateData passes one handler to the base and then
 * to every sub-dialog.
 */
using TFlex.Dialogs;
using ModelUnits = TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
	using StandardUnits = ModelUnits.StandardUnits;

	/// <summary>
	/// Диалог параметров сечения шпоночного соединения
	/// </summary>
	internal class TangentialGeometryDialog : KeyJointGeometryDialog
	{
		public TangentialKeyGeometryDialog KeyDialog { get; }

		public TangentialShaftGeometryDialog ShaftDialog { get; }

		public TangentialHubGeometryDialog HubDialog { get; }

		#region Конструктор

		internal TangentialGeometryDialog(DialogEvents dialogEvents)
			: base(dialogEvents)
		{
			this.KeyDialog = new TangentialKeyGeometryDialog();
			this.KeyDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Key_Title;
			this.ShaftDialog = new TangentialShaftGeometryDialog();
			this.ShaftDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Shaft_Title;
			this.HubDialog = new TangentialHubGeometryDialog();
			this.HubDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Hub_Title;

			// Tabs are added in key, shaft, hub order, and the CommonData Tag on each one
			// identifies which sub-dialog it holds.
			this.TabControl.Tabs.Add(new TFlex.Dialogs.Tab()
			{
				Control = this.KeyDialog.Parent,
				Tag = CommonData.KeyTabTag
			});
			this.TabControl.Tabs.Add(new TFlex.Dialogs.Tab()
			{
				Control = this.ShaftDialog.Parent,
				Tag = CommonData.ShaftTabTag
			});
			this.TabControl.Tabs.Add(new TFlex.Dialogs.Tab()
			{
				Control = this.HubDialog.Parent,
				Tag = CommonData.HubTabTag
			});

			this.Parent.Add(this.TabControl);
		}
		#endregion

		public override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);
			this.KeyDialog.UpdateData(handler);
			this.ShaftDialog.UpdateData(handler);
			this.HubDialog.UpdateData(handler);
		}
	}
}
