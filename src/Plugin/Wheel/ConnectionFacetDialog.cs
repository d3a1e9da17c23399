/*
 * Fills the shared facet sub-dialog from the model's connection-facet settings, or writes those
 * settings back, depending on the handler's IsSaved flag. The group is disabled for weld
 * constructions, and the universal-settings toggle is hidden.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class ConnectionFacetDialog : BaseFacetDialog
	{
		public ConnectionFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{
			Parent.Label = Resources.IDS_Wheel_Model_ConnectionFacet;
			// This toggle is hidden only here, and UpdateData never shows it again.
			FacetDialog.AreUniversalSettingsUsedToggle.IsVisible = false;
		}

		public void UpdateData(WheelDialogHandler handler)
		{
			// The flag is read once so every control below moves data the same way. True copies
			// the controls into ModelInput, and false loads ModelInput into the controls.
			bool isSaved = handler.IsSaved;
			ModelInput modelInput = handler.Input.Model;
			FacetDialog.UpdateData(handler, true);
			if (isSaved)
			{
				modelInput.FacetConnectionEdgeUniversalType = FacetDialog.FacetEdgeTypeSelect.SelectedEnum;
				modelInput.FacetConnectionEdgeUniversalParameter = FacetDialog.FacetParametersTypeSelect.SelectedEnum;
			}
			else
			{
				FacetDialog.FacetEdgeTypeSelect.Load(modelInput.FacetConnectionEdgeUniversalType);
				FacetDialog.FacetParametersTypeSelect.Load(modelInput.FacetConnectionEdgeUniversalParameter);
			}

			// The same flag is passed to each numeric control, so the numerics follow the
			// direction of the enum branch above.
			FacetDialog.ChamferValueNumeric.UpdateData(modelInput.FacetConnectionValueUniversal, isSaved);
			FacetDialog.AngleValueNumeric.UpdateData(modelInput.FacetConnectionAngleUniversal, isSaved);
			FacetDialog.Chamfer1ValueNumeric.UpdateData(modelInput.Facet1ConnectionValueUniversal, isSaved);
			FacetDialog.Chamfer2ValueNumeric.UpdateData(modelInput.Facet2ConnectionValueUniversal, isSaved);
			FacetDialog.RadiusValueNumeric.UpdateData(modelInput.RadiusConnectionValueUniversal, isSaved);
			// This is recomputed on every call, so the group is enabled again as soon as
			// IsWeldConstruction becomes false.
			Parent.IsEnabled = !modelInput.IsWeldConstruction;
		}
	}
}
