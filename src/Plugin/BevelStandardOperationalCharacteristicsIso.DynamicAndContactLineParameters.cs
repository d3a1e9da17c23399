/*
 * Static calculators and result holders for bevel gear load factors: the dynamic factor Kv, the
 * coefficient KF0, the transverse factors KHα and KFα, contact-line distances and lengths, and
 * contact stress factors. The nested classes hold results per flank side or per pinion and wheel.
 * Their static Calc methods take plain numbers and return one value, so a caller computes each
 * value and then stores it. Kv starts with the larger pitch deviation, then the running-in
 * allowance, then a formula chosen by the dimensionless reference speed N. KHα and KFα are found
 * unbounded and then clamped, and contact-line lengths need the line distance and its maximum
 * first.
 */
namespace TFlex.Gears.Plugin
{
	using System;

	internal partial class BevelStandardOperationalСharacteristicsIso
	{
		#region HelperClass
		internal partial class DynamicParametrs
		{
			internal partial class KvBDynamicFactorParam
			{
				public BevelDoublePair RelativeMass { get; set; } = new BevelDoublePair();

				/// <summary>
				/// Each flank side gets its own full set of intermediate values, because the Kv
				/// chain is worked out separately for each side.
				/// </summary>
				public BySideParam DriveSide { get; set; } = new BySideParam();
				public BySideParam CoastSide { get; set; } = new BySideParam();

				/// <summary>
				/// Stiffness, resonance-speed and Kv values for one flank side.
				/// CdashSingleStiffness and InfluenceFactorCv are of the kind that
				/// KvPreliminaryDynamicFactorCalc takes as inputs.
				/// </summary>
				internal class BySideParam
				{
					public double CFCorrectionFactor { get; set; }
					public double CgammaMeanValueOfMeshStiffness { get; set; }
					public double NEResonanceSpeedPinion { get; set; }
					public double NDimensionlessReferenceSpeed { get; set; }
					public double CdashSingleStiffness { get; set; }
					public double KvPreliminaryDynamicFactor { get; set; }

					public InfluenceFactor InfluenceFactorCv { get; set; } = new InfluenceFactor();
				}

				/// <summary>
				/// The Kv formulas below read only Cv12, Cv3, Cv4, Cv56 and Cv7. Which ones are
				/// used depends on the speed band that KvPreliminaryDynamicFactorCalc selects.
				/// </summary>
				internal class InfluenceFactor
				{
					public double Cv1 { get; set; }
					public double Cv2 { get; set; }
					public double Cv12 { get; set; }
					public double Cv3 { get; set; }
					public double Cv4 { get; set; }
					public double Cv5 { get; set; }
					public double Cv6 { get; set; }
					public double Cv56 { get; set; }
					public double Cv7 { get; set; }
				}

				/// <summary>
				/// Returns the larger of the wheel and pinion deviations; when they are equal the
				/// wheel value is returned, which is the same number. Example: wheel 12, pinion 15
				/// gives 15.
				/// </summary>
				public static double FptSinglePitchDeviationCalc
								(BevelDoublePair fptSinglePitchDeviation)
				{
					if (fptSinglePitchDeviation.Wheel >= fptSinglePitchDeviation.Pinion)
						return fptSinglePitchDeviation.Wheel;
					else
						return fptSinglePitchDeviation.Pinion;
				}

				/// <summary>
				/// If the pinion and wheel materials differ, each member's allowance is computed
				/// with its own speed and σHlim, and the two are averaged. If the materials match,
				/// only the wheel's values are used. Both members share the same fpt. Example with
				/// fpt 20: a first-group pinion gives 0.075·20 = 1.5, and an other-group wheel at
				/// speed ≤ 5 gives 0.275·20 = 5.5, so the result is 3.5.
				/// </summary>
				public static double YaRunningInAllowanceCalc
								(BevelDoublePair vmtNominalTangentialSpeed, double fptSinglePitchDeviation,
								IsoMaterialsAbbreviation materialsAbbreviationPinion, IsoMaterialsAbbreviation materialsAbbreviationWheel,
								BevelDoublePair sigmaHlim)
				{
					double YaRunningInAllowancePinion = 0;
					double YaRunningInAllowanceWheel = 0;

					if (materialsAbbreviationPinion != materialsAbbreviationWheel)
					{
						YaRunningInAllowancePinion =
							YaRunningInAllowanceObjCalc
								(vmtNominalTangentialSpeed.Pinion, fptSinglePitchDeviation, materialsAbbreviationPinion, sigmaHlim.Pinion);

						YaRunningInAllowanceWheel =
							YaRunningInAllowanceObjCalc
								(vmtNominalTangentialSpeed.Wheel, fptSinglePitchDeviation, materialsAbbreviationWheel, sigmaHlim.Wheel);

						return (YaRunningInAllowancePinion + YaRunningInAllowanceWheel) / 2;
					}
					else
						return YaRunningInAllowanceObjCalc
								(vmtNominalTangentialSpeed.Wheel, fptSinglePitchDeviation, materialsAbbreviationWheel, sigmaHlim.Wheel);
				}

				/// <summary>
				/// Chooses one of three material groups. The first five codes use a fixed fraction
				/// of fpt with a constant cap. The four V codes scale fpt by σHlim. Any other code
				/// uses 0.275·fpt. Only the last two groups depend on speed.
				/// </summary>
				public static double YaRunningInAllowanceObjCalc
								(double vmtNominalTangentialSpeed, double fptSinglePitchDeviation,
								IsoMaterialsAbbreviation materialsAbbreviation, double sigmaHlim)
				{
					if (materialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
						materialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
						materialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar ||
						materialsAbbreviation == IsoMaterialsAbbreviation.Eh ||
						materialsAbbreviation == IsoMaterialsAbbreviation.IF)
					{
						// Speed is ignored here. Example: fpt 50 gives 3.75, which is capped to 3.
						return Restriction((0.075 * fptSinglePitchDeviation), 3);
					}
					else if (materialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels ||
						materialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels ||
						materialsAbbreviation == IsoMaterialsAbbreviation.VCastAlloySteels ||
						materialsAbbreviation == IsoMaterialsAbbreviation.VCastCarbonSteels)
					{
						// Example: fpt 20 and σHlim 800 give 4. At speed 12 the cap is 6400/800 =
						// 8, so 4 stays.
						double YaRunningInAllowanceCalc = 160 * fptSinglePitchDeviation / sigmaHlim;

						// A speed of exactly 5 is returned uncapped, and a speed of exactly 10
						// uses the middle cap. Higher speeds have the lower cap.
						if (vmtNominalTangentialSpeed <= 5)
							return YaRunningInAllowanceCalc;
						else if (vmtNominalTangentialSpeed > 5 && vmtNominalTangentialSpeed <= 10)
							return Restriction(YaRunningInAllowanceCalc, 12800 / sigmaHlim);
						else
							return Restriction(YaRunningInAllowanceCalc, 6400 / sigmaHlim);
					}
					else
					{
						// Example: fpt 50 gives 13.75. At speed 8 this stays under the cap of 22;
						// at speed 12 it is capped to 11.
						double YaRunningInAllowanceCalc = 0.275 * fptSinglePitchDeviation;

						if (vmtNominalTangentialSpeed <= 5)
							return YaRunningInAllowanceCalc;
						else if (vmtNominalTangentialSpeed > 5 && vmtNominalTangentialSpeed <= 10)
							return Restriction(YaRunningInAllowanceCalc, 22);
						else
							return Restriction(YaRunningInAllowanceCalc, 11);
					}
				}

				/// <summary>
				/// Acts as an upper bound: returns the smaller of the two values. Example:
				/// Restriction(3.75, 3) returns 3.
				/// </summary>
				public static double Restriction(double calcValue, double restrictionValue)
				{
					if (calcValue > restrictionValue)
						return restrictionValue;
					else
						return calcValue;
				}

				/// <summary>
				/// Picks a formula by N. For N ≤ 0.75 it uses 7734; for 0.75 &lt; N ≤ 1.25 it uses
				/// 7735; for 1.25 &lt; N &lt; 1.5 it interpolates with 7737; otherwise it uses
				/// 7736. A NaN fails every comparison, so it also reaches 7736.
				/// </summary>
				public static double KvPreliminaryDynamicFactorCalc
								(double kADynamicFactor, double nDimensionlessReferenceSpeed,
								double bvFaceWidthVirtual, double fptSinglePitchDeviation,
								double yaRunningInAllowance, double cdashSingleStiffness,
								double fvmtNominalTangentialForceVirtual, InfluenceFactor influenceFactorCv)
				{
					if (nDimensionlessReferenceSpeed <= 0.75)
						return KvPreliminaryDynamicFactor7734
									(kADynamicFactor, nDimensionlessReferenceSpeed,
									bvFaceWidthVirtual, fptSinglePitchDeviation,
									yaRunningInAllowance, cdashSingleStiffness,
									fvmtNominalTangentialForceVirtual, influenceFactorCv);
					else if (nDimensionlessReferenceSpeed > 0.75 && nDimensionlessReferenceSpeed <= 1.25)
						return KvPreliminaryDynamicFactor7735
									(kADynamicFactor, nDimensionlessReferenceSpeed,
									bvFaceWidthVirtual, fptSinglePitchDeviation,
									yaRunningInAllowance, cdashSingleStiffness,
									fvmtNominalTangentialForceVirtual, influenceFactorCv);
					else if (nDimensionlessReferenceSpeed > 1.25 && nDimensionlessReferenceSpeed < 1.5)
						return KvPreliminaryDynamicFactor7737
									(kADynamicFactor, nDimensionlessReferenceSpeed,
									bvFaceWidthVirtual, fptSinglePitchDeviation,
									yaRunningInAllowance, cdashSingleStiffness,
									fvmtNominalTangentialForceVirtual, influenceFactorCv);
					else
						return KvPreliminaryDynamicFactor7736
									(kADynamicFactor, nDimensionlessReferenceSpeed,
									bvFaceWidthVirtual, fptSinglePitchDeviation,
									yaRunningInAllowance, cdashSingleStiffness,
									fvmtNominalTangentialForceVirtual, influenceFactorCv);
				}

				///<summary>
				///Формула_7.7.34
				///</summary>
				public static double KvPreliminaryDynamicFactor7734
										(double kADynamicFactor, double nDimensionlessReferenceSpeed,
										double bveffEffectiveFaceWidthVirtual, double fptSinglePitchDeviation,
										double yaRunningInAllowance, double cdashSingleStiffness,
										double fvmtNominalTangentialForceVirtual, InfluenceFactor influenceFactor)
				{
					// The pitch deviation left after running-in.
					double deltaFACalc = fptSinglePitchDeviation - yaRunningInAllowance;

					// Kv rises linearly with N from 1 at N = 0. Example: b 30, Δ 10, c′ 14, Cv12
					// 0.5, F 3000, KA 1.25 give 2100/3750 = 0.56. Adding Cv3 0.2 gives 0.76, and N
					// 0.5 gives Kv 1.38.
					double CvCalc = bveffEffectiveFaceWidthVirtual * deltaFACalc * cdashSingleStiffness * influenceFactor.Cv12
										/ (fvmtNominalTangentialForceVirtual * kADynamicFactor) + influenceFactor.Cv3;

					return nDimensionlessReferenceSpeed * CvCalc + 1;
				}

				///<summary>
				///Формула_7.7.35
				///</summary>
				public static double KvPreliminaryDynamicFactor7735
										(double kADynamicFactor, double nDimensionlessReferenceSpeed,
										double bveffEffectiveFaceWidthVirtual, double fptSinglePitchDeviation,
										double yaRunningInAllowance, double cdashSingleStiffness,
										double fvmtNominalTangentialForceVirtual, InfluenceFactor influenceFactor)
				{
					double deltaFACalc = fptSinglePitchDeviation - yaRunningInAllowance;

					// Same load term as 7734, but adds Cv4 and 1 and does not multiply by N.
					// Within this band Kv is therefore constant.
					return bveffEffectiveFaceWidthVirtual * deltaFACalc * cdashSingleStiffness * influenceFactor.Cv12
										/ (fvmtNominalTangentialForceVirtual * kADynamicFactor) + influenceFactor.Cv4 + 1;
				}

				///<summary>
				///Формула_7.7.36
				///</summary>
				public static double KvPreliminaryDynamicFactor7736
									(double kADynamicFactor, double nDimensionlessReferenceSpeed,
									double bveffEffectiveFaceWidthVirtual, double fptSinglePitchDeviation,
									double yaRunningInAllowance, double cdashSingleStiffness,
									double fvmtNominalTangentialForceVirtual, InfluenceFactor influenceFactor)
				{
					double deltaFACalc = fptSinglePitchDeviation - yaRunningInAllowance;

					// Uses Cv56 in the load term and adds Cv7.
					return bveffEffectiveFaceWidthVirtual * deltaFACalc * cdashSingleStiffness * influenceFactor.Cv56
										/ (fvmtNominalTangentialForceVirtual * kADynamicFactor) + influenceFactor.Cv7;
				}

				///<summary>
				///Формула_7.7.37
				///</summary>
				public static double KvPreliminaryDynamicFactor7737
									(double kADynamicFactor, double nDimensionlessReferenceSpeed,
									double bveffEffectiveFaceWidthVirtual, double fptSinglePitchDeviation,
									double yaRunningInAllowance, double cdashSingleStiffness,
									double fvmtNominalTangentialForceVirtual, InfluenceFactor influenceFactor)
				{
					// Evaluates the 7735 result at the band's lower edge and the 7736 result at
					// its upper edge. The result is then blended linearly between them, so Kv
					// joins both neighbouring bands without a jump.
					double KvPreliminaryDynamicFactor1 = KvPreliminaryDynamicFactor7735
									(kADynamicFactor, 1.25,
									bveffEffectiveFaceWidthVirtual, fptSinglePitchDeviation,
									yaRunningInAllowance, cdashSingleStiffness,
									fvmtNominalTangentialForceVirtual, influenceFactor);

					double KvPreliminaryDynamicFactor2 = KvPreliminaryDynamicFactor7736
									(kADynamicFactor, 1.5,
									bveffEffectiveFaceWidthVirtual, fptSinglePitchDeviation,
									yaRunningInAllowance, cdashSingleStiffness,
									fvmtNominalTangentialForceVirtual, influenceFactor);

					// The divisor 0.25 is the band width, 1.5 − 1.25. Example: Kv1 1.6, Kv2 1.2, N
					// 1.3 give 1.2 + 0.4·0.2/0.25 = 1.52.
					return KvPreliminaryDynamicFactor2 + (KvPreliminaryDynamicFactor1 - KvPreliminaryDynamicFactor2) * (1.5 - nDimensionlessReferenceSpeed) / 0.25;
				}
			}

			/// <summary>
			/// Computes the lengthwise radius of curvature and KF0. The values depend on each
			/// other, so the order is V0ParamCalc, then Nu1ParamCalc, then RomBetaCalc, then
			/// KF0CoeffCalc.
			/// </summary>
			internal class KFBetaDynamicFactorParam
			{
                public double KF0Coeff { get; set; }
                public double RomBetaLengthwiseToothMeanRadiusOfCurvature { get; set; }

                public double V0Param { get; set; }
                public double Nu1Param { get; set; }

                /// <summary>
                /// Angle in radians from asin(m·z0/(2·rc0)). Example: m 4, z0 5, rc0 75 give
                /// asin(0.1333), about 0.1337. A ratio above 1 gives NaN.
                /// </summary>
                public static double V0ParamCalc(double meanNormalModule, double numberOfBladeGroups, double cutterRadiu)
                {
                    return Math.Asin(((meanNormalModule * numberOfBladeGroups) / (2 * cutterRadiu)));
                }

                /// <summary>
                /// The square root is the distance formed by Rm and rc0, with sin(βm − ν0) in the
                /// cross term. The acos argument scales Rm·cosβm by (1 + z0·sinδ/z). All angles are
                /// in radians; an argument outside [−1, 1] gives NaN.
                /// </summary>
                public static double Nu1ParamCalc(double pitchAngleWheel, double meanSpiraleAngleWheel, double meanConeDistanceWheel, double coneTeethNumberWheel, double numberOfBladeGroups, double cutterRadius, double v0Param)
                {
                    return Math.Acos(meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel) * (1 + numberOfBladeGroups * Math.Sin(pitchAngleWheel) / coneTeethNumberWheel) /
                        Math.Sqrt(meanConeDistanceWheel * meanConeDistanceWheel + cutterRadius * cutterRadius - 2 * meanConeDistanceWheel * cutterRadius * Math.Sin(meanSpiraleAngleWheel - v0Param)));
                }

                /// <summary>
                /// When ν0 is 0 the face hobbing formula reduces to Rm·cosβm·(tanβm + tanν1).
                /// </summary>
                public static double RomBetaCalc(Bevel.CalcStandard stadardType,
                                            double meanSpiraleAngleWheel, double meanConeDistanceWheel,
                                            BevelCuttingProcessesType cuttingProcessesType, double cutterRadius,
                                            double v0Param, double nu1Param)
				{
                    // The curvature formula from ν1 and ν0 is used only for ISO with face hobbing
                    // cutting. Every other case takes the cutter radius as the lengthwise
                    // radius of curvature.
                    if (stadardType == Bevel.CalcStandard.ISO23509 && cuttingProcessesType == BevelCuttingProcessesType.FaceHobbing)
						return meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel) * (
                            Math.Tan(meanSpiraleAngleWheel) + Math.Tan(nu1Param) / (1 + Math.Tan(v0Param) * (Math.Tan(meanSpiraleAngleWheel) + Math.Tan(nu1Param))));
					else
						return cutterRadius;
				}

                public static double KF0CoeffCalc(Bevel.CalcStandard stadardType,
                                            BevelToothFormType formTypeIso, BevelToothFormTypeGost formTypeGost, BevelToothFormTypeDin formTypeDin,
                                            double meanSpiraleAngleWheel, double meanConeDistanceWheel,
                                            double romBeta, double cutterRadius_rc0)
                {
                    // Straight teeth in any of the three standards get 1 without further work.
                    if ((stadardType == Bevel.CalcStandard.ISO23509 && formTypeIso == BevelToothFormType.Straight) ||
                        (stadardType == Bevel.CalcStandard.Gost19624_74_19326_73 && formTypeGost == BevelToothFormTypeGost.Straight) ||
                        (stadardType == Bevel.CalcStandard.Din3971 && formTypeDin == BevelToothFormTypeDin.Straight))
                    {
                        return 1;
                    }
                    else if ((stadardType == Bevel.CalcStandard.ISO23509 && formTypeIso == BevelToothFormType.Spiral && meanSpiraleAngleWheel == 0) ||
                          (stadardType == Bevel.CalcStandard.Gost19624_74_19326_73 && formTypeGost == BevelToothFormTypeGost.Circle && meanSpiraleAngleWheel == 0) ||
                          (stadardType == Bevel.CalcStandard.Din3971 && formTypeDin == BevelToothFormTypeDin.Bogen && meanSpiraleAngleWheel == 0))
                    {
                        return 1;
                    }

                    // If the cutter radius exceeds the wheel mean cone distance, the result is 1.
                    if (cutterRadius_rc0 > meanConeDistanceWheel) return 1;

                    // For βm between 0 and 90°, sinβm < 1, so the log is negative and the power
                    // below has a negative exponent. Example: βm 35° gives about −1.156.
                    double epsilonParamCalc = 0.279 / Math.Log10(Math.Sin(meanSpiraleAngleWheel));

                    // Holds ρβ/Rm, which is raised to epsilonParamCalc below.
                    double exponent = romBeta / meanConeDistanceWheel;

                    // Example: ρβ/Rm 0.8 with exponent −1.156 gives 1.294, and 0.211·1.294 + 0.789
                    // ≈ 1.062.
                    double value = 0.211 * Math.Pow(exponent, epsilonParamCalc) + 0.789;

                    // The result is clamped to [1, 1.15]. A ratio above 1 with a negative exponent
                    // falls below 1, so it becomes 1.
                    if (value < 1) return 1;
                    else if (value > 1.15) return 1.15;

                    return value;
                }
			}

			/// <summary>
			/// Per-side results for the transverse factors. The determinant force is computed
			/// first. It feeds KHAlfaPreliminaryDynamicFactorCalc, whose unbounded result goes
			/// through KHAlfaBoudary; the KFα value goes through KFAlfaBoudary.
			/// </summary>
			internal class KHFAlfaDynamicFactorParam
			{
				public BevelDoubleTypeSide KHAlfaPreliminaryDynamicFactorWithoutBoudary { get; set; } = new BevelDoubleTypeSide();
				public BevelDoubleTypeSide KFAlfaPreliminaryDynamicFactorWithoutBoudary { get; set; } = new BevelDoubleTypeSide();

				public BevelDoubleTypeSide KHAlfaPreliminaryDynamicFactor { get; set; } = new BevelDoubleTypeSide();
				public BevelDoubleTypeSide KFAlfaPreliminaryDynamicFactor { get; set; } = new BevelDoubleTypeSide();

				public BevelDoubleTypeSide FmtHDeterminantTangentialForce { get; set; } = new BevelDoubleTypeSide();

				/// <summary>
				/// There are two branches on εvγ, and both give 0.9 + 0.4·cγ·Δ/(Fmt/b) at εvγ = 2,
				/// so they join there. Example: εvγ 1.8, cγ 20, Δ 10, Fmt/b 100 give 0.9·(0.9 +
				/// 0.8) = 1.53.
				/// </summary>
				public static double KHAlfaPreliminaryDynamicFactorCalc
										(double epsilonVgammaOverlopCoeff, double fmtHDeterminantTangentialForce,
										double bvFaceWidthVirtual, double cgammaMeanValueOfMeshStiffness,
										double fptSinglePitchDeviation, double yaRunningInAllowance)
				{
					if (epsilonVgammaOverlopCoeff <= 2)
					{
						return 0.5 * epsilonVgammaOverlopCoeff * (0.9 + 0.4 * cgammaMeanValueOfMeshStiffness *
							(fptSinglePitchDeviation - yaRunningInAllowance) / (fmtHDeterminantTangentialForce / bvFaceWidthVirtual));
					}
					else
					{
						return 0.9 + 0.4 * Math.Sqrt(2 * (epsilonVgammaOverlopCoeff - 1) / epsilonVgammaOverlopCoeff) * cgammaMeanValueOfMeshStiffness *
							(fptSinglePitchDeviation - yaRunningInAllowance) / (fmtHDeterminantTangentialForce / bvFaceWidthVirtual);
					}
				}

				public static double FmtHDeterminantTangentialForceCalc
										(double kADynamicFactor, double kvDynamicFactor,
										double kHBetaDynamicFactor, double fvmtNominalTangentialForceVirtual)
				{
					// The nominal force scaled by the application factor KA, the dynamic factor Kv
					// and the face load factor KHβ.
					return fvmtNominalTangentialForceVirtual * kADynamicFactor * kvDynamicFactor * kHBetaDynamicFactor;
				}

				/// <summary>
				/// Clamps the unbounded value to at least 1 and at most εvγ/(εvα·ZLS²) for method
				/// B1, or εvγ/(εvα·εEI) for method B2. Example for B1: εvγ 2.4, εvα 1.6, ZLS 1.1
				/// give a bound of 1.24, so an input of 1.4 returns 1.24.
				/// </summary>
				public static double KHAlfaBoudary
									(double kHAlfaPreliminaryDynamicFactorWithoutBoudary, BevelMethodBSwitch bevelMethodB,
									double epsilonVgammaOverlopCoeff, double epsilonValfaOverlopCoeff,
									double zLSFactor, double epsilonEILoadSharingRatioAtCriticalPoint)
				{
					// Starting at 1 means any switch value other than B1 or B2 returns 1.
					double calcValue = 1;

					if(bevelMethodB == BevelMethodBSwitch.MethodB1)
					{
						double restricValue = epsilonVgammaOverlopCoeff / (epsilonValfaOverlopCoeff * zLSFactor * zLSFactor);

						if (kHAlfaPreliminaryDynamicFactorWithoutBoudary < 1)
							calcValue = 1;
						else if (kHAlfaPreliminaryDynamicFactorWithoutBoudary > restricValue)
							calcValue = restricValue;
						else
							calcValue = kHAlfaPreliminaryDynamicFactorWithoutBoudary;
					}

					if(bevelMethodB == BevelMethodBSwitch.MethodB2)
					{
						double restricValue = epsilonVgammaOverlopCoeff / (epsilonValfaOverlopCoeff * epsilonEILoadSharingRatioAtCriticalPoint);

						if (kHAlfaPreliminaryDynamicFactorWithoutBoudary < 1)
							calcValue = 1;
						else if (kHAlfaPreliminaryDynamicFactorWithoutBoudary > restricValue)
							calcValue = restricValue;
						else
							calcValue = kHAlfaPreliminaryDynamicFactorWithoutBoudary;
					}

					return calcValue;
				}

				/// <summary>
				/// Same clamping as KHAlfaBoudary, but for B1 the bound divides by YLS itself
				/// instead of a square, and for B2 it uses εE.
				/// </summary>
				public static double KFAlfaBoudary
									(double kFAlfaPreliminaryDynamicFactorWithoutBoudary, BevelMethodBSwitch bevelMethodB,
									double epsilonVgammaOverlopCoeff, double epsilonValfaOverlopCoeff, double yLSFactor,
									double epsilonELoadSharingRatio)
				{
					// Any switch value other than B1 or B2 leaves the result at 1.
					double calcValue = 1;

					if (bevelMethodB == BevelMethodBSwitch.MethodB1)
					{
						double restricValue = epsilonVgammaOverlopCoeff / (epsilonValfaOverlopCoeff * yLSFactor);

						if (kFAlfaPreliminaryDynamicFactorWithoutBoudary < 1)
							calcValue = 1;
						else if (kFAlfaPreliminaryDynamicFactorWithoutBoudary > restricValue)
							calcValue = restricValue;
						else
							calcValue = kFAlfaPreliminaryDynamicFactorWithoutBoudary;
					}

					if (bevelMethodB == BevelMethodBSwitch.MethodB2)
					{
						double restricValue = epsilonVgammaOverlopCoeff / (epsilonValfaOverlopCoeff * epsilonELoadSharingRatio);

						if (kFAlfaPreliminaryDynamicFactorWithoutBoudary < 1)
							calcValue = 1;
						else if (kFAlfaPreliminaryDynamicFactorWithoutBoudary > restricValue)
							calcValue = restricValue;
						else
							calcValue = kFAlfaPreliminaryDynamicFactorWithoutBoudary;
					}

					return calcValue;
				}
			}
		}

		/// <summary>
		/// Contact-line geometry for tip, middle and root lines per side.
		/// FContactLineDistanceMaxCalc and FContactLineDistanceCalc supply the inputs that
		/// LbContactLineLengthCalc turns into lengths.
		/// </summary>
		internal class ContactLineLengthParametrs
		{
			internal class FContactLineDistance
			{
				public BevelDoubleTypeSide FTipContactLineDistance { get; set; } = new BevelDoubleTypeSide();
				public BevelDoubleTypeSide FMiddleContactLineDistance { get; set; } = new BevelDoubleTypeSide();
				public BevelDoubleTypeSide FRootContactLineDistance { get; set; } = new BevelDoubleTypeSide();

				/// <summary>
				/// The sign is −1 only for Tip, and the offset coefficient is 1 for Tip, 0 for
				/// Middle and −1 for Root. Example: pet 10, βvb 0, εvα 1.5, εvβ 0 give tip 7.5,
				/// middle 2.5 and root −7.5.
				/// </summary>
				public static double FContactLineDistanceCalc
								(BevelContactLineInTheZoneOfActionType contactLineInTheZoneOfActionType, BevelContactLineCalcType contactLineCalcType,
								double transversePitchVirtual, double betaVbAngleVirtual, double epsilonValfaOverlopCoeff,double epsilonVbetaOverlopCoeff)
				{
					double plusOrMinus = 1;

					if (contactLineInTheZoneOfActionType == BevelContactLineInTheZoneOfActionType.Tip)
						plusOrMinus = -1;

					double coef = 1;
					if (contactLineInTheZoneOfActionType == BevelContactLineInTheZoneOfActionType.Middle)
						coef = 0;
					if (contactLineInTheZoneOfActionType == BevelContactLineInTheZoneOfActionType.Root)
						coef = -1;

					// The first term is scaled by (1 − εvβ), so it fades linearly to zero, and the
					// branches agree at εvβ = 0 and at 1. From εvβ = 1 on, and also for negative
					// εvβ, only the offset remains: tip pet·cosβvb, middle 0, root its negative.
					if (epsilonVbetaOverlopCoeff == 0)
                    {
						return plusOrMinus * (transversePitchVirtual - 0.5 * transversePitchVirtual * epsilonValfaOverlopCoeff) * Math.Cos(betaVbAngleVirtual) +
							   coef * transversePitchVirtual * Math.Cos(betaVbAngleVirtual);
                    }
					else if(epsilonVbetaOverlopCoeff > 0 && epsilonVbetaOverlopCoeff < 1)
                    {
						return plusOrMinus * (transversePitchVirtual - 0.5 * transversePitchVirtual * epsilonValfaOverlopCoeff) * Math.Cos(betaVbAngleVirtual) * (1 - epsilonVbetaOverlopCoeff) +
							   coef * transversePitchVirtual * Math.Cos(betaVbAngleVirtual);
					}
					else
						return coef * transversePitchVirtual * Math.Cos(betaVbAngleVirtual);
				}
			}

			internal class LbContactLineLength
			{
				public BevelDoubleTypeSide LbTipContactLineLength { get; set; } = new BevelDoubleTypeSide();
				public BevelDoubleTypeSide LbMiddleContactLineLength { get; set; } = new BevelDoubleTypeSide();
				public BevelDoubleTypeSide LbRootContactLineLength { get; set; } = new BevelDoubleTypeSide();

				/// <summary>
				/// Both ends of the line are found, each coordinate clamped to [0, bveff], and the
				/// distance between them is multiplied by (1 − coeff). coeff equals sqrt(1 − r²)·|1
				/// − √rb|, so the shortening is largest on the middle line. It vanishes at f =
				/// ±fmax, and when bveff equals bv.
				/// </summary>
				public static double LbContactLineLengthCalc
								(double fContactLineDistance, double fContactLineDistanceMax, double betaVbAngleVirtual,
								double gammaAngle, double gvaLengthOfPathOfContactVirtual, double bveffEffectiveFaceWidthVirtual, double bvFaceWidthVirtual)
				{
					double ratioFContactLine = fContactLineDistance / fContactLineDistanceMax;

					// Keeps 1 − r² from going negative under the square root.
					if (ratioFContactLine > 1) ratioFContactLine = 1;
					if (ratioFContactLine < -1) ratioFContactLine = -1;
					double ratioBveff = bveffEffectiveFaceWidthVirtual / bvFaceWidthVirtual;

					if (ratioBveff > 1) ratioBveff = 1;
					if (ratioBveff < -1) ratioBveff = -1;

					// Example: r 0, rb 0.81 give coeff sqrt(1·0.01) = 0.1, so the length is cut by
					// 10%.
					double coeff = Math.Sqrt((1 - Math.Pow(ratioFContactLine, 2)) * Math.Pow(1 - Math.Sqrt(ratioBveff), 2));

					// The +1 and −1 arguments select the two ends of the contact line.
					double skalarX1Calc = XParamCalc(1, fContactLineDistance, betaVbAngleVirtual, gammaAngle,
											gvaLengthOfPathOfContactVirtual, bveffEffectiveFaceWidthVirtual);

					double skalarX2Calc = XParamCalc(-1, fContactLineDistance, betaVbAngleVirtual, gammaAngle,
											gvaLengthOfPathOfContactVirtual, bveffEffectiveFaceWidthVirtual);

					double skalarY1Calc = YParamCalc(skalarX1Calc, fContactLineDistance, betaVbAngleVirtual, bveffEffectiveFaceWidthVirtual);
					double skalarY2Calc = YParamCalc(skalarX2Calc, fContactLineDistance, betaVbAngleVirtual, bveffEffectiveFaceWidthVirtual);

					return Math.Sqrt((skalarX1Calc - skalarX2Calc) * (skalarX1Calc - skalarX2Calc) + (skalarY1Calc - skalarY2Calc) * (skalarY1Calc - skalarY2Calc)) * (1 - coeff);
				}

				/// <summary>
				/// Returns an end coordinate clamped to [0, bveff]. Example: f 0, βvb 0, tanγ 0.5,
				/// gva 20, bveff 30 give 17.5/0.5 = 35, which is clamped to 30, for +1. For −1 they
				/// give −2.5/0.5 = −5, which is clamped to 0.
				/// </summary>
				public static double XParamCalc(double plusminus, double fContactLineDistance, double betaVbAngleVirtual,
												double gammaAngle, double gvaLengthOfPathOfContactVirtual, double bveffEffectiveFaceWidthVirtual)
				{
					double numerator =
						fContactLineDistance * Math.Cos(betaVbAngleVirtual) + Math.Tan(betaVbAngleVirtual) *
						(fContactLineDistance * Math.Sin(betaVbAngleVirtual) + 0.5 * bveffEffectiveFaceWidthVirtual) +
						plusminus * 0.5 * (gvaLengthOfPathOfContactVirtual + plusminus * bveffEffectiveFaceWidthVirtual * Math.Tan(gammaAngle));

					double denominator = Math.Tan(gammaAngle) + Math.Tan(betaVbAngleVirtual);

					if (denominator != 0)
					{
						double calcValue = numerator / denominator;

						if (calcValue < 0)
							return 0;

						if (calcValue > bveffEffectiveFaceWidthVirtual)
							return bveffEffectiveFaceWidthVirtual;

						return calcValue;
					}
					else
					{
						// When tanγ = −tanβvb the division is skipped, and the sign of the
						// numerator picks the lower or upper edge.
						if (numerator < 0)
							return 0;
						else
							return bveffEffectiveFaceWidthVirtual;
					}
				}

				/// <summary>
				/// Points on a line with slope −tanβvb. So Y1 − Y2 = −(X1 − X2)·tanβvb, and the
				/// length before the 1 − coeff factor is |X1 − X2|/cosβvb. In the example above, β
				/// 0 gives a length of 30.
				/// </summary>
				public static double YParamCalc(double xParam, double fContactLineDistance, double betaVbAngleVirtual, double bveffEffectiveFaceWidthVirtual)
				{
					return (-xParam) * Math.Tan(betaVbAngleVirtual) + fContactLineDistance * Math.Cos(betaVbAngleVirtual) +
							Math.Tan(betaVbAngleVirtual) * (fContactLineDistance * Math.Sin(betaVbAngleVirtual) + 0.5 * bveffEffectiveFaceWidthVirtual);
				}
			}

			/// <summary>
			/// Each of the surface and tooth sets holds tip, middle and root values per side.
			/// </summary>
			public FContactLineDistance FDistanceSurface { get; set; } =  new FContactLineDistance();
			public FContactLineDistance FDistanceTooth { get; set; } = new FContactLineDistance();
			public BevelDoubleTypeSide FContactLineDistanceMax { get; set; } = new BevelDoubleTypeSide();


			public LbContactLineLength LbContactLineSurface { get; set; } = new LbContactLineLength();
			public LbContactLineLength LbContactLineTooth { get; set; } = new LbContactLineLength();

			/// <summary>
			/// For cosβvb &gt; 0 this equals 0.5·(gva + |bveff·(tanγ + tanβvb)|)·cosβvb. Example:
			/// gva 20, bveff 30, tanγ 0.5, βvb 0 give 17.5 against 2.5, so 17.5.
			/// </summary>
			public static double FContactLineDistanceMaxCalc(double betaVbAngleVirtual, double bveffEffectiveFaceWidthVirtual,
														double gammaAngle, double gvaLengthOfPathOfContactVirtual)
			{
				double variant1 = 0.5 * (gvaLengthOfPathOfContactVirtual + bveffEffectiveFaceWidthVirtual *
										(Math.Tan(gammaAngle) + Math.Tan(betaVbAngleVirtual))) * Math.Cos(betaVbAngleVirtual);
				double variant2 = 0.5 * (gvaLengthOfPathOfContactVirtual - bveffEffectiveFaceWidthVirtual *
											(Math.Tan(gammaAngle) + Math.Tan(betaVbAngleVirtual))) * Math.Cos(betaVbAngleVirtual);

				if(variant1 > variant2)
					return variant1;
				else
					return variant2;
				
			}
		}

		internal partial class ContactStressParametrs
		{
			public double ZKFactor { get; set; }
			public double ZEFactor { get; set; }

			/// <summary>
			/// C and D are chosen by the overlap ratio. They are (2, 2(εvα − 1)) at εvβ = 0, blend
			/// linearly for 0 &lt; εvβ &lt; 1, and both equal εvα from 1 on. The middle branch
			/// matches both ends, so ZMB has no jump. Each divider subtracts C·π/z or D·π/z from
			/// sqrt((da/db)² − 1), and tanαvet is divided by the root of their product.
			/// </summary>
			public static double ZMBFactorCalc(
										double alfaVetAngleVirtual, BevelDoublePair tipDiameterVirtual,
										BevelDoublePair baseDiameterVirtual, BevelDoublePair teethNumberVirtual,
										double epsilonValfaOverlopCoeff, double epsilonVbetaOverlapCoeff)
			{
				double C, D;

				if (epsilonVbetaOverlapCoeff == 0)
				{
					C = 2;
					// Example: εvα 1.6 gives D 1.2.
					D = 2 * (epsilonValfaOverlopCoeff - 1);
				}
				else if (epsilonVbetaOverlapCoeff > 0 && epsilonVbetaOverlapCoeff < 1)
				{
					C = 2 + (epsilonValfaOverlopCoeff - 2) * epsilonVbetaOverlapCoeff;
					D = 2 * epsilonValfaOverlopCoeff - 2 + (2 - epsilonValfaOverlopCoeff) * epsilonVbetaOverlapCoeff;
				}
				else
				{
					C = epsilonValfaOverlopCoeff;
					D = epsilonValfaOverlopCoeff;
				}

				double divider1 = Math.Sqrt(Math.Pow(tipDiameterVirtual.Pinion / baseDiameterVirtual.Pinion, 2) - 1) - C * Math.PI / teethNumberVirtual.Pinion;
				double divider2 = Math.Sqrt(Math.Pow(tipDiameterVirtual.Wheel / baseDiameterVirtual.Wheel, 2) - 1) - D * Math.PI / teethNumberVirtual.Wheel;

				return Math.Tan(alfaVetAngleVirtual) / Math.Sqrt(divider1 * divider2);
			}

			public static double ZLSFactorCalc(double vRatio)
			{
				// Example: vRatio 1.21 gives 1.1.
				return Math.Sqrt(vRatio);
			}

			public static double ZKFactorCalc()
			{
				return 0.85;
			}

			public static BevelDoublePair ZXFactorCalc()
			{
				// A new pair with both members set to 1 is created on each call.
				return new BevelDoublePair() { Pinion = 1, Wheel = 1 };
			}

			public static double ZHypFactorNonHypoidCalc()
			{
				return 1;
			}

			/// <summary>
			/// X and Y are components of the sliding velocity, Vs2 is its magnitude, and φ is its
			/// angle. The result 1 − 0.3·(ratio − 0.15) is clamped to [0.6, 1]. When the pinion and
			/// wheel spiral angles are equal, Numerator1 is 0, so the result would be 1.045 and is
			/// clamped to 1.
			/// </summary>
			public static double ZHypFactorHypoidCalc(BevelDoublePair meanSpiraleAngle, double vmtNominalTangentialSpeedPinion,
														double betaBAngle, double alfaNgeneratedPressureAngle)
			{
				double Numerator1 = vmtNominalTangentialSpeedPinion * Math.Cos(meanSpiraleAngle.Pinion) *
										(Math.Tan(meanSpiraleAngle.Pinion) - Math.Tan(meanSpiraleAngle.Wheel)) * Math.Cos(Math.Abs(betaBAngle));
				double X = Math.Abs(2 * vmtNominalTangentialSpeedPinion * Math.Cos(meanSpiraleAngle.Pinion)
																		* Math.Sin(alfaNgeneratedPressureAngle));
				double Y = Math.Abs(vmtNominalTangentialSpeedPinion *
										(Math.Sin(meanSpiraleAngle.Pinion) +
										(Math.Sin(meanSpiraleAngle.Wheel) * Math.Cos(meanSpiraleAngle.Pinion)) / Math.Cos(meanSpiraleAngle.Wheel)));

				double Vs2 = Math.Sqrt(X * X + Y * Y);
				double phiAngleCalc = Math.Abs(Math.Atan(X / Y));

				double denominator1 = Vs2 * Math.Sin(phiAngleCalc + Math.Abs(betaBAngle));
				double calcValue = 1 - 0.3 * (Numerator1 / denominator1 - 0.15);

				// A ratio up to 0.15 gives at least 1, so the result is 1. A ratio above about
				// 1.483 drops below 0.6, so the result is 0.6.
				if (calcValue > 1)
					return 1;
				else if (calcValue < 0.6)
					return 0.6;
				else
					return calcValue;
			}

			/// <summary>
			/// Elasticity factor from both members' Young's modulus and Poisson ratio. Example:
			/// steel on steel with E 206000 and ν 0.3 gives sqrt(1/(π·8.835e-6)) ≈ 189.8.
			/// </summary>
			public static double ZEFactorCalc(BevelDoublePair youngModulus, BevelDoublePair poissonRatio)
			{
				return Math.Sqrt(1 / (Math.PI * ((1 - Math.Pow(poissonRatio.Pinion, 2)) / youngModulus.Pinion +
					(1 - Math.Pow(poissonRatio.Wheel, 2)) / youngModulus.Wheel)));
			}
		}
		#endregion //HelperClass
	}
}
