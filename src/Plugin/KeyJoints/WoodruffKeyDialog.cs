/*
 * Builds the Woodruff key panel: one key-version selector per standard, the edge type, and the
 * edge chamfer/radius value, shown either as a slider group or as a plain numeric input.
 * UpdateData, driven by handler.IsSaved, either writes the selections into input.Key or loads them
 * back and chooses which version selector is visible. On every call it then allows the edge type
 * to be edited only for DIN6888 or custom keys. It also binds the edge value to the slider group
 * for standard keys or to the plain input for custom ones.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class WoodruffKeyDialog : KeyJointAbstractDialog
    {
        internal KeyFormTypeForGost24071Select Gost24071Select { get; }
        internal KeyFormTypeForISO3912Select Iso3912Select { get; }
        internal KeyFormTypeForDIN6888Select Din6888Select { get; }
        internal SliderNumericGroup EdgeRemovalGroup { get; }
        public NumericInputControl EdgeRemovalCustomValue { get; }
        internal KeyEdgeTypeSelect KeyEdgeTypeSelect { get; }
        /// <summary>
        /// All three version selectors are created here, and the load pass of UpdateData shows at
        /// most one of them.
        /// </summary>
        internal WoodruffKeyDialog(DialogEvents dialogEvents)
        {
            Gost24071Select = Parent.Add(new KeyFormTypeForGost24071Select());
            dialogEvents.SubscribeToChanges(Gost24071Select);
        
            Iso3912Select = Parent.Add(new KeyFormTypeForISO3912Select());
            dialogEvents.SubscribeToChanges(Iso3912Select);
        
            Din6888Select = Parent.Add(new KeyFormTypeForDIN6888Select());
            dialogEvents.SubscribeToChanges(Din6888Select);

            KeyEdgeTypeSelect = Parent.Add(new KeyEdgeTypeSelect
            {
                Label = Resources.IDS_KeyJoint_Woodruff_Key_KeyEdgeType
            });
            dialogEvents.SubscribeToChanges(KeyEdgeTypeSelect);

            // The slider group's container is added to the panel. The group and the plain input
            // below share a label and hold the same edge value, and UpdateData shows one or the
            // other.
            EdgeRemovalGroup = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            Parent.Add(EdgeRemovalGroup.Parent);

            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input.Woodruff;
            Boolean IsKeyData = input.Model.KeyCreationType == KeyCreationType.Standard;

            // Save pass: the slider is recorded as visible when the group's numeric lock is
            // unchecked, and the group's slider visibility is refreshed to match.
            if(handler.IsSaved == true)
            {
                input.Key.GOST24071Version = Gost24071Select.SelectedEnum;
                input.Key.ISO3912Version = Iso3912Select.SelectedEnum;
                input.Key.DIN6888Version = Din6888Select.SelectedEnum;
                input.Key.KeyEdgeType = KeyEdgeTypeSelect.SelectedEnum;
                
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    input.Key.IsSliderVisible = EdgeRemovalGroup.ParameterValueNumeric.LockState == CheckState.Unchecked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }
            else
            {
                Gost24071Select.Load(input.Key.GOST24071Version);
                // Custom keys always use the GOST24071 version selector. The ISO3912 and DIN6888
                // selectors appear only for standard keys of that standard.
                Gost24071Select.IsVisible = input.Model.Standard == StandardForWoodruffKey.GOST24071 || IsKeyData == false;

                Iso3912Select.Load(input.Key.ISO3912Version);
                Iso3912Select.IsVisible = input.Model.Standard == StandardForWoodruffKey.ISO3912 && IsKeyData == true;

                Din6888Select.Load(input.Key.DIN6888Version);
                Din6888Select.IsVisible = input.Model.Standard == StandardForWoodruffKey.DIN6888 && IsKeyData == true;

                KeyEdgeTypeSelect.Load(input.Key.KeyEdgeType);

                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    // Reverse of the save pass: a visible slider maps to an unchecked lock.
                    EdgeRemovalGroup.ParameterValueNumeric.LockState = input.Key.IsSliderVisible ? CheckState.Unchecked : CheckState.Checked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }

            // The edge type can be edited only for DIN6888 or custom keys. For other standard keys
            // it is forced to Chamfered on every call, after the save pass has stored the
            // selection.
            KeyEdgeTypeSelect.IsEnabled = input.Model.Standard == StandardForWoodruffKey.DIN6888
                || IsKeyData == false;
            
            if (input.Model.Standard != StandardForWoodruffKey.DIN6888 && IsKeyData == true)
            {
                input.Key.KeyEdgeType = KeyEdgeType.Chamfered;
            }
            

            // Standard keys edit the value through the slider group, bounded by the key's minimum
            // and maximum edge removal values. On load, the hidden plain input is also refreshed
            // from the same value.
            if(IsKeyData == true)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGroup.SetGroupVisibility(true);
                EdgeRemovalGroup.UpdateData(handler.IsSaved, input.Key.EdgeRemovalValue, new TFlex.Dialogs.Range(input.Key.MinEdgeRemovalValue, input.Key.MaxEdgeRemovalValue));
                if (handler.IsSaved == false)
                {
                    EdgeRemovalCustomValue.UpdateData(input.Key.EdgeRemovalValue, false);
                }
            }
            else
            {
                // Custom keys use the plain input alone, with no range passed.
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGroup.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(input.Key.EdgeRemovalValue, handler.IsSaved);
            }
        }
    }
}
