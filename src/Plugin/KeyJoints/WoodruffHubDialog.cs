/*
 * Edits the hub side of a Woodruff key joint: hub length, keyway edge type, edge chamfer or
 * radius, keyway height and the diameters of a custom tapered hub. The constructor adds each
 * control to Parent and subscribes it to the shared DialogEvents. UpdateData is driven by
 * handler.IsSaved: the explicit branches write toggle, edge type and slider state into the inputs
 * when it is set and load them back into the controls otherwise, and the numeric fields receive
 * the same flag. It then enables, hides or overrides fields by key standard, creation type and hub
 * bore type.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Hub page; each editable control is subscribed to DialogEvents in the constructor.
    /// </summary>
    internal class WoodruffHubDialog : KeyJointAbstractDialog
    {
        #region Properties

        public ToggleControl IsAutoKeywayHubLengthToggle { get; }

        public NumericInputControl LengthNumeric { get; }

        public KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }

        public SliderNumericGroup EdgeRemovalGrid { get; }

        public NumericInputControl EdgeRemovalCustomValue { get; }

        public NumericInputControl KeywayHeightNumeric { get; }

        public NumericInputControl CustomHubLeftDiameterNumeric { get; }

        public NumericInputControl CustomHubRightDiameterNumeric { get; }

        public NumericInputControl CustomHubLengthNumeric { get; }

        #endregion


        #region Constructor

        public WoodruffHubDialog(DialogEvents dialogEvents)
        {
            IsAutoKeywayHubLengthToggle = Parent.Add(
                new ToggleControl
                {
                    Text = Resources.IDS_KeyJoint_Parallel_Hub_AutoHubLength,
                });
            dialogEvents.SubscribeToChanges(IsAutoKeywayHubLengthToggle);

            LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_Length);
            LengthNumeric.AllowVariable = false;

            KeyEdgeTypeSelect = Parent.Add(
                new KeyEdgeTypeSelect
                {
                    Label = Resources.IDS_KeyJoint_Hub_KeyEdgeType,
                });
            dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);

            KeywayHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Taper_Hub_KeywayHeight);
            KeywayHeightNumeric.AllowVariable = false;

            // The edge chamfer or radius appears twice, as a slider group for standard creation
            // and as a plain numeric for custom creation; UpdateData makes only one of them
            // visible. The group's Parent is added explicitly here.
            EdgeRemovalGrid = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            Parent.Add(EdgeRemovalGrid.Parent);

            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);

            // Custom taper fields: one end diameter is entered, and UpdateData derives the other
            // from the length and the slope.
            CustomHubLeftDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_LeftDiameter);
            CustomHubRightDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_RightDiameter);
            CustomHubLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_Length);
        }

        #endregion


        #region Methods

        public void UpdateData(KeyJointDialogHandler handler)
        {
            KeyJointWoodruffKeyInput input = handler.Input.Woodruff;

            bool isStandardCreation = input.Model.KeyCreationType == KeyCreationType.Standard;

            var commonParametersInput = handler.Input.CommonParameters;

            bool isShaftDiameterAvailableToEditing = IsShaftDiameterAvailableToEditing(handler);
            // With the cone on the left, the left diameter is the input, and the right one is
            // recomputed as CustomHubLength / ShaftSlope + CustomHubLeftDiameter and then shown
            // disabled. Example: length 20, slope 10 and left 30 give right 32.
            if (commonParametersInput.ConeSide == TFlex.Gears.Plugin.Shaft.ConeSide.Left)
            {
                CustomHubLeftDiameterNumeric.UpdateData(commonParametersInput.CustomHubLeftDiameter, handler.IsSaved);
                commonParametersInput.CustomHubRightDiameter.Set(
                    commonParametersInput.CustomHubLength / commonParametersInput.ShaftSlope +
                    commonParametersInput.CustomHubLeftDiameter);
                CustomHubRightDiameterNumeric.UpdateData(commonParametersInput.CustomHubRightDiameter, handler.IsSaved);
                CustomHubLeftDiameterNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
                CustomHubRightDiameterNumeric.IsEnabled = false;
            }
            else
            {
                // Mirror case: the right diameter is the input, and the left one is derived from
                // it in the same way and shown disabled.
                CustomHubRightDiameterNumeric.UpdateData(commonParametersInput.CustomHubRightDiameter, handler.IsSaved);
                commonParametersInput.CustomHubLeftDiameter.Set(
                    commonParametersInput.CustomHubLength / commonParametersInput.ShaftSlope +
                    commonParametersInput.CustomHubRightDiameter);
                CustomHubLeftDiameterNumeric.UpdateData(commonParametersInput.CustomHubLeftDiameter, handler.IsSaved);
                CustomHubLeftDiameterNumeric.IsEnabled = false;
                CustomHubRightDiameterNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
            }

            // The length and the editable diameter both depend on the inherited
            // IsShaftDiameterAvailableToEditing check.
            CustomHubLengthNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
            CustomHubLengthNumeric.UpdateData(commonParametersInput.CustomHubLength, handler.IsSaved);
            
            // When the toggle is unchecked, the length is editable and bound to HubLength; otherwise
            // it shows AutoHubLength without the saved flag being passed.
            if (IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked)
            {
                LengthNumeric.UpdateData(commonParametersInput.HubLength, handler.IsSaved);
            }
            else
            {
                LengthNumeric.UpdateData(commonParametersInput.AutoHubLength, false);
            }

            // The field is editable only while the toggle is unchecked, the same condition that
            // bound it to HubLength above.
            LengthNumeric.IsEnabled =  IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked;

            // A hub keyway made on a plugin entity disables the auto length toggle and forces it
            // off; otherwise the toggle is enabled only when CreateBore is set.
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
                // On save, an IsChecked of null counts as false, and the selected edge type goes
                // into the hub keyway input.
                commonParametersInput.IsBoreSameAsHubLength = IsAutoKeywayHubLengthToggle.IsChecked ?? false;

                input.HubKeyway.HubKeywayEdgeType = KeyEdgeTypeSelect.SelectedEnum;

                using (EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    // The lock state maps to slider visibility: Unchecked stores true, meaning the
                    // slider is shown, and Checked stores false; the load branch below applies the
                    // reverse mapping.
                    input.HubKeyway.IsHubSliderVisible = EdgeRemovalGrid.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }
            else
            {
                using (IsAutoKeywayHubLengthToggle.SuppressEvents())
                {
                    // On load, the toggle is set from IsBoreSameAsHubLength inside a
                    // SuppressEvents scope, as is the lock state below.
                    IsAutoKeywayHubLengthToggle.IsChecked = commonParametersInput.IsBoreSameAsHubLength;
                }

                KeyEdgeTypeSelect.Load(input.HubKeyway.HubKeywayEdgeType);

                using (EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    EdgeRemovalGrid.ParameterValueNumeric.LockState = input.HubKeyway.IsHubSliderVisible
                        ? CheckState.Unchecked
                        : CheckState.Checked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }

            // The slider group receives the hub keyway edge removal value together with a Range
            // built from its Min and Max values.
            EdgeRemovalGrid.UpdateData(handler.IsSaved,
                input.HubKeyway.HubKeywayEdgeRemovalValue,
                new Range(input.HubKeyway.MinHubKeywayEdgeRemovalValue, input.HubKeyway.MaxHubKeywayEdgeRemovalValue));
            KeywayHeightNumeric.UpdateData(input.HubKeyway.HubKeywayHeight, handler.IsSaved);
            // The edge type choice is enabled only for GOST24071 when the assembly is not crucial;
            // in every other case the type is then overwritten with Rounded, even after a save has
            // just stored SelectedEnum.
            KeyEdgeTypeSelect.IsEnabled = !input.Assembly.IsAssemblyCrucial &&
                                          input.Model.Standard == StandardForWoodruffKey.GOST24071;

            if (input.Model.Standard != StandardForWoodruffKey.GOST24071 ||
                input.Assembly.IsAssemblyCrucial)
            {
                input.HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
            }

            // Standard creation shows the slider group and hides the custom field, and the group's
            // UpdateData runs again here with the same arguments, after its visibility is set.
            if (isStandardCreation)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGrid.SetGroupVisibility(true);
                EdgeRemovalGrid.UpdateData(handler.IsSaved,
                    input.HubKeyway.HubKeywayEdgeRemovalValue,
                    new Range(input.HubKeyway.MinHubKeywayEdgeRemovalValue,
                        input.HubKeyway.MaxHubKeywayEdgeRemovalValue));

                // While loading, the hidden custom field also receives the value, with IsSaved
                // passed as false.
                if (!handler.IsSaved)
                {
                    EdgeRemovalCustomValue.UpdateData(input.HubKeyway.HubKeywayEdgeRemovalValue, false);
                }
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGrid.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(input.HubKeyway.HubKeywayEdgeRemovalValue, handler.IsSaved);
            }

            // The keyway height is shown only for non-standard creation.
            KeywayHeightNumeric.IsVisible = !isStandardCreation;

            // With a cylindrical bore the custom hub taper fields are hidden.
            if (commonParametersInput.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder)
            {
                CustomHubLeftDiameterNumeric.IsVisible = false;
                CustomHubRightDiameterNumeric.IsVisible = false;
                CustomHubLengthNumeric.IsVisible = false;
            }
            else
            {
                CustomHubLeftDiameterNumeric.IsVisible = true;
                CustomHubRightDiameterNumeric.IsVisible = true;
                CustomHubLengthNumeric.IsVisible = true;
            }
        }

        #endregion
    }
}
