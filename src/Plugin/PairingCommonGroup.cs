/*
 * Gives icon-only pickers for the meshing type (internal, external, rack) and for the design model
 * (by center distance or by teeth number). Both report changes to the shared IControlsData. A type
 * change only raises an input change, while a model change first refreshes availability.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	class PairingTypeSelectControl : EnumSelectControl<TFlex.Gears.GeneralUtils.Type>
	{
		public PairingTypeSelectControl(IControlsData controlsData)
		{
			this.controlsData = controlsData;

			Label = Resources.IDS_PairingTypeRadioBtnsLbl;
			LabelPosition = LabelPosition.Top;
			SetupIconOnlyMode();
			
			AddIconItem(TFlex.Gears.GeneralUtils.Type.Internal, "MeshingInternal", Resources.IDS_InternalItem, false, 16);
			AddIconItem(TFlex.Gears.GeneralUtils.Type.External, "MeshingExternal", Resources.IDS_ExternalItem, false, 16);
			// No initial SelectedEnum is set for the type picker, unlike the model picker, which
			// starts on CenterDistance.
			AddIconItem(TFlex.Gears.GeneralUtils.Type.Rack, Resources.IDS_SvgIcons_CylindricalGearing_RackType, Resources.IDS_RackItem, true, 24);

            this.SelectedItemChanged += OnSelectedItemChanged;
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			this.controlsData.TriggerInputChanged(null);
		}

		private IControlsData controlsData;
	}

	class ModelSelectControl : EnumSelectControl<Model>
	{

		public ModelSelectControl(IControlsData controlsData)
		{
			_controlsData = controlsData;

			Label = Resources.IDS_ModelRadioBtnsLbl;
			LabelPosition = LabelPosition.Top;
			SetupIconOnlyMode();

			AddIconItem(Model.CenterDistance, "ModelCenterDistanace", Resources.IDS_CenterDistanceItem, false, 16);
			AddIconItem(Model.NumberGearTeeth, "ModelTeethNumber", Resources.IDS_TeethNumberItem, false, 16);

			SelectedEnum = Model.CenterDistance;
			// The handler is attached after the initial selection, so setting the default raises
			// no input change.
			SelectedItemChanged += OnSelectedItemChanged;
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
            _controlsData.UpdateAvailability();
            _controlsData.TriggerInputChanged(null);
		}

        private IControlsData _controlsData;
	}
}
