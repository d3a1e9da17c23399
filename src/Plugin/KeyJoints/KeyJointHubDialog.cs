/*
 * Builds and refreshes the hub keyway page of the key joint dialog. The page holds a hub length
 * toggle and numeric, keyway height, key edge type, an edge removal slider group with a plain edge
 * removal field beside it, and custom hub diameters and length. The constructor places the
 * controls on the inherited Parent and subscribes them to dialogEvents so that edits reach the
 * handler. UpdateData works in one of two directions, chosen by handler.IsSaved: when it is true,
 * control state is written into the parameters and the hub keyway model; otherwise the model is
 * loaded into the controls. Each call also recomputes enablement and visibility from the key
 * creation type, cone side, bore type and whether the keyway is made on a plugin entity.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.KeyJoints.CommonData;

namespace TFlex.Gears.Plugin.KeyJoints
{
	/// <summary>
	/// Диалог параметров шпоночного паза
	/// </summary>
	class KeyJointHubDialog : KeyJointAbstractDialog
	{
		/// <summary>
		/// When checked, LengthNumeric shows AutoHubLength and is disabled; the checked state is
		/// stored as IsBoreSameAsHubLength.
		/// </summary>
		public ToggleControl IsAutoKeywayHubLengthToggle { get; }
		public NumericInputControl LengthNumeric { get; }
		public KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }
		public SliderNumericGroup EdgeRemovalGrid { get; }
		public NumericInputControl EdgeRemovalCustomValue { get; }
		public NumericInputControl KeywayHeightNumeric { get; }
		public NumericInputControl CustomHubLeftDiameterNumeric { get; }
		public NumericInputControl CustomHubRightDiameterNumeric { get; }
		public NumericInputControl CustomHubLengthNumeric { get; }

		public KeyJointHubDialog(DialogEvents dialogEvents) : base()
		{
			IsAutoKeywayHubLengthToggle = Parent.Add(new ToggleControl
			{
				Text = Properties.Resources.IDS_KeyJoint_Parallel_Hub_AutoHubLength
			});
			dialogEvents.SubscribeToChanges(IsAutoKeywayHubLengthToggle);

			LengthNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Shaft_Length);
			LengthNumeric.AllowVariable = false;

			KeywayHeightNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Taper_Hub_KeywayHeight);
			KeywayHeightNumeric.AllowVariable = false;

			KeyEdgeTypeSelect = Parent.Add(new KeyEdgeTypeSelect());
			KeyEdgeTypeSelect.Label = Properties.Resources.IDS_KeyJoint_Hub_KeyEdgeType;
			dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);

			// Both edge removal inputs share one label; UpdateData shows either the slider group
			// or EdgeRemovalCustomValue, depending on the key creation type.
			EdgeRemovalGrid = AddSliderNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
			// The slider group's container is added to the page here, right after the edge type
			// select.
			Parent.Add(EdgeRemovalGrid.Parent);

			EdgeRemovalCustomValue = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Key_EdgeChamferRadius);

			CustomHubLeftDiameterNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Common_LeftDiameter);

			CustomHubRightDiameterNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Common_RightDiameter);

			CustomHubLengthNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Common_Length);
		}

		/// <summary>
		/// Обновляет значения в диалоге
		/// </summary>
		/// <param name="handler">Обработчик диалога</param>
		public void UpdateData(KeyJointDialogHandler handler)
		{
			// Despite the name, this is true only for KeyCreationType.Standard; it chooses the
			// slider group over the custom field and hides the keyway height.
			var isParallelKey = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
			var jointHubModel = handler.Input.ParallelKey.HubKeyway;
			var parameters = handler.Input.CommonParameters;
			var isShaftDiameterAvailableToEditing = IsShaftDiameterAvailableToEditing(handler);

			KeywayHeightNumeric.UpdateData(jointHubModel.HubKeywayHeight, handler.IsSaved);

			// The cone side decides which diameter is editable: Left enables the left diameter and
			// always disables the right one, and the else branch mirrors this. GiveAwayVariable
			// always receives the disabled control and its parameter first, then the enabled pair.
			if (parameters.ConeSide == TFlex.Gears.Plugin.Shaft.ConeSide.Left)
			{
				CustomHubLeftDiameterNumeric.UpdateData(parameters.CustomHubLeftDiameter, handler.IsSaved);
				CustomHubRightDiameterNumeric.UpdateData(parameters.CustomHubRightDiameter, handler.IsSaved);

				CustomHubLeftDiameterNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
				CustomHubRightDiameterNumeric.IsEnabled = false;

				GiveAwayVariable(CustomHubRightDiameterNumeric, parameters.CustomHubRightDiameter,
					CustomHubLeftDiameterNumeric, parameters.CustomHubLeftDiameter);
			}
			else
			{
				CustomHubRightDiameterNumeric.UpdateData(parameters.CustomHubRightDiameter, handler.IsSaved);
				CustomHubLeftDiameterNumeric.UpdateData(parameters.CustomHubLeftDiameter, handler.IsSaved);

				CustomHubLeftDiameterNumeric.IsEnabled = false;
				CustomHubRightDiameterNumeric.IsEnabled = isShaftDiameterAvailableToEditing;

				GiveAwayVariable(CustomHubLeftDiameterNumeric, parameters.CustomHubLeftDiameter,
					CustomHubRightDiameterNumeric, parameters.CustomHubRightDiameter);
			}

			CustomHubLengthNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
			CustomHubLengthNumeric.UpdateData(parameters.CustomHubLength, handler.IsSaved);

			// The unchecked toggle means the length is entered by hand from HubLength; when
			// checked the field shows AutoHubLength and never saves it back (the false flag).
			if (IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked)
				LengthNumeric.UpdateData(parameters.HubLength, handler.IsSaved);
			else
				LengthNumeric.UpdateData(parameters.AutoHubLength, false);

			// This uses the toggle state from before the plugin-entity check below clears it, so a
			// forced uncheck shows up in the length field only on the next UpdateData.
			LengthNumeric.IsEnabled = IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked;

			// A keyway on a plugin entity locks the toggle off; otherwise the toggle is available
			// only when a bore is created.
			if (handler.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
			{
				IsAutoKeywayHubLengthToggle.IsEnabled = false;
				IsAutoKeywayHubLengthToggle.CheckState = CheckState.Unchecked;
			}
			else
			{
				IsAutoKeywayHubLengthToggle.IsEnabled = handler.Input.CommonParameters.CreateBore;
			}

			if (handler.IsSaved)
			{
				// An indeterminate toggle (IsChecked null) is stored as false.
				parameters.IsBoreSameAsHubLength = IsAutoKeywayHubLengthToggle.IsChecked ?? false;
				jointHubModel.HubKeywayEdgeType = KeyEdgeTypeSelect.SelectedEnum;
				// Events on the numeric are suppressed while the slider visibility is switched, so
				// this refresh does not raise change events of its own.
				using (var it = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
				{
					// An unlocked (Unchecked) value means the slider is visible; the load branch
					// maps this back the same way.
					jointHubModel.IsSliderVisible = EdgeRemovalGrid.ParameterValueNumeric.LockState == CheckState.Unchecked;
					EdgeRemovalGrid.ChangeSliderVisibility();
				}
			}
			else
			{
				using (var it = IsAutoKeywayHubLengthToggle.SuppressEvents())
				{
					IsAutoKeywayHubLengthToggle.IsChecked = parameters.IsBoreSameAsHubLength;
				}
				KeyEdgeTypeSelect.Load(jointHubModel.HubKeywayEdgeType);
				var shaftJointInput = handler.Input.ParallelKey.Assembly;
				var standard = handler.Input.ParallelKey.Model.StandardForParallelKey;
				// Choosing an edge type is allowed only for GOST23360, GOST8790 and GOST10748, and
				// only when the assembly is not crucial.
				KeyEdgeTypeSelect.IsEnabled =
					(standard == StandardForParallelKey.GOST23360 ||
					standard == StandardForParallelKey.GOST8790 ||
					standard == StandardForParallelKey.GOST10748) && !shaftJointInput.IsAssemblyCrucial;

				using (var it = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
				{
					EdgeRemovalGrid.ParameterValueNumeric.LockState = jointHubModel.IsSliderVisible 
						? CheckState.Unchecked
						: CheckState.Checked;
					EdgeRemovalGrid.ChangeSliderVisibility();
				}
			}

			if (isParallelKey)
			{
				EdgeRemovalCustomValue.IsVisible = false;
				EdgeRemovalGrid.SetGroupVisibility(true);
				EdgeRemovalGrid.UpdateData(
					handler.IsSaved,
					jointHubModel.HubKeywayEdgeRemovalValue,
					new Range(jointHubModel.MinHubKeywayEdgeRemovalValue, jointHubModel.MaxHubKeywayEdgeRemovalValue));
				// On load, the hidden custom field also gets the value without saving it (false),
				// so it is current if the creation type changes.
				if (!handler.IsSaved)
					EdgeRemovalCustomValue.UpdateData(jointHubModel.HubKeywayEdgeRemovalValue, false);
			}
			else
			{
				EdgeRemovalCustomValue.IsVisible = true;
				EdgeRemovalGrid.SetGroupVisibility(false);
				EdgeRemovalCustomValue.UpdateData(jointHubModel.HubKeywayEdgeRemovalValue, handler.IsSaved);
			}

			KeywayHeightNumeric.IsVisible = !isParallelKey;

			// A cylindrical bore hides both diameters and releases their variables; the custom
			// length shows only when a bore is created on a plugin entity. Other bore types show
			// both diameters and tie the length only to the plugin-entity flag.
			if (parameters.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder)
			{
				CustomHubLeftDiameterNumeric.IsVisible = false;
				CustomHubRightDiameterNumeric.IsVisible = false;
				CustomHubLengthNumeric.IsVisible = handler.Input.CommonParameters.CreateBore 
					&& handler.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity;

				ReleaseVariable(CustomHubRightDiameterNumeric, parameters.CustomHubRightDiameter);
				ReleaseVariable(CustomHubLeftDiameterNumeric, parameters.CustomHubLeftDiameter);
			}
			else
			{
				CustomHubLeftDiameterNumeric.IsVisible = true;
				CustomHubRightDiameterNumeric.IsVisible = true;
				CustomHubLengthNumeric.IsVisible = handler.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity;
			}
		}
	}
}
