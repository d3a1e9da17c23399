/*
 * Fills the diameter panel of nominal worm gear data from the DiameterAndRadius group of the
 * computed standard geometry. The constructor adds most values as read-only worm and wheel pairs;
 * the I-profile base diameter is a single row spanning both columns. UpdateData copies the values
 * in whenever the handler has results. It also hides the globoid-only and profile-only parts by
 * worm type and profile.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormDiameterNominalParams : WormNominalControlsBase
	{
		public NumericControlPair ReferenceDiameter { get; }
		public NumericControlPair TipDiameter { get; }
		public NumericControlPair RootDiameter { get; }
		public NumericControlPair PitchDiameter { get; }
		public NumericControlPair OutsideDiameter { get; }
		public NumericWithStaticText BaseDiameterForIProfile { get; }
		public NumericControlPair ThroatFormRadius { get; }

		public WormDiameterNominalParams()
		{
			CoeffGrid.Label = Properties.Resources.IDS_WormGearing_Nominal_Diameter;

			ReferenceDiameter = AddPairReadonly(Constants.WormNominal.ReferenceDiameter);
			TipDiameter = AddPairReadonly(Constants.WormNominal.TipDiameter);
			RootDiameter = AddPairReadonly(Constants.WormNominal.RootDiameter);
			PitchDiameter = AddPairReadonly(Constants.WormNominal.PitchDiameter);
			OutsideDiameter = AddPairReadonly(Constants.WormNominal.OutsideDiameter);
			BaseDiameterForIProfile = AddNumericWithStaticText(Constants.WormNominal.BaseDiameterForIProfile, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.BothColumns);
			ThroatFormRadius = AddPairReadonly(Constants.WormNominal.ThroatFormRadius);
		}

		public override void UpdateData(WormDialogHandler dialogHandler)
		{
			// Every link up to DiameterAndRadius is null-conditional, so a missing computation at
			// any level ends the method early and leaves the earlier values on screen.
			GeometricalParameters.StandardDiameterAndRadius StandardDiameter = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters?.DiameterAndRadius;
			if (StandardDiameter == null)
			{
				return;
			}
			bool IsGlobeType = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

			Set(ReferenceDiameter, StandardDiameter.ReferenceDiameter_dm);
			Set(TipDiameter, StandardDiameter.TipDiameter_da);
			Set(RootDiameter, StandardDiameter.RootDiameter_df);
			Set(PitchDiameter, StandardDiameter.PitchDiameter_dw);
			// This pair mixes two sources. Its worm side is the globoid maximum worm root
			// diameter, and its wheel side is the wheel outside diameter, read through Value.
			Set(OutsideDiameter, new TFlex.Gears.Worm.WormDoublePair() { Worm = StandardDiameter.GloboidMaxWormRootDiameter_dfa1, Wheel = StandardDiameter.OutsideDiameter_de2.Value });
			// Only the Pinion control is switched here. For a cylindrical worm the wheel outside
			// diameter therefore stays visible on its own.
			OutsideDiameter.Pinion.IsVisible = IsGlobeType;
			Set(BaseDiameterForIProfile.NumericControl, StandardDiameter.BaseDiameterForIProfile_db1);
			BaseDiameterForIProfile.IsVisible = dialogHandler.Input.GeometryInput.WormProfilesType == WormProfilesType.I && !IsGlobeType;
			// Built the same way as OutsideDiameter: the worm side is the globoid worm tip radius
			// and the wheel side is the throat form radius.
			Set(ThroatFormRadius, new TFlex.Gears.Worm.WormDoublePair() { Worm = StandardDiameter.GloboidTipWormRadius_RFa1_rg1, Wheel = StandardDiameter.ThroatFormRadius_rg2.Value });
			ThroatFormRadius.Pinion.IsVisible = IsGlobeType;
		}
	}
}
