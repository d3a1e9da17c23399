/*
 * Keeps the hub-side controls of the taper key joint dialog in step with handler.Input. The
 * constructor adds each control to Parent and subscribes it to dialogEvents. UpdateData writes
 * control values into the taper and common inputs when handler.IsSaved is true, and loads them
 * back into the controls otherwise. Either way it then recomputes enablement and visibility from
 * the standard, the assembly flag and the key creation type, and may overwrite model values such
 * as the edge type.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
	internal class TaperHubDialog : KeyJointAbstractDialog
	{
		public ToggleControl IsAutoKeywayHubLengthToggle { get; }
		public NumericInputControl LengthNumeric { get; }
		internal NumericInputControl KeywayHeightNumeric { get; }
		internal KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }
		internal SliderNumericGroup EdgeRemovalGrid { get; }
		public NumericInputControl EdgeRemovalCustomValue { get; }

		internal TaperHubDialog(DialogEvents dialogEvents)
		{
			IsAutoKeywayHubLengthToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_KeyJoint_Parallel_Hub_AutoHubLength });
			dialogEvents.SubscribeToChanges(IsAutoKeywayHubLengthToggle);
			LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_Length);
			LengthNumeric.AllowVariable = false;
			KeywayHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Taper_Hub_KeywayHeight);
			KeywayHeightNumeric.AllowVariable = false;
			KeyEdgeTypeSelect = Parent.Add(new KeyEdgeTypeSelect { Label = Resources.IDS_KeyJoint_Hub_KeyEdgeType });
			dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);
			// The edge removal value gets two editors, this slider group and the plain numeric
			// below; UpdateData shows exactly one of them, chosen by whether the key is standard.
			EdgeRemovalGrid = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
			Parent.Add(EdgeRemovalGrid.Parent);
			EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
		}

		public void UpdateData(KeyJointDialogHandler handler)
		{
			Key.KeyJointTaperKeyInput taperKeyInput = handler.Input.Taper;
			InputMenuCommonParameters commonInput = handler.Input.CommonParameters;
			bool iStandard = handler.Input.Taper.Model.KeyCreationType == Key.KeyCreationType.Standard;
			KeywayHeightNumeric.UpdateData(taperKeyInput.HubKeyway.HubKeywayHeight_t2, handler.IsSaved);
			// With automatic hub length on, the numeric shows AutoHubLength and passes false as
			// the load path does, so the field only receives the computed value and is disabled
			// below; otherwise it edits HubLength in the current direction.
			if (IsAutoKeywayHubLengthToggle.CheckState != CheckState.On)
			{
				LengthNumeric.UpdateData(commonInput.HubLength, handler.IsSaved);
			}
			else
			{
				LengthNumeric.UpdateData(commonInput.AutoHubLength, false);
			}
			LengthNumeric.IsEnabled = IsAutoKeywayHubLengthToggle.CheckState != CheckState.On;
			// A keyway made on a plugin entity cannot use the automatic hub length, so the toggle
			// is forced off and locked.
			if (handler.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
			{
				IsAutoKeywayHubLengthToggle.IsEnabled = false;
				IsAutoKeywayHubLengthToggle.CheckState = CheckState.Off;
			}
			else
			{
				IsAutoKeywayHubLengthToggle.IsEnabled = handler.Input.CommonParameters.CreateBore;
			}
			if (handler.IsSaved)
			{
				// A null check state counts as off; for a plugin-entity keyway this reads the Off
				// forced just above, so IsBoreSameAsHubLength is saved as false.
				commonInput.IsBoreSameAsHubLength = IsAutoKeywayHubLengthToggle.IsChecked ?? false;
				taperKeyInput.HubKeyway.HubKeywayEdgeType = KeyEdgeTypeSelect.SelectedEnum;
				using var gridNum = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents();
				// An unlocked value numeric means the slider is shown, and the load branch maps
				// the flag back the other way; the using declaration keeps events suppressed
				// through ChangeSliderVisibility until this branch ends.
				taperKeyInput.HubKeyway.IsHubSliderVisible = EdgeRemovalGrid.ParameterValueNumeric.LockState == CheckState.Off;
				EdgeRemovalGrid.ChangeSliderVisibility();
			}
			else
			{
				using (var grid = IsAutoKeywayHubLengthToggle.SuppressEvents())
				{
					IsAutoKeywayHubLengthToggle.IsChecked = commonInput.IsBoreSameAsHubLength;
				}
				KeyEdgeTypeSelect.Load(taperKeyInput.HubKeyway.HubKeywayEdgeType);
				using var gridNum = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents();
				EdgeRemovalGrid.ParameterValueNumeric.LockState = taperKeyInput.HubKeyway.IsHubSliderVisible ? CheckState.Off : CheckState.On;
				EdgeRemovalGrid.ChangeSliderVisibility();
			}
			EdgeRemovalGrid.UpdateData(handler.IsSaved, taperKeyInput.HubKeyway.HubKeywayEdgeRemovalValue, new Range(taperKeyInput.HubKeyway.MinHubKeywayEdgeRemovalValue, taperKeyInput.HubKeyway.MaxHubKeywayEdgeRemovalValue));
			// Edge type is selectable only for GOST24068 outside an assembly-crucial joint; in
			// every other case the model value is reset to Rounded below, replacing any type just
			// saved.
			KeyEdgeTypeSelect.IsEnabled = !taperKeyInput.Assembly.IsAssemblyCrucial && taperKeyInput.Model.Standard == StandardForTaperKey.GOST24068;
			KeywayHeightNumeric.IsVisible = taperKeyInput.Model.Standard == StandardForTaperKey.GOST24068;
			if (taperKeyInput.Model.Standard != StandardForTaperKey.GOST24068 || taperKeyInput.Assembly.IsAssemblyCrucial)
			{
				taperKeyInput.HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
			}
			if (iStandard)
			{
				EdgeRemovalCustomValue.IsVisible = false;
				EdgeRemovalGrid.SetGroupVisibility(true);
				EdgeRemovalGrid.UpdateData(handler.IsSaved, taperKeyInput.HubKeyway.HubKeywayEdgeRemovalValue, new Range(taperKeyInput.HubKeyway.MinHubKeywayEdgeRemovalValue, taperKeyInput.HubKeyway.MaxHubKeywayEdgeRemovalValue));
				// The hidden custom numeric is still loaded, so it already holds the current value
				// when a non-standard key makes it the visible editor.
				if (!handler.IsSaved)
				{
					EdgeRemovalCustomValue.UpdateData(taperKeyInput.HubKeyway.HubKeywayEdgeRemovalValue, false);
				}
			}
			else
			{
				EdgeRemovalCustomValue.IsVisible = true;
				EdgeRemovalGrid.SetGroupVisibility(false);
				// For a non-standard key the custom numeric alone carries
				// HubKeywayEdgeRemovalValue in both directions; the hidden grid was still synced
				// by the call above.
				EdgeRemovalCustomValue.UpdateData(taperKeyInput.HubKeyway.HubKeywayEdgeRemovalValue, handler.IsSaved);

			}
		}
	}
}
