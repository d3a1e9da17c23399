/*
 * Fills a panel of nominal worm gear angles from the AngleInDg group of the standard geometry the
 * dialog handler has computed. The constructor labels the grid and creates the controls once.
 * UpdateData is then called to copy values in and to switch visibility by worm type and profile.
 * It reads the handler's current data and input on each call and keeps no state of its own.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAngleNominalParams : WormNominalControlsBase
	{
		public Dialogs.NumericInputControl ReferenceLeadAngle { get; }
		public Dialogs.NumericInputControl ReferenceHelixAngle { get; }
		public Dialogs.NumericInputControl NormalPressureAngle { get; }
		public NumericWithStaticText BaseLeadAngleForIProfile { get; }
		public Dialogs.NumericInputControl GloboidWormHalfGirthAngle { get; }

		public WormAngleNominalParams()
		{
			CoeffGrid.Label = Properties.Resources.IDS_WormGearing_Nominal_Angles;

			NormalPressureAngle = AddNumeric(Constants.WormNominal.NormalPressureAngle, ColumnPosition.BothColumns, "");
			ReferenceLeadAngle = AddNumeric(Constants.WormNominal.ReferenceLeadAngle, ColumnPosition.First, "");
			GloboidWormHalfGirthAngle = AddNumeric(Constants.WormNominal.GloboidWormHalfGirthAngle, ColumnPosition.First, "");
			ReferenceHelixAngle = AddNumeric(Constants.WormNominal.ReferenceHelixAngle, ColumnPosition.First, "");
			BaseLeadAngleForIProfile = AddNumericWithStaticText(Constants.WormNominal.BaseLeadAngleForIProfile, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.First);
		}

		public override void UpdateData(WormDialogHandler dialogHandler)
		{
			// The null-conditional chain yields null when there is no computed data, gear data or
			// standard parameters yet. The method then returns without touching any control, so
			// each keeps what it showed before.
			GeometricalParameters StandardParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
			if (StandardParams == null)
			{
				return;
			}

			bool IsGlobeType = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

			Set(ReferenceLeadAngle, StandardParams.AngleInDg.ReferenceLeadAngle_gammam1);
			Set(ReferenceHelixAngle, StandardParams.AngleInDg.ReferenceHelixAngle_betam1);
			// The helix angle is shown only for cylindrical worms, but its value is still written
			// above.
			ReferenceHelixAngle.IsVisible = !IsGlobeType;
			Set(NormalPressureAngle, StandardParams.AngleInDg.NormalPressureAngle_alfan);
			Set(BaseLeadAngleForIProfile.NumericControl, StandardParams.AngleInDg.BaseLeadAngleForIProfile_gammab1);
			BaseLeadAngleForIProfile.IsVisible = dialogHandler.Input.GeometryInput.WormProfilesType == WormProfilesType.I && !IsGlobeType;
			Set(GloboidWormHalfGirthAngle, StandardParams.AngleInDg.GloboidWormHalfGirthAngle_vc);
			// This is the inverse of the helix angle rule: the row is visible only for globoid
			// worms.
			GloboidWormHalfGirthAngle.IsVisible = IsGlobeType;
		}
	}
}
