/*
 * Pairs a strength-standard selector with GOST, DIN and ISO analysis panels and shows only the
 * panel for the chosen standard. Loading, saving and intermediate updates go to all three panels
 * whatever is selected, so hidden panels keep their data. The chosen standard is stored in the
 * Gost parameters' OperatingStandard field.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	class StandardizedOperatingGroup : GroupControl
	{
		public OperatingStandardSelectControl StandardSelectControl { get; private set; }

		public OperationalGostAnalysisControls GostAnalysis { get; private set; }
		public OperationalDinAnalysisControls DinAnalysis { get; private set; }
		public OperationalIsoAnalysisControls IsoAnalysis { get; private set; }

		public StandardizedOperatingGroup(IControlsData controlsData, PairingTypeSelectControl pairingTypeSelectControl)
		{
			Label = Resources.IDS_StandardizedAnalysis;

			StandardSelectControl = Add(new OperatingStandardSelectControl());

			var loader = StandardValuesLoader.Instance;
			GostAnalysis = Add(new OperationalGostAnalysisControls(loader, controlsData, pairingTypeSelectControl));
			DinAnalysis = Add(new OperationalDinAnalysisControls(loader, controlsData));
			IsoAnalysis = Add(new OperationalIsoAnalysisControls(loader, controlsData));

			// A new standard triggers recalculation and then the shared availability update.
			StandardSelectControl.SelectedItemChanged += (sender, args) =>
			{
				controlsData.TriggerInputChanged();
				controlsData.UpdateAvailability();
			};
		}

		internal void LoadData(DialogData data)
		{
			// Suppressed so that setting the stored standard does not trigger recalculation during
			// load.
			using (StandardSelectControl.SuppressEvents())
			{
				StandardSelectControl.SelectedEnum = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard;
			}

			GostAnalysis.LoadData(data);
			DinAnalysis.LoadData(data);
			IsoAnalysis.LoadData(data);
		}

		internal void LoadDialogDataFromControls(DialogData data)
		{
			data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard = StandardSelectControl.SelectedEnum;
			GostAnalysis.LoadDialogDataFromControls(data);
			DinAnalysis.LoadDialogDataFromControls(data);
			IsoAnalysis.LoadDialogDataFromControls(data);
		}

		internal void LoadFromIntermediate(GearData gearData, DialogData dialogData)
		{
			GostAnalysis.LoadFromIntermediate(gearData);
			DinAnalysis.LoadfromIntermediate(gearData);
			IsoAnalysis.LoadfromIntermediate(gearData);
		}

		/// <summary>
		/// Shows one panel and updates availability only on that panel. A value outside the three
		/// cases leaves visibility as it was.
		/// </summary>
		internal virtual void UpdateAvailability(bool isRack)
		{
			switch (StandardSelectControl.SelectedEnum)
			{
				case StandaridizedOperatingStandard.Gost213254:
					GostAnalysis.IsVisible = true;
					DinAnalysis.IsVisible = false;
					IsoAnalysis.IsVisible = false;
					GostAnalysis.UpdateAvailability(isRack);
					break;
				case StandaridizedOperatingStandard.Iso6336:
					GostAnalysis.IsVisible = false;
					DinAnalysis.IsVisible = false;
					IsoAnalysis.IsVisible = true;
					IsoAnalysis.UpdateAvailability(isRack);
					break;
				case StandaridizedOperatingStandard.Din3990:
					GostAnalysis.IsVisible = false;
					DinAnalysis.IsVisible = true;
					IsoAnalysis.IsVisible = false;
					DinAnalysis.UpdateAvailability(isRack);
					break;
			}
		}
	}
}
