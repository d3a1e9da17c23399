/*
 * Computes DIN gear accuracy data for a pinion and its mating gear or rack from the dialog inputs
 * and the earlier geometry results. CalculateParam fills one fresh StandardAccuracyParametersDin
 * instance in a fixed order. It first looks up DIN 3962 part 1 and part 2 tolerances from the
 * StandardValuesLoader tables. It then picks user or table values for the DIN 3967 thickness
 * allowances and the DIN 3964 centre-distance deviations, and derives the backlash terms and the
 * JtMax/JtMin limits with their converted forms. Last, it places tooth thickness, centre distance
 * and tip diameters at the chosen point of the tolerance band, and hands the instance to
 * MapToDinStandardizedAccuracyAnalysisData.
 */
using System;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Builds the DIN 3962, 3964 and 3967 accuracy values and the mean tolerance geometry, then
	/// maps them to the output data.
	/// </summary>
	internal class StandardAccuracyParametersDin
	{
		/// <summary>
		/// Static entry point that keeps no state between calls: every call builds its own result
		/// holder, writes into it step by step and returns the mapped copy. The geometry objects
		/// are only read, and the dialog data supplies grades, user overrides and the stored result
		/// parameters that several later formulas read back.
		/// </summary>
		public static DinStandardizedAccuracyAnalysisData CalculateParam(DialogData data,
			TFlex.Gears.Cylindrical.Calculation.EstimatedParameters estimatedParameters,
			TFlex.Gears.Cylindrical.Calculation.Diameters diameters,
			TFlex.Gears.Cylindrical.Calculation.TypeModelData typeModelData,
			TFlex.Gears.Cylindrical.Calculation.GearingBorders gearingBorders)
		{
			// Every value computed below goes into this instance, and the whole instance is passed
			// to the mapping at the end.
			var standardAccuracyParametersDin = new StandardAccuracyParametersDin();

			// The shared loader supplies every standard table used here: Din3962_1, the Teil 2
			// table, Din3967Table1/2 and Din3964Table1/2.
			var standardValuesLoader = StandardValuesLoader.Instance;

			// The gear only gets its own grade when the user asks for it and the full edit mode is
			// active; otherwise it uses the pinion grade.
			var fullGearEditMode = data.GearEditMode == GearEditMode.Full;
			var gradePinion = data.AccuracyAnalysisParameters.DinAccuracyGrade;
			var gradeGear = gradePinion;
			if (data.AccuracyAnalysisParameters.DinAccuracyGradeGearUser && fullGearEditMode)
			{
				gradeGear = data.AccuracyAnalysisParameters.DinAccuracyGradeGear;
			}

			// A second, separate pair of grades follows the same pinion-default rule. It is used
			// only as the column of the 3964 Table 2 lookup for Parameter_fSummBeta.
			var gradeTable3964PinionsAxis = data.AccuracyAnalysisParameters.Din.AccuracyGrade;
			var gradeTable3964GearsAxis = gradeTable3964PinionsAxis;
			if (data.AccuracyAnalysisParameters.Din.AccuracyGradeGearUser && fullGearEditMode)
			{
				gradeTable3964GearsAxis = data.AccuracyAnalysisParameters.Din.AccuracyGradeGear;
			}

			// These three selectors become table columns later. The 3967 tolerance field is offset
			// by 21 for Table 2, the allowance series goes through ColumnTabelle1 for Table 1, and
			// js is offset by 5 for 3964 Table 1, so js 7 reads column 2.
			var toleranceFieldFNc = data.AccuracyAnalysisParameters.Din.Din3967Toleranzereiche;
			var allowanceLargeDimension = data.AccuracyAnalysisParameters.Din.Din3967Abmassreiche;
			var js = data.AccuracyAnalysisParameters.Din.Js;
			var bearings = data.AccuracyAnalysisParameters.Din.Din3964BearingsBase;
			// The axis lengths serve twice: as the row key of 3964 Table 2 and as the divisor of
			// DeltaJSummBeta, each time for the wheel opposite the bearing base.
			var lgPinion = data.AccuracyAnalysisParameters.Din.ParameterLg.Pinion.Value;
			var lgGear = data.AccuracyAnalysisParameters.Din.ParameterLg.Gear.Value;
			// Temperatures and expansion coefficients feed only CalculateDeltaJUpsilon, and the
			// water uptake feeds only CalculateDeltaJQ. deltaJB and deltaJE are passed unchanged
			// to the annex JtMax/JtMin formulas.
			var temperatureG = data.AccuracyAnalysisParameters.Din.TemperatureG.Value;
			var temperatureR = data.AccuracyAnalysisParameters.Din.TemperatureR.Value;
			var alfaG = data.AccuracyAnalysisParameters.Din.AlfaG.Value;
			var alfaR = data.AccuracyAnalysisParameters.Din.AlfaR.Value;
			var relativeWaterUptake = data.AccuracyAnalysisParameters.Din.RelWasseraufnahme.Value;
			var deltaJB = data.AccuracyAnalysisParameters.Din.DeltaJB.Value;
			var deltaJE = data.AccuracyAnalysisParameters.Din.DeltaJE.Value;


			// These local copies pick the diameter rows of the Teil 1 and 3967 lookups. The
			// nominal thickness step further down reads the diameters object directly, so the
			// adjustments made to these copies do not reach it.
			var pitchDiameterPinion = diameters.PinionPitchDiameter;
			var pitchDiameterGear = diameters.GearPitchDiameter;

			//Если данные не считаны, то ставим 0
			if (double.IsNaN(pitchDiameterPinion))
				pitchDiameterPinion = 0;
			if (double.IsNaN(pitchDiameterGear))
				pitchDiameterGear = 0;

			//В DIN ИСО::рейка учитывается, так как
			//прямо в начале 3962 вставлено:
			//"5.2 Зубчатые колеса и зубчатые реечные передачи (лучше всего, прямозубые с радиальным зацеплением)"
			if (data.Type == Gears.GeneralUtils.Type.Rack)
			{
				//расчет одинаков для шестерни и рейки
				//(это универсальная программа для всех расчетов,
				//а в 3962 уже учтено, что шестерня должна быть 5га,
				//а рейка 5гв)
				pitchDiameterGear = pitchDiameterPinion;
			}

			// A failed lookup leaves the parameter at its default, and the calculation goes on.
			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "f_f", 5,
				out var parameter_ff))
			{
				// The first three lookups pass a fixed 5 where the others pass a pitch diameter
				// and use only the pinion grade. Each result is a single value for the whole pair,
				// not a Pinion/Gear pair.
				standardAccuracyParametersDin.Din3962Teil1.Parameter_ff.SetStandardValue(parameter_ff);
			}

			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "f_Halfa", 5,
				out var parameter_fHAlfa))
			{
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fHAlfa.SetStandardValue(parameter_fHAlfa);
			}

			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "bigF_f", 5,
				out var parameterFf))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterFf.SetStandardValue(parameterFf);
			}

			// The pinion lookups from here on use gradePinion with pitchDiameterPinion. The gear
			// ones use gradeGear with pitchDiameterGear, which for a rack equals the pinion
			// diameter, so a rack with an equal grade gets the pinion's values.
			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "f_pe",
				pitchDiameterPinion, out var parameterFpe_Pinion))
			{
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fpe.Pinion
					.SetStandardValue(parameterFpe_Pinion);
				//КД 044. 3. Пересчет в версию 2010 года.
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fp.Pinion
					.SetStandardValue(parameterFpe_Pinion);
			}

			// The gear f_pe lookup also fills Parameter_fp.Gear, so Parameter_fp never has a table
			// lookup of its own.
			if (standardValuesLoader.Din3962_1
				.TryGetValue(gradeGear, estimatedParameters.Module, "f_pe", pitchDiameterGear,
					out double parameterFpe_Gear))
			{
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fpe.Gear.SetStandardValue(parameterFpe_Gear);
				//КД 044. 3. Пересчет в версию 2010 года.
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fp.Gear.SetStandardValue(parameterFpe_Gear);
			}

			// Runout-type values f_u follow the same pinion-then-gear pattern. A failed gear
			// lookup leaves only the gear side at its default.
			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "f_u",
				pitchDiameterPinion, out var parameter_fu_Pinion))
			{
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fu.Pinion.SetStandardValue(parameter_fu_Pinion);
			}

			if (standardValuesLoader.Din3962_1
				.TryGetValue(gradeGear, estimatedParameters.Module, "f_u", pitchDiameterGear,
					out var parameter_fu_Gear))
			{
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fu.Gear.SetStandardValue(parameter_fu_Gear);
			}

			// F_p, F_pz8, F_r and R_s are each read twice, once per wheel with that wheel's grade
			// and diameter. The order of these lookups does not matter, since none reads another's
			// result.
			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "F_p",
				pitchDiameterPinion, out var parameterFp_Pinion))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterFp.Pinion
					.SetStandardValue(parameterFp_Pinion);
			}

			if (standardValuesLoader.Din3962_1.TryGetValue(gradeGear, estimatedParameters.Module, "F_p",
				pitchDiameterGear, out var parameterFp_Gear))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterFp.Gear.SetStandardValue(parameterFp_Gear);
			}

			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "F_pz8",
				pitchDiameterPinion, out var parameterFpz8_Pinion))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterFpz8.Pinion
					.SetStandardValue(parameterFpz8_Pinion);
			}

			if (standardValuesLoader.Din3962_1.TryGetValue(gradeGear, estimatedParameters.Module, "F_pz8",
				pitchDiameterGear, out double parameterFpz8_Gear))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterFpz8.Gear.SetStandardValue(parameterFpz8_Gear);
			}

			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "F_r",
				pitchDiameterPinion, out var parameterFr_Pinion))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterFr.Pinion.SetStandardValue(parameterFr_Pinion);
			}

			if (standardValuesLoader.Din3962_1
				.TryGetValue(gradeGear, estimatedParameters.Module, "F_r", pitchDiameterGear,
					out double parameterFr_Gear))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterFr.Gear.SetStandardValue(parameterFr_Gear);
			}

			if (standardValuesLoader.Din3962_1.TryGetValue(gradePinion, estimatedParameters.Module, "R_s",
				pitchDiameterPinion, out var parameterRs_Pinion))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterRs.Pinion.SetStandardValue(parameterRs_Pinion);
			}

			if (standardValuesLoader.Din3962_1
				.TryGetValue(gradeGear, estimatedParameters.Module, "R_s", pitchDiameterGear,
					out double parameterRs_Gear))
			{
				standardAccuracyParametersDin.Din3962Teil1.ParameterRs.Gear.SetStandardValue(parameterRs_Gear);
			}

			// Unlike Teil 1, the Teil 2 values are assigned directly without a success check. Each
			// is first marked AccuracyIsRegulated, and the table is keyed by grade and the wheel's
			// working depth instead of module and diameter.
			standardAccuracyParametersDin.Din3962DTeil2.ParameterFBeta.Pinion.AccuracyIsRegulated = true;

			standardAccuracyParametersDin.Din3962DTeil2.ParameterFBeta.Pinion.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.ParameterFBeta, gradePinion,
					typeModelData.WorkPinionDepth, standardValuesLoader);

			standardAccuracyParametersDin.Din3962DTeil2.ParameterFBeta.Gear.AccuracyIsRegulated = true;

			standardAccuracyParametersDin.Din3962DTeil2.ParameterFBeta.Gear.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.ParameterFBeta,
					gradeGear, typeModelData.WorkGearDepth, standardValuesLoader);

			// fHBeta uses the same working depths as FBeta. The pinion side always takes
			// WorkPinionDepth and the gear side WorkGearDepth.
			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta.Pinion.AccuracyIsRegulated = true;

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta.Pinion.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.Parameter_fHBeta,
					gradePinion, typeModelData.WorkPinionDepth, standardValuesLoader);

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta.Gear.AccuracyIsRegulated = true;

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta.Gear.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.Parameter_fHBeta,
					gradeGear, typeModelData.WorkGearDepth, standardValuesLoader);

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta5.Pinion.AccuracyIsRegulated = true;

			// Parameter_fHBeta5 always uses grade 5, whatever grade the user selects.
			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta5.Pinion.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.Parameter_fHBeta, 5,
					typeModelData.WorkPinionDepth, standardValuesLoader);

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta5.Gear.AccuracyIsRegulated = true;

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta5.Gear.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.Parameter_fHBeta, 5,
					typeModelData.WorkGearDepth, standardValuesLoader);

			// fBetaf completes the Teil 2 set. Like the others it is looked up on every call,
			// whatever the bearing base or the annex setting.
			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fBetaf.Pinion.AccuracyIsRegulated = true;

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fBetaf.Pinion.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.Parameter_fBetaf, gradePinion,
					typeModelData.WorkPinionDepth, standardValuesLoader);

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fBetaf.Gear.AccuracyIsRegulated = true;

			standardAccuracyParametersDin.Din3962DTeil2.Parameter_fBetaf.Gear.Value =
				Din3962Teil2.Din3962Teil2Table(Din3962Teil2Parameters.Parameter_fBetaf,
					gradeGear, typeModelData.WorkGearDepth, standardValuesLoader);

			//При расчете 3967
			//Эти параметры (Asne – эс не эс эн) и (Tsn – тэ эс эн) необходимы для перерасчета
			//величин потерь на зазоры(отборы). Поэтому если он совпадает со стандартным,
			//то нет смысла его пересчитывать.

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Pinion.UseValue)
			{
				// A user value flagged UseValue replaces the table value outright. Otherwise 3967
				// Table 1 is read at the diameter row and the allowance-series column, so both
				// wheels share a column and differ only by row.
				standardAccuracyParametersDin.Din3967.ParameterAsneTheSameEsns.Pinion.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Pinion.Value;
			}
			else
			{
				standardAccuracyParametersDin.Din3967.ParameterAsneTheSameEsns.Pinion.Value =
					standardValuesLoader.Din3967Table1[
						Din3967.RowTable(pitchDiameterPinion),
						Din3967.ColumnTabelle1(allowanceLargeDimension)];
			}

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Gear.UseValue)
			{
				standardAccuracyParametersDin.Din3967.ParameterAsneTheSameEsns.Gear.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Gear.Value;
			}
			else
			{
				// For a rack, pitchDiameterGear already equals the pinion diameter, so the rack's
				// table allowance matches the pinion's.
				standardAccuracyParametersDin.Din3967.ParameterAsneTheSameEsns.Gear.Value =
					standardValuesLoader.Din3967Table1[
						Din3967.RowTable(pitchDiameterGear),
						Din3967.ColumnTabelle1(allowanceLargeDimension)];
			}

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Pinion.UseValue)
			{
				standardAccuracyParametersDin.Din3967.ParameterTsn.Pinion.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Pinion.Value;
			}
			else
			{
				// The Table 2 column is the tolerance field minus 21, so field 25 reads column 4.
				// The row comes from the same diameter rule as Asne.
				var ts_value = standardValuesLoader
					.Din3967Table2[
						Din3967.RowTable(pitchDiameterPinion),
						toleranceFieldFNc - 21];
				standardAccuracyParametersDin.Din3967.ParameterTsn.Pinion.Value = ts_value;
			}

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Gear.UseValue)
			{
				standardAccuracyParametersDin.Din3967.ParameterTsn.Gear.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Gear.Value;
			}
			else
			{
				var ts_value = standardValuesLoader
					.Din3967Table2[
						Din3967.RowTable(pitchDiameterGear),
						toleranceFieldFNc - 21];
				standardAccuracyParametersDin.Din3967.ParameterTsn.Gear.Value = ts_value;
			}

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAae.UseValue)
			{
				// Aae is a single value for the pair, taken from the user or from 3964 Table 1 at
				// the centre-distance row and column js - 5.
				standardAccuracyParametersDin.Din3964.ParameterAae =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAae.Value;
			}
			else
			{
				standardAccuracyParametersDin.Din3964.ParameterAae = standardValuesLoader.Din3964Table1[
					Din3964.RowTable1(gearingBorders.CentralDistance), js - 5];
			}

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAai.UseValue)
			{
				standardAccuracyParametersDin.Din3964.ParameterAai =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAai.Value;
			}
			else
			{
				// Without a user value, the lower centre-distance deviation is the upper one with
				// its sign reversed.
				standardAccuracyParametersDin.Din3964.ParameterAai =
					-standardAccuracyParametersDin.Din3964.ParameterAae;
			}

			// The default bearing base adds no axis misalignment; the other two bases use the axis
			// length of the opposite wheel.
			if (bearings == default(Din3964BearingsBase))
			{
				standardAccuracyParametersDin.Din3964.Parameter_fSummBeta = 0;
			}
			else if (bearings == Din3964BearingsBase.PinionsAxis)
			{
				// Here the column is the 3964 axis grade itself, with no offset, unlike the Table
				// 1 and Table 2 columns used above.
				standardAccuracyParametersDin.Din3964.Parameter_fSummBeta = standardValuesLoader
					.Din3964Table2[
						Din3964.RowTable2(lgGear),
						gradeTable3964PinionsAxis];
			}
			else if (bearings == Din3964BearingsBase.GearsAxis)
			{
				standardAccuracyParametersDin.Din3964.Parameter_fSummBeta = standardValuesLoader
					.Din3964Table2[
						Din3964.RowTable2(lgPinion),
						gradeTable3964GearsAxis];
			}

			// Temperature differences are taken from 20 degrees.
			var deltaTg = temperatureG - 20;
			var deltaTr = temperatureR - 20;

			// For every gear type, including the rack, the thermal and swelling terms use
			// gearingBorders.CentralDistance.
			standardAccuracyParametersDin.Din3967.DeltaJUpsilon = Din3967.CalculateDeltaJUpsilon(estimatedParameters,
				gearingBorders.CentralDistance, deltaTg, deltaTr, alfaG, alfaR);
			// DeltaJae and DeltaJai read Aae and Aai from the dialog's result parameters, not from
			// the Din3964 values set above, so a freshly looked-up table value only reaches them
			// once it has been copied back into the dialog data.
			standardAccuracyParametersDin.Din3967.DeltaJae = 2 *
				data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAae.Value *
				Math.Tan(estimatedParameters.RadPressureAngle) /
				Math.Cos(estimatedParameters.RadToothLeaningAngle);
			// Both terms use 2 · A · tan(pressure angle) / cos(helix angle). For Aae = 30 at a 20
			// degree pressure angle with spur teeth, DeltaJae is about 2 · 30 · 0.364 = 21.8, and
			// Aai = -30 gives about -21.8.
			standardAccuracyParametersDin.Din3967.DeltaJai = 2 *
				data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAai.Value *
				Math.Tan(estimatedParameters.RadPressureAngle) /
				Math.Cos(estimatedParameters.RadToothLeaningAngle);

			if (bearings == default(Din3964BearingsBase))
			{
				// With the default base the misalignment term is zero, matching the zero
				// Parameter_fSummBeta set earlier for the same case.
				standardAccuracyParametersDin.Din3967.DeltaJSummBeta = 0;
			}
			else if (bearings == Din3964BearingsBase.PinionsAxis)
			{
				// With a zero lgGear or lgPinion the division yields infinity or NaN.
				standardAccuracyParametersDin.Din3967.DeltaJSummBeta =
					-data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterFSumBeta.Value *
					typeModelData.WorkGearDepth /
					lgGear;
			}
			else if (bearings == Din3964BearingsBase.GearsAxis)
			{
				// The term is negative for a positive fSumBeta. For fSumBeta 10, working depth 20
				// and lgPinion 100 it is -10 · 20 / 100 = -2.
				standardAccuracyParametersDin.Din3967.DeltaJSummBeta =
					-data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterFSumBeta.Value *
					typeModelData.WorkPinionDepth /
					lgPinion;
			}


			// The annex terms read ParameterFBeta, ParameterFf and Parameter_fp from the dialog's
			// result parameters rather than from the Din3962 values looked up earlier in this
			// method.
			if (data.AccuracyAnalysisParameters.Din.Include3967Annex)
			{
				// Each wheel gets its own FBeta and fp, but both share the single Ff value.
				standardAccuracyParametersDin.Din3967.DeltaJF.Pinion.Value =
					Din3967.CalculateDeltaJF(estimatedParameters,
						data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterFBeta.Pinion.Value,
						data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterFf.Value,
						data.AccuracyAnalysisParameters.Din.ResultParameters.Parameter_fp.Pinion.Value);

				standardAccuracyParametersDin.Din3967.DeltaJF.Gear.Value =
					Din3967.CalculateDeltaJF(estimatedParameters,
						data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterFBeta.Gear.Value,
						data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterFf.Value,
						data.AccuracyAnalysisParameters.Din.ResultParameters.Parameter_fp.Gear.Value);
			}
			else
			{
				// Zeroing keeps DeltaJF defined in the output, though the non-annex backlash
				// formula below does not use it.
				standardAccuracyParametersDin.Din3967.DeltaJF.Pinion.Value = 0.0;
				standardAccuracyParametersDin.Din3967.DeltaJF.Gear.Value = 0.0;
			}

			// DeltaJQ is computed on every call, but only the annex branch of JtMax/JtMin consumes
			// it.
			standardAccuracyParametersDin.Din3967.DeltaJQ = Din3967.CalculateDeltaJQ(estimatedParameters,
				relativeWaterUptake, gearingBorders.CentralDistance);

			//При расчете 3967
			//формулы для EI и ES взяты из 3967

			var EI = (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Pinion.Value
			          + data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Gear.Value) /
			         Math.Cos(estimatedParameters.RadToothLeaningAngle);
			// ES subtracts both tooth-thickness tolerances from the EI sum, so with Tsn greater
			// than zero ES is below EI; for Asne 100 + 100 and Tsn 50 + 50 at a zero helix angle,
			// EI is 200 and ES is 100.
			var ES =
				(data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Pinion.Value
				 + data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Gear.Value
				 - data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Pinion.Value -
				 data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Gear.Value) /
				Math.Cos(estimatedParameters.RadToothLeaningAngle);


			double EJ;
			double EF;
			// The default gear type takes EJ from the upper centre-distance term and EF from the
			// lower one; every other type, including the rack, swaps them.
			if (data.Type == default(Gears.GeneralUtils.Type))
			{
				EJ = standardAccuracyParametersDin.Din3967.DeltaJae;
				EF = standardAccuracyParametersDin.Din3967.DeltaJai;
			}
			else
			{
				EJ = standardAccuracyParametersDin.Din3967.DeltaJai;
				EF = standardAccuracyParametersDin.Din3967.DeltaJae;
			}

			if (data.AccuracyAnalysisParameters.Din.Include3967Annex)
			{
				// Both annex results are divided by 1000, so the table and annex terms are treated
				// as thousandths of the unit used for the backlash results.
				standardAccuracyParametersDin.Din3967.JtMax = Din3967.CalculateJtMax(ES, EJ,
					                                              standardAccuracyParametersDin.Din3967.DeltaJSummBeta,
					                                              standardAccuracyParametersDin.Din3967.DeltaJF
						                                              .Pinion.Value,
					                                              standardAccuracyParametersDin.Din3967.DeltaJF.Gear
						                                              .Value, deltaJB,
					                                              standardAccuracyParametersDin.Din3967.DeltaJUpsilon,
					                                              standardAccuracyParametersDin.Din3967.DeltaJQ,
					                                              deltaJE)
				                                              / 1000.0;

				// JtMin mirrors JtMax: EI replaces ES and EF replaces EJ, while all the other
				// terms are passed identically.
				standardAccuracyParametersDin.Din3967.JtMin = Din3967.CalculateJtMin(EI, EF,
					                                              standardAccuracyParametersDin.Din3967.DeltaJSummBeta,
					                                              standardAccuracyParametersDin.Din3967.DeltaJF
						                                              .Pinion.Value,
					                                              standardAccuracyParametersDin.Din3967.DeltaJF.Gear
						                                              .Value, deltaJB,
					                                              standardAccuracyParametersDin.Din3967.DeltaJUpsilon,
					                                              standardAccuracyParametersDin.Din3967.DeltaJQ,
					                                              deltaJE)
				                                              / 1000.0;
			}
			else
			{
				// Without the annex, backlash is only the centre-distance term minus the
				// tooth-thickness allowance, divided by 1000; for ES of -100 and EJ of 20 this
				// gives JtMax = 0.12.
				standardAccuracyParametersDin.Din3967.JtMax = (-ES + EJ) / 1000.0;
				// With the EI and ES example above (EI 200) and an EF of -20, JtMin = (-200 - 20)
				// / 1000 = -0.22.
				standardAccuracyParametersDin.Din3967.JtMin = (-EI + EF) / 1000.0;
			}

			// Each conversion reads the previous result, so the order Jt, then Jbn, then Jwt, then
			// Jr must hold. Jbn uses the Jt limits of this call.
			standardAccuracyParametersDin.Din3967.JbnMax =
				Din3967.CalculateJtToJbn(estimatedParameters, standardAccuracyParametersDin.Din3967.JtMax);
			standardAccuracyParametersDin.Din3967.JbnMin =
				Din3967.CalculateJtToJbn(estimatedParameters, standardAccuracyParametersDin.Din3967.JtMin);
			// The transverse backlash needs both the working gearing angle and the base helix
			// angle from CalculateBetaB, applied to each Jbn limit in turn.
			standardAccuracyParametersDin.Din3967.JwtMax = TFlex.Gears.Cylindrical.Calculation.IsoSizeDeviationsControl
				.CaluclateBacklashJwt(gearingBorders.GearingAngle,
					SpecialParameresByBasicDiamaterDinIso
						.CalculateBetaB(estimatedParameters),
					standardAccuracyParametersDin.Din3967.JbnMax);
			standardAccuracyParametersDin.Din3967.JwtMin = TFlex.Gears.Cylindrical.Calculation.IsoSizeDeviationsControl
				.CaluclateBacklashJwt(gearingBorders.GearingAngle,
					SpecialParameresByBasicDiamaterDinIso
						.CalculateBetaB(estimatedParameters),
					standardAccuracyParametersDin.Din3967.JbnMin);
			// Radial backlash is derived from the transverse value at the same gearing angle, once
			// for each limit.
			standardAccuracyParametersDin.Din3967.JrMax = TFlex.Gears.Cylindrical.Calculation.IsoSizeDeviationsControl
				.CaluclateBacklashJr(gearingBorders.GearingAngle,
					standardAccuracyParametersDin.Din3967.JwtMax);
			standardAccuracyParametersDin.Din3967.JrMin = TFlex.Gears.Cylindrical.Calculation.IsoSizeDeviationsControl
				.CaluclateBacklashJr(gearingBorders.GearingAngle,
					standardAccuracyParametersDin.Din3967.JwtMin);

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdae.Pinion.UseValue)
			{
				standardAccuracyParametersDin.Din3967.ParameterAdae.Pinion.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdae.Pinion.Value;
			}
			else
			{
				// A tip-diameter allowance that is not user-set is zero; no table is consulted for
				// Adae or Adai.
				standardAccuracyParametersDin.Din3967.ParameterAdae.Pinion.Value = 0.0;
			}

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdae.Gear.UseValue)
			{
				standardAccuracyParametersDin.Din3967.ParameterAdae.Gear.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdae.Gear.Value;
			}
			else
			{
				standardAccuracyParametersDin.Din3967.ParameterAdae.Gear.Value = 0.0;
			}

			// The lower tip allowances follow the same rule as the upper ones, pinion and gear
			// independently.
			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdai.Pinion.UseValue)
			{
				standardAccuracyParametersDin.Din3967.ParameterAdai.Pinion.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdai.Pinion.Value;
			}
			else
			{
				standardAccuracyParametersDin.Din3967.ParameterAdai.Pinion.Value = 0.0;
			}

			if (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdai.Gear.UseValue)
			{
				standardAccuracyParametersDin.Din3967.ParameterAdai.Gear.Value =
					data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAdai.Gear.Value;
			}
			else
			{
				standardAccuracyParametersDin.Din3967.ParameterAdai.Gear.Value = 0.0;
			}

			// The point picks where in the Tsn band the mean thickness sits: Upper (0) uses Asne,
			// Lower (1) uses Asne - Tsn, Middle (0.5) uses their average; any other value keeps
			// 0.5.
			var point = 0.5;
			// Only these three types change the point; its initial 0.5 also covers any other
			// value.
			switch (data.ToleranceCalcType)
			{
				case CylindricalToleranceCalcType.Upper:
				{
					point = 0;
					break;
				}
				case CylindricalToleranceCalcType.Middle:
				{
					point = 0.5;
					break;
				}
				case CylindricalToleranceCalcType.Lower:
				{
					point = 1;
					break;
				}
			}

			// For Asne = -80, Tsn = 40 and Middle, middleSbnPinion = (-80 - 0.5 * 40) / 1000 =
			// -0.1.
			var middleSbnPinion = (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns
				.Pinion.Value - point * data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Pinion.Value) / 1000.0;

			// The gear uses the same point as the pinion, so both wheels sit at the same place in
			// their own Tsn bands.
			var middleSbnGear = (data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Gear
									 .Value - point * data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Gear.Value) /
			                    1000.00;

			//Для расчета номинальных размеров толщин зубьев указываем передачу как работающую без зазора
			var nomPinionThickness = TFlex.Gears.Cylindrical.Calculation.AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
				estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
				diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
				diameters.PinionBasicDiameter, data.Type, AnalysisType.Pinion,
				data.GeometricCalculationStandard);
			// Nominal thicknesses are computed for backlash-free meshing from the unadjusted
			// diameters object, the wheel's tooth count and its original offset.
			var nomGearThickness = TFlex.Gears.Cylindrical.Calculation.AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
				estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
				typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, diameters.GearBasicDiameter, data.Type,
				AnalysisType.Gear, data.GeometricCalculationStandard);
			// Adding the mean allowance before the offset step makes the adjusted offset describe
			// the tooth at the chosen point in its tolerance band.
			var normalThicknessPinion = nomPinionThickness + middleSbnPinion;
			var normalThicknessGear = nomGearThickness + middleSbnGear;
			// CalculateOffsetOfBacklashForSbn returns a change of offset that yields the shifted
			// thickness. It is added to the original offset below rather than replacing it.
			var middleToleranceAdjustmentPinion = TFlex.Gears.Cylindrical.Calculation.IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type,
				AnalysisType.Pinion, estimatedParameters, diameters.PinionPitchDiameter, diameters.PinionBasicDiameter,
				typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, normalThicknessPinion);
			var middleToleranceAdjustmentGear = TFlex.Gears.Cylindrical.Calculation.IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type,
				AnalysisType.Gear, estimatedParameters, diameters.GearPitchDiameter, diameters.GearBasicDiameter,
				typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, normalThicknessGear);
			// For an original pinion offset of 0.3 and an adjustment of -0.05, the mean-tolerance
			// offset is 0.25.
			var offsetPinion = typeModelData.OffsetFirstObj + middleToleranceAdjustmentPinion;
			var offsetGear = typeModelData.OffsetSecondObj + middleToleranceAdjustmentGear;

			standardAccuracyParametersDin.MiddleToleranceRanges.Offset.Pinion = offsetPinion;
			standardAccuracyParametersDin.MiddleToleranceRanges.Offset.Gear = offsetGear;

			// Both limits come from the dialog's result parameters, so the values chosen or looked
			// up in this method do not feed the centre-distance shift directly.
			var max = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAae.Value / 1000.0;
			// Dividing by 1000 puts the deviations in the same units as the centre distance they
			// are added to, the same scaling used for the thickness and tip shifts.
			var min = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAai.Value / 1000.0;

			var additionCenterDistance = 0.0;
			// Upper takes the upper centre-distance deviation and Lower the lower one, while for
			// tooth thickness Upper means point 0; both choices refer to the same tolerance band
			// edge. Any other type leaves the shift at zero.
			switch (data.ToleranceCalcType)
			{
				case CylindricalToleranceCalcType.Upper:
				{
					additionCenterDistance = max;
					break;
				}
				case CylindricalToleranceCalcType.Middle:
				{
					// For Aae = 30 and Aai = -30 the middle shift is (0.03 - 0.03) / 2 = 0, so the
					// nominal centre distance is kept.
					additionCenterDistance = (max + min) / 2.0;
					break;
				}
				case CylindricalToleranceCalcType.Lower:
				{
					additionCenterDistance = min;
					break;
				}
			}

			//В DIN ИСО::рейка учитывается - через ветвление
			if (data.Type == Gears.GeneralUtils.Type.Rack)
			{
				// A rack adds the shift to its own rack centre distance, while all other types use
				// the gearing centre distance.
				standardAccuracyParametersDin.MiddleToleranceRanges.CenterDistance =
					gearingBorders.RackCentralDistance + additionCenterDistance;
			}
			else
			{
				standardAccuracyParametersDin.MiddleToleranceRanges.CenterDistance =
					gearingBorders.CentralDistance + additionCenterDistance;
			}

			// Zero starting values leave the tip diameters at the user values for any type outside
			// the three handled cases.
			var middleDaPinion = 0.0;
			var middleDaGear = 0.0;

			// A tip-diameter allowance the user does not set is zero, so with no user values the
			// mean tip diameters equal the user tip diameters.
			switch (data.ToleranceCalcType)
			{
				case CylindricalToleranceCalcType.Upper:
				{
					middleDaPinion = standardAccuracyParametersDin.Din3967.ParameterAdae.Pinion.Value / 1000.0;
					middleDaGear = standardAccuracyParametersDin.Din3967.ParameterAdae.Gear.Value / 1000.0;
					break;
				}
				case CylindricalToleranceCalcType.Middle:
				{
					// Dividing by 2000 both averages the two allowances and converts them; for
					// Adae = 0 and Adai = -100, the shift is -0.05.
					middleDaPinion = (standardAccuracyParametersDin.Din3967.ParameterAdae.Pinion.Value
					                  + standardAccuracyParametersDin.Din3967.ParameterAdai.Pinion.Value) /
					                 2000.0;
					middleDaGear = (standardAccuracyParametersDin.Din3967.ParameterAdae.Gear.Value
					                + standardAccuracyParametersDin.Din3967.ParameterAdai.Gear.Value) / 2000.0;
					break;
				}
				case CylindricalToleranceCalcType.Lower:
				{
					middleDaPinion = standardAccuracyParametersDin.Din3967.ParameterAdai.Pinion.Value / 1000.0;
					middleDaGear = standardAccuracyParametersDin.Din3967.ParameterAdai.Gear.Value / 1000.0;
					break;
				}
			}

			// For a user tip diameter of 52 and the Middle shift of -0.05 from the example above,
			// the mean tip diameter is 51.95.
			standardAccuracyParametersDin.MiddleToleranceRanges.Da.Pinion = data.UserDaPinion.Value + middleDaPinion;
			standardAccuracyParametersDin.MiddleToleranceRanges.Da.Gear = data.UserDaGear.Value + middleDaGear;


			// Mapping is the last step, so every value set above, including the mean ranges, is in
			// the returned data.
			return MapToDinStandardizedAccuracyAnalysisData(standardAccuracyParametersDin);
		}

		/// <summary>
		/// Each property starts with a new object, so CalculateParam can write into nested members
		/// such as Din3962Teil1.ParameterFf without creating them first.
		/// </summary>
		public Din3962Teil1 Din3962Teil1 { get; set; } = new Din3962Teil1();
		public Din3962Teil2 Din3962DTeil2 { get; set; } = new Din3962Teil2();
		public Din3967 Din3967 { get; set; } = new Din3967();
		public Din3964 Din3964 { get; set; } = new Din3964();

		/// <summary>
		/// Holds the offset, centre distance and tip diameters placed at the chosen tolerance
		/// point.
		/// </summary>
		public MiddleToleranceRanges MiddleToleranceRanges { get; set; } =
			new MiddleToleranceRanges();

		/// <summary>
		/// Copies references to the parameter objects instead of cloning them, so the output shares
		/// them with this instance.
		/// </summary>
		public static DinStandardizedAccuracyAnalysisData MapToDinStandardizedAccuracyAnalysisData(
			StandardAccuracyParametersDin standardAccuracyParametersDin)
		{
			// Each assignment below puts a member of this instance into the matching member of the
			// output's sub-objects. The order of the assignments has no effect, since none reads
			// another.
			var dinStandardizedAccuracyAnalysisData = new DinStandardizedAccuracyAnalysisData();

			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.ParameterFf =
				standardAccuracyParametersDin.Din3962Teil1.ParameterFf;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.ParameterFp =
				standardAccuracyParametersDin.Din3962Teil1.ParameterFp;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.ParameterFpz8 =
				standardAccuracyParametersDin.Din3962Teil1.ParameterFpz8;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.ParameterFr =
				standardAccuracyParametersDin.Din3962Teil1.ParameterFr;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.ParameterRs =
				standardAccuracyParametersDin.Din3962Teil1.ParameterRs;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.Parameter_ff =
				standardAccuracyParametersDin.Din3962Teil1.Parameter_ff;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.Parameter_fHAlfa =
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fHAlfa;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.Parameter_fp =
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fp;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.Parameter_fpe =
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fpe;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil1.Parameter_fu =
				standardAccuracyParametersDin.Din3962Teil1.Parameter_fu;
			// All four Teil 2 values are mapped, including Parameter_fHBeta5, which always comes
			// from grade 5.
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil2.ParameterFBeta =
				standardAccuracyParametersDin.Din3962DTeil2.ParameterFBeta;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil2.Parameter_fBetaf =
				standardAccuracyParametersDin.Din3962DTeil2.Parameter_fBetaf;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil2.Parameter_fHBeta =
				standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta;
			dinStandardizedAccuracyAnalysisData.Din3962DataTeil2.Parameter_fHBeta5 =
				standardAccuracyParametersDin.Din3962DTeil2.Parameter_fHBeta5;
			dinStandardizedAccuracyAnalysisData.Din3967Data.ParameterAsneTheSameEsns =
				standardAccuracyParametersDin.Din3967.ParameterAsneTheSameEsns;
			dinStandardizedAccuracyAnalysisData.Din3967Data.ParameterTsn = standardAccuracyParametersDin.Din3967.ParameterTsn;
			// Aae, Aai and fSummBeta are single numeric values, unlike the Pinion/Gear members
			// mapped around them.
			dinStandardizedAccuracyAnalysisData.Din3964Data.ParameterAae = standardAccuracyParametersDin.Din3964.ParameterAae;
			dinStandardizedAccuracyAnalysisData.Din3964Data.ParameterAai = standardAccuracyParametersDin.Din3964.ParameterAai;
			dinStandardizedAccuracyAnalysisData.Din3964Data.Parameter_fSummBeta =
				standardAccuracyParametersDin.Din3964.Parameter_fSummBeta;
			// The 3967 backlash terms are mapped whether or not the annex was included. Without
			// it, DeltaJF holds zeros.
			dinStandardizedAccuracyAnalysisData.Din3967Data.DeltaJae = standardAccuracyParametersDin.Din3967.DeltaJae;
			dinStandardizedAccuracyAnalysisData.Din3967Data.DeltaJai = standardAccuracyParametersDin.Din3967.DeltaJai;
			dinStandardizedAccuracyAnalysisData.Din3967Data.DeltaJF = standardAccuracyParametersDin.Din3967.DeltaJF;
			dinStandardizedAccuracyAnalysisData.Din3967Data.DeltaJQ = standardAccuracyParametersDin.Din3967.DeltaJQ;
			dinStandardizedAccuracyAnalysisData.Din3967Data.DeltaJSummBeta =
				standardAccuracyParametersDin.Din3967.DeltaJSummBeta;
			dinStandardizedAccuracyAnalysisData.Din3967Data.DeltaJUpsilon = standardAccuracyParametersDin.Din3967.DeltaJUpsilon;
			// All eight backlash limits are mapped: Jt, Jbn, Jwt and Jr, each as a maximum and a
			// minimum.
			dinStandardizedAccuracyAnalysisData.Din3967Data.JbnMax = standardAccuracyParametersDin.Din3967.JbnMax;
			dinStandardizedAccuracyAnalysisData.Din3967Data.JbnMin = standardAccuracyParametersDin.Din3967.JbnMin;
			dinStandardizedAccuracyAnalysisData.Din3967Data.JtMax = standardAccuracyParametersDin.Din3967.JtMax;
			dinStandardizedAccuracyAnalysisData.Din3967Data.JtMin = standardAccuracyParametersDin.Din3967.JtMin;
			dinStandardizedAccuracyAnalysisData.Din3967Data.ParameterAdae = standardAccuracyParametersDin.Din3967.ParameterAdae;
			dinStandardizedAccuracyAnalysisData.Din3967Data.ParameterAdai = standardAccuracyParametersDin.Din3967.ParameterAdai;
			// The mean-tolerance ranges are assigned as one object rather than member by member.
			dinStandardizedAccuracyAnalysisData.MiddleToleranceRanges = standardAccuracyParametersDin.MiddleToleranceRanges;
			dinStandardizedAccuracyAnalysisData.Din3967Data.JwtMax = standardAccuracyParametersDin.Din3967.JwtMax;
			dinStandardizedAccuracyAnalysisData.Din3967Data.JwtMin = standardAccuracyParametersDin.Din3967.JwtMin;
			dinStandardizedAccuracyAnalysisData.Din3967Data.JrMax = standardAccuracyParametersDin.Din3967.JrMax;
			dinStandardizedAccuracyAnalysisData.Din3967Data.JrMin = standardAccuracyParametersDin.Din3967.JrMin;

			return dinStandardizedAccuracyAnalysisData;
		}
	}

	/// <summary>
	/// Holds the DIN 3962 part 1 tolerances: three single values for the pair (ff, fHAlfa, Ff) and
	/// seven Pinion/Gear pairs. CalculateParam fills them from Din3962_1, and any failed lookup
	/// leaves that member at its default.
	/// </summary>
	internal class Din3962Teil1
	{
		public AccuracyDataObj Parameter_ff { get; set; } = new AccuracyDataObj();
		public AccuracyDataObj Parameter_fHAlfa { get; set; } = new AccuracyDataObj();
		public AccuracyDataObj ParameterFf { get; set; } = new AccuracyDataObj();
		/// <summary>
		/// Parameter_fp is filled from the f_pe lookup, so each of its sides always matches
		/// Parameter_fpe on that side when that lookup succeeds.
		/// </summary>
		public AccuracyDataPair Parameter_fp { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair Parameter_fpe { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair Parameter_fu { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFp { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFpz8 { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFr { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterRs { get; set; } = new AccuracyDataPair();
	}
}
