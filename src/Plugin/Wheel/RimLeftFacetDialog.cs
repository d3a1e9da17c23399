/*
 * Synchronises the left-side facet of the selected rim with the shared facet controls. The base
 * call first sets whether the controls can be edited, then the facet dialog is refreshed. After
 * that, the edge type, parameter type, universal-settings flag, reversed flag and five numeric
 * values move between the controls and the rim's left-side input, in the direction given by
 * handler.IsSaved. Only step 0 of the selected rim is touched.
 */
namespace TFlex.Gears.Plugin.Wheel;

#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0011 // Add braces
using Connector.Wheel;
using Dialogs;
using Properties;

using GeneralUtils;

internal class RimLeftFacetDialog : RimFacetDialog
{
    public RimLeftFacetDialog(DialogEvents dialogEvents)
        : base(dialogEvents)
    {
    }

    public override void UpdateData(WheelDialogHandler handler)
    {
        // The base call sets the lock state, so the controls below are filled in or read whether
        // or not they are editable.
        base.UpdateData(handler);

        var isSaved                      = handler.IsSaved;
        var index                        = handler.SelectionData.Rim.SelectedElementIndex;
        var stepIndex                    = 0;

        var input                        = handler.Input.Rim;
        var id                           = handler.Input.Rim.IDs[index];
        
        var binding = handler.Input.Model.BindingMaster.GetBindingByItemData(
            WheelEntity.Rim,
            id,
            BindingPosition.Start);

        // The facet controls are refreshed after the lock state is set and before any value moves.
        this.FacetDialog.UpdateData(handler, false);

        if (isSaved)
        {
            input.FacetEdgeLeftParameters .Set(index, stepIndex, 
                this.FacetDialog.FacetParametersTypeSelect.SelectedEnum);

            input.FacetEdgeLeftTypes.Set(index, stepIndex, 
                this.FacetDialog.FacetEdgeTypeSelect.SelectedEnum);

            input.FacetEdgeLeftParameters.Set(index, stepIndex, 
                this.FacetDialog.FacetParametersTypeSelect.SelectedEnum);

            // Both flags are stored as the check mark: Checked is saved as true.
            input.AreUniversalLeftFacetSettingsUsed.Set(index, stepIndex, 
                this.FacetDialog.AreUniversalSettingsUsedToggle.CheckState == CheckState.Checked);
            
            // Unlike the connection facet, the left facet also stores a reversed flag, saved as
            // true when the toggle is Checked.
            input.IsFacetEdgeLeftReversed.Set(index, stepIndex, 
                this.FacetDialog.IsFacetReversed.CheckState == CheckState.Checked);
        }
        else
        {
            // Load: each stored left-side value is pushed into its control at step 0.
            this.FacetDialog.FacetParametersTypeSelect.Load(input.FacetEdgeLeftParameters.Get(index, stepIndex));

            this.FacetDialog.FacetEdgeTypeSelect.Load(input.FacetEdgeLeftTypes.Get(index, stepIndex));

            this.FacetDialog.FacetParametersTypeSelect.Load(input.FacetEdgeLeftParameters.Get(index, stepIndex));

            this.FacetDialog.AreUniversalSettingsUsedToggle.Load(
                input.AreUniversalLeftFacetSettingsUsed.Get(index, stepIndex));

            this.FacetDialog.IsFacetReversed.Load(input.IsFacetEdgeLeftReversed.Get(index, stepIndex));
        }

        // The five numeric values map to the outer-step left parameters of this rim at step 0.
        // Each control takes its direction from isSaved, so these lines run for both save and
        // load.
        this.FacetDialog.ChamferValueNumeric .UpdateData(input.OuterStepFacetValuesLeft.GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.AngleValueNumeric   .UpdateData(input.OuterStepFacetAnglesLeft.GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.Chamfer1ValueNumeric.UpdateData(input.OuterStepFacet1ValuesLeft.GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.Chamfer2ValueNumeric.UpdateData(input.OuterStepFacet2ValuesLeft.GetParameter(index, stepIndex), isSaved);
        this.FacetDialog.RadiusValueNumeric  .UpdateData(input.OuterStepRadiusValuesLeft.GetParameter(index, stepIndex), isSaved);
    }
}
