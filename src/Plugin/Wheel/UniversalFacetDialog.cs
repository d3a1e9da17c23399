
/*
 * Synchronizes the universal facet settings between the wheel model input and the inherited facet
 * dialog controls. The handler's saved flag picks one direction for every value, so the model and
 * the dialog never get updated in opposite directions in the same call.
 */
namespace TFlex.Gears.Plugin.Wheel
{
    internal class UniversalFacetDialog : BaseFacetDialog
    {
        public UniversalFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
        }

        public UniversalFacetDialog(DialogEvents dialogEvents, TFlex.Dialogs.GroupControl groupControl) : base(dialogEvents, groupControl)
        {
        }

        public  void UpdateData(WheelDialogHandler handler)
        {
            // The flag is read once so each step below moves data the same way: dialog to model
            // when set, model to dialog otherwise.
            var isSaved = handler.IsSaved;
            var ModelInput = handler.Input.Model;

            // The inherited dialog's general update runs first, before the universal-specific
            // values.
            FacetDialog.UpdateData(handler, false);

            if (isSaved)
            {
                ModelInput.FacetConstructionEdgeUniversalType = FacetDialog.FacetEdgeTypeSelect.SelectedEnum;
                ModelInput.FacetConstructionEdgeUniversalParameter = FacetDialog.FacetParametersTypeSelect.SelectedEnum;
            }
            else
            {
                FacetDialog.FacetEdgeTypeSelect.Load(ModelInput.FacetConstructionEdgeUniversalType);
                FacetDialog.FacetParametersTypeSelect.Load(ModelInput.FacetConstructionEdgeUniversalParameter);
            }

            // Each numeric field gets the same saved flag as the two selections, so chamfer,
            // angle, both chamfer values and radius follow that direction.
            FacetDialog.ChamferValueNumeric.UpdateData(ModelInput.FacetConstructionValueUniversal, isSaved, true);
            FacetDialog.AngleValueNumeric.UpdateData(ModelInput.FacetConstructionAngleUniversal, isSaved, true);
            FacetDialog.Chamfer1ValueNumeric.UpdateData(ModelInput.Facet1ConstructionValueUniversal, isSaved, true);
            FacetDialog.Chamfer2ValueNumeric.UpdateData(ModelInput.Facet2ConstructionValueUniversal, isSaved, true);
            FacetDialog.RadiusValueNumeric.UpdateData(ModelInput.RadiusConstructionValueUniversal, isSaved, true);
        }
    }
}
