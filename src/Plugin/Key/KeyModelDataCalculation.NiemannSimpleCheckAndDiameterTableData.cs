/*
 * Runs the strength checks for a key joint and picks the row of a standard's table that matches a
 * shaft diameter. Both strength methods follow the same order. They copy dialog values from
 * KeyJointInput into keyTypeModelData, run a stress calculator that writes its results back into
 * that same keyTypeModelData, then copy results and pass/fail flags into keyJointInput.Strength.
 * Which fields are filled and read depends on the key type and on the calculation target chosen
 * for it. GetTXTTableData searches the diameter ranges in the table for the key type and hands the
 * chosen row index to an index-based overload, which builds the TXTTableData.
 */
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
	internal partial class KeyModelDataCalculation
	{
		/// <summary>
		/// Проверка на прочность
		/// </summary>
		/// <param name="keyJointInput"></param>
		/// <param name="keyTypeModelData"></param>
		private static void RecalculateSrengthNiemannMethod(KeyJointInput keyJointInput, KeyTypeModelData keyTypeModelData)
		{
			// The Niemann calculation reads only StressCalculationModelData and
			// HubKeywayModelData, so every input it needs is copied from keyJointInput.Strength
			// before the calculator is created.
			keyTypeModelData.StressCalculationModelData.TypeOfLoadOfDrivenMachine = keyJointInput.Strength.TypeOfLoadOfDrivenMachine;
			keyTypeModelData.StressCalculationModelData.TypeOfLoadOfDrivingMachine = keyJointInput.Strength.TypeOfLoadOfDrivingMachine;
			keyTypeModelData.StressCalculationModelData.NominalTorque_NT = (double)keyJointInput.OperatingCharacteristics.Torque;
			keyTypeModelData.StressCalculationModelData.MaximumTorque_MT = (double)keyJointInput.Strength.MaximumTorque;
			keyTypeModelData.StressCalculationModelData.HubBigOutsideDiameter_hBOD = (double)keyJointInput.Strength.HubBigDiameter_D2;
			keyTypeModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD = (double)keyJointInput.Strength.HubSmallDiameter_D1;
			keyTypeModelData.StressCalculationModelData.AZeroDistance_aZD = (double)keyJointInput.Strength.DistanceToForceLoadPoint_a0;
			keyTypeModelData.StressCalculationModelData.ActiveHubWidthAtD2_ahWD = (double)keyJointInput.Strength.ActiveHubLength_c;
			keyTypeModelData.StressCalculationModelData.ShaftKeywayEdgeChamfer_shKWEC = (double)keyJointInput.Strength.ShaftKeywayEdgeFacet_S1;
			keyTypeModelData.StressCalculationModelData.HubKeywayEdgeChamfer_sKWEC = (double)keyJointInput.Strength.HubKeywayEdgeFacet_S2;
			keyTypeModelData.StressCalculationModelData.FrequencyOfMaximumLoads_fML = (long)keyJointInput.Strength.FrequencyOfTorquePeaks.Value;

			// The hub outer diameter comes from the keyway data of the active key type. Only
			// Parallel and Woodruff are handled, so for any other type HubOuterDiameter keeps
			// whatever value it already held.
			switch (keyTypeModelData.GeneralModelData.KeyType)
			{
				case KeyType.Parallel:
					keyTypeModelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.ParallelKey.HubKeyway.HubOuterDiameter;
					break;
				case KeyType.Woodruff:
					keyTypeModelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.Woodruff.HubKeyway.HubOuterDiameter;
					break;
			}

			// These three limits feed the calculator. The pass/fail checks further down read the
			// limit again from keyJointInput.Strength instead.
			keyTypeModelData.StressCalculationModelData.ShaftTensileStrength_sTS = (double)keyJointInput.Strength.ShaftMaterialStressLimit;
			keyTypeModelData.StressCalculationModelData.HubTensileStrength_hTS = (double)keyJointInput.Strength.HubMaterialStressLimit;
			keyTypeModelData.StressCalculationModelData.KeyTensileStrength_kTS = (double)keyJointInput.Strength.KeyMaterialStressLimit;
			// The key material chosen in the dialog gives the DIN 6892 support factor of the key.
			keyTypeModelData.StressCalculationModelData.KeyMaterialType = keyJointInput.Strength.KeyMaterialType;

			// The calculator fills its result fields in keyTypeModelData, which the switch below
			// reads back. Every assignment above must therefore run before this call.
			KeyStressCalculationMethodDIN6892B methodDIN6892B = new KeyStressCalculationMethodDIN6892B();
			methodDIN6892B.CalculateNiemannMethod(keyTypeModelData);

			// Set on every run, whatever the key type or target, so it always mirrors the maximum
			// torque entered by the user.
			keyJointInput.Strength.MaximalMaximumTorque = (double)keyJointInput.Strength.MaximumTorque;

			// Results are copied back only for Parallel and Woodruff keys and only for the listed
			// targets. In any other combination the Strength results, including
			// AreStrengthCalculationResultsOk, keep their values from the previous run.
			switch (keyTypeModelData.GeneralModelData.KeyType)
			{
				case KeyType.Parallel:
					{
						switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
						{
							case CalculationTarget.MaximumStress:
								keyJointInput.Strength.CalculatedMaxShaftStress = keyTypeModelData.StressCalculationModelData.CalculatedShaftStress_cShS;
								keyJointInput.Strength.CalculatedMaxShaftSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedShaftSafityFactor_cShS;
								keyJointInput.Strength.CalculatedMaxHubStress = keyTypeModelData.StressCalculationModelData.CalculatedHubStress_cHS;
								keyJointInput.Strength.CalculatedMaxHubSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedHubSafityFactor_cHS;
								keyJointInput.Strength.CalculatedMaxKeyStress = keyTypeModelData.StressCalculationModelData.CalculatedKeyStress_cKS;
								keyJointInput.Strength.CalculatedMaxKeySafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS;
								// The stress check is strict and the safety-factor check is
								// inclusive. With a limit of 590, a key stress of 300 passes; with
								// a required factor of 1.5, a calculated factor of exactly 1.5
								// also passes.
								keyJointInput.Strength.IsCalculatedMaxKeyStressValid = keyTypeModelData.StressCalculationModelData.CalculatedKeyStress_cKS < (double)keyJointInput.Strength.KeyMaterialStressLimit;
								keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS >= (double)keyJointInput.Strength.SafetyFactor;
								// Only the key's own stress and safety factor decide the overall
								// result. Shaft and hub values are stored for display only.
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedMaxKeyStressValid && keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid;
								break;
							case CalculationTarget.MaximumTorque:
								// NominalTorque_NT and MaximumTorque_MT were filled from the user
								// torques above, so the values read here are whatever the
								// calculator left in those fields.
								keyJointInput.Strength.CalculatedNominalTorque = keyTypeModelData.StressCalculationModelData.NominalTorque_NT;
								keyJointInput.Strength.CalculatedMaximalTorque = keyTypeModelData.StressCalculationModelData.MaximumTorque_MT;
								// Each torque passes when the entered torque does not exceed the
								// calculated one. For example, an entered 200 against a calculated
								// 250 passes, and an entered 250 against 250 also passes.
								keyJointInput.Strength.IsCalculatedNominalTorqueValid = keyJointInput.OperatingCharacteristics.Torque.Value <= keyJointInput.Strength.CalculatedNominalTorque;
								keyJointInput.Strength.IsCalculatedMaximalTorqueValid = keyJointInput.Strength.MaximumTorque.Value <= keyJointInput.Strength.CalculatedMaximalTorque;
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNominalTorqueValid && keyJointInput.Strength.IsCalculatedMaximalTorqueValid;
								break;
							case CalculationTarget.KeyLength:
								// The currently selected standard length is saved before
								// RecalculateLengths runs. LengthNumber must be a valid index into
								// AvailableLengths.
								keyJointInput.ParallelKey.Key.PreviousKeyLength = keyJointInput.ParallelKey.Assembly.AvailableLengths[keyJointInput.ParallelKey.Assembly.LengthNumber];
								keyJointInput.Strength.CalculatedMinActiveKeyLengthOnShaft = keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh;
								keyJointInput.Strength.CalculatedMinActiveKeyLengthOnHub = keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH;
								keyJointInput.ParallelKey.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
								// CurrentLength and CustomLength are read only after this call, so
								// the length check sees the recalculated values.
								keyJointInput.RecalculateLengths();
								// For a standard key the minimum active length is compared with
								// the selected table length, otherwise with the user's custom
								// length. For example, a minimum of 42 passes against a current
								// length of 45.
								keyJointInput.Strength.IsCalculatedKeyLengthOnShaftValid = keyJointInput.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard ?
									keyJointInput.Strength.CalculatedMinActiveKeyLengthOnShaft <= keyJointInput.ParallelKey.Assembly.CurrentLength :
									keyJointInput.Strength.CalculatedMinActiveKeyLengthOnShaft <= (double)keyJointInput.ParallelKey.Assembly.CustomLength;
								// Only the shaft-side length decides the result. The hub-side
								// minimum is stored above but not compared with anything.
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedKeyLengthOnShaftValid;
								break;
						}
						break;
					}
				case KeyType.Woodruff: //Шпонка сегментная
					{
						// Woodruff keys have their own target enum with no key-length case. The
						// torque and stress branches apply the same rules as for parallel keys.
						CalculationTargetForWoodruffKey calculationTargetForWoodruffKey = keyTypeModelData.StressCalculationModelData.CalculationTargetForWoodruffKey;
						switch (calculationTargetForWoodruffKey)
						{
							case CalculationTargetForWoodruffKey.MaximumTorque:
								keyJointInput.Strength.CalculatedNominalTorque = keyTypeModelData.StressCalculationModelData.NominalTorque_NT;
								keyJointInput.Strength.CalculatedMaximalTorque = keyTypeModelData.StressCalculationModelData.MaximumTorque_MT;
								keyJointInput.Strength.IsCalculatedNominalTorqueValid = keyJointInput.OperatingCharacteristics.Torque.Value <= keyJointInput.Strength.CalculatedNominalTorque;
								keyJointInput.Strength.IsCalculatedMaximalTorqueValid = keyJointInput.Strength.MaximumTorque.Value <= keyJointInput.Strength.CalculatedMaximalTorque;
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNominalTorqueValid && keyJointInput.Strength.IsCalculatedMaximalTorqueValid;
								break;
							case CalculationTargetForWoodruffKey.MaximumStress:
								keyJointInput.Strength.CalculatedMaxShaftStress = keyTypeModelData.StressCalculationModelData.CalculatedShaftStress_cShS;
								keyJointInput.Strength.CalculatedMaxShaftSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedShaftSafityFactor_cShS;
								keyJointInput.Strength.CalculatedMaxHubStress = keyTypeModelData.StressCalculationModelData.CalculatedHubStress_cHS;
								keyJointInput.Strength.CalculatedMaxHubSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedHubSafityFactor_cHS;
								keyJointInput.Strength.CalculatedMaxKeyStress = keyTypeModelData.StressCalculationModelData.CalculatedKeyStress_cKS;
								keyJointInput.Strength.CalculatedMaxKeySafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS;
								keyJointInput.Strength.IsCalculatedMaxKeyStressValid = keyTypeModelData.StressCalculationModelData.CalculatedKeyStress_cKS < (double)keyJointInput.Strength.KeyMaterialStressLimit;
								keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS >= (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedMaxKeyStressValid && keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid;
								break;
						}
						break;
					}
			}
		}

		/// <summary>
		/// Проверка на прочность простыми методами
		/// </summary>
		/// <param name="keyJointInput"></param>
		/// <param name="keyTypeModelData"></param>
		private static void RecalculateSrengthSimpleCheckMethods(KeyJointInput keyJointInput, KeyTypeModelData keyTypeModelData)
		{
			// Вычисление сопротивления смятию шпонки, валов и ступиц
			KeyStressCalculation keyStressCalculation = new KeyStressCalculation();

			// Each material's limit is its yield stress when both tensile strength and yield
			// stress are non-zero, and its tensile strength when only that is set. For example,
			// tensile 600 with yield 355 gives 355, and tensile 600 with yield 0 gives 600.
			if (keyJointInput.OperatingCharacteristics.KeyMaterial.TensileStrength != 0)
			{
				if (keyJointInput.OperatingCharacteristics.KeyMaterial.YieldStress != 0)
				{
					keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit = keyJointInput.OperatingCharacteristics.KeyMaterial.YieldStress;
				}
				else
				{
					keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit = keyJointInput.OperatingCharacteristics.KeyMaterial.TensileStrength;
				}

			}
			else
			{
				// A zero tensile strength selects a fixed default, even if a yield stress has been
				// entered.
				keyTypeModelData.StressCalculationModelData.KeyMaterialStressLimit = 590.0;
			}

			// The shaft and hub limits follow the same rule as the key, with their own fixed
			// default when tensile strength is zero.
			if (keyJointInput.OperatingCharacteristics.ShaftMaterial.TensileStrength != 0)
			{
				if (keyJointInput.OperatingCharacteristics.ShaftMaterial.YieldStress != 0)
				{
					keyTypeModelData.StressCalculationModelData.ShaftMaterialStressLimit = keyJointInput.OperatingCharacteristics.ShaftMaterial.YieldStress;
				}
				else
				{
					keyTypeModelData.StressCalculationModelData.ShaftMaterialStressLimit = keyJointInput.OperatingCharacteristics.ShaftMaterial.TensileStrength;
				}
			}
			else
			{
				keyTypeModelData.StressCalculationModelData.ShaftMaterialStressLimit = 400.0;
			}

			if (keyJointInput.OperatingCharacteristics.HubMaterial.TensileStrength != 0)
			{
				if (keyJointInput.OperatingCharacteristics.HubMaterial.YieldStress != 0)
				{
					keyTypeModelData.StressCalculationModelData.HubMaterialStressLimit = keyJointInput.OperatingCharacteristics.HubMaterial.YieldStress;
				}
				else
				{
					keyTypeModelData.StressCalculationModelData.HubMaterialStressLimit = keyJointInput.OperatingCharacteristics.HubMaterial.TensileStrength;
				}
			}

			else
			{
				keyTypeModelData.StressCalculationModelData.HubMaterialStressLimit = 400.0;
			}


			// This returns the hub length from the assembly or keyway data of the given key type,
			// or 0.0 for any other type. It captures keyJointInput from the enclosing method.
			double GetHubLength(KeyType keyType)
			{
				switch (keyType)
				{
					case KeyType.Parallel: return keyJointInput.ParallelKey.Assembly.HubLength;
					case KeyType.Woodruff: return keyJointInput.Woodruff.HubKeyway.HubLength;
					case KeyType.Taper: return keyJointInput.Taper.HubKeyway.HubLength;
					case KeyType.Tangential: return keyJointInput.Tangential.HubKeyway.HubLength;
					case KeyType.Cylindrical: return keyJointInput.Cylindrical.HubKeyway.HubLength;
					default: return 0.0;
				}
			}

			// Parallel, Taper and Cylindrical keys share the generic CalculationTarget. Woodruff
			// and Tangential keys are handled by the switch that follows this block, so for any
			// one key type only one of the two blocks does any work.
			if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Parallel || keyTypeModelData.GeneralModelData.KeyType == KeyType.Taper || keyTypeModelData.GeneralModelData.KeyType == KeyType.Cylindrical)
			{
				// The hub length is set before any Calculate call, since every target below uses
				// it.
				keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = GetHubLength(keyTypeModelData.GeneralModelData.KeyType);

				switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
				{
					case CalculationTarget.MaximumStress:
						// For the stress check the operating torque feeds both the crushing
						// (normal) and shear calculations.
						keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT = (double)keyJointInput.OperatingCharacteristics.Torque;
						keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST = (double)keyJointInput.OperatingCharacteristics.Torque;

						keyStressCalculation.Calculate(keyTypeModelData);

						// The minimum length is written to both the parallel and the taper key
						// objects, whichever type is active.
						keyJointInput.ParallelKey.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
						keyJointInput.Taper.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
						keyJointInput.Strength.CalculatedNormalStress = keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
						keyJointInput.Strength.CalculatedNormalSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS;
						keyJointInput.Strength.CalculatedShearStress = keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
						keyJointInput.Strength.CalculatedShearSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS;
						// A stress passes when it does not exceed the key limit divided by the
						// required safety factor. For example, a limit of 590 with a factor of 2
						// allows up to 295, so 250 passes.
						keyJointInput.Strength.IsCalculatedNormalStressValid = keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS <= (double)keyJointInput.Strength.KeyMaterialStressLimit / (double)keyJointInput.Strength.SafetyFactor;
						keyJointInput.Strength.IsCalculatedNormalSafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS >= (double)keyJointInput.Strength.SafetyFactor;
						keyJointInput.Strength.IsCalculatedShearStressValid = keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS <= (double)keyJointInput.Strength.KeyMaterialStressLimit / (double)keyJointInput.Strength.SafetyFactor;
						keyJointInput.Strength.IsCalculatedShearSafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS >= (double)keyJointInput.Strength.SafetyFactor;
						// All four checks, normal and shear stress plus their factors, must pass.
						keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNormalStressValid && keyJointInput.Strength.IsCalculatedNormalSafetyFactorValid && keyJointInput.Strength.IsCalculatedShearStressValid && keyJointInput.Strength.IsCalculatedShearSafetyFactorValid;

						break;
					case CalculationTarget.MaximumTorque:
						// No torque is assigned before this call, and the capacity is read back
						// from MaximumNormalTorque_mNT. That is the same field the other targets
						// fill with the operating torque as input.
						keyStressCalculation.Calculate(keyTypeModelData);
						keyJointInput.Strength.CalculatedNominalTorque = keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT;
						keyJointInput.Strength.IsCalculatedNominalTorqueValid = keyJointInput.OperatingCharacteristics.Torque.Value <= keyJointInput.Strength.CalculatedNominalTorque;
						keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNominalTorqueValid;
						break;
					case CalculationTarget.KeyLength:
						// Only the normal torque is set for the length target. The shear torque
						// keeps its previous value.
						keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT = (double)keyJointInput.OperatingCharacteristics.Torque;

						keyStressCalculation.Calculate(keyTypeModelData);

						if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Parallel)
						{
							// The current table length is saved per key type. Parallel keys index
							// by LengthNumber, while Taper and Cylindrical keys index by
							// LengthIndex; Cylindrical stores it on Assembly rather than Key.
							keyJointInput.ParallelKey.Key.PreviousKeyLength = keyJointInput.ParallelKey.Assembly.AvailableLengths[keyJointInput.ParallelKey.Assembly.LengthNumber];
						}
						if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Taper)
						{
							keyJointInput.Taper.Key.PreviousKeyLength = keyJointInput.Taper.Assembly.AvailableLengths[keyJointInput.Taper.Assembly.LengthIndex];
						}
						if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Cylindrical)
						{
							keyJointInput.Cylindrical.Assembly.PreviousKeyLength = keyJointInput.Cylindrical.Assembly.AvailableLengths[keyJointInput.Cylindrical.Assembly.LengthIndex];
						}

						keyJointInput.Strength.CalculatedMinActiveKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
						// The minimum length is pushed to all three key objects before
						// RecalculateLengths, regardless of which type is active.
						keyJointInput.ParallelKey.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
						keyJointInput.Taper.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
						keyJointInput.Cylindrical.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
						keyJointInput.RecalculateLengths();
						// Both lengths stay 0.0 only if the type matches no case. That cannot
						// happen inside this block.
						double currentLength = 0.0;
						double customLength = 0.0;
						switch (keyTypeModelData.GeneralModelData.KeyType)
						{
							case KeyType.Parallel:
								currentLength = keyJointInput.ParallelKey.Assembly.CurrentLength;
								customLength = (double)keyJointInput.ParallelKey.Assembly.CustomLength;
								break;
							case KeyType.Taper:
								currentLength = keyJointInput.Taper.Assembly.CurrentLength;
								customLength = (double)keyJointInput.Taper.Assembly.CustomLength;
								break;
							case KeyType.Cylindrical:
								currentLength = keyJointInput.Cylindrical.Assembly.CurrentLength;
								customLength = (double)keyJointInput.Cylindrical.Assembly.CustomLength;
								break;
						}

						// Here the creation type comes from GeneralModelData. For example, a
						// minimum of 30 against a custom length of 28 fails when the key is not
						// standard.
						keyJointInput.Strength.IsCalculatedKeyLengthOnShaftValid = keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard ?
							keyJointInput.Strength.CalculatedMinActiveKeyLength <= currentLength :
							keyJointInput.Strength.CalculatedMinActiveKeyLength <= customLength;
						keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedKeyLengthOnShaftValid;

						break;
				}
			}
			// This switch runs after the block above for every key type, but only Woodruff and
			// Tangential have cases.
			switch (keyTypeModelData.GeneralModelData.KeyType)
			{
				case KeyType.Woodruff:
					{
						CalculationTargetForWoodruffKey calculationTargetForWoodruffKey = keyTypeModelData.StressCalculationModelData.CalculationTargetForWoodruffKey;
						switch (calculationTargetForWoodruffKey)
						{
							case CalculationTargetForWoodruffKey.MaximumTorque:
								// As for the other key types, the torque capacity is read from
								// MaximumNormalTorque_mNT without setting it first.
								keyStressCalculation.Calculate(keyTypeModelData);
								keyJointInput.Strength.CalculatedNominalTorque = keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT;
								keyJointInput.Strength.IsCalculatedNominalTorqueValid = keyJointInput.OperatingCharacteristics.Torque.Value <= keyJointInput.Strength.CalculatedNominalTorque;
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNominalTorqueValid;
								break;
							case CalculationTargetForWoodruffKey.MaximumStress:
								keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT = (double)keyJointInput.OperatingCharacteristics.Torque;
								keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST = (double)keyJointInput.OperatingCharacteristics.Torque;
								keyStressCalculation.Calculate(keyTypeModelData);

								// The Woodruff result is written into
								// ParallelKey.Key.MinAllowableKeyLength, the parallel key's
								// object.
								keyJointInput.ParallelKey.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
								keyJointInput.Strength.CalculatedNormalStress = keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
								keyJointInput.Strength.CalculatedNormalSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS;
								keyJointInput.Strength.CalculatedShearStress = keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
								keyJointInput.Strength.CalculatedShearSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS;
								keyJointInput.Strength.IsCalculatedNormalStressValid = keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS <= (double)keyJointInput.Strength.KeyMaterialStressLimit / (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.IsCalculatedNormalSafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS >= (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.IsCalculatedShearStressValid = keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS <= (double)keyJointInput.Strength.KeyMaterialStressLimit / (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.IsCalculatedShearSafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS >= (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNormalStressValid && keyJointInput.Strength.IsCalculatedNormalSafetyFactorValid && keyJointInput.Strength.IsCalculatedShearStressValid && keyJointInput.Strength.IsCalculatedShearSafetyFactorValid;
								break;
						}

						break;
					}
				case KeyType.Tangential: //Шпонка тангенциальная
					{
						// Tangential keys use their own target enum, which adds a hub-width
						// target.
						CalculationTargetForTangentialKey calculationTargetForTangentialKey = keyTypeModelData.StressCalculationModelData.CalculationTargetForTangentialKey;
						switch (calculationTargetForTangentialKey)
						{
							case CalculationTargetForTangentialKey.MaximumStress:
								keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT = (double)keyJointInput.OperatingCharacteristics.Torque;
								keyTypeModelData.StressCalculationModelData.MaximumShearTorque_mST = (double)keyJointInput.OperatingCharacteristics.Torque;
								keyStressCalculation.Calculate(keyTypeModelData);

								keyJointInput.ParallelKey.Key.MinAllowableKeyLength = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
								keyJointInput.Strength.CalculatedNormalStress = keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS;
								keyJointInput.Strength.CalculatedNormalSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS;
								keyJointInput.Strength.CalculatedShearStress = keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS;
								keyJointInput.Strength.CalculatedShearSafetyFactor = keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS;
								keyJointInput.Strength.IsCalculatedNormalStressValid = keyTypeModelData.StressCalculationModelData.MaximumNormalStress_mNS <= (double)keyJointInput.Strength.KeyMaterialStressLimit / (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.IsCalculatedNormalSafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedNormalStress_cNS >= (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.IsCalculatedShearStressValid = keyTypeModelData.StressCalculationModelData.MaximumShearStress_mSS <= (double)keyJointInput.Strength.KeyMaterialStressLimit / (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.IsCalculatedShearSafetyFactorValid = keyTypeModelData.StressCalculationModelData.CalculatedShearStress_cSS >= (double)keyJointInput.Strength.SafetyFactor;
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNormalStressValid && keyJointInput.Strength.IsCalculatedNormalSafetyFactorValid && keyJointInput.Strength.IsCalculatedShearStressValid && keyJointInput.Strength.IsCalculatedShearSafetyFactorValid;
								break;
							case CalculationTargetForTangentialKey.MaximumTorque:
								keyStressCalculation.Calculate(keyTypeModelData);
								keyJointInput.Strength.CalculatedNominalTorque = keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT;
								keyJointInput.Strength.IsCalculatedNominalTorqueValid = keyJointInput.OperatingCharacteristics.Torque.Value <= keyJointInput.Strength.CalculatedNominalTorque;
								keyJointInput.Strength.AreStrengthCalculationResultsOk = keyJointInput.Strength.IsCalculatedNominalTorqueValid;
								break;
							case CalculationTargetForTangentialKey.HubWidth:
								keyTypeModelData.StressCalculationModelData.MaximumNormalTorque_mNT = (double)keyJointInput.OperatingCharacteristics.Torque;
								keyStressCalculation.Calculate(keyTypeModelData);

								// The hub-width target only stores the minimum hub width.
								// AreStrengthCalculationResultsOk is not updated, so it keeps its
								// earlier value.
								keyJointInput.Strength.CalculatedMinHubWidth = keyTypeModelData.InfoModelData.MinHubLength_mHL;
								break;
						}

						break;
					}
			}
		}

		/// <summary>
		/// Получение данных из таблицы стандарта по диаметру вала
		/// </summary>
		/// <param name="shaftDiameter"></param>
		/// <param name="typeModelData"></param>
		/// <param name="dataMatrixFromStandard"></param>
		/// <returns></returns>
		public static TXTTableData GetTXTTableData(double shaftDiameter, KeyTypeModelData typeModelData, double[,] dataMatrixFromStandard, WoodruffKeyTypeSeries woodruffKeyTypeSeries = WoodruffKeyTypeSeries.Series1)
		{
			// This instance is returned as is when no branch assigns or fills it, for example for
			// an unlisted tangential standard.
			TXTTableData result = new TXTTableData();

			// When no row matches, the index stays 0, so the first table row is used.
			int shaftDiameterIndex = 0;
			// The Woodruff, Taper and Cylindrical searches use this tolerance. The Parallel search
			// uses double.Epsilon instead.
			double allowableInaccuracy = 0.001;

			switch (typeModelData.GeneralModelData.KeyType)
			{
				case KeyType.Parallel:
					{
						// This finds the first row whose column 0 is below the diameter and whose
						// column 1 is at or above it. If rows span 10–12 and 12–17, a diameter of
						// 12 picks the first row and 12.5 the second.
						for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
						{
							if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter, double.Epsilon) &&
							Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i, 1], shaftDiameter, double.Epsilon))
							{
								shaftDiameterIndex = i;
								break;
							}
						}
						result = GetTXTTableData(shaftDiameterIndex, typeModelData, dataMatrixFromStandard);
						break;
					}

				case KeyType.Woodruff:
					{
						// Series 1 reads columns 0 and 1, and series 2 reads columns 2 and 3. Only
						// the first row accepts a diameter equal to its lower bound.
						if (woodruffKeyTypeSeries == WoodruffKeyTypeSeries.Series1 && Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0], shaftDiameter, allowableInaccuracy) &&
							Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 1], shaftDiameter, allowableInaccuracy))
						{
							shaftDiameterIndex = 0;
						}

						else if (woodruffKeyTypeSeries == WoodruffKeyTypeSeries.Series2 && Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 2], shaftDiameter, allowableInaccuracy) &&
							Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 3], shaftDiameter, allowableInaccuracy))
						{
							shaftDiameterIndex = 0;
						}

						else
						{
							// The remaining rows are searched from index 1 with a lower bound that
							// excludes equality. A diameter on a shared boundary therefore falls
							// into the earlier row.
							for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
							{
								if (woodruffKeyTypeSeries == WoodruffKeyTypeSeries.Series1 && Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter, allowableInaccuracy) &&
									Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i, 1], shaftDiameter, allowableInaccuracy))
								{
									shaftDiameterIndex = i;
									break;
								}
								else if (woodruffKeyTypeSeries == WoodruffKeyTypeSeries.Series2 && Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 2], shaftDiameter, allowableInaccuracy) &&
									Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i, 3], shaftDiameter, allowableInaccuracy))
								{
									shaftDiameterIndex = i;
									break;
								}
							}
						}
						result = GetTXTTableData(shaftDiameterIndex, typeModelData, dataMatrixFromStandard);

						break;
					}

				// For taper keys the table is searched by diameter only when a keyway is to be
				// created. Otherwise the previously selected row index is reused.
				case KeyType.Taper:
					//Получаем данные для такой же шпонки, что была задана изначально
					if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated || typeModelData.GeneralModelData.IsHubKeywayToBeCreated)
					{
						for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
						{
							if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter, allowableInaccuracy) &&
								Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i, 1], shaftDiameter, allowableInaccuracy))
							{
								shaftDiameterIndex = i;
								break;
							}
						}
					}
					else
					{
						// SelectedEntityIndex is passed straight to the index-based overload
						// without any range check here.
						shaftDiameterIndex = typeModelData.AssemblyModelData.SelectedEntityIndex;
					}
					result = GetTXTTableData(shaftDiameterIndex, typeModelData, dataMatrixFromStandard);
					break;

				case KeyType.Tangential:
					// The offset is the key length times -2 divided by the key slope. For example,
					// a length of 100 and a slope of 100 give -2.
					typeModelData.KeyModelData.TangentialKeyOffset = typeModelData.AssemblyModelData.KeyLength_kL * -2 / typeModelData.AssemblyModelData.KeySlope_KS;
					// The standard-specific helpers receive the result object created above, and
					// any return value they have is not used. This method returns that same
					// object, so they must fill it in place.
					switch (typeModelData.GeneralModelData.StandardForTangentialKey)
					{
						case StandardForTangentialKey.GOST24069:
						case StandardForTangentialKey.ISO3117:
							//Получаем данные для такой же шпонки, что была задана изначально
							GetStandardDataForGOST24069ISO3117(shaftDiameter, typeModelData, dataMatrixFromStandard, result);
							break;
						case StandardForTangentialKey.GOST24070:
							//Получаем данные для такой же шпонки, что была задана изначально
							GetStandardDataForGOST24070(shaftDiameter, typeModelData, dataMatrixFromStandard, result);
							break;
						case StandardForTangentialKey.DIN268:
							//Получаем данные для такой же шпонки, что была задана изначально
							GetStandardDataForDIN268(shaftDiameter, typeModelData, dataMatrixFromStandard, result);
							break;
						case StandardForTangentialKey.DIN271:
							//Получаем данные для такой же шпонки, что была задана изначально
							GetStandardDataForDIN271(shaftDiameter, typeModelData, dataMatrixFromStandard, result);
							break;
					}
					break;
				case KeyType.Cylindrical:
					// The loop stops one row early because each test also reads the next row, so
					// the last row is never selected by the search.
					for (int i = 0; i < dataMatrixFromStandard.GetLength(0) - 1; i++)
					{
						//Определяем d1 вала - если диаметр вала меньше 16% и больше либо равен 13% от d1 вала, шпонка цилиндрическая
						if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter * 0.16, allowableInaccuracy) &&
							Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i + 1, 0], shaftDiameter * 0.13, allowableInaccuracy))
						{
							// For example, a shaft diameter of 50 gives bounds of 8 and 6.5. If
							// column 0 holds 6 then 8, row 0 matches because 6 < 8 and 8 ≥ 6.5.
							shaftDiameterIndex = i;
							break;
						}
					}
					result = GetTXTTableData(shaftDiameterIndex, typeModelData, dataMatrixFromStandard);
					break;
			}
			// For a key type with no case above, the empty TXTTableData created at the start is
			// returned.
			return result;
		}
	}
}
