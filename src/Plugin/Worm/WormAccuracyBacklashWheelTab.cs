/*
 * Shows the wheel-side backlash tolerance fields of the GOST accuracy calculation for a worm gear.
 * The constructor creates three fields for the cylindrical worm and one for the globoid worm.
 * UpdateData shows only the set that matches the worm type stored in the handler's geometry input.
 * It then fills that set from the stored accuracy settings and the computed results, through the
 * base class helper.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAccuracyBacklashWheelTab : WormAccuracyTabBase
	{
		internal NumericInputControl ParameterEss2 { get; }
		internal NumericInputControl ParameterTs2 { get; }
		internal NumericInputControl ParameterEsi2 { get; }

		internal NumericInputControl GloboidParameterTs2 { get; }
		
		/// <summary>
		/// The fields are created once here; UpdateData only changes their visibility and contents.
		/// </summary>
		public WormAccuracyBacklashWheelTab(DialogEvents dialogEvents) : base(dialogEvents)
		{
			ParameterEss2 = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEss2);
			ParameterTs2 = AddNumeric(Constants.WormAccuracyParametersGost.ParameterTs2);
			ParameterEsi2 = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEsi2);
			GloboidParameterTs2 = AddNumeric(Constants.GloboidWormAccuracyParametersGost.ParameterTs2);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			var isGlobioid = handler.Input.GeometryInput.CylindricalOrGloboid == TFlex.Gears.Worm.WormType.Globoid;

			// The handler's saved flag is passed to each field update, and when it is false the
			// Esi2 field is also disabled after its update.
			var isCalculated = handler.IsSaved;

			ParameterEss2.IsVisible = !isGlobioid;
			ParameterTs2.IsVisible = !isGlobioid;
			ParameterEsi2.IsVisible = !isGlobioid;
			GloboidParameterTs2.IsVisible = isGlobioid;

			if (!isGlobioid)
			{
				var accuracySettings = handler.Input.AccuracyInput.Gost.Results;
				var resultData = handler.ComputedWormData.AccuracyGost;

				// Visibility has already been switched above, so a missing result leaves the right
				// fields shown but not filled by this call.
				if (resultData == null)
				{
					return;
				}

				UpdateData(ParameterEss2, accuracySettings.ParameterEss2, resultData.Backlash.ParameterEss2, isCalculated);
				UpdateData(ParameterTs2, accuracySettings.ParameterTs2, resultData.Backlash.ParameterTs2, isCalculated);
				UpdateData(ParameterEsi2, accuracySettings.ParameterEsi2, resultData.Backlash.ParameterEsi2, isCalculated);

				if (!isCalculated)
				{
					ParameterEsi2.IsEnabled = false; //Обратный боковой зазор не выбирается
				}
			}
			else
			{
				var accuracySettings = handler.Input.AccuracyInput.Gost.GloboidResults;
				var resultData = handler.ComputedWormData.GloboidAccuracyGost;

				if (resultData == null)
				{
					return;
				}

				UpdateData(GloboidParameterTs2, accuracySettings.ParameterTs2, resultData.Backlash.ParameterTs2, isCalculated);
			}
		}

		public override string GetName()
		{
			return Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Wheel;
		}
	}
}
