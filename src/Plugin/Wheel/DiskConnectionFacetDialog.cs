/*
 * Keeps the disk connection facet controls and the selected disk element's facet settings in step,
 * in one direction per call. UpdateData refreshes the shared facet panel first and disables the
 * whole section for weld constructions. It then either writes the control values into the
 * per-element input lists when the handler is saving, or loads the controls from those lists.
 * Last, it hides the angle, the two chamfer fields and the parameter-type selector, leaving edge
 * type, the universal toggle, chamfer and radius on screen.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
  class DiskConnectionFacetDialog : BaseFacetDialog
  {
    public DiskConnectionFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
    {
      Parent.Label = Resources.IDS_Wheel_Model_ConnectionFacet;
    }

    public void UpdateData(WheelDialogHandler handler)
    {
      var save = handler.IsSaved;
      var input = handler.Input.Disk;
      var selectedElementIndex = handler.SelectionData.Disk.SelectedElementIndex;

      FacetDialog.UpdateData(handler, true);

      Parent.IsEnabled = !handler.Input.Model.IsWeldConstruction;

      // With no disk elements there is no index to read or write, so the method stops after the
      // panel refresh and the enable state.
      if (input.Count == 0)
      {
        return;
      }

      if (save)
      {
        input.FacetConnectionEdgeTypes[selectedElementIndex] = FacetDialog.FacetEdgeTypeSelect.SelectedEnum;
        input.FacetConnectionEdgeParameters[selectedElementIndex] = FacetDialog.FacetParametersTypeSelect.SelectedEnum;
        input.AreUniversalFacetSettingsUsed[selectedElementIndex] = FacetDialog.AreUniversalSettingsUsedToggle.CheckState == CheckState.Checked;
      }
      else
      {
        FacetDialog.FacetEdgeTypeSelect.Load(input.FacetConnectionEdgeTypes.ElementAt(selectedElementIndex));
        FacetDialog.FacetParametersTypeSelect.Load(input.FacetConnectionEdgeParameters.ElementAt(selectedElementIndex));
        FacetDialog.AreUniversalSettingsUsedToggle.Load(input.AreUniversalFacetSettingsUsed[selectedElementIndex]);
      }

      // Each numeric gets the same save flag, so these follow the direction chosen above.
      FacetDialog.ChamferValueNumeric.UpdateData(input.ConnectionFacetValues.GetParameter(selectedElementIndex), save, true);
      FacetDialog.AngleValueNumeric.UpdateData(input.ConnectionFacetAngles.GetParameter(selectedElementIndex), save, true);
      FacetDialog.Chamfer1ValueNumeric.UpdateData(input.ConnectionFacet1Values.GetParameter(selectedElementIndex), save, true);
      FacetDialog.Chamfer2ValueNumeric.UpdateData(input.ConnectionFacet2Values.GetParameter(selectedElementIndex), save, true);
      FacetDialog.RadiusValueNumeric.UpdateData(input.ConnectionRadiusesValue.GetParameter(selectedElementIndex), save, true);

      FacetDialog.AngleValueNumeric.IsVisible = false;
      FacetDialog.Chamfer1ValueNumeric.IsVisible = false;
      FacetDialog.Chamfer2ValueNumeric.IsVisible = false;
      FacetDialog.FacetParametersTypeSelect.IsVisible = false;
    }
  }
}
