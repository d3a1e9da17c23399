/*
 * Edits the cutting tool for a taper-key shaft keyway: the tool type, the reverse and through
 * wayoff toggles, and the cutter diameter and height. UpdateData works in one of two directions,
 * chosen by handler.IsSaved. When it is set, the control states are written into the taper key's
 * tool and shaft keyway; otherwise the model values are loaded into the controls with events
 * suppressed. Either way, it then forces a face cutter when a flat cut is used. Last, it decides
 * which controls are shown from the standard, the tool type and the keyways to create.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class TaperToolDialog : KeyJointAbstractDialog
    {
        internal StaticTextControl ThereIsNoToolText { get; }

        internal KeywayToolTypeSelect KeywayToolTypeSelect { get; }

        internal ToggleControl ReverseWayoffToggle { get; }

        internal ToggleControl KeywayThroughToggle { get; }

        internal NumericInputControl CutterToolDiameterNumeric { get; }

        internal NumericInputControl CutterToolHeightNumeric { get; }

        private bool ToolTypeChanged { get; set; }

        internal TaperToolDialog(DialogEvents dialogEvents)
        {
            ThereIsNoToolText = Parent.Add(new StaticTextControl
            {
                Text = Resources.IDS_KeyJoint_Tool_ThereIsNoTool
            });
            KeywayToolTypeSelect = Parent.Add(new KeywayToolTypeSelect
            {
                Label = Resources.IDS_KeyJoint_Taper_ToolType
            });

            // Each editable control is subscribed to the shared DialogEvents, so an edit in any of
            // them reaches the dialog's change handling.
            KeywayToolTypeSelect.SelectedItemChanged += KeywayToolTypeSelect_SelectedItemChanged;
            dialogEvents.SubscribeToChanges(KeywayToolTypeSelect);

            ReverseWayoffToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_KeyJoint_Tool_ReverseWayoff });
            dialogEvents.SubscribeToChanges(ReverseWayoffToggle);

            KeywayThroughToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_KeyJoint_Tool_KeywayThrough });
            dialogEvents.SubscribeToChanges(KeywayThroughToggle);

            CutterToolDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Taper_Tool_CutterToolDiameter);
            // AllowVariable is turned off so the cutter sizes accept only plain numbers, not
            // variables.
            CutterToolDiameterNumeric.AllowVariable = false;

            CutterToolHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Taper_Tool_CutterToolHeight);
            CutterToolHeightNumeric.AllowVariable = false;
        }

        private void KeywayToolTypeSelect_SelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            ToolTypeChanged = true;
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var taperKey = handler.Input.Taper;

            // The cutter numerics are also passed handler.IsSaved, so they follow the same
            // save-or-load direction as the controls below.
            CutterToolDiameterNumeric.UpdateData(taperKey.Tool.CutterToolDiameter, handler.IsSaved);
            CutterToolHeightNumeric.UpdateData(taperKey.Tool.CutterToolHeight, handler.IsSaved);

            if (ToolTypeChanged)
            {
                ToolTypeChanged = false;
            }

            if (handler.IsSaved)
            {
                taperKey.Tool.KeywayToolType = KeywayToolTypeSelect.SelectedEnum;
                // A toggle with no state (null) is stored as false.
                taperKey.ShaftKeyway.KeywayWayoffReverse = ReverseWayoffToggle.IsChecked ?? false;
                taperKey.ShaftKeyway.WayoffThrough = KeywayThroughToggle.IsChecked ?? false;
            }
            else
            {
                KeywayToolTypeSelect.Load(taperKey.Tool.KeywayToolType);
                // End-mill cutters take no diameter (it is the keyway width); face
                // cutters take no height.
                CutterToolDiameterNumeric.IsEnabled = taperKey.Tool.KeywayToolType != KeywayToolType.EndmillCutterWithoutWayout &&
                                                      taperKey.Tool.KeywayToolType != KeywayToolType.EndmillCutterWithWayout;
                CutterToolHeightNumeric.IsEnabled = taperKey.Tool.KeywayToolType != KeywayToolType.FaceCutterWithoutWayout &&
                                                      taperKey.Tool.KeywayToolType != KeywayToolType.FaceCutterWithWayout;

                // SuppressEvents keeps the model value loaded into the toggle from being reported
                // as a user change.
                using (ReverseWayoffToggle.SuppressEvents())
                    ReverseWayoffToggle.IsChecked = taperKey.ShaftKeyway.KeywayWayoffReverse;

                using (KeywayThroughToggle.SuppressEvents())
                    KeywayThroughToggle.IsChecked = taperKey.ShaftKeyway.WayoffThrough;
            }

            // A flat cut forces FaceCutterWithWayout and locks the selector. This runs after
            // saving, so it overrides whatever tool type was just written.
            if (taperKey.ShaftKeyway.IsFlatCutUsed)
            {
                KeywayToolTypeSelect.IsEnabled = false;
                taperKey.Tool.KeywayToolType = KeywayToolType.FaceCutterWithWayout;
            }
            else
            {
                KeywayToolTypeSelect.IsEnabled = true;
            }

            KeywayToolTypeSelect.IsVisible = taperKey.Model.Standard != StandardForTaperKey.DIN6889 &&
                taperKey.Model.Standard != StandardForTaperKey.DIN6881;

            // When no shaft keyway is made (only the key is created, or only the hub keyway), the
            // tool controls are hidden and the no-tool text is shown instead.
            if (handler.Input.ParallelKey.Model.CreateOnlyKey || handler.Input.ParallelKey.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
            {
                ThereIsNoToolText.IsVisible = true;
                KeywayToolTypeSelect.IsVisible = false;
                CutterToolDiameterNumeric.IsVisible = false;
                CutterToolHeightNumeric.IsVisible = false;
            }
            else
            {
                ThereIsNoToolText.IsVisible = false;
                KeywayToolTypeSelect.IsVisible = true;
                // Example: EndmillCutterWithWayout hides the diameter and keeps the height.
                // FaceCutterWithoutWayout hides the height and keeps the diameter. Any other type
                // shows both.
                CutterToolDiameterNumeric.IsVisible = taperKey.Tool.KeywayToolType != KeywayToolType.EndmillCutterWithoutWayout &&
                                                      taperKey.Tool.KeywayToolType != KeywayToolType.EndmillCutterWithWayout;
                CutterToolHeightNumeric.IsVisible = taperKey.Tool.KeywayToolType != KeywayToolType.FaceCutterWithoutWayout &&
                                                      taperKey.Tool.KeywayToolType != KeywayToolType.FaceCutterWithWayout;
                // The DIN6889 and DIN6881 standards hide both cutter sizes, while the tool type
                // selector stays visible in this branch.
                if (taperKey.Model.Standard == StandardForTaperKey.DIN6889 || taperKey.Model.Standard == StandardForTaperKey.DIN6881)
                {
                    CutterToolDiameterNumeric.IsVisible = false;
                    CutterToolHeightNumeric.IsVisible = false;
                }
            }

            // The through-wayoff toggle is hidden in every case; its value still moves between the
            // control and the model above.
            KeywayThroughToggle.IsVisible = false;
            ReverseWayoffToggle.IsVisible = SetReverseWayoffVisibility();
            
            // Reverse wayoff is offered only when three things hold: a shaft keyway is made, the
            // shaft keyway is bound to the center, and the tool type is neither
            // EndmillCutterWithoutWayout nor FaceCutterWithoutWayout.
            bool SetReverseWayoffVisibility()
            {
                if (handler.Input.ParallelKey.Model.CreateOnlyKey || handler.Input.ParallelKey.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
                {
                    return false;
                }
                if (handler.KeyModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions != Machinery.BindingOptions.ToCenter)
                {
                    return false;
                }
                if (taperKey.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout ||
                    taperKey.Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout)
                {
                    return false;
                }
                return true;
            }

        }
    }
}
