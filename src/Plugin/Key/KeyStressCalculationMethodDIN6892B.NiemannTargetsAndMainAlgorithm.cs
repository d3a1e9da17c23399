/*
 * Finds a key length or torque limits that meet a desired safety factor by calling a safety
 * evaluation repeatedly, and computes flow-safety factors of a parallel key joint for shaft, hub
 * and key. The key-length search first interpolates one common length between half and twice the
 * shaft diameter. It then shortens the shaft length and the hub length separately, with the other
 * held at the common value, and writes all three back into the model data. ExecuteMainAlgorithm
 * fills many instance fields in a fixed order, each step reading earlier ones, from loads and
 * geometry through surface pressures to safeties. GetMinSafetyFactor then reduces the enabled part
 * safeties to one result.
 */
namespace TFlex.Gears.Plugin.Key
{
	using System;
	using System.Collections.Generic;

	using System.Linq;
	using System.Threading.Tasks;
	using System.Xml.Serialization;

	internal partial class KeyStressCalculationMethodDIN6892B
	{
        /// <summary>
        /// Works by regula falsi: each round the safety is evaluated at both bounds, a straight
        /// line through the two points gives the length where it would equal DesirableSafetyFactor,
        /// and the bound on the matching side moves there. The local helpers write their results
        /// into captured variables and the callers ignore their return values, so the order of
        /// calls decides which estimate later steps read.
        /// </summary>
        public void CalculateWithKeyLengthTargetNiemannMethod(KeyTypeModelData keyTypeModelData)
        {
            double FoundSafetyValue = 0.0;

            double lowerSafetyValue, higherSafetyValue;

            // The search range for the common length is half to twice the shaft diameter; for a 40
            // diameter that is 20 to 80.
            double lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
            double higherKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 2.0;

            // Starts at the shaft diameter, but the first round of the loop below replaces it
            // before it is read.
            double targetKeyLengthCommon = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            double targetKeyLengthOnHub = 0.0;
            double targetKeyLengthOnShaft = 0.0;

            // Sets both lengths to each bound in turn, evaluates the safety there and interpolates
            // linearly between the two results.
            double calculateApproxKeyLength(double lowerKeyLength, double higherKeyLength)
            {
                SetValues(keyTypeModelData, lowerKeyLength, lowerKeyLength);
                lowerSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
                SetValues(keyTypeModelData, higherKeyLength, higherKeyLength);
                higherSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

                // Worked numbers: bounds 20 and 80 with safeties 1.0 and 3.0 and a desired 2.0
                // give 60 * (2.0 - 1.0) / (3.0 - 1.0) + 20 = 50.
                targetKeyLengthCommon = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - lowerSafetyValue) / (higherSafetyValue - lowerSafetyValue)) + lowerKeyLength;

                // Writes each interpolated common length to the console, one line per round.
                Console.WriteLine(targetKeyLengthCommon);
                return targetKeyLengthCommon;
            }

            // Same interpolation with the first length fixed at the common value and only the
            // second length moved between the bounds.
            double calculateApproxKeyLengthOnHub(double lowerKeyLength, double higherKeyLength)
            {
                SetValues(keyTypeModelData, targetKeyLengthCommon, lowerKeyLength);
                lowerSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
                SetValues(keyTypeModelData, targetKeyLengthCommon, higherKeyLength);
                higherSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
                targetKeyLengthOnHub = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - lowerSafetyValue) / (higherSafetyValue - lowerSafetyValue)) + lowerKeyLength;

                return targetKeyLengthOnHub;
            }

            // Mirror of the hub helper: the first length is moved between the bounds and the
            // second stays at the common value.
            double calculateApproxKeyLengthOnShaft(double lowerKeyLength, double higherKeyLength)
            {
                SetValues(keyTypeModelData, lowerKeyLengthValue, targetKeyLengthCommon);
                lowerSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
                SetValues(keyTypeModelData, higherKeyLengthValue, targetKeyLengthCommon);
                higherSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);
                targetKeyLengthOnShaft = ((higherKeyLength - lowerKeyLength) * (keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - lowerSafetyValue) / (higherSafetyValue - lowerSafetyValue)) + lowerKeyLength;

                return targetKeyLengthOnShaft;
            }

            // FoundSafetyValue starts at 0, so the loop runs at least once whenever the desired
            // safety is larger than the precision. It moves the upper bound down when the new
            // estimate is safe enough, and the lower bound up when it is not.
            while (Math.Abs(keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor - FoundSafetyValue) > keyTypeModelData.StressCalculationModelData.KeyLengthSearchPrecision_kLSP)
            {
                // Only the captured targetKeyLengthCommon is used from this call; the loop reads
                // neither its return value nor the two bound safeties it computes.
                calculateApproxKeyLength(lowerKeyLengthValue, higherKeyLengthValue);
                SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
                FoundSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

                // The code treats safety as growing with length: too little safety makes the
                // estimate the new lower bound, enough makes it the new upper bound. If the
                // estimate 50 gives 1.8 against a desired 2.0, the range becomes 50 to 80.
                if (FoundSafetyValue < keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
                {
                    lowerKeyLengthValue = targetKeyLengthCommon;
                }
                else
                {
                    higherKeyLengthValue = targetKeyLengthCommon;
                }
            }

            // The separate passes look for lengths below the common one, so half the diameter
            // becomes the lower bound and the common length the upper bound.
            lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
            higherKeyLengthValue = targetKeyLengthCommon;
            // Re-evaluating at the common length gives the starting safety that decides whether
            // the shaft pass runs at all.
            SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
            FoundSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

            // The shaft length is shortened while safety stays above the target, so the pass stops
            // at the first estimate at or below it. If the common length already gives a safety at
            // or below the target, this loop is skipped and targetKeyLengthOnShaft keeps the common length.
            targetKeyLengthOnShaft = targetKeyLengthCommon;
            while (FoundSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
            {
                calculateApproxKeyLengthOnShaft(lowerKeyLengthValue, higherKeyLengthValue);
                // Only the first length takes the new shaft estimate; the second stays at the
                // common value.
                SetValues(keyTypeModelData, targetKeyLengthOnShaft, targetKeyLengthCommon);
                FoundSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

                // Only the upper bound moves, so each round interpolates between half the diameter
                // and the latest estimate, giving shorter lengths while the safety stays above the
                // target.
                higherKeyLengthValue = targetKeyLengthOnShaft;
            }


            // Same reset as for the shaft pass, so the hub search starts from the same range and
            // not from where the shaft pass ended.
            lowerKeyLengthValue = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD * 0.5;
            higherKeyLengthValue = targetKeyLengthCommon;
            // Both lengths are set back to the common value, so the hub pass starts from the same
            // state as the shaft pass did.
            SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthCommon);
            FoundSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

            // If this loop is skipped, targetKeyLengthOnHub keeps the common length.
            targetKeyLengthOnHub = targetKeyLengthCommon;
            while (FoundSafetyValue > keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor)
            {
                calculateApproxKeyLengthOnHub(lowerKeyLengthValue, higherKeyLengthValue);
                // Only the second length takes the new hub estimate; the first stays at the common
                // value.
                SetValues(keyTypeModelData, targetKeyLengthCommon, targetKeyLengthOnHub);
                FoundSafetyValue = ExecuteNiemannAlgorithm(keyTypeModelData);

                // As in the shaft pass, only the upper bound shrinks toward the latest estimate.
                higherKeyLengthValue = targetKeyLengthOnHub;
            }

            keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh = targetKeyLengthOnShaft;
            keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH = targetKeyLengthOnHub;

            // Taking the larger of the shaft and hub results keeps the minimum allowable length at
            // or above both; the common length from the first loop is what is stored as the key
            // length.
            keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL = Math.Max(targetKeyLengthOnShaft, targetKeyLengthOnHub);
            keyTypeModelData.AssemblyModelData.KeyLength_kL = targetKeyLengthCommon;
        }

        /// <summary>
        /// Order matters: the maximum-torque search takes the nominal torque found first as input,
        /// and both results are then copied into NominalTorque_NT and MaximumTorque_MT.
        /// </summary>
        public void CalculateWithMaximumTorqueTargetNiemannMethod(KeyTypeModelData keyTypeModelData)
        {
            keyTypeModelData.StressCalculationModelData.MaximumNominalTorqueNiemannMethod = FindNominalNiemannTorque2(keyTypeModelData);
            keyTypeModelData.StressCalculationModelData.MaximumMaximumTorqueNiemannMethod = FindMaximumNiemannTorque(keyTypeModelData, keyTypeModelData.StressCalculationModelData.MaximumNominalTorqueNiemannMethod);

            keyTypeModelData.StressCalculationModelData.NominalTorque_NT = keyTypeModelData.StressCalculationModelData.MaximumNominalTorqueNiemannMethod;
            keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = keyTypeModelData.StressCalculationModelData.MaximumMaximumTorqueNiemannMethod;
        }

        /// <summary>
        /// Computes the minimum flow safety from the instance fields and returns it, also setting
        /// the per-part and assembly safe flags. Each block reads fields written by earlier ones,
        /// so the steps must keep their order.
        /// </summary>
        public double ExecuteMainAlgorithm(KeyTypeModelData keyTypeModelData)
        {
            // These four settings are forced on each call, so the version switches below select
            // the 2012 branch and the length adjustment uses EqualLengths, whatever was set
            // before.
            this.CalculationVersion = VersionOfStandard.DIN6892_2012;
            this.MethodOfCalculationDifferenceOfShaftAndHubActiveLengths = MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.EqualLengths;
            this.IsNominalTorqueSignificant = true;
            this.IsMaximumTorqueSignificant = true;

            // The application factor is derived from the driving and driven machine load types
            // only when it was not entered by hand; otherwise the stored value is kept.
            if (!this.IsApplicationfactorInputManually)
            {
                this.ApplicationFactor_KA = ApplicationFactorCalculation(this.TypeOfLoadOfDrivingMachine, this.TypeOfLoadOfDrivenMachine);
            }

            // The supporting length is derived for a parallel key from the key form, maximum
            // length and width.
            this.KeySupportingLength_ltr = KeyLengthSupportingCalculation(KeyGeometryType.Parallel, this.KeyFormType, this.KeyMaxLength, this.KeyWidth_b);

            // Lengths outside half to twice the shaft diameter add a message; with a 40 diameter
            // the accepted range is 20 to 80. The calculation carries on after adding it.
            if (this.KeySupportingLength_ltr < 0.5 * this.ShaftDiameter_d || this.KeySupportingLength_ltr > 2 * this.ShaftDiameter_d)
            {
                keyTypeModelData.ErrorMessagesContainer.AddMessage(Properties.Resources.IDS_KeyJoint_Key_Input_InvalidKeyLengthForDIN6892, true, true);
            }

            // Lengths above 1.3 diameters, 52 for a 40 shaft, add a second message with a
            // different first flag; a length of 60 triggers this one but not the range message.
            if (this.KeySupportingLength_ltr > 1.3 * this.ShaftDiameter_d)
            {
                keyTypeModelData.ErrorMessagesContainer.AddMessage(Properties.Resources.IDS_KeyJoint_Key_Input_UnrecommendedKeyLengthForDIN6892, false, true);
            }

            // More than two key assemblies adds a message, and the calculation still runs.
            if (keyTypeModelData.AssemblyModelData.NumberOfKeyAssembliesInt > 2)
            {
                keyTypeModelData.ErrorMessagesContainer.AddMessage(Properties.Resources.IDS_KeyJoint_Key_Input_InvalidKeyNumberForDIN6892, true, true);
            }

            // The active hub width is computed from hub width, load offset and supporting length
            // unless it was entered by hand.
            if (!this.IsManualActiveHubLengthInputOn)
            {
                this.ActiveHubWidth_c = CalculateActiveHubWidth(this.HubWidth_c0, 50, this.LoadOffsetDistance_a0, this.KeySupportingLength_ltr);
            }

            // Backward torque is capped at the maximum torque, so a backward value of 150 with a
            // maximum of 120 becomes 120.
            if (this.MaximalBackwardsTorque_TmaxBack > this.MaximumTorque_Tmax)
            {
                this.MaximalBackwardsTorque_TmaxBack = this.MaximumTorque_Tmax;
            }

            // For the key-length target the shaft and hub supporting lengths are left as they are.
            if (this.CalculationTarget != CalculationTarget.KeyLength)
            {
                switch (this.MethodOfCalculationDifferenceOfShaftAndHubActiveLengths)
                {
                    case MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.IndependentLengths:
                        break;

                    // Lets the two lengths differ by at most the key width: with b = 10, l1tr = 50
                    // and l2tr = 35, the shaft length drops to 45.
                    case MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.DIN6892:

                        if (this.ShaftSupportingKeyLength_l1tr - this.HubSupportingKeyLength_l2tr > this.KeyWidth_b)
                        {
                            this.ShaftSupportingKeyLength_l1tr = this.HubSupportingKeyLength_l2tr + this.KeyWidth_b;
                        }
                        else if (this.HubSupportingKeyLength_l2tr - this.ShaftSupportingKeyLength_l1tr > this.KeyWidth_b)
                        {
                            this.HubSupportingKeyLength_l2tr = this.ShaftSupportingKeyLength_l1tr + this.KeyWidth_b;
                        }
                        break;

                    // The longer length is cut to the shorter one, so 40 and 35 become 35 and 35.
                    case MethodOfCalculationDifferenceOfShaftAndHubActiveLengths.EqualLengths:
                        if (this.ShaftSupportingKeyLength_l1tr > this.HubSupportingKeyLength_l2tr)
                        {
                            this.ShaftSupportingKeyLength_l1tr = this.HubSupportingKeyLength_l2tr;
                        }
                        else if (this.HubSupportingKeyLength_l2tr > this.ShaftSupportingKeyLength_l1tr)
                        {
                            this.HubSupportingKeyLength_l2tr = this.ShaftSupportingKeyLength_l1tr;
                        }
                        break;
                }
            }

            // Equivalent torque is the nominal torque scaled by the application factor: KA = 1.25
            // and Tnenn = 100 give 125.
            this.EquivalentTorque_Teq = ApplicationFactor_KA * NominalTorque_Tnenn;
            // Force is torque over shaft radius, 2 * T / d, times 1000: T = 125 and d = 40 give
            // 6250.
            this.EquivalentCircumferentialForce_Feq = 2000 * this.EquivalentTorque_Teq / this.ShaftDiameter_d;
            this.MaximumCircumferentialForce_Fmax = 2000 * this.MaximumTorque_Tmax / this.ShaftDiameter_d;

            // Shaft bearing height is the groove depth minus both chamfers minus 0.5 * (d -
            // sqrt(d² - c²)), the height of the circle segment cut off by a chord c = b + 2 *
            // shaft chamfer. The square root needs c no larger than d.
            this.ShaftSupportingKeyHeight_t1tr = this.ShaftGrooveDepth_st1 - (KeyChamfer_r + this.ShaftChamfer_scs1) - 0.5 * (this.ShaftDiameter_d - Math.Sqrt(Math.Pow(this.ShaftDiameter_d, 2) - Math.Pow(this.KeyWidth_b + 2 * this.ShaftChamfer_scs1, 2)));
            // The hub side takes the key height above the groove, minus its chamfers, and adds the
            // same kind of segment height with the hub chamfer in the chord.
            this.HubSupportingKeyHeight_t2tr = this.KeyHeight_h - this.ShaftGrooveDepth_st1 - (KeyChamfer_r + this.HubChamfer_hcs2) + 0.5 * (this.ShaftDiameter_d - Math.Sqrt(Math.Pow(this.ShaftDiameter_d, 2) - Math.Pow(this.KeyWidth_b + 2 * this.HubChamfer_hcs2, 2)));

            // KV and Kneq come from the same call with the equivalent pressure type; only Knmax
            // uses the maximum type.
            this.ContactCoefficient_KV = ContactCoefficientCalculation(this.NumberOfkeys, SurfacePressureType.Equivalent);
            this.ContactCoefficientForEquivalentSurfacePressure_Kneq = ContactCoefficientCalculation(this.NumberOfkeys, SurfacePressureType.Equivalent);
            this.ContactCoefficientForMaximumSurfacePressure_Knmax = ContactCoefficientCalculation(this.NumberOfkeys, SurfacePressureType.Maximum);

            this.LoadFactor_phi = LoadFactorCalculation(this.NumberOfkeys, SurfacePressureType.Equivalent);

            // When the active hub width exceeds the supporting length, the equivalent diameter is
            // the large outer diameter; otherwise the two outer diameters are blended by the share
            // c / l.
            if (this.ActiveHubWidth_c > this.ShaftSupportingKeyLength_l1tr)
            {
                this.HubEquivalentDiameter_D_shaft = this.HubBigOutsideDiameter_D2;
            }
            else
            {
                // Worked numbers: D2 = 80, D1 = 60, c = 20 and l1tr = 40 give (80/60)^4 = 3.16,
                // times 0.5 plus 0.5 = 2.08, fourth root 1.20, so D = 66.6. At c = l1tr the result
                // is D2, matching the other branch.
                this.HubEquivalentDiameter_D_shaft = this.HubBigOutsideDiameter_D2 / (Math.Pow((Math.Pow((this.HubBigOutsideDiameter_D2 / this.HubSmallOutsideDiameter_D1), 4)) * (1 - (this.ActiveHubWidth_c / this.ShaftSupportingKeyLength_l1tr)) + (this.ActiveHubWidth_c / this.ShaftSupportingKeyLength_l1tr), 0.25));
            }

            if (this.ActiveHubWidth_c > this.HubSupportingKeyLength_l2tr)
            {
                this.HubEquivalentDiameter_D_hub = this.HubBigOutsideDiameter_D2;
            }
            else
            {
                // Same blend, using the hub supporting length.
                this.HubEquivalentDiameter_D_hub = this.HubBigOutsideDiameter_D2 / (Math.Pow((Math.Pow((this.HubBigOutsideDiameter_D2 / this.HubSmallOutsideDiameter_D1), 4)) * (1 - (this.ActiveHubWidth_c / this.HubSupportingKeyLength_l2tr)) + (this.ActiveHubWidth_c / this.HubSupportingKeyLength_l2tr), 0.25));
            }

            // Reset to zero so that a version outside both cases leaves zero coefficients rather
            // than values from an earlier call.
            this.HelpCoefficient_klambdaE_shaft = 0;
            this.HelpCoefficient_klambdaE_hub = 0;

            switch (this.CalculationVersion)
            {
                case VersionOfStandard.DIN6892_1998:
                    this.HelpCoefficient_klambdaE_shaft = HelpCoefficient1998Calculation(this.HubEquivalentDiameter_D_shaft, this.ShaftDiameter_d, this.ShaftSupportingKeyLength_l1tr, this.LoadOffsetDistance_a0);
                    this.HelpCoefficient_klambdaE_hub = HelpCoefficient1998Calculation(this.HubEquivalentDiameter_D_hub, this.ShaftDiameter_d, this.HubSupportingKeyLength_l2tr, this.LoadOffsetDistance_a0);
                    break;

                case VersionOfStandard.DIN6892_2012:
                    this.HelpCoefficient_klambdaE_shaft = HelpCoefficient2012Calculation(this.HubEquivalentDiameter_D_shaft, this.ShaftDiameter_d, this.ShaftSupportingKeyLength_l1tr, this.LoadOffsetDistance_a0, InterpolationMethod.None);
                    this.HelpCoefficient_klambdaE_hub = HelpCoefficient2012Calculation(this.HubEquivalentDiameter_D_hub, this.ShaftDiameter_d, this.HubSupportingKeyLength_l2tr, this.LoadOffsetDistance_a0, InterpolationMethod.None);
                    break;
            }

            LoadDistributionCoefficient_klambda_shaft = LoadDistributionCoefficientCalculation(this.NumberOfkeys, this.HelpCoefficient_klambdaE_shaft);
            LoadDistributionCoefficient_klambda_hub = LoadDistributionCoefficientCalculation(this.NumberOfkeys, this.HelpCoefficient_klambdaE_hub);

            // Fixed reduction coefficients, 0.8 for maximum load and 0.5 for equivalent load; the
            // 2012 branch below uses qMax.
            FrictionFactorReductionCoefficient_q = 0.8;
            FrictionFactorReductionCoefficient_qMax = 0.8;
            FrictionFactorReductionCoefficient_qEq = 0.5;

            // Reset for the same reason as the help coefficients.
            FrictionFactor_KR = 0;

            switch (this.CalculationVersion)
            {
                case VersionOfStandard.DIN6892_1998:
                    FrictionFactor_KR = FrictionFactorCalculation(MaximumTorque_Tmax, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_q);
                    break;

                case VersionOfStandard.DIN6892_2012:
                    FrictionFactor_KR = FrictionMaximumFactorCalculation(MaximumTorque_Tmax, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_qMax);
                    break;
            }

            // The equivalent friction factor is computed the same way for both versions, from the
            // equivalent torque.
            FrictionFactor_KReq = FrictionEquivalentFactorCalculation(EquivalentTorque_Teq, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_qEq);

            // Only the shaft pressure calculations take the key foot height.
            this.ShaftPressureStressEq_p1eq = ShaftPressureStressEqCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_shaft, FrictionFactor_KReq, EquivalentCircumferentialForce_Feq, this.ShaftSupportingKeyLength_l1tr, ShaftSupportingKeyHeight_t1tr, KeyFootHeight_a);
            this.HubPressureStressEq_p2eq = HubPressureStressEqCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_hub, FrictionFactor_KReq, EquivalentCircumferentialForce_Feq, this.HubSupportingKeyLength_l2tr, HubSupportingKeyHeight_t2tr);

            this.ShaftPressureStressMax_p1max = this.ShaftPressureStressMaxCalculation(CalculationVersion, ContactCoefficientForMaximumSurfacePressure_Knmax, LoadDistributionCoefficient_klambda_shaft, FrictionFactor_KR, MaximumCircumferentialForce_Fmax, this.ShaftSupportingKeyLength_l1tr, ShaftSupportingKeyHeight_t1tr, KeyFootHeight_a);
            this.HubPressureStressMax_p2max = this.HubPressureStressMaxCalculation(CalculationVersion, ContactCoefficientForMaximumSurfacePressure_Knmax, LoadDistributionCoefficient_klambda_hub, FrictionFactor_KR, MaximumCircumferentialForce_Fmax, this.HubSupportingKeyLength_l2tr, HubSupportingKeyHeight_t2tr);

            // Maximum pressure is raised to at least the equivalent pressure, so the maximum-based
            // safety is never computed from the smaller stress.
            if (this.ShaftPressureStressMax_p1max < this.ShaftPressureStressEq_p1eq)
            {
                this.ShaftPressureStressMax_p1max = this.ShaftPressureStressEq_p1eq;
            }

            if (this.HubPressureStressMax_p2max < this.HubPressureStressEq_p2eq)
            {
                this.HubPressureStressMax_p2max = this.HubPressureStressEq_p2eq;
            }

            this.ShaftHardnessInfluenceCoefficient_sfh = ShaftHardnessInfluenceCoefficientCalculation(this.ShaftMaterialType);
            this.ShaftPermissibleSurfacePressure_spzul = PermissibleSurfacePressureCalculation(ShaftMaterialPlasticityType, ShaftSupportFactor_sfs, ShaftHardnessInfluenceCoefficient_sfh, this.ShaftYeildPoint_sRe);

            this.LoadPeakFrequencyCoefficientForShaft_shfl = LoadPeakFrequencyCoefficient2012Calculation(NumberOfLoadPeaks_NL, ShaftMaterialPlasticityType);
            this.LoadPeakFrequencyCoefficientForHub_hfl = LoadPeakFrequencyCoefficient2012Calculation(NumberOfLoadPeaks_NL, HubMaterialPlasticityType);
            this.LoadPeakFrequencyCoefficientForKey_kfl = LoadPeakFrequencyCoefficient2012Calculation(NumberOfLoadPeaks_NL, KeyMaterialPlasticityType);

            this.LoadDirectionChangingCoefficient_fw = LoadDirectionChangingCoefficient2012Calculation(FrequencyOfChangeOfLoadDirection_Nw, MaximalBackwardsTorque_TmaxBack, MaximumTorque_Tmax, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_qMax, FrictionFactorReductionCoefficient_qEq);

            // Each part gets two safeties, permissible pressure over actual pressure scaled by a
            // load coefficient, and keeps the smaller. With pzul = 300, p1eq = 100 and fw = 1 the
            // first is 3.0; with fL = 1.5 and p1max = 200 the second is 2.25, so the shaft safety
            // is 2.25.
            this.ShaftRequiredSafetyAgainstFlow_sSFeq = LoadDirectionChangingCoefficient_fw * ShaftPermissibleSurfacePressure_spzul / ShaftPressureStressEq_p1eq;
            this.ShaftRequiredSafetyAgainstFlow_sSFmax = LoadPeakFrequencyCoefficientForShaft_shfl * ShaftPermissibleSurfacePressure_spzul / ShaftPressureStressMax_p1max;
            this.ShaftMinimalSafety_sSF = Math.Min(this.ShaftRequiredSafetyAgainstFlow_sSFeq, this.ShaftRequiredSafetyAgainstFlow_sSFmax);

            // The hub support factor is computed here from the material, while the shaft and key
            // support factors are used as already stored.
            this.HubSupportFactor_hfs = HubSupportFactorCalculation(this.HubMaterialType);
            this.HubHardnessInfluenceCoefficient_hfh = HubHardnessInfluenceCoefficientCalculation(this.HubMaterialType);
            this.HubPermissibleSurfacePressure_hpzul = PermissibleSurfacePressureCalculation(HubMaterialPlasticityType, HubSupportFactor_hfs, HubHardnessInfluenceCoefficient_hfh, HubYeildPoint_hRe);

            this.HubRequiredSafetyAgainstFlow_hSFeq = LoadDirectionChangingCoefficient_fw * HubPermissibleSurfacePressure_hpzul / HubPressureStressEq_p2eq;
            this.HubRequiredSafetyAgainstFlow_hSFmax = LoadPeakFrequencyCoefficientForHub_hfl * HubPermissibleSurfacePressure_hpzul / HubPressureStressMax_p2max;
            this.HubMinimalSafety_hSF = Math.Min(HubRequiredSafetyAgainstFlow_hSFeq, HubRequiredSafetyAgainstFlow_hSFmax);

            this.KeyHardnessInfluenceCoefficient_kfh = KeyHardnessInfluenceCoefficientCalculation(this.KeyMaterialType);
            this.KeyPermissibleSurfacePressure_kpzul = PermissibleSurfacePressureCalculation(KeyMaterialPlasticityType, KeySupportFactor_kfs, KeyHardnessInfluenceCoefficient_kfh, KeyYeildPoint_kRe);

            // The key bears on both shaft and hub, so its safeties use the larger of the two
            // pressures.
            this.KeyRequiredSafetyAgainstFlow_kSFeq = LoadDirectionChangingCoefficient_fw * KeyPermissibleSurfacePressure_kpzul / Math.Max(ShaftPressureStressEq_p1eq, HubPressureStressEq_p2eq);
            this.KeyRequiredSafetyAgainstFlow_kSFmax = LoadPeakFrequencyCoefficientForKey_kfl * KeyPermissibleSurfacePressure_kpzul / Math.Max(ShaftPressureStressMax_p1max, HubPressureStressMax_p2max);
            this.KeyMinimalSafety_kSF = Math.Min(KeyRequiredSafetyAgainstFlow_kSFeq, KeyRequiredSafetyAgainstFlow_kSFmax);

            // Width times supporting length, for example 12 * 45 = 540.
            this.KeyCrossSectionArea_kcsa = KeyWidth_b * KeySupportingLength_ltr;

            // With UseOneSafetyFactor each part is checked against the single
            // DesirableSafetyFactor, otherwise against its own target; equality counts as safe.
            // These flags cover every part, including any left out of MinSafetyFactor below.
            IsKeySafe = this.KeyMinimalSafety_kSF >= (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor ? keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor : keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor);
            IsShaftSafe = this.ShaftMinimalSafety_sSF >= (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor ? keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor : keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor);
            IsHubSafe = this.HubMinimalSafety_hSF >= (keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor ? keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor : keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor);

            this.MinSafetyFactor = GetMinSafetyFactor(this.KeyMinimalSafety_kSF, keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount, this.ShaftMinimalSafety_sSF, keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount, this.HubMinimalSafety_hSF, keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount);
            // This test is strict, so a minimum exactly equal to the target gives false even when
            // the part flags above are true.
            IsAssemblySafe = this.MinSafetyFactor > keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;

            return this.MinSafetyFactor;
        }

        /// <summary>
        /// Returns the smallest safety among the parts whose flag is set: with key 2.1 and hub 1.8
        /// enabled and shaft 1.4 disabled, it returns 1.8.
        /// </summary>
        public double GetMinSafetyFactor(double keySafetyFactor, bool isKeySafetyFactorUsed, double shaftSafetyFactor, bool isShaftSafetyFactorUsed, double hubSafetyFactor, bool isHubSafetyFactorUsed)
        {
            List<double> list = new List<double>();

            if (isKeySafetyFactorUsed)
            {
                list.Add(keySafetyFactor);
            }

            if (isShaftSafetyFactorUsed)
            {
                list.Add(shaftSafetyFactor);
            }

            if (isHubSafetyFactorUsed)
            {
                list.Add(hubSafetyFactor);
            }

            // An ascending sort puts the smallest enabled safety first.
            list.Sort();

            // With all three flags false the list is empty, and indexing it throws
            // ArgumentOutOfRangeException.
            return list[0];
        }
    }
}
