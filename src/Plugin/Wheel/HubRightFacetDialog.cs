/*
 * Binds the right facet controls of the hub to the hub data for the selected hub, saving or
 * loading by handler.IsSaved. A toggle lets the right facet copy the left one. When the stored
 * flag is set, the facet controls are hidden or disabled, filled from the left facet's values, and
 * the right facet's parameters are updated from them. Otherwise the controls show and edit the
 * right facet's own data. A final check hides the edge type select whenever the universal
 * right-facet settings are in use.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class HubRightFacetDialog : BaseFacetDialog
    {
        #region Controls
        public ToggleControl AreParametersGotFronLeftFacetToggle { get; }
        #endregion

        #region Constructors
        public HubRightFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Added to Parent after the base class has built FacetDialog there, and subscribed so
            // that a change in it triggers the dialog's change handling.
            AreParametersGotFronLeftFacetToggle = Parent.Add(new ToggleControl()
            {
                Text = Properties.Resources.IDS_Wheel_Hub_Facet_Simmetrical
            });
            dialogEvents.SubscribeToChanges(AreParametersGotFronLeftFacetToggle);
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
            FacetDialog.UpdateData(handler, isRightFacet);

            // Only the three flags are handled here. Edge type and parameter type are handled in
            // the branches below, because their source depends on the copy flag.
            if (isSaved)
            {
                hubInput.AreParametersGotFromLeftFacet.Set(index, side, AreParametersGotFronLeftFacetToggle.CheckState == CheckState.Checked);
                hubInput.AreUniversalRightFacetSettingsUsed.Set(index, side, FacetDialog.AreUniversalSettingsUsedToggle.CheckState == CheckState.Checked);
                hubInput.IsRightFacetReversed.Set(index, side, FacetDialog.IsFacetReversed.CheckState == CheckState.Checked);
            }
            else
            {
                AreParametersGotFronLeftFacetToggle.Load(hubInput.AreParametersGotFromLeftFacet.Get(index, side));
                FacetDialog.AreUniversalSettingsUsedToggle.Load(hubInput.AreUniversalRightFacetSettingsUsed.Get(index, side));
                FacetDialog.IsFacetReversed.Load(hubInput.IsRightFacetReversed.Get(index, side));
            }

            // This is read from the data after the save above. When saving, the branch follows the
            // toggle just stored; when loading, it follows the stored value.
            if (hubInput.AreParametersGotFromLeftFacet.Get(index, side))
            {
                FacetDialog.FacetEdgeTypeSelect.IsVisible = false;
                FacetDialog.FacetParametersTypeSelect.IsVisible = false;
                FacetDialog.ChamferValueNumeric.IsVisible = false;
                FacetDialog.AngleValueNumeric.IsVisible = false;
                FacetDialog.Chamfer1ValueNumeric.IsVisible = false;
                FacetDialog.Chamfer2ValueNumeric.IsVisible = false;
                FacetDialog.RadiusValueNumeric.IsVisible = false;
                FacetDialog.IsFacetReversed.IsVisible = false;

                // These calls follow the isSaved convention of the other UpdateData calls. The
                // left-side parameters go in with false, the loading direction, and the right-side
                // ones with true, the saving direction, in that order, so the right facet takes
                // over the left facet's values.
                FacetDialog.ChamferValueNumeric.UpdateData(hubInput.FacetValuesOnShaftSurfaceLeft.GetParameter(index), false);
                FacetDialog.AngleValueNumeric.UpdateData(hubInput.FacetAnglesOnShaftSurfaceLeft.GetParameter(index), false);
                FacetDialog.Chamfer1ValueNumeric.UpdateData(hubInput.Facet1ValuesOnShaftSurfaceLeft.GetParameter(index), false);
                FacetDialog.Chamfer2ValueNumeric.UpdateData(hubInput.Facet2ValuesOnShaftSurfaceLeft.GetParameter(index), false);
                FacetDialog.RadiusValueNumeric.UpdateData(hubInput.RadiusValuesOnShaftSurfaceLeft.GetParameter(index), false);

                FacetDialog.ChamferValueNumeric.UpdateData(hubInput.FacetValuesOnShaftSurfaceRight.GetParameter(index), true);
                FacetDialog.AngleValueNumeric.UpdateData(hubInput.FacetAnglesOnShaftSurfaceRight.GetParameter(index), true);
                FacetDialog.Chamfer1ValueNumeric.UpdateData(hubInput.Facet1ValuesOnShaftSurfaceRight.GetParameter(index), true);
                FacetDialog.Chamfer2ValueNumeric.UpdateData(hubInput.Facet2ValuesOnShaftSurfaceRight.GetParameter(index), true);
                FacetDialog.RadiusValueNumeric.UpdateData(hubInput.RadiusValuesOnShaftSurfaceRight.GetParameter(index), true);

                if (!isSaved)
                {
                    // When loading, the selects and the reversal toggle show the left facet's
                    // data. The right facet's own stored edge type and parameter type stay as they
                    // were.
                    FacetDialog.FacetEdgeTypeSelect.Load(hubInput.FacetEdgeLeftTypes.Get(index, side));
                    FacetDialog.FacetParametersTypeSelect.Load(hubInput.FacetEdgeLeftParameters.Get(index, side));

                    FacetDialog.IsFacetReversed.Load(hubInput.IsLeftFacetReversed.Get(index, side));
                }
                else
                {
                    hubInput.IsRightFacetReversed.Set(index, side, FacetDialog.IsFacetReversed.CheckState == CheckState.Checked);
                }

                // The copied values stay visible as read-only, and the universal-settings toggle
                // is hidden while copying.
                FacetDialog.ChamferValueNumeric.IsEnabled = false;
                FacetDialog.AngleValueNumeric.IsEnabled = false;
                FacetDialog.Chamfer1ValueNumeric.IsEnabled = false;
                FacetDialog.Chamfer2ValueNumeric.IsEnabled = false;
                FacetDialog.RadiusValueNumeric.IsEnabled = false;
                FacetDialog.AreUniversalSettingsUsedToggle.IsVisible = false;
            }
            else
            {
                FacetDialog.FacetEdgeTypeSelect.IsVisible = true;

                // Without copying, the numerics edit the right-side parameters in the same
                // direction as the flags.
                FacetDialog.ChamferValueNumeric.UpdateData(hubInput.FacetValuesOnShaftSurfaceRight.GetParameter(index), isSaved);
                FacetDialog.AngleValueNumeric.UpdateData(hubInput.FacetAnglesOnShaftSurfaceRight.GetParameter(index), isSaved);
                FacetDialog.Chamfer1ValueNumeric.UpdateData(hubInput.Facet1ValuesOnShaftSurfaceRight.GetParameter(index), isSaved);
                FacetDialog.Chamfer2ValueNumeric.UpdateData(hubInput.Facet2ValuesOnShaftSurfaceRight.GetParameter(index), isSaved);
                FacetDialog.RadiusValueNumeric.UpdateData(hubInput.RadiusValuesOnShaftSurfaceRight.GetParameter(index), isSaved);

                FacetDialog.ChamferValueNumeric.IsEnabled = true;
                FacetDialog.AngleValueNumeric.IsEnabled = true;
                FacetDialog.Chamfer1ValueNumeric.IsEnabled = true;
                FacetDialog.Chamfer2ValueNumeric.IsEnabled = true;
                FacetDialog.RadiusValueNumeric.IsEnabled = true;
                FacetDialog.AreUniversalSettingsUsedToggle.IsVisible = true;

                if (isSaved)
                {
                    // The right edge and parameter types are saved only in this branch, so while
                    // copying, the right-side stored types are not overwritten.
                    hubInput.FacetEdgeRightTypes.Set(index, side, FacetDialog.FacetEdgeTypeSelect.SelectedEnum);
                    hubInput.FacetEdgeRightParameters.Set(index, side, FacetDialog.FacetParametersTypeSelect.SelectedEnum);
                }
                else
                {
                    FacetDialog.FacetEdgeTypeSelect.Load(hubInput.FacetEdgeRightTypes.Get(index, side));
                    FacetDialog.FacetParametersTypeSelect.Load(hubInput.FacetEdgeRightParameters.Get(index, side));
                }

            }

            // Checked last, so it overrides the visibility set in either branch. With universal
            // right-facet settings in use, the edge type select stays hidden even when it is not
            // copying.
            if (hubInput.AreUniversalRightFacetSettingsUsed.Get(index, side))
            {
                FacetDialog.FacetEdgeTypeSelect.IsVisible = false;
            } 
        }
        #endregion
    }
}
