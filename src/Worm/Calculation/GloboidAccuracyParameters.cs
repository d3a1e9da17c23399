/*
 * Computes the accuracy and backlash values for a worm pair from the GOST grades and standard
 * geometry in GearData, then derives tooth thickness deviations from them. CalculateParam first
 * clamps each grade to 6 to 9, maps coupling H to E and replaces NaN or infinite geometry with 0.
 * Each value is then filled in three steps. A standard-table hit sets IsByStandard true; otherwise
 * a GloboidAccuracyFunction formula, or 0, sets it false. Finally, an input with UseValue set
 * replaces Value. The steps run in dependency order, so later formulas see the overrides of
 * earlier values.
 */
using System;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// CalculateParam builds and returns a new instance on each call, with fresh group objects, so
    /// results from separate calls share no parameter objects.
    /// </summary>
    internal class GloboidAccuracyParameters
    {
        /// <summary>
        /// The groups are created up front, so the fills below can assign into them directly
        /// without null checks.
        /// </summary>
        public GloboidAccuracyKinematics Kinematics { get; set; } = new GloboidAccuracyKinematics();
        public GloboidAccuracySmooth Smooth { get; set; } = new GloboidAccuracySmooth();
        public GloboidAccuracyContact Contact { get; set; } = new GloboidAccuracyContact();
        public GloboidAccuracyBacklash Backlash { get; set; } = new GloboidAccuracyBacklash();
        #region ToothNormalThicknessDeviations

        /// <summary>
        /// Worm and wheel upper, lower and middle deviations, set at the end of CalculateParam from
        /// the backlash group.
        /// </summary>
        public NormalToothDeviations ToothNormalThicknessDeviations { get; set; } = new NormalToothDeviations();
        #endregion

        #region CalculateParam

        public static GloboidAccuracyParameters CalculateParam(WormGearPair wormGear, GearData calcData)
        {
            GloboidAccuracyParameters result = new GloboidAccuracyParameters();
            // Shared instance that holds the standard tables; each lookup below goes through it.
            StandardValuesLoader standardValuesLoader = StandardValuesLoader.Instance;
            // User overrides are read from the pair's GOST accuracy input, while grades and
            // geometry come from calcData.
            AccuracyInputGost accuracyParameters = wormGear.Input.AccuracyInput.Gost;
            AccuracyNumbersGost accuracyGists = calcData.AccuracyGradesGost;
            int accuracyGradeContact = accuracyGists.AccuracyGradeContact;
            CouplingAccuracyTypeGost3675 couplingAccuracy = accuracyGists.AccuracyGradeCoupling;
            // Coupling H is treated as E for every backlash lookup and formula below; other
            // coupling types pass through unchanged.
            if (accuracyGists.AccuracyGradeCoupling == CouplingAccuracyTypeGost3675.H)
            {
                couplingAccuracy = CouplingAccuracyTypeGost3675.E;
            }
            int accuracyGradeKinematics = accuracyGists.AccuracyGradeKinematics;
            int accuracyGradeSmoothOperationWorm = accuracyGists.AccuracyGradeSmoothOperationWorm;
            int accuracyGradeSmoothOperationWheel = accuracyGists.AccuracyGradeSmoothOperationWheel;
            // Clamping keeps each grade within 6 to 9, the range the formula arrays can index. For
            // example, grade 5 is computed as 6 and grade 11 as 9, for tables and formulas alike.
            if (accuracyGradeContact < 6)
            {
                accuracyGradeContact = 6;
            }
            if (accuracyGradeContact > 9)
            {
                accuracyGradeContact = 9;
            }
            if (accuracyGradeKinematics < 6)
            {
                accuracyGradeKinematics = 6;
            }
            if (accuracyGradeKinematics > 9)
            {
                accuracyGradeKinematics = 9;
            }
            if (accuracyGradeSmoothOperationWorm < 6)
            {
                accuracyGradeSmoothOperationWorm = 6;
            }
            if (accuracyGradeSmoothOperationWorm > 9)
            {
                accuracyGradeSmoothOperationWorm = 9;
            }
            if (accuracyGradeSmoothOperationWheel < 6)
            {
                accuracyGradeSmoothOperationWheel = 6;
            }
            if (accuracyGradeSmoothOperationWheel > 9)
            {
                accuracyGradeSmoothOperationWheel = 9;
            }

            // Copies the diameters and teeth numbers into local pairs so they can be sanitised
            // without changing calcData.
            WormDoublePair wormDiameter = new WormDoublePair();
            WormDoublePair wormTeethNumber = new WormDoublePair();
            wormDiameter.Worm = calcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm;
            wormDiameter.Wheel = calcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
            wormTeethNumber.Worm = calcData.WormStandardGeometricalParameters.TeethNumber_z.Worm;
            wormTeethNumber.Wheel = calcData.WormStandardGeometricalParameters.TeethNumber_z.Wheel;
            double axialModule = calcData.WormStandardGeometricalParameters.Module.AxialModule_mx1;
            double centerDistance = calcData.WormStandardGeometricalParameters.CentreDistance_a;
            double transversePitch = calcData.WormStandardGeometricalParameters.Pitch.TransversePitch_pt2;
            double faceWidthWheel = calcData.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value;
            double leadAngle = calcData.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1;

            // NaN or infinity in any geometry input becomes 0, so tables and formulas receive
            // finite values. A zero wheel diameter, for instance, makes Parameter_Fp return just
            // its B term.
            if (double.IsNaN(wormDiameter.Worm) || double.IsInfinity(wormDiameter.Worm))
            {
                wormDiameter.Worm = 0.0;
            }
            if (double.IsNaN(wormDiameter.Wheel) || double.IsInfinity(wormDiameter.Wheel))
            {
                wormDiameter.Wheel = 0.0;
            }
            if (double.IsNaN(wormTeethNumber.Worm) || double.IsInfinity(wormTeethNumber.Worm))
            {
                wormTeethNumber.Worm = 0.0;
            }
            if (double.IsNaN(wormTeethNumber.Wheel) || double.IsInfinity(wormTeethNumber.Wheel))
            {
                wormTeethNumber.Wheel = 0.0;
            }
            if (double.IsNaN(axialModule) || double.IsInfinity(axialModule))
            {
                axialModule = 0.0;
            }
            if (double.IsNaN(centerDistance) || double.IsInfinity(centerDistance))
            {
                centerDistance = 0.0;
            }
            if (double.IsNaN(transversePitch) || double.IsInfinity(transversePitch))
            {
                transversePitch = 0.0;
            }
            if (double.IsNaN(faceWidthWheel) || double.IsInfinity(faceWidthWheel))
            {
                faceWidthWheel = 0.0;
            }
            if (double.IsNaN(leadAngle) || double.IsInfinity(leadAngle))
            {
                leadAngle = 0.0;
            }

            // Integer value of the possibly remapped coupling enum, minus 1. It is the row key for
            // tables 14 to 16 and the argument to Parameter_jnmin and Parameter_Ts1, which accept
            // 1 to 5.
            int couplingAccuracyNumber = (int)couplingAccuracy - 1;

            #region Values from Input

            // Shortcut to the override block. It is used from jnmin onward, while earlier values
            // read the same object through accuracyParameters.
            GloboidAccuracyInputGostResults inputResults = accuracyParameters.GloboidResults;

            // Fdashi has no formula fallback: a miss leaves 0 with IsByStandard false. These table
            // 5 lookups are keyed by kinematic grade, axial module and wheel diameter.
            if (standardValuesLoader.Gost16502table5.TryGetValue(accuracyGradeKinematics, "F_dash_i", axialModule, wormDiameter.Wheel, out double paramValue, false, true))
            {
                result.Kinematics.Parameter_Fdashi.Value = paramValue;
                result.Kinematics.Parameter_Fdashi.IsByStandard = true;
            }
            else
            {
                result.Kinematics.Parameter_Fdashi.Value = 0.0;
                result.Kinematics.Parameter_Fdashi.IsByStandard = false;
            }
            // An override replaces Value but not IsByStandard, so a table hit that the user
            // overrides still reports IsByStandard true.
            if (accuracyParameters.GloboidResults.Parameter_Fdashi.UseValue)
            {
                result.Kinematics.Parameter_Fdashi.Value = accuracyParameters.GloboidResults.Parameter_Fdashi.Value;
            }

            // Fvj also falls back to 0, and that 0 flows into Parameter_Ess and Parameter_Ts2 when
            // their own lookups miss.
            if (standardValuesLoader.Gost16502table5.TryGetValue(accuracyGradeKinematics, "F_vj", axialModule, wormDiameter.Wheel, out paramValue, false, true))
            {
                result.Kinematics.Parameter_Fvj.Value = paramValue;
                result.Kinematics.Parameter_Fvj.IsByStandard = true;
            }
            else
            {
                result.Kinematics.Parameter_Fvj.Value = 0.0;
                result.Kinematics.Parameter_Fvj.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_Fvj.UseValue)
            {
                result.Kinematics.Parameter_Fvj.Value = accuracyParameters.GloboidResults.Parameter_Fvj.Value;
            }

            // Unlike Fdashi and Fvj, Fc has a formula fallback, which uses only the grade and the
            // wheel diameter.
            if (standardValuesLoader.Gost16502table5.TryGetValue(accuracyGradeKinematics, "F_c", axialModule, wormDiameter.Wheel, out paramValue, false, true))
            {
                result.Kinematics.Parameter_Fc.Value = paramValue;
                result.Kinematics.Parameter_Fc.IsByStandard = true;
            }
            else
            {
                result.Kinematics.Parameter_Fc.Value = GloboidAccuracyFunction.Parameter_Fc(accuracyGradeKinematics, wormDiameter.Wheel);
                result.Kinematics.Parameter_Fc.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_Fc.UseValue)
            {
                result.Kinematics.Parameter_Fc.Value = accuracyParameters.GloboidResults.Parameter_Fc.Value;
            }

            // Fr has no table lookup; it always comes from Parameter_Fr1 unless overridden. It
            // must be final before fzk, whose fallback uses it.
            result.Kinematics.Parameter_Fr.Value = GloboidAccuracyFunction.Parameter_Fr1(accuracyGradeKinematics, wormDiameter.Wheel, axialModule);
            result.Kinematics.Parameter_Fr.IsByStandard = false;
            if (accuracyParameters.GloboidResults.Parameter_Fr.UseValue)
            {
                result.Kinematics.Parameter_Fr.Value = accuracyParameters.GloboidResults.Parameter_Fr.Value;
            }

            // Fp is likewise formula-only, computed from the grade and the wheel diameter.
            result.Kinematics.Parameter_Fp.Value = GloboidAccuracyFunction.Parameter_Fp(accuracyGradeKinematics, wormDiameter.Wheel);
            result.Kinematics.Parameter_Fp.IsByStandard = false;
            if (accuracyParameters.GloboidResults.Parameter_Fp.UseValue)
            {
                result.Kinematics.Parameter_Fp.Value = accuracyParameters.GloboidResults.Parameter_Fp.Value;
            }

            // Math.Round uses banker's rounding. A wheel teeth number of 40 gives 6.67 → 7, 15
            // gives 2.5 → 2, and 3 or fewer gives 0, which makes the arc length zero.
            result.Kinematics.KParameterWheel = (int)Math.Round(wormTeethNumber.Wheel / 6);
            if (accuracyParameters.GloboidResults.KParameterWheel.UseValue)
            {
                // The override cast truncates toward zero, so 6.9 becomes 6.
                result.Kinematics.KParameterWheel = (int)accuracyParameters.GloboidResults.KParameterWheel.Value;
            }

            // Must follow the KParameterWheel override. For pt2 = 12.566 and k = 7 the arc length
            // is 87.96; it is the second key for the Fpk table and the argument to its formula.
            double localArcLength = transversePitch * result.Kinematics.KParameterWheel;
            if (standardValuesLoader.Gost16502table6.TryGetValue(accuracyGradeKinematics, "F_pk", axialModule, localArcLength, out paramValue, false, true))
            {
                result.Kinematics.Parameter_Fpk.Value = paramValue;
                result.Kinematics.Parameter_Fpk.IsByStandard = true;
            }
            else
            {
                result.Kinematics.Parameter_Fpk.Value = GloboidAccuracyFunction.Parameter_Fpk(accuracyGradeKinematics, localArcLength);
                result.Kinematics.Parameter_Fpk.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_Fpk.UseValue)
            {
                result.Kinematics.Parameter_Fpk.Value = accuracyParameters.GloboidResults.Parameter_Fpk.Value;
            }

            // From here the smooth-operation values fPt2, fzzo and fzk use the wheel's grade.
            if (standardValuesLoader.Gost16502table7.TryGetValue(accuracyGradeSmoothOperationWheel, "f_Pt2", axialModule, wormDiameter.Wheel, out paramValue, false, true))
            {
                result.Smooth.Parameter_fPt2.Value = paramValue;
                result.Smooth.Parameter_fPt2.IsByStandard = true;
            }
            else
            {
                result.Smooth.Parameter_fPt2.Value = GloboidAccuracyFunction.Parameter_fPt2(accuracyGradeSmoothOperationWheel, wormDiameter.Wheel, axialModule);
                result.Smooth.Parameter_fPt2.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fPt2.UseValue)
            {
                result.Smooth.Parameter_fPt2.Value = accuracyParameters.GloboidResults.Parameter_fPt2.Value;
            }

            // The fzzo table is keyed by a fixed 1 and the axial module, whereas its formula uses
            // the wheel teeth number.
            if (standardValuesLoader.Gost16502table8.TryGetValue(accuracyGradeSmoothOperationWheel, "f_zzo", 1, axialModule, out paramValue, false, true))
            {
                result.Smooth.Parameter_fzzo.Value = paramValue;
                result.Smooth.Parameter_fzzo.IsByStandard = true;
            }
            else
            {
                result.Smooth.Parameter_fzzo.Value = GloboidAccuracyFunction.Parameter_fzzo(accuracyGradeSmoothOperationWheel, wormTeethNumber.Wheel, axialModule);
                result.Smooth.Parameter_fzzo.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fzzo.UseValue)
            {
                result.Smooth.Parameter_fzzo.Value = accuracyParameters.GloboidResults.Parameter_fzzo.Value;
            }

            // Table 9 has two variants split at module 6.3, and exactly 6.3 goes to the first.
            // Both are keyed by wheel teeth number and diameter, and both fall back to the same
            // formula.
            if (axialModule <= 6.3)
            {
                if (standardValuesLoader.Gost16502table9ModuleVariant1.TryGetValue(accuracyGradeSmoothOperationWheel, "f_zk", wormTeethNumber.Wheel, wormDiameter.Wheel, out paramValue, false, true))
                {
                    result.Smooth.Parameter_fzk.Value = paramValue;
                    result.Smooth.Parameter_fzk.IsByStandard = true;
                }
                else
                {
                    // The first argument is the wheel teeth number, not KParameterWheel. Fr is
                    // read here after its possible override.
                    result.Smooth.Parameter_fzk.Value = GloboidAccuracyFunction.Parameter_fzk(wormTeethNumber.Wheel, result.Kinematics.Parameter_Fr.Value);
                    result.Smooth.Parameter_fzk.IsByStandard = false;
                }
            }
            else
            {
                if (standardValuesLoader.Gost16502table9ModuleVariant2.TryGetValue(accuracyGradeSmoothOperationWheel, "f_zk", wormTeethNumber.Wheel, wormDiameter.Wheel, out paramValue, false, true))
                {
                    result.Smooth.Parameter_fzk.Value = paramValue;
                    result.Smooth.Parameter_fzk.IsByStandard = true;
                }
                else
                {
                    result.Smooth.Parameter_fzk.Value = GloboidAccuracyFunction.Parameter_fzk(wormTeethNumber.Wheel, result.Kinematics.Parameter_Fr.Value);
                    result.Smooth.Parameter_fzk.IsByStandard = false;
                }
            }
            if (accuracyParameters.GloboidResults.Parameter_fzk.UseValue)
            {
                result.Smooth.Parameter_fzk.Value = accuracyParameters.GloboidResults.Parameter_fzk.Value;
            }

            // fh, fhk, fPx and fPxk all come from table 10, keyed by the worm's grade, a fixed 1
            // and the axial module.
            if (standardValuesLoader.Gost16502table10.TryGetValue(accuracyGradeSmoothOperationWorm, "f_h", 1, axialModule, out paramValue, false, true))
            {
                result.Smooth.Parameter_fh.Value = paramValue;
                result.Smooth.Parameter_fh.IsByStandard = true;
            }
            else
            {
                result.Smooth.Parameter_fh.Value = GloboidAccuracyFunction.Parameter_fh(accuracyGradeSmoothOperationWorm, axialModule);
                result.Smooth.Parameter_fh.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fh.UseValue)
            {
                result.Smooth.Parameter_fh.Value = accuracyParameters.GloboidResults.Parameter_fh.Value;
            }

            if (standardValuesLoader.Gost16502table10.TryGetValue(accuracyGradeSmoothOperationWorm, "f_hk", 1, axialModule, out paramValue, false, true))
            {
                result.Smooth.Parameter_fhk.Value = paramValue;
                result.Smooth.Parameter_fhk.IsByStandard = true;
            }
            else
            {
                result.Smooth.Parameter_fhk.Value = GloboidAccuracyFunction.Parameter_fhk(accuracyGradeSmoothOperationWorm, axialModule);
                result.Smooth.Parameter_fhk.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fhk.UseValue)
            {
                result.Smooth.Parameter_fhk.Value = accuracyParameters.GloboidResults.Parameter_fhk.Value;
            }

            if (standardValuesLoader.Gost16502table10.TryGetValue(accuracyGradeSmoothOperationWorm, "f_Px", 1, axialModule, out paramValue, false, true))
            {
                result.Smooth.Parameter_fPx.Value = paramValue;
                result.Smooth.Parameter_fPx.IsByStandard = true;
            }
            else
            {
                result.Smooth.Parameter_fPx.Value = GloboidAccuracyFunction.Parameter_fPx(accuracyGradeSmoothOperationWorm, axialModule);
                result.Smooth.Parameter_fPx.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fPx.UseValue)
            {
                result.Smooth.Parameter_fPx.Value = accuracyParameters.GloboidResults.Parameter_fPx.Value;
            }

            if (standardValuesLoader.Gost16502table10.TryGetValue(accuracyGradeSmoothOperationWorm, "f_Pxk", 1, axialModule, out paramValue, false, true))
            {
                result.Smooth.Parameter_fPxk.Value = paramValue;
                result.Smooth.Parameter_fPxk.IsByStandard = true;
            }
            else
            {
                result.Smooth.Parameter_fPxk.Value = GloboidAccuracyFunction.Parameter_fPkx(accuracyGradeSmoothOperationWorm, axialModule);
                result.Smooth.Parameter_fPxk.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fPxk.UseValue)
            {
                result.Smooth.Parameter_fPxk.Value = accuracyParameters.GloboidResults.Parameter_fPxk.Value;
            }

            // The contact values use the contact grade and, for table 11, the centre distance. fa
            // comes first because the fallbacks of fsumm, fx1 and fx2 read its final value.
            if (standardValuesLoader.Gost16502table11.TryGetValue(accuracyGradeContact, "f_a", 1, centerDistance, out paramValue, false, true))
            {
                result.Contact.Parameter_fa.Value = paramValue;
                result.Contact.Parameter_fa.IsByStandard = true;
            }
            else
            {
                result.Contact.Parameter_fa.Value = GloboidAccuracyFunction.Parameter_fa(accuracyGradeContact, centerDistance);
                result.Contact.Parameter_fa.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fa.UseValue)
            {
                result.Contact.Parameter_fa.Value = accuracyParameters.GloboidResults.Parameter_fa.Value;
            }

            if (standardValuesLoader.Gost16502table11.TryGetValue(accuracyGradeContact, "f_summ", 1, centerDistance, out paramValue, false, true))
            {
                result.Contact.Parameter_fsumm.Value = paramValue;
                result.Contact.Parameter_fsumm.IsByStandard = true;
            }
            else
            {
                // Reads fa after its override, so a user fa of 30 gives an fsumm of 24 when the
                // table misses.
                result.Contact.Parameter_fsumm.Value = GloboidAccuracyFunction.Parameter_fsumm(result.Contact.Parameter_fa.Value);
                result.Contact.Parameter_fsumm.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fsumm.UseValue)
            {
                result.Contact.Parameter_fsumm.Value = accuracyParameters.GloboidResults.Parameter_fsumm.Value;
            }

            if (standardValuesLoader.Gost16502table11.TryGetValue(accuracyGradeContact, "f_x1", 1, centerDistance, out paramValue, false, true))
            {
                result.Contact.Parameter_fx1.Value = paramValue;
                result.Contact.Parameter_fx1.IsByStandard = true;
            }
            else
            {
                // The fallback is fa itself, so fx1 and fx2 equal fa unless a table hit or an
                // override sets them.
                result.Contact.Parameter_fx1.Value = GloboidAccuracyFunction.Parameter_fx12(result.Contact.Parameter_fa.Value);
                result.Contact.Parameter_fx1.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fx1.UseValue)
            {
                result.Contact.Parameter_fx1.Value = accuracyParameters.GloboidResults.Parameter_fx1.Value;
            }

            if (standardValuesLoader.Gost16502table11.TryGetValue(accuracyGradeContact, "f_x2", 1, centerDistance, out paramValue, false, true))
            {
                result.Contact.Parameter_fx2.Value = paramValue;
                result.Contact.Parameter_fx2.IsByStandard = true;
            }
            else
            {
                result.Contact.Parameter_fx2.Value = GloboidAccuracyFunction.Parameter_fx12(result.Contact.Parameter_fa.Value);
                result.Contact.Parameter_fx2.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_fx2.UseValue)
            {
                result.Contact.Parameter_fx2.Value = accuracyParameters.GloboidResults.Parameter_fx2.Value;
            }

            // ff1 comes from table 12, keyed by axial module, and must be filled before ff2.
            if (standardValuesLoader.Gost16502table12.TryGetValue(accuracyGradeContact, "f_f1", 1, axialModule, out paramValue, false, true))
            {
                result.Contact.Parameter_ff1.Value = paramValue;
                result.Contact.Parameter_ff1.IsByStandard = true;
            }
            else
            {
                result.Contact.Parameter_ff1.Value = GloboidAccuracyFunction.Parameter_ff1(accuracyGradeContact, axialModule);
                result.Contact.Parameter_ff1.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_ff1.UseValue)
            {
                result.Contact.Parameter_ff1.Value = accuracyParameters.GloboidResults.Parameter_ff1.Value;
            }

            // The key here is "f_f2", the ff2 column of table 12. The 1.25 factor applies only on
            // the formula path.
            if (standardValuesLoader.Gost16502table12.TryGetValue(accuracyGradeContact, "f_f2", 1, axialModule, out paramValue, false, true))
            {
                result.Contact.Parameter_ff2.Value = paramValue;
                result.Contact.Parameter_ff2.IsByStandard = true;
            }
            else
            {
                result.Contact.Parameter_ff2.Value = GloboidAccuracyFunction.Parameter_ff2(result.Contact.Parameter_ff1.Value);
                result.Contact.Parameter_ff2.IsByStandard = false;
            }
            if (accuracyParameters.GloboidResults.Parameter_ff2.UseValue)
            {
                result.Contact.Parameter_ff2.Value = accuracyParameters.GloboidResults.Parameter_ff2.Value;
            }

            // Backlash lookups are keyed by couplingAccuracyNumber, and from here on overrides are
            // read through inputResults.
            if (standardValuesLoader.Gost16502table14.TryGetValue(couplingAccuracyNumber, "j_nmin", 1, centerDistance, out paramValue, false, true))
            {
                result.Backlash.Parameter_jnmin.Value = paramValue;
                result.Backlash.Parameter_jnmin.IsByStandard = true;
            }
            else
            {
                // Parameter_jnmin subtracts 1 again, so couplingAccuracyNumber must be 1 to 5
                // here, which means an enum value of 2 to 6.
                result.Backlash.Parameter_jnmin.Value = GloboidAccuracyFunction.Parameter_jnmin(couplingAccuracyNumber, centerDistance);
                result.Backlash.Parameter_jnmin.IsByStandard = false;
            }
            if (inputResults.Parameter_jnmin.UseValue)
            {
                result.Backlash.Parameter_jnmin.Value = inputResults.Parameter_jnmin.Value;
            }

            // The Ess table is keyed by coupling number, the worm's smooth-operation grade and the
            // axial module. Its fallback needs jnmin, Fvj, fh, fa, fx1 and fsumm, and all of these
            // are final by now, overrides included.
            if (standardValuesLoader.Gost16502table15.TryGetValue(couplingAccuracyNumber, "E_ss", accuracyGradeSmoothOperationWorm, axialModule, out paramValue, false, true))
            {
                result.Backlash.ParameterEss.Value = paramValue;
                result.Backlash.ParameterEss.IsByStandard = true;
            }
            else
            {
                result.Backlash.ParameterEss.Value = GloboidAccuracyFunction.Parameter_Ess(result.Backlash.Parameter_jnmin.Value, result.Kinematics.Parameter_Fvj.Value, result.Smooth.Parameter_fh.Value,
                    result.Contact.Parameter_fa.Value, result.Contact.Parameter_fx1.Value, result.Contact.Parameter_fsumm.Value);
                result.Backlash.ParameterEss.IsByStandard = false;
            }
            if (inputResults.ParameterEss.UseValue)
            {
                result.Backlash.ParameterEss.Value = inputResults.ParameterEss.Value;
            }

            // Ts1 uses the same keys as Ess. Its fallback uses fh and the coupling number, and
            // returns 0 outside 1 to 5.
            if (standardValuesLoader.Gost16502table16.TryGetValue(couplingAccuracyNumber, "T_s1", accuracyGradeSmoothOperationWorm, axialModule, out paramValue, false, true))
            {
                result.Backlash.ParameterTs1.Value = paramValue;
                result.Backlash.ParameterTs1.IsByStandard = true;
            }
            else
            {
                result.Backlash.ParameterTs1.Value = GloboidAccuracyFunction.Parameter_Ts1(couplingAccuracyNumber, result.Smooth.Parameter_fh.Value);
                result.Backlash.ParameterTs1.IsByStandard = false;
            }
            if (inputResults.ParameterTs1.UseValue)
            {
                result.Backlash.ParameterTs1.Value = inputResults.ParameterTs1.Value;
            }

            // Ts2 is keyed by a fixed 1 instead of the coupling number, plus the wheel's
            // smooth-operation grade and the axial module. Its fallback depends only on Fvj.
            if (standardValuesLoader.Gost16502table17.TryGetValue(1, "T_s2", accuracyGradeSmoothOperationWheel, axialModule, out paramValue, false, true))
            {
                result.Backlash.ParameterTs2.Value = paramValue;
                result.Backlash.ParameterTs2.IsByStandard = true;
            }
            else
            {
                result.Backlash.ParameterTs2.Value = GloboidAccuracyFunction.Parameter_Ts2(result.Kinematics.Parameter_Fvj.Value);
                result.Backlash.ParameterTs2.IsByStandard = false;
            }
            if (inputResults.ParameterTs2.UseValue)
            {
                result.Backlash.ParameterTs2.Value = inputResults.ParameterTs2.Value;
            }

            #endregion

            // The deviations are the backlash values divided by 1000. For the worm, upper = −Ess
            // and lower = upper − Ts1; for the wheel, upper = Ess − jnmin and lower = upper − Ts2.
            // For example, Ess 100, Ts1 80, jnmin 38 and Ts2 120 give −0.1 and −0.18 for the worm,
            // and 0.062 and −0.058 for the wheel.
            result.ToothNormalThicknessDeviations.UpperDeviation.Worm = -result.Backlash.ParameterEss.Value / 1000.0;
            result.ToothNormalThicknessDeviations.LowerDeviation.Worm = result.ToothNormalThicknessDeviations.UpperDeviation.Worm - result.Backlash.ParameterTs1.Value / 1000.0;
            // Negating the worm's upper deviation turns the wheel's upper deviation into Ess minus
            // jnmin, so it depends on the worm value computed just before.
            result.ToothNormalThicknessDeviations.UpperDeviation.Wheel = -result.ToothNormalThicknessDeviations.UpperDeviation.Worm - result.Backlash.Parameter_jnmin.Value / 1000.0;
            result.ToothNormalThicknessDeviations.LowerDeviation.Wheel = result.ToothNormalThicknessDeviations.UpperDeviation.Wheel - result.Backlash.ParameterTs2.Value / 1000.0;
            // The middle deviations are midpoints; with the figures above they are −0.14 for the
            // worm and 0.002 for the wheel.
            result.ToothNormalThicknessDeviations.MiddleDeviation.Worm = (result.ToothNormalThicknessDeviations.UpperDeviation.Worm + result.ToothNormalThicknessDeviations.LowerDeviation.Worm) / 2.0;
            result.ToothNormalThicknessDeviations.MiddleDeviation.Wheel = (result.ToothNormalThicknessDeviations.UpperDeviation.Wheel + result.ToothNormalThicknessDeviations.LowerDeviation.Wheel) / 2.0;

            return result;
        }
        #endregion
    }
}
