/*
 * Searches for key lengths that meet target safety factors, and computes assembly results for a
 * maximum-torque target and for a maximum key stress checked by the Niemann method. The key-length
 * search holds its bounds and estimates in locals that its local functions share and update. Each
 * step writes trial lengths with SetValues, runs ExecuteMainAlgorithm, and reads the resulting
 * safety either from its return value or from the KeyMinimalSafety_kSF, ShaftMinimalSafety_sSF and
 * HubMinimalSafety_hSF members. It first finds one common length, then shortens the length on the
 * shaft and on the hub separately while the other stays at the common length. The torque and
 * Niemann targets each make one pass, with no search loop.
 */
namespace TFlex.Gears.Plugin.Key
{
    using System;

    internal partial class KeyStressCalculationMethodDIN6892B
    {
        /// <summary>
        /// Method to calculate min key length with given safety factor(s).
        /// </summary>
        /// <param name="keyTypeModelData">Part of information model related to key type.</param>
        /// <returns>Flag indicating whether the error message content has to be modified or no.</returns>
        public bool CalculateWithKeyLengthTarget(KeyTypeModelData keyTypeModelData)
        {
            #region Calculation-specific methods

            // Returns the largest of three values; for (30, 42, 35) the shaft value 42 beats the
            // hub value 35 and then beats the key value 30, so 42 is returned.
            double getMaximum(double _keyValue, double _shaftValue, double _hubValue)
            {
                // The inner conditional picks the larger of the shaft and hub values, and that
                // winner is then compared with the key value.
                return (_shaftValue > _hubValue ? _shaftValue : _hubValue) > _keyValue ? _shaftValue > _hubValue ? _shaftValue : _hubValue : _keyValue;
            }

            #endregion

            // These start at 0 so that the first convergence check in each search runs its loop
            // body, unless a desired factor is itself within the precision of 0.
            double approxTargetSafetyValue = 0;
            double approxTargetKeySafetyValue = 0;
            double approxTargetShaftSafetyValue = 0;
            double approxTargetHubSafetyValue = 0;

            // Safeties measured at the two ends of the current interval, shared by the
            // single-factor interpolation helpers.
            double lowerSafetyValue;
            double higherSafetyValue;

            // The same end-point safeties kept separately for key, shaft and hub, for use by the
            // three-factor helpers.
            double lowerKeySafetyValue;
            double lowerShaftSafetyValue;
            double lowerHubSafetyValue;
            double higherKeySafetyValue;
            double higherShaftSafetyValue;
            double higherHubSafetyValue;

            // The search interval runs from half to twice the shaft diameter; for a 40 mm shaft
            // that is 20 mm to 80 mm.
            double lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
            double higherKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 2;
            // The common estimate starts at the shaft diameter, which is strictly inside the
            // interval, so the first range check in either search passes.
            double targetKeyLengthCommon = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            // Per-factor candidates for the common length; the three-factor helper keeps their
            // maximum.
            double targetKeyLengthCommonKeyRestriction = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            double targetKeyLengthCommonShaftRestriction = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            double targetKeyLengthCommonHubRestriction = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            double targetKeyLengthOnShaft = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            // Per-factor candidates for the length on the shaft and on the hub, filled only by the
            // three-factor helpers.
            double targetKeyLengthOnShaftKeyRestriction = 0;
            double targetKeyLengthOnShaftShaftRestriction = 0;
            double targetKeyLengthOnShaftHubRestriction = 0;
            double targetKeyLengthOnHub = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            double targetKeyLengthOnHubKeyRestriction = 0;
            double targetKeyLengthOnHubShaftRestriction = 0;
            double targetKeyLengthOnHubHubRestriction = 0;

            // The interpolation helpers clear these when the desired value cannot lie between the
            // interval ends; nothing sets them back to true during this call.
            bool isMinKeyLengthOnShaftReachable = true;
            bool isMinKeyLengthOnHubReachable = true;

            #region One safety factor

            // Step one: Do while:
            // * whilst (min key length)
            // * targetKeyLengthCommon >= max limit (shaft diameter * 2)
            // * or
            // * targetKeyLengthCommon <= min limit (shaft diameter / 2)
            // are false and whilst according difference is not reached.
            // This step will determine the target key length (kL).

            bool calculateWithOneSafetyFactor()
            {
                #region Target key length
                // The loop stops when the computed safety is within the search precision of the
                // desired factor, so convergence is judged on safety, not on length.
                while (Math.Abs(keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - approxTargetSafetyValue) > keyTypeModelData.StressCalculationModelData.KeyLengthSearchPrecision_kLSP)
                {
                    // An estimate at or beyond either limit is rejected before the next step;
                    // because the check comes first, an estimate that leaves the range during one
                    // pass is caught on the following pass.
                    if (targetKeyLengthCommon >= keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 2 || targetKeyLengthCommon <= keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5)
                    {
                        // A value of -1 marks both minimum lengths as unavailable.
                        keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh = -1;
                        keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH = -1;
                        return false;
                    }

                    // Each pass interpolates between the fixed lower end and the latest estimate,
                    // with the same length used on both the shaft and the hub.
                    calculateApproxKeyLength(lowerKeyLengthValue, higherKeyLengthValue);
                    SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
                    approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                    // The upper end moves to the newest estimate, so the interval shrinks from
                    // above while the lower end stays at half the diameter.
                    higherKeyLengthValue = targetKeyLengthCommon;
                }

                // These hold the estimate from before the latest step and become the reported
                // result after each loop.
                double tempTargetKeyLengthOnShaft = 0;
                double tempTargetKeyLengthOnHub = 0;

                // The interval is reset to half the diameter up to the converged common length,
                // and the safety is recomputed at that length to test whether the shaft search
                // should start.
                lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
                higherKeyLengthValue = targetKeyLengthCommon;
                SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
                approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                // The loop runs while the safety still exceeds the desired factor; if it does not
                // exceed it at the common length, the body never runs and the temp value 0 becomes
                // the result.
                while (approxTargetSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
                {
                    // Saves the current estimate before it is replaced, so the last estimate that
                    // still kept the safety above the target can be restored.
                    tempTargetKeyLengthOnShaft = targetKeyLengthOnShaft;

                    // Only the shaft-side length is varied here, while the hub-side length stays
                    // at the common length.
                    calculateApproxKeyLengthOnShaft(lowerKeyLengthValue, higherKeyLengthValue);
                    SetValues(keyTypeModelData, targetKeyLengthOnShaft, targetKeyLengthCommon);
                    approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                    // Shrinks the interval so that the next interpolation works below the latest
                    // estimate.
                    higherKeyLengthValue = targetKeyLengthOnShaft;

                    // The helper has just reported that the target safety cannot be bracketed, so
                    // the shaft result is set to -1 and the search ends.
                    if (!isMinKeyLengthOnShaftReachable)
                    {
                        keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh = -1;
                        targetKeyLengthOnShaft = -1;
                        tempTargetKeyLengthOnShaft = -1;

                        break;
                    }
                }
                // Example: with starting value 40 and estimates 34 then 31, if the safety at 31
                // drops to or below the target, the loop exits and the result becomes 34.
                targetKeyLengthOnShaft = tempTargetKeyLengthOnShaft;

                // Same reset as for the shaft, so the hub search starts from the common length and
                // its own safety value.
                lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
                higherKeyLengthValue = targetKeyLengthCommon;
                SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
                approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                // The same descent as on the shaft, with the hub-side length varied and the
                // shaft-side length held at the common length.
                while (approxTargetSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
                {
                    tempTargetKeyLengthOnHub = targetKeyLengthOnHub;

                    // The second length argument is the one varied here, matching the hub-side
                    // position used throughout.
                    calculateApproxKeyLengthOnHub(lowerKeyLengthValue, higherKeyLengthValue);
                    SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthOnHub);
                    approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                    higherKeyLengthValue = targetKeyLengthOnHub;

                    // An unbracketable target marks the hub result as unavailable, using -1.
                    if (!isMinKeyLengthOnHubReachable)
                    {
                        keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH = -1;
                        targetKeyLengthOnHub = -1;
                        tempTargetKeyLengthOnHub = -1;

                        break;
                    }
                }
                // Restores the last estimate taken before the safety dropped to or below the
                // target, or -1 if the search was abandoned.
                targetKeyLengthOnHub = tempTargetKeyLengthOnHub;

                #endregion
                // Either value may be -1 here when its search was abandoned.
                keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh = targetKeyLengthOnShaft;
                keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH = targetKeyLengthOnHub;

                // Math.Max returns the longer of the two lengths, so a -1 on one side leaves the
                // other side's value; that length is passed to KeyFullLengthCalculation together
                // with the key form and width.
                keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL = KeyFullLengthCalculation(KeyGeometryType.Parallel, KeyFormType, Math.Max(targetKeyLengthOnShaft, targetKeyLengthOnHub), KeyWidth_b);
                // The converged common length becomes the assembly key length.
                keyTypeModelData.AssemblyModelData.KeyLength_kL = targetKeyLengthCommon;

                return true;
            }
            #endregion

            #region Three safety factors

            // Works like the single-factor search, but tracks key, shaft and hub safety separately
            // and always moves to the length that the most demanding of the three requires.
            bool calculateWithThreeSafetyFactors()
            {
                #region Approximation for the target common key length to cover all three safety factors
                // The loop continues only while all three safeties differ from their targets by
                // more than the precision, so it stops as soon as any one comes within precision;
                // this test does not consult the taken-into-account flags.
                while (
                    Math.Abs(keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor - approxTargetKeySafetyValue)
                        >
                    keyTypeModelData.StressCalculationModelData.KeyLengthSearchPrecision_kLSP
                    &&
                    Math.Abs(keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor - approxTargetShaftSafetyValue)
                        >
                    keyTypeModelData.StressCalculationModelData.KeyLengthSearchPrecision_kLSP
                    &&
                    Math.Abs(keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor - approxTargetHubSafetyValue)
                        >
                    keyTypeModelData.StressCalculationModelData.KeyLengthSearchPrecision_kLSP
                )
                {
                    // If:
                    // * targetKeyLengthCommon greater than or equal to max limit
                    // * or
                    // * targetKeyLengthCommon less than or equal to min limit
                    // the key length is unavailable.
                    if (targetKeyLengthCommon >= keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 2 || targetKeyLengthCommon <= keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5)
                    {
                        // The same -1 markers and false result as in the single-factor search when
                        // the common length leaves the range.
                        keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh = -1;
                        keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH = -1;

                        return false;
                    }

                    // The helper returns the longest of the three interpolated lengths, so the
                    // next check is made at a length that aims to satisfy every factor.
                    calculateApproxKeyLengthThreeSafetyFactors(lowerKeyLengthValue, higherKeyLengthValue);
                    SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
                    // The return value is ignored here; the three safeties are read from members
                    // that this call fills in.
                    ExecuteMainAlgorithm(keyTypeModelData);
                    approxTargetKeySafetyValue = KeyMinimalSafety_kSF;
                    approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;
                    approxTargetHubSafetyValue = HubMinimalSafety_hSF;

                    // As in the single-factor search, only the upper end of the interval moves.
                    higherKeyLengthValue = targetKeyLengthCommon;
                }
                #endregion

                #region Approximation for the target key length on shaft with respect to key, shaft and hub separately
                // One temp variable serves both the shaft and the hub searches below.
                double tempTargetKeyLength = 0;
                lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
                higherKeyLengthValue = targetKeyLengthCommon;
                SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
                // Recomputes all three safeties at the common length so that the shaft loop starts
                // from current values.
                ExecuteMainAlgorithm(keyTypeModelData);
                approxTargetKeySafetyValue = KeyMinimalSafety_kSF;
                approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;
                approxTargetHubSafetyValue = HubMinimalSafety_hSF;

                // The loop runs while every factor that is taken into account still exceeds its
                // target; a factor that is not taken into account counts as satisfied, so with all
                // three flags off the loop ends only through the reachability check.
                while
                (
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount
                        ? approxTargetKeySafetyValue > keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount
                        ? approxTargetShaftSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount
                        ? approxTargetHubSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor
                        : true
                    )
                )
                {
                    // Saves the previous shaft estimate so it can be restored once a step drops
                    // below a target.
                    tempTargetKeyLength = targetKeyLengthOnShaft;

                    // The helper also assigns targetKeyLengthOnShaft itself; the assignment here
                    // stores the same value.
                    targetKeyLengthOnShaft = calculateApproxKeyLengthOnShaftThreeSafetyFactors(lowerKeyLengthValue, higherKeyLengthValue);
                    SetValues(keyTypeModelData, targetKeyLengthOnShaft, targetKeyLengthCommon);
                    ExecuteMainAlgorithm(keyTypeModelData);
                    approxTargetKeySafetyValue = KeyMinimalSafety_kSF;
                    approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;
                    approxTargetHubSafetyValue = HubMinimalSafety_hSF;

                    // Narrows the interval below the newest shaft estimate.
                    higherKeyLengthValue = targetKeyLengthOnShaft;

                    // The helper found that the considered targets cannot be bracketed between the
                    // interval ends, so the shaft result becomes -1.
                    if (!isMinKeyLengthOnShaftReachable)
                    {
                        keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh = -1;
                        targetKeyLengthOnShaft = -1;
                        tempTargetKeyLength = -1;

                        break;
                    }
                }
                // Restores the previous estimate, or -1 if the search was abandoned.
                targetKeyLengthOnShaft = tempTargetKeyLength;
                #endregion

                #region Approximation for the target key length on hub with respect to key, shaft and hub separately
                // Resets the interval and safeties to the common length before the hub search, as
                // was done for the shaft.
                lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
                higherKeyLengthValue = targetKeyLengthCommon;
                SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
                ExecuteMainAlgorithm(keyTypeModelData);
                approxTargetKeySafetyValue = KeyMinimalSafety_kSF;
                approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;
                approxTargetHubSafetyValue = HubMinimalSafety_hSF;

                // The same all-considered-factors-above-target condition as the shaft loop.
                while
                (
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount
                        ? approxTargetKeySafetyValue > keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount
                        ? approxTargetShaftSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount
                        ? approxTargetHubSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor
                        : true
                    )
                )
                {
                    // Saves the previous hub estimate, using the same temp variable as the shaft
                    // search.
                    tempTargetKeyLength = targetKeyLengthOnHub;

                    targetKeyLengthOnHub = calculateApproxKeyLengthOnHubThreeSafetyFactors(lowerKeyLengthValue, higherKeyLengthValue);
                    SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthOnHub);
                    ExecuteMainAlgorithm(keyTypeModelData);
                    approxTargetKeySafetyValue = KeyMinimalSafety_kSF;
                    approxTargetShaftSafetyValue = ShaftMinimalSafety_sSF;
                    approxTargetHubSafetyValue = HubMinimalSafety_hSF;

                    // Narrows the interval below the newest hub estimate.
                    higherKeyLengthValue = targetKeyLengthOnHub;

                    if (!isMinKeyLengthOnHubReachable)
                    {
                        keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH = -1;
                        targetKeyLengthOnHub = -1;
                        tempTargetKeyLength = -1;

                        break;
                    }
                }
                // Restores the saved hub estimate, or -1 if the search was abandoned.
                targetKeyLengthOnHub = tempTargetKeyLength;
                #endregion

                // These values are stored as found, including any -1 markers.
                keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh = targetKeyLengthOnShaft;
                keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH = targetKeyLengthOnHub;

                // Uses the longer of the shaft and hub minimums, the same as in the single-factor
                // path.
                keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL = KeyFullLengthCalculation(KeyGeometryType.Parallel, KeyFormType, Math.Max(targetKeyLengthOnShaft, targetKeyLengthOnHub), KeyWidth_b);
                keyTypeModelData.AssemblyModelData.KeyLength_kL = targetKeyLengthCommon;

                return true;
            }
            #endregion

            #region Calculation methods

            // Linear interpolation between the interval ends, with both lengths set equal; it
            // updates targetKeyLengthCommon and the shared end safeties as side effects.
            double calculateApproxKeyLength(double lowerKeyLength, double higherKeyLength)
            {
                // Evaluating the lower end overwrites the model values, so the caller must call
                // SetValues again before it trusts any safety read afterwards.
                SetValues(keyTypeModelData, lowerKeyLength, lowerKeyLength);
                lowerSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                SetValues(keyTypeModelData, higherKeyLength, higherKeyLength);
                higherSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                // Example: ends 20 and 80 with safeties 1.0 and 3.0 and a target of 2.0 give 60 *
                // (2.0 - 1.0) / (3.0 - 1.0) + 20 = 50. If both ends give the same safety, the
                // division is by zero, which for doubles yields infinity or NaN rather than an
                // exception.
                targetKeyLengthCommon = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - lowerSafetyValue)) / (higherSafetyValue - lowerSafetyValue) + lowerKeyLength;

                return targetKeyLengthCommon;
            }

            // Interpolates a length separately for the key, shaft and hub targets and keeps the
            // largest, since that length is the one meant to satisfy all three.
            double calculateApproxKeyLengthThreeSafetyFactors(double lowerKeyLength, double higherKeyLength)
            {
                SetValues(keyTypeModelData, lowerKeyLength, lowerKeyLength);
                ExecuteMainAlgorithm(keyTypeModelData);
                lowerKeySafetyValue = KeyMinimalSafety_kSF;
                lowerShaftSafetyValue = ShaftMinimalSafety_sSF;
                lowerHubSafetyValue = HubMinimalSafety_hSF;
                
                SetValues(keyTypeModelData, higherKeyLength, higherKeyLength);
                ExecuteMainAlgorithm(keyTypeModelData);
                higherKeySafetyValue = KeyMinimalSafety_kSF;
                higherShaftSafetyValue = ShaftMinimalSafety_sSF;
                higherHubSafetyValue = HubMinimalSafety_hSF;

                // The same interpolation formula as the single-factor case, applied to each safety
                // with its own target.
                targetKeyLengthCommonKeyRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor - lowerKeySafetyValue)) / (higherKeySafetyValue - lowerKeySafetyValue) + lowerKeyLength;
                targetKeyLengthCommonShaftRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor - lowerShaftSafetyValue)) / (higherShaftSafetyValue - lowerShaftSafetyValue) + lowerKeyLength;
                targetKeyLengthCommonHubRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor - lowerHubSafetyValue)) / (higherHubSafetyValue - lowerHubSafetyValue) + lowerKeyLength;
                // Example: candidates of 45 for the key, 38 for the shaft and 41 for the hub give
                // a common length of 45.
                targetKeyLengthCommon = getMaximum(targetKeyLengthCommonKeyRestriction, targetKeyLengthCommonShaftRestriction, targetKeyLengthCommonHubRestriction);

                return targetKeyLengthCommon;
            }

            // Interpolates only the shaft-side length while the hub side stays at the common
            // length, and checks whether the target lies between the safeties at the two ends.
            double calculateApproxKeyLengthOnShaft(double lowerKeyLength, double higherKeyLength)
            {
                // The lower end is tested first; if even the shortest length gives more than the
                // target safety, no shorter length can be located by interpolating inside this
                // interval.
                SetValues(keyTypeModelData, lowerKeyLength, targetKeyLengthCommon);
                lowerSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                // Clearing the flag does not stop the calculation here; the caller checks it after
                // its next evaluation and abandons the search.
                if (lowerSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
                {
                    isMinKeyLengthOnShaftReachable = false;
                }

                SetValues(keyTypeModelData, higherKeyLength, targetKeyLengthCommon);
                higherSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                // If the upper end is already below the target, the interval does not bracket the
                // target.
                if (higherSafetyValue < keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
                {
                    isMinKeyLengthOnShaftReachable = false;
                }

                // The same interpolation as for the common length, written into
                // targetKeyLengthOnShaft, which the caller then evaluates.
                targetKeyLengthOnShaft = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - lowerSafetyValue)) / (higherSafetyValue - lowerSafetyValue) + lowerKeyLength;

                return targetKeyLengthOnShaft;
            }

            // The three-factor version of the shaft helper: it brackets and interpolates each
            // factor, then keeps the largest candidate.
            double calculateApproxKeyLengthOnShaftThreeSafetyFactors(double lowerKeyLength, double higherKeyLength)
            {
                SetValues(keyTypeModelData, lowerKeyLength, targetKeyLengthCommon);
                ExecuteMainAlgorithm(keyTypeModelData);
                lowerKeySafetyValue = KeyMinimalSafety_kSF;
                lowerShaftSafetyValue = ShaftMinimalSafety_sSF;
                lowerHubSafetyValue = HubMinimalSafety_hSF;
                // The search is marked unreachable only when every considered factor already
                // exceeds its target at the shortest length; factors that are not considered count
                // as exceeding.
                if
                (
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount
                        ? lowerKeySafetyValue > keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount
                        ? lowerShaftSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount
                        ? lowerHubSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor
                        : true
                    )
                )
                {
                    isMinKeyLengthOnShaftReachable = false;
                }

                SetValues(keyTypeModelData, higherKeyLength, targetKeyLengthCommon);
                higherSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                higherKeySafetyValue = KeyMinimalSafety_kSF;
                higherShaftSafetyValue = ShaftMinimalSafety_sSF;
                higherHubSafetyValue = HubMinimalSafety_hSF;
                // Likewise, the upper end fails only when every considered factor is below its
                // target there.
                if
                (
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount
                        ? higherKeySafetyValue < keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount
                        ? higherShaftSafetyValue < keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount
                        ? higherHubSafetyValue < keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor
                        : true
                    )
                )
                {
                    isMinKeyLengthOnShaftReachable = false;
                }

                // The candidates for all three factors are computed whatever the
                // taken-into-account flags say, and the largest one is kept.
                targetKeyLengthOnShaftKeyRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor - lowerKeySafetyValue)) / (higherKeySafetyValue - lowerKeySafetyValue) + lowerKeyLength;
                targetKeyLengthOnShaftShaftRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor - lowerShaftSafetyValue)) / (higherShaftSafetyValue - lowerShaftSafetyValue) + lowerKeyLength;
                targetKeyLengthOnShaftHubRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor - lowerHubSafetyValue)) / (higherHubSafetyValue - lowerHubSafetyValue) + lowerKeyLength;
                // Takes the largest of the three shaft-side candidates.
                targetKeyLengthOnShaft = getMaximum(targetKeyLengthOnShaftKeyRestriction, targetKeyLengthOnShaftShaftRestriction, targetKeyLengthOnShaftHubRestriction);

                return targetKeyLengthOnShaft;
            }

            // Mirror of the shaft helper: the hub-side length varies while the shaft side is held
            // at the common length.
            double calculateApproxKeyLengthOnHub(double lowerKeyLength, double higherKeyLength)
            {
                // The hub length is passed as the second length argument, the reverse of the shaft
                // helper.
                SetValues(keyTypeModelData, targetKeyLengthCommon, lowerKeyLength);
                lowerSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                if (lowerSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
                {
                    isMinKeyLengthOnHubReachable = false;
                }

                SetValues(keyTypeModelData, targetKeyLengthCommon, higherKeyLength);
                higherSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                if (higherSafetyValue < keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
                {
                    isMinKeyLengthOnHubReachable = false;
                }

                // Interpolated hub length, written into targetKeyLengthOnHub for the caller to
                // evaluate.
                targetKeyLengthOnHub = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - lowerSafetyValue)) / (higherSafetyValue - lowerSafetyValue) + lowerKeyLength;

                return targetKeyLengthOnHub;
            }

            // The three-factor version of the hub helper, with per-factor bracketing and the
            // largest candidate kept.
            double calculateApproxKeyLengthOnHubThreeSafetyFactors(double lowerKeyLength, double higherKeyLength)
            {
                // The lower end is checked against the factors that are taken into account, in the
                // same way as the shaft helper.
                SetValues(keyTypeModelData, targetKeyLengthCommon, lowerKeyLength);
                ExecuteMainAlgorithm(keyTypeModelData);
                lowerKeySafetyValue = KeyMinimalSafety_kSF;
                lowerShaftSafetyValue = ShaftMinimalSafety_sSF;
                lowerHubSafetyValue = HubMinimalSafety_hSF;
                if
                (
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount
                        ? lowerKeySafetyValue > keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount
                        ? lowerShaftSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor
                        : true
                    )
                    &&
                    (keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount
                        ? lowerHubSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor
                        : true
                    )
                )
                {
                    isMinKeyLengthOnHubReachable = false;
                }

                SetValues(keyTypeModelData, targetKeyLengthCommon, higherKeyLength);
                ExecuteMainAlgorithm(keyTypeModelData);
                higherKeySafetyValue = KeyMinimalSafety_kSF;
                higherShaftSafetyValue = ShaftMinimalSafety_sSF;
                higherHubSafetyValue = HubMinimalSafety_hSF;
                // At the upper end all three factors are compared here, without consulting the
                // taken-into-account flags.
                if
                (
                    higherKeySafetyValue < keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor
                    &&
                    higherShaftSafetyValue < keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor
                    &&
                    higherHubSafetyValue < keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor
                )
                {
                    isMinKeyLengthOnHubReachable = false;
                }

                // The per-factor interpolated hub lengths, built with the same formula as the
                // common and shaft cases.
                targetKeyLengthOnHubKeyRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor - lowerKeySafetyValue)) / (higherKeySafetyValue - lowerKeySafetyValue) + lowerKeyLength;
                targetKeyLengthOnHubShaftRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor - lowerShaftSafetyValue)) / (higherShaftSafetyValue - lowerShaftSafetyValue) + lowerKeyLength;
                targetKeyLengthOnHubHubRestriction = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor - lowerHubSafetyValue)) / (higherHubSafetyValue - lowerHubSafetyValue) + lowerKeyLength;
                // Keeps the largest of the three hub-side candidates.
                targetKeyLengthOnHub = getMaximum(targetKeyLengthOnHubKeyRestriction, targetKeyLengthOnHubShaftRestriction, targetKeyLengthOnHubHubRestriction);

                return targetKeyLengthOnHub;
            }

            #endregion

            // The flag picks the search; both paths write their results into keyTypeModelData and
            // return false only when the common length leaves the half-to-double-diameter range.
            return keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor ? calculateWithOneSafetyFactor() : calculateWithThreeSafetyFactors();
        }

        /// <summary>
        /// Method to calculate assembly characteristics based on torque target.
        /// </summary>
        /// <param name="keyTypeModelData">Part of information model related to key type.</param>
        public void CalculateWithMaximumTorqueTarget(KeyTypeModelData keyTypeModelData)
        {
            // Define the variable.
            double frictionTorque;

            // Calculate the friction torque.
            frictionTorque = CalculateMaxFrictionTorque
            (
                keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, // Common shaft diameter.
                keyTypeModelData.AssemblyModelData.ShaftBoreDiameter_shBD, // Input shaft bore diameter.
                keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD, // Hub length at shaft diameter.
                keyTypeModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD, // Small outside diameter of hub.
                keyTypeModelData.StressCalculationModelData.ShaftPoissonFactor, // Poisson factor of shaft material.
                keyTypeModelData.StressCalculationModelData.ShaftElasticityValue, // Elasticity module of shaft material.
                keyTypeModelData.StressCalculationModelData.HubPoissonFactor, // Poisson factor of hub material.
                keyTypeModelData.StressCalculationModelData.HubElasticityValue, // Elasticity module of hub material.
                keyTypeModelData.StressCalculationModelData.ShaftMaterialStressLimit, // Permissible stress of shaft material.
                keyTypeModelData.StressCalculationModelData.HubMaterialStressLimit, // Permissible stress of hub material.
                keyTypeModelData.StressCalculationModelData.CurrentMaxInterferenceFitValue, // User-given value for interference fit.
                keyTypeModelData.StressCalculationModelData.IsCurrentMaxInterferenceFitValueUsed, // Flag indicating whether the user-given value for interference fit has to be used or not.
                out bool isShaftWeak, // Flag indicating whether shaft is too weak for calculation or no.
                out bool isHubWeak // Flag indicating whether hub is too weak for calculation or no.
            );

            // Add corresponding warning message into the error messages container if it's needed.
            if (isShaftWeak) { keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(Properties.Resources.IDS_KeyJoint_Key_Input_ShaftIsWeak, false, true)); }
            // Both weakness checks are made independently, so both warnings can be added, and the
            // torque calculation below still runs in either case.
            if (isHubWeak) { keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(Properties.Resources.IDS_KeyJoint_Key_Input_HubIsWeak, false, true)); }

            // Calculate torques.
            CalculateTorquesWithFrictionTorqueAndCurrentValue2(keyTypeModelData, 0, frictionTorque);
        }

        /// <summary>
        /// Method to calculate assembly characteristics with given max key stress based on Niemann calculation method.
        /// </summary>
        /// <param name="keyTypeModelData">Part of information model related to key type.</param>
        public void CalculateWithMaximumStressTargetNiemannMethod(KeyTypeModelData keyTypeModelData)
        {
            // This must run first, because the stress and safety read below are members that it
            // fills in.
            ExecuteNiemannAlgorithm(keyTypeModelData);

            // Reports the larger of the equivalent and maximum pressure stresses, so the
            // calculated key stress is never below either one.
            keyTypeModelData.StressCalculationModelData.CalculatedKeyStress_cKS = Math.Max(KeyPressureStressEq_kPEq, KeyPressureStressMax_kPMax);
            // The key safety comes from the same run of the Niemann algorithm.
            keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS = KeyMinimalSafety_kSF;
        }
    }
}
