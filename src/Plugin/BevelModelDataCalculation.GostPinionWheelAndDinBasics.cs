/*
 * Computes the derived tooth geometry of a bevel gear pair under two standards inside one partial
 * class. A GOST path builds pinion and wheel dedendums, addendums, cone angles, diameters and a
 * recommended cutter-head-diameter table. DIN helpers compute pitch cone angles, cone distances
 * and modules, basic rack coefficients and planar gear addendums and dedendums. Each method fills
 * a fresh result object from its arguments and the shared Data inputs, and the DIN results chain:
 * pitch cone angles feed the basic parameters, which with the basic rack feed the planar
 * parameters. Angles are held in radians, multiplied by KoefPi on input and divided by it for
 * comparison with degree thresholds.
 */
using System;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.GeneralUtils;
using static TFlex.Gears.Plugin.Constants;
using static TFlex.Gears.Plugin.BevelGostCalculation;
using static TFlex.Gears.Plugin.BevelDinCalculation;
using static TFlex.Gears.Plugin.BevelStandardGeometricalParameters;
using static TFlex.Gears.Plugin.BevelStandardGeometricalParameters.GostCutterHeadDiameterTable;

namespace TFlex.Gears.Plugin
{
	internal partial class BevelModelDataCalculation
	{
		/// <summary>
		/// Рассчитывает основные параметры шестерни и колеса по ГОСТ
		/// </summary>
		BevelGostPinionWheelParameters CalculationBevelGostPinionWheelParameters(BevelTypeModelData typeModelData, BevelGostBasicRack basicRack, BevelGostGeneralParam generalParam)
		{
			// Each field of this result is filled in turn, and later steps read fields set
			// earlier. Dedendum leads to dedendum angle, then addendum angle, then outer addendum,
			// then tip diameter, so reordering the steps feeds zeros into the later formulas.
			BevelGostPinionWheelParameters bevelGostPinionWheel = new BevelGostPinionWheelParameters();
			// Singleton that supplies the standard tables read below: Annex 4 Table 2 for the Ka
			// coefficients and Annex 2 Table 2 for the cutter-diameter rows.
			StandardValuesLoader standardValues = StandardValuesLoader.Instance;

			// Both dedendum calls receive the pinion's offset coefficient and the pinion's initial
			// thickness correction. The tooth-type argument alone tells the shared method which
			// gear's value to return.
			bevelGostPinionWheel.MeanDedendum.Pinion = BevelGostPinionWheelParameters.MeanDedendumCalcGost(BevelToothType.Pinion,
																										   typeModelData.FormTypeGost,
																										   typeModelData.WheelCutterTypeGost,
																										   basicRack.HaCoefficient,
																										   basicRack.RadialGapCoefficient,
																										   generalParam.MeanNormalModule,
																										   generalParam.OffsetCoefPinion,
																										   generalParam.WParameters.DeltaHfParameter,
																										   generalParam.ThicknessCorrectiontCoefPinionInitial);
			// Same arguments as the pinion call except BevelToothType.Wheel, so any sign change
			// for the wheel must happen inside MeanDedendumCalcGost.
			bevelGostPinionWheel.MeanDedendum.Wheel = BevelGostPinionWheelParameters.MeanDedendumCalcGost(BevelToothType.Wheel,
																										 typeModelData.FormTypeGost,
																										 typeModelData.WheelCutterTypeGost,
																										 basicRack.HaCoefficient,
																										 basicRack.RadialGapCoefficient,
																										 generalParam.MeanNormalModule,
																										 generalParam.OffsetCoefPinion,
																										 generalParam.WParameters.DeltaHfParameter,
																										 generalParam.ThicknessCorrectiontCoefPinionInitial);
			// The pinion's normal tooth thickness comes from pressure angle, mean normal module,
			// offset and the thickness correction held in WParameters, which differs from the
			// initial correction used for the dedendum.
			bevelGostPinionWheel.MeanNormalThickness.Pinion = BevelGostPinionWheelParameters.MeanNormalThicknessPinionCalcGost(basicRack.NormalPressureAngleRad,
																															   generalParam.MeanNormalModule,
																															   generalParam.OffsetCoefPinion,
																															   generalParam.WParameters.ThicknessCorrectiontCoefPinion);
			// The wheel thickness is derived only from the module and the pinion thickness, so the
			// pinion value must be set first.
			bevelGostPinionWheel.MeanNormalThickness.Wheel = BevelGostPinionWheelParameters.MeanNormalThicknessWheelCalcGost(generalParam.MeanNormalModule, bevelGostPinionWheel.MeanNormalThickness.Pinion);

			// The sum of both dedendum angles depends on taper form, spiral angle, cone distance,
			// pressure angle, plane gear teeth number and cutter head diameter. It is then split
			// per gear in the next step.
			bevelGostPinionWheel.SummPinionWheelDedendumAngle = BevelGostPinionWheelParameters.SummPinionWheelDedendumAngleCalcGost(typeModelData.BevelDepthwiseTaperGost,
																										  generalParam.MeanSpiraleAngle,
																										  generalParam.MeanConeDistance,
																										  basicRack.NormalPressureAngleRad,
																										  generalParam.PlaneGearTeethNumber,
																										  generalParam.CutterHeadDiameter);

			// Splits the summed dedendum angle between pinion and wheel, using the mean dedendums
			// computed above.
			bevelGostPinionWheel.DedendumAngle = BevelGostPinionWheelParameters.DedendumAngleCalcGost(typeModelData.BevelDepthwiseTaperGost,
																									  bevelGostPinionWheel.MeanDedendum,
																									  generalParam.MeanConeDistance,
																									  basicRack.NormalPressureAngleRad,
																									  generalParam.OffsetCoefPinion,
																									  bevelGostPinionWheel.SummPinionWheelDedendumAngle);
			// Ka defaults to 1.0 for both gears. These values survive whenever any nested
			// condition below fails or a table lookup finds nothing.
			double coefKaPinion = 1.0;
			double coefKaWheel = 1.0;

			// Table lookup happens only in ByCoefficient mode. In ByFormula mode the defaults are
			// stored as Ka, and FormII takes its addendum angles from the Annex 4 formula instead.
			if (Data.MainGearingInput.GostCoefficientKaCalcType == BevelGostCoefficientKaCalcType.ByCoefficient)
			{
				// The table is read unless both gears have user-supplied Ka. If only one has, the
				// other gear still takes its value from the table.
				if (!Data.MainGearingInput.UserPinionCoefficientKa || !Data.MainGearingInput.UserWheelCoefficientKa)
				{
					// Either condition is enough: a unit addendum coefficient or a 20-degree
					// pressure angle.
					if (Data.StandardizedInput.Gost.HaCoefficient == 1 || Data.StandardizedInput.PressureAngle == 20)
					{
						// The ratio of mean cone distance to cutter diameter must lie in [0.3,
						// 0.7]. For example, 60/125 = 0.48 passes, while 100/125 = 0.8 fails and
						// Ka stays 1.0. A zero cutter diameter makes the ratio infinite or NaN, so
						// both comparisons fail.
						if (generalParam.MeanConeDistance / generalParam.CutterHeadDiameter >= 0.3 && generalParam.MeanConeDistance / generalParam.CutterHeadDiameter <= 0.7)
						{
							double betan1 = 1.0;
							double betan2 = 1.0;

							// Range 1 applies to FormI and to spiral angles up to 15 degrees. It
							// also applies above 45 degrees, since neither branch below matches
							// there.
							int spiralAngleRange = 1;

							if (typeModelData.BevelDepthwiseTaperGost != BevelDepthwiseTaperGost.FormI)
							{
								// The spiral angle is compared in degrees. For example, 20 degrees
								// gives range 2 and 35 degrees gives range 3.
								if (generalParam.MeanSpiraleAngle / KoefPi > 15 && generalParam.MeanSpiraleAngle / KoefPi <= 29)
								{
									spiralAngleRange = 2;
								}
								if (generalParam.MeanSpiraleAngle / KoefPi > 29 && generalParam.MeanSpiraleAngle / KoefPi <= 45)
								{
									spiralAngleRange = 3;
								}
							}

							// When GearRatio is below 1, the wheel's teeth number is used as the
							// table key in place of the pinion's.
							double tableTeethNumber = typeModelData.TeethNumber.Pinion;
							if (typeModelData.GearRatio < 1)
							{
								tableTeethNumber = typeModelData.TeethNumber.Wheel;
							}

							double tableGearRatio = typeModelData.GearRatio;
							// For a shaft angle other than 90 degrees, the equivalent conic teeth
							// number and ratio replace both keys. This applies even when GearRatio
							// is below 1.
							if (Data.MainGearingInput.ShaftAngle != 90)
							{
								tableTeethNumber = generalParam.EquivalentConicTeethNumberPinion;
								tableGearRatio = generalParam.EquivalentConicRatio;
							}

							// Inverts the ratio when GearRatio is below 1, so a ratio of 0.5 is
							// looked up as 2.
							if (typeModelData.GearRatio < 1)
							{
								tableGearRatio = 1 / tableGearRatio;
							}

							double coefK1;
							// The row key is the spiral angle range, the column is named, and the
							// teeth number and ratio are the two lookup arguments. If the lookup
							// fails, betan1 keeps 1.0.
							if (standardValues.Gost19326Annex4Table2.TryGetValue(spiralAngleRange, "Pinion_Betan", tableTeethNumber, tableGearRatio, out coefK1, false, true))
							{
								betan1 = coefK1;
							}
							double coefK2;
							// The wheel column is read with the same keys. On failure betan2 keeps
							// 1.0.
							if (standardValues.Gost19326Annex4Table2.TryGetValue(spiralAngleRange, "Wheel_Betan", tableTeethNumber, tableGearRatio, out coefK2, false, true))
							{
								betan2 = coefK2;
							}

							coefKaPinion = betan1;
							coefKaWheel = betan2;

							// The table was read from the smaller gear's side, so for GearRatio
							// below 1 the two values are swapped back onto the actual pinion and
							// wheel.
							if (typeModelData.GearRatio < 1)
							{
								coefKaPinion = betan2;
								coefKaWheel = betan1;
							}
						}
					}
				}
			}

			// A user Ka wins only in ByCoefficient mode. In ByFormula mode the user values are
			// ignored and the defaults of 1.0 are stored.
			if (Data.MainGearingInput.UserPinionCoefficientKa && Data.MainGearingInput.GostCoefficientKaCalcType == BevelGostCoefficientKaCalcType.ByCoefficient)
			{
				bevelGostPinionWheel.CoefficientKa.Pinion = Data.MainGearingInput.PinionCoefficientKa;
			}
			else
			{
				bevelGostPinionWheel.CoefficientKa.Pinion = coefKaPinion;
			}

			// Same rule for the wheel, applied independently of the pinion's choice.
			if (Data.MainGearingInput.UserWheelCoefficientKa && Data.MainGearingInput.GostCoefficientKaCalcType == BevelGostCoefficientKaCalcType.ByCoefficient)
			{
				bevelGostPinionWheel.CoefficientKa.Wheel = Data.MainGearingInput.WheelCoefficientKa;
			}
			else
			{
				bevelGostPinionWheel.CoefficientKa.Wheel = coefKaWheel;
			}

			// Together these conditions select exactly FormII with Ka computed ByFormula. Every
			// other combination, FormIII included, uses the Ka-based formula in the else branch.
			if (typeModelData.BevelDepthwiseTaperGost != BevelDepthwiseTaperGost.FormI &&  // Формы 2 и 3 по приложению 4 ГОСТ 19326-73
				typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII &&  // Форма образующей II
				Data.MainGearingInput.GostCoefficientKaCalcType == BevelGostCoefficientKaCalcType.ByFormula)    // Коэфициент Ка рассчитывается расчетным методом
			{
				bevelGostPinionWheel.AddendumAngle.Pinion = BevelGostPinionWheelParameters.AddendumAngleCalcGostByAnnex4(generalParam.MeanNormalModule,
																															  basicRack.HaCoefficient,
																															  typeModelData.TeethNumber.Pinion,
																															  basicRack.NormalPressureAngleRad,
																															  generalParam.PitchAngle.Pinion,
																															  generalParam.MeanSpiraleAngle,
																															  generalParam.MeanConeDistance,
																															  bevelGostPinionWheel.MeanNormalThickness.Pinion,
																															  generalParam.OffsetCoefPinion,
																															  generalParam.PlaneGearTeethNumber,
																															  generalParam.CutterHeadDiameter);
				// The wheel call passes the negated pinion offset together with the wheel's own
				// teeth number, pitch angle and thickness.
				bevelGostPinionWheel.AddendumAngle.Wheel = BevelGostPinionWheelParameters.AddendumAngleCalcGostByAnnex4(generalParam.MeanNormalModule,
																														 basicRack.HaCoefficient,
																														 typeModelData.TeethNumber.Wheel,
																														 basicRack.NormalPressureAngleRad,
																														 generalParam.PitchAngle.Wheel,
																														 generalParam.MeanSpiraleAngle,
																														 generalParam.MeanConeDistance,
																														 bevelGostPinionWheel.MeanNormalThickness.Wheel,
																														 -generalParam.OffsetCoefPinion,
																														 generalParam.PlaneGearTeethNumber,
																														 generalParam.CutterHeadDiameter);
			}
			else
			{
				// Addendum angles here come from the dedendum angles scaled by the Ka pair, so Ka
				// must be set before this step.
				bevelGostPinionWheel.AddendumAngle = BevelGostPinionWheelParameters.AddendumAngleCalcGost(typeModelData.BevelDepthwiseTaperGost,
																										  bevelGostPinionWheel.DedendumAngle,
																										  bevelGostPinionWheel.CoefficientKa);
			}

			// Offsets from the mean to the outer addendum are found from LeDimension and each
			// gear's addendum angle. Both branches above must have set AddendumAngle.
			bevelGostPinionWheel.DeltaToOuterAddendum.Pinion = BevelGostPinionWheelParameters.DeltaToOuterAddendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																														 generalParam.LeDimension,
																														 bevelGostPinionWheel.AddendumAngle.Pinion);
			bevelGostPinionWheel.DeltaToOuterAddendum.Wheel = BevelGostPinionWheelParameters.DeltaToOuterAddendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																														  generalParam.LeDimension,
																														  bevelGostPinionWheel.AddendumAngle.Wheel);

			// Same construction for dedendums, using the dedendum angles.
			bevelGostPinionWheel.DeltaToOuterDedendum.Pinion = BevelGostPinionWheelParameters.DeltaToOuterDedendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																														  generalParam.LeDimension,
																														  bevelGostPinionWheel.DedendumAngle.Pinion);
			bevelGostPinionWheel.DeltaToOuterDedendum.Wheel = BevelGostPinionWheelParameters.DeltaToOuterDedendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																														  generalParam.LeDimension,
																														  bevelGostPinionWheel.DedendumAngle.Wheel);

			// The reduction of the mean addendum combines both angle pairs with face width and
			// LeDimension.
			bevelGostPinionWheel.DeltaDecreaseMeanAddendum = BevelGostPinionWheelParameters.DeltaDecreaseMeanAddendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																															  bevelGostPinionWheel.AddendumAngle,
																															  bevelGostPinionWheel.DedendumAngle,
																															  generalParam.FaceWidth.Value,
																															  generalParam.LeDimension);

			// Mean addendums follow from the rack addendum coefficient, module and pinion offset,
			// reduced by the value just computed.
			bevelGostPinionWheel.MeanAddendum = BevelGostPinionWheelParameters.MeanAddendumCalcGost(basicRack.HaCoefficient,
																									  generalParam.MeanNormalModule,
																									  generalParam.OffsetCoefPinion,
																									  bevelGostPinionWheel.DeltaDecreaseMeanAddendum);
			// For FormI the outer values come directly from the outer transverse module, and the
			// sum of both addendums is always 2·ha·me. With ha=1, x1=0.3, me=4 and c=0.2, the
			// pinion addendum is 5.2 and the wheel addendum 2.8. The dedendums are then 3.6 for
			// the pinion and 6.0 for the wheel.
			if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormI)
			{
				bevelGostPinionWheel.OuterAddendum.Pinion = (basicRack.HaCoefficient + generalParam.OffsetCoefPinion) * generalParam.OuterTransverseModule;
				bevelGostPinionWheel.OuterAddendum.Wheel = 2 * basicRack.HaCoefficient * generalParam.OuterTransverseModule - bevelGostPinionWheel.OuterAddendum.Pinion;

				bevelGostPinionWheel.OuterDedendum.Pinion = bevelGostPinionWheel.OuterAddendum.Wheel + basicRack.RadialGapCoefficient * generalParam.OuterTransverseModule;
				bevelGostPinionWheel.OuterDedendum.Wheel = bevelGostPinionWheel.OuterAddendum.Pinion + basicRack.RadialGapCoefficient * generalParam.OuterTransverseModule;

			}
			else
			{
				// For other forms each outer value is the mean value plus the mean-to-outer offset
				// computed above.
				bevelGostPinionWheel.OuterAddendum.Pinion = BevelGostPinionWheelParameters.OuterAddendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																													bevelGostPinionWheel.MeanAddendum.Pinion,
																													bevelGostPinionWheel.DeltaToOuterAddendum.Pinion);
				bevelGostPinionWheel.OuterAddendum.Wheel = BevelGostPinionWheelParameters.OuterAddendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																												 bevelGostPinionWheel.MeanAddendum.Wheel,
																												 bevelGostPinionWheel.DeltaToOuterAddendum.Wheel);

				bevelGostPinionWheel.OuterDedendum.Pinion = BevelGostPinionWheelParameters.OuterDedendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																												 bevelGostPinionWheel.MeanDedendum.Pinion,
																												 bevelGostPinionWheel.DeltaToOuterDedendum.Pinion);
				bevelGostPinionWheel.OuterDedendum.Wheel = BevelGostPinionWheelParameters.OuterDedendumCalcGost(typeModelData.BevelDepthwiseTaperGost,
																												bevelGostPinionWheel.MeanDedendum.Wheel,
																												bevelGostPinionWheel.DeltaToOuterDedendum.Wheel);
			}

			// Whole depth combines the outer addendum and dedendum pairs, so both must already be
			// filled by either branch.
			bevelGostPinionWheel.OuterWholeDepth = BevelGostPinionWheelParameters.OuterWholeDepthCalcGost(bevelGostPinionWheel.OuterAddendum, bevelGostPinionWheel.OuterDedendum);

			// The face cone angle is built from the pitch angle and addendum angle, and the root
			// angle from the pitch angle and dedendum angle.
			bevelGostPinionWheel.FaceAngle.Pinion = BevelGostPinionWheelParameters.FaceAngleCalcGost(typeModelData.BevelDepthwiseTaperGost,
																									 generalParam.PitchAngle.Pinion,
																									 bevelGostPinionWheel.AddendumAngle.Pinion);
			bevelGostPinionWheel.FaceAngle.Wheel = BevelGostPinionWheelParameters.FaceAngleCalcGost(typeModelData.BevelDepthwiseTaperGost,
																									 generalParam.PitchAngle.Wheel,
																									 bevelGostPinionWheel.AddendumAngle.Wheel);
			bevelGostPinionWheel.RootAngle.Pinion = BevelGostPinionWheelParameters.RootAngleCalcGost(typeModelData.BevelDepthwiseTaperGost,
																									   generalParam.PitchAngle.Pinion,
																									   bevelGostPinionWheel.DedendumAngle.Pinion);
			bevelGostPinionWheel.RootAngle.Wheel = BevelGostPinionWheelParameters.RootAngleCalcGost(typeModelData.BevelDepthwiseTaperGost,
																									   generalParam.PitchAngle.Wheel,
																									   bevelGostPinionWheel.DedendumAngle.Wheel);

			// Mean pitch diameters use the mean normal module and spiral angle, whereas outer
			// pitch diameters use only the outer transverse module and teeth number.
			bevelGostPinionWheel.MeanPitchDiameter.Pinion = BevelGostPinionWheelParameters.MeanPitchDiameterCalcGost(generalParam.MeanNormalModule,
																														 generalParam.MeanSpiraleAngle,
																														 typeModelData.TeethNumber.Pinion);
			bevelGostPinionWheel.MeanPitchDiameter.Wheel = BevelGostPinionWheelParameters.MeanPitchDiameterCalcGost(generalParam.MeanNormalModule,
																													generalParam.MeanSpiraleAngle,
																													typeModelData.TeethNumber.Wheel);
			bevelGostPinionWheel.OuterPitchDiameter.Pinion = BevelGostPinionWheelParameters.OuterPitchDiameterCalcGost(generalParam.OuterTransverseModule,
																														typeModelData.TeethNumber.Pinion);
			bevelGostPinionWheel.OuterPitchDiameter.Wheel = BevelGostPinionWheelParameters.OuterPitchDiameterCalcGost(generalParam.OuterTransverseModule,
																													  typeModelData.TeethNumber.Wheel);

			// The tip diameter needs the outer addendum and outer pitch diameter, so it must
			// follow both.
			bevelGostPinionWheel.OutsideDiameterOfAddendumDae.Pinion = BevelGostPinionWheelParameters.OutsideDiameterOfAddendumDaeCalcGost(generalParam.PitchAngle.Pinion,
																																				bevelGostPinionWheel.OuterAddendum.Pinion,
																																				bevelGostPinionWheel.OuterPitchDiameter.Pinion);
			bevelGostPinionWheel.OutsideDiameterOfAddendumDae.Wheel = BevelGostPinionWheelParameters.OutsideDiameterOfAddendumDaeCalcGost(generalParam.PitchAngle.Wheel,
																																			  bevelGostPinionWheel.OuterAddendum.Wheel,
																																			  bevelGostPinionWheel.OuterPitchDiameter.Wheel);
			// BDimension uses pitch angle, outer cone distance and outer addendum per gear.
			bevelGostPinionWheel.BDimension.Pinion = BevelGostPinionWheelParameters.BDimensionCalcGost(generalParam.PitchAngle.Pinion,
																									   generalParam.OuterConeDistance,
																									   bevelGostPinionWheel.OuterAddendum.Pinion);
			bevelGostPinionWheel.BDimension.Wheel = BevelGostPinionWheelParameters.BDimensionCalcGost(generalParam.PitchAngle.Wheel,
																								   generalParam.OuterConeDistance,
																								   bevelGostPinionWheel.OuterAddendum.Wheel);

			//Формы 2 и 3 по приложению 4  ГОСТ 19326-73
			if (typeModelData.BevelDepthwiseTaperGost != BevelDepthwiseTaperGost.FormI)
			{
				// These are declared outside the row loop, so the values left by the last
				// processed row also feed the placeholder row built when nothing matches.
				bool IsByStandard = false;
				bool IsExist = false;
				double digitalMeanSpiraleAngleMin = 0;
				double digitalMeanSpiraleAngleMax = 0;
				double limitConeDistanceLower = 0;
				double limitConeDistanceUpper = 0;
				double specifiedCutterHeadDiameter = 0;
				double faceWidthLower = 0;
				double faceWidthUpper = 0;
				double specifiedOuterToothDepth = 0;
				double normalModuleLower = 0;
				double normalModuleUpper = 0;
				double specifiedNormalModule = 0;

				// The spiral angle is converted to degrees for table lookup. It may be clamped or
				// snapped below, and isSourceAngleValue records when the value used differs from
				// the input.
				double angleValue = generalParam.MeanSpiraleAngle / KoefPi;
				bool isSourceAngleValue = true;

				int first_Row = 1;
				int last_Row = 17;// тип образующей I
				// Each taper form owns a contiguous block of table rows: 18–44 for FormII and
				// 45–60 for FormIII.
				if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII)
				{
					first_Row = 18;
					last_Row = 44;
				}
				if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormIII)
				{
					first_Row = 45;
					last_Row = 60;
				}

				if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormI)
				{
					if (angleValue >= 0 && angleValue <= 15)
					{
						digitalMeanSpiraleAngleMin = 0;
						digitalMeanSpiraleAngleMax = 15;
					}
					if (angleValue > 15 && angleValue <= 29)
					{
						digitalMeanSpiraleAngleMin = 15;
						digitalMeanSpiraleAngleMax = 29;
					}
					if (angleValue > 29)
					{
						digitalMeanSpiraleAngleMin = 29;
						digitalMeanSpiraleAngleMax = 40;
					}
					if (angleValue > 40)
					{
						angleValue = 40;
						isSourceAngleValue = false;
					}
				}
				// FormII has two bands: up to 15 degrees, and above 15 up to 45. An angle above 45
				// is clamped, so 50 degrees is looked up as 45 and marked as not the source value.
				if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII)
				{
					if (angleValue >= 0 && angleValue <= 15)
					{
						digitalMeanSpiraleAngleMin = 0;
						digitalMeanSpiraleAngleMax = 15;
					}
					if (angleValue > 15)
					{
						digitalMeanSpiraleAngleMin = 15;
						digitalMeanSpiraleAngleMax = 45;
					}
					if (angleValue > 45)
					{
						angleValue = 45;
						isSourceAngleValue = false;
					}
				}
				// FormIII rows exist only for 30, 35 and 40 degrees. Any other angle is marked as
				// not the source value and snapped to the nearest of them; 33 degrees, for
				// example, becomes 35.
				if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormIII)
				{
					if (!Utils.DoublesAreEqual(angleValue, 30, 1e-8) &&
						!Utils.DoublesAreEqual(angleValue, 35, 1e-8) &&
						!Utils.DoublesAreEqual(angleValue, 40, 1e-8))
					{
						isSourceAngleValue = false;
					}
					if (angleValue < 32.5)
					{
						digitalMeanSpiraleAngleMin = 30;
						digitalMeanSpiraleAngleMax = 30;
						angleValue = 30;
					}
					if (angleValue >= 32.5 && angleValue < 37.5)
					{
						digitalMeanSpiraleAngleMin = 35;
						digitalMeanSpiraleAngleMax = 35;
						angleValue = 35;
					}
					if (angleValue > 37.5)
					{
						digitalMeanSpiraleAngleMin = 40;
						digitalMeanSpiraleAngleMax = 40;
						angleValue = 40;
					}
				}

				// Every row of the form's block is tested, and each row whose cone distance range
				// contains the mean cone distance adds one entry, so several cutter diameters may
				// be offered.
				for (int i = first_Row; i <= last_Row; i++)
				{
					// These flags stay true unless a matched row shows the face width or module
					// outside its range. They only mark the entry and never exclude it.
					bool faceWidthIsInRange = true;
					bool normalModuleIsInRange = true;

					if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormI && i == 44 && angleValue < 15)
					{
						digitalMeanSpiraleAngleMin = 15;
						digitalMeanSpiraleAngleMax = 29;

						angleValue = 15;

						isSourceAngleValue = false;
					}
					if (typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII && i == 17)
					{
						if (angleValue < 15)
						{
							digitalMeanSpiraleAngleMin = 15;
							digitalMeanSpiraleAngleMax = 29;

							angleValue = 15;

							isSourceAngleValue = false;
						}
						if (angleValue > 15 && angleValue <= 29)
						{
							digitalMeanSpiraleAngleMin = 15;
							digitalMeanSpiraleAngleMax = 29;
						}
						if (angleValue > 29)
						{
							digitalMeanSpiraleAngleMin = 29;
							digitalMeanSpiraleAngleMax = 45;
						}
					}
					// Reset per row, so a row counts only if its own lower cone distance limit is
					// found.
					IsByStandard = false;
					IsExist = false;

					limitConeDistanceLower = 0;
					limitConeDistanceUpper = 0;

					double tableConeDistanceLower;
					// The fourth argument is 1 for the lower limit and 10 for the upper limit, the
					// same pairing used for face width and module below.
					if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "LimitConeDistance_Rm", angleValue, 1, out tableConeDistanceLower, true, true))
					{
						limitConeDistanceLower = tableConeDistanceLower;
						IsByStandard = true;
					}

					if (IsByStandard)
					{
						double tableConeDistanceUpper;
						if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "LimitConeDistance_Rm", angleValue, 10, out tableConeDistanceUpper, true, true))
						{
							limitConeDistanceUpper = tableConeDistanceUpper;
						}

						// For a one-sided wheel cutter with module of at least 2, the cone
						// distance range widens by 25% on each side, except for FormII above 15
						// degrees. For example, 40–80 becomes 30–100.
						if (typeModelData.WheelCutterTypeGost == BevelWheelCutterTypeGost.OneSided)
						{
							if (!(typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII && angleValue > 15))
							{
								if (generalParam.MeanNormalModule >= 2)
								{
									limitConeDistanceLower = limitConeDistanceLower - 0.25 * limitConeDistanceLower;
									limitConeDistanceUpper = limitConeDistanceUpper + 0.25 * limitConeDistanceUpper;
								}
							}
						}

						// Inclusive range check. If the upper lookup failed, the upper limit is
						// still 0 from the reset, so no positive cone distance matches.
						if (limitConeDistanceLower <= generalParam.MeanConeDistance && limitConeDistanceUpper >= generalParam.MeanConeDistance)
						{
							IsExist = true;
						}

						if (IsExist)
						{
							double tableCutterDiameter;
							if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "CutterDiameter_d0", angleValue, 100, out tableCutterDiameter, true, true))
							{
								specifiedCutterHeadDiameter = tableCutterDiameter;
							}

							double tableOuterToothDepth;
							if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "OuterToothDepth_he", angleValue, 100, out tableOuterToothDepth, true, true))
							{
								specifiedOuterToothDepth = tableOuterToothDepth;
							}

							double tableFaceWidthLower;
							if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "FaceWidth_b", angleValue, 1, out tableFaceWidthLower, true, true))
							{
								faceWidthLower = tableFaceWidthLower;
							}

							double tableFaceWidthUpper;
							if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "FaceWidth_b", angleValue, 10, out tableFaceWidthUpper, true, true))
							{
								faceWidthUpper = tableFaceWidthUpper;
							}

							double tableNormalModuleLower;
							if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "NormalModule_mn", angleValue, 1, out tableNormalModuleLower, true, true))
							{
								normalModuleLower = tableNormalModuleLower;
							}

							double tableNormalModuleUpper;
							if (standardValues.Gost19326Annex2Table2.TryGetValue(i, "NormalModule_mn", angleValue, 10, out tableNormalModuleUpper, true, true))
							{
								normalModuleUpper = tableNormalModuleUpper;
							}

							// The entry is kept with the flag cleared when the actual face width
							// falls outside the row's range.
							if (faceWidthLower > generalParam.FaceWidth.Value || faceWidthUpper < generalParam.FaceWidth.Value)
							{
								faceWidthIsInRange = false;
							}

							if (normalModuleLower > generalParam.MeanNormalModule || normalModuleUpper < generalParam.MeanNormalModule)
							{
								normalModuleIsInRange = false;
							}
							// Each entry carries both the band bounds and the in-range flags for
							// display.
							bevelGostPinionWheel.CutterHeadDiameterTable.TableRows.Add(new GostCutterHeadDiameterTableRow(digitalMeanSpiraleAngleMin,
																														  digitalMeanSpiraleAngleMax,
																														  limitConeDistanceLower,
																														  limitConeDistanceUpper,
																														  specifiedCutterHeadDiameter,
																														  specifiedOuterToothDepth,
																														  faceWidthLower,
																														  faceWidthUpper,
																														  normalModuleLower,
																														  normalModuleUpper,
																														  isSourceAngleValue,
																														  faceWidthIsInRange,
																														  normalModuleIsInRange));
						}
					}
				}
				// When no row matched, a single placeholder entry is added instead. Its numeric
				// fields come from the last loop state, but every displayed cell is overwritten
				// with a resource message or a dash, and it is marked as not by standard.
				if (bevelGostPinionWheel.CutterHeadDiameterTable.TableRows.Count == 0)
				{
					GostCutterHeadDiameterTableRow nullRow = new GostCutterHeadDiameterTableRow(digitalMeanSpiraleAngleMin,
																								   digitalMeanSpiraleAngleMax,
																								   limitConeDistanceLower,
																								   limitConeDistanceUpper,
																								   specifiedCutterHeadDiameter,
																								   specifiedOuterToothDepth,
																								   faceWidthLower,
																								   faceWidthUpper,
																								   normalModuleLower,
																								   normalModuleUpper,
																								   true, true, true);
					nullRow.CutterDiameter.TableCell = Properties.Resources.IDS_BevelGearing_Tool_CutterDiameterGostWindow_NullRow;
					nullRow.FaceWidth.TableCell = "-";
					nullRow.LimitConeDistance.TableCell = "-";
					nullRow.MeanSpiraleAngle.TableCell = "-";
					nullRow.NormalModule.TableCell = "-";
					nullRow.OuterToothDepth.TableCell = "-";
					nullRow.IsByStandrad = false;
					bevelGostPinionWheel.CutterHeadDiameterTable.TableRows.Add(nullRow);
				}
				// Header values are computed from the actual design parameters, not from the
				// possibly clamped angle, with the spiral angle converted back to degrees.
				bevelGostPinionWheel.CutterHeadDiameterTable.HeaderWtihValues.MeanSpiraleAngle = TableHeaderValues.CalcValue(generalParam.MeanSpiraleAngle / KoefPi, BevelNominal.MeanSpiralAngle);
				bevelGostPinionWheel.CutterHeadDiameterTable.HeaderWtihValues.LimitConeDistance = TableHeaderValues.CalcValue(generalParam.MeanConeDistance, BevelNominal.MeanPitchConeDistance);
				bevelGostPinionWheel.CutterHeadDiameterTable.HeaderWtihValues.FaceWidth = TableHeaderValues.CalcValue(generalParam.FaceWidth.Value, BevelNominal.FaceWidth);
				bevelGostPinionWheel.CutterHeadDiameterTable.HeaderWtihValues.NormalModule = TableHeaderValues.CalcValue(generalParam.MeanNormalModule, BevelNominal.MeanNormalModule);
			}
			return bevelGostPinionWheel;
		}
		/// <summary>
		/// Заглушка
		/// </summary>
		BevelDinCalculation ZerolValueDin() => new BevelDinCalculation();
		/// <summary>
		/// Рассчитывает угол начального конуса
		/// </summary>
		PithConeAngleDin CalculationPithConeAngleDin(BevelTypeModelData typeModelData) => new PithConeAngleDin
		{
			PitchAngle = PithConeAngleDin.PitchAngleCalcDin(typeModelData.ShaftAngle,
															typeModelData.GearRatio)
		};
		/// <summary>
		/// Рассчитывает основные параметры конической передачи
		/// </summary>
		BasicParametersDin CalculationBasicParametersDin(BevelTypeModelData typeModelData, PithConeAngleDin pithConeAngle)
		{
			// The wheel's cone distance or module anchors every branch, and pinion values are
			// computed separately from the pinion's own teeth number and pitch angle.
			BasicParametersDin basicParameters = new BasicParametersDin();
			// Straight teeth force a zero spiral angle. Otherwise the input in degrees is
			// converted to radians.
			if (typeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				basicParameters.MeanSpiraleAngle = 0;
			}
			else
			{
				basicParameters.MeanSpiraleAngle = Data.MainGearingInput.SpiralAngle * KoefPi;
			}
			basicParameters.FaceWidth = Data.MainGearingInput.GearDepth;
			basicParameters.OffsetCoef.Pinion = Data.MainGearingInput.OffsetCoefPinionDin;
			// The wheel's offset is the negated pinion offset, so the two always sum to zero.
			basicParameters.OffsetCoef.Wheel = -basicParameters.OffsetCoef.Pinion;
			// For mean module types, the given module or cone distance fixes the wheel's mean cone
			// distance. Outer values are then obtained by adding half the face width.
			if ((typeModelData.ModuleType == BevelModuleType.MeanNormal || typeModelData.ModuleType == BevelModuleType.MeanTransverse))
			{
				if (typeModelData.ModDiamType == ModuleDiameterType.Module)
				{
					basicParameters.MeanNormalModule = typeModelData.Module;
					basicParameters.MeanConeDistance.Wheel = BasicParametersDin.MeanConeDistanceCalcDin(typeModelData.TeethNumber.Wheel,
																										basicParameters.MeanNormalModule,
																										pithConeAngle.PitchAngle.Wheel,
																										basicParameters.MeanSpiraleAngle);
				}
				// Solves for the module from cone distance with mn = Rm·2·sin(δ2)·cos(β)/z2. For
				// example, Rm=100, δ2=60°, β=0 and z2=40 give about 4.33.
				if (typeModelData.ModDiamType == ModuleDiameterType.ConeDistance)
				{
					basicParameters.MeanConeDistance.Wheel = typeModelData.ConeDistance;
					basicParameters.MeanNormalModule = basicParameters.MeanConeDistance.Wheel *
																	  (2 * Math.Sin(pithConeAngle.PitchAngle.Wheel) * Math.Cos(basicParameters.MeanSpiraleAngle)) /
																	  typeModelData.TeethNumber.Wheel;
				}

				basicParameters.MeanConeDistance.Pinion = BasicParametersDin.MeanConeDistanceCalcDin(typeModelData.TeethNumber.Pinion,
																									 basicParameters.MeanNormalModule,
																									 pithConeAngle.PitchAngle.Pinion,
																									 basicParameters.MeanSpiraleAngle);
				// Outer cone distance is the mean plus half the face width: Rm=100 and b=30 give
				// 115, and the inner value set later is 85.
				basicParameters.OuterConeDistance.Pinion = basicParameters.MeanConeDistance.Pinion + 0.5 * basicParameters.FaceWidth;
				basicParameters.OuterConeDistance.Wheel = basicParameters.MeanConeDistance.Wheel + 0.5 * basicParameters.FaceWidth;
				// The outer transverse module is derived from the wheel's teeth, outer cone
				// distance and pitch angle.
				basicParameters.OuterTransverseModule = BasicParametersDin.OuterTransverseModuleByOuterConeDistance(typeModelData.TeethNumber.Wheel,
																													basicParameters.OuterConeDistance.Wheel,
																													pithConeAngle.PitchAngle.Wheel);


			}

			// For outer transverse module types, the module comes from input directly or as
			// diameter divided by wheel teeth; 200/40 gives 5.
			if (typeModelData.ModuleType == BevelModuleType.OuterTransverce)
			{
				if (typeModelData.ModDiamType == ModuleDiameterType.Module || typeModelData.ModDiamType == ModuleDiameterType.Diameter)
				{
					if (typeModelData.ModDiamType == ModuleDiameterType.Module)
					{
						basicParameters.OuterTransverseModule = typeModelData.Module;
					}
					if (typeModelData.ModDiamType == ModuleDiameterType.Diameter)
					{
						basicParameters.OuterTransverseModule = typeModelData.Diameter / typeModelData.TeethNumber.Wheel;
					}
					basicParameters.OuterConeDistance.Wheel = BasicParametersDin.OuterConeDistanceCalcDin(typeModelData.TeethNumber.Wheel,
																										  basicParameters.OuterTransverseModule,
																										  pithConeAngle.PitchAngle.Wheel);
				}
				// From a given outer cone distance the module is me = Re·2·sin(δ2)/z2. Note there
				// is no spiral angle term, unlike the mean case.
				if (typeModelData.ModDiamType == ModuleDiameterType.ConeDistance)
				{
					basicParameters.OuterConeDistance.Wheel = typeModelData.ConeDistance;
					basicParameters.OuterTransverseModule = basicParameters.OuterConeDistance.Wheel *
																	  (2 * Math.Sin(pithConeAngle.PitchAngle.Wheel)) / typeModelData.TeethNumber.Wheel;
				}
				basicParameters.OuterConeDistance.Pinion = BasicParametersDin.OuterConeDistanceCalcDin(typeModelData.TeethNumber.Pinion,
																									  basicParameters.OuterTransverseModule,
																									  pithConeAngle.PitchAngle.Pinion);
				// The mean cone distance is the outer value minus half the face width, and the
				// mean normal module is recomputed from the wheel's mean cone distance.
				basicParameters.MeanConeDistance.Pinion = basicParameters.OuterConeDistance.Pinion - 0.5 * basicParameters.FaceWidth;
				basicParameters.MeanConeDistance.Wheel = basicParameters.OuterConeDistance.Wheel - 0.5 * basicParameters.FaceWidth;
				basicParameters.MeanNormalModule = BasicParametersDin.MeanNormalModuleByMeanConeDistance(typeModelData.TeethNumber.Wheel,
																										 basicParameters.MeanConeDistance.Wheel,
																										 pithConeAngle.PitchAngle.Wheel,
																										 basicParameters.MeanSpiraleAngle);
			}

			// Both branches end here, and the inner cone distance is always the outer value minus
			// the full face width.
			basicParameters.InnerConeDistance.Pinion = basicParameters.OuterConeDistance.Pinion - basicParameters.FaceWidth;
			basicParameters.InnerConeDistance.Wheel = basicParameters.OuterConeDistance.Wheel - basicParameters.FaceWidth;
			basicParameters.AngularPitch.Pinion = BasicParametersDin.AngularPitchCalcDin(typeModelData.TeethNumber.Pinion);
			basicParameters.AngularPitch.Wheel = BasicParametersDin.AngularPitchCalcDin(typeModelData.TeethNumber.Wheel);
			return basicParameters;
		}
		/// <summary>
		/// Рассчитывает основные параметры исходного контура инструментальной рейки
		/// </summary>
		BasicRackDin CalculationBasicRackDin()
		{
			// Basic rack values come from the standardized DIN input, with the pressure angle
			// converted to radians.
			BasicRackDin basicRack = new BasicRackDin();
			basicRack.NormalPressureAngleRad = Data.StandardizedInput.PressureAngle * KoefPi;
			basicRack.HapCoefficient = Data.StandardizedInput.Din.HapCoefficient;
			basicRack.HfpCoefficient = Data.StandardizedInput.Din.HfpCoefficient;
			basicRack.ThicknessCorrectionCoef.Pinion = Data.StandardizedInput.Din.ThicknessCorrectionCoefPinion;
			// The wheel's thickness correction is the user value only when UseValue is set.
			// Otherwise it is the negated pinion correction.
			if (Data.StandardizedInput.Din.ThicknessCorrectionCoefWheel.UseValue)
			{
				basicRack.ThicknessCorrectionCoef.Wheel = Data.StandardizedInput.Din.ThicknessCorrectionCoefWheel.Value;
			}
			else
			{
				basicRack.ThicknessCorrectionCoef.Wheel = -basicRack.ThicknessCorrectionCoef.Pinion;
			}
			return basicRack;
		}
		/// <summary>
		/// Рассчитывает основные параметры плоского колеса
		/// </summary>
		PlanardParametersDin CalculationPlanardParametersDin(BevelTypeModelData typeModelData,
															 BasicParametersDin basicParameters,
															 PithConeAngleDin pithConeAngle,
															 BasicRackDin basicRack)
		{
			// Per-gear planar teeth numbers use each gear's pitch angle. The general value comes
			// from the GOST helper using shaft angle and both teeth numbers.
			PlanardParametersDin planardParameters = new PlanardParametersDin()
			{
				ConePlanardTeethNumber =
				{
					Pinion = PlanardParametersDin.ConePlanardTeethNumberCalcDin(typeModelData.TeethNumber.Pinion,pithConeAngle.PitchAngle.Pinion),
					Wheel = PlanardParametersDin.ConePlanardTeethNumberCalcDin(typeModelData.TeethNumber.Wheel,pithConeAngle.PitchAngle.Wheel)
				},
				GeneralConePlanardTeethNumber = BevelGostGeneralParam.PlaneGearTeethNumberCalc(typeModelData.ShaftAngle, typeModelData.TeethNumber)
			};

			// A single planar module, based on the general planar teeth number, spiral angle and
			// wheel mean cone distance, scales all four depths below.
			double modulePlanard = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedNormalPlanardModule(planardParameters.GeneralConePlanardTeethNumber,
																											basicParameters.MeanSpiraleAngle,
																											basicParameters.MeanConeDistance.Wheel);
			// Addendum is (hap + x)·m and dedendum is (hfp − x)·m. With hap=1, hfp=1.25, x1=0.2
			// and m=3, the addendums are 3.6 and 2.4 and the dedendums 3.15 and 4.35, because the
			// wheel's offset is −0.2.
			planardParameters.MeanAddendum.Pinion = (basicRack.HapCoefficient + basicParameters.OffsetCoef.Pinion) * modulePlanard;
			planardParameters.MeanAddendum.Wheel = (basicRack.HapCoefficient + basicParameters.OffsetCoef.Wheel) * modulePlanard;
			planardParameters.MeanDedendum.Pinion = (basicRack.HfpCoefficient - basicParameters.OffsetCoef.Pinion) * modulePlanard;
			planardParameters.MeanDedendum.Wheel = (basicRack.HfpCoefficient - basicParameters.OffsetCoef.Wheel) * modulePlanard;

			return planardParameters;
		}
	}
}
