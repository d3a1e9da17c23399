/*
 * Edits the shaft side of a Woodruff key joint: keyway edge type, edge chamfer or radius, keyway
 * height and the diameters of a custom tapered shaft. It follows the same pattern as the hub page.
 * Controls are added and subscribed to DialogEvents in the constructor. UpdateData, driven by
 * handler.IsSaved, either writes edge type and slider state into the ShaftKeyway input or loads
 * them into the controls, then enables, hides or overrides fields by standard, creation type and
 * bore type. Unlike the hub page it has no auto length toggle, and its edge type choice is also
 * enabled for non-standard creation.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    using TFlex.Dialogs;
    using TFlex.Gears.GeneralUtils;
    using TFlex.Gears.Plugin.Key;
    using TFlex.Gears.Plugin.Properties;


    internal class WoodruffShaftDialog : KeyJointAbstractDialog
    {
        #region Properties

        public KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }

        public SliderNumericGroup EdgeRemovalGrid { get; }

        public NumericInputControl EdgeRemovalCustomValue { get; }

        public NumericInputControl KeywayHeightNumeric { get; }

        public NumericInputControl CustomShaftLeftDiameterNumeric { get; }

        public NumericInputControl CustomShaftRightDiameterNumeric { get; }

        public NumericInputControl CustomShaftLengthNumeric { get; }

        #endregion


        #region Constructor

        public WoodruffShaftDialog(DialogEvents dialogEvents)
        {
            KeyEdgeTypeSelect = Parent.Add(
                new KeyEdgeTypeSelect
                {
                    Label = Resources.IDS_KeyJoint_Shaft_KeyEdgeType,
                });
            dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);

            KeywayHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Taper_Shaft_KeywayHeight);
            KeywayHeightNumeric.AllowVariable = false;

            // Edge removal is offered as a slider group for standard creation or as a plain
            // numeric for custom creation; UpdateData makes only one of them visible.
            EdgeRemovalGrid = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            Parent.Add(EdgeRemovalGrid.Parent);

            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);

            // One end diameter is entered, and UpdateData derives the other from the length and
            // the slope.
            CustomShaftLeftDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_LeftDiameter);
            CustomShaftRightDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_RightDiameter);
            CustomShaftLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_Length);
        }

        #endregion


        #region Methods

        public void UpdateData(KeyJointDialogHandler handler)
        {
            KeyJointWoodruffKeyInput input = handler.Input.Woodruff;

            bool isStandardCreation = input.Model.KeyCreationType == KeyCreationType.Standard;

            var commonParametersInput = handler.Input.CommonParameters;

            bool isShaftDiameterAvailableToEditing = IsShaftDiameterAvailableToEditing(handler);
            // With the cone on the left, the right diameter is CustomShaftLength / ShaftSlope +
            // CustomShaftLeftDiameter and is shown disabled. Example: length 15, slope 5 and left
            // 20 give right 23.
            if (commonParametersInput.ConeSide == TFlex.Gears.Plugin.Shaft.ConeSide.Left)
            {
                CustomShaftLeftDiameterNumeric.UpdateData(commonParametersInput.CustomShaftLeftDiameter, handler.IsSaved);
                commonParametersInput.CustomShaftRightDiameter.Set(
                    commonParametersInput.CustomShaftLength / commonParametersInput.ShaftSlope +
                    commonParametersInput.CustomShaftLeftDiameter);
                CustomShaftRightDiameterNumeric.UpdateData(commonParametersInput.CustomShaftRightDiameter, handler.IsSaved);
                CustomShaftLeftDiameterNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
                CustomShaftRightDiameterNumeric.IsEnabled = false;
            }
            else
            {
                // Mirror case: the right diameter is the input, and the left one is derived from
                // it and shown disabled.
                CustomShaftRightDiameterNumeric.UpdateData(commonParametersInput.CustomShaftRightDiameter, handler.IsSaved);
                commonParametersInput.CustomShaftLeftDiameter.Set(
                    commonParametersInput.CustomShaftLength / commonParametersInput.ShaftSlope +
                    commonParametersInput.CustomShaftRightDiameter);
                CustomShaftLeftDiameterNumeric.UpdateData(commonParametersInput.CustomShaftLeftDiameter, handler.IsSaved);
                CustomShaftLeftDiameterNumeric.IsEnabled = false;
                CustomShaftRightDiameterNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
            }

            // The length and the editable diameter depend on the inherited
            // IsShaftDiameterAvailableToEditing check.
            CustomShaftLengthNumeric.IsEnabled = isShaftDiameterAvailableToEditing;
            CustomShaftLengthNumeric.UpdateData(commonParametersInput.CustomShaftLength, handler.IsSaved);

            // On save, the selected edge type and slider lock state go into ShaftKeyway; on load
            // they come from it. A lock state of Unchecked means the slider is visible.
            if (handler.IsSaved)
            {
                input.ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeTypeSelect.SelectedEnum;

                using (EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    input.ShaftKeyway.IsShaftSliderVisible =
                        EdgeRemovalGrid.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }
            else
            {
                KeyEdgeTypeSelect.Load(input.ShaftKeyway.ShaftKeywayEdgeType);

                using (EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    EdgeRemovalGrid.ParameterValueNumeric.LockState =
                        input.ShaftKeyway.IsShaftSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }

            // Passes the current edge removal value with a Range made from the shaft keyway Min
            // and Max values.
            EdgeRemovalGrid.UpdateData(
                handler.IsSaved,
                input.ShaftKeyway.ShaftKeywayEdgeRemovalValue,
                new Range(
                    input.ShaftKeyway.MinShaftKeywayEdgeRemovalValue,
                    input.ShaftKeyway.MaxShaftKeywayEdgeRemovalValue));
            KeywayHeightNumeric.UpdateData(input.ShaftKeyway.ShaftKeywayHeight, handler.IsSaved);
            // The edge type is editable for any non-standard creation, and for standard creation
            // only with GOST24071 and a non-crucial assembly.
            KeyEdgeTypeSelect.IsEnabled = (!input.Assembly.IsAssemblyCrucial &&
                                           input.Model.Standard == StandardForWoodruffKey.GOST24071) || !isStandardCreation;

            // Only standard creation outside those conditions forces Rounded, overwriting a
            // selection just saved; custom creation keeps the chosen type. Example: standard
            // creation with a crucial assembly ends with Rounded whatever the select shows.
            if (isStandardCreation &&
                (input.Model.Standard != StandardForWoodruffKey.GOST24071 ||
                 input.Assembly.IsAssemblyCrucial))
            {
                input.ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
            }

            // Standard creation shows the slider group, hides the custom field and updates the
            // group again after its visibility is set; while loading, the hidden custom field also
            // receives the value.
            if (isStandardCreation)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGrid.SetGroupVisibility(true);
                EdgeRemovalGrid.UpdateData(
                    handler.IsSaved,
                    input.ShaftKeyway.ShaftKeywayEdgeRemovalValue,
                    new Range(
                        input.ShaftKeyway.MinShaftKeywayEdgeRemovalValue,
                        input.ShaftKeyway.MaxShaftKeywayEdgeRemovalValue));

                if (!handler.IsSaved)
                {
                    EdgeRemovalCustomValue.UpdateData(input.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
                }
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGrid.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(input.ShaftKeyway.ShaftKeywayEdgeRemovalValue, handler.IsSaved);
            }

            // The keyway height is visible only for non-standard creation.
            KeywayHeightNumeric.IsVisible = !isStandardCreation;

            // The shaft taper fields follow the hub bore type: a Cylinder bore hides all three,
            // and any other type shows them.
            if (commonParametersInput.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder)
            {
                CustomShaftLeftDiameterNumeric.IsVisible = false;
                CustomShaftRightDiameterNumeric.IsVisible = false;
                CustomShaftLengthNumeric.IsVisible = false;
            }
            else
            {
                CustomShaftLeftDiameterNumeric.IsVisible = true;
                CustomShaftRightDiameterNumeric.IsVisible = true;
                CustomShaftLengthNumeric.IsVisible = true;
            }
        }

        #endregion
    }
}
