/*
 * Writes the load section of a spline joint strength report. CanFill looks only at the
 * StrengthLoad option. FillReport reads CalculationStandard and passes the same builder to one of
 * four private methods. Each method casts the stored CalculationMethod to its own type, returns
 * without output when the cast fails, and otherwise appends exactly one two-column table of load
 * values. Most labels are formed as "name, unit short name" from the quantity being shown.
 */
using System.Collections.Generic;

using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin
{
	class SplineStrengthLoadReportFiller : ISplineReportFiller
	{
		#region Method		
		/// <summary>
		/// Returns true only for a SplineJointReportChapter whose StrengthLoad option is checked; a
		/// null IsChecked counts as unchecked.
		/// </summary>
		public bool CanFill(ReportChapterBase chapters)
		{
			if (chapters is SplineJointReportChapter splineChapter)
			{
				return splineChapter.StrengthLoad.IsChecked.GetValueOrDefault();
			}
			return false;
		}
		
		#region FillReport
		/// <summary>
		/// The three standards named in this switch produce a table. Any other value is tried as
		/// DIN 5466 through the default branch; a method that is not DIN 5466 adds no table.
		/// </summary>
		public void FillReport(ReportTemplateBuilder builder, SplineJoint spline)
		{
			// The standard enum and the stored method object are read separately. If they do not
			// match, for example GOST21425 with a StressCalcNiemann object, the chosen method's
			// cast yields null and the report gets no load table.
			switch (spline.Input.StrengthInput.CalculationStandard)
			{
				case CalculationStandards.GOST21425: 
				{ 
					StrengthCalcByGOST21425(ref builder, spline); 
					break; 
				}
				case CalculationStandards.Anuriev: 
				{ 
					StrengthCalcByAnurievMethod(ref builder, spline); 
					break; 
				}
				case CalculationStandards.Niemann: { StrengthCalcByNiemannMethod(ref builder, spline); break; }
				default: { StrengthCalcByDIN5466Method(ref builder, spline); break; }
			}
		}
		#region Расчет по ГОСТ 21425
		private void StrengthCalcByGOST21425(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			// The as cast gives null both when no method is stored and when it is another type,
			// and the early return leaves the builder unchanged.
			var method = spline.Input.StrengthInput.CalculationMethod as StressCalcGOST21425;
			if (method is null)
				return;

			var inputLoads = method.Input.Loads;

			var table = new TwoColumnTable();

			// All five values come from the method's own input loads, not from spline.Input
			// directly.
			var torque_T = inputLoads.Torque_T;
			var torque_Tmax = inputLoads.Torque_Tmax;
			var averSpeed = inputLoads.AverRevolutionSpeed_nav;
			var baseRevNumber = inputLoads.BaseRevolutionNumber_N0;
			var cycleNumber = inputLoads.CalculatedCycleNumber_N;

			// The unit in each label is the ShortName of that quantity's Unit, so label and value
			// use the same unit. A name "X" with unit short name "Y" gives the label "X, Y".
			var torque = $"{Constants.Loads.Torque.Name}, {torque_T.Unit.ShortName}";
			var torqueMax = $"{Constants.Loads.TorqueMax.Name}, {torque_Tmax.Unit.ShortName}";
			var averSpeedStr = $"{Constants.Loads.AverRevolutionSpeed.Name}, {averSpeed.Unit.ShortName}";
			// This row has no unit suffix. The null-coalescing operator turns a null name into an
			// empty label instead of passing null to the row.
			var baseRevNumberStr = Constants.Loads.BaseRevolutionNumber.Name ?? "";
			var cycleNumberStr = $"{Constants.Loads.CalculatedCycleNumber.Name}, {cycleNumber.Unit.ShortName}";

			var row1 = new TwoColumnTableRow(torque, torque_T.Value);
			var row2 = new TwoColumnTableRow(torqueMax, torque_Tmax.Value);
			var row3 = new TwoColumnTableRow(averSpeedStr, averSpeed.Value);
			var row4 = new TwoColumnTableRow(baseRevNumberStr, baseRevNumber.Value);			
			var row5 = new TwoColumnTableRow(cycleNumberStr, cycleNumber.Value);

			// Rows appear in the table in the order AddRow is called.
			table.AddRow(row1);
			table.AddRow(row2);
			table.AddRow(row3);
			table.AddRow(row4);
			table.AddRow(row5);

			builder.AddTable(table);
		}
		#endregion
		#region Расчет методом Анурьева
		private void StrengthCalcByAnurievMethod(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			var method = spline.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;
			if (method is null)
				return;

			var loads = method.Input.Loads;

			// Only the input torque is reported for this method.
			var torque_T = loads.Torque_T;

			// Unlike the other standards, this torque label has no unit suffix.
			var torque = Constants.Loads.Torque.Name;

			var table = new TwoColumnTable();

			var row1 = new TwoColumnTableRow(torque, torque_T.Value);			

			table.AddRow(row1);

			builder.AddTable(table);
		}
		#endregion

		#region Расчет по Niemann
		private void StrengthCalcByNiemannMethod(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			var method = spline.Input.StrengthInput.CalculationMethod as StressCalcNiemann;
			if (method is null)
				return;

			var loads = method.Input.Loads;
			// The load-reversal count is read from Factors, not from Loads.
			var factors = method.Input.Factors;
						
			var torque_T = loads.Torque_T;
			var torque_Tmax = loads.Torque_Tmax;
			// The equivalent torque is taken from method.Output, so the row shows whatever result
			// the method holds when the report is built, not an input value.
			var torque_Teq = method.Output.Torque_Teq;
			var loadReverseNumber_N = factors.LoadReverseNumber_N;

			var torque = $"{Constants.Loads.Torque.Name}, {torque_T.Unit.ShortName}";
			var torqueMax = $"{Constants.Loads.TorqueMax.Name}, {torque_Tmax.Unit.ShortName}";
			var torqueEq = $"{Constants.Loads.TorqueEq.Name}, {torque_Teq.Unit.ShortName}";
			// This row has no unit suffix, and a null name becomes an empty string.
			var loadReverceNr = Constants.Loads.LoadReverceNumber.Name ?? "";

			var table = new TwoColumnTable();

			var row1 = new TwoColumnTableRow(torque, torque_T.Value);
			var row2 = new TwoColumnTableRow(torqueMax, torque_Tmax.Value);
			var row3 = new TwoColumnTableRow(torqueEq, torque_Teq.Value);
			// The table order is T, Tmax, Teq, N.
			var row4 = new TwoColumnTableRow(loadReverceNr, loadReverseNumber_N.Value);

			table.AddRow(row1);
			table.AddRow(row2);
			table.AddRow(row3);
			table.AddRow(row4);

			builder.AddTable(table);
		}
		#endregion

		#region DIN5466
		private void StrengthCalcByDIN5466Method(ref ReportTemplateBuilder builder, SplineJoint spline)
		{
			var method = spline.Input.StrengthInput.CalculationMethod as StressCalcDIN5466;
			if (method is null)
				return;

			// All sixteen quantities come from the DIN 5466 input loads and are listed in a fixed
			// order: moment, axial force, three bending moments, six force components, angular
			// velocity, two pressures, and two forces.
			var lo = method.Input.Loads;

			var rotationMoment = lo.RotationMoment;
			var axialForce_Fa = lo.AxialForce_Fa;
			var bendingMoment_Mb1a = lo.BendingMoment_Mb1a;
			var bendingMoment_Mb1u = lo.BendingMoment_Mb1u;
			var bendingMoment_Mb2e = lo.BendingMoment_Mb2e;
			var vectorForce_Fqx = lo.VectorForce_Fqx;
			var vectorForce_Fqy = lo.VectorForce_Fqy;
			var vectorForce_Fqz = lo.VectorForce_Fqz;
			var vectorForce_Fmbx = lo.VectorForce_Fmbx;
			var vectorForce_Fmby = lo.VectorForce_Fmby;
			var vectorForce_Fmbz = lo.VectorForce_Fmbz;
			var angleVelocity_omega = lo.AngleVelocity_omega;
			var sidePressure_ps = lo.SidePressure_ps;
			var maxSidePressure_pmax = lo.MaxSidePressure_pmax;
			var maxSideNormForce_Fmax =lo.MaxSideNormForce_Fmax;
			var requirdForceUnderLoad_Fmuax = lo.RequirdForceUnderLoad_Fmuax;

			// Each label joins a name constant with the short name of that quantity's own unit.
			var rotationMomentStr = $"{Constants.Loads.RotationMoment.Name}, {rotationMoment.Unit.ShortName}";
			var axialForce_FaStr = $"{Constants.Loads.AxialForce_Fa.Name}, {axialForce_Fa.Unit.ShortName}";
			var bendingMoment_Mb1aStr = $"{Constants.Loads.BendingMomentMb1a.Name}, {bendingMoment_Mb1a.Unit.ShortName}";
			var bendingMoment_Mb1uStr = $"{Constants.Loads.BendingMomentMb1u.Name}, {bendingMoment_Mb1u.Unit.ShortName}";
			var bendingMoment_Mb2eStr = $"{Constants.Loads.BendingMomentMb2e.Name}, {bendingMoment_Mb2e.Unit.ShortName}";
			var vectorForce_FqxStr = $"{Constants.Loads.VectorForce_Fqx.Name}, {vectorForce_Fqx.Unit.ShortName}";
			var vectorForce_FqyStr = $"{Constants.Loads.VectorForce_Fqy.Name}, {vectorForce_Fqy.Unit.ShortName}";
			var vectorForce_FqzStr = $"{Constants.Loads.VectorForce_Fqz.Name}, {vectorForce_Fqz.Unit.ShortName}";
			var vectorForce_FmbxStr = $"{Constants.Loads.VectorForce_Fmbx.Name}, {vectorForce_Fmbx.Unit.ShortName}";
			var vectorForce_FmbyStr = $"{Constants.Loads.VectorForce_Fmby.Name}, {vectorForce_Fmby.Unit.ShortName}";
			var vectorForce_FmbzStr = $"{Constants.Loads.VectorForce_Fmbz.Name}, {vectorForce_Fmbz.Unit.ShortName}";
			var angleVelocity_omegaStr = $"{Constants.Loads.AngleVelocity_omega.Name}, {angleVelocity_omega.Unit.ShortName}";
			var sidePressure_psStr = $"{Constants.Loads.SidePressure.Name}, {sidePressure_ps.Unit.ShortName}";
			var maxSidePressure_pmaxStr = $"{Constants.Loads.MaxSidePressure.Name}, {maxSidePressure_pmax.Unit.ShortName}";
			var maxSideNormForce_FmaxStr = $"{Constants.Loads.MaxSidePressure.Name}, {maxSideNormForce_Fmax.Unit.ShortName}";
			var requirdForceUnderLoad_FmuaxStr = $"{Constants.Loads.RequirdForceUnderLoad.Name}, {requirdForceUnderLoad_Fmuax.Unit.ShortName}";

			// The sixteen rows are added one by one in the same order they were built.
			var table = new TwoColumnTable();

			var row1 = new TwoColumnTableRow(rotationMomentStr, rotationMoment.Value);
			var row2 = new TwoColumnTableRow(axialForce_FaStr, axialForce_Fa.Value);
			var row3 = new TwoColumnTableRow(bendingMoment_Mb1aStr, bendingMoment_Mb1a.Value);
			var row4 = new TwoColumnTableRow(bendingMoment_Mb1uStr, bendingMoment_Mb1u.Value);
			var row5 = new TwoColumnTableRow(bendingMoment_Mb2eStr, bendingMoment_Mb2e.Value);
			var row6 = new TwoColumnTableRow(vectorForce_FqxStr, vectorForce_Fqx.Value);
			var row7 = new TwoColumnTableRow(vectorForce_FqyStr, vectorForce_Fqy.Value);
			var row8 = new TwoColumnTableRow(vectorForce_FqzStr, vectorForce_Fqz.Value);
			var row9 = new TwoColumnTableRow(vectorForce_FmbxStr, vectorForce_Fmbx.Value);
			var row10 = new TwoColumnTableRow(vectorForce_FmbyStr, vectorForce_Fmby.Value);
			var row11 = new TwoColumnTableRow(vectorForce_FmbzStr, vectorForce_Fmbz.Value);
			var row12 = new TwoColumnTableRow(angleVelocity_omegaStr, angleVelocity_omega.Value);
			var row13 = new TwoColumnTableRow(sidePressure_psStr, sidePressure_ps.Value);
			var row14 = new TwoColumnTableRow(maxSidePressure_pmaxStr, maxSidePressure_pmax.Value);
			var row15 = new TwoColumnTableRow(maxSideNormForce_FmaxStr, maxSideNormForce_Fmax.Value);
			var row16 = new TwoColumnTableRow(requirdForceUnderLoad_FmuaxStr, requirdForceUnderLoad_Fmuax.Value);
			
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
			table.AddRow(row12);
			table.AddRow(row13);
			table.AddRow(row14);
			table.AddRow(row15);
			table.AddRow(row16);

			// Only one AddTable call is made, so the whole load set appears as a single table.
			builder.AddTable(table);
		}
		#endregion
		#endregion
		#endregion

		public string GetTitle()
		{
			// Heading text for the load section.
			return Properties.Resources.IDS_SplineJoint_StrengthLoads;
		}
	}
}
