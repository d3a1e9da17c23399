/*
 * Binds the left facet controls of the hub to the hub data for the selected hub, at side 0. The
 * shared FacetDialog is refreshed first. Then, depending on handler.IsSaved, the edge type,
 * parameter type, universal-settings flag and reversal flag are either stored from the controls or
 * loaded into them. Last, the five numeric facet values go through the same isSaved direction.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class HubLeftFacetDialog : BaseFacetDialog
    {
        #region Constructors
        public HubLeftFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
        }
        #endregion

        #region Методы

        public void UpdateData(WheelDialogHandler handler)
        {
            bool isSaved = handler.IsSaved;

            int index = handler.SelectionData.Hub.SelectedElementIndex;
            const int side = 0;

            var hubInput = handler.Input.Hub;

            const bool isRightFacet = false;
            // Runs before the controls are read or loaded, so the facet dialog is set up for the
            // current selection first.
            FacetDialog.UpdateData(handler, isRightFacet);

            if (isSaved)
            {
                hubInput.FacetEdgeLeftTypes.Set(index, side, FacetDialog.FacetEdgeTypeSelect.SelectedEnum);
                hubInput.FacetEdgeLeftParameters.Set(index, side, FacetDialog.FacetParametersTypeSelect.SelectedEnum);
                // Each toggle is stored as true only when fully Checked, so any other check state
                // counts as false.
                hubInput.AreUniversalLeftFacetSettingsUsed.Set(index, side, FacetDialog.AreUniversalSettingsUsedToggle.CheckState == CheckState.Checked);
                hubInput.IsLeftFacetReversed.Set(index, side, FacetDialog.IsFacetReversed.CheckState == CheckState.Checked);
            }
            else
            {
                FacetDialog.FacetEdgeTypeSelect.Load(hubInput.FacetEdgeLeftTypes.Get(index, side));
                FacetDialog.FacetParametersTypeSelect.Load(hubInput.FacetEdgeLeftParameters.Get(index, side));
                FacetDialog.AreUniversalSettingsUsedToggle.Load(hubInput.AreUniversalLeftFacetSettingsUsed.Get(index, side));
                FacetDialog.IsFacetReversed.Load(hubInput.IsLeftFacetReversed.Get(index, side));
               
            }

            // The numerics work on the left-side parameters for the hub index. The isSaved flag
            // passed here picks the direction, in line with the enum and toggle values above.
            FacetDialog.ChamferValueNumeric.UpdateData(hubInput.FacetValuesOnShaftSurfaceLeft.GetParameter(index), isSaved);
            FacetDialog.AngleValueNumeric.UpdateData(hubInput.FacetAnglesOnShaftSurfaceLeft.GetParameter(index), isSaved);
            FacetDialog.Chamfer1ValueNumeric.UpdateData(hubInput.Facet1ValuesOnShaftSurfaceLeft.GetParameter(index), isSaved);
            FacetDialog.Chamfer2ValueNumeric.UpdateData(hubInput.Facet2ValuesOnShaftSurfaceLeft.GetParameter(index), isSaved);
            FacetDialog.RadiusValueNumeric.UpdateData(hubInput.RadiusValuesOnShaftSurfaceLeft.GetParameter(index), isSaved);
        }
        #endregion
    }
}
