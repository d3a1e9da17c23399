/*
 * Computes key-joint strength results for five key kinds. It reads geometry, material limits and a
 * chosen method and target from one KeyTypeModelData and writes the answers back into its
 * StressCalculationModelData, or into InfoModelData for a hub length. Calculate dispatches on key
 * type, and most per-type methods first derive a supporting length before switching on a
 * calculation method and then on a target. MaximumTorque turns an allowable stress into a torque,
 * and MaximumStress runs the same formula backwards from an entered torque and reports limit over
 * working stress. KeyLength or HubWidth, where offered, solves the formula for a length, and
 * static helpers convert between full and supporting lengths and pick the lowest material limit.
 */
using System;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls. Every result lands in the
    /// model object passed in, and nothing is returned except from the helper methods.
    /// </summary>
    class KeyStressCalculation
    {
        /// <summary>
        /// Routes to one per-type method by GeneralModelData.KeyType; a key type matching no case
        /// leaves the model untouched. No branch clears outputs it does not compute, so values
        /// written by an earlier run with another target or method stay in the model.
        /// </summary>
        public void Calculate(KeyTypeModelData keyTypeModelData)
        {
            switch (keyTypeModelData.GeneralModelData.KeyType)
            {
                case KeyType.Parallel:
                    {
                        CalculationForParallelKey(keyTypeModelData);
                        break;
                    }
                case KeyType.Woodruff:
                    {
                        CalculationForWoodruffKey(keyTypeModelData);
                        break;
                    }
                case KeyType.Taper:
                    {
                        CalculationForTaperKey(keyTypeModelData);
                        break;
                    }
                case KeyType.Tangential:
                    {
                        CalculationForTangentialKey(keyTypeModelData);
                        break;
                    }
                case KeyType.Cylindrical:
                    {
                        CalculationForCylinderKey(keyTypeModelData);
                        break;
                    }
            }
        }

        /// <summary>
        /// Each method-and-target branch writes only its own outputs. For example, the
        /// MaximumTorque branches leave CalculatedNormalStress_cNS and MinAllowableKeyLength_minAKL
        /// as they were, so callers should read only the fields the selected target produces.
        /// </summary>
        public void CalculationForParallelKey(KeyTypeModelData keyTypeModelData)
        {
            // The bearing length comes from
            // KeyStressCalculationMethodDIN6892B.KeyLengthSupportingCalculation for the given form
            // type, key length and width. It is computed before the method switch, but the
            // KeyLength targets never read it, because there the entered key length is replaced by
            // a required one.
            double supportingHeight = KeyStressCalculationMethodDIN6892B.KeyLengthSupportingCalculation(KeyGeometryType.Parallel, keyTypeModelData.KeyModelData.KeyFormType, keyTypeModelData.AssemblyModelData.KeyLength_kL, keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW);

            // The parallel-key method is chosen by CalculationMethodForParallelKey, and the target
            // by the shared CalculationTarget enum that taper and cylindrical keys also use.
            switch (keyTypeModelData.StressCalculationModelData.CalculationMethodForParallelKey)
            {
                case CalculationMethodForParallelKey.Anuriev:
                    {
                        // c is the key's bearing height: h − t1 plus the sagitta 0.5·(d − √(d² −
                        // b²)) that a flat of width b cuts from a circle of diameter d. With d =
                        // 40, b = 12, h = 8, t1 = 5, √1456 ≈ 38.158 and half of 1.842 is 0.921, so
                        // c ≈ 3.921. If b exceeds d, Math.Sqrt gets a negative argument and
                        // returns NaN, which then spreads into every result of this branch.
                        double c = keyTypeModelData.AssemblyModelData.KeyHeight_kH - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 + 0.5 * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD - Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) - Math.Pow(keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW, 2)));
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                        {
                            case CalculationTarget.MaximumTorque:
                                {
                                    // The allowable normal stress is the key material limit over
                                    // the desired safety factor, e.g. 300 / 2 = 150. A safety
                                    // factor of 0 gives +Infinity under double division, which
                                    // then flows into both torques.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // The shear allowance uses the same limit and factor, so in
                                    // this method the normal and shear allowables are always
                                    // equal.
                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Normal torque = 0.5·d·c·l·σ / 1000. With d = 40, c ≈ 3.921,
                                    // l = 38 and σ = 150, 20·3.921 = 78.42, times 38 ≈ 2980, times
                                    // 150 ≈ 447 000, and /1000 ≈ 447. The /1000 here matches the
                                    // 1000· factor in the inverse formulas, so all three targets
                                    // stay in the same torque unit.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    0.5
                                            * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                            * c
                                            * supportingHeight
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            / 1000;

                                    // Shear torque. The shear plane sits at the radius (d + c)/2,
                                    // and its area is the key width times the supporting length.
                                    keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST =
                                                0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD + c)
                                                * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                * supportingHeight
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS
                                                / 1000;
                                    // Both torques are written, so a caller can compare the
                                    // bearing and shear capacities and take the smaller one as the
                                    // joint limit.
                                    break;
                                }
                            case CalculationTarget.MaximumStress:
                                {
                                    // This is the inverse of the MaximumTorque formula and gives
                                    // the working stress for the entered torque. With the numbers
                                    // above, a torque of 447 returns about 150. A supporting
                                    // length or c of 0 makes the denominator 0, giving an infinite
                                    // or NaN stress.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * c
                                                * supportingHeight);

                                    // Shear working stress for the entered shear torque. Its area
                                    // term uses the supporting length, as the MaximumTorque
                                    // branch does.
                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST
                                            / (0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD + c)
                                                * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                * supportingHeight);

                                    // This is the limit divided by the working stress, i.e. the
                                    // factor actually reached, comparable with
                                    // DesirableSafetyFactor: 300 / 150 = 2. An entered torque of 0
                                    // makes the working stress 0 and this ratio +Infinity.
                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;

                                    // This is the same ratio for shear, built from the key
                                    // material limit like the normal check; shaft and hub limits
                                    // are not involved in this method.
                                    keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
                                    break;
                                }
                            case CalculationTarget.KeyLength:
                                {
                                    // Only the bearing (normal) formula is solved for length here.
                                    // The shear stress is neither computed nor checked in this
                                    // target, so the returned length reflects bearing alone.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // This solves the normal formula for l: l = 1000·T /
                                    // (0.5·d·c·σ). With T = 447, d = 40, c ≈ 3.921 and σ = 150,
                                    // the denominator is 0.5·40·3.921·150 ≈ 11 763, so l ≈ 38,
                                    // matching the forward example.
                                    double calculatedSupportingHeight = (1000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT) / (0.5 * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * c * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS);
                                    // The required supporting length goes to
                                    // KeyFullLengthCalculation with the same geometry type, form
                                    // type and width that the forward direction used. Its result
                                    // is stored as the minimum allowable key length, on the same
                                    // footing as KeyLength_kL.
                                    keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL = KeyStressCalculationMethodDIN6892B.KeyFullLengthCalculation(KeyGeometryType.Parallel, keyTypeModelData.KeyModelData.KeyFormType, calculatedSupportingHeight, keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW);
                                    break;
                                }
                        }
                        break;
                    }
                // In the Acherkan variant, 0.25·d·h equals 0.5·d·(h/2): the bearing height is
                // taken as half the key height rather than c. Shear acts at the shaft radius d/2
                // instead of (d + c)/2.
                case CalculationMethodForParallelKey.Acherkan:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                        {
                            case CalculationTarget.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // With d = 40, h = 8, l = 38 and σ = 150, 0.25·40·8 = 80,
                                    // times 38 = 3040, times 150 = 456 000, and /1000 = 456.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    0.25
                                            * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                            * (keyTypeModelData.AssemblyModelData.KeyHeight_kH)
                                            * supportingHeight
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            / 1000;

                                    // The shear force b·l·τ acts at d/2. With d = 40, b = 12, l =
                                    // 38 and τ = 150, 0.5·40·12·38·150 / 1000 = 1368, which here
                                    // is far above the bearing torque.
                                    keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST =
                                                0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                * supportingHeight
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS
                                                / 1000;
                                    break;
                                }
                            case CalculationTarget.MaximumStress:
                                {
                                    // The working stresses divide the entered torques by the same
                                    // geometry products as the MaximumTorque branch. If either
                                    // side is edited, both must stay identical, or a round trip
                                    // from torque to stress and back will not return the input.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (0.25
                                            * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                            * (keyTypeModelData.AssemblyModelData.KeyHeight_kH)
                                            * supportingHeight);

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST
                                            / (0.5
                                            * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                            * keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                            * supportingHeight);

                                    // These ratios are formed exactly as in the Anuriev branch:
                                    // key limit over working stress, normal and shear separately.
                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;

                                    keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
                                    break;
                                }
                            case CalculationTarget.KeyLength:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // This solves the Acherkan normal formula for l: 1000·T /
                                    // (0.25·d·h·σ). With T = 456, d = 40, h = 8 and σ = 150, 456
                                    // 000 / 12 000 = 38.
                                    double calculatedSupportingHeight = (1000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT) / (0.25 * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * keyTypeModelData.AssemblyModelData.KeyHeight_kH * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS);
                                    keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL = KeyStressCalculationMethodDIN6892B.KeyFullLengthCalculation(KeyGeometryType.Parallel, keyTypeModelData.KeyModelData.KeyFormType, calculatedSupportingHeight, keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW);
                                    break;
                                }
                        }
                        break;
                    }
                // DIN6892C checks only the bearing stress and writes no shear values. Its
                // allowable comes from the lowest of the key, shaft and hub limits, reduced to 0.9
                // of that value.
                case CalculationMethodForParallelKey.DIN6892C:
                    {
                        double desirableNumeratorFactor;

                        // desirableNumeratorFactor cuts the per-key share when more than one key
                        // is fitted: 1 for NumberOfKeyAssembles.One and 0.75 for any other value.
                        // It always appears alongside the enum's integer value, so if that value
                        // is 2 the torque multiplier is 2·0.75 = 1.5 rather than 2.
                        if (keyTypeModelData.AssemblyModelData.NumberOfKeyAssemblies == NumberOfKeyAssembles.One)
                        {
                            desirableNumeratorFactor = 1;
                        }
                        else
                        {
                            desirableNumeratorFactor = 0.75;
                        }

                        switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                        {
                            case CalculationTarget.MaximumTorque:
                                {
                                    // This is 0.9 times the smallest of the three limits, divided
                                    // by the safety factor. Limits of 300, 250 and 200 with a
                                    // factor of 2 give 0.9·200 / 2 = 90.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            0.9
                                            * GetMinimumStressLimit(
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit,
                                                keyTypeModelData.StressCalculationModelData.ShaftMaterialStressLimit,
                                                keyTypeModelData.StressCalculationModelData.HubMaterialStressLimit)
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Torque = 0.5·KeyGeometryFactor·σ·(h − t1)·l·d·count·share /
                                    // 1000, with a bearing height of h − t1 and no curvature term.
                                    // With a factor of 1, σ = 90, h − t1 = 3, l = 38, d = 40 and
                                    // one key, 0.5·90·3·38·40 / 1000 = 205.2. The (int) cast feeds
                                    // the enum's underlying value in as the key count.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                            0.5
                                            * keyTypeModelData.StressCalculationModelData.KeyGeometryFactor
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            * (keyTypeModelData.AssemblyModelData.KeyHeight_kH - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1)
                                            * supportingHeight
                                            * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                            * ((int)keyTypeModelData.AssemblyModelData.NumberOfKeyAssemblies)
                                            * desirableNumeratorFactor
                                            / 1000;
                                    break;
                                }
                            case CalculationTarget.MaximumStress:
                                {
                                    // The working stress divides the entered torque by the same
                                    // product. A KeyGeometryFactor of 0, or h equal to t1, makes
                                    // that product 0.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                    1000
                                                    * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (0.5
                                                * keyTypeModelData.StressCalculationModelData.KeyGeometryFactor
                                                * (keyTypeModelData.AssemblyModelData.KeyHeight_kH - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1)
                                                * supportingHeight
                                                * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * ((int)keyTypeModelData.AssemblyModelData.NumberOfKeyAssemblies)
                                                * desirableNumeratorFactor);

                                    // The reached ratio uses 0.9 times the smallest material
                                    // limit, the same base the MaximumTorque branch used, rather
                                    // than the key limit alone as the other parallel methods do.
                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                0.9
                                                * GetMinimumStressLimit(
                                                    keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit,
                                                    keyTypeModelData.StressCalculationModelData.ShaftMaterialStressLimit,
                                                    keyTypeModelData.StressCalculationModelData.HubMaterialStressLimit)
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
                                    break;
                                }
                            case CalculationTarget.KeyLength:
                                {
                                    // The allowable stress is rebuilt here because the next step
                                    // reads it; a value left over from an earlier run is never
                                    // relied on.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                0.9
                                                * GetMinimumStressLimit(
                                                        keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit,
                                                        keyTypeModelData.StressCalculationModelData.ShaftMaterialStressLimit,
                                                        keyTypeModelData.StressCalculationModelData.HubMaterialStressLimit)
                                                / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Required supporting length = 1000·T / (0.5·factor·d·(h −
                                    // t1)·σ·count·share). With T = 205.2 and the numbers above,
                                    // the denominator is 5400, giving 38.
                                    double calculatedSupportingHeight =
                                                (1000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT)
                                                / (0.5
                                                    * keyTypeModelData.StressCalculationModelData.KeyGeometryFactor
                                                    * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                    * (keyTypeModelData.AssemblyModelData.KeyHeight_kH - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1)
                                                    * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                    * ((int)keyTypeModelData.AssemblyModelData.NumberOfKeyAssemblies)
                                                    * desirableNumeratorFactor);

                                    // This is the same conversion to a full length as in the other
                                    // parallel methods, always with KeyGeometryType.Parallel.
                                    keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL =
                                        KeyStressCalculationMethodDIN6892B.KeyFullLengthCalculation(KeyGeometryType.Parallel, keyTypeModelData.KeyModelData.KeyFormType, calculatedSupportingHeight, keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW);
                                    break;
                                }
                        }
                        break;
                    }
                case CalculationMethodForParallelKey.DIN6892B:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// For a Woodruff key, supportingHeight is a bearing height, not a length, and the key
        /// diameter plays the part of the contact length. Only Anuriev and Acherkan are offered,
        /// each with MaximumTorque and MaximumStress; there is no length target, so
        /// MinAllowableKeyLength_minAKL is never written here.
        /// </summary>
        public void CalculationForWoodruffKey(KeyTypeModelData keyTypeModelData)
        {
            // This is h − t1 plus the sagitta that a chord of the key length cuts from the shaft
            // circle. With d = 20, L = 16, h = 7.5 and t1 = 5.5, √(400 − 256) = 12 and 0.5·(20 −
            // 12) = 4, so the value is 2 + 4 = 6. A key length above d makes the root NaN.
            double supportingHeight = keyTypeModelData.AssemblyModelData.KeyHeight_kH
                                      - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1
                                      + 0.5 * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD - Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) - Math.Pow(keyTypeModelData.AssemblyModelData.KeyLength_kL, 2)));

            // The Woodruff path reads its own method and target enums, so a CalculationTarget
            // chosen for other key types has no effect here.
            switch (keyTypeModelData.StressCalculationModelData.CalculationMethodForWoodruffKey)
            {
                case CalculationMethodForWoodruffKey.Anuriev:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTargetForWoodruffKey)
                        {
                            case CalculationTargetForWoodruffKey.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Anuriev takes 0.95·KeyDiameter as the effective contact
                                    // length. With d = 20, a height of 6, a key diameter of 22 and
                                    // σ = 150, 0.5·20·6·0.95·22·150 / 1000 = 188.1.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    0.5
                                            * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                            * supportingHeight
                                            * 0.95
                                            * keyTypeModelData.AssemblyModelData.KeyDiameter_kD
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            / 1000;

                                    // The shear area is KeyLength_kL times 0.95·KeyDiameter,
                                    // acting at radius (d + supportingHeight)/2, which follows the
                                    // (d + c)/2 radius of the parallel Anuriev shear torque.
                                    keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST =
                                                0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD + supportingHeight)
                                                * keyTypeModelData.AssemblyModelData.KeyLength_kL
                                                * 0.95
                                                * keyTypeModelData.AssemblyModelData.KeyDiameter_kD
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS
                                                / 1000;
                                    break;
                                }
                            case CalculationTargetForWoodruffKey.MaximumStress:
                                {
                                    // Both stresses invert the two torque formulas above term for
                                    // term, including the 0.95 reduction, so the round trip
                                    // returns the input.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * supportingHeight
                                                * 0.95
                                                * keyTypeModelData.AssemblyModelData.KeyDiameter_kD);

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST
                                            / (0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD + supportingHeight)
                                                * keyTypeModelData.AssemblyModelData.KeyLength_kL
                                                * 0.95
                                                * keyTypeModelData.AssemblyModelData.KeyDiameter_kD);

                                    // The reached ratios are key limit over each working stress;
                                    // an entered torque of 0 yields +Infinity.
                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;

                                    keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
                                    break;
                                }
                        }

                        break;
                    }
                case CalculationMethodForWoodruffKey.Acherkan:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTargetForWoodruffKey)
                        {
                            case CalculationTargetForWoodruffKey.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Acherkan drops the 0.95 reduction and puts the shear force
                                    // at d/2. The same inputs as the Anuriev example give
                                    // 0.5·20·6·22·150 / 1000 = 198 for the normal torque, about 5%
                                    // more.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    0.5
                                            * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                            * supportingHeight
                                            * keyTypeModelData.AssemblyModelData.KeyDiameter_kD
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            / 1000;

                                    // Shear here is KeyLength_kL times the full KeyDiameter at
                                    // radius d/2, with no height term in the radius.
                                    keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST =
                                                0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * keyTypeModelData.AssemblyModelData.KeyLength_kL
                                                * keyTypeModelData.AssemblyModelData.KeyDiameter_kD
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS
                                                / 1000;
                                    break;
                                }
                            case CalculationTargetForWoodruffKey.MaximumStress:
                                {
                                    // These are inverses of the Acherkan torques; they must stay
                                    // paired with them if either is changed.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * supportingHeight
                                                * keyTypeModelData.AssemblyModelData.KeyDiameter_kD);

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST
                                            / (0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * keyTypeModelData.AssemblyModelData.KeyLength_kL
                                                * keyTypeModelData.AssemblyModelData.KeyDiameter_kD);

                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;

                                    keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
                                    break;
                                }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// A friction-type taper key has its own formulas for all three targets and returns before
        /// the method switch, so CalculationMethodForTaperKey and IsTherePreload do not matter for
        /// it. The supportingHeight computed first is not read on that path.
        /// </summary>
        public void CalculationForTaperKey(KeyTypeModelData keyTypeModelData)
        {
            double supportingHeight = TaperKeySupportingLengthCalculation(keyTypeModelData);
            if (keyTypeModelData.KeyModelData.IsFrictionTaperKey)
            {
                switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                {
                    case CalculationTarget.MaximumTorque:
                        {
                            keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                    keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                    / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                            // The friction torque b·L·σ·f·d / 1000 uses the full entered
                            // KeyLength_kL. With b = 12, L = 50, σ = 100, f = 0.15 and d = 40,
                            // 12·50·100 = 60 000, times 0.15 = 9000, times 40 = 360 000, and /1000
                            // = 360. A FrictionFactor of 0 gives zero torque here and a zero
                            // denominator in the other two targets.
                            keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                            keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                    * keyTypeModelData.AssemblyModelData.KeyLength_kL
                                    * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                    * keyTypeModelData.StressCalculationModelData.FrictionFactor
                                    * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                    / 1000;
                            break;
                        }
                    case CalculationTarget.MaximumStress:
                        {
                            keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            1000
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                    / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                        * keyTypeModelData.AssemblyModelData.KeyLength_kL
                                        * keyTypeModelData.StressCalculationModelData.FrictionFactor
                                        * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD);

                            keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                        keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
                            break;
                        }
                    case CalculationTarget.KeyLength:
                        {
                            keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                    keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                    / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                            // The minimum length is solved directly from the friction formula and
                            // is not passed through TaperKeyFullLengthCalculation, so no
                            // key-height allowance is added for Type1. With the numbers above, T =
                            // 360 returns 360 000 / 7200 = 50.
                            keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL =
                                    (1000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT)
                                    / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                        * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                        * keyTypeModelData.StressCalculationModelData.FrictionFactor
                                        * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD);
                            break;
                        }
                }

                // Returning here keeps the friction results from being overwritten by the method
                // switch below.
                return;
            }

            // For non-friction taper keys, the method comes from CalculationMethodForTaperKey and
            // the target from the shared CalculationTarget enum.
            switch (keyTypeModelData.StressCalculationModelData.CalculationMethodForTaperKey)
            {
                case CalculationMethodForTaperKey.Acherkan:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                        {
                            case CalculationTarget.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Preload raises the friction term from 3·f·d to 6·f·d. With b
                                    // = 12, l = 40, σ = 100, f = 0.15 and d = 40, preload gives
                                    // (12 + 36)·12·40·100 / 12 000 = 192, and without preload (12
                                    // + 18) gives 120.
                                    if (keyTypeModelData.StressCalculationModelData.IsTherePreload)
                                    {
                                        keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                    * supportingHeight
                                                    * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                    * (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                        + 6 * keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                    / 12000;
                                        // This break leaves the whole switch section, so the
                                        // assignment below runs only when IsTherePreload is false.
                                        break;
                                    }

                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                * supportingHeight
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                * (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                    + 3 * keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                / 12000;
                                    break;
                                }
                            case CalculationTarget.MaximumStress:
                                {
                                    if (keyTypeModelData.StressCalculationModelData.IsTherePreload)
                                    {
                                        // The working stress uses the same preload choice as the
                                        // forward formula; T = 192 with preload returns 100 for
                                        // the example inputs.
                                        keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                    12000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                                / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                    * supportingHeight
                                                    * (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW + 6 * keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD));
                                    }
                                    else
                                    {
                                        keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                    12000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                                / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                    * supportingHeight
                                                    * (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW + 3 * keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD));
                                    }

                                    // Computed after either preload branch, so the ratio always
                                    // reflects the branch just taken.
                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
                                    break;
                                }
                            case CalculationTarget.KeyLength:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    if (keyTypeModelData.StressCalculationModelData.IsTherePreload)
                                    {
                                        // This solves for supporting length with the preload term;
                                        // TaperKeyFullLengthCalculation then adds the key height
                                        // back for Type1 keys. With T = 192 and the numbers above,
                                        // 12 000·192 / (12·100·48) = 40.
                                        double calculatedSupportingWidth =
                                                    12000
                                                    * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                                / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                    * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                    * (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                        + 6 * keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD));

                                        keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL =
                                            TaperKeyFullLengthCalculation(keyTypeModelData, calculatedSupportingWidth);
                                        break;
                                    }

                                    // This is the no-preload counterpart: T = 120 gives 1 440 000
                                    // / (12·100·30) = 40.
                                    double calculatedSupportingWidth_changed =
                                            12000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                * (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                    + 3 * keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD));

                                    keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL =
                                        TaperKeyFullLengthCalculation(keyTypeModelData, calculatedSupportingWidth_changed);
                                    break;
                                }
                        }
                        break;
                    }
                // Avdonchenkova has a single formula with no preload option: a friction term f·d
                // plus a lever term b/6, with the constant 2000.
                case CalculationMethodForTaperKey.Avdonchenkova:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                        {
                            case CalculationTarget.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // With b = 12, l = 40, f = 0.15, d = 40 and σ = 100, f·d = 6
                                    // and b/6 = 2, so 12·40·8·100 / 2000 = 192, the same as
                                    // Acherkan with preload for these inputs.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                            * supportingHeight
                                            * (keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD + (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 6))
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            / 2000;
                                    break;
                                }
                            case CalculationTarget.MaximumStress:
                                {
                                    // This is the inverse: T = 192 with the inputs above returns σ
                                    // = 100.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                2000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                * supportingHeight
                                                * (keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD + (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 6)));

                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
                                    break;
                                }
                            case CalculationTarget.KeyLength:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // This solves for supporting length: 2000·T / (b·(f·d +
                                    // b/6)·σ). T = 192 returns 40, after which the full-length
                                    // helper applies the Type1 allowance.
                                    double calculatedSupportingWidth =
                                                2000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW
                                                * (keyTypeModelData.StressCalculationModelData.FrictionFactor * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD + (keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 6))
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS);

                                    keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL =
                                        TaperKeyFullLengthCalculation(keyTypeModelData, calculatedSupportingWidth);
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// A tangential key takes no supporting length from the key. The bearing area is
        /// (hubKeywayWidth − EdgeRemovalValue_eRV) times HubKeywayLength_hKL, and its length target
        /// solves for hub length, stored in InfoModelData.MinHubLength_mHL rather than in
        /// StressCalculationModelData.
        /// </summary>
        public void CalculationForTangentialKey(KeyTypeModelData keyTypeModelData)
        {
            // The local width stands for the hub keyway width in all six formulas below, so
            // changing this one value changes every tangential result.
            double hubKeywayWidth = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;

            switch (keyTypeModelData.StressCalculationModelData.CalculationMethodForTangentialKey)
            {
                case CalculationMethodForTangentialKey.Acherkan:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTargetForTangentialKey)
                        {
                            case CalculationTargetForTangentialKey.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Acherkan uses (0.45 + 0.5·f)·d·(w − eRV)·l·σ / 1000; f =
                                    // 0.15 gives 0.525. With d = 100, w = 10, eRV = 1, l = 80 and
                                    // σ = 100, 0.525·100·9·80·100 / 1000 = 3780. If eRV equals w,
                                    // the torque is 0 and the inverse targets divide by zero.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                (0.45 + 0.5 * keyTypeModelData.StressCalculationModelData.FrictionFactor)
                                            * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                            * (hubKeywayWidth - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV)
                                            * keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            / 1000;
                                    break;
                                }
                            case CalculationTargetForTangentialKey.MaximumStress:
                                {
                                    // The working stress for the entered torque uses the same
                                    // coefficient and area; T = 3780 with the inputs above returns
                                    // 100.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / ((0.45 + 0.5 * keyTypeModelData.StressCalculationModelData.FrictionFactor)
                                                * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * (hubKeywayWidth - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV)
                                                * keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL);

                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
                                    break;
                                }
                            case CalculationTargetForTangentialKey.HubWidth:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // This solves the same formula for hub length. With T = 3780
                                    // and the numbers above, 3 780 000 / (0.525·100·9·100 = 47
                                    // 250) = 80.
                                    keyTypeModelData.InfoModelData.MinHubLength_mHL =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / ((0.45 + 0.5 * keyTypeModelData.StressCalculationModelData.FrictionFactor)
                                                * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * (hubKeywayWidth - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV)
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS);
                                    break;
                                }
                        }

                        break;
                    }
                // Kulick uses the coefficient 0.48 + 2f/π (0.5755 for f = 0.15) and an extra
                // divisor, OverLoadFactor_OF. A factor of 1.5 cuts the allowed torque by a third,
                // and the inverse targets multiply the entered torque by it.
                case CalculationMethodForTangentialKey.Kulick:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTargetForTangentialKey)
                        {
                            case CalculationTargetForTangentialKey.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // With σ = 100, d = 100, l = 80, w − eRV = 9, f = 0.15 and OF
                                    // = 1, 0.5755·100·80·9·100 / 1000 ≈ 4143.6. With OF = 0 the
                                    // division yields +Infinity.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                * (0.48 + 2 * keyTypeModelData.StressCalculationModelData.FrictionFactor / Math.PI)
                                                * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL
                                                * (hubKeywayWidth - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV)
                                                / (1000 * keyTypeModelData.StressCalculationModelData.OverLoadFactor_OF);
                                    break;
                                }
                            case CalculationTargetForTangentialKey.MaximumStress:
                                {
                                    // The overload factor multiplies the entered torque before the
                                    // division, which mirrors its place as a divisor in the
                                    // forward formula.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                                * keyTypeModelData.StressCalculationModelData.OverLoadFactor_OF
                                            / ((0.48 + 2 * keyTypeModelData.StressCalculationModelData.FrictionFactor / Math.PI)
                                                * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL
                                                * (hubKeywayWidth - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV));

                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
                                    break;
                                }
                            case CalculationTargetForTangentialKey.HubWidth:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // The minimum hub length scales linearly with both the
                                    // overload factor and the torque: doubling either doubles the
                                    // length.
                                    keyTypeModelData.InfoModelData.MinHubLength_mHL =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.OverLoadFactor_OF
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                * (0.48 + 2 * keyTypeModelData.StressCalculationModelData.FrictionFactor / Math.PI)
                                                * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * (hubKeywayWidth - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV));
                                    break;
                                }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// For cylindrical keys the supporting length depends on the chosen GOST standard and form
        /// type. Acherkan checks both normal and shear stress, while Avdonchenkova checks normal
        /// stress only; both use KeyHeight_kH as the cross-section dimension.
        /// </summary>
        public void CalculationForCylinderKey(KeyTypeModelData keyTypeModelData)
        {
            double supportingHeight = CylindricalKeySupportingLengthCalculation(keyTypeModelData);

            switch (keyTypeModelData.StressCalculationModelData.CalculationMethodForCylindricalKey)
            {
                case CalculationMethodForCylindricalKey.Acherkan:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                        {
                            case CalculationTarget.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                        / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // Acherkan normal torque = 0.2·d·h·l·σ / 1000. With d = 40, h
                                    // = 8, l = 37.66 and σ = 150, 0.2·40·8 = 64, times 37.66 ≈
                                    // 2410, times 150 ≈ 361 500, and /1000 ≈ 361.5.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    0.2
                                            * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                            * (keyTypeModelData.AssemblyModelData.KeyHeight_kH)
                                            * supportingHeight
                                            * keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            / 1000;

                                    // The shear torque has the same product with 0.5 in place of
                                    // 0.2, so with equal allowables it is always 2.5 times the
                                    // normal torque.
                                    keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST =
                                                0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * keyTypeModelData.AssemblyModelData.KeyHeight_kH
                                                * supportingHeight
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS
                                                / 1000;
                                    break;
                                }
                            case CalculationTarget.MaximumStress:
                                {
                                    // Both working stresses invert their torque formulas; with the
                                    // numbers above, 361.5 returns σ ≈ 150.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (0.2
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * (keyTypeModelData.AssemblyModelData.KeyHeight_kH)
                                                * supportingHeight);

                                    keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS =
                                                1000
                                                * keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST
                                            / (0.5
                                                * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                * keyTypeModelData.AssemblyModelData.KeyHeight_kH
                                                * supportingHeight);

                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;

                                    keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
                                    break;
                                }
                            case CalculationTarget.KeyLength:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // This solves for supporting length: 1000·T / (0.2·d·h·σ). T =
                                    // 361.5 gives 361 500 / 9600 ≈ 37.66.
                                    double calculatedSupportingWidth =
                                                (1000 * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT)
                                                / (0.2
                                                    * (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD)
                                                    * (keyTypeModelData.AssemblyModelData.KeyHeight_kH)
                                                    * (keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS));

                                    // The result goes back to a full length with the same standard
                                    // and form as the supporting-length helper.
                                    keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL =
                                        CylindricalKeyFullLengthCalculation(keyTypeModelData, calculatedSupportingWidth);
                                    break;
                                }
                        }

                        break;
                    }
                case CalculationMethodForCylindricalKey.Avdonchenkova:
                    {
                        switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
                        {
                            case CalculationTarget.MaximumTorque:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // σ·d·h·l / 4000 equals 0.25·d·h·l·σ / 1000, i.e. 1.25 times
                                    // the Acherkan normal torque for the same inputs.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT =
                                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                            * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                            * keyTypeModelData.AssemblyModelData.KeyHeight_kH
                                            * supportingHeight
                                            / 4000;
                                    break;
                                }
                            case CalculationTarget.MaximumStress:
                                {
                                    // No shear stress is computed in this method, so
                                    // CalculatedShearStress_cSS keeps its previous value.
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                                4000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * keyTypeModelData.AssemblyModelData.KeyHeight_kH
                                                * supportingHeight);

                                    keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS =
                                                keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                                / keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
                                    break;
                                }
                            case CalculationTarget.KeyLength:
                                {
                                    keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS =
                                            keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit
                                            / keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

                                    // This solves for supporting length: 4000·T / (σ·d·h); with d
                                    // = 40, h = 8, σ = 150 and T = 451.9 it gives about 37.66.
                                    double calculatedSupportingWidth =
                                                4000
                                                * keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT
                                            / (keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS
                                                * keyTypeModelData.AssemblyModelData.ShaftDiameter_shD
                                                * keyTypeModelData.AssemblyModelData.KeyHeight_kH);

                                    keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL =
                                        CylindricalKeyFullLengthCalculation(keyTypeModelData, calculatedSupportingWidth);

                                    break;
                                }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Returns a factor of 1 at and below a threshold diameter (30 for square keys, 60 for
        /// rectangular) and a power-law fit above it; any other shape gives 1. Both fits reach
        /// about 1 at their thresholds, with square at d = 30 giving ≈ 0.999 and rectangular at d =
        /// 60 ≈ 1.000, so the factor has almost no jump there.
        /// </summary>
        public double GeometryFactorAGMA(KeyTypeModelData keyTypeModelData)
        {
            switch (keyTypeModelData.KeyModelData.KeyShapeAGMA)
            {
                case KeyShapeAGMA.Square:
                    {
                        if (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD > 30)
                        {
                            // For a square key with d = 50, 50^−0.9356 ≈ 0.0257, times 15.17 ≈
                            // 0.390, plus 0.3693 ≈ 0.760; the factor keeps falling as the diameter
                            // grows.
                            return
                                    15.17 * Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, -0.9356)
                                    + 0.3693;
                        }

                        return 1;
                    }
                case KeyShapeAGMA.Rectangular:
                    {
                        if (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD > 60)
                        {
                            // For a rectangular key with d = 100, 100^−1.088 ≈ 0.00667, times
                            // 41.54 ≈ 0.277, plus 0.5172 ≈ 0.794.
                            return
                                    41.54 * Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, -1.088)
                                    + 0.5172;
                        }

                        return 1;
                    }
                default:
                    return 1;
            }
        }


        /// <summary>
        /// Returns the lowest of the three limits: the smaller of shaft and hub replaces the key
        /// limit only when strictly below it. Limits of 300, 250 and 200 return 200; 180, 250 and
        /// 200 return 180; equal values return that value.
        /// </summary>
        public static double GetMinimumStressLimit(double keyStressLimit, double shaftStressLimit, double hubStressLimit)
        {
            double minPartStressLimit = shaftStressLimit < hubStressLimit ? shaftStressLimit : hubStressLimit;

            if (minPartStressLimit < keyStressLimit)
            {
                return shaftStressLimit < hubStressLimit ? shaftStressLimit : hubStressLimit;
            }

            return keyStressLimit;
        }

        /// <summary>
        /// For a taper key, KeyFormType.Type1 takes the key height off the key length, while any
        /// other form counts the full length. With a native hub the result is then capped at
        /// HubLengthAtShaftDiameter_hLAShD: L = 56 and h = 8 give 48, and a hub length of 40 lowers
        /// it to 40.
        /// </summary>
        public static double TaperKeySupportingLengthCalculation(KeyTypeModelData keyTypeModelData)
        {
            double supportingHeight;

            if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type1)
            {
                supportingHeight = keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.AssemblyModelData.KeyHeight_kH;
            }
            else
            {
                supportingHeight = keyTypeModelData.AssemblyModelData.KeyLength_kL;
            }

            // The cap applies only when the hub is native; with any other hub the key-derived
            // length stands even when longer than HubLengthAtShaftDiameter_hLAShD.
            if (keyTypeModelData.HubKeywayModelData.IsNativeHubSelected && supportingHeight > keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD)
            {
                supportingHeight = keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD;
            }

            return supportingHeight;
        }

        /// <summary>
        /// Adds back the key height that the supporting-length helper removes for Type1, so a
        /// required bearing length of 40 with h = 8 becomes a key length of 48. The hub cap has no
        /// counterpart here.
        /// </summary>
        public static double TaperKeyFullLengthCalculation(KeyTypeModelData keyTypeModelData, double calculatedLength)
        {
            if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type1)
            {
                return calculatedLength + keyTypeModelData.AssemblyModelData.KeyHeight_kH;
            }

            return calculatedLength;
        }

        /// <summary>
        /// GOST3128 Type1 removes one edge allowance and kW·(1 − √3/2) ≈ 0.134·kW, Type2 removes
        /// two edge allowances, and Type3 removes none; GOST12207 removes both edge values. With L
        /// = 40, eRV = 1 and kW = 10 under GOST3128 Type1, the result is 40 − 1 − 1.34 = 37.66.
        /// </summary>
        public static double CylindricalKeySupportingLengthCalculation(KeyTypeModelData keyTypeModelData)
        {
            switch (keyTypeModelData.GeneralModelData.StandardForCylindricalKey)
            {
                case StandardForCylindricalKey.GOST3128:
                    switch (keyTypeModelData.KeyModelData.KeyFormType)
                    {
                        case KeyFormType.Type1:
                            return keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV - keyTypeModelData.KeyModelData.KeyWidth_kW * (1 - Math.Sqrt(3) / 2);
                        case KeyFormType.Type2:
                            return keyTypeModelData.AssemblyModelData.KeyLength_kL - 2 * keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV;
                        case KeyFormType.Type3:
                            return keyTypeModelData.AssemblyModelData.KeyLength_kL;
                    }
                    // A GOST3128 form type outside Type1 to Type3 breaks out of the switch and
                    // reaches the final return of the full key length.
                    break;
                case StandardForCylindricalKey.GOST12207:
                    return keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV - keyTypeModelData.KeyModelData.EdgeRemovalValue2_eRV;
                default:
                    return keyTypeModelData.AssemblyModelData.KeyLength_kL;
            }

            return keyTypeModelData.AssemblyModelData.KeyLength_kL;
        }

        /// <summary>
        /// For the same standards and forms, every removed allowance is added back, so 37.66 under
        /// GOST3128 Type1 with eRV = 1 and kW = 10 returns 40.
        /// </summary>
        public static double CylindricalKeyFullLengthCalculation(KeyTypeModelData keyTypeModelData, double calculatedLength)
        {
            switch (keyTypeModelData.GeneralModelData.StandardForCylindricalKey)
            {
                case StandardForCylindricalKey.GOST3128:
                    switch (keyTypeModelData.KeyModelData.KeyFormType)
                    {
                        case KeyFormType.Type1:
                            return calculatedLength + keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV + keyTypeModelData.KeyModelData.KeyWidth_kW * (1 - Math.Sqrt(3) / 2);
                        case KeyFormType.Type2:
                            return calculatedLength + 2 * keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV;
                        case KeyFormType.Type3:
                            return calculatedLength;
                    }
                    break;
                case StandardForCylindricalKey.GOST12207:
                    return calculatedLength + keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV + keyTypeModelData.KeyModelData.EdgeRemovalValue2_eRV;
            }

            return 0;
        }
    }
}
