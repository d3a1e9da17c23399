/*
 * Keeps the rim-to-hub connection facet of the selected rim in step with a shared set of facet
 * controls, in either direction. When handler.IsSaved is set, the edge type, parameter type,
 * universal-settings flag and numeric values go from the controls into the rim input; otherwise
 * the stored values are loaded into the controls. The group is shown only when the rim is
 * connected to the hub, and it is disabled for weld constructions.
 */
namespace TFlex.Gears.Plugin.Wheel;

using Properties;
using Dialogs;

internal class RimConnectionFacetDialog : BaseFacetDialog
{
    /// <summary>
    /// The constructor only sets the group label; the facet controls themselves come from the base
    /// dialog.
    /// </summary>
    public RimConnectionFacetDialog(DialogEvents dialogEvents)
        : base(dialogEvents)
    {
        Parent.Label = Resources.IDS_Wheel_Model_ConnectionFacet;
    }

    public void UpdateData(WheelDialogHandler handler)
    {
        var isSaved                      = handler.IsSaved;
        var input                        = handler.Input.Rim;
        // stepIndex is fixed at 0, so only the first step of the selected rim is read or written.
        var stepIndex                    = 0;
        var index                        = handler.SelectionData.Rim.SelectedElementIndex;

        // The inner facet dialog is refreshed first, so the visibility settings at the end of this
        // method override whatever it sets.
        this.FacetDialog.UpdateData(handler, true);

        Parent.IsEnabled = !handler.Input.Model.IsWeldConstruction;
        Parent.IsVisible = handler.Input.Rim.IsRimConnectedToHub.Get(index, stepIndex);

        // With no rims there is nothing to read or write, so the method stops once enable and
        // visibility are set.
        if (input.Count == 0)
            return;

        if (isSaved)
        {
            input.FacetConnectionEdgeTypes     .Set(index, stepIndex, 
                this.FacetDialog.FacetEdgeTypeSelect.SelectedEnum);

            input.FacetConnectionEdgeParameters.Set(index, stepIndex, 
                this.FacetDialog.FacetParametersTypeSelect.SelectedEnum);

            // The stored flag is true when the toggle is Checked.
            input.AreUniversalFacetSettingsUsed.Set(index, stepIndex, 
                this.FacetDialog.AreUniversalSettingsUsedToggle.CheckState == CheckState.Checked);
        }
        else
        {
            this.FacetDialog.FacetEdgeTypeSelect      .Load(input.FacetConnectionEdgeTypes     .Get(index, stepIndex));
            this.FacetDialog.FacetParametersTypeSelect.Load(input.FacetConnectionEdgeParameters.Get(index, stepIndex));
            
            this.FacetDialog.AreUniversalSettingsUsedToggle.Load(
                input.AreUniversalFacetSettingsUsed.Get(index, stepIndex));
        }

        // The numeric controls take the direction from isSaved themselves, so they run outside the
        // save/load branch.
        this.FacetDialog.ChamferValueNumeric .UpdateData(input.ConnectionFacetValues  .GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.AngleValueNumeric   .UpdateData(input.ConnectionFacetAngles  .GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.Chamfer1ValueNumeric.UpdateData(input.ConnectionFacet1Values .GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.Chamfer2ValueNumeric.UpdateData(input.ConnectionFacet2Values .GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.RadiusValueNumeric  .UpdateData(input.ConnectionRadiusesValue.GetParameter(index, stepIndex), isSaved);

        // Only chamfer and radius stay visible for a connection facet: the angle, the two-chamfer
        // fields and the parameter type are hidden after every update, whatever values are stored.
        this.FacetDialog.AngleValueNumeric   .IsVisible = false;
        this.FacetDialog.Chamfer1ValueNumeric.IsVisible = false;
        this.FacetDialog.Chamfer2ValueNumeric.IsVisible = false;
        this.FacetDialog.FacetParametersTypeSelect.IsVisible = false;
    }
}
