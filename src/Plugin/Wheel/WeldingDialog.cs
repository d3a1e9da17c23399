/*
 * Group with one toggle that decides whether weld seams are created. UpdateData saves or loads the
 * toggle according to handler.IsSaved, then applies the global CommonSettings.AllowWelding switch
 * on top.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class WeldingDialog : WheelEntityAbstractDialog
	{
		internal ToggleControl AreWeldingSeamsCreated { get; }

		public WeldingDialog(DialogEvents dialogEvents)
		{
			AreWeldingSeamsCreated = Parent.Add(new ToggleControl
			{
				Text = Resources.IDS_Wheel_Model_AreWeldingSeamsCreated
			});

			// Subscribing lets the dialog events see each change to the toggle.
			dialogEvents.SubscribeToChanges(AreWeldingSeamsCreated);
			Parent.Label = Resources.IDS_Wheel_Model_Welding;
		}

		public void UpdateData(WheelDialogHandler handler)
		{
			ModelInput modelInput = handler.Input.Model;
			// When saving, a toggle state of null is stored as false.
			if(handler.IsSaved)
				modelInput.AreWeildSeamsCreated = AreWeldingSeamsCreated.IsChecked.GetValueOrDefault();
			else
				AreWeldingSeamsCreated.Load(modelInput.AreWeildSeamsCreated);
			
			// Applied after the save or load, so a global welding ban overrides
			// the stored value and the toggle follows it.
			if(!CommonSettings.AllowWelding)
				AreWeldingSeamsCreated.IsChecked = false;
			// With welding disallowed the toggle is also locked, so the user cannot turn it back
			// on.
			AreWeldingSeamsCreated.IsEnabled = CommonSettings.AllowWelding;
		}
	}
}
