/*
 * Fills the width tab with the worm face width in the first column and the wheel rim width in the
 * second, both taken from the FaceWidth group of the standard geometry. The constructor calls
 * FinishUiSetup after both controls are added.
 */
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormWidthNominalParams : WormNominalTabbedControlsBase
	{
		public Dialogs.NumericInputControl WormFaceWidth { get; }
		public Dialogs.NumericInputControl WheelRimWidth { get; }

		public WormWidthNominalParams()
		{
			TabControl.Label = Properties.Resources.IDS_WormGearing_Nominal_Width;

			WormFaceWidth = AddNumeric(Constants.WormNominal.WormFaceWidth, ColumnPosition.First, "");
			WheelRimWidth = AddNumeric(Constants.WormNominal.WheelRimWidth, ColumnPosition.Second, "");

			FinishUiSetup();
		}

		public override void UpdateData(WormDialogHandler dialogHandler)
		{
			// Returns without changes when the FaceWidth group comes back null.
			GeometricalParameters.FaceWidthParam StandardWidth = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.FaceWidth;
			if (StandardWidth == null)
			{
				return;
			}

			Set(WormFaceWidth, StandardWidth.WormFaceWidth_b1);
			Set(WheelRimWidth, StandardWidth.WheelRimWidth_b2R);
		}
	}
}
