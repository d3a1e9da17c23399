/*
 * Holds the three GOST operating-analysis tabs (pinion, gear and meshing) and passes each load,
 * save, intermediate and availability call on to them in that order. The pinion tab only gets its
 * own part of the GOST block, the gear tab gets the whole block, and the meshing tab gets the
 * whole dialog data when loading and the GOST block when saving. The pairing-type selector passed
 * in decides whether the coefficient and result buttons can be used.
 */
namespace TFlex.Gears.Plugin
{
	using System;
	using TFlex.Dialogs;
	using TFlex.Gears;

	internal class OperationalGostAnalysisControls : BaseOperationalAnalysisControls
	{
		private readonly PairingTypeSelectControl _pairingTypeSelectControl;
		#region Controls

		public PinionOperationalGostAnalysisGroup Pinion { get; private set; }

		public GearOperationalGostAnalysisGroup Gear { get; private set; }

		public GearingOperationalGostAnalysisGroup Gearing { get; private set; }

		#endregion


		#region .ctor

		public OperationalGostAnalysisControls(StandardValuesLoader loader, IControlsData controlsData, PairingTypeSelectControl pairingTypeSelectControl) 
			: base(loader, controlsData)
		{
			_pairingTypeSelectControl = pairingTypeSelectControl;
			// Each group is placed in its tab and kept in a property so later calls can reach it
			// directly.
			pinionTab.Control = Pinion = new PinionOperationalGostAnalysisGroup(_standardValuesLoader, ToothType.Pinion);
			gearTab.Control = Gear = new GearOperationalGostAnalysisGroup(_standardValuesLoader);
			gearingTab.Control = Gearing = new GearingOperationalGostAnalysisGroup(controlsData);

			AddButtons();

			// Reacts whenever the gear tab's same-as-pinion toggle becomes checked.
			Gear.SameAsPinionControl.Checked += OnGearOperatingGroupChecked;
		}

		#endregion


		#region Public methods

		public void LoadData(DialogData data)
		{
			var operatingCharacteristics = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			Pinion.LoadData(operatingCharacteristics.Pinion);
			Gear.LoadData(operatingCharacteristics);
			Gearing.LoadData(data);
		}

		public void LoadDialogDataFromControls(DialogData data)
		{
			var operatingCharacteristics = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			Pinion.LoadDataFromControls(operatingCharacteristics.Pinion);
			Gear.LoadDataFromControls(operatingCharacteristics);
			Gearing.LoadDataFromControls(operatingCharacteristics);
		}

        #endregion

        #region Intermediate primitives

        internal void LoadFromIntermediate(GearData gearData)
		{
			Pinion.LoadFromIntermediate(gearData);
			Gear.LoadFromIntermediate(gearData);
			Gearing.LoadFromIntermediate(gearData);
		}
		#endregion


		internal virtual void UpdateAvailability(bool isRack)
		{
			Pinion.UpdateAvailability();
			Gear.UpdateAvailability();
			Gear.UpdateAvailabilityGear(isRack);
			Gearing.UpdateAvailability();

			// Only external and rack pairings enable the two buttons; any other pairing type
			// disables both.
			bool buttonEnabled = _pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.External || _pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack;
            this.ShowCoefficientsButton.IsEnabled = buttonEnabled;
            this.ShowResultsButton.IsEnabled = buttonEnabled;
        }
    }
}
