/*
 * Shows nine worm-side DIN 3974 tolerance fields, mirroring the wheel sub-tab. The constructor
 * creates each field from its DIN constant. UpdateData pulls the stored DIN settings and the
 * computed DIN accuracy data from the handler. It gives each field its setting, its computed value
 * and the saved flag through the base class helper.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAccuracyDIN3974TabWormTab : WormAccuracyTabBase
	{
		internal NumericInputControl Parameter_fpx { get; }
		internal NumericInputControl Parameter_fux { get; }
		internal NumericInputControl Parameter_Fpz { get; }
		internal NumericInputControl Parameter_Falfa1 { get; }
		internal NumericInputControl Parameter_Fr1 { get; }
		internal NumericInputControl Parameter_Fdashi1 { get; }
		internal NumericInputControl Parameter_fdashi1 { get; }
		internal NumericInputControl Parameter_fHalfa1 { get; }
		internal NumericInputControl Parameter_ffalfa1 { get; }

		/// <summary>
		/// The DialogEvents instance given to the container tab is passed on to the base class.
		/// </summary>
		internal WormAccuracyDIN3974TabWormTab(DialogEvents dialogEvents) : base(dialogEvents)
		{
			Parameter_fpx = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fpx);
			Parameter_fux = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fux);
			Parameter_Fpz = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fpz);
			Parameter_Falfa1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Falfa1);
			Parameter_Fr1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fr1);
			Parameter_Fdashi1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fdashi1);
			Parameter_fdashi1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fdashi1);
			Parameter_fHalfa1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fHalfa1);
			Parameter_ffalfa1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_ffalfa1);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			// Stored values are read from Din3967Results, which is shared with the wheel sub-tab
			// and the DIN 3967 grid.
			var accuracySettings = handler.Input.AccuracyInput.Din.Din3967Results;
			var isCalculated = handler.IsSaved;
			var resultData = handler.ComputedWormData.AccuracyDin;

			// When the DIN result is missing, the fields keep whatever they last showed.
			if (resultData == null)
			{
				return;
			}

			// Member names match across the control, settings and results, so adding a parameter
			// needs a constant, a control here, and same-named members on both data objects.
			UpdateData(Parameter_fpx, accuracySettings.Parameter_fpx, resultData.Parameter_fpx, isCalculated);
			UpdateData(Parameter_fux, accuracySettings.Parameter_fux, resultData.Parameter_fux, isCalculated);
			UpdateData(Parameter_Fpz, accuracySettings.Parameter_Fpz, resultData.Parameter_Fpz, isCalculated);
			UpdateData(Parameter_Falfa1, accuracySettings.Parameter_Falfa1, resultData.Parameter_Falfa1, isCalculated);
			UpdateData(Parameter_Fr1, accuracySettings.Parameter_Fr1, resultData.Parameter_Fr1, isCalculated);
			UpdateData(Parameter_Fdashi1, accuracySettings.Parameter_Fdashi1, resultData.Parameter_Fdashi1, isCalculated);
			UpdateData(Parameter_fdashi1, accuracySettings.Parameter_fdashi1, resultData.Parameter_fdashi1, isCalculated);
			UpdateData(Parameter_fHalfa1, accuracySettings.Parameter_fHalfa1, resultData.Parameter_fHalfa1, isCalculated);
			UpdateData(Parameter_ffalfa1, accuracySettings.Parameter_ffalfa1, resultData.Parameter_ffalfa1, isCalculated);
		}

		public override string GetName()
		{
			return Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WormTab;
		}
	}
}
