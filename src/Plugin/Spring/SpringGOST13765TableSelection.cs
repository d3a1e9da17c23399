/*
 * Picks standard springs of the GOST 13766–13776 series from the application's GOST tables and
 * derives their design values. Calculate copies the caller's input into private parameters. It
 * takes a spring class from the GOST 13764 rows whose endurance exceeds the requested one and
 * turns that class's range into a window for the maximum force F3 around the working force F2. It
 * then gathers rows from the named tables and filters them by F3 and outer diameter. The first
 * surviving row becomes SelectedByUser, and the internal properties derive from that row (zero
 * when none) and from the inputs. After tau3 and critical speed are set on each candidate, the
 * derived values are written back into the input object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Spring
{
    /// <summary>
    /// Uses the formulas object _gost13765Formulas from the base class. None of the internal
    /// properties below is cached: each read builds a new parameter from the current inputs and
    /// SelectedByUser, so changing either changes every later result.
    /// </summary>
    public class SpringGOST13765TableSelection : SpringGOST13765Input
    {
        #region Constructors
        /// <summary>
        /// Leaves all inputs at their defaults and SelectedByUser null, so derived values read as
        /// zero-based results until Calculate or Update runs.
        /// </summary>
        public SpringGOST13765TableSelection()
        {
        }

        /// <summary>
        /// Runs the whole selection at once and writes results into the given input, but does not
        /// keep that input in _input; only Update does.
        /// </summary>
        public SpringGOST13765TableSelection(CompressionSpringGost13765Input input)
        {
            Calculate(input);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Holds the last input passed through Update.
        /// </summary>
        private CompressionSpringGost13765Input _input;
        #endregion

        #region Properties
        #region Inputs
        /// <summary>
        /// These defaults are placeholders that Calculate overwrites from the input; they matter
        /// only for an instance built with the parameterless constructor.
        /// </summary>
        private DoubleDefaultUnitParameter PretensionDeformationForce_F1 { get; set; } = new DoubleDefaultUnitParameter(20.0, StandardUnits.Force.Newton);
        private DoubleDefaultUnitParameter WorkingDeformationForce_F2 { get; set; } = new DoubleDefaultUnitParameter(80.0, StandardUnits.Force.Newton);
        private DoubleDefaultUnitParameter WorkingStroke_h { get; set; } = new DoubleDefaultUnitParameter(30.0, StandardUnits.Length.Millimeter);
        private RealParameter Endurance_Nf { get; set; } = new RealParameter();
        private DoubleDefaultUnitParameter OuterDiamLow { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
        private DoubleDefaultUnitParameter OuterDiamUpper { get; set; } = new DoubleDefaultUnitParameter(12, StandardUnits.Length.Millimeter);
        private DoubleDefaultUnitParameter MaxSpeed_vmax { get; set; } = new DoubleDefaultUnitParameter(5.0, StandardUnits.Velocity.MeterPerSecond);
        private DoubleParameter PolishedStart { get; set; } = new DoubleParameter(0.5);
        private DoubleParameter PolishedEnd { get; set; } = new DoubleParameter(0.5);
        private DoubleParameter ClosedTurnStart { get; set; } = new DoubleParameter(1);
        private DoubleParameter ClosedTurnEnd { get; set; } = new DoubleParameter(1);
        private DoubleParameter PreStressFactor { get; set; } = new DoubleParameter(0.1);
        /// <summary>
        /// Type drives every switch below: ThreeRope takes rope-based formulas, Extension takes
        /// extension formulas, and other values fall to the default branches.
        /// </summary>
        public SpringTypes Type { get; set; }
        public LoadChangebilityType Load { get; set; }
        /// <summary>
        /// Calculate never overwrites the shear modulus or the density, so these fixed values
        /// always feed the critical speed in RecalculateSelectedSprings.
        /// </summary>
        private DoubleDefaultUnitParameter ShearModulus_G { get; set; } = new DoubleDefaultUnitParameter(78500, StandardUnits.Pressure.Megapascal);
        private DoubleParameter DinamicDensity_p { get; set; } = new DoubleParameter(8000);
        private bool IsImpactingAllowed { get; set; }
        #endregion
        #region Internals
        /// <summary>
        /// Public and settable, so a caller can point it at another entry of SelectedByCalculation.
        /// Every row-based property then follows the new choice on its next read.
        /// </summary>
        public SelectedSpringRowGOST13765 SelectedByUser { get; set; }
        /// <summary>
        /// The row-based values fall back to 0 when nothing is selected, so formulas that divide by
        /// them may yield infinities or NaN instead of throwing.
        /// </summary>
        internal DoubleDefaultUnitParameter MaxDeformationForce_F3 => new DoubleDefaultUnitParameter(SelectedByUser?.Row.MaxDeformationForce ?? 0, _newton);
        internal DoubleDefaultUnitParameter RodDiameter_d => new DoubleDefaultUnitParameter(SelectedByUser?.Row.RodDiameter ?? 0, _millimeter);
        internal DoubleDefaultUnitParameter OuterDiameter_D1 => new DoubleDefaultUnitParameter(SelectedByUser?.Row.OuterDiameter ?? 0, _millimeter);
        internal DoubleDefaultUnitParameter SingleTurnRigidity_c1 => new DoubleDefaultUnitParameter(SelectedByUser?.Row.SingleTurnRigidity ?? 0, _rigidity);
        internal DoubleDefaultUnitParameter MaxDeflectionOfSingleTurn_s3tick => new DoubleDefaultUnitParameter(SelectedByUser?.Row.MaxDeflectionOfSingleTurn ?? 0, _millimeter);
        internal DoubleDefaultUnitParameter RopeDiameter_d1 => new DoubleDefaultUnitParameter(SelectedByUser?.Row.RopeDiameter ?? 0, _millimeter);
        /// <summary>
        /// The pre-stress force comes from PreStressFactor (0.1 by default) and the table F3, so it
        /// changes with the selected row.
        /// </summary>
        internal DoubleDefaultUnitParameter PreStressLoad_F0 =>
              _gost13765Formulas.PreStressSpringForce_F0(PreStressFactor, MaxDeformationForce_F3);
        internal DoubleDefaultUnitParameter MaxDeflectionOfSingleTurn_s3twotick =>
              _gost13765Formulas.MaxSingeSpringTurnDeformation_s3_twoticks(
                  MaxDeflectionOfSingleTurn_s3tick,
                  MaxDeformationForce_F3,
                  PreStressLoad_F0);
        /// <summary>
        /// Stress_tau3 and CriticalSpeed_vk on the row wrapper stay null until
        /// RecalculateSelectedSprings fills them, so before that these read as zero.
        /// </summary>
        internal DoubleDefaultUnitParameter StressTau3 => SelectedByUser?.Stress_tau3 ?? new DoubleDefaultUnitParameter(0, _megapascal);
        internal DoubleDefaultUnitParameter CriticalSpeed_vk => SelectedByUser?.CriticalSpeed_vk ?? new DoubleDefaultUnitParameter(0, _meterPerMinute);
        /// <summary>
        /// Rigidity depends only on the user's forces and stroke, not on the selected row. Forces
        /// are converted to newtons and the stroke to millimetres first.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringRigidity_c =>
              _gost13765Formulas.SpringRigidity_c(
                  ConvertForceToNewton(WorkingDeformationForce_F2),
                  ConvertForceToNewton(PretensionDeformationForce_F1),
                  WorkingStroke_h.In_mm());
        /// <summary>
        /// Working turns are the single-turn rigidity divided by the required rigidity. For
        /// example, c1 = 100 N/mm and c = 2 N/mm give n = 50, and with one closed turn at each end
        /// n1 = 52.
        /// </summary>
        internal DoubleParameter WorkingTurns_n => new DoubleParameter(SingleTurnRigidity_c1 / SpringRigidity_c);
        internal DoubleParameter TotalTurns_n1 => new DoubleParameter(WorkingTurns_n + ClosedTurnStart + ClosedTurnEnd);
        internal DoubleDefaultUnitParameter MeanDiameter_D =>
              _gost13765Formulas.MeanSpringDiameter_D_1(
                  OuterDiameter_D1,
                  RodDiameter_d);
        /// <summary>
        /// Picks the rope-based or wire-based index through a flag rather than a switch.
        /// </summary>
        internal DoubleParameter SpringIndex_i =>
              _gost13765Formulas.SpringIndex_i(
                  MeanDiameter_D,
                  RodDiameter_d,
                  RopeDiameter_d1,
                  Type == SpringTypes.ThreeRope);
        /// <summary>
        /// s1 and s2 divide the converted F1 and F2 by the required rigidity, while s3 uses the
        /// table F3 from the selected row.
        /// </summary>
        internal DoubleDefaultUnitParameter PreDeformation_s1 =>
              _gost13765Formulas.PreDeformation_s1(
                  ConvertForceToNewton(PretensionDeformationForce_F1),
                  SpringRigidity_c);
        internal DoubleDefaultUnitParameter WorkingDeformation_s2 =>
              _gost13765Formulas.WorkingDeformation_s2(
                  ConvertForceToNewton(WorkingDeformationForce_F2),
                  SpringRigidity_c);
        internal DoubleDefaultUnitParameter MaxDeformation_s3 =>
              _gost13765Formulas.MaximalDeformation_s3(
                  MaxDeformationForce_F3,
                  SpringRigidity_c);
        /// <summary>
        /// The rope squeeze factor Δ is read from the GOST 13765 table by the spring index: 1.029
        /// at i = 4 down to 1 at i = 7 and above, interpolated between the listed indexes.
        /// </summary>
        internal DoubleDefaultUnitParameter RopeSqueezeFactor_Delta
        {
            get
            {
                // Both arrays are paired by position, and index is ascending, which the search
                // below relies on.
                double[] index = { 4, 4.5, 5, 5.5, 6, 7 }, delta = { 1.029, 1.021, 1.015, 1.010, 1.005, 1 };
                // Clamps the index to [4, 7], so values below 4 give 1.029 and values above 7 give
                // 1.
                double i = Math.Min(Math.Max(SpringIndex, index[0]), index[5]);
                // Takes the last breakpoint not above i, capped at the next-to-last so k + 1 stays
                // in range; i = 7 finds 5 and is capped to 4.
                int k = Math.Min(Math.Max(Array.FindLastIndex(index, it => it <= i), 0), index.Length - 2);
                // Linear interpolation: i = 4.75 gives k = 1 and 1.021 + (1.015 − 1.021) · 0.25 /
                // 0.5 = 1.018. At i = 7 it gives 1.005 − 0.005 = 1.
                return new DoubleDefaultUnitParameter(delta[k] + (delta[k + 1] - delta[k]) * (i - index[k]) / (index[k + 1] - index[k]), _millimeter);
            }
        }
        /// <summary>
        /// Free length is built on top of the solid length l3 and the maximum deformation s3, so it
        /// inherits the type switch in MaximalDeformationLength_l3.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLengthWithoutLoad_l0 =>
              _gost13765Formulas.SpringLengthWithoutLoad_l0(
                  MaximalDeformationLength_l3,
                  MaxDeformation_s3);
        /// <summary>
        /// Three-rope springs take their solid length from the working turns, the squeeze factor
        /// and the rope diameter. All other types use the total turns, the ground-turn count and
        /// the wire diameter.
        /// </summary>
        internal DoubleDefaultUnitParameter MaximalDeformationLength_l3
        {
            get
            {
                switch (Type)
                {
                    case SpringTypes.ThreeRope:
                        return _gost13765Formulas.MaximalDeformationLength_l3_ThreeRope(
                              WorkingTurns_n,
                              RopeSqueezeFactor_Delta,
                              RopeDiameter_d1);
                    // The sum of the two ground-end fractions goes in as one count; with the
                    // defaults 0.5 and 0.5 this is 1.
                    default:
                        return _gost13765Formulas.MaximalDeformationLength_l3(
                          TotalTurns_n1,
                          PolishedStart + PolishedEnd,
                          RodDiameter_d);
                }
            }
        }

        /// <summary>
        /// Computed for every type from total turns and wire diameter, even when the spring is not
        /// an extension spring.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLengthWithoutLoad_l0tick =>
              _gost13765Formulas.SpringLengthWithoutLoad_l0tick(
                  TotalTurns_n1,
                  RodDiameter_d);
        /// <summary>
        /// Extension springs use the extension formula; compression, three-rope and any other type
        /// use the pressure formula. l2 below splits the same way.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLengthWithoutLoad_l1
        {
            get
            {
                switch (Type)
                {
                    case SpringTypes.Extension:
                        return _gost13765Formulas.SpringLengthByPreDeformation_l1_Extension(
                              SpringLengthWithoutLoad_l0,
                              PreDeformation_s1);
                    default:
                        return _gost13765Formulas.SpringLengthByPreDeformation_l1_Pressure(
                              SpringLengthWithoutLoad_l0,
                              PreDeformation_s1);
                }
            }
        }
        internal DoubleDefaultUnitParameter SpringLengthWithoutLoad_l2
        {
            get
            {
                switch (Type)
                {
                    case SpringTypes.Extension:
                        return _gost13765Formulas.SpringLengthByPreDeformation_l2_Extension(
                          SpringLengthWithoutLoad_l0,
                          WorkingDeformation_s2);
                    default:
                        return _gost13765Formulas.SpringLengthByPreDeformation_l2_Pressure(
                          SpringLengthWithoutLoad_l0,
                          WorkingDeformation_s2);
                }
            }
        }
        /// <summary>
        /// Compression uses the single-turn deflection and wire diameter. Extension needs only the
        /// wire diameter. Three-rope and any other type use the rope diameter and the squeeze
        /// factor.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLoosePitch_t
        {
            get
            {
                switch (Type)
                {
                    case SpringTypes.Compression:
                        return _gost13765Formulas.SpringPitchWithoutLoad_t(
                            MaxDeflectionOfSingleTurn_s3tick,
                            RodDiameter_d);
                    case SpringTypes.Extension:
                        return _gost13765Formulas.SpringPitchWithoutLoad_t_Extension(
                            RodDiameter_d);
                    default:
                        return _gost13765Formulas.SpringPitchWithoutLoad_t_ThreeRope(
                            MaxDeflectionOfSingleTurn_s3tick,
                            RopeDiameter_d1,
                            RopeSqueezeFactor_Delta);
                }
            }
        }

        /// <summary>
        /// The pre and working stresses derive from the converted user force, the table F3 and
        /// tau3. Both read as zero-based until RecalculateSelectedSprings has set tau3 on the
        /// selected row.
        /// </summary>
        internal DoubleDefaultUnitParameter PreDeformationStress_tau1 =>
              _gost13765Formulas.SpringStressByPreDeformation_tau1(
                  ConvertForceToNewton(PretensionDeformationForce_F1),
                  MaxDeformationForce_F3,
                  StressTau3);
        internal DoubleDefaultUnitParameter WorkingDeformationStress_tau2 =>
              _gost13765Formulas.SpringStressByPreDeformation_tau2(
              ConvertForceToNewton(WorkingDeformationForce_F2),
                  MaxDeformationForce_F3,
                  StressTau3);

        /// <summary>
        /// This index is computed from the mean diameter, and for three-rope springs from the rope
        /// diameter, as SpringIndex_i above is.
        /// </summary>
        internal DoubleParameter SpringIndex
        {
            get
            {
                switch (Type)
                {
                    case SpringTypes.ThreeRope:
                        return _gost13765Formulas.SpringIndex_i_ThreeRope(MeanDiameter_D, RopeDiameter_d1);
                    default:
                        return _gost13765Formulas.SpringIndex_i(MeanDiameter_D, RodDiameter_d);
                }

            }
        }
        /// <summary>
        /// Uses SpringIndex, not SpringIndex_i, so the curvature factor follows the same type
        /// switch as the squeeze factor.
        /// </summary>
        internal DoubleParameter CurvenessFactor_k
        {
            get
            {
                switch (Type)
                {
                    case SpringTypes.ThreeRope:
                        return _gost13765Formulas.SpringCurvenessFactor_k_ThreeRope(
                          SpringIndex);
                    default:
                        return _gost13765Formulas.SpringCurvenessFactor_k(
                          SpringIndex);
                }
            }
        }
        internal DoubleDefaultUnitParameter ExtendedSpringLength_l =>
              _gost13765Formulas.RolledOutSpringRodLength_l(
                  MeanDiameter_D,
                  TotalTurns_n1);
        /// <summary>
        /// Mass depends on mean and wire diameter and total turns. Volume below uses the outer
        /// diameter and the length at pre-deformation l1.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringMass_m =>
              _gost13765Formulas.SpringMass_m(
                  MeanDiameter_D,
                  RodDiameter_d,
                  TotalTurns_n1);
        internal DoubleDefaultUnitParameter SpringVolume_V =>
              _gost13765Formulas.SpringVolume_V(
                  OuterDiameter_D1,
                  SpringLengthWithoutLoad_l1);
        internal DoubleDefaultUnitParameter InnerDiameter_D2 =>
              _gost13765Formulas.InternalSpringDiameter_D2(OuterDiameter_D1, RodDiameter_d);
        /// <summary>
        /// The extension-loaded energy formula, with F0, serves every spring type here.
        /// </summary>
        internal DoubleDefaultUnitParameter MaxStoredEnergy_U =>
              _gost13765Formulas.SpringDeformationEnergy_U_ExtensionLoaded(
                  MaxDeformationForce_F3,
                  PreStressLoad_F0,
                  MaxDeformation_s3);
        #endregion
        #endregion

        #region Units
        /// <summary>
        /// Unit instances for the row-based parameters. Field initializers run before either
        /// constructor body, so Calculate in the constructor can use them.
        /// </summary>
        private Unit _millimeter = StandardUnits.Length.Millimeter;
        private Unit _newton = StandardUnits.Force.Newton;
        private Unit _rigidity = StandardUnits.TorsionalStrength.NewtonPerMillimeter;
        private Unit _megapascal = StandardUnits.Pressure.Megapascal;
        private Unit _meterPerMinute = StandardUnits.Velocity.MeterPerMinute;
        #endregion

        /// <summary>
        /// The order here matters. Inputs are copied first, then the class and F3 window are found
        /// and the candidates filtered and selected, then tau3 and vk are recalculated, and only
        /// then are results read into the input.
        /// </summary>
        public void Calculate(CompressionSpringGost13765Input input)
        {
            // Feeds the formulas object first so every formula call below works on the new input.
            _gost13765Formulas.Update(input);
            this.Type = input.Type;
            this.Load = input.LoadType;
            this.IsImpactingAllowed = input.IsImpactingAllowed;
            this.PretensionDeformationForce_F1.Set(input.PretensionDeformationForce_F1);
            this.WorkingDeformationForce_F2.Set(input.WorkingDeformationForce_F2);
            this.WorkingStroke_h.Set(input.WorkingStroke_h);
            this.Endurance_Nf.Set(input.Endurance_Nf);
            this.OuterDiamLow.Set(input.OuterDiamLow);
            this.OuterDiamUpper.Set(input.OuterDiamUpper);
            this.MaxSpeed_vmax.Set(input.MaxVelocity_vmax);
            this.PolishedStart.Set(input.PolishedStart);
            this.PolishedEnd.Set(input.PolishedEnd);
            this.ClosedTurnEnd.Set(input.ClosedTurnEnd);
            this.ClosedTurnStart.Set(input.ClosedTurnStart);
            this.PreStressFactor.Set(input.PreStressFactor);
            // Reads the endurance as a plain double for the GOST 13764 row filter.
            double endurance_nf = Endurance_Nf;
            var res = DefineSpringClasses(endurance_nf);
            // First throws InvalidOperationException when no GOST 13764 row has endurance above
            // Nf. Otherwise the first matching row's class sets the relative range for F3.
            var relativeInertialBackLash = _gost13765Formulas.GetBacklashByClass(res.First().SpringClass, this.Type);
            var lowF3normal = relativeInertialBackLash.Item1;
            var highF3normal = relativeInertialBackLash.Item2;
            var force_F2 = ConvertForceToNewton(WorkingDeformationForce_F2);
            // Turns the class range into absolute F3 bounds around the working force F2 in
            // newtons.
            var lowF3 = _gost13765Formulas.MaxSpringDeformationForce_F3(force_F2, lowF3normal);
            var highF3 = _gost13765Formulas.MaxSpringDeformationForce_F3(force_F2, highF3normal);
            // Candidates come from every table named by a matching GOST 13764 row. F3 is then
            // filtered inclusively on both ends, and the outer diameter filtered inclusively in
            // millimetres.
            var filteredByType = SelectSprings();
            var byF3 = FilterByForceF3(filteredByType, lowF3, highF3);
            var byOuterDiam = FilterByOuterDiam(byF3);
            var spr = byOuterDiam.Select(it => new SelectedSpringRowGOST13765(it)).Where(it => it != null).ToList();
            SelectedByCalculation = spr.ToList();
            // DefaultIfEmpty makes this null when no row survives, so all row-based outputs become
            // zeros instead of throwing.
            SelectedByUser = SelectedByCalculation?.DefaultIfEmpty().First();
            // Must run before the write-back. SelectedByUser is the same object as the list's
            // first element, so the tau3 and vk set there are what StressTau3 and CriticalSpeed_vk
            // return below.
            RecalculateSelectedSprings(SelectedByCalculation);
            // Writes every derived value into the caller's input, so that object carries the
            // results after the call.
            input.MaxDeformationForce_F3.Set(MaxDeformationForce_F3);
            input.SingleTurnRigidity_c1.Set(SingleTurnRigidity_c1);
            input.MaxDeflectionOfSingleTurn_s3tick.Set(MaxDeflectionOfSingleTurn_s3tick);
            input.PreStressLoad_F0.Set(PreStressLoad_F0);
            input.RopeDiameter_d1.Set(RopeDiameter_d1);
            input.MaxDeflectionOfSingleTurn_s3twotick.Set(MaxDeflectionOfSingleTurn_s3twotick);
            input.Stress_tau3.Set(StressTau3);
            input.CriticalVelocity_vk.Set(CriticalSpeed_vk);
            input.SpringRigidity_c.Set(SpringRigidity_c);
            input.WorkingTurns_n.Set(WorkingTurns_n);
            input.TotalTurns_n1.Set(TotalTurns_n1);
            input.SpringIndex_i.Set(SpringIndex_i);
            input.PreDeformation_s1.Set(PreDeformation_s1);
            input.WorkingDeformation_s2.Set(WorkingDeformation_s2);
            input.MaxDeformation_s3.Set(MaxDeformation_s3);
            input.RopeSqueezeFactor_Delta.Set(RopeSqueezeFactor_Delta);
            input.SpringLengthWithoutLoad_l0.Set(SpringLengthWithoutLoad_l0);
            input.SpringLengthWithoutLoad_l0tick.Set(SpringLengthWithoutLoad_l0tick);
            input.SpringLengthByPreDeformation_l1.Set(SpringLengthWithoutLoad_l1);
            input.SpringLengthByWorkingDeformation_l2.Set(SpringLengthWithoutLoad_l2);
            input.MaximalDeformationLength_l3.Set(MaximalDeformationLength_l3);
            input.SpringLoosePitch_t.Set(SpringLoosePitch_t);
            input.PreDeformationStress_tau1.Set(PreDeformationStress_tau1);
            input.WorkingDeformationStress_tau2.Set(WorkingDeformationStress_tau2);
            input.SpringIndex.Set(SpringIndex);
            input.CurvenessFactor_k.Set(CurvenessFactor_k);
            input.ExtendedSpringLength_l.Set(ExtendedSpringLength_l);
            input.SpringMass_m.Set(SpringMass_m);
            input.SpringVolume_V.Set(SpringVolume_V);
            input.MaxStoredEnergy_U.Set(MaxStoredEnergy_U);
        }

        /// <summary>
        /// Fills each candidate's sigma, tau3 and critical speed from the working force and the
        /// first GOST 13764 row whose endurance exceeds Nf. An empty list is left untouched.
        /// </summary>
        private void RecalculateSelectedSprings(List<SelectedSpringRowGOST13765> selectedByCalculation)
        {
            if (selectedByCalculation == null || selectedByCalculation.Count == 0) return;
            var force_F2 = ConvertForceToNewton(WorkingDeformationForce_F2);
            // Uses the same endurance filter as DefineSpringClasses, so after Calculate's First
            // succeeded this list is not empty.
            var gost = AnalyzingGost13764(Endurance_Nf);
            var clas = gost?.First();
            if (clas == null)
                return;
            DoubleDefaultUnitParameter tau3;
            var tau3_ = new DoubleDefaultUnitParameter(clas.MaxStressTau3, StandardUnits.Pressure.Megapascal);
            // Rows flagged as needing Rm have their stress value scaled by 100 before use. Other
            // rows use the table value in megapascals as is.
            if (clas.IsRmRequired == true)
            {
                var modifier = 100;
                tau3 = new DoubleDefaultUnitParameter(tau3_ * modifier, StandardUnits.Pressure.Megapascal);
            }
            else
            {
                tau3 = tau3_;
            }
            var G = ShearModulus_G;
            var p = DinamicDensity_p;
            // Every candidate gets the same tau3. Sigma and vk vary with each row's own F3, and vk
            // also uses G, the density and whether the spring is three-rope.
            selectedByCalculation?.ForEach(it =>
            {
                it.RecalculatedSigma = _gost13765Formulas.RelativeInertialBackLash_deltaSmall(force_F2, it.Row.MaxDeformationForce);
                it.Stress_tau3 = tau3;
                it.CriticalSpeed_vk = _gost13765Formulas.CriticalSpeed_vk(tau3, force_F2, it.Row.MaxDeformationForce, G, p, Type == SpringTypes.ThreeRope);
            });
        }
        /// <summary>
        /// Collects spring classes with their F3 range for one type and working force, and maps a
        /// class to its standard class-grade keys.
        /// </summary>
        private class StandardSelectedSpringKeys
        {
            /// <summary>
            /// Pairs one class with its F3 range. The range stays default until RecalculateF3Range
            /// runs.
            /// </summary>
            private class DataForSpringStandardSelection
            {
                internal GostSpringClass Class;
                internal (DoubleParameter, DoubleParameter) F3DeltaRange;
                CylindricalCompressionSpringGOST13765Formulas _formulas;
                public DataForSpringStandardSelection(CylindricalCompressionSpringGOST13765Formulas formulas, GostSpringClass @class)
                {
                    _formulas = formulas;
                    this.Class = @class;
                }
                /// <summary>
                /// Looks up the range by the class's enum name, the same call Calculate makes with
                /// the table's class text.
                /// </summary>
                internal void RecalculateF3Range(SpringTypes type)
                {
                    F3DeltaRange = _formulas.GetBacklashByClass(this.Class.ToString(), type);
                }
                internal List<GostSpringStandardKey> GetStandardKeys()
                {
                    switch (Class)
                    {
                        case GostSpringClass.I:
                        case GostSpringClass.II:
                            return new List<GostSpringStandardKey>
                        {
                            new GostSpringStandardKey(Class, GostSpringGrade.I),
                            new GostSpringStandardKey(Class, GostSpringGrade.II),
                            new GostSpringStandardKey(Class, GostSpringGrade.III),
                            new GostSpringStandardKey(Class, GostSpringGrade.IV)
                        };
                        case GostSpringClass.III:
                            return new List<GostSpringStandardKey>
                        {
                            new GostSpringStandardKey(Class, GostSpringGrade.I),
                            new GostSpringStandardKey(Class, GostSpringGrade.II),
                            new GostSpringStandardKey(Class, GostSpringGrade.III),
                        };
                        default:
                            return new List<GostSpringStandardKey>();
                    }
                }
            }
            SpringTypes Type;
            double Load_F2;
            List<DataForSpringStandardSelection> SelectionData = new List<DataForSpringStandardSelection>();
            CylindricalCompressionSpringGOST13765Formulas _formulas;
            public StandardSelectedSpringKeys(CylindricalCompressionSpringGOST13765Formulas formulas, SpringTypes type, double load_F2)
            {
                this.Type = type;
                this.Load_F2 = load_F2;
                this._formulas = formulas;
            }
            /// <summary>
            /// A class already present is ignored, so each class appears once and its range is
            /// computed only on first add.
            /// </summary>
            public void AddClass(GostSpringClass @class)
            {
                if (SelectionData.Exists(it => it.Class == @class))
                    return;
                var data = new DataForSpringStandardSelection(_formulas, @class);
                data.RecalculateF3Range(Type);
                SelectionData.Add(data);
            }

        }
        /// <summary>
        /// All candidates that passed the F3 and diameter filters, in table order; the first one
        /// becomes SelectedByUser.
        /// </summary>
        public List<SelectedSpringRowGOST13765> SelectedByCalculation;
        /// <summary>
        /// Wraps a table row with the values RecalculateSelectedSprings computes for it; those stay
        /// null until that runs.
        /// </summary>
        public class SelectedSpringRowGOST13765
        {
            public CompressionSpringGOST133766to13376Row Row { get; set; }
            public DoubleDefaultUnitParameter CriticalSpeed_vk { get; set; }
            public DoubleDefaultUnitParameter Stress_tau3 { get; set; }
            public DoubleParameter RecalculatedSigma { get; set; }

            public SelectedSpringRowGOST13765(CompressionSpringGOST133766to13376Row row)
            {
                Row = row;
            }
        }
        private SpringGOST13765Input.MaterialClass mClass { get; set; }
        private SpringGOST13765Input.MaterialMark mMark { get; set; }
        /// <summary>
        /// Finds GOST 13764 rows that match type, load, endurance and force, takes each distinct
        /// table name once, and concatenates those tables' rows. Duplicates across tables are not
        /// removed here.
        /// </summary>
        internal List<CompressionSpringGOST133766to13376Row> SelectSprings()
        {
            // Passes the stored F2 value as the force for the GOST 13764 max-force check.
            var gostList = AnalyzingGost13764(
                Type,
                Load,
                Endurance_Nf.Value,
                WorkingDeformationForce_F2.Value)
                .Select(it => it.RecourceName).Distinct().ToList();
            var standardSprings = new List<CompressionSpringGOST133766to13376Row>();
            gostList.ForEach(it =>
            {
                standardSprings.AddRange(GetStandardDataByName(it));
            });
            return standardSprings;

        }
        /// <summary>
        /// Both bounds are inclusive. Distinct then drops repeats by the row type's equality.
        /// </summary>
        internal List<CompressionSpringGOST133766to13376Row> FilterByForceF3(List<CompressionSpringGOST133766to13376Row> springs, double lowF3, double upperF3)
        {
            return springs
                .FindAll(it => lowF3 <= it.MaxDeformationForce && it.MaxDeformationForce <= upperF3).Distinct().ToList();
        }
        /// <summary>
        /// With either bound null the list is returned unchanged. Otherwise both bounds, converted
        /// to millimetres, are inclusive.
        /// </summary>
        internal List<CompressionSpringGOST133766to13376Row> FilterByOuterDiam(List<CompressionSpringGOST133766to13376Row> springs)
        {
            if (OuterDiamLow == null || OuterDiamUpper == null)
                return springs;
            return springs
                .FindAll(it => OuterDiamLow.In_mm() <= it.OuterDiameter && it.OuterDiameter <= OuterDiamUpper.In_mm()).Distinct().ToList();
        }

        /// <summary>
        /// True when the maximum end speed exceeds the critical speed, both converted to metres per
        /// second first.
        /// </summary>
        public bool ImpactionCheck => ConvertSpeedToMeterPerSecond(MaxSpeed_vmax) / ConvertSpeedToMeterPerSecond(CriticalSpeed_vk) > 1;


        /// <summary>
        /// Maps a table name from GOST 13764 to its rows. An unknown name yields an empty array, so
        /// SelectSprings adds nothing for it.
        /// </summary>
        private CompressionSpringGOST133766to13376Row[] GetStandardDataByName(string gostName)
        {
            switch (gostName)
            {
                case "GOST13766":
                    return StandardTables.Instance.GOST13766.Rows;
                case "GOST13767":
                    return StandardTables.Instance.GOST13767.Rows;
                case "GOST13768":
                    return StandardTables.Instance.GOST13768.Rows;
                case "GOST13769":
                    return StandardTables.Instance.GOST13769.Rows;
                case "GOST13770":
                    return StandardTables.Instance.GOST13770.Rows;
                case "GOST13771":
                    return StandardTables.Instance.GOST13771.Rows;
                case "GOST13772":
                    return StandardTables.Instance.GOST13772.Rows;
                case "GOST13773":
                    return StandardTables.Instance.GOST13773.Rows;
                case "GOST13774":
                    return StandardTables.Instance.GOST13774.Rows;
                case "GOST13775":
                    return StandardTables.Instance.GOST13775.Rows;
                case "GOST13776":
                    return StandardTables.Instance.GOST13776.Rows;
                default:
                    return Array.Empty<CompressionSpringGOST133766to13376Row>();
            }
        }
        /// <summary>
        /// A row passes only if all four checks hold: exact type and load name, endurance strictly
        /// above Nf, and force strictly inside the row's bounds.
        /// </summary>
        private List<PressureSpringGOST13764ParametersRow> AnalyzingGost13764(SpringTypes type, LoadChangebilityType load, double endurance_Nf, double force_F3)
        {
            return StandardTables.Instance.GOST13764.Rows.ToList().FindAll(
                it =>
                    TypeCheck(it, type)
                 && LoadCheck(it, load)
                 && EnduranceCheck(it, endurance_Nf)
                 && MaxForceCheck(it, force_F3));
        }
        private List<PressureSpringGOST13764ParametersRow> AnalyzingGost13764(double endurance_Nf)
        {
            return StandardTables.Instance.GOST13764.Rows.ToList().FindAll(
                it => EnduranceCheck(it, endurance_Nf));
        }
        /// <summary>
        /// The row's text must equal the enum member name exactly, including case. LoadCheck below
        /// works the same way.
        /// </summary>
        private bool TypeCheck(PressureSpringGOST13764ParametersRow row, SpringTypes type)
        {
            return type.ToString() == row.Type;
        }
        private bool LoadCheck(PressureSpringGOST13764ParametersRow row, LoadChangebilityType load)
        {
            return load.ToString() == row.LoadType;
        }
        /// <summary>
        /// Strictly greater: a row whose endurance equals Nf is rejected.
        /// </summary>
        private bool EnduranceCheck(PressureSpringGOST13764ParametersRow row, double endurance)
        {
            return row.Endurance > endurance;
        }
        /// <summary>
        /// Both bounds are exclusive, so a force equal to either limit fails.
        /// </summary>
        private bool MaxForceCheck(PressureSpringGOST13764ParametersRow row, double force_F3)
        {
            return row.MaxForceLow < force_F3 && force_F3 < row.MaxForceUpper;
        }
        /// <summary>
        /// Rows whose endurance exceeds Nf, in table order; Calculate uses only the first for the
        /// class.
        /// </summary>
        private List<PressureSpringGOST13764ParametersRow> DefineSpringClasses(double endurance_Nf)
        {
            return StandardTables.Instance.GOST13764.Rows
                 .ToList()
                 .FindAll(it => EnduranceCheck(it, endurance_Nf))
                    .Distinct().ToList();
        }
        /// <summary>
        /// Converts from the parameter's own unit, so inputs entered in any force unit compare in
        /// newtons.
        /// </summary>
        private double ConvertForceToNewton(DoubleDefaultUnitParameter force)
        {
            return Unit.Convert(
                force.Unit,
                StandardUnits.Force.Newton,
                force.Value);
        }
        private double ConvertSpeedToMeterPerSecond(DoubleDefaultUnitParameter speed)
        {
            return Unit.Convert(
                speed.Unit,
                StandardUnits.Velocity.MeterPerSecond,
                speed.Value);
        }
        /// <summary>
        /// Only the exact texts "I", "II" and "III" map to a class; anything else gives null.
        /// GradeFromString below works the same way and adds "IV".
        /// </summary>
        private GostSpringClass? ClassFromString(string str)
        {
            switch (str)
            {
                case "I": return GostSpringClass.I;
                case "II": return GostSpringClass.II;
                case "III": return GostSpringClass.III;
                default: return null;
            }
        }
        private GostSpringGrade? GradeFromString(string str)
        {
            switch (str)
            {
                case "I": return GostSpringGrade.I;
                case "II": return GostSpringGrade.II;
                case "III": return GostSpringGrade.III;
                case "IV": return GostSpringGrade.IV;
                default: return null;
            }
        }


        /// <summary>
        /// Inputs of any other type are ignored, leaving the previous results and _input as they
        /// were.
        /// </summary>
        public override void Update(SpringInputBase input)
        {
            if (!(input is CompressionSpringGost13765Input tempInput))
                return;
            _input = tempInput;

            Calculate(_input);
        }

        /// <summary>
        /// Russian display texts for each GOST 13765 term, keyed by resource-style names.
        /// </summary>
        internal static class ElementNames
        {
            public static string IDS_SpringCalculation_Gost13765Term_PreDeformationSpringForce_F1 = "Сила пружины при предварительной деформации";
            public static string IDS_SpringCalculation_Gost13765Term_WorkDeformationSpringForce_F2 = "Сила пружины при рабочей деформации";
            public static string IDS_SpringCalculation_Gost13765Term_SpringOperationStroke_h = "Рабочий ход пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringEndMaxSpeed_Vmax = "Наибольшая скорость перемещения подвижного конца пружины при нагружении или разгрузке";
            public static string IDS_SpringCalculation_Gost13765Term_SpringEndurance_Nf = "Выносливость пружины — число циклов до разрушения";
            public static string IDS_SpringCalculation_Gost13765Term_OuterSpringDiameter_D1 = "Наружный диаметр пружины";
            public static string IDS_SpringCalculation_Gost13765Term_RelativeInertialBackLash_deltaSmall = "Относительный инерционный зазор пружины сжатия.";
            public static string IDS_SpringCalculation_Gost13765Term_MaxSpringDeformationForce_F3 = "Сила пружины при максимальной деформации";
            public static string IDS_SpringCalculation_Gost13765Term_PreStressSpringForce_F0 = "Сила предварительного напряжения";
            public static string IDS_SpringCalculation_Gost13765Term_MaxSingleSpringTurnDeformation = "Максимальная деформация одного витка пружины";
            public static string IDS_SpringCalculation_Gost13765Term_RodDiameter_d = "Диаметр проволоки";
            public static string IDS_SpringCalculation_Gost13765Term_ThreeCoreRopeDiameter_d1 = "Диаметр трехжильного троса";
            public static string IDS_SpringCalculation_Gost13765Term_SpringSingleTurnRigidity_c1 = "Жесткость одного витка пружины";
            public static string IDS_SpringCalculation_Gost13765Term_MaxSingeSpringTurnDeformation_s_tick = "Жесткость одного витка пружины";
            public static string IDS_SpringCalculation_Gost13765Term_MaxTangentSpringStress_tau3 = "Максимальное касательное напряжение пружины";
            public static string IDS_SpringCalculation_Gost13765Term_CriticalSpringSpeed_vk = "Критическая скорость пружины сжатия";
            public static string IDS_SpringCalculation_Gost13765Term_ShearModulus_G = "Модуль сдвига";
            public static string IDS_SpringCalculation_Gost13765Term_MaterialDensity_p = "Динамическая (гравитационная) плотность материала";
            public static string IDS_SpringCalculation_Gost13765Term_SpringRigidity_c = "Жесткость пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringWorkingTurnNumber_n = "Число рабочих витков пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringFullTurnNumber_n1 = "Полное число витков пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringMeanDiameter_D = "Средний диаметр пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringIndex_i = "Индекс пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringSquashingFactor_delta = "Коэффициент расплющивания троса в трехжильной пружине";
            public static string IDS_SpringCalculation_Gost13765Term_SpringPreDeformation_s1 = "Предварительная деформация пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringWorkingDeformation_s2 = "Рабочая деформация пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringMaximalDeformation_s3 = "Максимальная деформация пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringLengthByMaximalDeformation_l3 = "Длина пружины при максимальной деформации";
            public static string IDS_SpringCalculation_Gost13765Term_SpringLengthWithoutLoad_l0 = "Длина пружины в свободном состоянии";
            public static string IDS_SpringCalculation_Gost13765Term_SpringLEngthWithoutHookAndLoad_l0tick = "Длина пружины растяжения без зацепов в свободном состоянии";
            public static string IDS_SpringCalculation_Gost13765Term_SpringLengthByPreDeformation_l1 = "Длина пружины при предварительной деформации";
            public static string IDS_SpringCalculation_Gost13765Term_SpringLengthByWorkingDeformation_l2 = "Длина пружины при рабочей деформации";
            public static string IDS_SpringCalculation_Gost13765Term_SpringPitchWithoutLoad_t = "Шаг пружины в свободном состоянии";
            public static string IDS_SpringCalculation_Gost13765Term_SpringStressByPreDeformation_tau1 = "Напряжение в пружине при предварительной деформации";
            public static string IDS_SpringCalculation_Gost13765Term_SpringStressByWorkingDeformation_tau2 = "Напряжение в пружине при рабочей деформации";
            public static string IDS_SpringCalculation_Gost13765Term_SpringCurvenessFactor_k = "Коэффициент учитывающий кривизну витка пружины";
            public static string IDS_SpringCalculation_Gost13765Term_RolledOutSpringRodLength_l = "Длина развернутой пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringMass_m = "Масса пружины";
            public static string IDS_SpringCalculation_Gost13765Term_SpringVolume_V = "Объем, занимаемый пружиной";
            public static string IDS_SpringCalculation_Gost13765Term_BacklashBetweenBaseTurnAndNearestSpringTurn_lambda = "Зазор между концом опорного витка и соседним рабочим витком пружины сжатия";
            public static string IDS_SpringCalculation_Gost13765Term_InternalSpringDiameter_D2 = "Внутренний диаметр пружины";
            public static string IDS_SpringCalculation_Gost13765Term_TensileStrength_Rm = "Временное сопротивление проволоки при растяжении";
            public static string IDS_SpringCalculation_Gost13765Term_SpringDeformationEnergy_U = "Максимальная энергия, накапливаемая пружиной,или работа деформации";
        }
    }
}
