/*
 * Edits model-wide wheel settings: weld construction, base LCS reversal, binding, the
 * specification name, and four tabs for construction facet, connection facet, pattern taper and
 * welding. UpdateData runs in two directions. When IsSaved is true, control values are written
 * into the model input. Otherwise model values are loaded into the controls inside SuppressEvents
 * blocks. After either direction, the selected tab is corrected to one the current model allows.
 * Then tab enablement and visibility are applied.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class GeneralSettingsDialog
  {
    internal EntityBindingFrame WheelBindingGroup { get; }
    internal ToggleControl WeldConstructionToggle { get; }
    internal ToggleControl BaseLCSReverseToggle { get; }
    internal TabControl UniversalSettingsTabControl { get; }
    internal ConstructionFacetDialog ConstructionFacetDialog { get; }
    internal ConnectionFacetDialog ConnectionFacetDialog { get; }
    internal PatternTaperDialog PatternTaperDialog { get; }
    internal WeldingDialog WeldingDialog { get; }
    internal CompoundStringControl WheelNameControl { get; }

    internal GroupControl Parent { get; } = new GroupControl();

    internal GeneralSettingsDialog(DialogEvents dialogEvents)
    {
      WeldConstructionToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_Wheel_Model_WeldConstruction });
      dialogEvents.SubscribeToChanges(WeldConstructionToggle);

      UniversalSettingsTabControl = Parent.Add(new TabControl());

      ConstructionFacetDialog = new ConstructionFacetDialog(dialogEvents);
      UniversalSettingsTabControl.Tabs.Add(new Tab { Control = ConstructionFacetDialog.Parent, Tag = UniversalSettingsTab.Construction });

      ConnectionFacetDialog = new ConnectionFacetDialog(dialogEvents);
      // The connection facet editor is switched to the simplified edge menu. The construction
      // facet editor keeps its default.
      ConnectionFacetDialog.FacetDialog.EdgeFacetMenuType = EdgeFacetMenuType.Simplified;
      UniversalSettingsTabControl.Tabs.Add(new Tab { Control = ConnectionFacetDialog.Parent, Tag = UniversalSettingsTab.Connection });

      PatternTaperDialog = new PatternTaperDialog(dialogEvents);
      UniversalSettingsTabControl.Tabs.Add(new Tab { Control = PatternTaperDialog.Parent, Tag = UniversalSettingsTab.PatternTaper });

      WeldingDialog = new WeldingDialog(dialogEvents);
      UniversalSettingsTabControl.Tabs.Add(new Tab { Control = WeldingDialog.Parent, Tag = UniversalSettingsTab.Weilding });

      // The binding frame adds itself to Parent through the constructor argument. The initializer
      // only sets the header text.
      WheelBindingGroup = new EntityBindingFrame(Parent, dialogEvents, false)
      {
        Parent = { HeaderText = Resources.IDS_Wheel_Model_Wheel_Binding_Position }
      };

      BaseLCSReverseToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_Wheel_Model_LeadingBindingReverse });
      dialogEvents.SubscribeToChanges(BaseLCSReverseToggle);

      WheelNameControl = Parent.Add(new CompoundStringControl { Label = Resources.IDS_Wheel_MainNameForSpec });
      dialogEvents.SubscribeToChanges(WheelNameControl);
    }

    internal void UpdateData(WheelDialogHandler handler)
    {
      // The reverse toggle and the binding frame are always hidden here, yet the toggle's state is
      // still read and written below.
      BaseLCSReverseToggle.IsVisible = false;

      ModelInput modelInput = handler.Input.Model;

      ConstructionFacetDialog.UpdateData(handler);
      ConnectionFacetDialog.UpdateData(handler);
      PatternTaperDialog.UpdateData(handler);
      WeldingDialog.UpdateData(handler);
      WheelBindingGroup.Parent.IsVisible = false;
      WeldConstructionToggle.IsVisible = true;

      // Ellipsoidal spokes force weld construction off in both the control and the model, before
      // the save branch runs. Saving then copies the unchecked toggle, so the model stays false.
      if (handler.Input.Spokes.IsThereEllipsoidalSpokes())
      {
        WeldConstructionToggle.IsEnabled = false;
        WeldConstructionToggle.IsChecked = false;
        modelInput.IsWeldConstruction = false;
      }
      else
      {
        WeldConstructionToggle.IsEnabled = true;
      }

      if (handler.IsSaved)
      {
        // A null toggle state is saved as false through GetValueOrDefault.
        modelInput.IsWeldConstruction = WeldConstructionToggle.IsChecked.GetValueOrDefault();
        modelInput.BaseLCSReverse = BaseLCSReverseToggle.IsChecked.GetValueOrDefault();
 
        handler.Input.SpecificationStructure.Name = WheelNameControl.Text;
      }
      else
      {
        // Model values are pushed into the controls with events suppressed, so loading does not
        // raise change notifications back into the handler.
        using (WeldConstructionToggle.SuppressEvents())
          WeldConstructionToggle.IsChecked = modelInput.IsWeldConstruction;

        using (BaseLCSReverseToggle.SuppressEvents())
          BaseLCSReverseToggle.IsChecked = modelInput.BaseLCSReverse;

        WheelBindingGroup.LeadingAxisSelect.Load(modelInput.ModelLeadingAxis);

        // The binding selection is cleared and then refilled from the wheel's leading binding, so
        // a null binding leaves it empty.
        using (WheelBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
          WheelBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();

        if (handler.Wheel.LeadingBinding.GetValue() != null)
          WheelBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.LeadingBinding.GetValue());

        using (WheelNameControl.SuppressEvents())
          WheelNameControl.Text = handler.Input.SpecificationStructure.Name;
      }

      // The three corrections run in sequence, and one can feed the next. For example, with
      // Welding selected, weld off and the construction edge unused, the selection moves from
      // Welding to Construction and then to PatternTaper. With weld on, a Connection or
      // PatternTaper selection moves to the Welding tab.
      if (UniversalSettingsTabControl.SelectedTab.Tag.Equals(UniversalSettingsTab.Connection) || UniversalSettingsTabControl.SelectedTab.Tag.Equals(UniversalSettingsTab.PatternTaper))
      {
        if (modelInput.IsWeldConstruction)
        {
          UniversalSettingsTabControl.SelectedTab = UniversalSettingsTabControl.Tabs.Where(it => it.Tag.Equals(UniversalSettingsTab.Weilding)).FirstOrDefault();
        }
      }

      if (UniversalSettingsTabControl.SelectedTab.Tag.Equals(UniversalSettingsTab.Weilding) && !modelInput.IsWeldConstruction)
      {
        UniversalSettingsTabControl.SelectedTab = UniversalSettingsTabControl.Tabs.Where(it => it.Tag.Equals(UniversalSettingsTab.Construction)).FirstOrDefault();
      }

      if (UniversalSettingsTabControl.SelectedTab.Tag.Equals(UniversalSettingsTab.Construction) && !handler.WheelModelData.IsUniversalConstructionEdgeUsed)
      {
        UniversalSettingsTabControl.SelectedTab = UniversalSettingsTabControl.Tabs.Where(it => it.Tag.Equals(UniversalSettingsTab.PatternTaper)).FirstOrDefault();
      }
      
      // The facet tabs stay in the control but are disabled when the model data does not use their
      // universal edge.
      ConstructionFacetDialog.Parent.IsEnabled = handler.WheelModelData.IsUniversalConstructionEdgeUsed;
      ConnectionFacetDialog.Parent.IsEnabled = handler.WheelModelData.IsUniversalConnectionEdgeUsed;

      // Shown when the weld toggle is checked.
      WeldingDialog.Parent.IsVisible = WeldConstructionToggle.IsChecked.GetValueOrDefault();
      // The specification name field follows the global CommonSettings flag on every update.
      WheelNameControl.IsVisible = CommonSettings.SetPartNamesForSpecification;      
    }
  }
}
