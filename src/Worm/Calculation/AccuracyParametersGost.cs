/*
 * Computes the full set of GOST 3675 accuracy tolerances for a worm pair and returns them grouped
 * into kinematic, smoothness, contact and backlash parameter sets, plus the resulting
 * tooth-thickness deviations. CalculateParam reads accuracy grades and geometry from the
 * calculation data, replaces NaN or infinite geometry with zero, then fills the parameters one
 * after another in a fixed order, because later ones (F_i'', f_zk, f_hs, F_i', E_ss, T_s and the
 * wheel-side deviations) reuse values already stored for earlier ones. Most parameters first try a
 * StandardValuesLoader table lookup and get IsByStandard set to true on a hit; on a miss they fall
 * back to a formula or to zero and get it set to false. For most parameters a user value whose
 * UseValue flag is set then replaces Value, while IsByStandard keeps whatever the lookup set.
 */
namespace TFlex.Gears.Worm.Calculation
{
    using System;
	using TFlex.Gears.Plugin.Worm;

	/// <summary>
	/// Класс с расчетом всех параметров точности передачи.
	/// </summary>
	internal class AccuracyParametersGost
	{
        /// <summary>
        /// Параметры кинетической точности.
        /// </summary>
        public AccuracyKinematicsGost Kinematics { get; set; } = new AccuracyKinematicsGost();

        /// <summary>
        /// Параметры плавности работы.
        /// </summary>
        public AccuracySmoothOperationGost Smooth { get; set; } = new AccuracySmoothOperationGost();

        /// <summary>
        /// Параметры контакта зубьев в передаче.
        /// </summary>
        public AccuracyContactGost Contact { get; set; } = new AccuracyContactGost();

        /// <summary>
        /// Параметры бокового зазора в передаче.
        /// </summary>
        public AccuracyBacklashGost Backlash { get; set; } = new AccuracyBacklashGost();

        /// <summary>
        /// Дополнительные отклонения толщины зуба по нормали.
        /// </summary>
        public NormalToothDeviations ToothNormalThicknessDeviations { get; set; } = new NormalToothDeviations();

        /// <summary>
        /// Рассчитываем все необходимые параметры для расчета.
        /// </summary>
        /// <param name="wormGear">Червячная передача.</param>
        /// <param name="calcData">Сводная информация расчета червячной передачи.</param>
        /// <returns>Все параметры расчета.</returns>
        public static AccuracyParametersGost CalculateParam(WormGearPair wormGear, GearData calcData)
        {
	        // The result is built fresh on every call, so its nested parameter sets start as new
	        // WormAccuracyParameter instances and no values carry over between calculations.
	        AccuracyParametersGost accuracyParametersGost = new AccuracyParametersGost();

			// All tables used below come from this shared loader instance: Tables 5 to 20 for
			// lookups, Table 9 and Table 15 for grade and patch selection, and Annex 2 Tables 1
			// and 2 for the fallback coefficients.
			TFlex.Gears.Plugin.StandardValuesLoader standardValuesLoader = 
		        TFlex.Gears.Plugin.StandardValuesLoader.Instance;

	        // The Gost input section holds, under Results, a Value and a UseValue flag for each
	        // parameter. The flag decides whether the user's number overrides the computed one
	        // after each step below.
	        var accuracyLocalParam = wormGear.Input.AccuracyInput.Gost;

			AccuracyNumbersGost accuracyNumbers = calcData.AccuracyGradesGost;
            // The contact grade drives Tables 13, 14 and 16, the Annex 2 Table 1 rows for f_a, f_x
            // and f_Σ, and the Table 15 contact patch percentage.
            int accuracyGradeContact = accuracyNumbers.AccuracyGradeContact; 
            // The coupling type and the backlash tolerance type are enums and are cast to int
            // further down to serve as keys for Tables 17, 18 and 20.
            CouplingAccuracyTypeGost3675 accuracyGradeCoupling = accuracyNumbers.AccuracyGradeCoupling; 
            // The kinematic grade drives Tables 5 and 6, the Annex 2 Table 1 rows for F_r, F_c,
            // F_pk and F_p, and the module ranges that decide whether F_i' counts as standard. In
            // every Annex lookup the row index is the grade minus one, so grade 1 reads row 0.
            int accuracyGradeKinematics = accuracyNumbers.AccuracyGradeKinematics; 
            // Worm and wheel smoothness grades are kept separate: the wheel grade drives Tables 7,
            // 8 and 10 and the second F_r lookup, while the worm grade drives Tables 11, 12 and
            // 19.
            int accuracyGradeSmoothWorm = accuracyNumbers.AccuracyGradeSmoothOperationWorm; 
            int accuracyGradeSmoothWheel = accuracyNumbers.AccuracyGradeSmoothOperationWheel; 
            BacklashAccuracyTypeGost3675 backlashAccuracy = accuracyNumbers.BacklashAccuracy; 

	        // Расчет локальных переменных из-за неудобства с точки зрения наглядности.
            int localK = (int)accuracyLocalParam.Results.KParameterWheel.Value; 
            // When UseValue is set, the user's k replaces the one derived from the wheel tooth
            // count. The cast above truncates that value to an int, so 7.9 becomes 7.
            bool localKUseValue = accuracyLocalParam.Results.KParameterWheel.UseValue; 

            // Diameters and tooth counts are copied into fresh pairs, so the NaN and infinity
            // clean-up below changes only these locals and never writes back into calcData.
            WormDoublePair referenceDiameterDm = new WormDoublePair();
            WormDoublePair teethNumberZ = new WormDoublePair();
            referenceDiameterDm.Worm = calcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm;
            referenceDiameterDm.Wheel = calcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
            teethNumberZ.Worm = calcData.WormStandardGeometricalParameters.TeethNumber_z.Worm;
            teethNumberZ.Wheel = calcData.WormStandardGeometricalParameters.TeethNumber_z.Wheel;

	        // The axial module m_x1 is the main table key for most lookups and the multiplier in
	        // most Annex 2 fallback formulas.
	        double localAxialModuleMx1 = calcData.WormStandardGeometricalParameters.Module.AxialModule_mx1; 
            double localCentreDistanceA = calcData.WormStandardGeometricalParameters.CentreDistance_a; 
            double localTransversePitch_pt2 = calcData.WormStandardGeometricalParameters.Pitch.TransversePitch_pt2; 
            // The wheel rim width b2R feeds the contact criterion epsilon[Beta]e and is the key
            // for the Table 16 lookup of f_Σ.
            double localWheelRimWidthB2R = calcData.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value;
	        // Later the lead angle is passed to Math.Cos in the f_hs fallback, which takes
	        // radians.
	        double localReferenceLeadAngleGammam1 = calcData.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1; 

            // Each NaN or infinite geometry value is replaced by zero, so lookups and formulas
            // receive a finite number instead of propagating NaN into every tolerance.
            if (double.IsNaN(referenceDiameterDm.Worm) || double.IsInfinity(referenceDiameterDm.Worm)) 
            { 
		        referenceDiameterDm.Worm = 0; 
            }

            // A zero wheel diameter makes the square-root and cube-root terms of the fallbacks
            // vanish and turns the b2R/d2 ratio in epsilon[Beta]e into a division by zero.
            if (double.IsNaN(referenceDiameterDm.Wheel) || double.IsInfinity(referenceDiameterDm.Wheel)) 
            { 
		        referenceDiameterDm.Wheel = 0; 
            }

	        // A zero worm start count makes epsilon[Beta]e zero, which selects Table 9 row 0.
	        if (double.IsNaN(teethNumberZ.Worm) || double.IsInfinity(teethNumberZ.Worm)) 
            { 
		        teethNumberZ.Worm = 0; 
            }

            // A zero wheel tooth count leads to k = round(0 / 6) = 0 below, and Math.Pow(0, -0.6)
            // in the f_zk formula then yields positive infinity.
            if (double.IsNaN(teethNumberZ.Wheel) || double.IsInfinity(teethNumberZ.Wheel)) 
            { 
		        teethNumberZ.Wheel = 0; 
            }

			if (double.IsNaN(localAxialModuleMx1) || double.IsInfinity(localAxialModuleMx1)) 
            { 
		        localAxialModuleMx1 = 0; 
            }

	        if (double.IsNaN(localCentreDistanceA) || double.IsInfinity(localCentreDistanceA)) 
            { 
		        localCentreDistanceA = 0; 
            }

            if (double.IsNaN(localTransversePitch_pt2) || double.IsInfinity(localTransversePitch_pt2)) 
            { 
		        localTransversePitch_pt2 = 0; 
            }

            if (double.IsNaN(localWheelRimWidthB2R) || double.IsInfinity(localWheelRimWidthB2R)) 
            { 
		        localWheelRimWidthB2R = 0; 
            }

            if (double.IsNaN(localReferenceLeadAngleGammam1) || double.IsInfinity(localReferenceLeadAngleGammam1)) 
            { 
		        localReferenceLeadAngleGammam1 = 0; 
            }

	        // The enum-to-int casts produce the integer keys expected by Tables 17, 18 and 20.
	        int localBacklashAccuracy = (int)backlashAccuracy; 
            int localCouplingAccuracyGrade = (int)accuracyGradeCoupling; 
            // These locals only receive the out results of TryGetValue, and each is read only
            // inside the success branch of its own lookup.
            double localParameterFrFromGost;
            double localParameterFcFromGost;
            double localParameterFdoubleDashiFromGost;
            double localParameterFpcFromGost;
            double localParameterFpFromGost;
            double localParameter_fpTFromGost;
            double localParameter_ffPrimeFromGost;
            double localParameter_fdoubleDashiFromGost;
            double localParameter_fzzoFromGost;
            double localParameter_fzkFromGost;
            double localParameterFhsFromGost;
            double localParameterFhFromGost;
            double localParameterFhkFromGost;
            double localParameterFPxFromGost;
            double localParameterFPxkFromGost;
            double localParameterFf1FromGost;
            double localParameterFrPrimeFromGost;
            double localParameterFaReducedFromGost;
            double localParameterFxFromGost;
            double localParameterFsummFromGost;
            double localParameterEjNMinFromGost;
            double localParameterEssFromGost;
            double localParameterTsFromGost;

            // The two E_ss parts, and the flags that record which of Tables 18 and 19 matched, are
            // reset again right before they are used in the backlash step.
            double upperEssA = 0;
            double lowerEssB = 0;
            bool firstConditionAccepted = false;
            bool secondConditionAccepted = false;
            // Holds the pressure-angle correction factor. It is recomputed at each of the three
            // places that apply it: f_i'', f_r and f_a.
            double ParCorrectionByPressureAngle;

			// Рассчитываем F_r [мкм]
			if ( standardValuesLoader.Gost3675Table5.TryGetValue(
				accuracyGradeKinematics, // Степень точности кинематики
				"F_r", // Наименование того, что ищется
				localAxialModuleMx1, // Модуль передачи
				referenceDiameterDm.Wheel, // Делительный диаметр червячного колеса, мм.
				out localParameterFrFromGost, // Ссылка на переменную, где всё это сохранится.
				false, true ) )
			{ 
				// A hit in Table 5 for the kinematic grade, module and wheel diameter gives F_r
				// directly and marks it as taken from the standard.
				accuracyParametersGost.Kinematics.ParameterFr.Value = localParameterFrFromGost;
				accuracyParametersGost.Kinematics.ParameterFr.IsByStandard = true;
			} 
            else
            { // В противном случае считаем
                // The fallback F_r is the smaller of two Annex 2 Table 1 formulas for the
                // kinematic row: A*m + 0.25*A*sqrt(d2) + B with columns 2 and 3, and C*m +
                // 1.4*C*sqrt(d2) + D with columns 4 and 5. With m = 4 and d2 = 256 (sqrt 16), the
                // first gives 8A + B and the second 26.4C + D.
                double tmpValue1Fr = (
                                standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 2] *
                                localAxialModuleMx1
                                + 
                                0.25 * 
                                standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 2] *
                                Math.Sqrt(referenceDiameterDm.Wheel)
                                + 
                                standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 3]
                            );
                double tmpValue2Fr = (
                                    standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 4] *
                                    localAxialModuleMx1
                                    + 
                                    1.4 * 
                                    standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 4] *
                                    Math.Sqrt(referenceDiameterDm.Wheel)
                                    + 
                                    standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 5]
                                    );
                // On a tie the second formula is taken, which gives the same number.
                if (tmpValue1Fr < tmpValue2Fr)
                { 
                    accuracyParametersGost.Kinematics.ParameterFr.Value = tmpValue1Fr; 
                } 
                else 
                { 
                    accuracyParametersGost.Kinematics.ParameterFr.Value = tmpValue2Fr; 
                }

                accuracyParametersGost.Kinematics.ParameterFr.IsByStandard = false;
            }

	        // The override is applied after both branches, so a user F_r also becomes the base for
	        // the fallback F_i'', the grade-difference shift, f_zk and the T_s lookup below. Its
	        // IsByStandard flag keeps the value set by the lookup.
	        if (accuracyLocalParam.Results.ParameterFr.UseValue) 
			{ 
				accuracyParametersGost.Kinematics.ParameterFr.Value = accuracyLocalParam.Results.ParameterFr.Value; 
			}

	        if ( standardValuesLoader.Gost3675Table5.TryGetValue(
		        accuracyGradeKinematics, "F_c", localAxialModuleMx1, referenceDiameterDm.Wheel, out localParameterFcFromGost, false, true ) )
	        {
		        accuracyParametersGost.Kinematics.ParameterFc.Value = localParameterFcFromGost;
		        accuracyParametersGost.Kinematics.ParameterFc.IsByStandard = true;
	        }
	        else
	        {
		        // The fallback is F_c = A*cbrt(d2) + B*d2, with columns 12 and 13 of the kinematic
		        // row. For d2 = 125 this gives 5A + 125B.
		        accuracyParametersGost.Kinematics.ParameterFc.Value = 
							standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 12] 
							* Math.Pow(referenceDiameterDm.Wheel, 1.0 / 3) 
							+ standardValuesLoader.Gost3675Annex2Table1[accuracyGradeKinematics - 1, 13] 
							* referenceDiameterDm.Wheel;

                accuracyParametersGost.Kinematics.ParameterFc.IsByStandard = false;
	        }

            // Редактирование ParameterFcFromGost
	        if (accuracyLocalParam.Results.ParameterFc.UseValue)
	        {
		        accuracyParametersGost.Kinematics.ParameterFc.Value = accuracyLocalParam.Results.ParameterFc.Value;
	        }

			// Расчет F_i'' [мкм]
			if ( standardValuesLoader.Gost3675Table5.TryGetValue(
				accuracyGradeKinematics, "F_doubledash_i", localAxialModuleMx1, referenceDiameterDm.Wheel, out localParameterFdoubleDashiFromGost, false, true ) ) 
			{
				accuracyParametersGost.Kinematics.ParameterFdoubleDashi.Value = localParameterFdoubleDashiFromGost; 
				accuracyParametersGost.Kinematics.ParameterFdoubleDashi.IsByStandard = true; 
			} 
            else
            {
                // Without a table value, F_i'' is taken as 1.4 times the current F_r, including an
                // overridden F_r. For F_r = 50 µm that gives 70 µm.
                accuracyParametersGost.Kinematics.ParameterFdoubleDashi.Value = 1.4 * 
                                                                         accuracyParametersGost.Kinematics
                                                                             .ParameterFr.Value;
                accuracyParametersGost.Kinematics.ParameterFdoubleDashi.IsByStandard = false;
            }

	        // When the wheel's smoothness grade differs from its kinematic grade, F_i'' is shifted
	        // by the current F_r minus the Table 5 F_r found for the smoothness grade. With F_r =
	        // 50 and a smoothness-grade F_r of 40, F_i'' grows by 10. If that second lookup
	        // misses, no shift is made.
	        if (accuracyGradeKinematics != accuracyGradeSmoothWheel)
	        {
		        if ( standardValuesLoader.Gost3675Table5.TryGetValue( accuracyGradeSmoothWheel,
						"F_r", localAxialModuleMx1, referenceDiameterDm.Wheel,
						out double localParameterFrSec, false, true ) )
		        {
			        accuracyParametersGost.Kinematics.ParameterFdoubleDashi.Value +=
						        accuracyParametersGost.Kinematics.ParameterFr.Value - localParameterFrSec;
		        }
	        }

	        // A user F_i'' replaces the value entirely, including any shift applied above.
	        if (accuracyLocalParam.Results.ParameterFdoubleDashi.UseValue)
	        {
		        accuracyParametersGost.Kinematics.ParameterFdoubleDashi.Value =
						accuracyLocalParam.Results.ParameterFdoubleDashi.Value;
	        }

            // Определяем число k.
            accuracyParametersGost.Kinematics.KParameterWheel = 
                (int)Math.Round(teethNumberZ.Wheel / 6.0);
            // k = round(z2 / 6) uses Math.Round's default banker's rounding. So z2 = 40 gives
            // 6.67, rounded to 7; z2 = 15 gives 2.5, rounded to 2; and z2 = 21 gives 3.5, rounded
            // to 4. When flagged, the user's k replaces it.
            if(localKUseValue)
            {
                accuracyParametersGost.Kinematics.KParameterWheel = localK;
            }

            // Расчитываем parameter_fPzk(fPzk)
            double parameterFpk = localTransversePitch_pt2 * 
                         accuracyParametersGost.Kinematics.KParameterWheel;
            // The length spanned by k pitches, pt2 times k, is the second key for Table 6. For pt2
            // = 12.566 mm and k = 7 it is about 87.96 mm. The fallback is F_pk = 0.8*A*sqrt(L) +
            // B, with columns 0 and 1 of the kinematic row.
            if ( standardValuesLoader.Gost3675Table6.TryGetValue(
                accuracyGradeKinematics,
                "F_pk",
                localAxialModuleMx1,
                parameterFpk,
                out localParameterFpcFromGost,
                false, true ) ) 
			{ 
				accuracyParametersGost.Kinematics.ParameterFpk.Value = localParameterFpcFromGost; 
				accuracyParametersGost.Kinematics.ParameterFpk.IsByStandard = true; 
			} 
            else 
			{ 
				accuracyParametersGost.Kinematics.ParameterFpk.Value = (
                                                        0.8 * 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeKinematics - 1, 0] *
                                                        Math.Sqrt(parameterFpk)
                                                        + 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeKinematics - 1, 1]
                                                    ); 
				accuracyParametersGost.Kinematics.ParameterFpk.IsByStandard = false; 
			}

	        if (accuracyLocalParam.Results.ParameterFpk.UseValue) 
			{ 
				accuracyParametersGost.Kinematics.ParameterFpk.Value = accuracyLocalParam.Results.ParameterFpk.Value; 
			}

            // The Table 6 key here is half the wheel's reference circumference, π/2 times d2,
            // about 402.1 mm for d2 = 256, looked up under the name "F_pk". The fallback
            // A*sqrt(d2) + B takes the square root of the diameter d2, with columns 0 and 1.
            double parameterFp = (Math.PI / 2) * referenceDiameterDm.Wheel;
            if ( standardValuesLoader.Gost3675Table6.TryGetValue(
                accuracyGradeKinematics,
                "F_pk",
                localAxialModuleMx1,
                parameterFp,
                out localParameterFpFromGost,
                false, true ) ) 
			{ 
				accuracyParametersGost.Kinematics.ParameterFp.Value = localParameterFpFromGost; 
				accuracyParametersGost.Kinematics.ParameterFp.IsByStandard = true; 
			} 
            else 
			{ 
				accuracyParametersGost.Kinematics.ParameterFp.Value = (
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeKinematics - 1, 0] *
                                                        Math.Sqrt(referenceDiameterDm.Wheel)
                                                        + 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeKinematics - 1, 1]
                                                    ); 
				accuracyParametersGost.Kinematics.ParameterFp.IsByStandard = false; 
			}

	        if (accuracyLocalParam.Results.ParameterFp.UseValue) 
			{ 
				accuracyParametersGost.Kinematics.ParameterFp.Value = accuracyLocalParam.Results.ParameterFp.Value; 
			}

			// Расчитываем parameter_fPt
			if ( standardValuesLoader.Gost3675Table7.TryGetValue(
				accuracyGradeSmoothWheel,
				"f_Pt",
				localAxialModuleMx1,
				referenceDiameterDm.Wheel,
				out localParameter_fpTFromGost,
				false, true ) ) 
			{ 
				// The wheel smoothness parameters f_Pt, f_f2 and f_i'' are looked up in Table 7 by
				// the wheel smoothness grade, the module and the wheel diameter.
				accuracyParametersGost.Smooth.Parameter_fPt.Value = localParameter_fpTFromGost; 
				accuracyParametersGost.Smooth.Parameter_fPt.IsByStandard = true; 
			} 
            else 
			{ 
				// The fallback is f_Pt = A*m + 0.25*A*sqrt(d2) + B, with columns 6 and 7 of the
				// smoothness row. For m = 4 and d2 = 256 this gives 8A + B.
				accuracyParametersGost.Smooth.Parameter_fPt.Value = (
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 6] *
                                                        localAxialModuleMx1
                                                        + 
                                                        0.25 * 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 6] *
                                                        Math.Sqrt(referenceDiameterDm.Wheel)
                                                        + 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 7]
                                                    ); 
				accuracyParametersGost.Smooth.Parameter_fPt.IsByStandard = false; 
			}

	        if (accuracyLocalParam.Results.Parameter_fPt.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fPt.Value = accuracyLocalParam.Results.Parameter_fPt.Value;
	        }

			// Расчитываем parameter_ff''(ff'')
			if ( standardValuesLoader.Gost3675Table7.TryGetValue(
				accuracyGradeSmoothWheel,
				"f_f2",
				localAxialModuleMx1,
				referenceDiameterDm.Wheel,
				out localParameter_ffPrimeFromGost,
				false, true ) ) 
			{ 
				accuracyParametersGost.Smooth.Parameter_ff2.Value = localParameter_ffPrimeFromGost; 
				accuracyParametersGost.Smooth.Parameter_ff2.IsByStandard = true; 
			} 
            else 
			{ 
				// The fallback f_f2 grows linearly with d2: A*m + 0.0125*A*d2 + B, with columns 8
				// and 9. For m = 4 and d2 = 256 this gives 7.2A + B.
				accuracyParametersGost.Smooth.Parameter_ff2.Value = (
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 8] *
                                                        localAxialModuleMx1
                                                        + 
                                                        0.0125 * 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 8] *
                                                        referenceDiameterDm.Wheel
                                                        + 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 9]
                                                    ); 
				accuracyParametersGost.Smooth.Parameter_ff2.IsByStandard = false; 
			}

	        if (accuracyLocalParam.Results.Parameter_ff2.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_ff2.Value = accuracyLocalParam.Results.Parameter_ff2.Value; 
			}

			// Расчитываем parameter_fi''(fi'')
			if ( standardValuesLoader.Gost3675Table7.TryGetValue(
				accuracyGradeSmoothWheel,
				"f_doubledash_i",
				localAxialModuleMx1,
				referenceDiameterDm.Wheel,
				out localParameter_fdoubleDashiFromGost,
				false, true ) ) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fdoubledashi.Value = localParameter_fdoubleDashiFromGost; 
				accuracyParametersGost.Smooth.Parameter_fdoubledashi.IsByStandard = true; 
			} 
            else 
			{ 
				// The fallback f_i'' has the same shape as f_Pt but uses columns 10 and 11.
				accuracyParametersGost.Smooth.Parameter_fdoubledashi.Value = (
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 10] *
                                                        localAxialModuleMx1
                                                        + 
                                                        0.25 * 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 10] *
                                                        Math.Sqrt(referenceDiameterDm.Wheel)
                                                        + 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeSmoothWheel - 1, 11]
                                                    ); 
				accuracyParametersGost.Smooth.Parameter_fdoubledashi.IsByStandard = false; 
			}

            // The test compares the standardized input's pressure angle with exactly 20, while the
            // factor itself comes from the basic rack's PressureAngle_Alfa. The factor scales
            // table and fallback values alike, before any user override. CorrectionByPressureAngle
            // returns sin 20° divided by Math.Sin of its argument, so an angle of π/6 (sine 0.5)
            // gives a factor of about 0.684.
            if ((double)wormGear.Input.StandardizedInput.PressureAngle != 20)
			{ 
	            ParCorrectionByPressureAngle =
		            AccuracySmoothOperationGost.CorrectionByPressureAngle(calcData.WormStandardGeometricalParameters
			            .BasicRackGost.PressureAngle_Alfa);
				accuracyParametersGost.Smooth.Parameter_fdoubledashi.Value *= ParCorrectionByPressureAngle;
			}

	        // A user f_i'' is applied after the correction, so the correction does not scale it.
	        if (accuracyLocalParam.Results.Parameter_fdoubledashi.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fdoubledashi.Value =
						accuracyLocalParam.Results.Parameter_fdoubledashi.Value; 
			}

			// Расчитываем критерий контакта, epsilon[Beta]e.
			accuracyParametersGost.Contact.ContactPatchInPercent = AccuracyContactGost.ContactPatchInPercentCalc(
	            standardValuesLoader, accuracyGradeContact);
			
			// epsilon[Beta]e = (patch% / 100) * (b2R / d2) * z1 / π. The patch percentage comes
			// from Table 15 column 2 for contact grades up to 10: grades 4–5, 6–7, 8–9 and 10 map
			// to rows 1–4, and lower grades map to row 0. Above grade 10 the percentage is 30.
			// Example: 60%, b2R = 40, d2 = 160 and z1 = 2 give 0.6 * 0.25 * 2 / π ≈ 0.095.
			double numbersEpsilonBetaE = (
				(0.01 * accuracyParametersGost.Contact.ContactPatchInPercent)
			    * 
				((localWheelRimWidthB2R) / (referenceDiameterDm.Wheel))
			    * 
				(teethNumberZ.Worm) / Math.PI
			);

			// Определим степень точности по fzz(o)
			int accuracyGradeByFzz0 = AccuracySmoothOperationGost.AccuracyGradeByfzz0Calc(
	            standardValuesLoader, accuracyGradeSmoothWheel, numbersEpsilonBetaE);

	        // Расчитываем fzz(o) по ГОСТ 3675
	        if ( standardValuesLoader.Gost3675Table8.TryGetValue(
		        accuracyGradeByFzz0,
		        "f_zz0",
		        localAxialModuleMx1,
		        teethNumberZ.Wheel,
		        out localParameter_fzzoFromGost,
		        false, true ) ) 
	        { 
				// The f_zz0 lookup uses the grade chosen by AccuracyGradeByfzz0Calc, with the
				// wheel tooth count z2 as key. That method picks a Table 9 row from
				// epsilon[Beta]e: up to 0.45 (or NaN) gives row 0, (0.45, 0.58] gives row 1,
				// (0.58, 0.67] gives row 2, and above 0.67 gives row 4. For smoothness grades 3 to
				// 8 the column is the grade minus 3; grades 1–2 give 1 and grades above 8 give 9.
				accuracyParametersGost.Smooth.Parameter_fzzo.Value = localParameter_fzzoFromGost; 
		        accuracyParametersGost.Smooth.Parameter_fzzo.IsByStandard = true; 
	        } 
            else 
			{ 
				// On a miss f_zz0 is simply 0, with no formula. This zero then flows into F_i'o
				// and into the fallback f_hs.
				accuracyParametersGost.Smooth.Parameter_fzzo.Value = 0; 
		        accuracyParametersGost.Smooth.Parameter_fzzo.IsByStandard = false; 
	        }

	        if (accuracyLocalParam.Results.Parameter_fzzo.UseValue) 
	        { 
		        accuracyParametersGost.Smooth.Parameter_fzzo.Value = 
					accuracyLocalParam.Results.Parameter_fzzo.Value; 
	        }

			// Расчитываем parameter_fzk(f'zk)
	        if (localAxialModuleMx1 <= 6.3)
	        {
		        // f_zk has two Table 10 variants split at module 6.3, with 6.3 itself going to the
		        // first. Both are keyed by z2 and d2 under the name "f_zkr".
		        if ( standardValuesLoader.Gost3675Table10ModuleVariant1.TryGetValue(
			        accuracyGradeSmoothWheel,
			        "f_zkr",
			        teethNumberZ.Wheel,
			        referenceDiameterDm.Wheel,
			        out localParameter_fzkFromGost,
			        false, true ) ) 
				{ 
					accuracyParametersGost.Smooth.Parameter_fzk.Value = localParameter_fzkFromGost; 
			        accuracyParametersGost.Smooth.Parameter_fzk.IsByStandard = true; 
				} 
		        else 
				{ 
					// The fallback is f_zk = (k^-0.6 + 0.13) * F_r, using the current k and F_r.
					// For k = 7 the factor is about 0.311 + 0.13 = 0.441, so F_r = 50 gives about
					// 22 µm.
					accuracyParametersGost.Smooth.Parameter_fzk.Value = 
						AccuracySmoothOperationGost.Parameter_fzkCalulation(
				            accuracyParametersGost.Kinematics.KParameterWheel,  
				            accuracyParametersGost.Kinematics.ParameterFr.Value);
			        accuracyParametersGost.Smooth.Parameter_fzk.IsByStandard = false; 
				}
	        }
	        else
	        {
		        if ( standardValuesLoader.Gost3675Table10ModuleVariant2.TryGetValue(
			        accuracyGradeSmoothWheel,
			        "f_zkr",
			        teethNumberZ.Wheel,
			        referenceDiameterDm.Wheel,
			        out localParameter_fzkFromGost,
			        false, true ) ) 
				{ 
					accuracyParametersGost.Smooth.Parameter_fzk.Value = localParameter_fzkFromGost; 
			        accuracyParametersGost.Smooth.Parameter_fzk.IsByStandard = true; 
				} 
		        else 
				{ 
					// This is the same formula fallback as in the branch for modules up to 6.3.
					accuracyParametersGost.Smooth.Parameter_fzk.Value = 
						AccuracySmoothOperationGost.Parameter_fzkCalulation(
				            accuracyParametersGost.Kinematics.KParameterWheel,  
				            accuracyParametersGost.Kinematics.ParameterFr.Value);
			        accuracyParametersGost.Smooth.Parameter_fzk.IsByStandard = false; 
				}
	        }

			if (accuracyLocalParam.Results.Parameter_fzk.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fzk.Value = accuracyLocalParam.Results.Parameter_fzk.Value; 
			}

			// Расчет F_hs [мкм]
			if ( standardValuesLoader.Gost3675Table11.TryGetValue( accuracyGradeSmoothWorm,
					"f_hs", 1, localAxialModuleMx1, out localParameterFhsFromGost, false, true ) ) 
			{ 
				// The worm smoothness parameters f_hs, f_h, f_hk, f_Px, f_Pxk and f_f1 are read
				// from Table 11 by the worm smoothness grade, with a constant 1 as the first key
				// and the module as the second.
				accuracyParametersGost.Smooth.Parameter_fhs.Value = localParameterFhsFromGost; 
				accuracyParametersGost.Smooth.Parameter_fhs.IsByStandard = true;
			} 
            else 
			{ 
				// The fallback is f_hs = f_zz0 * cos(gamma_m1) / sqrt(3), so it depends on f_zz0,
				// including its override, having been set above. For f_zz0 = 20 and gamma = 0.1
				// rad it is about 11.5 µm; a zero f_zz0 gives 0.
				accuracyParametersGost.Smooth.Parameter_fhs.Value = (
	                accuracyParametersGost.Smooth.Parameter_fzzo.Value *
	                Math.Cos(localReferenceLeadAngleGammam1) / Math.Sqrt(3));
				accuracyParametersGost.Smooth.Parameter_fhs.IsByStandard = false;
			} 

	        // Редактирование ParameterFhsFromGost
			if (accuracyLocalParam.Results.Parameter_fhs.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fhs.Value = accuracyLocalParam.Results.Parameter_fhs.Value; 
			}

			// Расчет F_h [мкм]
			if ( standardValuesLoader.Gost3675Table11.TryGetValue(accuracyGradeSmoothWorm,
					"f_h", 1, localAxialModuleMx1, out localParameterFhFromGost, false, true ) ) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fh.Value = localParameterFhFromGost; 
				accuracyParametersGost.Smooth.Parameter_fh.IsByStandard = true;
			} 
            else
            {
                // Worm grade 1 falls back to 0 instead of reading Annex 2 Table 2. Other grades
                // use A*m + B, with columns 0 and 1 of row grade minus 1.
                if (accuracyGradeSmoothWorm != 1)
                {
                    accuracyParametersGost.Smooth.Parameter_fh.Value = (
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 0] *
                        localAxialModuleMx1
                        +
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 1]
                    );
                }
                else
                {
                    accuracyParametersGost.Smooth.Parameter_fh.Value = 0;
                }
            
                accuracyParametersGost.Smooth.Parameter_fh.IsByStandard = false;
			} 

	        // Редактирование ParameterFhFromGost
			if (accuracyLocalParam.Results.Parameter_fh.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fh.Value = accuracyLocalParam.Results.Parameter_fh.Value; 
			}

			// Расчет F_hk [мкм]
			if ( standardValuesLoader.Gost3675Table11.TryGetValue(accuracyGradeSmoothWorm,
				"f_hk", 1, localAxialModuleMx1, out localParameterFhkFromGost, false, true ) ) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fhk.Value = localParameterFhkFromGost; 
		        accuracyParametersGost.Smooth.Parameter_fhk.IsByStandard = true; 
			} 
            else 
			{
                if (accuracyGradeSmoothWorm != 1)
                {
                    // The f_hk fallback uses columns 2 and 3, with the same zero for grade 1.
                    accuracyParametersGost.Smooth.Parameter_fhk.Value = (
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 2] *
                        localAxialModuleMx1
                        +
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 3]
                    );
                }
                else
                {
                    accuracyParametersGost.Smooth.Parameter_fhk.Value = 0;
                }

                accuracyParametersGost.Smooth.Parameter_fhk.IsByStandard = false;
			} 

	        // Редактирование ParameterFhkFromGost
			if (accuracyLocalParam.Results.Parameter_fhk.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fhk.Value = accuracyLocalParam.Results.Parameter_fhk.Value; 
			}

			// Расчет fPx [мкм]
			if ( standardValuesLoader.Gost3675Table11.TryGetValue(accuracyGradeSmoothWorm,
				"f_Px", 1, localAxialModuleMx1, out localParameterFPxFromGost, false, true ) ) 
			{
	            accuracyParametersGost.Smooth.Parameter_fPx.Value = localParameterFPxFromGost;
			    accuracyParametersGost.Smooth.Parameter_fPx.IsByStandard = true;
			} 
            else 
            { 
                if (accuracyGradeSmoothWorm != 1)
                {
                    // The f_Px fallback uses columns 4 and 5, with the same zero for grade 1.
                    accuracyParametersGost.Smooth.Parameter_fPx.Value = (
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 4] *
                        localAxialModuleMx1
                        +
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 5]
                    );
                }
                else
                {
                    accuracyParametersGost.Smooth.Parameter_fPx.Value = 0;
                }

				accuracyParametersGost.Smooth.Parameter_fPx.IsByStandard= false;
	        }

			if (accuracyLocalParam.Results.Parameter_fPx.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fPx.Value = accuracyLocalParam.Results.Parameter_fPx.Value; 
			}

			// Расчет f_Pxk [мкм]
			if ( standardValuesLoader.Gost3675Table11.TryGetValue(accuracyGradeSmoothWorm,
				"f_Pxk", 1, localAxialModuleMx1, out localParameterFPxkFromGost, false, true ) ) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fPxk.Value = localParameterFPxkFromGost; 
		        accuracyParametersGost.Smooth.Parameter_fPxk.IsByStandard = true; 
			} 
            else 
			{
                if (accuracyGradeSmoothWorm != 1)
                {
                    // The f_Pxk fallback uses columns 6 and 7. This value, after its override,
                    // enters the E_ss fallback as 10 times f_Pxk.
                    accuracyParametersGost.Smooth.Parameter_fPxk.Value = (
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 6] *
                        localAxialModuleMx1
                        +
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 7]
                    );
                }
                else
                {
                    accuracyParametersGost.Smooth.Parameter_fPxk.Value = 0;
                }

                accuracyParametersGost.Smooth.Parameter_fPxk.IsByStandard = false;
			} 

	        // Редактирование ParameterFPxkFromGost
			if (accuracyLocalParam.Results.Parameter_fPxk.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fPxk.Value = accuracyLocalParam.Results.Parameter_fPxk.Value; 
			}

			// Расчитываем f_f1 [мкм]
			if ( standardValuesLoader.Gost3675Table11.TryGetValue(accuracyGradeSmoothWorm,
				"f_f1", 1, localAxialModuleMx1, out localParameterFf1FromGost, false, true ) ) 
			{ 
				accuracyParametersGost.Smooth.Parameter_ff1.Value = localParameterFf1FromGost; 
				accuracyParametersGost.Smooth.Parameter_ff1.IsByStandard = true; 
			} 
            else 
			{
                if (accuracyGradeSmoothWorm != 1)
                {
                    // The f_f1 fallback uses columns 8 and 9, with the same zero for grade 1.
                    accuracyParametersGost.Smooth.Parameter_ff1.Value = (
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 8] *
                        localAxialModuleMx1
                        +
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 9]
                    );
                }
                else
                {
                    accuracyParametersGost.Smooth.Parameter_ff1.Value = 0;
                }

                accuracyParametersGost.Smooth.Parameter_ff1.IsByStandard = false;
			} 

			if (accuracyLocalParam.Results.Parameter_ff1.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_ff1.Value = accuracyLocalParam.Results.Parameter_ff1.Value; 
			}

			// Расчитываем f_'r [мкм]
			if ( standardValuesLoader.Gost3675Table12.TryGetValue(accuracyGradeSmoothWorm,
					"f_rr", localAxialModuleMx1, referenceDiameterDm.Worm,
					out localParameterFrPrimeFromGost, false, true ) ) 
			{ 
				// f_r is looked up in Table 12 by the module and the worm's reference diameter d1.
				accuracyParametersGost.Smooth.Parameter_fr.Value = localParameterFrPrimeFromGost; 
				accuracyParametersGost.Smooth.Parameter_fr.IsByStandard = true; 
			} 
            else 
			{
                if (accuracyGradeSmoothWorm != 1)
                {
                    // The fallback is f_r = A*d1 + B, with columns 10 and 11, so it is linear in
                    // the worm diameter; grade 1 gives 0.
                    accuracyParametersGost.Smooth.Parameter_fr.Value = (
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 10] *
                        referenceDiameterDm.Worm
                        +
                        standardValuesLoader.Gost3675Annex2Table2[accuracyGradeSmoothWorm - 1, 11]
                    );
                }
                else
                {
                    accuracyParametersGost.Smooth.Parameter_fr.Value = 0;
                }

                accuracyParametersGost.Smooth.Parameter_fr.IsByStandard = false;
			} 

			// f_r gets the same pressure-angle scaling as f_i'', applied to table and fallback
			// values before the override.
			if ((double)wormGear.Input.StandardizedInput.PressureAngle != 20)
			{ 
	            ParCorrectionByPressureAngle =
		            AccuracySmoothOperationGost.CorrectionByPressureAngle(
			            calcData.WormStandardGeometricalParameters.BasicRackGost.PressureAngle_Alfa);
				accuracyParametersGost.Smooth.Parameter_fr.Value *= ParCorrectionByPressureAngle;
			}

	        if (accuracyLocalParam.Results.Parameter_fr.UseValue) 
			{ 
				accuracyParametersGost.Smooth.Parameter_fr.Value = accuracyLocalParam.Results.Parameter_fr.Value; 
			}

            // Расчитываем F_i'
            accuracyParametersGost.Kinematics.ParameterFdashi.Value = accuracyParametersGost.Kinematics.ParameterFp.Value 
                + accuracyParametersGost.Smooth.Parameter_ff2.Value;

            // Проверки для нахождения gost3675ParameterFdashiIsByStandard
            if (accuracyGradeKinematics <= 5)
            {
                // F_i' = F_p + f_f2, using both after their overrides; it is never looked up, and
                // its IsByStandard flag is derived from ranges instead. Grades up to 5 count as
                // standard for modules 1 to 10, grade 6 for modules 1 to 16, and grades 7 and 8
                // for modules 1 to 25, each with d2 at most 6300. Grades above 8 never count as
                // standard.
                if (localAxialModuleMx1 >= 1 && localAxialModuleMx1 <= 10 && referenceDiameterDm.Wheel <= 6300)
                {
                    accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = true;
                }
                else
                {
                    accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = false;
                }
            }

            if (accuracyGradeKinematics == 6)
            {
                if (localAxialModuleMx1 >= 1 && localAxialModuleMx1 <= 16 && referenceDiameterDm.Wheel <= 6300)
                {
                    accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = true;
                }
                else
                {
                    accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = false;
                }
            }

            if (accuracyGradeKinematics == 7 || accuracyGradeKinematics == 8)
            {
                if (localAxialModuleMx1 >= 1 && localAxialModuleMx1 <= 25 && referenceDiameterDm.Wheel <= 6300)
                {
                    accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = true;
                }
                else
                {
                    accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = false;
                }
            }

            if (accuracyGradeKinematics > 8)
            {
                accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = false;
            }

            // Тоже проверки
            if (!accuracyParametersGost.Kinematics.ParameterFp.IsByStandard
                || !accuracyParametersGost.Smooth.Parameter_ff2.IsByStandard)
            {
                // Even within range, F_i' counts as standard only when both of its terms came from
                // tables. For example, m = 12 at grade 6 with both terms tabulated is standard,
                // but at grade 5 it is not.
                accuracyParametersGost.Kinematics.ParameterFdashi.IsByStandard = false;
            }

	        // The override replaces only the value; the standard flag derived above stays as set.
	        if (accuracyLocalParam.Results.ParameterFdashi.UseValue)
	        {
		        accuracyParametersGost.Kinematics.ParameterFdashi.Value = accuracyLocalParam.Results.ParameterFdashi.Value;
	        }

	        // Расчитываем F_i'o
	        accuracyParametersGost.Kinematics.ParameterFdashio.Value = accuracyParametersGost.Kinematics
		        .ParameterFp.Value + accuracyParametersGost.Smooth.Parameter_fzzo.Value;

	        // Проверки для нахождения gost3675ParameterFdashiIsByStandard
	        if (accuracyParametersGost.Kinematics.ParameterFp.IsByStandard 
		        && accuracyParametersGost.Smooth.Parameter_fzzo.IsByStandard)
	        {
		        // F_i'o = F_p + f_zz0 is standard only when both terms are. A zero f_zz0 from a
		        // missed lookup leaves F_i'o equal to F_p and not standard.
		        accuracyParametersGost.Kinematics.ParameterFdashio.IsByStandard = true;
	        }
	        else
	        {
		        accuracyParametersGost.Kinematics.ParameterFdashio.IsByStandard = false;
	        }

	        if (accuracyLocalParam.Results.ParameterFdashio.UseValue)
	        {
		        accuracyParametersGost.Kinematics.ParameterFdashio.Value =
			        accuracyLocalParam.Results.ParameterFdashio.Value;
	        }

            // Расчитываем parameterFaReduced
            if ( standardValuesLoader.Gost3675Table13.TryGetValue(
                accuracyGradeContact,
                "f_ra",
                1,
                localCentreDistanceA,
                out localParameterFaReducedFromGost,
                false, true ) ) 
			{ 
				// f_a, f_x and f_Σ use the contact grade as the first key and a constant 1 as the
				// second; f_a and f_x use the centre distance a as the third key.
				accuracyParametersGost.Contact.Parameter_fa.Value = localParameterFaReducedFromGost; 
				accuracyParametersGost.Contact.Parameter_fa.IsByStandard = true; 
			} 
            else 
			{ 
				// The fallback is f_a = A*cbrt(a), with column 14 of the contact row. For a = 125
				// mm this gives 5A. The pressure-angle correction below scales table values too.
				accuracyParametersGost.Contact.Parameter_fa.Value = (
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeContact - 1, 14] *
														Math.Pow(localCentreDistanceA, 1.0 / 3)
                                                    ); 
				accuracyParametersGost.Contact.Parameter_fa.IsByStandard = false; 
			}

			if ((double)wormGear.Input.StandardizedInput.PressureAngle != 20)
			{ 
	            ParCorrectionByPressureAngle =
		            AccuracySmoothOperationGost.CorrectionByPressureAngle(
			            calcData.WormStandardGeometricalParameters.BasicRackGost.PressureAngle_Alfa);
				accuracyParametersGost.Contact.Parameter_fa.Value *= ParCorrectionByPressureAngle;
			}

	        if (accuracyLocalParam.Results.Parameter_fa.UseValue) 
			{ 
				accuracyParametersGost.Contact.Parameter_fa.Value = accuracyLocalParam.Results.Parameter_fa.Value;
	        }

			// Расчитываем fx [мкм]
	        if ( standardValuesLoader.Gost3675Table14.TryGetValue(
		        accuracyGradeContact,
				"f_xr",
		        1,
		        localCentreDistanceA,
		        out localParameterFxFromGost,
		        false, true ) ) 
			{ 
				accuracyParametersGost.Contact.Parameter_fx.Value = localParameterFxFromGost; 
		        accuracyParametersGost.Contact.Parameter_fx.IsByStandard = true; 
			} 
	        
			else 
			{ 
				// The fallback is f_x = A*cbrt(a), with column 15. Unlike f_a, f_x gets no
				// pressure-angle correction.
				accuracyParametersGost.Contact.Parameter_fx.Value = (
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeContact - 1, 15] *
														Math.Pow(localCentreDistanceA, 1.0 / 3)
                                                    ); 
		        accuracyParametersGost.Contact.Parameter_fx.IsByStandard = false; 
			}

			if (accuracyLocalParam.Results.Parameter_fx.UseValue) 
			{ 
				accuracyParametersGost.Contact.Parameter_fx.Value = accuracyLocalParam.Results.Parameter_fx.Value; 
			}

            // Расчитываем parameterfSumm
			if ( standardValuesLoader.Gost3675Table16.TryGetValue(accuracyGradeContact,
				"f_summr", 1, localWheelRimWidthB2R,
				out localParameterFsummFromGost, false, true ) ) 
			{ 
				// f_Σ is keyed by the rim width b2R, but its fallback A*m + B, with columns 16 and
				// 17, depends on the module instead.
				accuracyParametersGost.Contact.Parameter_fsumm.Value = localParameterFsummFromGost; 
				accuracyParametersGost.Contact.Parameter_fsumm.IsByStandard = true; 
			} 
            else 
			{ 
				accuracyParametersGost.Contact.Parameter_fsumm.Value = (
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeContact - 1, 16] *
														localAxialModuleMx1
                                                        + 
                                                        standardValuesLoader.Gost3675Annex2Table1[
                                                            accuracyGradeContact - 1, 17]
                                                    ); 
				accuracyParametersGost.Contact.Parameter_fsumm.IsByStandard = false; 
			}

	        if (accuracyLocalParam.Results.Parameter_fsumm.UseValue) 
			{ 
				accuracyParametersGost.Contact.Parameter_fsumm.Value = 
					accuracyLocalParam.Results.Parameter_fsumm.Value; 
	        }

			// Расчитываем j_n min [мкм] по табл 17
	        if ( standardValuesLoader.Gost3675Table17.TryGetValue(
		        localCouplingAccuracyGrade,
                "j_nmin",
		        1,
                localCentreDistanceA,
		        out localParameterEjNMinFromGost,
		        false, true ) ) 
			{ 
				// j_n min comes from Table 17 by coupling type and centre distance. On a miss it
				// is 0, with no formula, which then lowers both the E_ss fallback and E_ss2.
				accuracyParametersGost.Backlash.Parameter_jnmin.Value = localParameterEjNMinFromGost; 
		        accuracyParametersGost.Backlash.Parameter_jnmin.IsByStandard = true; 
			} 
	        else 
			{ 
				accuracyParametersGost.Backlash.Parameter_jnmin.Value = 0;
		        accuracyParametersGost.Backlash.Parameter_jnmin.IsByStandard = false; 
	        }

			if (accuracyLocalParam.Results.Parameter_jnmin.UseValue) 
			{ 
				accuracyParametersGost.Backlash.Parameter_jnmin.Value = accuracyLocalParam.Results.Parameter_jnmin.Value;
	        }

			// Рассчитываем бокового зазора EsS [мкм].
			localParameterEssFromGost = 0;
			upperEssA = 0;
			lowerEssB = 0;
			firstConditionAccepted = false;
			secondConditionAccepted = false;

	        // Вытаскиваем верхнее отклонение бокового зазора E выше S[мкм]
	        if (standardValuesLoader.Gost3675Table18.TryGetValue(localCouplingAccuracyGrade, 
		        "E_ss",1, localCentreDistanceA, out upperEssA, false, true))
	        {
				// E_ss by the standard is the sum of a coupling part from Table 18 (keyed by a)
				// and a worm-grade part from Table 19 (keyed by m and a).
				localParameterEssFromGost=upperEssA;
		        firstConditionAccepted = true;
	        }

	        if (standardValuesLoader.Gost3675Table19.TryGetValue(accuracyGradeSmoothWorm, "E_ss2",
		        localAxialModuleMx1, localCentreDistanceA, out lowerEssB, false, true))
	        {
				localParameterEssFromGost+=lowerEssB;
		        secondConditionAccepted = true;
	        }

	        // Both parts must be found. If only one lookup hits, its partial sum is discarded and
	        // the formula below is used instead.
	        if (firstConditionAccepted && secondConditionAccepted)
	        {
                accuracyParametersGost.Backlash.ParameterEss.Value= localParameterEssFromGost;
                accuracyParametersGost.Backlash.ParameterEss.IsByStandard = true;
	        }
	        else
	        {
		        // The fallback is E_ss = 1.06 * j_n min + sqrt(f_a^2 + (10 * f_Pxk)^2), using the
		        // final f_a and f_Pxk. For j_n min = 50, f_a = 30 and f_Pxk = 4 this gives 53 +
		        // sqrt(900 + 1600) = 103 µm.
		        localParameterEssFromGost = 1.06 * accuracyParametersGost.Backlash.Parameter_jnmin.Value
		                                    + Math.Sqrt(Math.Pow(accuracyParametersGost.Contact.Parameter_fa.Value, 2)
		                                              + Math.Pow(10 * accuracyParametersGost.Smooth.Parameter_fPxk.Value, 2));
		        accuracyParametersGost.Backlash.ParameterEss.Value= localParameterEssFromGost;
		        accuracyParametersGost.Backlash.ParameterEss.IsByStandard = false;
	        }

	       
	        // A user E_ss also drives E_si, E_ss2 and the worm's upper deviation below.
	        if (accuracyLocalParam.Results.ParameterEss.UseValue)
	        {
		        accuracyParametersGost.Backlash.ParameterEss.Value = accuracyLocalParam.Results.ParameterEss.Value;
	        }

	        // Расчитывем parameter_Ts
	        if ( standardValuesLoader.Gost3675Table20.TryGetValue(
		        localBacklashAccuracy,
		        "T_s",
		        1,
		        accuracyParametersGost.Kinematics.ParameterFr.Value,
		        out localParameterTsFromGost,
		        false, true ) )
	        {
				// T_s is looked up in Table 20 by backlash tolerance type, with the current F_r as
				// key, so a user F_r also changes T_s. On a miss,
				// AccuracyBacklashGost.ParameterTsCalc computes it from the same two inputs.
				accuracyParametersGost.Backlash.ParameterTs.Value = localParameterTsFromGost; 
		        accuracyParametersGost.Backlash.ParameterTs.IsByStandard = true; 
	        }
	        else
	        {
		        double correctionByMaxPermDeviationOfWheelToothThickness =
					AccuracyBacklashGost.ParameterTsCalc(
						backlashAccuracy,
						accuracyParametersGost.Kinematics.ParameterFr.Value);

				accuracyParametersGost.Backlash.ParameterTs.Value = (
                                                        correctionByMaxPermDeviationOfWheelToothThickness
                                                    ); 
		        accuracyParametersGost.Backlash.ParameterTs.IsByStandard = false; 
	        }

			if (accuracyLocalParam.Results.ParameterTs.UseValue) 
			{ 
				accuracyParametersGost.Backlash.ParameterTs.Value = accuracyLocalParam.Results.ParameterTs.Value;
	        }

			// Рассчитываем нижнее отклонение толщины витка [мкм].
			accuracyParametersGost.Backlash.ParameterEsi.Value = (
				accuracyParametersGost.Backlash.ParameterEss.Value + accuracyParametersGost.Backlash.ParameterTs.Value);
			// E_si = E_ss + T_s is always marked non-standard and has no user override. With E_ss
			// = 103 and T_s = 80 it is 183 µm.
			accuracyParametersGost.Backlash.ParameterEsi.IsByStandard = false;

			// Рассчитываем параметры Ess2 и Ts2 червячного колеса по ГОСТ.
			accuracyParametersGost.Backlash.ParameterEss2.Value = (
                accuracyParametersGost.Backlash.Parameter_jnmin.Value - accuracyParametersGost.Backlash.ParameterEss.Value
	        );
			// E_ss2 = j_n min − E_ss, clamped at zero. For j_n min = 50 and E_ss = 103 it would be
			// −53, so it becomes 0.
			if (accuracyParametersGost.Backlash.ParameterEss2.Value < 0)
			{
				accuracyParametersGost.Backlash.ParameterEss2.Value = 0;
			}

			// E_ss2 is always marked non-standard. A user value is applied after the clamp, so it
			// may be negative.
			accuracyParametersGost.Backlash.ParameterEss2.IsByStandard = false;
			if (accuracyLocalParam.Results.ParameterEss2.UseValue)
			{
				accuracyParametersGost.Backlash.ParameterEss2.Value = 
					accuracyLocalParam.Results.ParameterEss2.Value;
			}
			
            // The wheel's T_s2 copies the worm's T_s after that value's override, unless T_s2 is
            // overridden itself.
            accuracyParametersGost.Backlash.ParameterTs2.Value = accuracyParametersGost.Backlash.ParameterTs.Value;
			accuracyParametersGost.Backlash.ParameterTs2.IsByStandard = false;
			if (accuracyLocalParam.Results.ParameterTs2.UseValue)
			{
				accuracyParametersGost.Backlash.ParameterTs2.Value =
					accuracyLocalParam.Results.ParameterTs2.Value;
			}

			// Расчитываем параметр Esi2 червячного колеса по ГОСТ.
			accuracyParametersGost.Backlash.ParameterEsi2.Value =
				accuracyParametersGost.Backlash.ParameterEss2.Value +
				accuracyParametersGost.Backlash.ParameterTs2.Value;
			// E_si2 = E_ss2 + T_s2, using both after their overrides; E_si2 has no override of its
			// own.
			accuracyParametersGost.Backlash.ParameterEsi2.IsByStandard = false;

			// Расчитываем отклонения толщины зуба по нормали [мм]
			accuracyParametersGost.ToothNormalThicknessDeviations.UpperDeviation.Worm = -1 
			                                                                            * accuracyParametersGost.Backlash.ParameterEss.Value
			                                                                            / 1000.0; 
			// Deviations are stored negated and converted from µm to mm. For example, E_ss = 103
			// µm gives an upper worm deviation of −0.103 mm, and E_si = 183 µm gives a lower one
			// of −0.183 mm; the wheel follows the same rule with E_ss2 and E_si2.
			accuracyParametersGost.ToothNormalThicknessDeviations.UpperDeviation.Wheel = -1 
			                                                                            * accuracyParametersGost.Backlash.ParameterEss2.Value
			                                                                            / 1000.0; 
			accuracyParametersGost.ToothNormalThicknessDeviations.LowerDeviation.Worm = -1
			                                                                           * accuracyParametersGost.Backlash.ParameterEsi.Value
			                                                                           / 1000.0;
			accuracyParametersGost.ToothNormalThicknessDeviations.LowerDeviation.Wheel = -1
			                                                                            * accuracyParametersGost.Backlash.ParameterEsi2.Value
			                                                                            / 1000.0; 

			// Рассчитываем средние отклонения параметров Es, Ess2 в мм
			accuracyParametersGost.ToothNormalThicknessDeviations.MiddleDeviation.Worm =
				(accuracyParametersGost.ToothNormalThicknessDeviations.UpperDeviation.Worm
					+ accuracyParametersGost.ToothNormalThicknessDeviations.LowerDeviation.Worm) / 2;
			// The middle deviation is the mean of the upper and lower ones. For −0.103 and −0.183
			// mm it is −0.143 mm.
			accuracyParametersGost.ToothNormalThicknessDeviations.MiddleDeviation.Wheel =
				(accuracyParametersGost.ToothNormalThicknessDeviations.UpperDeviation.Wheel
					+ accuracyParametersGost.ToothNormalThicknessDeviations.LowerDeviation.Wheel) / 2;

        return accuracyParametersGost;
        }
	}
}
