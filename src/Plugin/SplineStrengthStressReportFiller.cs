/*
 * Writes the stress section of a spline joint strength report. CanFill looks only at the
 * StrengthStress option. FillReport reads CalculationStandard and passes the builder to one of
 * four private methods. Each method casts the stored CalculationMethod to its matching type and
 * adds nothing when the cast fails. GOST 21425 and Anuriev produce two-column tables, DIN 5466
 * produces a four-column shaft/hub grid, and Niemann produces a three-column shaft/hub grid. Most
 * numeric cells pass through Round, which keeps three decimal places.
 */
using System;
using System.Collections.Generic;

using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	class SplineStrengthStressReportFiller : ISplineReportFiller
	{
		#region Method		
		public bool CanFill(ReportChapterBase chapters)
		{
			if (chapters is SplineJointReportChapter splineChapter)
			{
				// Returns true only for a SplineJointReportChapter whose StrengthStress option is
				// checked; a null IsChecked counts as unchecked.
				return splineChapter.StrengthStress.IsChecked.GetValueOrDefault();
			}
			return false;
		}
		#region FillReport
		/// <summary>
		/// Exactly one table is added for each of the three standards handled below. Any other
		/// CalculationStandards value is tried as DIN 5466; a method that is not DIN 5466 adds nothing.
		/// </summary>
		public void FillReport(ReportTemplateBuilder builder, SplineJoint spline)
		{
			// The enum and the method object are separate values. A method object of a different
			// type from the selected standard makes the chosen cast fail, so no stress table is
			// added.
			switch (spline.Input.StrengthInput.CalculationStandard)
			{
				case CalculationStandards.GOST21425: 
				{ 
					StrengthCalcByGost21425(ref builder, spline); 
					break; 
				}
				case CalculationStandards.Anuriev: 
				{
					StrengthCalcByAnurievMethod(ref builder, spline); 
					break; 
				}
				case CalculationStandards.Niemann:
				{ 
					StrengthCalcByNiemann(ref builder, spline);
					break; 
				}
				default:
				{
					StrengthCalcByDIN5466(ref builder, spline);
					break;
				}
			}
		}
		#region Расчет по ГОСТ 21425
		/// <summary>
		/// Расчет прочности/жесткости по ГОСТ 21425.
		/// </summary>
		/// <param name="spline">Шлицевое соединение.</param>
		private void StrengthCalcByGost21425(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			// A null result covers both a missing method and a method of another type, and the
			// early return leaves the builder untouched.
			var method = spline.Input.StrengthInput.CalculationMethod as StressCalcGOST21425;
			if (method is null)
				return;

			// All values come from the Stress input block. Three of them, Reverse,
			// HeatTreatT1And2Att and Case, are choices shown as text; the rest are numeric
			// quantities.
			var inputStress = method.Input.Stress;
			var reverse = inputStress.Reverse;
			var heatTreat = inputStress.HeatTreatT1And2Att;
			var recalcBy = inputStress.Case;
			var stressCalculatedSigma = inputStress.StressCalculatedSigma;
			var wearStressAllowedSigmaIzn = inputStress.WearStressAllowedSigmaIzn;
			var bearingStressAllowedSigmaSm = inputStress.BearingStressAllowedSigmaSm;
			var wearStressNoWear = inputStress.WearStressNoWear;
			var wearTorqueTkAllow = inputStress.WearTorqueTkAllow;
			var torqueBearingAllowMax = inputStress.TorqueBearingAllowMax;
			var stressAllowedSigmaUsl = inputStress.StressAllowedSigmaUsl;			

			// Numeric labels follow the pattern "name, unit short name", using each quantity's own
			// Unit.
			var stressCalculatedSigmaText = $"{Constants.Stresses.StressCalculatedSigma.Name}, {stressCalculatedSigma.Unit.ShortName}";
			var wearStressAllowedSigmaIznText = $"{Constants.Stresses.WearStressAllowedSigmaIzn.Name}, {wearStressAllowedSigmaIzn.Unit.ShortName}";
			var bearingStressAllowedSigmaSmText = $"{Constants.Stresses.BearingStressAllowedSigmaSm.Name}, {bearingStressAllowedSigmaSm.Unit.ShortName}";
			var wearStressNoWearText = $"{Constants.Stresses.WearStressNoWear.Name}, {wearStressNoWear.Unit.ShortName}";
			var wearTorqueTkAllowText = $"{Constants.Stresses.WearStressAllowedSigmaIzn.Name}, {wearTorqueTkAllow.Unit.ShortName}";
			var torqueBearingAllowMaxText = $"{Constants.Stresses.TorqueBearingAllowMax.Name}, {torqueBearingAllowMax.Unit.ShortName}";
			var stressAllowedSigmaUslText = $"{Constants.Stresses.StressAllowedSigmaUsl.Name}, {stressAllowedSigmaUsl.Unit.ShortName}";

			// The three choice rows use plain resource labels without units.
			var reverseStr = Properties.Resources.IDS_SplineJoint_Strength_Stress_Reverse;
			var heatTreatStr = Properties.Resources.IDS_SplineJoint_Strength_Material_HeatTreat;
			var recalcByStr = Properties.Resources.IDS_SplineJoint_Strength_Stress_RecalcBy;

			var table = new TwoColumnTable();

			// These three cells hold the GetDescription text of the selected choices instead of
			// numbers.
			var row1 = new TwoColumnTableRow(reverseStr, SplineJointsNames.GetDescription(reverse));
			var row2 = new TwoColumnTableRow(heatTreatStr, SplineJointsNames.GetDescription(heatTreat));
			var row3 = new TwoColumnTableRow(recalcByStr, SplineJointsNames.GetDescription(recalcBy));
			// The numeric cells are rounded to three decimals, so 12.34567 is shown as 12.346.
			var row4 = new TwoColumnTableRow(wearStressAllowedSigmaIznText, Round(wearStressAllowedSigmaIzn.Value));
			var row5 = new TwoColumnTableRow(bearingStressAllowedSigmaSmText, Round(bearingStressAllowedSigmaSm.Value));
			var row6 = new TwoColumnTableRow(wearStressNoWearText, Round(wearStressNoWear.Value));
			var row7 = new TwoColumnTableRow(wearTorqueTkAllowText, Round(wearTorqueTkAllow.Value));
			var row8 = new TwoColumnTableRow(torqueBearingAllowMaxText, Round(torqueBearingAllowMax.Value));
			var row9 = new TwoColumnTableRow(stressAllowedSigmaUslText, Round(stressAllowedSigmaUsl.Value));
			// The calculated stress is placed last, after all the allowed and limiting values.
			var row10 = new TwoColumnTableRow(stressCalculatedSigmaText, Round(stressCalculatedSigma.Value));

			// The table rows follow the order of the row variables.
			table.AddRow(row1);
			table.AddRow(row2);
			table.AddRow(row3);
			table.AddRow(row4);
			table.AddRow(row5);
			table.AddRow(row6);
			table.AddRow(row7);
			table.AddRow(row8);
			table.AddRow(row9);
			table.AddRow(row10);

			builder.AddTable(table);
		}
		#endregion

		#region Расчет методом Анурьева
		/// <summary>
		/// Расчет прочности/жесткости методом Анурьева.
		/// </summary>
		/// <param name="spline">Шлицевое соединение.</param>
		private void StrengthCalcByAnurievMethod(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			StressCalcAnuriev method = spline.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;
			if (method is null)
				return;

			// The allowed stress is read from the material input, and the acting bearing stress is
			// read from the method's output.
			var materialProps = method.Input.Material;
			var results = method.Output;

			// Both labels combine resource text with the short name of each quantity's own unit.
			var allowedStressText = $"{Properties.Resources.IDS_SplineJoint_Strength_Stress_AllowedStress_sigmasm}, {materialProps.AllowedStress_sigmasm.Unit.ShortName}";
			var actingBearingStressText = $"{Properties.Resources.IDS_SplineJoint_Strength_Stress_ActingBearingStress}, {results.ActingBearingStress.Unit.ShortName}";

			var table = new TwoColumnTable();

			// The table has two rows: the allowed stress first, then the acting stress, both
			// rounded to three decimals.
			var row1 = new TwoColumnTableRow(allowedStressText, Round(materialProps.AllowedStress_sigmasm.Value));
			var row2 = new TwoColumnTableRow(actingBearingStressText, Round(results.ActingBearingStress.Value));

			table.AddRow(row1);
			table.AddRow(row2);
			
			builder.AddTable(table);
		}
		#endregion

		#region Расчет по DIN 5466-1
		/// <summary>
		/// Расчет прочности/жесткости по DIN 5466-1.
		/// </summary>
		/// <param name="spline">Шлицевое соединение.</param>
		private void StrengthCalcByDIN5466(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			StressCalcDIN5466 method = spline.Input.StrengthInput.CalculationMethod as StressCalcDIN5466;
			if (method is null)
				return;

			// Every value in this table comes from Output.Stresses, so it reflects the computed
			// results the method currently holds.
			var stresses = method.Output.Stresses;

			var torsionStress_tautn1 = stresses.TorsionStress_tautn1;
			var torsionStress_tautn2 = stresses.TorsionStress_tautn2;
			var torsionStress_taumax1 = stresses.TorsionStress_taumax1;
			var torsionStress_taumax2 = stresses.TorsionStress_taumax2;

			var shaftWasherStress_sigmass1z = stresses.ShaftWasherStress_sigmass1z;
			var shaftWasherStress_sigmass1d = stresses.ShaftWasherStress_sigmass1d;
			var shaftWasherStress_sigmass2 = stresses.ShaftWasherStress_sigmass2;
			var shiftStress_tausn1 = stresses.ShiftStress_tausn1;

			var bendingStress_sigmabn1a = stresses.BendingStress_sigmabn1a;
			var bendingStress_sigmabn1u = stresses.BendingStress_sigmabn1u;
			var bendingStress_sigmabn2 = stresses.BendingStress_sigmabn2;
			var bendingStress_sigmabmax1a = stresses.BendingStress_sigmabmax1a;
			var bendingStress_sigmabmax1u = stresses.BendingStress_sigmabmax1u;
			var bendingStress_sigmabmax2 = stresses.BendingStress_sigmabmax2;

			var axialForceStress_sigmaax1a = stresses.AxialForceStress_sigmaax1a;
			var axialForceStress_sigmaax1u = stresses.AxialForceStress_sigmaax1u;
			var axialForceStress_sigmaax2 = stresses.AxialForceStress_sigmaax2;

			var equivalentStress_sigmav1za = stresses.EquivalentStress_sigmav1za;
			var equivalentStress_sigmav1da = stresses.EquivalentStress_sigmav1da;
			var equivalentStress_sigmav1u = stresses.EquivalentStress_sigmav1u;
			var equivalentStress_sigmav1 = stresses.EquivalentStress_sigmav1;
			var equivalentStress_sigmav2a = stresses.EquivalentStress_sigmav2a;
			var equivalentStress_sigmav2e = stresses.EquivalentStress_sigmav2e;
			var equivalentStress_sigmav2 = stresses.EquivalentStress_sigmav2;

			var centrifugStress_sigmaomegan2 = stresses.CentrifugStress_sigmaomegan2;
			var centrifugStress_sigmaomegamax2 = stresses.CentrifugStress_sigmaomegamax2;

			// The unit suffix in every label is the megapascal short name; it is not read from
			// each quantity's Unit.
			var torsionStress_max = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_TorsionStress_max}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var torsionStress_tn = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_TorsionStress_tn}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var shaftWasherStress = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_ShaftWasherStress}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var bendingStress_sigmabn = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_BendingStress_sigmabn}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var bendingStress_sigmamax = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_BendingStres_sigmamax}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var axialForceStress_sigmaax = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_AxialForceStress_sigmaax}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var centrifugStress_sigmaomega = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_CentrifugStress_sigmaomega}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var equivalentStress_sigma2 = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var equivalentStress_sigma2v = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2v}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var equivalentStress_sigma1 = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1}, {StandardUnits.Pressure.Megapascal.ShortName}";
			var equivalentStress_sigma1v = $"{Properties.Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1v}, {StandardUnits.Pressure.Megapascal.ShortName}";
			
			// These header strings mark which columns belong to the shaft and which to the hub.
			var shaft = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Shaft;
			var hub = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Hub;

			// Column layout: column 1 holds the label, columns 2 and 3 hold shaft values, and
			// column 4 holds the hub value. row0 writes the shaft header in column 2 and the hub
			// header in column 4, and leaves columns 1 and 3 empty.
			var table = new FourColumnTable();

			var row0 = new FourColumnTableRow("", shaft, "", hub);
			// Both torsion rows have one shaft value and one hub value, so column 3 is null.
			var row1 = new FourColumnTableRow(torsionStress_max, Round(torsionStress_taumax1.Value), null, Round(torsionStress_taumax2.Value));
			var row2 = new FourColumnTableRow(torsionStress_tn, Round(torsionStress_tautn1.Value), null, Round(torsionStress_tautn2.Value));
			// Rows row3 through row6 fill all three value cells: two shaft variants and one hub
			// value.
			var row3 = new FourColumnTableRow(shaftWasherStress, Round(shaftWasherStress_sigmass1z.Value), Round(shaftWasherStress_sigmass1d.Value), Round(shaftWasherStress_sigmass2.Value));
			var row4 = new FourColumnTableRow(bendingStress_sigmabn, Round(bendingStress_sigmabn1a.Value), Round(bendingStress_sigmabn1u.Value), Round(bendingStress_sigmabn2.Value));
			var row5 = new FourColumnTableRow(bendingStress_sigmamax, Round(bendingStress_sigmabmax1a.Value), Round(bendingStress_sigmabmax1u.Value), Round(bendingStress_sigmabmax2.Value));
			var row6 = new FourColumnTableRow(axialForceStress_sigmaax, Round(axialForceStress_sigmaax1a.Value), Round(axialForceStress_sigmaax1u.Value), Round(axialForceStress_sigmaax2.Value));
			// Rows row7, row9 and row11 fill only the first value cell, and row8 fills the first
			// two. The cells they leave empty are null.
			var row7 = new FourColumnTableRow(centrifugStress_sigmaomega, Round(centrifugStress_sigmaomegan2.Value), null, null);
			var row8 = new FourColumnTableRow(equivalentStress_sigma2v, Round(equivalentStress_sigmav2a.Value), Round(equivalentStress_sigmav2e.Value), null);
			var row9 = new FourColumnTableRow(equivalentStress_sigma2, Round(equivalentStress_sigmav2.Value), null, null);
			var row10 = new FourColumnTableRow(equivalentStress_sigma1v, Round(equivalentStress_sigmav1za.Value), Round(equivalentStress_sigmav1da.Value), Round(equivalentStress_sigmav1u.Value));
			var row11 = new FourColumnTableRow(equivalentStress_sigma1, Round(equivalentStress_sigmav1.Value), null, null);
			
			// The table order is: header, torsion, washer, bending, axial, centrifugal, then the
			// equivalent stresses.
			table.AddRow(row0);
			table.AddRow(row1);
			table.AddRow(row2);
			table.AddRow(row3);
			table.AddRow(row4);
			table.AddRow(row5);
			table.AddRow(row6);
			table.AddRow(row7);
			table.AddRow(row8);
			table.AddRow(row9);
			table.AddRow(row10);
			table.AddRow(row11);

			// One AddTable call places the whole grid in the report.
			builder.AddTable(table);
		}
		#endregion

		#region Расчет по Niemann
		/// <summary>
		/// Расчет прочности/жесткости по Niemann.
		/// </summary>
		/// <param name="spline">Шлицевое соединение.</param>
		private void StrengthCalcByNiemann(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			var method = spline.Input.StrengthInput.CalculationMethod as StressCalcNiemann;
			if (method is null)
				return;

			// Apart from Sfmin, which is read from the input factors, every value in this table
			// comes from method.Output.
			var results = method.Output;

			var flankPressureShaft_p = results.FlankPressureShaft_p;
			var flankPressureHub_p = results.FlankPressureHub_p;
			var flankPressureShaft_pmax = results.FlankPressureShaft_pmax;
			var flankPressureHub_pmax = results.FlankPressureHub_pmax;
			var flankPressure_peq = results.FlankPressure_peq;
			var flankPressure_pmax = results.FlankPressure_pmax;
			var flankPressureSafetyShaft = results.FlankPressureSafetyShaft;
			var flankPressureSafetyHub = results.FlankPressureSafetyHub;

			var factors = method.Input.Factors;
			var flankPressSafety_Sfmin = factors.FlankPressSafety_Sfmin;			

			var flankPressSafety_SfminText = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressSafety_Sfmin;
			var flankPressureText = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure;
			var flankPressuremaxText = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressuremax;
			var flankPressure_peqText = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure_peq;
			var flankPressureGrenzmaxText = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Stress_LongTimeLoad_pgrenzmax;
			var flankPressureSafetyText = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressureSafety;

			var shaftStr = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Shaft;
			var hubStr = Properties.Resources.IDS_SplineJoint_Strength_Niemann_Hub;

			// Three columns: label, shaft value, hub value.
			var table = new ThreeColumnTable();

			// The Sfmin row comes before the shaft/hub header row. Its value is not rounded, and
			// its third cell is null.
			var row0 = new ThreeColumnTableRow(flankPressSafety_SfminText, flankPressSafety_Sfmin.Value, null);
			var row1 = new ThreeColumnTableRow("", shaftStr, hubStr);
			// Unlike the other builders, these rows pass the quantity objects themselves rather
			// than a rounded Value.
			var row2 = new ThreeColumnTableRow(flankPressureText, flankPressureShaft_p, flankPressureHub_p);
			var row3 = new ThreeColumnTableRow(flankPressuremaxText, flankPressureShaft_pmax, flankPressureHub_pmax);
			// The equivalent and limiting pressure rows have a single value, so the hub cell is
			// null.
			var row4 = new ThreeColumnTableRow(flankPressure_peqText, flankPressure_peq, null);
			var row5 = new ThreeColumnTableRow(flankPressureGrenzmaxText, flankPressure_pmax, null);
			// The safety row shows the shaft and hub safety values side by side.
			var row6 = new ThreeColumnTableRow(flankPressureSafetyText, flankPressureSafetyShaft, flankPressureSafetyHub);
			
			// Rows are added in the order Sfmin, header, pressures, then safeties.
			table.AddRow(row0);
			table.AddRow(row1);
			table.AddRow(row2);
			table.AddRow(row3);
			table.AddRow(row4);
			table.AddRow(row5);
			table.AddRow(row6);
			
			builder.AddTable(table);
		}
		#endregion

		#region Округление
		/// <summary>
		/// Округление числа.
		/// </summary>
		/// <param name="value">Округляемое.</param>
		/// <param name="digits">Количество цифр после запятой.</param>
		private double Round(double value, int digits = 3)
		{
			return Math.Round(value, digits);
		}
		#endregion
		#endregion
		#endregion

		public string GetTitle()
		{
			// Heading text for the stress section.
			return Properties.Resources.IDS_SplineJoint_StrengthStress;
		}
	}
}
