/*
 * Dialog page for the shaft side of a parallel key joint: keyway length, offset, height, edge
 * type, edge rounding or chamfer size, and the custom conical shaft diameters and length. The
 * constructor adds each control to Parent and wires it to the given DialogEvents. UpdateData runs
 * both ways, chosen by handler.IsSaved. When saving, it copies control states into the
 * ParallelKeyJointShaftInput. When loading, it sets the controls from that input. Either way it
 * then recomputes which controls are visible or enabled from the key creation type, the standard,
 * the hub bore type and CommonSettings.
 */
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointShaftDialog : KeyJointAbstractDialog
    {
        public ToggleControl IsKeywaySameAsKeyDimentionsToggle { get; }

        public ToggleControl UseConstrainsToggle { get; }

        public NumericInputControl LengthNumeric { get; }

        public NumericInputControl OffsetAgainstBaseNumeric { get; }

        public NumericInputControl MinXOffsetNumeric { get; }

        public KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }

        public SliderNumericGroup EdgeRemovalGrid { get; }

        public NumericInputControl EdgeRemovalCustomValue { get; } 

        public NumericInputControl KeywayHeightNumeric { get; }

        public NumericInputControl CustomShaftLeftDiameterNumeric { get; }

        public NumericInputControl CustomShaftRightDiameterNumeric { get; }

        public NumericInputControl CustomShaftLengthNumeric { get; }


        /// <summary>
        /// Controls appear in Parent in the order added here; toggles and the edge type select are
        /// subscribed explicitly, while the numerics get dialogEvents through AddNumeric and
        /// AddSliderNumeric.
        /// </summary>
        public KeyJointShaftDialog(DialogEvents dialogEvents)
        {
            IsKeywaySameAsKeyDimentionsToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Shaft_IsKeywaySameAsKeyDimentions
            });
            dialogEvents.SubscribeToChanges(IsKeywaySameAsKeyDimentionsToggle);

            UseConstrainsToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Shaft_UseConstrains
            });
            dialogEvents.SubscribeToChanges(UseConstrainsToggle);

            LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_Length);
            // These four keyway numerics have AllowVariable turned off; the edge removal and
            // custom shaft numerics keep the default.
            LengthNumeric.AllowVariable = false;

            OffsetAgainstBaseNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_OffsetAgainstBase);
            OffsetAgainstBaseNumeric.AllowVariable = false;

            MinXOffsetNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_MinXOffset);
            MinXOffsetNumeric.AllowVariable = false;

            KeywayHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Taper_Shaft_KeywayHeight);
            KeywayHeightNumeric.AllowVariable = false;

            KeyEdgeTypeSelect = Parent.Add(new KeyEdgeTypeSelect());
            // Replaces the hub bore label that the KeyEdgeTypeSelect constructor set.
            KeyEdgeTypeSelect.Label = Resources.IDS_KeyJoint_Shaft_KeyEdgeType;
            dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);

            EdgeRemovalGrid = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);

            // Shares its label with EdgeRemovalGrid; UpdateData shows only one of the two, the
            // grid for standard keys and this field otherwise.
            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);

            CustomShaftLeftDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_LeftDiameter);

            CustomShaftRightDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_RightDiameter);

            CustomShaftLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Common_Length);
        }

        /// <summary>
        /// handler.IsSaved picks the direction: true copies the control states into the input,
        /// false loads the controls from it; each numeric UpdateData call gets the same flag.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            var standardKey = handler.Input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
            ParallelKeyJointShaftInput input = handler.Input.ParallelKey.ShaftKeyway;
            var commonParameters = handler.Input.CommonParameters;
            var shaftDiameterAvailableToEditing = IsShaftDiameterAvailableToEditing(handler);
            // The cone side decides which diameter is edited; the other is derived and locked. The
            // editable one is synced first so the derived value uses its current number.
            if (commonParameters.ConeSide == TFlex.Gears.Plugin.Shaft.ConeSide.Left)
            {
                CustomShaftLeftDiameterNumeric.UpdateData(commonParameters.CustomShaftLeftDiameter, handler.IsSaved);
                // Derived as length / slope + left diameter, e.g. length 20 and ShaftSlope 10 give
                // 2, so a left diameter of 30 yields a right diameter of 32.
                commonParameters.CustomShaftRightDiameter.Set((commonParameters.CustomShaftLength / commonParameters.ShaftSlope) + commonParameters.CustomShaftLeftDiameter);
                CustomShaftRightDiameterNumeric.UpdateData(commonParameters.CustomShaftRightDiameter, handler.IsSaved);
                CustomShaftLeftDiameterNumeric.IsEnabled = shaftDiameterAvailableToEditing;
                CustomShaftRightDiameterNumeric.IsEnabled = false;
                ReleaseVariable(CustomShaftRightDiameterNumeric, commonParameters.CustomShaftRightDiameter);
            }
            else 
            {
                CustomShaftRightDiameterNumeric.UpdateData(commonParameters.CustomShaftRightDiameter, handler.IsSaved);
                // Mirror of the left-cone case: left = length / slope + right, so right 30, length
                // 20, slope 10 give 32.
                commonParameters.CustomShaftLeftDiameter.Set((commonParameters.CustomShaftLength / commonParameters.ShaftSlope) + commonParameters.CustomShaftRightDiameter);
                CustomShaftLeftDiameterNumeric.UpdateData(commonParameters.CustomShaftLeftDiameter, handler.IsSaved);
                CustomShaftLeftDiameterNumeric.IsEnabled = false;
                CustomShaftRightDiameterNumeric.IsEnabled = shaftDiameterAvailableToEditing;
                ReleaseVariable(CustomShaftLeftDiameterNumeric, commonParameters.CustomShaftLeftDiameter);
            }
            
            CustomShaftLengthNumeric.IsEnabled = shaftDiameterAvailableToEditing;

            if (handler.IsSaved)
            {
                input.IsKeywaySameAsKeyDimentions = IsKeywaySameAsKeyDimentionsToggle.IsChecked.GetValueOrDefault();
                input.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions =
                    UseConstrainsToggle.IsChecked.GetValueOrDefault();
                input.ShaftKeywayEdgeType = KeyEdgeTypeSelect.SelectedEnum;
                // Events are suppressed while the lock state is read and the slider shown or
                // hidden, so this sync does not fire change notifications.
                using (var suppressor = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    // The slider counts as visible exactly when the value numeric's lock is
                    // unchecked; the load branch applies the inverse mapping.
                    input.IsSliderVisible = EdgeRemovalGrid.ParameterValueNumeric.LockState
                                            == CheckState.Unchecked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }
            else
            {
                using (IsKeywaySameAsKeyDimentionsToggle.SuppressEvents())
                {
                    IsKeywaySameAsKeyDimentionsToggle.IsChecked = input.IsKeywaySameAsKeyDimentions;
                }

                using (UseConstrainsToggle.SuppressEvents())
                {
                    UseConstrainsToggle.IsChecked = input.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions;
                }
                KeyEdgeTypeSelect.Load(input.ShaftKeywayEdgeType);

                // Length and offset can be edited only while the keyway is not tied to the key
                // dimensions.
                LengthNumeric.IsEnabled = !input.IsKeywaySameAsKeyDimentions;
                OffsetAgainstBaseNumeric.IsEnabled = !input.IsKeywaySameAsKeyDimentions;
                ParallelKeyJointAssemblyInput assemblyInput = handler.Input.ParallelKey.Assembly;
                var toolTypeStandard = handler.Input.ParallelKey.Model.StandardForParallelKey;
                // || binds tighter than ?:, so the select is enabled only for GOST23360, GOST8790
                // or GOST10748, and then only when the assembly is not crucial; every other
                // standard disables it.
                KeyEdgeTypeSelect.IsEnabled = toolTypeStandard == StandardForParallelKey.GOST23360 ||
                                              toolTypeStandard == StandardForParallelKey.GOST8790 || 
                                              toolTypeStandard == StandardForParallelKey.GOST10748 ? !assemblyInput.IsAssemblyCrucial : false;

                // The offset against base is hidden when the keyway is bound to the center.
                OffsetAgainstBaseNumeric.IsVisible = handler.KeyModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions != BindingOptions.ToCenter;

                using (var suppressor = EdgeRemovalGrid.ParameterValueNumeric.SuppressEvents())
                {
                    EdgeRemovalGrid.ParameterValueNumeric.LockState = input.IsSliderVisible
                        ? CheckState.Unchecked
                        : CheckState.Checked;
                    EdgeRemovalGrid.ChangeSliderVisibility();
                }
            }
            // These refreshes run in both directions after the branch-specific toggle and lock
            // handling above.
            LengthNumeric.UpdateData(input.ShaftKeywayLength, handler.IsSaved);
            OffsetAgainstBaseNumeric.UpdateData(input.ShaftKeywayOffsetAgainstBase, handler.IsSaved);
            MinXOffsetNumeric.UpdateData(input.ShaftKeywayMinXOffset, handler.IsSaved);
            KeywayHeightNumeric.UpdateData(input.ShaftKeywayHeight, handler.IsSaved);
            CustomShaftLeftDiameterNumeric.UpdateData(commonParameters.CustomShaftLeftDiameter, handler.IsSaved);
            CustomShaftRightDiameterNumeric.UpdateData(commonParameters.CustomShaftRightDiameter, handler.IsSaved);
            CustomShaftLengthNumeric.UpdateData(commonParameters.CustomShaftLength, handler.IsSaved);
            // MinXOffsetNumeric is kept hidden in every case, as is UseConstrainsToggle below.
            MinXOffsetNumeric.IsVisible = false;

            // Standard keys use the slider group, limited to the input's min and max edge removal
            // values; other keys show the plain numeric instead.
            if (standardKey)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGrid.SetGroupVisibility(true);
                EdgeRemovalGrid.UpdateData(handler.IsSaved, input.ShaftKeywayEdgeRemovalValue,
                    new Range(input.MinShaftKeywayEdgeRemovalValue, input.MaxShaftKeywayEdgeRemovalValue));
                if (!handler.IsSaved)
                {
                    // When loading, the hidden plain numeric is also filled with the current edge
                    // removal value.
                    EdgeRemovalCustomValue.UpdateData(input.ShaftKeywayEdgeRemovalValue, false);
                }
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGrid.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(input.ShaftKeywayEdgeRemovalValue, handler.IsSaved);
            }

            // The keyway height field is shown only for keys that are not of the standard creation
            // type.
            KeywayHeightNumeric.IsVisible = !standardKey;
            UseConstrainsToggle.IsVisible = false;

            // A cylindrical hub bore needs no conical shaft data, so all three custom shaft fields
            // are hidden and both diameters are passed to ReleaseVariable.
            if (commonParameters.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder)
            {
                CustomShaftLeftDiameterNumeric.IsVisible = false;
                CustomShaftRightDiameterNumeric.IsVisible = false;
                CustomShaftLengthNumeric.IsVisible = false;
                ReleaseVariable(CustomShaftRightDiameterNumeric, commonParameters.CustomShaftRightDiameter);
                ReleaseVariable(CustomShaftLeftDiameterNumeric, commonParameters.CustomShaftLeftDiameter);
            }
            else
            {
                CustomShaftLeftDiameterNumeric.IsVisible = true;
                CustomShaftRightDiameterNumeric.IsVisible = true;
                CustomShaftLengthNumeric.IsVisible = true;
            }

            // Runs last, so with auto calculation off the flag is forced false and its toggle
            // hidden, whatever was saved or loaded above.
            if (!CommonSettings.UseAutoShaftKeywayCalculation)
            {
                IsKeywaySameAsKeyDimentionsToggle.IsVisible = false;
                input.IsKeywaySameAsKeyDimentions = false;
            }
        }
    }
}
