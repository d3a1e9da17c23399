/*
 * Computes the lowest safety factor against surface pressure for a keyed shaft–hub joint, in two
 * variants: a DIN 6892 (2012) path and a Niemann-style path on DIN 6892 (1998) coefficients. Both
 * follow the same chain: set the standard version, get the application factor K_A unless it was
 * entered by hand, derive supporting lengths and forces, compute equivalent and maximum pressures
 * on shaft and hub, then permissible pressures and safeties for shaft, hub and key. Every
 * intermediate value is written to a field of the class rather than a local, so each run
 * overwrites the previous run's results. Inputs left changed by one method, such as the chamfers
 * zeroed by the Niemann path, also carry into later calls. Only the 2012 path adds
 * input-validation messages to the supplied model data.
 */
using System;
using ResourcesKeyJoint = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Key
{
	partial class KeyStressCalculationMethodDIN6892B
	{
		/// <summary>
		/// Runs the DIN 6892 (2012) calculation and returns the smallest of the shaft, hub and key
		/// safeties. Input problems are only reported as messages on keyTypeModelData; the
		/// calculation still runs to the end.
		/// </summary>
		public double ExecuteMainAlgorithm2(KeyTypeModelData keyTypeModelData)
		{
			// Задаём версию
			CalculationVersion = VersionOfStandard.DIN6892_2012;

			// Рассчет K_A
			if (!IsApplicationfactorInputManually)
			{
				// Skipped when K_A was typed in, so a manual value survives the run.
				ApplicationFactor_KA = ApplicationFactorCalculation(TypeOfLoadOfDrivingMachine, TypeOfLoadOfDrivenMachine);
			}

			// Рассчет длины
			KeySupportingLength_ltr = KeyLengthSupportingCalculation(KeyGeometryType.Parallel, KeyFormType, KeyMaxLength, KeyWidth_b);

			// Ошибки в исходных данных
			if (KeySupportingLength_ltr < 0.5 * ShaftDiameter_d || KeySupportingLength_ltr > 2 * ShaftDiameter_d)
			{
				// The allowed range is 0.5d to 2d. For d = 40 that is 20 to 80, so ltr = 90 adds
				// this message and also the one below.
				keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(ResourcesKeyJoint.IDS_KeyJoint_Key_Input_InvalidKeyLengthForDIN6892, true, true));
			}
			// This check is separate from the range check, so a length between 1.3d and 2d (52 to
			// 80 for d = 40) adds only this message.
			if (KeySupportingLength_ltr > 1.3 * ShaftDiameter_d)
			{
				keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(ResourcesKeyJoint.IDS_KeyJoint_Key_Input_UnrecommendedKeyLengthForDIN6892, false, true));
			}

			// Counts key assemblies from the assembly model, not NumberOfkeys, and flags more than
			// two.
			if (keyTypeModelData.AssemblyModelData.NumberOfKeyAssembliesInt > 2)
			{
				keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(ResourcesKeyJoint.IDS_KeyJoint_Key_Input_InvalidKeyNumberForDIN6892, true, true));
			}

			if (!IsManualActiveHubLengthInputOn)
			{
				// A manual active hub width is kept; otherwise it is derived from the hub width,
				// the load offset and the supporting length just computed.
				ActiveHubWidth_c = CalculateActiveHubWidth(HubWidth_c0, 50, LoadOffsetDistance_a0, KeySupportingLength_ltr);
			}

			// When the key length is the calculation target, l1tr and l2tr keep their existing
			// values instead of copying ltr.
			if (CalculationTarget != CalculationTarget.KeyLength)
			{
				ShaftSupportingKeyLength_l1tr = KeySupportingLength_ltr;
				HubSupportingKeyLength_l2tr = KeySupportingLength_ltr;
			}

			// Расчёт за 1 раз критериев отказа
			EquivalentTorque_Teq = ApplicationFactor_KA * NominalTorque_Tnenn;
			// F = 2000·T/d turns torque into circumferential force at the shaft radius. For
			// example, Teq = 100 and d = 40 give Feq = 5000.
			EquivalentCircumferentialForce_Feq = 2000 * EquivalentTorque_Teq / ShaftDiameter_d;
			MaximumCircumferentialForce_Fmax = 2000 * MaximumTorque_Tmax / ShaftDiameter_d;
			// Subtracts the chamfers and half the circular-segment height cut by a chord of width
			// b + 2·scs1. With d = 40, b = 12 and scs1 = 0, that term is 0.5·(40 − √1456) ≈ 0.92.
			ShaftSupportingKeyHeight_t1tr = ShaftGrooveDepth_st1 - (KeyChamfer_r + ShaftChamfer_scs1) - 0.5 * (ShaftDiameter_d - Math.Sqrt(Math.Pow(ShaftDiameter_d, 2) - Math.Pow(KeyWidth_b + 2 * ShaftChamfer_scs1, 2)));
			HubSupportingKeyHeight_t2tr = KeyHeight_h - ShaftGrooveDepth_st1 - (KeyChamfer_r + HubChamfer_hcs2) + 0.5 * (ShaftDiameter_d - Math.Sqrt(Math.Pow(ShaftDiameter_d, 2) - Math.Pow(KeyWidth_b + 2 * ShaftChamfer_scs1, 2)));
			// KV is the coefficient actually passed to all four pressure calculations below.
			ContactCoefficient_KV = ContactCoefficientCalculation(NumberOfkeys, SurfacePressureType.Equivalent);
			ContactCoefficientForEquivalentSurfacePressure_Kneq = ContactCoefficientCalculation(NumberOfkeys, SurfacePressureType.Equivalent);
			ContactCoefficientForMaximumSurfacePressure_Knmax = ContactCoefficientCalculation(NumberOfkeys, SurfacePressureType.Maximum);
			LoadFactor_phi = LoadFactorCalculation(NumberOfkeys, SurfacePressureType.Equivalent);
			// Эквивалентный диаметр вала Deq
			if (ActiveHubWidth_c > ShaftSupportingKeyLength_l1tr)
			{
				// When the active hub is longer than the shaft supporting length, the larger outer
				// diameter D2 is used as is.
				HubEquivalentDiameter_D_shaft = HubBigOutsideDiameter_D2;
			}
			else
			{
				// Blends D1 and D2 by the share c/l: Deq = D2 / ((D2/D1)^4·(1 − c/l) + c/l)^0.25.
				// With D2 = 80, D1 = 60 and c/l = 0.5: 3.16·0.5 + 0.5 = 2.08, whose fourth root is
				// 1.201, giving Deq ≈ 66.6. c/l = 0 gives D1.
				HubEquivalentDiameter_D_shaft = HubBigOutsideDiameter_D2 / Math.Pow(Math.Pow(HubBigOutsideDiameter_D2 / HubSmallOutsideDiameter_D1, 4) * (1 - ActiveHubWidth_c / ShaftSupportingKeyLength_l1tr) + ActiveHubWidth_c / ShaftSupportingKeyLength_l1tr, 0.25);
			}
			// Эквивалентный диаметр ступицы Deq
			if (ActiveHubWidth_c > HubSupportingKeyLength_l2tr)
			{
				// Same rule as the shaft-side diameter, compared against the hub supporting length
				// l2tr.
				HubEquivalentDiameter_D_hub = HubBigOutsideDiameter_D2;
			}
			else
			{
				// Same blend as the shaft-side formula, with l2tr in place of l1tr.
				HubEquivalentDiameter_D_hub = HubBigOutsideDiameter_D2 / Math.Pow(Math.Pow(HubBigOutsideDiameter_D2 / HubSmallOutsideDiameter_D1, 4) * (1 - ActiveHubWidth_c / HubSupportingKeyLength_l2tr) + ActiveHubWidth_c / HubSupportingKeyLength_l2tr, 0.25);
			}
			// Reset first so a version matching no case leaves both coefficients at zero rather
			// than at the previous run's values.
			HelpCoefficient_klambdaE_shaft = 0;
			HelpCoefficient_klambdaE_hub = 0;
			// CalculationVersion was set to DIN6892_2012 at the start of this method, which
			// selects the 2012 case here and in the friction switch below.
			switch (CalculationVersion)
			{
				case VersionOfStandard.DIN6892_1998:
					HelpCoefficient_klambdaE_shaft = HelpCoefficient1998Calculation(HubEquivalentDiameter_D_shaft, ShaftDiameter_d, ShaftSupportingKeyLength_l1tr, LoadOffsetDistance_a0);
					// The hub coefficient uses the hub equivalent diameter and the hub supporting
					// length.
					HelpCoefficient_klambdaE_hub = HelpCoefficient1998Calculation(HubEquivalentDiameter_D_hub, ShaftDiameter_d, HubSupportingKeyLength_l2tr, LoadOffsetDistance_a0);

						break;
				case VersionOfStandard.DIN6892_2012:
					// No interpolation mode is requested for either coefficient.
					HelpCoefficient_klambdaE_shaft = HelpCoefficient2012Calculation(HubEquivalentDiameter_D_shaft, ShaftDiameter_d, ShaftSupportingKeyLength_l1tr, LoadOffsetDistance_a0, InterpolationMethod.None);
					HelpCoefficient_klambdaE_hub = HelpCoefficient2012Calculation(HubEquivalentDiameter_D_hub, ShaftDiameter_d, HubSupportingKeyLength_l2tr, LoadOffsetDistance_a0, InterpolationMethod.None);
					break;
				default:
					break;
			}
			// The shaft and hub distribution coefficients are computed here and used below for the
			// shaft and hub pressures.
			LoadDistributionCoefficient_klambda_shaft = LoadDistributionCoefficientCalculation(NumberOfkeys, HelpCoefficient_klambdaE_shaft);
			LoadDistributionCoefficient_klambda_hub = LoadDistributionCoefficientCalculation(NumberOfkeys, HelpCoefficient_klambdaE_hub);
			// q is used by the 1998 friction factor. qMax and qEq feed the 2012 friction factors
			// and also the direction-change coefficient fw further down.
			FrictionFactorReductionCoefficient_q = 0.8;
			FrictionFactorReductionCoefficient_qMax = 0.8;
			FrictionFactorReductionCoefficient_qEq = 0.5;
			// Reset for the same reason as the help coefficients: an unmatched version leaves
			// zero.
			FrictionFactor_KR = 0;
			switch (CalculationVersion)
			{
				case VersionOfStandard.DIN6892_1998:
					FrictionFactor_KR = FrictionFactorCalculation(MaximumTorque_Tmax, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_q);
					break;
				case VersionOfStandard.DIN6892_2012:
					FrictionFactor_KR = FrictionMaximumFactorCalculation(MaximumTorque_Tmax, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_qMax);
					break;
				default:
					break;
			}
			// Computed for every version from the equivalent torque, so the equivalent pressures
			// always use KReq while the maximum pressures use KR.
			FrictionFactor_KReq = FrictionEquivalentFactorCalculation(EquivalentTorque_Teq, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_qEq);
			// Only the shaft pressures receive the key foot height a. The hub pressures receive
			// none.
			ShaftPressureStressEq_p1eq = ShaftPressureStressEqCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_shaft, FrictionFactor_KReq, EquivalentCircumferentialForce_Feq, ShaftSupportingKeyLength_l1tr, ShaftSupportingKeyHeight_t1tr, KeyFootHeight_a);
			HubPressureStressEq_p2eq = HubPressureStressEqCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_hub, FrictionFactor_KReq, EquivalentCircumferentialForce_Feq, HubSupportingKeyLength_l2tr, HubSupportingKeyHeight_t2tr);
			ShaftPressureStressMax_p1max = ShaftPressureStressMaxCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_shaft, FrictionFactor_KR, MaximumCircumferentialForce_Fmax, ShaftSupportingKeyLength_l1tr, ShaftSupportingKeyHeight_t1tr, KeyFootHeight_a);
			HubPressureStressMax_p2max = HubPressureStressMaxCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_hub, FrictionFactor_KR, MaximumCircumferentialForce_Fmax, HubSupportingKeyLength_l2tr, HubSupportingKeyHeight_t2tr);
			// Keeps the maximum pressure at least as large as the equivalent one. For example,
			// p1max = 80 with p1eq = 95 becomes 95, so the max-based safety never rests on a lower
			// pressure.
			if (ShaftPressureStressMax_p1max < ShaftPressureStressEq_p1eq)
			{
				ShaftPressureStressMax_p1max = ShaftPressureStressEq_p1eq;
			}
			if (HubPressureStressMax_p2max < HubPressureStressEq_p2eq)
			{
				HubPressureStressMax_p2max = HubPressureStressEq_p2eq;
			}
			// Each part's permissible pressure comes from its plasticity type, support factor,
			// hardness coefficient and yield point. The same helper is reused for shaft, hub and
			// key.
			ShaftSupportFactor_sfs = ShaftSupportFactorCalculation(CalculationVersion, ShaftMaterialType, IsThereLackOfDataAboutMaterials);
			ShaftHardnessInfluenceCoefficient_sfh = ShaftHardnessInfluenceCoefficientCalculation(ShaftMaterialType);
			ShaftPermissibleSurfacePressure_spzul = PermissibleSurfacePressureCalculation(ShaftMaterialPlasticityType, ShaftSupportFactor_sfs, ShaftHardnessInfluenceCoefficient_sfh, ShaftYeildPoint_sRe);
			LoadPeakFrequencyCoefficientForShaft_shfl = LoadPeakFrequencyCoefficient2012Calculation(NumberOfLoadPeaks_NL, ShaftMaterialPlasticityType);
			LoadPeakFrequencyCoefficientForHub_hfl = LoadPeakFrequencyCoefficient2012Calculation(NumberOfLoadPeaks_NL, HubMaterialPlasticityType);
			LoadPeakFrequencyCoefficientForKey_kfl = LoadPeakFrequencyCoefficient2012Calculation(NumberOfLoadPeaks_NL, KeyMaterialPlasticityType);
			// The direction-change factor fw needs both qMax and qEq, which were set above, so it
			// must stay after those assignments.
			LoadDirectionChangingCoefficient_fw = LoadDirectionChangingCoefficient2012Calculation(FrequencyOfChangeOfLoadDirection_Nw, MaximalBackwardsTorque_TmaxBack, MaximumTorque_Tmax, MinimumTorque_Trmin, FrictionFactorReductionCoefficient_qMax, FrictionFactorReductionCoefficient_qEq);
			HubSupportFactor_hfs = HubSupportFactorCalculation(HubMaterialType);
			HubHardnessInfluenceCoefficient_hfh = HubHardnessInfluenceCoefficientCalculation(HubMaterialType);
			HubPermissibleSurfacePressure_hpzul = PermissibleSurfacePressureCalculation(HubMaterialPlasticityType, HubSupportFactor_hfs, HubHardnessInfluenceCoefficient_hfh, HubYeildPoint_hRe);
			// Доп раздел: Добавочный номинальный вращающий момент
			if (AdditionalNominalTorque_AddTnenn != 0)
			{
				// Same 2000·T/d force as above, applied to the additional torque and scaled by
				// K_A.
				double AdditionalCircumferentialForce_Add_Feq = 2000 * ApplicationFactor_KA * AdditionalNominalTorque_AddTnenn / ShaftDiameter_d;
				// Additional pressures reuse the coefficients, lengths and heights of the main
				// load case.
				AdditionalShaftPressureStressEq_Add_p1eq = ShaftPressureStressEqCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_shaft, FrictionFactor_KReq, AdditionalCircumferentialForce_Add_Feq, ShaftSupportingKeyLength_l1tr, ShaftSupportingKeyHeight_t1tr, KeyFootHeight_a);
				AdditionalHubPressureStressEq_Add_p2eq = HubPressureStressEqCalculation(CalculationVersion, ContactCoefficient_KV, LoadDistributionCoefficient_klambda_hub, FrictionFactor_KReq, AdditionalCircumferentialForce_Add_Feq, HubSupportingKeyLength_l2tr, HubSupportingKeyHeight_t2tr);
				// 1.0000000000000002 is the smallest double above 1, so ke is about one rounding
				// step of p1eq (roughly 2.2e-14 for p1eq = 100).
				double ke = 1.0000000000000002 * ShaftPressureStressEq_p1eq - ShaftPressureStressEq_p1eq;
				// Right end value is the plain equivalent safety fw·spzul/p1eq. The left one below
				// uses p1eq + ke.
				double ShaftRequiredSafetyAgainstFlow_TheRightSideOfEquation = LoadDirectionChangingCoefficient_fw * ShaftPermissibleSurfacePressure_spzul / ShaftPressureStressEq_p1eq;
				double ShaftRequiredSafetyAgainstFlow_LeftSideOfEquation = LoadDirectionChangingCoefficient_fw * ShaftPermissibleSurfacePressure_spzul / (ShaftPressureStressEq_p1eq + ke);
				double kf = 1.0000000000000002 * HubPressureStressEq_p2eq - HubPressureStressEq_p2eq;
				// Both hub end values here are built from hub pressure and hub allowable
				// pressure, spaced over kf.
				double HubRequiredSafetyAgainstFlow_TheRightSideOfEquation = LoadDirectionChangingCoefficient_fw * HubPermissibleSurfacePressure_hpzul / HubPressureStressEq_p2eq;
				double HubRequiredSafetyAgainstFlow_LeftSideOfEquation = LoadDirectionChangingCoefficient_fw * HubPermissibleSurfacePressure_hpzul / (HubPressureStressEq_p2eq + kf);
				// Starts at the left end value and adds the slope (right − left)/ke times the
				// additional shaft pressure, i.e. a linear extrapolation over the tiny step ke.
				ShaftRequiredSafetyAgainstFlow_sSFeq = (ShaftRequiredSafetyAgainstFlow_TheRightSideOfEquation - ShaftRequiredSafetyAgainstFlow_LeftSideOfEquation) * AdditionalShaftPressureStressEq_Add_p1eq / ke + ShaftRequiredSafetyAgainstFlow_LeftSideOfEquation;
				// The hub safety interpolates between the hub end values above, spaced
				// over kf, using the additional hub pressure as the position.
				HubRequiredSafetyAgainstFlow_hSFeq = (HubRequiredSafetyAgainstFlow_TheRightSideOfEquation - HubRequiredSafetyAgainstFlow_LeftSideOfEquation) * AdditionalHubPressureStressEq_Add_p2eq / kf + HubRequiredSafetyAgainstFlow_LeftSideOfEquation;
			}
			// With no additional torque the equivalent safety is just fw·spzul/p1eq. For example,
			// fw = 1, spzul = 300 and p1eq = 150 give 2.
			if (Utilities.DoublesAreEqual(AdditionalNominalTorque_AddTnenn, 0))
			{
				ShaftRequiredSafetyAgainstFlow_sSFeq = LoadDirectionChangingCoefficient_fw * ShaftPermissibleSurfacePressure_spzul / ShaftPressureStressEq_p1eq;
			}
			// The maximum-load safety uses the load-peak frequency factor in place of fw, together
			// with the clamped maximum pressure.
			ShaftRequiredSafetyAgainstFlow_sSFmax = LoadPeakFrequencyCoefficientForShaft_shfl * ShaftPermissibleSurfacePressure_spzul / ShaftPressureStressMax_p1max;
			ShaftMinimalSafety_sSF = Math.Min(ShaftRequiredSafetyAgainstFlow_sSFeq, ShaftRequiredSafetyAgainstFlow_sSFmax);

			if (Utilities.DoublesAreEqual(AdditionalNominalTorque_AddTnenn, 0))
			{
				// Hub counterpart of the no-additional-torque case, using hub pressure and hub
				// allowable pressure.
				HubRequiredSafetyAgainstFlow_hSFeq = LoadDirectionChangingCoefficient_fw * HubPermissibleSurfacePressure_hpzul / HubPressureStressEq_p2eq;
			}
			HubRequiredSafetyAgainstFlow_hSFmax = LoadPeakFrequencyCoefficientForHub_hfl * HubPermissibleSurfacePressure_hpzul / HubPressureStressMax_p2max;
			HubMinimalSafety_hSF = Math.Min(HubRequiredSafetyAgainstFlow_hSFeq, HubRequiredSafetyAgainstFlow_hSFmax);
			KeySupportFactor_kfs = KeySupportFactorCalculation(CalculationVersion, KeyMaterialType, IsThereLackOfDataAboutMaterials);
			KeyHardnessInfluenceCoefficient_kfh = KeyHardnessInfluenceCoefficientCalculation(KeyMaterialType);
			KeyPermissibleSurfacePressure_kpzul = PermissibleSurfacePressureCalculation(KeyMaterialPlasticityType, KeySupportFactor_kfs, KeyHardnessInfluenceCoefficient_kfh, KeyYeildPoint_kRe);
			// The key is checked against the larger of the shaft and hub pressures, since it bears
			// on both faces.
			KeyRequiredSafetyAgainstFlow_kSFeq = LoadDirectionChangingCoefficient_fw * KeyPermissibleSurfacePressure_kpzul / Math.Max(ShaftPressureStressEq_p1eq, HubPressureStressEq_p2eq);
			KeyRequiredSafetyAgainstFlow_kSFmax = LoadPeakFrequencyCoefficientForKey_kfl * KeyPermissibleSurfacePressure_kpzul / Math.Max(ShaftPressureStressMax_p1max, HubPressureStressMax_p2max);
			KeyMinimalSafety_kSF = Math.Min(KeyRequiredSafetyAgainstFlow_kSFeq, KeyRequiredSafetyAgainstFlow_kSFmax);
			// Stored with the results. It does not enter the returned minimum.
			KeyCrossSectionArea_kcsa = KeyWidth_b * KeySupportingLength_ltr;
			// The weakest part decides. Safeties of 1.8, 2.4 and 3.0 return 1.8.
			MinSafetyFactor = Math.Min(ShaftMinimalSafety_sSF, Math.Min(HubMinimalSafety_hSF, KeyMinimalSafety_kSF));
			return MinSafetyFactor;
		}


		/// <summary>
		/// Runs the Niemann-style calculation on DIN 6892 (1998) coefficients and returns the
		/// smallest of the shaft, hub and key safeties. No input checks or messages are produced
		/// here.
		/// </summary>
		public double ExecuteNiemannOldAlgorithm()
		{
			// Задаём версию
			CalculationVersion = VersionOfStandard.DIN6892_1998;

			// Чамфера шпонки, 0.05-0.1 для валов d < 6 мм, 0.1-0.15 для остальных валов
			ShaftChamfer_scs1 = 0;
			// These are fields, so the zeroed chamfers stay zero for any later run until they are
			// set again.
			HubChamfer_hcs2 = 0;

			// Рассчет K_A
			if (!IsApplicationfactorInputManually)
			{
				ApplicationFactor_KA = ApplicationFactorCalculation(TypeOfLoadOfDrivingMachine, TypeOfLoadOfDrivenMachine);
			}

			if (KeyGeometryType != KeyGeometryType.Parallel)
			{
				// For keys that are not parallel, the key diameter D is used as the maximum length
				// before the supporting length is derived.
				KeyMaxLength = KeyDiameter_D;
			}
			// Unlike the 2012 path, the real geometry type is passed, so non-parallel keys get
			// their own supporting length.
			KeySupportingLength_ltr = KeyLengthSupportingCalculation(KeyGeometryType, KeyFormType, KeyMaxLength, KeyWidth_b);
			// Both the shaft and hub lengths depend on the calculation target.
			if (CalculationTarget != CalculationTarget.KeyLength)
			{
				ShaftSupportingKeyLength_l1tr = KeySupportingLength_ltr;
				HubSupportingKeyLength_l2tr = KeySupportingLength_ltr;
			}

			// Доп раздел - эквивалетные моменты и усилия для эквивалетных и максимальных
			EquivalentTorque_Teq = ApplicationFactor_KA * NominalTorque_Tnenn;
			// Same 2000·T/d conversion as in the 2012 path.
			EquivalentCircumferentialForce_Feq = 2000 * EquivalentTorque_Teq / ShaftDiameter_d;
			MaximumCircumferentialForce_Fmax = 2000 * MaximumTorque_Tmax / ShaftDiameter_d;

			// Раздел Рем - рассчёт площадей смятия
			ShaftSupportingArea_shSA = ShaftSupportingAreaCalculation(KeyGeometryType, ShaftDiameter_d, KeyWidth_b, ShaftSupportingKeyLength_l1tr, ShaftGrooveDepth_st1, KeyChamfer_r, ShaftChamfer_scs1, KeyFootHeight_a, KeyDiameter_D, KeyWhitneyOffsetHeight_kWOH);
			HubSupportingArea_hSA = HubSupportingAreaCalculation(KeyGeometryType, ShaftDiameter_d, KeyWidth_b, KeyHeight_h, HubSupportingKeyLength_l2tr, ShaftGrooveDepth_st1, KeyChamfer_r, HubChamfer_hcs2, ShaftChamfer_scs1, KeyDiameter_D);

			// Раздел Ниманна - коэффициенты
			ShareFactor_KphiBeq = ShareFactorCalculation(NumberOfkeys, SurfacePressureType.Equivalent);
			// Separate share factors for the equivalent and maximum cases, both based on the
			// number of keys.
			ShareFactor_KphiBmax = ShareFactorCalculation(NumberOfkeys, SurfacePressureType.Maximum);
			// The key-number factor z divides the load among keys in all four pressure
			// calculations below.
			KeyNumberFactor_z = KeyNumberFactorCalculation(NumberOfkeys);
			// Эквивалентный диаметр вала Deq
			if (ActiveHubWidth_c > KeySupportingLength_ltr)
			{
				// Compares the active hub width against ltr, not l1tr as in the 2012 path.
				HubEquivalentDiameter_D_shaft = HubBigOutsideDiameter_D2;
			}
			else
			{
				// Same D1/D2 blend as in the 2012 path, with ltr as the length.
				HubEquivalentDiameter_D_shaft = HubBigOutsideDiameter_D2 / Math.Pow(Math.Pow(HubBigOutsideDiameter_D2 / HubSmallOutsideDiameter_D1, 4) * (1d - ActiveHubWidth_c / KeySupportingLength_ltr) + ActiveHubWidth_c / KeySupportingLength_ltr, 0.25d);
			}
			// Uses the shorter of the shaft and hub supporting lengths, and the one resulting k1
			// serves both shaft and hub pressures below.
			LengthFactor_k1_shaft = HelpCoefficient1998Calculation(HubEquivalentDiameter_D_shaft, ShaftDiameter_d, Math.Min(ShaftSupportingKeyLength_l1tr, HubSupportingKeyLength_l2tr), LoadOffsetDistance_a0); // Для DIN6892-1998

			// Окружные напряжения. Раздел Ниманна
			ShaftPressureStressEq_p1eq = ShaftPressureStressEqCalculationNiemann(LengthFactor_k1_shaft, ShareFactor_KphiBeq, KeyNumberFactor_z, EquivalentCircumferentialForce_Feq, ShaftSupportingArea_shSA);
			HubPressureStressEq_p2eq = HubPressureStressEqCalculationNiemann(LengthFactor_k1_shaft, ShareFactor_KphiBeq, KeyNumberFactor_z, EquivalentCircumferentialForce_Feq, HubSupportingArea_hSA);
			ShaftPressureStressMax_p1max = ShaftPressureStressMaxCalculationNiemann(LengthFactor_k1_shaft, ShareFactor_KphiBmax, KeyNumberFactor_z, MaximumCircumferentialForce_Fmax, ShaftSupportingArea_shSA);
			HubPressureStressMax_p2max = HubPressureStressMaxCalculationNiemann(LengthFactor_k1_shaft, ShareFactor_KphiBmax, KeyNumberFactor_z, MaximumCircumferentialForce_Fmax, HubSupportingArea_hSA);
			// Same clamp as in the 2012 path: a maximum pressure below the equivalent one is
			// raised to it.
			if (ShaftPressureStressMax_p1max < ShaftPressureStressEq_p1eq)
			{
				ShaftPressureStressMax_p1max = ShaftPressureStressEq_p1eq;
			}
			if (HubPressureStressMax_p2max < HubPressureStressEq_p2eq)
			{
				HubPressureStressMax_p2max = HubPressureStressEq_p2eq;
			}

			// Запас стойкости вала
			// Допустимое напряжение смятия на валу
			ShaftSupportFactor_sfs = ShaftSupportFactorCalculation(CalculationVersion, ShaftMaterialType, IsThereLackOfDataAboutMaterials);
			// A hardness coefficient of 1 is passed here and for hub and key, so hardness does not
			// change the 1998 allowable pressures.
			ShaftPermissibleSurfacePressure_spzul = PermissibleSurfacePressureCalculation(ShaftMaterialPlasticityType, ShaftSupportFactor_sfs, 1, ShaftYeildPoint_sRe);
			// The 1998 variant of the load-peak frequency factor, computed per part from its
			// plasticity type.
			LoadPeakFrequencyCoefficientForShaft_shfl = LoadPeakFrequencyCoefficient1998Calculation(NumberOfLoadPeaks_NL, ShaftMaterialPlasticityType);
			LoadPeakFrequencyCoefficientForHub_hfl = LoadPeakFrequencyCoefficient1998Calculation(NumberOfLoadPeaks_NL, HubMaterialPlasticityType);
			LoadPeakFrequencyCoefficientForKey_kfl = LoadPeakFrequencyCoefficient1998Calculation(NumberOfLoadPeaks_NL, KeyMaterialPlasticityType);
			// No direction-change factor here: the equivalent safety is simply allowable pressure
			// over equivalent pressure.
			ShaftRequiredSafetyAgainstFlow_sSFeq = ShaftPermissibleSurfacePressure_spzul / ShaftPressureStressEq_p1eq;
			ShaftRequiredSafetyAgainstFlow_sSFmax = LoadPeakFrequencyCoefficientForShaft_shfl * ShaftPermissibleSurfacePressure_spzul / ShaftPressureStressMax_p1max;
			ShaftMinimalSafety_sSF = Math.Min(ShaftRequiredSafetyAgainstFlow_sSFeq, ShaftRequiredSafetyAgainstFlow_sSFmax);

			// Запас стойкости в ступице
			HubSupportFactor_hfs = HubSupportFactorCalculation(HubMaterialType);
			HubPermissibleSurfacePressure_hpzul = PermissibleSurfacePressureCalculation(HubMaterialPlasticityType, HubSupportFactor_hfs, 1, HubYeildPoint_hRe);
			// Hub counterpart of the shaft equivalent safety, again without fw.
			HubRequiredSafetyAgainstFlow_hSFeq = HubPermissibleSurfacePressure_hpzul / HubPressureStressEq_p2eq;
			HubRequiredSafetyAgainstFlow_hSFmax = LoadPeakFrequencyCoefficientForHub_hfl * HubPermissibleSurfacePressure_hpzul / HubPressureStressMax_p2max;
			HubMinimalSafety_hSF = Math.Min(HubRequiredSafetyAgainstFlow_hSFeq, HubRequiredSafetyAgainstFlow_hSFmax);

			// Запас у шпонки. Не везде указана, что соот-ет ДИН 1998.
			KeySupportFactor_kfs = KeySupportFactorCalculation(CalculationVersion, KeyMaterialType, IsThereLackOfDataAboutMaterials);
			KeyPermissibleSurfacePressure_kpzul = PermissibleSurfacePressureCalculation(KeyMaterialPlasticityType, KeySupportFactor_kfs, 1, KeyYeildPoint_kRe);
			// As in the 2012 path, the key takes the larger of the shaft and hub pressures.
			KeyRequiredSafetyAgainstFlow_kSFeq = KeyPermissibleSurfacePressure_kpzul / Math.Max(ShaftPressureStressEq_p1eq, HubPressureStressEq_p2eq);
			KeyRequiredSafetyAgainstFlow_kSFmax = LoadPeakFrequencyCoefficientForKey_kfl * KeyPermissibleSurfacePressure_kpzul / Math.Max(ShaftPressureStressMax_p1max, HubPressureStressMax_p2max);
			KeyMinimalSafety_kSF = Math.Min(KeyRequiredSafetyAgainstFlow_kSFeq, KeyRequiredSafetyAgainstFlow_kSFmax);

			// The returned value is also kept in MinSafetyFactor for later reading.
			MinSafetyFactor = Math.Min(ShaftMinimalSafety_sSF, Math.Min(HubMinimalSafety_hSF, KeyMinimalSafety_kSF));
			return MinSafetyFactor;
		}
	}
}
