/*
 * Shows the worm-side backlash tolerance fields of the GOST accuracy calculation. Three fields
 * serve the cylindrical worm and two serve the globoid worm. UpdateData makes only the set for the
 * current worm type visible. It then reads the matching settings (Results or GloboidResults) and
 * computed data (AccuracyGost or GloboidAccuracyGost) from the handler and fills each field
 * through the base class helper, together with the handler's saved flag.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAccuracyBacklashWormTab : WormAccuracyTabBase
	{
		internal NumericInputControl ParameterEss { get; }
		internal NumericInputControl ParameterTs { get; }
		internal NumericInputControl ParameterEsi { get; }

		internal NumericInputControl GloboidParameterEss { get; }
		internal NumericInputControl GloboidParameterTs1 { get; }
		
		public WormAccuracyBacklashWormTab(DialogEvents dialogEvents) : base(dialogEvents)
		{
			ParameterEss = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEss);
			ParameterTs = AddNumeric(Constants.WormAccuracyParametersGost.ParameterTs);
			ParameterEsi = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEsi);
			GloboidParameterEss = AddNumeric(Constants.GloboidWormAccuracyParametersGost.ParameterEss);
			GloboidParameterTs1 = AddNumeric(Constants.GloboidWormAccuracyParametersGost.ParameterTs1);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			// The worm type in the geometry input decides both which fields are visible and which
			// settings and result objects are read.
			var isGlobioid = handler.Input.GeometryInput.CylindricalOrGloboid == TFlex.Gears.Worm.WormType.Globoid;

			var isCalculated = handler.IsSaved;

			ParameterEss.IsVisible = !isGlobioid;
			ParameterTs.IsVisible = !isGlobioid;
			ParameterEsi.IsVisible = !isGlobioid;
			GloboidParameterEss.IsVisible = isGlobioid;
			GloboidParameterTs1.IsVisible = isGlobioid;

			if (!isGlobioid)
			{
				var accuracySettings = handler.Input.AccuracyInput.Gost.Results;
				var resultData = handler.ComputedWormData.AccuracyGost;

				// This returns after the visibility switch, so the fields that are now shown are
				// left as they were until computed results exist.
				if (resultData == null)
				{
					return;
				}

				UpdateData(ParameterEss, accuracySettings.ParameterEss, resultData.Backlash.ParameterEss, isCalculated);
				UpdateData(ParameterTs, accuracySettings.ParameterTs, resultData.Backlash.ParameterTs, isCalculated);
				UpdateData(ParameterEsi, accuracySettings.ParameterEsi, resultData.Backlash.ParameterEsi, isCalculated);

				// Only the cylindrical Esi field is forced off here; the globoid fields get no
				// such override.
				if (!isCalculated)
				{
					ParameterEsi.IsEnabled = false; //Обратный боковой зазор не выбирается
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

				// Globoid results carry Ts1 rather than Ts, so the globoid worm fields map to
				// ParameterEss and ParameterTs1.
				UpdateData(GloboidParameterEss, accuracySettings.ParameterEss, resultData.Backlash.ParameterEss, isCalculated);
				UpdateData(GloboidParameterTs1, accuracySettings.ParameterTs1, resultData.Backlash.ParameterTs1, isCalculated);
			}
		}

		public override string GetName()
		{
			return Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Worm;
		}
	}
}
