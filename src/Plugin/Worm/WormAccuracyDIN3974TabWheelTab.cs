/*
 * Shows nine wheel-side DIN 3974 tolerance fields. The constructor creates one field per parameter
 * from the DIN constants. UpdateData reads the stored DIN settings and the computed DIN accuracy
 * data from the handler. It hands each field, its setting, its computed value and the handler's
 * saved flag to the base class helper.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAccuracyDIN3974TabWheelTab : WormAccuracyTabBase
	{
		internal NumericInputControl Parameter_fp2 { get; }
		internal NumericInputControl Parameter_fu2 { get; }
		internal NumericInputControl Parameter_Fp2 { get; }
		internal NumericInputControl Parameter_Falfa2 { get; }
		internal NumericInputControl Parameter_Fr2 { get; }
		internal NumericInputControl Parameter_Fdashi2 { get; }
		internal NumericInputControl Parameter_fdashi2 { get; }
		internal NumericInputControl Parameter_fHalfa2 { get; }
		internal NumericInputControl Parameter_ffalfa2 { get; }
		
		/// <summary>
		/// The fields are created once, in this order; later calls to UpdateData only refresh them.
		/// </summary>
		internal WormAccuracyDIN3974TabWheelTab(DialogEvents dialogEvents) : base(dialogEvents)
		{
			Parameter_fp2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fp2);
			Parameter_fu2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fu2);
			Parameter_Fp2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fp2);
			Parameter_Falfa2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Falfa2);
			Parameter_Fr2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fr2);
			Parameter_Fdashi2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fdashi2);
			Parameter_fdashi2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fdashi2);
			Parameter_fHalfa2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fHalfa2);
			Parameter_ffalfa2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_ffalfa2);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			// Stored values come from the Din3967Results object, the same one the DIN 3967 grid
			// and the worm sub-tab read.
			var accuracySettings = handler.Input.AccuracyInput.Din.Din3967Results;
			var isCalculated = handler.IsSaved;
			var resultData = handler.ComputedWormData.AccuracyDin;

			// Without computed DIN data, the base helper is not called, so every field is left
			// untouched.
			if (resultData == null)
			{
				return;
			}

			// Each call pairs a field with same-named members on the settings and result objects;
			// unlike the GOST tabs, this method disables no field whatever the saved flag is.
			UpdateData(Parameter_fp2, accuracySettings.Parameter_fp2, resultData.Parameter_fp2, isCalculated);
			UpdateData(Parameter_fu2, accuracySettings.Parameter_fu2, resultData.Parameter_fu2, isCalculated);
			UpdateData(Parameter_Fp2, accuracySettings.Parameter_Fp2, resultData.Parameter_Fp2, isCalculated);
			UpdateData(Parameter_Falfa2, accuracySettings.Parameter_Falfa2, resultData.Parameter_Falfa2, isCalculated);
			UpdateData(Parameter_Fr2, accuracySettings.Parameter_Fr2, resultData.Parameter_Fr2, isCalculated);
			UpdateData(Parameter_Fdashi2, accuracySettings.Parameter_Fdashi2, resultData.Parameter_Fdashi2, isCalculated);
			UpdateData(Parameter_fdashi2, accuracySettings.Parameter_fdashi2, resultData.Parameter_fdashi2, isCalculated);
			UpdateData(Parameter_fHalfa2, accuracySettings.Parameter_fHalfa2, resultData.Parameter_fHalfa2, isCalculated);
			UpdateData(Parameter_ffalfa2, accuracySettings.Parameter_ffalfa2, resultData.Parameter_ffalfa2, isCalculated);
		}

		public override string GetName()
		{
			return Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WheelTab;
		}
	}
}
