/*
 * Groups the DIN 3974 worm and wheel tolerance sub-tabs into a nested tab control inside this tab
 * and forwards each refresh to both.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAccuracyDIN3974Tab : WormAccuracyTabBase
	{
		private WormAccuracyDIN3974TabWormTab WormTab { get; }

		private WormAccuracyDIN3974TabWheelTab WheelTab { get; }

		internal WormAccuracyDIN3974Tab(DialogEvents dialogEvents) : base(dialogEvents)
		{
			var tabParent = new TabControl();
			this.Parent.Add(tabParent);

			WormTab = new WormAccuracyDIN3974TabWormTab(dialogEvents);
			// Each sub-tab's label comes from its own GetName before it is wrapped in a Tab.
			WormTab.Parent.Label = WormTab.GetName();
			tabParent.Tabs.Add(new Tab() { Control = WormTab.Parent });

			WheelTab = new WormAccuracyDIN3974TabWheelTab(dialogEvents);
			WheelTab.Parent.Label = WheelTab.GetName();
			tabParent.Tabs.Add(new Tab() { Control = WheelTab.Parent });
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			// The worm sub-tab is refreshed first, then the wheel; each reads the handler on its
			// own.
			WormTab.UpdateData(handler);
			WheelTab.UpdateData(handler);
		}

		public override string GetName()
		{
			return Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab;
		}
	}
}
