/*
 * Builds the geometry page of the key joint dialog. The base class shows either a "no entity"
 * message or a TabControl. The parallel-key subclass fills the TabControl with key, shaft and hub
 * tabs tagged with the CommonData tab tags. On each update it refreshes the three sub-dialogs,
 * moves the selection away from a tab whose part will not be created, and then hides such tabs.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.KeyJoints.CommonData;

namespace TFlex.Gears.Plugin.KeyJoints
{
	/// <summary>
	/// Диалог с входными параметрами шпоночного соединения. Заготовка.
	/// </summary>
	class KeyJointGeometryDialog : KeyJointAbstractDialog
	{
		protected StaticTextControl ThereIsNoEntityText { get; }

		/// <summary>
		/// Контрол с вкладками для ввода параметров
		/// </summary>
		internal TabControl TabControl = new();

		/// <summary>
		/// Only the message is added here; a subclass must fill TabControl and add it to Parent
		/// itself.
		/// </summary>
		internal KeyJointGeometryDialog(DialogEvents dialogEvents)
		{
			ThereIsNoEntityText = Parent.Add(new StaticTextControl
			{
				Text = Resources.IDS_KeyJoint_Connection_ThereIsNoEntityText
			});
		}

		public virtual void UpdateData(KeyJointDialogHandler handler)
		{
			var modelInput = handler.Input.ParallelKey.Model;

			// The message replaces the tabs only when no key is created and only a key was asked
			// for. The override in the subclass still runs its own code after this early return.
			if (!modelInput.IsKeyToBeCreated && modelInput.CreateOnlyKey)
			{
				ThereIsNoEntityText.IsVisible = true;
				TabControl.IsVisible = false;
				return;
			}

			ThereIsNoEntityText.IsVisible = false;
			TabControl.IsVisible = true;
		}
	}

	class KeyJointParallelGeometryDialog : KeyJointGeometryDialog
	{
		/// <summary>
		/// Автоматизированный контрол с входными значениями шпонки
		/// </summary>
		public ParallelKeyGeometryDialog KeyDialog { get; }
		/// <summary>
		/// Автоматизированный контрол с входными значениями вала
		/// </summary>
		public ParallelShaftGeometryDialog ShaftDialog { get; }
		/// <summary>
		/// Автоматизированный контрол с входными значениями ступицы
		/// </summary>
		public ParallelHubGeometryDialog HubDialog { get; }

		internal KeyJointParallelGeometryDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{
			KeyDialog = new ParallelKeyGeometryDialog();
			KeyDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Key_Title;

			ShaftDialog = new ParallelShaftGeometryDialog();
			ShaftDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Shaft_Title;

			HubDialog = new ParallelHubGeometryDialog();
			HubDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Hub_Title;

			// The tags are the string constants that UpdateData compares to find tabs by role.
			TabControl.Tabs.Add(new Tab { Control = KeyDialog.Parent, Tag = KeyTabTag });
			TabControl.Tabs.Add(new Tab { Control = ShaftDialog.Parent, Tag = ShaftTabTag });
			TabControl.Tabs.Add(new Tab { Control = HubDialog.Parent, Tag = HubTabTag });

			Parent.Add(TabControl);
		}

		/// <summary>
		/// The base visibility check comes first, then each sub-dialog refreshes its own controls
		/// before the tab selection is decided.
		/// </summary>
		public override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);
			KeyDialog.UpdateData(handler);
			ShaftDialog.UpdateData(handler);
			HubDialog.UpdateData(handler);

			var modelInput = handler.Input.ParallelKey.Model;
			var isKeyToBeCreated = modelInput.IsKeyToBeCreated;
			// Both keyway flags are false whenever CreateOnlyKey is set, whatever KeywaysToCreate
			// holds.
			var isShaftKeywayToBeCreated = !modelInput.CreateOnlyKey && 
				(modelInput.KeywaysToCreate == Key.KeywaysToCreate.Both ||
				modelInput.KeywaysToCreate == Key.KeywaysToCreate.ShaftKeyway);
			var isHubKeywayToBeCreated = !modelInput.CreateOnlyKey && 
				(modelInput.KeywaysToCreate == Key.KeywaysToCreate.Both ||
				modelInput.KeywaysToCreate == Key.KeywaysToCreate.HubKeyway);

			// The tab is read once, and the three checks test different tags, so at most one
			// reselection happens per call.
			var tab = TabControl.SelectedTab;
			// Example: the key tab is selected, no key is created and KeywaysToCreate is
			// HubKeyway; the shaft flag is false, so the hub tab is selected.
			if ((string)tab.Tag == KeyTabTag && !isKeyToBeCreated)
			{
				if (isShaftKeywayToBeCreated)
				{
					TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == ShaftTabTag).FirstOrDefault();
				}
				else
				{
					TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == HubTabTag).FirstOrDefault();
				}
			}
			if ((string)tab.Tag == ShaftTabTag && !isShaftKeywayToBeCreated)
			{
				if (isKeyToBeCreated)
				{
					TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == KeyTabTag).FirstOrDefault();
				}
				else
				{
					TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == HubTabTag).FirstOrDefault();
				}
			}
			// The fallback to the shaft tab does not check whether a shaft keyway is created.
			if ((string)tab.Tag == HubTabTag && !isHubKeywayToBeCreated)
			{
				if (isKeyToBeCreated)
				{
					TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == KeyTabTag).FirstOrDefault();
				} 
				else
				{
					TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == ShaftTabTag).FirstOrDefault();
				}
			}

			// Visibility is set only after reselection, so the selection never stays on a tab that
			// this call hides.
			KeyDialog.Parent.IsVisible = modelInput.IsKeyToBeCreated;
			ShaftDialog.Parent.IsVisible = isShaftKeywayToBeCreated;
			HubDialog.Parent.IsVisible = isHubKeywayToBeCreated;
		}
	}
}
