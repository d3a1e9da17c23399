/*
 * Computes cylindrical spring quantities: forces, stiffness, turn counts, lengths, pitch,
 * stresses, curvature factor, critical speed, mass, volume and stored energy. Each quantity has
 * its own method that takes plain doubles and returns a parameter tagged with a unit. Most methods
 * first look at the matching field of the stored input; when that field's UseValue flag is set,
 * they return the user-fixed value unchanged instead of computing. That input is shared by every
 * method and is set only through Update, so Update has to run before any method that reads it. A
 * few methods call their siblings: the stress calls the curvature factor, the energy calls the
 * no-load energy, and small dispatchers choose between plain and three-rope variants by a bool.
 */
using System;
using static TFlex.Gears.Plugin.Spring.SpringGOST13765Input;
using TFlex.Model.Units;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spring;

namespace TFlex.Gears.Plugin.Spring
{
    public class CylindricalCompressionSpringGOST13765Formulas
    {
        /// <summary>
        /// Unit tags handed to DoubleDefaultUnitParameter with each computed value; the formulas
        /// below work in millimetres, newtons and megapascals.
        /// </summary>
        private Unit _millimeter = StandardUnits.Length.Millimeter;
        private Unit _newton = StandardUnits.Force.Newton;
        private Unit _kilogramm = StandardUnits.Mass.Kilogram;
        private Unit _megapascal = StandardUnits.Pressure.Megapascal;
        private Unit _miliDjoule = StandardUnits.Energy.Joule;
        private Unit _newtonPerMillimeter = StandardUnits.TorsionalStrength.NewtonPerMillimeter;
        private Unit _meterPerSecond = StandardUnits.Velocity.MeterPerSecond;
        private Unit _radian = StandardUnits.Angle.Radian;
        private Unit _cubicMillimeter = StandardUnits.Volume.CubicMillimeter;

        /// <summary>
        /// Holds the user's fixed values and their UseValue flags. It stays null until Update is
        /// called, so any method that dereferences it would throw a NullReferenceException before
        /// then.
        /// </summary>
        private CompressionSpringGost13765Input _input;
        #region Параграф 1.1 ТЗ. (GOST 13765, 1986)

        /// <summary>
        /// Returns a lower and upper bound picked by spring type and class string. Cantilever gives
        /// (0.05, 0.1) for any class. Compression with "I" or "II" gives (0.05, 0.25). ThreeRope
        /// with "III" gives (0.15, 0.4). Compression or any other type with "III" reaches the check
        /// further down and gives (0.1, 0.4). Every other combination, including ThreeRope with
        /// "I", falls through to (0, 0).
        /// </summary>
        internal ValueTuple<DoubleParameter, DoubleParameter> GetBacklashByClass(string springClass, SpringTypes springType)
        {
            if (springType == SpringTypes.Cantilever)
            {
                return new ValueTuple<DoubleParameter, DoubleParameter>(new DoubleParameter(0.05), 
                                                                      new DoubleParameter(0.1));
            }
            else
            {
                if (springType == SpringTypes.Compression)
                {
                    if (springClass == "I" || springClass == "II")
                    {
                        return new ValueTuple<DoubleParameter, DoubleParameter>(new DoubleParameter(0.05), 
                                                                              new DoubleParameter(0.25));
                    }
                }
                else
                {
                    if (springType == SpringTypes.ThreeRope && springClass == "III")
                    {
                        return new ValueTuple<DoubleParameter, DoubleParameter>(new DoubleParameter(0.15), 
                                                                              new DoubleParameter(0.4));
                    }
                }

                // Reached by Compression with class "III" and by any non-cantilever type that did
                // not return above.
                if (springClass == "III")
                {
                    return new ValueTuple<DoubleParameter, DoubleParameter>(new DoubleParameter(0.1), 
                                                                          new DoubleParameter(0.4));
                }
            }
            return new ValueTuple<DoubleParameter, DoubleParameter>(new DoubleParameter(0), 
                                                                  new DoubleParameter(0));
        }

        /// <summary>
        /// δ = 1 − F2/F3; for example F2 = 80 N and F3 = 100 N give 0.2. F3 = 0 yields a non-finite
        /// double rather than an exception. This method has no override check.
        /// </summary>
        internal DoubleParameter RelativeInertialBackLash_deltaSmall(double F2, double F3)
        {
            return new DoubleParameter(1 - F2 / F3);
        }

        /// <summary>
        /// When the user has fixed the maximum force F3, that parameter is returned itself.
        /// Otherwise F3 = F2/(1 − δ); for example 80 N with δ = 0.2 gives 100 N. δ = 1 divides by
        /// zero.
        /// </summary>
        internal DoubleDefaultUnitParameter MaxSpringDeformationForce_F3(double F2, double deltaSmall)
        {
            if (_input.MaxDeformationForce_F3.UseValue)
            {
                return _input.MaxDeformationForce_F3;
            }
            else
            {
                return new DoubleDefaultUnitParameter(F2 / (1 - deltaSmall), _newton);
            }
        }

        /// <summary>
        /// Without an override, F0 = factor · F3; for example factor 0.2 and F3 = 100 N give 20 N.
        /// </summary>
        internal DoubleDefaultUnitParameter PreStressSpringForce_F0(double factorFrom01To025, double F3)
        {
            if (_input.PreStressLoad_F0.UseValue)
            {
                return _input.PreStressLoad_F0;
            }
            else
            {
                return new DoubleDefaultUnitParameter(factorFrom01To025 * F3, _newton);
            }
        }

        /// <summary>
        /// Without an override, s3'' = s3' · (F3 − F0)/F3; s3' = 10 mm, F3 = 100 N and F0 = 20 N
        /// give 8 mm. When F0 equals zero by Utils.DoublesAreEqual, the result is 0 mm, not s3'.
        /// </summary>
        internal DoubleDefaultUnitParameter MaxSingeSpringTurnDeformation_s3_twoticks(double s3_singletick, double F3, double F0)
        {
            if (_input.MaxDeflectionOfSingleTurn_s3twotick.UseValue)
            {
                return _input.MaxDeflectionOfSingleTurn_s3twotick;
            }
            if (!Utils.DoublesAreEqual(F0, 0))
            {
                return new DoubleDefaultUnitParameter(s3_singletick * ((F3 - F0) / F3), _millimeter);
            }
            else
            {
                return new DoubleDefaultUnitParameter(0, _millimeter);
            }
        }

        /// <summary>
        /// Plain wire: τ3 = k · 8·F3·D / (π·d³), with k from SpringCurvenessFactor_k, which may
        /// itself be the user's fixed k. For F3 = 100, D = 20, d = 2 and index 10, k ≈ 1.1448,
        /// which gives about 729 MPa. Three-rope: τ3 = 1.82 · F3 · index / d².
        /// </summary>
        internal DoubleDefaultUnitParameter MaxTangentSpringStress_tau3(double F3, double outerDiam, double rodDiam, int index, bool isThreeRope)
        {
            if (_input.Stress_tau3.UseValue)
            {
                return _input.Stress_tau3;
            }
            else
            {
                return new DoubleDefaultUnitParameter(
                    !isThreeRope ? SpringCurvenessFactor_k(index) * 8 * F3 * outerDiam / (Math.PI * Math.Pow(rodDiam, 3)) : 1.82 * F3 * index / Math.Pow(rodDiam, 2), _megapascal);
            }
        }

        /// <summary>
        /// v_k = τ3·(1 − F2/F3) / (√(2·G·p) · 10⁻³). The three-rope variant below differs only in
        /// using 1.7 instead of 2 under the root.
        /// </summary>
        internal DoubleDefaultUnitParameter CriticalSpringSpeed_vk(double tau3, double F2, double F3, double G, double p)
        {
            if (_input.CriticalVelocity_vk.UseValue)
            {
                return _input.CriticalVelocity_vk;
            }
            else
            {
                return new DoubleDefaultUnitParameter(tau3 * (1 - F2 / F3) / (Math.Sqrt(2 * G * p) * Math.Pow(10, -3)), _meterPerSecond);
            }
        }

        internal DoubleDefaultUnitParameter CriticalSpringSpeed_vk_forThreeRope(double tau3, double F2, double F3, double G, double p)
        {
            if (_input.CriticalVelocity_vk.UseValue)
            {
                return _input.CriticalVelocity_vk;
            }
            else
            {
                return new DoubleDefaultUnitParameter(tau3 * (1 - F2 / F3) / (Math.Sqrt(1.7 * G * p) * Math.Pow(10, -3)), _meterPerSecond);
            }
        }

        /// <summary>
        /// Chooses between the two speed formulas by isThreeRope. Each of them checks the same
        /// override again, so the result is the same whether the override is seen here or there.
        /// </summary>
        internal DoubleDefaultUnitParameter CriticalSpeed_vk(double tau3, double F2, double F3, double G, double p, bool isThreeRope)
        {
            if (_input.CriticalVelocity_vk.UseValue)
            {
                return _input.CriticalVelocity_vk;
            }
            if (!isThreeRope)
            {
                return new DoubleDefaultUnitParameter(CriticalSpringSpeed_vk(tau3, F2, F3, G, p),_meterPerSecond);
            }
            else
            {
                return new DoubleDefaultUnitParameter(CriticalSpringSpeed_vk_forThreeRope(tau3, F2, F3, G, p),_meterPerSecond);
            }
        }

        /// <summary>
        /// Stiffness from two forces: c = (F2 − F1)/h, so 80 N and 20 N over h = 30 mm give 2 N/mm.
        /// It shares its name with the four-argument overload below, and the argument count selects
        /// between them.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringRigidity_c(double F2, double F1, double h)
        {
            if (_input.SpringRigidity_c.UseValue)
            {
                return _input.SpringRigidity_c;
            }
            else
            {
                return new DoubleDefaultUnitParameter((F2 - F1) / h, _newtonPerMillimeter);
            }

        }

        /// <summary>
        /// Stress taken as F2/s2 without an override; the F3/s3 variant below uses the same
        /// Stress_tau3 override as the main τ3 formula.
        /// </summary>
        internal DoubleDefaultUnitParameter MaxTangentSpringStress_tau3_1(double F2, double s2)
        {
            if (_input.Stress_tau3.UseValue)
            {
                return _input.Stress_tau3;
            }
            else
            {
                return new DoubleDefaultUnitParameter(F2 / s2, _megapascal);
            }
        }

        internal DoubleDefaultUnitParameter MaxTangentSpringStress_tau3_2(double F3, double s3)
        {
            if (_input.Stress_tau3.UseValue)
            {
                return _input.Stress_tau3;
            }
            else
            {
                return new DoubleDefaultUnitParameter(F3 / s3, _megapascal);
            }
        }

        #endregion //Параграф 1.1 ТЗ.

        #region Параграф 1.2 ТЗ.
        /// <summary>
        /// Stiffness from geometry: c = G·d⁴ / (8·D³·n). G = 78500 MPa, d = 2, D = 20 and n = 10
        /// give 1 256 000 / 640 000 ≈ 1.96 N/mm.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringRigidity_c(double G, double d, double D, double n)
        {
            if (_input.SpringRigidity_c.UseValue)
            {
                return _input.SpringRigidity_c;
            }
            else
            {
                return new DoubleDefaultUnitParameter(G * Math.Pow(d, 4) / (8 * Math.Pow(D, 3) * n), _newtonPerMillimeter);
            }
        }

        /// <summary>
        /// Stiffness measured from the preload: c = (F3 − F0)/s3, so only the force above F0
        /// counts.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringRigidity_c_WithPreStress(double F3, double F0, double s3)
        {
            if (_input.SpringRigidity_c.UseValue)
            {
                return _input.SpringRigidity_c;
            }
            else
            {
                return new DoubleDefaultUnitParameter((F3 - F0) / s3, _newtonPerMillimeter);
            }
        }

        /// <summary>
        /// Three times the single-wire stiffness, scaled by k: c = k · 3·G·d⁴ / (8·D³·n).
        /// </summary>
        internal DoubleDefaultUnitParameter SpringRigidity_c_ThreeWire(double G, double d, double D, double n, double k)
        {
            if (_input.SpringRigidity_c.UseValue)
            {
                return _input.SpringRigidity_c;
            }
            else
            {
                return new DoubleDefaultUnitParameter(k * (3 * G * Math.Pow(d, 4)) / (8 * Math.Pow(D, 3) * n), _newtonPerMillimeter);
            }
        }

        /// <summary>
        /// n = c1/c without rounding; c1 = 20 and c = 2 give 10 turns.
        /// </summary>
        internal DoubleParameter WorkingTurnsNumber_n(double c1, double c)
        {
            if (_input.WorkingTurns_n.UseValue)
            {
                return _input.WorkingTurns_n;
            }
            else
            {
                return new DoubleParameter(c1 / c);
            }
        }

        /// <summary>
        /// n1 = n + n2, with no override check.
        /// </summary>
        internal DoubleParameter TotalTurnsNumber_n1(double n, double n2)
        {
            return new DoubleParameter(n + n2);
        }

        /// <summary>
        /// From the outer diameter, D = D1 − d (22 − 2 = 20 mm). From the inner diameter, the
        /// method below gives D = D2 + d.
        /// </summary>
        internal DoubleDefaultUnitParameter MeanSpringDiameter_D_1(double D1, double d)
        {
            return new DoubleDefaultUnitParameter(D1 - d, _millimeter);
        }

        internal DoubleDefaultUnitParameter MeanSpringDiameter_D_2(double D2, double d)
        {
            return new DoubleDefaultUnitParameter(D2 + d, _millimeter);
        }

        /// <summary>
        /// i = D/d; D = 20 and d = 2 give 10. The three-rope version divides by d1 instead.
        /// </summary>
        internal DoubleParameter SpringIndex_i(double D, double d)
        {
            return new DoubleParameter(D / d);
        }

        internal DoubleParameter SpringIndex_i_ThreeRope(double D, double d1)
        {
            return new DoubleParameter(D / d1);
        }

        /// <summary>
        /// Uses rodDiam for a plain spring and ropeDiam for a three-rope spring.
        /// </summary>
        internal DoubleParameter SpringIndex_i(double D, double rodDiam, double ropeDiam, bool isThreeRope)
        {
            if (!isThreeRope)
            {
                return SpringIndex_i(D, rodDiam);
            }
            else
            {
                return SpringIndex_i_ThreeRope(D, ropeDiam);
            }
        }

        /// <summary>
        /// The three deflections s1, s2 and s3 are each force divided by stiffness, with no
        /// override check; F3 = 100 N and c = 2 N/mm give s3 = 50 mm.
        /// </summary>
        internal DoubleDefaultUnitParameter PreDeformation_s1(double F1, double c)
        {
            return new DoubleDefaultUnitParameter(F1 / c, _millimeter);
        }

        internal DoubleDefaultUnitParameter WorkingDeformation_s2(double F2, double c)
        {
            return new DoubleDefaultUnitParameter(F2 / c, _millimeter);
        }

        internal DoubleDefaultUnitParameter MaximalDeformation_s3(double F3, double c)
        {
            return new DoubleDefaultUnitParameter(F3 / c, _millimeter);
        }

        /// <summary>
        /// Solid-ish length l3 = (n1 + 1 − n3)·d; n1 = 12, n3 = 1.5 and d = 2 give 23 mm.
        /// </summary>
        internal DoubleDefaultUnitParameter MaximalDeformationLength_l3(double n1, double n3, double d)
        {
            return new DoubleDefaultUnitParameter((n1 + 1 - n3) * d, _millimeter);
        }

        /// <summary>
        /// Three-rope variant: l3 = (n + 1)·d1·delta, using working turns n rather than total
        /// turns.
        /// </summary>
        internal DoubleDefaultUnitParameter MaximalDeformationLength_l3_ThreeRope(double n, double delta, double d1)
        {
            return new DoubleDefaultUnitParameter((n + 1) * d1 * delta, _millimeter);
        }

        /// <summary>
        /// For hooked springs, the length at maximum deflection is the free length plus s3, because
        /// the spring extends.
        /// </summary>
        internal DoubleDefaultUnitParameter MaximalDeformationLength_l3_WithHooks(double l0, double s3)
        {
            return new DoubleDefaultUnitParameter(l0 + s3, _millimeter);
        }

        /// <summary>
        /// l0 = l3 + s3; the l3 = 23 mm and s3 = 50 mm from the examples above give 73 mm.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLengthWithoutLoad_l0(double l3, double s3)
        {
            return new DoubleDefaultUnitParameter(l3 + s3, _millimeter);
        }

        /// <summary>
        /// Without an override, l0' = (n1 + 1)·d; n1 = 12 and d = 2 give 26 mm.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLengthWithoutLoad_l0tick(double n1, double d)
        {
            if (_input.SpringLengthWithoutLoad_l0tick.UseValue)
            {
                return _input.SpringLengthWithoutLoad_l0tick;
            }
            else
            {
                return new DoubleDefaultUnitParameter((n1 + 1) * d, _millimeter);
            }
        }

        /// <summary>
        /// A compression spring shortens under load, so l1 = l0 − s1; the Extension variant adds s1
        /// instead.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLengthByPreDeformation_l1_Pressure(double l0, double s1)
        {
            if (_input.SpringLengthByPreDeformation_l1.UseValue)
            {
                return _input.SpringLengthByPreDeformation_l1;
            }
            else
            {
                return new DoubleDefaultUnitParameter(l0 - s1, _millimeter);
            }
        }

        internal DoubleDefaultUnitParameter SpringLengthByPreDeformation_l1_Extension(double l0, double s1)
        {
            if (_input.SpringLengthByPreDeformation_l1.UseValue)
            {
                return _input.SpringLengthByPreDeformation_l1;
            }
            else
            {
                return new DoubleDefaultUnitParameter(l0 + s1, _millimeter);
            }
        }

        /// <summary>
        /// Despite its name, this method reads the SpringLengthByWorkingDeformation_l2 override and
        /// uses s2: l2 = l0 − s2 for compression and l0 + s2 for extension.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringLengthByPreDeformation_l2_Pressure(double l0, double s2)
        {
            if (_input.SpringLengthByWorkingDeformation_l2.UseValue)
            {
                return _input.SpringLengthByWorkingDeformation_l2;
            }
            else
            {
                return new DoubleDefaultUnitParameter(l0 - s2, _millimeter);
            }
        }

        internal DoubleDefaultUnitParameter SpringLengthByPreDeformation_l2_Extension(double l0, double s2)
        {
            if (_input.SpringLengthByWorkingDeformation_l2.UseValue)
            {
                return _input.SpringLengthByWorkingDeformation_l2;
            }
            else
            {
                return new DoubleDefaultUnitParameter(l0 + s2, _millimeter);
            }
        }

        /// <summary>
        /// Without an override, t = s3' + d, which is the wire diameter plus the free gap between
        /// turns.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringPitchWithoutLoad_t(double s3tick, double d)
        {
            if (_input.SpringLoosePitch_t.UseValue)
            {
                return _input.SpringLoosePitch_t;
            }
            else
            {
                return new DoubleDefaultUnitParameter(s3tick + d, _millimeter);
            }
        }

        /// <summary>
        /// For three-rope springs the wire term becomes d1·delta.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringPitchWithoutLoad_t_ThreeRope(double s3tick, double d1, double delta)
        {
            if (_input.SpringLoosePitch_t.UseValue)
            {
                return _input.SpringLoosePitch_t;
            }
            else
            {
                return new DoubleDefaultUnitParameter(s3tick + d1 * delta, _millimeter);
            }
        }

        /// <summary>
        /// Without an override, an extension spring's free pitch equals d, meaning the turns lie
        /// against each other.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringPitchWithoutLoad_t_Extension(double d)
        {
            if (_input.SpringLoosePitch_t.UseValue)
            {
                return _input.SpringLoosePitch_t;
            }
            else
            {
                return new DoubleDefaultUnitParameter(d, _millimeter);
            }
        }



        #endregion //Параграф 1.2.

        #region Параграф 1.3 ТЗ.
        /// <summary>
        /// Stress scales linearly with force from τ3: τ1 = F1/F3·τ3, so F1 = 20, F3 = 100 and τ3 =
        /// 700 give 140 MPa. τ2 below does the same with F2.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringStressByPreDeformation_tau1(double F1, double F3, double tau3)
        {
            if (_input.PreDeformationStress_tau1.UseValue)
            {
                return _input.PreDeformationStress_tau1;
            }
            else
            {
                return new DoubleDefaultUnitParameter(F1 / F3 * tau3, _megapascal);
            }
        }

        internal DoubleDefaultUnitParameter SpringStressByPreDeformation_tau2(double F2, double F3, double tau3)
        {
            if (_input.WorkingDeformationStress_tau2.UseValue)
            {
                return _input.WorkingDeformationStress_tau2;
            }
            else
            {
                return new DoubleDefaultUnitParameter(F2 / F3 * tau3, _megapascal);
            }
        }
        #endregion //Параграф 1.3 ТЗ

        #region Параграф 1.4 ТЗ.
        /// <summary>
        /// k = (4i − 1)/(4i − 4) + 0.615/i; i = 10 gives 39/36 + 0.0615 ≈ 1.1448. An index of 1
        /// makes the first denominator zero.
        /// </summary>
        internal DoubleParameter SpringCurvenessFactor_k(double index)
        {
            if (_input.CurvenessFactor_k.UseValue)
            {
                return _input.CurvenessFactor_k;
            }
            else
            {
                return new DoubleParameter((4 * index - 1) / (4 * index - 4) + 0.615 / index);
            }
        }

        /// <summary>
        /// The local named sinus holds the angle β itself, as a double, not its sine. The formula
        /// is k = (1 + 0.3333·(2·sin β)²) / cos β. For index 10, β ≈ 0.1227 rad, so k ≈ 1.020 /
        /// 0.9925 ≈ 1.028.
        /// </summary>
        internal DoubleParameter SpringCurvenessFactor_k_ThreeRope(double index)
        {
            if (_input.CurvenessFactor_k.UseValue)
            {
                return _input.CurvenessFactor_k;
            }
            else
            {
                var sinus = (double)ThreeWireAngle_beta(index);
                var sinusPowered = Math.Pow(2 * Math.Sin((double)sinus), 2);
                var cos = Math.Cos((double)sinus);

                return new DoubleParameter((1 + 0.3333 * sinusPowered) / cos);
            }
        }

        /// <summary>
        /// β = atan(0.445·i)/(i + 1) in radians; i = 10 gives atan(4.45)/11 ≈ 1.350/11 ≈ 0.1227.
        /// </summary>
        internal DoubleDefaultUnitParameter ThreeWireAngle_beta(double index)
        {
            if (_input.ThreeWireAngle.UseValue)
            {
                return _input.ThreeWireAngle;
            }
            return new DoubleDefaultUnitParameter(Math.Atan(0.445 * index) / (index + 1), _radian);
        }
        #endregion //Параграф 1.4 ТЗ

        #region Параграф 1.5. ТЗ
        /// <summary>
        /// Without an override, l = 3.2·D·n1; D = 20 and n1 = 12 give 768 mm.
        /// </summary>
        internal DoubleDefaultUnitParameter RolledOutSpringRodLength_l(double D, double n1)
        {
            if (_input.ExtendedSpringLength_l.UseValue)
            {
                return _input.ExtendedSpringLength_l;
            }
            else
            {
                return new DoubleDefaultUnitParameter(3.2 * D * n1, _millimeter);
            }
        }

        /// <summary>
        /// Without an override, m = 19.25·10⁻⁶·D·d²·n1 kg; D = 20, d = 2 and n1 = 12 give about
        /// 0.0185 kg.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringMass_m(double D, double d, double n1)
        {
            if (_input.SpringMass_m.UseValue)
            {
                return _input.SpringMass_m;
            }
            else
            {
                return new DoubleDefaultUnitParameter(19.25 * D * Math.Pow(10, -6) * Math.Pow(d, 2) * n1, _kilogramm);
            }
        }

        /// <summary>
        /// Without an override, V = 0.785·D1²·l1; D1 = 22 and l1 = 40 give about 15 198 mm³.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringVolume_V(double D1, double l1)
        {
            if (_input.SpringVolume_V.UseValue)
            {
                return _input.SpringVolume_V;
            }
            else
            {
                return new DoubleDefaultUnitParameter((0.785 * Math.Pow(D1, 2) * l1), _cubicMillimeter);
            }
        }

        /// <summary>
        /// Subtracts the wire on both sides: D2 = D1 − 2·d, so 22 − 4 = 18 mm.
        /// </summary>
        internal DoubleDefaultUnitParameter InternalSpringDiameter_D2(double D1, double d)
        {
            if (_input.InnerDiameter_D2.UseValue)
            {
                return _input.InnerDiameter_D2;
            }
            else
            {
                return new DoubleDefaultUnitParameter(D1 - 2 * d, _millimeter);
            }
        }

        /// <summary>
        /// The energy stored at maximum deflection is F3·s3/2 plus the term from the preload,
        /// s3·F0/2. Forces in N and deflections in mm give N·mm (mJ), so each energy is divided by
        /// 1000 to give joules.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringDeformationEnergy(DoubleDefaultUnitParameter F3,
                                                                 DoubleDefaultUnitParameter s3, DoubleDefaultUnitParameter F0)
        {
            if (_input.MaxStoredEnergy_U.UseValue)
            {
                return _input.MaxStoredEnergy_U;
            }
            else
            {
                // Worked example: F3 = 100 N, s3 = 50 mm and F0 = 20 N give 2.5 J + 0.5 J = 3 J.
                // The inner call checks the same override, but that path is already excluded here.
                return new DoubleDefaultUnitParameter(
                    SpringDeformationEnergy_U_NoLoad(F3, s3) + s3 * F0 / 2 / 1000, _miliDjoule);
            }
        }

        internal DoubleDefaultUnitParameter SpringDeformationEnergy_U_NoLoad(double F3, double s3)
        {
            if (_input.MaxStoredEnergy_U.UseValue)
            {
                return _input.MaxStoredEnergy_U;
            }
            else
            {
                return new DoubleDefaultUnitParameter((F3 * s3) / 2 / 1000, _miliDjoule);
            }
        }

        /// <summary>
        /// (F3 + F0)·s3/2/1000 gives the same number as the combined energy above; here the
        /// arguments are plain doubles and F0 comes second.
        /// </summary>
        internal DoubleDefaultUnitParameter SpringDeformationEnergy_U_ExtensionLoaded(double F3, double F0, double s3)
        {
            if (_input.MaxStoredEnergy_U.UseValue)
            {
                return _input.MaxStoredEnergy_U;
            }
            else
            {
                return new DoubleDefaultUnitParameter(((F3 + F0) * s3) / 2 / 1000, _miliDjoule);
            }
        }
        #endregion //Параграф 1.5 ТЗ

        /// <summary>
        /// Stores the input by reference, so later changes to its fields are seen by every
        /// following formula call without calling Update again.
        /// </summary>
        public void Update(CompressionSpringGost13765Input input)
        {
            _input = input;
        }
    }
}
