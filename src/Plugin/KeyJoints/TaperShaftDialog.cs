/*
 * Keeps the shaft-side controls of the taper key joint dialog in step with
 * handler.Input.Taper.ShaftKeyway. As in the hub dialog, the constructor adds and subscribes each
 * control. UpdateData either saves control values into the model when handler.IsSaved is true, or
 * loads model values into the controls. It then derives visibility and enablement mainly from the
 * taper key standard: several DIN standards hide groups of controls, and GOST24068 alone shows
 * keyway height and enables edge type. The key creation type picks which edge-removal editor is
 * shown.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
	internal class TaperShaftDialog : KeyJointAbstractDialog
	{
		internal ToggleControl IsFlatCutToggle { get; }
		internal ShaftKeywayLengthCalculationTypeSelect ShaftKeywayLengthCalculationTypeSelect { get; }
		public ToggleControl IsKeywaySameAsKeyDimentionsToggle { get; }
		public ToggleControl UseConstrainsToggle { get; }
		public NumericInputControl LengthNumeric { get; }
		public NumericInputControl OffsetAgainstBaseNumeric { get; }
		public NumericInputControl MinXOffsetNumeric { get; }
		internal NumericInputControl KeywayHeightNumeric { get; }
		internal KeyEdgeTypeSelect KeyEdgeTypeSelect{get;}
		internal SliderNumericGroup EdgeRemovalGrid { get; }
		public NumericInputControl EdgeRemovalCustomValue { get; }
		
		internal TaperShaftDialog(DialogEvents dialogEvents)
		{
			IsFlatCutToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_KeyJoint_Taper_Shaft_IsFlatCut });
			dialogEvents.SubscribeToChanges(IsFlatCutToggle);
			ShaftKeywayLengthCalculationTypeSelect = Parent.Add(new ShaftKeywayLengthCalculationTypeSelect());
			dialogEvents.SubscribeToChanges(ShaftKeywayLengthCalculationTypeSelect);
			IsKeywaySameAsKeyDimentionsToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_KeyJoint_Parallel_Shaft_IsKeywaySameAsKeyDimentions });
			dialogEvents.SubscribeToChanges(IsKeywaySameAsKeyDimentionsToggle);
			UseConstrainsToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_KeyJoint_Parallel_Shaft_UseConstrains });
			dialogEvents.SubscribeToChanges(UseConstrainsToggle);
			LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_Length);
			LengthNumeric.AllowVariable = false;
			OffsetAgainstBaseNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_OffsetAgainstBase);
			OffsetAgainstBaseNumeric.AllowVariable = false;
			MinXOffsetNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_MinXOffset);
			MinXOffsetNumeric.AllowVariable = false;
			KeywayHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Taper_Shaft_KeywayHeight);
			KeywayHeightNumeric.AllowVariable = false;
			KeyEdgeTypeSelect = Parent.Add(new KeyEdgeTypeSelect { Label = Resources.IDS_KeyJoint_Shaft_KeyEdgeType });
			dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);
			// The edge removal value gets two editors, this slider group and the plain numeric
			// below; UpdateData shows one of them depending on whether the key is standard.
			EdgeRemovalGrid = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
			Parent.Add(EdgeRemovalGrid.Parent);
			EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
		}

		public void UpdateData(KeyJointDialogHandler handler)
		{
			KeyJointTaperKeyInput taperKeyInput = handler.Input.Taper;
			void SetKeywayCreationMode()
			{
				switch (taperKeyInput.Model.KeywaysToCreate)
				{
					case TFlex.Gears.Plugin.Key.KeywaysToCreate.ShaftKeyway:
						break;
					case TFlex.Gears.Plugin.Key.KeywaysToCreate.HubKeyway:
					case TFlex.Gears.Plugin.Key.KeywaysToCreate.Both:
						break;
				}
			}
			bool iStandard = handler.Input.Taper.Model.KeyCreationType == KeyCreationType.Standard;
			KeywayHeightNumeric.UpdateData(taperKeyInput.ShaftKeyway.ShaftKeywayHeight_t1, handler.IsSaved);
			LengthNumeric.UpdateData(taperKeyInput.ShaftKeyway.ShaftKeywayLength, handler.IsSaved);
			MinXOffsetNumeric.UpdateData(taperKeyInput.ShaftKeyway.ShaftKeywayMinXOffset, handler.IsSaved);
			OffsetAgainstBaseNumeric.UpdateData(taperKeyInput.ShaftKeyway.ShaftKeywayOffsetAgainstBase, handler.IsSaved);
			// Length and offset are locked when the keyway copies the key's dimensions. This reads
			// the model flag before the save branch below writes the toggle into it, so on a save
			// the enablement follows the earlier value.
			LengthNumeric.IsEnabled = !taperKeyInput.ShaftKeyway.IsKeywaySameAsKeyDimentions;
			OffsetAgainstBaseNumeric.IsEnabled = !taperKeyInput.ShaftKeyway.IsKeywaySameAsKeyDimentions;
			// The length calculation select is always hidden here, yet its value is still saved
			// and loaded below.
			ShaftKeywayLengthCalculationTypeSelect.IsVisible = false;
			IsKeywaySameAsKeyDimentionsToggle.IsVisible = true;
			if (handler.IsSaved)
			{
				// In the save direction each selector and toggle writes into the shaft keyway
				// model, with a null check state counting as false.
				taperKeyInput.ShaftKeyway.ShaftKeywayLengthCalculationType = ShaftKeywayLengthCalculationTypeSelect.SelectedEnum;
				taperKeyInput.ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeTypeSelect.SelectedEnum;
				taperKeyInput.ShaftKeyway.IsFlatCutUsed = IsFlatCutToggle.IsChecked ?? false;
				taperKeyInput.ShaftKeyway.IsKeywaySameAsKeyDimentions = IsKeywaySameAsKeyDimentionsToggle.IsChecked ?? false;
				taperKeyInput.ShaftKeyway.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions = UseConstrainsToggle.IsChecked ?? false;
				using var grid = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents();
				// An unlocked value numeric means the slider is shown, and the load branch maps
				// the flag back the other way. The using declaration keeps events suppressed
				// through ChangeSliderVisibility until this branch ends.
				taperKeyInput.ShaftKeyway.IsShaftSliderVisible = EdgeRemovalGrid.ParameterValueNumeric.LockState == CheckState.Off;
				EdgeRemovalGrid.ChangeSliderVisibility();

			}
			else
			{
				ShaftKeywayLengthCalculationTypeSelect.Load(taperKeyInput.ShaftKeyway.ShaftKeywayLengthCalculationType);
				KeyEdgeTypeSelect.Load(taperKeyInput.ShaftKeyway.ShaftKeywayEdgeType);
				// Toggles are set inside SuppressEvents scopes while loading, so the model values
				// are not pushed back through the change subscriptions made in the constructor.
				using (var grid = IsFlatCutToggle.SuppressEvents())
				{
			 		IsFlatCutToggle.IsChecked = taperKeyInput.ShaftKeyway.IsFlatCutUsed;
				}
				using (var grid = IsKeywaySameAsKeyDimentionsToggle.SuppressEvents())
				{
					IsKeywaySameAsKeyDimentionsToggle.IsChecked = taperKeyInput.ShaftKeyway.IsKeywaySameAsKeyDimentions;
				}
				using (var grid = UseConstrainsToggle.SuppressEvents())
				{
					UseConstrainsToggle.IsChecked = taperKeyInput.ShaftKeyway.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions;
				}
				using var gridNum = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents();
				EdgeRemovalGrid.ParameterValueNumeric.LockState = taperKeyInput.ShaftKeyway.IsShaftSliderVisible ? CheckState.Off : CheckState.On;
				EdgeRemovalGrid.ChangeSliderVisibility();
			}
			EdgeRemovalGrid.UpdateData(handler.IsSaved, taperKeyInput.ShaftKeyway.ShaftKeywayEdgeRemovalValue, new Range(taperKeyInput.ShaftKeyway.MinShaftKeywayEdgeRemovalValue, taperKeyInput.ShaftKeyway.MaxShaftKeywayEdgeRemovalValue));
			// DIN6881 and DIN6889 hide length, flat cut and keyway height; together with DIN6883
			// and DIN6884 they also hide edge type and the edge-removal group. For DIN6883, for
			// example, length and flat cut stay visible while edge type and the slider group are
			// hidden.
			LengthNumeric.IsVisible = taperKeyInput.Model.Standard != StandardForTaperKey.DIN6881 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6889;
			KeyEdgeTypeSelect.IsEnabled = !taperKeyInput.Assembly.IsAssemblyCrucial && taperKeyInput.Model.Standard == StandardForTaperKey.GOST24068;
			IsFlatCutToggle.IsVisible = taperKeyInput.Model.Standard != StandardForTaperKey.DIN6881 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6889;
			KeywayHeightNumeric.IsVisible = taperKeyInput.Model.Standard != StandardForTaperKey.DIN6881 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6889;
			KeyEdgeTypeSelect.IsVisible = taperKeyInput.Model.Standard != StandardForTaperKey.DIN6881 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6883
				&& taperKeyInput.Model.Standard != StandardForTaperKey.DIN6884 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6889;
			EdgeRemovalGrid.SetGroupVisibility(taperKeyInput.Model.Standard != StandardForTaperKey.DIN6881 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6883
				&& taperKeyInput.Model.Standard != StandardForTaperKey.DIN6884 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6889);
			EdgeRemovalGrid.ParameterValueNumeric.IsVisible = taperKeyInput.Model.Standard != StandardForTaperKey.DIN6881 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6883
				&& taperKeyInput.Model.Standard != StandardForTaperKey.DIN6884 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6889;
			EdgeRemovalGrid.ParameterValueSlider.IsVisible = taperKeyInput.Model.Standard != StandardForTaperKey.DIN6881 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6883
				&& taperKeyInput.Model.Standard != StandardForTaperKey.DIN6884 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6889;
			// DIN6883 and DIN6884 force a flat cut and lock the toggle. Since this runs after the
			// save branch, the model's IsFlatCutUsed picks up the forced value on the next save.
			IsFlatCutToggle.IsEnabled = taperKeyInput.Model.Standard != StandardForTaperKey.DIN6883 && taperKeyInput.Model.Standard != StandardForTaperKey.DIN6884;
			if (taperKeyInput.Model.Standard == StandardForTaperKey.DIN6883 || taperKeyInput.Model.Standard == StandardForTaperKey.DIN6884)
			{
				IsFlatCutToggle.IsChecked = true;
			}
			// This later assignment decides keyway height visibility: only GOST24068 shows it.
			// DIN6883, for instance, ends hidden even though the earlier assignment made it
			// visible.
			KeywayHeightNumeric.IsVisible = taperKeyInput.Model.Standard == StandardForTaperKey.GOST24068;
			// Unless the standard is GOST24068 and the joint is not assembly-crucial, the model
			// edge type is reset to Rounded, replacing any type saved above.
			if (taperKeyInput.Model.Standard != StandardForTaperKey.GOST24068 || taperKeyInput.Assembly.IsAssemblyCrucial)
			{
				taperKeyInput.ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
			}
			// The key creation type replaces the group visibility set from the standard above. A
			// standard key shows the slider group and hides the custom numeric, and a non-standard
			// key does the reverse, whatever the standard.
			if (iStandard)
			{
				EdgeRemovalCustomValue.IsVisible = false;
				EdgeRemovalGrid.SetGroupVisibility(true);
				EdgeRemovalGrid.UpdateData(handler.IsSaved, taperKeyInput.ShaftKeyway.ShaftKeywayEdgeRemovalValue, new Range(taperKeyInput.ShaftKeyway.MinShaftKeywayEdgeRemovalValue, taperKeyInput.ShaftKeyway.MaxShaftKeywayEdgeRemovalValue));
				// The hidden custom numeric is still loaded, so it already holds the current value
				// when a non-standard key shows it.
				if (!handler.IsSaved)
				{
					EdgeRemovalCustomValue.UpdateData(taperKeyInput.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
				}
			}
			else
			{
				EdgeRemovalCustomValue.IsVisible = true;
				EdgeRemovalGrid.SetGroupVisibility(false);
				// For a non-standard key the custom numeric alone carries
				// ShaftKeywayEdgeRemovalValue in both directions.
				EdgeRemovalCustomValue.UpdateData(taperKeyInput.ShaftKeyway.ShaftKeywayEdgeRemovalValue, handler.IsSaved);

			}
			// The constraints toggle is always hidden, while its value is still saved and loaded
			// above.
			UseConstrainsToggle.IsVisible = false;
			SetKeywayCreationMode();
			return;
		}
	}
}
