/*
 * Computes ISO tooth thicknesses and the remaining blank dimensions of a bevel pinion and wheel,
 * then builds the GOST basic rack and the GOST general parameters. Each method creates a new
 * result object, fills its fields one after another through static helpers on the result types,
 * and returns it. Later assignments read fields set earlier on the same object, so the order of
 * the steps matters. The arguments carry results of earlier calculation stages, while user input
 * is read from the shared Data object. CalculationBevelGostGneteralParam takes the rack from
 * CalculationBevelGostBasicRack as an argument, so the rack must be built first.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    internal partial class BevelModelDataCalculation
    {
        /// <summary>
        /// Расчет толщин зубьев
        /// </summary>
        /// <param name="pitchConeParameters">Параметры делительного конуса</param>
        /// <param name="basicData">Основные данные</param>
        /// <param name="toothDepthAtCalculationPoint">Высоты зубьев делительного конуса</param>
        /// <param name="profileParameters">Параметры геометрических данных зуба</param>
        /// <param name="spiralAngles">Углы наклона зуба</param>
        /// <returns>Класс, содержащий в себе данные о расчитанных толщинах зубьев</returns>
        private BevelToothThickness CalculationBevelToothThickness(BevelPitchConeParameters pitchConeParameters, BevelBasicData basicData, BevelToothDepthAtCalculationPoint toothDepthAtCalculationPoint, BevelToothProfileParameters profileParameters, BevelInnerAndOuterSpiralAngles spiralAngles)
        {
            // Result object that is filled step by step; every later step reads coefficients or
            // thicknesses already stored on it.
            BevelToothThickness toothThickness = new BevelToothThickness();

            // The user states the backlash in exactly one of four forms (outer or mean, normal or
            // transverse). That form decides which backlash value is taken as given and which
            // three are derived afterwards.
            BevelTypeBacklashInput bevelTypeBacklashInput = Data.MainGearingInput.BevelTypeBacklashInput;

            // Each of the four blocks copies the entered backlash into the matching field. It then
            // derives the pinion and wheel thickness modification coefficients from that backlash
            // kind. The blocks differ only in the backlash kind and the field they use, and at
            // most one of them runs for a given input type.
            if (bevelTypeBacklashInput == BevelTypeBacklashInput.OuterNormalBacklash)
            {
                toothThickness.Backlash.OuterNormalBacklash = Data.MainGearingInput.Backlash;
                // The pinion and wheel coefficients are computed with identical arguments except
                // for the tooth type. This lets the helper split the backlash between the two
                // members.
                toothThickness.ThicknessModificationCoefficient.Pinion =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Pinion,
                        BevelTypeBacklashInput.OuterNormalBacklash,
                        toothThickness.Backlash.OuterNormalBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
                // The wheel coefficient is stored beside the pinion one and is later used only for
                // the wheel's circular thickness.
                toothThickness.ThicknessModificationCoefficient.Wheel =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Wheel,
                        BevelTypeBacklashInput.OuterNormalBacklash,
                        toothThickness.Backlash.OuterNormalBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
            }
            // Same pattern as the outer normal case, with the outer transverse backlash as the
            // given value.
            if (bevelTypeBacklashInput == BevelTypeBacklashInput.OuterTransverseBacklash)
            {
                toothThickness.Backlash.OuterTransverseBacklash = Data.MainGearingInput.Backlash;
                toothThickness.ThicknessModificationCoefficient.Pinion =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Pinion,
                        BevelTypeBacklashInput.OuterTransverseBacklash,
                        toothThickness.Backlash.OuterTransverseBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
                toothThickness.ThicknessModificationCoefficient.Wheel =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Wheel,
                        BevelTypeBacklashInput.OuterTransverseBacklash,
                        toothThickness.Backlash.OuterTransverseBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
            }
            // Same pattern, with the mean normal backlash as the given value.
            if (bevelTypeBacklashInput == BevelTypeBacklashInput.MeanNormalBacklash)
            {
                toothThickness.Backlash.MeanNormalBacklash = Data.MainGearingInput.Backlash;
                toothThickness.ThicknessModificationCoefficient.Pinion =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Pinion,
                        BevelTypeBacklashInput.MeanNormalBacklash,
                        toothThickness.Backlash.MeanNormalBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
                toothThickness.ThicknessModificationCoefficient.Wheel =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Wheel,
                        BevelTypeBacklashInput.MeanNormalBacklash,
                        toothThickness.Backlash.MeanNormalBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
            }
            // Same pattern, with the mean transverse backlash as the given value.
            if (bevelTypeBacklashInput == BevelTypeBacklashInput.MeanTransverseBacklash)
            {
                toothThickness.Backlash.MeanTransverseBacklash = Data.MainGearingInput.Backlash;
                toothThickness.ThicknessModificationCoefficient.Pinion =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Pinion,
                        BevelTypeBacklashInput.MeanTransverseBacklash,
                        toothThickness.Backlash.MeanTransverseBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
                toothThickness.ThicknessModificationCoefficient.Wheel =
                    BevelToothThickness.ThicknessModificationCoefficientCalculationISO(
                        BevelToothType.Wheel,
                        BevelTypeBacklashInput.MeanTransverseBacklash,
                        toothThickness.Backlash.MeanTransverseBacklash,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
            }
            // Back-fills the three backlash forms the user did not enter. Each is recomputed from
            // the pinion thickness modification coefficient that was just derived, so all four
            // forms describe the same tooth thinning. These conversions must run after the
            // coefficient blocks above, because they read ThicknessModificationCoefficient.Pinion.
            if(bevelTypeBacklashInput != BevelTypeBacklashInput.OuterNormalBacklash)
            {
                toothThickness.Backlash.OuterNormalBacklash =
                    BevelBacklash.ToOuterNormalBacklashCalculationISO(
                        BevelToothType.Pinion,
                        toothThickness.ThicknessModificationCoefficient.Pinion,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        spiralAngles.OuterSpiralAngle.Wheel,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );
            }
            // Outer transverse conversion. Unlike the normal conversions, it takes no pressure
            // angle.
            if (bevelTypeBacklashInput != BevelTypeBacklashInput.OuterTransverseBacklash)
            {
                toothThickness.Backlash.OuterTransverseBacklash =
                    BevelBacklash.ToOuterTransverseBacklashCalculationISO(
                        BevelToothType.Pinion,
                        toothThickness.ThicknessModificationCoefficient.Pinion,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        pitchConeParameters
                        );
            }
            // Mean normal conversion. It needs the mean normal module and pressure angle but
            // neither the spiral angle nor the pitch cone object.
            if (bevelTypeBacklashInput != BevelTypeBacklashInput.MeanNormalBacklash)
            {
                toothThickness.Backlash.MeanNormalBacklash =
                    BevelBacklash.ToMeanNormalBacklashCalculationISO(
                        BevelToothType.Pinion,
                        toothThickness.ThicknessModificationCoefficient.Pinion,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        basicData.MeanNormalPressureAngle
                        );
            }
            // Mean transverse conversion. Of the four forms, this is the last one to be filled.
            if (bevelTypeBacklashInput != BevelTypeBacklashInput.MeanTransverseBacklash)
            {
                toothThickness.Backlash.MeanTransverseBacklash =
                    BevelBacklash.ToMeanTransverseBacklashCalculationISO(
                        BevelToothType.Pinion,
                        toothThickness.ThicknessModificationCoefficient.Pinion,
                        profileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical,
                        pitchConeParameters.MeanNormalModule,
                        pitchConeParameters,
                        basicData.MeanNormalPressureAngle
                        );

            }

            // From here on the order is a dependency chain. The mean normal circular thickness
            // comes from the module, the profile shift, the pressure angle and the coefficient
            // found above. The transverse thickness, chordal thickness and chordal addendum are
            // all built on it.
            toothThickness.MeanNormalCircularToothThickness.Pinion =
                BevelToothThickness.MeanNormalCircularToothThicknessCalculationISO(
                    BevelToothType.Pinion,
                    pitchConeParameters.MeanNormalModule,
                    profileParameters.BevelToothProfileParametersDataTypeI.ProfileShiftCoefficient,
                    basicData.MeanNormalPressureAngle,
                    toothThickness.ThicknessModificationCoefficient.Pinion
                    );

            toothThickness.MeanNormalCircularToothThickness.Wheel =
                BevelToothThickness.MeanNormalCircularToothThicknessCalculationISO(
                    BevelToothType.Wheel,
                    pitchConeParameters.MeanNormalModule,
                    profileParameters.BevelToothProfileParametersDataTypeI.ProfileShiftCoefficient,
                    basicData.MeanNormalPressureAngle,
                    toothThickness.ThicknessModificationCoefficient.Wheel
                    );

            // Converts the normal circular thickness into the transverse section using each
            // member's own mean spiral angle. Pinion and wheel therefore use separate angles.
            toothThickness.MeanTransverseCircularThickness.Pinion =
                BevelToothThickness.MeanTransverseCircularThicknessCalculationISO(
                    pitchConeParameters.MeanSpiralAngle.Pinion,
                    toothThickness.MeanNormalCircularToothThickness.Pinion
                    );

            toothThickness.MeanTransverseCircularThickness.Wheel =
                BevelToothThickness.MeanTransverseCircularThicknessCalculationISO(
                    pitchConeParameters.MeanSpiralAngle.Wheel,
                    toothThickness.MeanNormalCircularToothThickness.Wheel
                    );

            // Mean normal diameter per member. It depends only on pitch cone data and the pressure
            // angle, but it must exist before the chordal values below read it.
            toothThickness.MeanNormalDiameter.Pinion =
                BevelToothThickness.MeanNormalDiameterCalculationISO(
                    BevelToothType.Pinion,
                    pitchConeParameters,
                    basicData.MeanNormalPressureAngle
                    );

            toothThickness.MeanNormalDiameter.Wheel =
                BevelToothThickness.MeanNormalDiameterCalculationISO(
                    BevelToothType.Wheel,
                    pitchConeParameters,
                    basicData.MeanNormalPressureAngle
                    );

            // Chordal thickness is the straight chord across the arc of the circular thickness on
            // the mean normal diameter. Both inputs must already be stored.
            toothThickness.MeanNormalChordalToothThickness.Pinion =
                BevelToothThickness.MeanNormalChordalToothThicknessCalculationISO(
                    toothThickness.MeanNormalCircularToothThickness.Pinion,
                    toothThickness.MeanNormalDiameter.Pinion
                    );

            toothThickness.MeanNormalChordalToothThickness.Wheel =
                BevelToothThickness.MeanNormalChordalToothThicknessCalculationISO(
                    toothThickness.MeanNormalCircularToothThickness.Wheel,
                    toothThickness.MeanNormalDiameter.Wheel
                    );

            // Chordal addendum combines the pitch angle and mean addendum with the same circular
            // thickness and diameter used for the chordal thickness. The two values therefore
            // refer to the same measuring point.
            toothThickness.MeanChordalAddendum.Pinion =
                BevelToothThickness.MeanChordalAddendumCalculationISO(
                    pitchConeParameters.PitchAngle.Pinion,
                    toothDepthAtCalculationPoint.MeanAddendum_ham.Pinion,
                    toothThickness.MeanNormalCircularToothThickness.Pinion,
                    toothThickness.MeanNormalDiameter.Pinion
                    );

            toothThickness.MeanChordalAddendum.Wheel =
                BevelToothThickness.MeanChordalAddendumCalculationISO(
                    pitchConeParameters.PitchAngle.Wheel,
                    toothDepthAtCalculationPoint.MeanAddendum_ham.Wheel,
                    toothThickness.MeanNormalCircularToothThickness.Wheel,
                    toothThickness.MeanNormalDiameter.Wheel
                    );
            // All four backlash forms are filled when the input type is one of the four handled
            // cases.
            return toothThickness;
        }

        /// <summary>
        /// Derives the pinion's outer and inner cone distances and pitch diameters, then the
        /// addendum and dedendum diameters at both ends of the face for both members, the axial
        /// distances from the crossing point to the crowns, and the pinion whole depth
        /// perpendicular to its root cone.
        /// </summary>
        private BevelRemainingDimensions CalculationBevelRemainingDimensions(BevelPitchConeParameters pitchConeParameters, BevelBasicData basicData,
            BevelRootAndFaceAngles rootAndFaceAngles, BevelFaceWidth faceWidth, BevelToothDepth toothDepth)
        {
            BevelRemainingDimensions remainingDimensions = new BevelRemainingDimensions();

            // Outer and inner cone distances are measured along the pitch cone from the mean cone
            // distance, using the face width portions outside and inside the calculation point.
            // Only the pinion gets them here.
            remainingDimensions.OuterPitchConeDistancePinion =
                BevelRemainingDimensions.OuterPitchConeDistancePinionCalculationISO(
                pitchConeParameters.MeanConeDistance.Pinion,
                faceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion);


            remainingDimensions.InnerPitchConeDistancePinion =
                BevelRemainingDimensions.InnerPitchConeDistancePinionCalculationISO(
                pitchConeParameters.MeanConeDistance.Pinion,
                faceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion);

            // The pinion's outer pitch diameter follows from its outer cone distance and pitch
            // angle, so it must come after the cone distance step.
            remainingDimensions.OuterPitchDiameterPinion =
                BevelRemainingDimensions.OuterPitchDiameterPinionCalculationISO(
                remainingDimensions.OuterPitchConeDistancePinion,
                pitchConeParameters.PitchAngle.Pinion);

            // The inner pitch diameter reuses the helper on BevelPitchConeParameters instead of
            // one on BevelRemainingDimensions. It takes the inner cone distance set above.
            remainingDimensions.InnerPitchDiameterPinion =
                BevelPitchConeParameters.InnerPitchDiameterCalculationISO(remainingDimensions.InnerPitchConeDistancePinion, pitchConeParameters.PitchAngle.Pinion);

            // Outer tip diameter: the pinion uses the outer pitch diameter just computed, together
            // with its pitch angle and outer addendum.
            remainingDimensions.OutsideDiameterOfAddendumDae.Pinion =
                BevelRemainingDimensions.OutsideDiameterOfAddendumDaeCalculationISO(remainingDimensions.OuterPitchDiameterPinion,
                pitchConeParameters.PitchAngle.Pinion,
                toothDepth.OuterAddendum.Pinion);


            // The wheel's outer and inner pitch diameters are not computed in this method. They
            // are read from pitchConeParameters, which already holds them.
            remainingDimensions.OutsideDiameterOfAddendumDae.Wheel =
                BevelRemainingDimensions.OutsideDiameterOfAddendumDaeCalculationISO(pitchConeParameters.OuterPitchDiameterWheel,
                pitchConeParameters.PitchAngle.Wheel,
                toothDepth.OuterAddendum.Wheel);


            // Outer root diameters use the same pitch diameters with the outer dedendum.
            remainingDimensions.OutsideDiameterOfDedendumDfe.Pinion =
                BevelRemainingDimensions.OutsideDiameterOfDedendumDfeCalculationISO(
                remainingDimensions.OuterPitchDiameterPinion,
                pitchConeParameters.PitchAngle.Pinion,
                toothDepth.OuterDedendum.Pinion);


            remainingDimensions.OutsideDiameterOfDedendumDfe.Wheel =
                BevelRemainingDimensions.OutsideDiameterOfDedendumDfeCalculationISO(
                pitchConeParameters.OuterPitchDiameterWheel,
                pitchConeParameters.PitchAngle.Wheel,
                toothDepth.OuterDedendum.Wheel);


            // The inner-end tip and root diameters mirror the outer-end ones, using the inner
            // pitch diameters and inner addendum and dedendum.
            remainingDimensions.InsideDiameterOfAddendumDai.Pinion =
                BevelRemainingDimensions.InsideDiameterOfAddendumDaiCalculationISO(
                remainingDimensions.InnerPitchDiameterPinion,
                pitchConeParameters.PitchAngle.Pinion,
                toothDepth.InnerAddendum.Pinion);


            remainingDimensions.InsideDiameterOfAddendumDai.Wheel =
                BevelRemainingDimensions.InsideDiameterOfAddendumDaiCalculationISO(
                pitchConeParameters.InnerPitchDiameterWheel,
                pitchConeParameters.PitchAngle.Wheel,
                toothDepth.InnerAddendum.Wheel);


            remainingDimensions.InsideDiameterOfDedendumDfi.Pinion =
                BevelRemainingDimensions.InsideDiameterOfDedendumDfiCalculationISO(
                remainingDimensions.InnerPitchDiameterPinion,
                pitchConeParameters.PitchAngle.Pinion,
                toothDepth.InnerDedendum.Pinion);


            remainingDimensions.InsideDiameterOfDedendumDfi.Wheel =
                BevelRemainingDimensions.InsideDiameterOfDedendumDfiCalculationISO(
                pitchConeParameters.InnerPitchDiameterWheel,
                pitchConeParameters.PitchAngle.Wheel,
                toothDepth.InnerDedendum.Wheel);

            // Axial distance from the crossing point to the outer crown. It starts from the
            // crossing-point-to-mean-point distance in basicData and uses the outer face width
            // part and outer addendum.
            remainingDimensions.CrossingPointToCrownAlongAxis.Pinion =
                BevelRemainingDimensions.CrossingPointToCrownAlongAxisCalculationISO(
                pitchConeParameters.PitchAngle.Pinion,
                basicData.CrossingPointToMeanPointAlongAxis.Pinion,
                faceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion,
                toothDepth.OuterAddendum.Pinion);


            remainingDimensions.CrossingPointToCrownAlongAxis.Wheel =
                BevelRemainingDimensions.CrossingPointToCrownAlongAxisCalculationISO(
                pitchConeParameters.PitchAngle.Wheel,
                basicData.CrossingPointToMeanPointAlongAxis.Wheel,
                faceWidth.FaceWidthFromCalculationPointToOutside_be.Wheel,
                toothDepth.OuterAddendum.Wheel);


            // Axial distance from the crossing point to the front (inner) crown, built the same
            // way from the inner face width part and inner addendum.
            remainingDimensions.CrossingPointToFrontCrownAlongAxis.Pinion =
                BevelRemainingDimensions.CrossingPointToFrontCrownAlongAxisCalculationISO(
                pitchConeParameters.PitchAngle.Pinion,
                basicData.CrossingPointToMeanPointAlongAxis.Pinion,
                faceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion,
                toothDepth.InnerAddendum.Pinion);


            remainingDimensions.CrossingPointToFrontCrownAlongAxis.Wheel =
                BevelRemainingDimensions.CrossingPointToFrontCrownAlongAxisCalculationISO(
                pitchConeParameters.PitchAngle.Wheel,
                basicData.CrossingPointToMeanPointAlongAxis.Wheel,
                faceWidth.FaceWidthFromCalculationPointToInside_bi.Wheel,
                toothDepth.InnerAddendum.Wheel);

            // Must run after CrossingPointToCrownAlongAxis.Pinion is set, because it reads that
            // value together with the root and face angles. It is computed for the pinion only.
            remainingDimensions.PinionWholeDepthPerpendicularToRootCone =
                BevelRemainingDimensions.PinionWholeDepthPerpendicularToRootConeCalculationISO(
                    rootAndFaceAngles,
                    remainingDimensions.CrossingPointToCrownAlongAxis.Pinion
                );


            return remainingDimensions;
        }

         /// <summary>
         /// Returns a newly constructed BevelGostCalculation; this method sets none of its fields.
         /// </summary>
         private BevelGostCalculation ZerolValueGost()
        {
            return new BevelGostCalculation();
        }

        /// <summary>
        /// Builds the GOST basic rack: pressure angle, addendum and radial clearance coefficients
        /// from standardized input, fillet radius coefficients, and three depth coefficients
        /// derived from them. Each derived coefficient reads values set earlier in this method.
        /// </summary>
        private BevelGostCalculation.BevelGostBasicRack CalculationBevelGostBasicRack(BevelTypeModelData typeModelData)
        {
            BevelGostCalculation.BevelGostBasicRack bevelGostBasicRack = new BevelGostCalculation.BevelGostBasicRack();
            
            // The pressure angle is cast to double and scaled by KoefPi. The result is stored as
            // the angle used in the depth formulas.
            bevelGostBasicRack.NormalPressureAngleRad = ((double)Data.StandardizedInput.PressureAngle) * KoefPi;

            bevelGostBasicRack.HaCoefficient = Data.StandardizedInput.Gost.HaCoefficient;

            bevelGostBasicRack.RadialGapCoefficient = Data.StandardizedInput.Gost.RadialGapCoefficient;

            // With a manual fillet radius type, the user's separate pinion and wheel values are
            // used. Otherwise a fixed value is chosen from the tooth form: 0.3 for straight teeth
            // and 0.25 for circular teeth.
            if (typeModelData.FilletRadiusCoefficientType == FilletRadiusCoefficientType.Manual)
            {
                bevelGostBasicRack.FilletRadiusCoefficient.Pinion = Data.StandardizedInput.Gost.FilletRadiusCoefficientPinion;

                bevelGostBasicRack.FilletRadiusCoefficient.Wheel = Data.StandardizedInput.Gost.FilletRadiusCoefficientWheel;
            }
            else
            {
                if (typeModelData.FormTypeGost == BevelToothFormTypeGost.Straight)
                {
                    bevelGostBasicRack.FilletRadiusCoefficient.Pinion = 0.3;

                    bevelGostBasicRack.FilletRadiusCoefficient.Wheel = 0.3;
                }
                else
                {
                    // If the tooth form is neither straight nor circle, this method assigns no
                    // fillet radius coefficients.
                    if (typeModelData.FormTypeGost == BevelToothFormTypeGost.Circle)
                    {
                        bevelGostBasicRack.FilletRadiusCoefficient.Pinion = 0.25;

                        bevelGostBasicRack.FilletRadiusCoefficient.Wheel = 0.25;
                    }
                }
            }

            // The dedendum coefficient depends only on the addendum and radial clearance
            // coefficients. It must be set before the Hi and HW coefficients, which both read it.
            bevelGostBasicRack.HfCoefficient = 
                BevelGostCalculation.BevelGostBasicRack.HfCoefficientCalcGost(
                    bevelGostBasicRack.HaCoefficient,
                    bevelGostBasicRack.RadialGapCoefficient
                );

            // Hi is computed per member because it includes that member's fillet radius
            // coefficient. It therefore has to follow the fillet assignment above.
            bevelGostBasicRack.HiCoefficient.Pinion =
                BevelGostCalculation.BevelGostBasicRack.HICoefficientCalcGost(
                    bevelGostBasicRack.NormalPressureAngleRad,
                    bevelGostBasicRack.HaCoefficient,
                    bevelGostBasicRack.HfCoefficient,
                    bevelGostBasicRack.FilletRadiusCoefficient.Pinion
                );

            bevelGostBasicRack.HiCoefficient.Wheel =
               BevelGostCalculation.BevelGostBasicRack.HICoefficientCalcGost(
                   bevelGostBasicRack.NormalPressureAngleRad,
                   bevelGostBasicRack.HaCoefficient,
                   bevelGostBasicRack.HfCoefficient,
                   bevelGostBasicRack.FilletRadiusCoefficient.Wheel
               );
            
            // HW is a single value shared by both members, built from the addendum, dedendum and
            // radial clearance coefficients.
            bevelGostBasicRack.HWCoefficient = 
                BevelGostCalculation.BevelGostBasicRack.HWCoefficientCalcGost(
                    bevelGostBasicRack.HaCoefficient,
                    bevelGostBasicRack.HfCoefficient,
                    bevelGostBasicRack.RadialGapCoefficient
                 );

            return bevelGostBasicRack;
        }

        /// <summary>
        /// Fills the GOST general parameters in this order: spiral angle, plane gear tooth number,
        /// pitch angles, equivalent tooth numbers, module and cone distance, W parameters (from a
        /// standard table or computed), the outer or mean counterpart of the given module, and
        /// finally the allowed face width limits. Most steps read fields set by earlier ones.
        /// </summary>
        private BevelGostCalculation.BevelGostGeneralParam CalculationBevelGostGneteralParam(BevelTypeModelData typeModelData, BevelGostCalculation.BevelGostBasicRack basicRack)
        {
            BevelGostCalculation.BevelGostGeneralParam bevelGostGeneralParam = new BevelGostCalculation.BevelGostGeneralParam();

            // Source of the standard GOST module list and W-parameter table used below.
            StandardValuesLoader standardValuesLoader = StandardValuesLoader.Instance;

            // The table path is taken only when this flag is not true.
            bool userModule = Data.GeometryCalcInput.UserModule;

            // Straight teeth have a zero mean spiral angle, whatever spiral angle was entered.
            // Other forms scale the input angle by KoefPi, and the result is later passed to
            // Math.Cos.
            if(typeModelData.FormTypeGost == BevelToothFormTypeGost.Straight)
            {
                bevelGostGeneralParam.MeanSpiraleAngle = 0.0;
            }
            else
            {
                bevelGostGeneralParam.MeanSpiraleAngle = Data.MainGearingInput.SpiralAngle * KoefPi;
            }

            // Kl scales the face width into the distance between the mean and outer cone sections,
            // as used for LeDimension below.
            bevelGostGeneralParam.CoefficientKl = Data.MainGearingInput.CoefficientKl;


            // The plane gear tooth number is derived from the shaft angle and both tooth counts.
            // Every module-to-cone-distance conversion below divides or multiplies by it, so it
            // must be set first.
            bevelGostGeneralParam.PlaneGearTeethNumber =
                BevelGostCalculation.BevelGostGeneralParam.PlaneGearTeethNumberCalc(typeModelData.ShaftAngle, typeModelData.TeethNumber);

            bevelGostGeneralParam.PitchAngle =
                BevelGostCalculation.BevelGostGeneralParam.CalcPitchAngle(typeModelData.ShaftAngle, typeModelData.TeethNumber);


            // The equivalent ratio needs the pitch angles just computed, and the pinion's
            // equivalent tooth number in turn needs that ratio.
            bevelGostGeneralParam.EquivalentConicRatio =
                BevelGostCalculation.BevelGostGeneralParam.EquivalentRatioCalc(typeModelData.GearRatio, bevelGostGeneralParam.PitchAngle);

            bevelGostGeneralParam.EquivalentConicTeethNumberPinion =
                BevelGostCalculation.BevelGostGeneralParam.EquivalentConicTeethNumberPinionCalc(
                    bevelGostGeneralParam.EquivalentConicRatio,
                    typeModelData.TeethNumber.Pinion,
                    bevelGostGeneralParam.PitchAngle.Pinion
                );

            // For mean module types the user gives either the module itself or the mean cone
            // distance, and the other value is derived. For example, a mean cone distance of 50
            // with a zero spiral angle and a plane gear tooth number of 25 gives a module of
            // 2·50·1/25 = 4.
            if (typeModelData.ModuleType == BevelModuleType.MeanNormal ||
                typeModelData.ModuleType == BevelModuleType.MeanTransverse)
            {
                if (typeModelData.ModDiamType == ModuleDiameterType.Module)
                {
                    bevelGostGeneralParam.MeanNormalModule = typeModelData.Module;

                    bevelGostGeneralParam.MeanConeDistance =
                        BevelGostCalculation.BevelGostGeneralParam.MeanConeDisatnceByNormalModule(
                            bevelGostGeneralParam.MeanNormalModule,
                            bevelGostGeneralParam.MeanSpiraleAngle,
                            bevelGostGeneralParam.PlaneGearTeethNumber
                        );
                }

                if (typeModelData.ModDiamType == ModuleDiameterType.ConeDistance)
                {
                    bevelGostGeneralParam.MeanConeDistance = typeModelData.ConeDistance;

                    // This inverts the helper used in the Module branch: m = 2·Rm·cos β / zc.
                    bevelGostGeneralParam.MeanNormalModule =
                        (2.0 * bevelGostGeneralParam.MeanConeDistance * System.Math.Cos(bevelGostGeneralParam.MeanSpiraleAngle)) /
                        (bevelGostGeneralParam.PlaneGearTeethNumber);
                }
            }

            // For an outer transverse module the user gives the module, a diameter or the outer
            // cone distance. The other two inputs are turned into the module, and the cone
            // distance is then derived from it.
            if (typeModelData.ModuleType == BevelModuleType.OuterTransverce)
            {
                if (typeModelData.ModDiamType == ModuleDiameterType.Module ||
                    typeModelData.ModDiamType == ModuleDiameterType.Diameter
                    )
                {
                    if (typeModelData.ModDiamType == ModuleDiameterType.Module)
                    {
                        bevelGostGeneralParam.OuterTransverseModule = typeModelData.Module;
                    }
                    if (typeModelData.ModDiamType == ModuleDiameterType.Diameter)
                    {
                        // The entered diameter is divided by the wheel's tooth count to get the
                        // outer transverse module. For example, 120 over 40 teeth gives 3.
                        bevelGostGeneralParam.OuterTransverseModule = typeModelData.Diameter / typeModelData.TeethNumber.Wheel;
                    }

                    bevelGostGeneralParam.OuterConeDistance =
                        BevelGostCalculation.BevelGostGeneralParam.OuterConeDisatnceByOuterTransverseModule(
                            bevelGostGeneralParam.OuterTransverseModule,
                            bevelGostGeneralParam.PlaneGearTeethNumber
                        );
                }

                if (typeModelData.ModDiamType == ModuleDiameterType.ConeDistance)
                {
                    bevelGostGeneralParam.OuterConeDistance = typeModelData.ConeDistance;

                    // This inverts the cone distance helper without a spiral angle term: me = 2·Re
                    // / zc.
                    bevelGostGeneralParam.OuterTransverseModule =
                        (2.0 * bevelGostGeneralParam.OuterConeDistance) /
                        (bevelGostGeneralParam.PlaneGearTeethNumber);
                }
            }

            // The face width value is taken directly from input. Its allowed range is computed at
            // the end of this method and is not enforced here.
            bevelGostGeneralParam.FaceWidth.Value = Data.MainGearingInput.GearDepth;

            bevelGostGeneralParam.CutterHeadDiameter = Data.ToolInput.GostCutterHeadDiameter;

            bevelGostGeneralParam.OffsetCoefPinion = Data.MainGearingInput.OffsetCoefPinionGost;

            // Table lookup applies only to circular teeth given by table with a mean normal module
            // and no user module. This branch requires a mean normal module type, so
            // MeanNormalModule has already been set above before FindModuleIndex reads it.
            if (typeModelData.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.ByTable &&
                typeModelData.FormTypeGost == BevelToothFormTypeGost.Circle &&
                typeModelData.ModuleType == BevelModuleType.MeanNormal &&
                userModule != true
                )
            { 
                // In the table case the initial pinion thickness correction is forced to 0.0, and
                // the entered correction coefficient is ignored.
                bevelGostGeneralParam.ThicknessCorrectiontCoefPinionInitial = 0.0;

                // The module's index in the standard module list selects one row of the
                // W-parameter table.
                int index =
                    BevelGostCalculation.BevelGostGeneralParam.FindModuleIndex(
                        bevelGostGeneralParam.MeanNormalModule,
                        standardValuesLoader.BevelModulesGost19326
                    );

                // Columns 0, 1 and 2 of that row give the pinion thickness correction, the wheel
                // cutter W parameter and the Δhf parameter.
                bevelGostGeneralParam.WParameters.ThicknessCorrectiontCoefPinion = standardValuesLoader.BevelParameterWGost19236[index, 0];

                bevelGostGeneralParam.WParameters.WheelCutterWParameter = standardValuesLoader.BevelParameterWGost19236[index, 1];

                bevelGostGeneralParam.WParameters.DeltaHfParameter = standardValuesLoader.BevelParameterWGost19236[index, 2];
            }
            else
            {
                // Outside the table case, the entered correction coefficient is used. The W
                // parameters are computed from the cutter calculation type, the basic rack, the
                // raw module input, the spiral angle, the plane gear tooth number, the face width,
                // Kl and the entered cutter W value. The same standard table is passed in as well.
                bevelGostGeneralParam.ThicknessCorrectiontCoefPinionInitial = Data.MainGearingInput.ThicknessCorrectionCoefPinion;

                bevelGostGeneralParam.WParameters =
                    BevelGostCalculation.BevelGostGeneralParam.WheelCutterWParameterNonTable(
                        typeModelData.WheelCutterCalcTypeGost,
                        typeModelData.ModuleType,
                        basicRack,
                        typeModelData.Module,
                        bevelGostGeneralParam.MeanSpiraleAngle,
                        bevelGostGeneralParam.PlaneGearTeethNumber,
                        bevelGostGeneralParam.FaceWidth.Value,
                        bevelGostGeneralParam.ThicknessCorrectiontCoefPinionInitial,
                        Data.ToolInput.GostWheelCutterWParameter,
                        bevelGostGeneralParam.CoefficientKl,
                        standardValuesLoader.BevelParameterWGost19236
                    );
            }

            // Completes the module pair. Mean module types derive the outer cone distance and
            // outer transverse module, while the outer transverse type derives the mean normal
            // module and mean cone distance.
            if (typeModelData.ModuleType == BevelModuleType.MeanNormal ||
                typeModelData.ModuleType == BevelModuleType.MeanTransverse)
            {
                // Le = 0.5·Kl·b. For example, Kl = 1 and b = 20 give Le = 10, so a mean cone
                // distance of 50 yields an outer cone distance of 60.
                bevelGostGeneralParam.LeDimension = 0.5 * bevelGostGeneralParam.CoefficientKl * bevelGostGeneralParam.FaceWidth.Value;

                bevelGostGeneralParam.OuterConeDistance = bevelGostGeneralParam.MeanConeDistance + bevelGostGeneralParam.LeDimension;

                bevelGostGeneralParam.OuterTransverseModule =
                    BevelGostCalculation.BevelGostGeneralParam.OuterTransverseModuleCalc(
                        bevelGostGeneralParam.PlaneGearTeethNumber,
                        bevelGostGeneralParam.OuterConeDistance
                    );
            }
            else
            { 
                if(typeModelData.ModuleType == BevelModuleType.OuterTransverce)
                { 
                    // The mean normal module is derived from the outer transverse module using the
                    // spiral angle, plane gear tooth number, face width and Kl.
                    bevelGostGeneralParam.MeanNormalModule =
                        BevelGostCalculation.BevelGostGeneralParam.MeanNormalModuleCalc(
                            bevelGostGeneralParam.MeanSpiraleAngle,
                            bevelGostGeneralParam.PlaneGearTeethNumber,
                            bevelGostGeneralParam.FaceWidth.Value,
                            bevelGostGeneralParam.OuterTransverseModule,
                            bevelGostGeneralParam.CoefficientKl
                        );

                    // Rm = mn·zc / (2·cos β), the inverse of the relation used for mean module
                    // input.
                    bevelGostGeneralParam.MeanConeDistance =
                        (bevelGostGeneralParam.MeanNormalModule * bevelGostGeneralParam.PlaneGearTeethNumber) /
                        (2.0 * System.Math.Cos(bevelGostGeneralParam.MeanSpiraleAngle));

                    // Here Le is obtained as the difference of the two cone distances instead of
                    // from Kl and the face width.
                    bevelGostGeneralParam.LeDimension = bevelGostGeneralParam.OuterConeDistance - bevelGostGeneralParam.MeanConeDistance;
                }
            }
            // These three locals are assigned on every path before use: in the straight branch, or
            // in one of the four combinations of the spiral branch.
            double faceWidthByConeDistance;
            double faceWidthByModule;
            double upperLimit;


            // For straight teeth the upper face width limit is the smaller of 0.3·Re and 10·me,
            // rounded to a whole number and at least 1.0. For example, Re = 100 and me = 4 give 30
            // and 40, so the limit is 30.
            if (typeModelData.FormTypeGost == BevelToothFormTypeGost.Straight)
            {
                faceWidthByConeDistance = 0.3 * bevelGostGeneralParam.OuterConeDistance;

                faceWidthByModule = 10.0 * bevelGostGeneralParam.OuterTransverseModule;

                upperLimit = System.Math.Round(faceWidthByConeDistance);

                // The unrounded values are compared, and only the chosen one is rounded.
                // Math.Round uses round-half-to-even by default, so 12.5 becomes 12.
                if(faceWidthByModule < faceWidthByConeDistance)
                {
                    upperLimit = System.Math.Round(faceWidthByModule);
                }

                if(upperLimit < 1.0)
                {
                    upperLimit = 1.0;
                }

                bevelGostGeneralParam.FaceWidth.UpperLimit = upperLimit;

                bevelGostGeneralParam.FaceWidth.LowerLimit = 1.0;
            }
            else
            {
                // Only the outer transverse module type bases the limit on outer values. Both mean
                // types use the mean cone distance and mean normal module.
                bool meanOrNormalType = true;
                if(typeModelData.ModuleType == BevelModuleType.OuterTransverce)
                {
                    meanOrNormalType = false;
                }

                // Narrower factors apply when the spiral angle, divided back by KoefPi, is below
                // 20, when the mean normal module is at most 2, or when the taper form is FormIII.
                // The factors are 0.3·Rm and 12·mn for mean input, or 0.25·Re and 8·me for outer
                // input. Otherwise the wider factors 0.35/14 or 0.3/10 are used.
                if(bevelGostGeneralParam.MeanSpiraleAngle / KoefPi < 20.0 ||
                    bevelGostGeneralParam.MeanNormalModule <= 2.0 ||
                    typeModelData.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormIII
                    )
                {
                    if(meanOrNormalType)
                    {
                        faceWidthByConeDistance = 0.3 * bevelGostGeneralParam.MeanConeDistance;
                        faceWidthByModule = 12.0 * bevelGostGeneralParam.MeanNormalModule;
                    }
                    else
                    {
                        faceWidthByConeDistance = 0.25 * bevelGostGeneralParam.OuterConeDistance;
                        faceWidthByModule = 8 * bevelGostGeneralParam.OuterTransverseModule;
                    }
                }
                else
                {
                    if (meanOrNormalType)
                    {
                        faceWidthByConeDistance = 0.35 * bevelGostGeneralParam.MeanConeDistance;
                        faceWidthByModule = 14.0 * bevelGostGeneralParam.MeanNormalModule;
                    }
                    else
                    {
                        faceWidthByConeDistance = 0.3 * bevelGostGeneralParam.OuterConeDistance;
                        faceWidthByModule = 10 * bevelGostGeneralParam.OuterTransverseModule;
                    }
                }

                // The upper limit is the smaller of the two candidates. For example, Rm = 60 and
                // mn = 3 in the wide case give 21 and 42, so the limit is 21.
                upperLimit = faceWidthByConeDistance;

                if(faceWidthByModule < faceWidthByConeDistance)
                {
                    upperLimit = faceWidthByModule;
                }

                // For modules above 1 the limit is rounded to a whole number with a lower bound of
                // 1.0. For smaller modules it is rounded to the nearest 0.5 with both bounds at
                // least 0.5; unlike the straight branch, this branch applies no minimum of 1.0.
                if(bevelGostGeneralParam.MeanNormalModule > 1.0)
                {
                    bevelGostGeneralParam.FaceWidth.UpperLimit = System.Math.Round(upperLimit);

                    bevelGostGeneralParam.FaceWidth.LowerLimit = 1.0;
                }
                else
                {
                    // Dividing by 0.5, rounding and multiplying back snaps to a 0.5 step. For
                    // example, 3.3 gives 6.6, which rounds to 7 and becomes 3.5.
                    bevelGostGeneralParam.FaceWidth.UpperLimit = System.Math.Round(upperLimit / 0.5) * 0.5;

                    if(bevelGostGeneralParam.FaceWidth.UpperLimit < 0.5)
                    {
                        bevelGostGeneralParam.FaceWidth.UpperLimit = 0.5;
                    }

                    bevelGostGeneralParam.FaceWidth.LowerLimit = 0.5;
                }
            }

            // Marks the computed range as a less-or-equal condition on the face width value. The
            // check itself is not performed in this method.
            bevelGostGeneralParam.FaceWidth.LimitCondition = LimitCondition.LessOrEqual;

            return bevelGostGeneralParam;
        }

    }

}
