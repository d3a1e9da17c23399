/*
 * Fills the thickness tab of nominal worm gear data: axial backlash, thread and space widths for
 * worm and wheel, and the two profile shift coefficients. As with the other tabbed panels, the
 * constructor labels TabControl and calls FinishUiSetup after adding all controls. UpdateData
 * picks which profile shift coefficient is shown from the calculation standard and the worm type.
 * It also hides the normal thread values for globoid worms.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormThicknessNominalParams : WormNominalTabbedControlsBase
	{
		public Dialogs.NumericInputControl AxialBacklash { get; }
		public Dialogs.NumericInputControl ProfileShiftCoefficientWheel { get; }
		public Dialogs.NumericInputControl ReferenceAxialThreadThickness { get; }
		public Dialogs.NumericInputControl ReferenceAxialSpaceWidth { get; }
		public Dialogs.NumericInputControl NormalThreadThickness { get; }
		public Dialogs.NumericInputControl NormalSpaceWidth { get; }
		public Dialogs.NumericInputControl ReferenceTransverseToothThickness { get; }
		public Dialogs.NumericInputControl ReferenceTransverseSpaceWidth { get; }
		public Dialogs.NumericInputControl ProfileShiftCoefficientWorm { get; }

		public WormThicknessNominalParams()
		{
			TabControl.Label = Properties.Resources.IDS_WormGearing_Nominal_Thickness;

			// The backlash spans both columns; worm values go to the first column and wheel values
			// to the second.
			AxialBacklash = AddNumeric(Constants.WormNominal.AxialBacklash, ColumnPosition.BothColumns, "");

			ReferenceAxialThreadThickness = AddNumeric(Constants.WormNominal.ReferenceAxialThreadThickness, ColumnPosition.First, "");
			ReferenceAxialSpaceWidth = AddNumeric(Constants.WormNominal.ReferenceAxialSpaceWidth, ColumnPosition.First, "");
			NormalThreadThickness = AddNumeric(Constants.WormNominal.NormalThreadThickness, ColumnPosition.First, "");
			NormalSpaceWidth = AddNumeric(Constants.WormNominal.NormalSpaceWidth, ColumnPosition.First, "");
			ProfileShiftCoefficientWorm = AddNumeric(Constants.WormNominal.ProfileShiftCoefficientWorm, ColumnPosition.First, "");

			ReferenceTransverseToothThickness = AddNumeric(Constants.WormNominal.ReferenceTransverseToothThickness, ColumnPosition.Second, "");
			ReferenceTransverseSpaceWidth = AddNumeric(Constants.WormNominal.ReferenceTransverseSpaceWidth, ColumnPosition.Second, "");
			ProfileShiftCoefficientWheel = AddNumeric(Constants.WormNominal.ProfileShiftCoefficientWheel, ColumnPosition.Second, "");

			FinishUiSetup();
		}

		public override void UpdateData(WormDialogHandler dialogHandler)
		{
			// Only the links before WormStandardGeometricalParameters are null-conditional. The
			// method returns when the resulting Thickness group is null, leaving earlier values on
			// screen.
			GeometricalParameters.StandardThickness StandardThickness = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.Thickness;
			// Both flags are read from the input before the null check and do not depend on
			// computed data.
			bool IsRussianNorm = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
			bool IsGlobeType = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
			if (StandardThickness == null)
			{
				return;
			}

			Set(AxialBacklash, StandardThickness.AxialBacklash);
			Set(ProfileShiftCoefficientWheel, StandardThickness.ProfileShiftCoefficientWheel_x2);
			// Worked cases: Gost19650 with a cylindrical worm shows only the worm coefficient. Any
			// other standard with a cylindrical worm shows only the wheel coefficient. A globoid
			// worm hides both, whatever the standard.
			ProfileShiftCoefficientWheel.IsVisible = !IsRussianNorm && !IsGlobeType;
			// Normal thread thickness and space width are shown only for cylindrical worms. Their
			// values are written further down whether or not they are visible.
			NormalThreadThickness.IsVisible = !IsGlobeType;
			NormalSpaceWidth.IsVisible = !IsGlobeType;
			Set(ProfileShiftCoefficientWorm, StandardThickness.ProfileShiftCoefficientWorm_x);
			ProfileShiftCoefficientWorm.IsVisible = IsRussianNorm && !IsGlobeType;
			Set(ReferenceAxialThreadThickness, StandardThickness.ReferenceAxialThreadThickness_smx1);
			Set(ReferenceAxialSpaceWidth, StandardThickness.ReferenceAxialSpaceWidth_emx1);
			Set(NormalThreadThickness, StandardThickness.NormalThreadThickness_sn1);
			Set(NormalSpaceWidth, StandardThickness.NormalSpaceWidth_en1);
			Set(ReferenceTransverseToothThickness, StandardThickness.ReferenceTransverseToothThickness_sm2);
			Set(ReferenceTransverseSpaceWidth, StandardThickness.ReferenceTransverseSpaceWidth_em2);
		}
	}
}
