/*
 * Fills the main tab of nominal worm gear data with modules, pitches, lead, diameter quotient,
 * thread and tooth counts, gear ratio and centre distance. Because the class derives from the
 * tabbed base, the constructor labels TabControl rather than a grid. It calls FinishUiSetup only
 * after every control has been added. Each UpdateData call reads the standard geometry afresh and
 * writes every value. Visibility changes for only two of the controls.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormMainNominalParams : WormNominalTabbedControlsBase
	{
		#region Заполняемые контролы
		/// <summary>
		/// The setters are public, but the constructor is where each of these controls is created
		/// and assigned.
		/// </summary>
		public Dialogs.NumericInputControl AxialModule { get; set; }
		public Dialogs.NumericInputControl NormalModule { get; set; }
		public Dialogs.NumericInputControl TransverseModule { get; set; }
		public Dialogs.NumericInputControl AxialPitch_px1 { get; set; }
		public Dialogs.NumericInputControl NormalPitch_pn1 { get; set; }
		public Dialogs.NumericInputControl TransversePitch_pt2 { get; set; }
		public Dialogs.NumericInputControl BaseNormalPitch_pbn1 { get; set; }
		public Dialogs.NumericInputControl Lead_pz1 { get; set; }
		public Dialogs.NumericInputControl UnitLead_pzu1 { get; set; }
		public Dialogs.NumericInputControl DiameterQuotient_q1 { get; set; }
		public Dialogs.NumericInputControl WormTeethNumber_z { get; set; }
		public Dialogs.NumericInputControl WheelTeethNumber_z { get; set; }
		public Dialogs.NumericInputControl GearRatio_u { get; set; }
		public Dialogs.NumericInputControl CentreDistance_a { get; set; }

		#endregion

		public WormMainNominalParams()
		{
			TabControl.Label = Properties.Resources.IDS_WormGearing_Nominal_Main;

			// Worm-side values use ColumnPosition.First and wheel-side values use Second. Values
			// shared by the pair, such as the gear ratio, centre distance and normal module, use
			// BothColumns.
			WormTeethNumber_z = AddNumeric(Constants.WormNominal.ThreadsNumber, ColumnPosition.First, "");
			WheelTeethNumber_z = AddNumeric(Constants.WormNominal.TeethNumber, ColumnPosition.Second, "");

			GearRatio_u = AddNumeric(Constants.WormNominal.GearRatio, ColumnPosition.BothColumns, "");
			CentreDistance_a = AddNumeric(Constants.WormNominal.CentreDistance, ColumnPosition.BothColumns, "");

			NormalModule = AddNumeric(Constants.WormNominal.NormalModule, ColumnPosition.BothColumns, "");

			AxialPitch_px1 = AddNumeric(Constants.WormNominal.AxialPitch, ColumnPosition.First, "");
			NormalPitch_pn1 = AddNumeric(Constants.WormNominal.NormalPitch, ColumnPosition.First, "");
			BaseNormalPitch_pbn1 = AddNumeric(Constants.WormNominal.BaseNormalPitch, ColumnPosition.First, "");
			AxialModule = AddNumeric(Constants.WormNominal.AxialModule, ColumnPosition.First, "");
			Lead_pz1 = AddNumeric(Constants.WormNominal.Lead, ColumnPosition.First, "");
			UnitLead_pzu1 = AddNumeric(Constants.WormNominal.UnitLead, ColumnPosition.First, "");
			DiameterQuotient_q1 = AddNumeric(Constants.WormNominal.DiameterQuotient, ColumnPosition.First, "");

			TransversePitch_pt2 = AddNumeric(Constants.WormNominal.TransversePitch, ColumnPosition.Second, "");
			TransverseModule = AddNumeric(Constants.WormNominal.TransverseModule, ColumnPosition.Second, "");

			// Called last, after all AddNumeric calls, so every control exists before the tab
			// setup is finished.
			FinishUiSetup();
		}

		public override void UpdateData(WormDialogHandler dialogHandler)
		{
			// Returns without writing anything while any link in the chain is null, so the
			// controls keep their previous values.
			GeometricalParameters StandardParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
			if (StandardParams == null)
			{
				return;
			}

			bool IsGlobeType = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

			Set(AxialModule, StandardParams.Module.AxialModule_mx1);
			Set(NormalModule, StandardParams.Module.NormalModule_mn);
			Set(TransverseModule, StandardParams.Module.TransverseModule_mt2);
			Set(AxialPitch_px1, StandardParams.Pitch.AxialPitch_px1);
			Set(NormalPitch_pn1, StandardParams.Pitch.NormalPitch_pn1);
			Set(TransversePitch_pt2, StandardParams.Pitch.TransversePitch_pt2);
			Set(BaseNormalPitch_pbn1, StandardParams.Pitch.BaseNormalPitch_pbn1);
			BaseNormalPitch_pbn1.IsVisible = dialogHandler.Input.GeometryInput.WormProfilesType == WormProfilesType.I && !IsGlobeType;
			Set(Lead_pz1, StandardParams.Pitch.Lead_pz1);
			Set(UnitLead_pzu1, StandardParams.Pitch.UnitLead_pzu1);
			// Unit lead is hidden for globoid worms only; its value is set in every case.
			UnitLead_pzu1.IsVisible = !IsGlobeType;
			Set(DiameterQuotient_q1, StandardParams.Pitch.DiameterQuotient_q1);
			// Both counts come from the single TeethNumber_z pair. The worm half goes to the
			// first-column control and the wheel half to the second.
			Set(WormTeethNumber_z, StandardParams.TeethNumber_z.Worm);
			Set(WheelTeethNumber_z, StandardParams.TeethNumber_z.Wheel);
			Set(GearRatio_u, StandardParams.GearRatio_u);
			Set(CentreDistance_a, StandardParams.CentreDistance_a);
		}
	}
}
