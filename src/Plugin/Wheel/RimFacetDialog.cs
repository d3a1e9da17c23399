/*
 * Sets whether the rim's side facet controls can be edited; RimLeftFacetDialog calls this before
 * moving any values. All facet controls are locked when the selected rim has a binding at its
 * start position or has a gear connected at step 0; otherwise all are unlocked. No values are read
 * or written here.
 */
namespace TFlex.Gears.Plugin.Wheel;

using Connector.Wheel;
using Dialogs;
using Properties;

using GeneralUtils;

internal class RimFacetDialog : BaseFacetDialog
{
    public RimFacetDialog(DialogEvents dialogEvents)
        : base(dialogEvents)
    {
    }

    /// <summary>
    /// Overrides are expected to call this first, so that editability is set before values are
    /// loaded or saved.
    /// </summary>
    public virtual void UpdateData(WheelDialogHandler handler)
    {
        var isSaved                      = handler.IsSaved;
        var index                        = handler.SelectionData.Rim.SelectedElementIndex;
        var stepIndex                    = 0;

        var input                        = handler.Input.Rim;
        // The binding lookup below goes by rim ID, while the gear flag goes by index and step.
        var id                           = handler.Input.Rim.IDs[index];

        // Either condition is enough to lock the controls. For example, a rim with no start
        // binding but with IsGearConnected true at step 0 is still fully locked.
        if (handler.Input.Model.BindingMaster.GetBindingByItemData(
                WheelEntity.Rim,
                id,
                BindingPosition.Start) != null ||
            input.IsGearConnected.Get(index, stepIndex))
        {
            this.FacetDialog.FacetEdgeTypeSelect.IsEnabled = false;
            this.FacetDialog.FacetParametersTypeSelect.IsEnabled = false;
            this.FacetDialog.AreUniversalSettingsUsedToggle.IsEnabled = false;

            this.FacetDialog.ChamferValueNumeric .IsEnabled = false;
            this.FacetDialog.AngleValueNumeric   .IsEnabled = false;
            this.FacetDialog.Chamfer1ValueNumeric.IsEnabled = false;
            this.FacetDialog.Chamfer2ValueNumeric.IsEnabled = false;
            this.FacetDialog.RadiusValueNumeric  .IsEnabled = false;
            this.FacetDialog.IsFacetReversed.IsEnabled      = false;
        }
        else
        {
            this.FacetDialog.FacetEdgeTypeSelect.IsEnabled = true;
            this.FacetDialog.FacetParametersTypeSelect.IsEnabled = true;
            this.FacetDialog.AreUniversalSettingsUsedToggle.IsEnabled = true;

            this.FacetDialog.ChamferValueNumeric .IsEnabled = true;
            this.FacetDialog.AngleValueNumeric   .IsEnabled = true;
            this.FacetDialog.Chamfer1ValueNumeric.IsEnabled = true;
            this.FacetDialog.Chamfer2ValueNumeric.IsEnabled = true;
            this.FacetDialog.RadiusValueNumeric  .IsEnabled = true;
            this.FacetDialog.IsFacetReversed.IsEnabled      = true;
        }
    }
}
