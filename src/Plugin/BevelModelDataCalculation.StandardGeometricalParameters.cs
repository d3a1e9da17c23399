/*
 * Builds one BevelStandardGeometricalParameters result for a bevel gear pair from whichever
 * calculation standard the model selects: ISO 23509, DIN 3971 or GOST. The ISO branch reads the
 * many intermediate ISO result objects passed in. The GOST and DIN branches read their own
 * calculation objects and zero the hypoid and ISO-only fields. After the branch, shared code fills
 * the measuring-section ranges, the power, torque and speed of both gears, the mesh forces, the
 * accuracy thickness and backlash limits, a thickness copy shifted by the chosen tolerance
 * deviation, and optional axial offsets. Many steps read fields written earlier on the same result
 * object, so the order of the assignments matters.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal partial class BevelModelDataCalculation
    {
        /// <summary>
        /// Creates and returns a new result on each call. Which inputs are read depends on
        /// typeModelData.StadardType. The ISO branch reads the ISO intermediate objects and
        /// cutterParameters, the GOST branch reads bevelGostCalculation, and the DIN branch reads
        /// bevelDinCalculation. typeModelData is read throughout. thicknessNormalDeviations is read
        /// only when a non-nominal tolerance case is chosen, and the class's Data member supplies
        /// the checked-section and axial positioning inputs near the end. For a standard value that
        /// matches none of the three branches, only the shared tail runs, and it works on whatever
        /// the constructor left in the object.
        /// </summary>
        private BevelStandardGeometricalParameters CalculationBevelStandardGeometricalParameters(BevelTypeModelData typeModelData,
            BevelPitchConeParameters pitchConeParameters,
            BevelBasicData basicData,
            BevelToothThickness toothThickness,
            BevelFaceWidth faceWidth,
            BevelRootAndFaceAngles rootAndFaceAngles,
            BevelInnerAndOuterSpiralAngles innerAndOuterSpiralAngles,
            BevelRemainingDimensions remainingDimensions,
            BevelToothDepth toothDepth,
            BevelToothDepthAtCalculationPoint depthAtCalculationPoint,
            BevelToothProfileParameters toothProfileParameters,
            BevelCutterParameters cutterParameters,
            BevelGostCalculation bevelGostCalculation,
            BevelDinCalculation bevelDinCalculation,
            BevelMeanNormalCircularToothThicknessDeviations thicknessNormalDeviations)
        {
            // Every field that a branch below does not assign keeps the value given by the
            // BevelStandardGeometricalParameters constructor. For example, the GOST and DIN
            // branches leave the spiral angles untouched for tooth forms they do not list, and the
            // power block leaves Power alone for an unlisted input type.
            BevelStandardGeometricalParameters standardGeometricalParameters = new BevelStandardGeometricalParameters();

            // IsStraightTooth is raised by three separate checks, one per standard, and each check
            // reads that standard's own form enum: FormType, FormTypeDin or FormTypeGost. These
            // checks only set the flag to true and never clear it. Near the end the flag
            // suppresses the rotation-direction text, which is produced only for non-straight
            // teeth.
            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509 && typeModelData.FormType == BevelToothFormType.Straight)
            {
                standardGeometricalParameters.IsStraightTooth = true;
            }

            if (typeModelData.StadardType == Bevel.CalcStandard.Din3971 && typeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
            {
                standardGeometricalParameters.IsStraightTooth = true;
            }

            if (typeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73 && typeModelData.FormTypeGost == BevelToothFormTypeGost.Straight)
            {
                standardGeometricalParameters.IsStraightTooth = true;
            }

            // IsHypoid is raised only for the ISO hypoid form, and neither the GOST nor the DIN
            // path sets it. For an ISO hypoid pair the force and rotation-direction block near the
            // end is skipped entirely, so those Power fields keep their constructed values.
            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509 && typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                standardGeometricalParameters.IsHypoid = true;
            }

            // The gear ratio is copied for every standard. It is used again later to turn pinion
            // speed into wheel speed (division) and back (multiplication) in the load-object swap.
            standardGeometricalParameters.GearRatio = typeModelData.GearRatio;
            standardGeometricalParameters.TeethNumber = typeModelData.TeethNumber;

            // In the ISO branch most values are copied directly from earlier ISO steps.
            // Pinion-side diameters and cone distances come from remainingDimensions and
            // wheel-side ones from pitchConeParameters. The cone distances written here are read
            // later in this branch by the oblique spiral angle formula, the ISO thickness call and
            // the hypoid boundary calculation, so they must be assigned first.
            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                standardGeometricalParameters.FaceWidth = faceWidth.FaceWidth_b;
                standardGeometricalParameters.Diameters.InnerPitchDiameter.Pinion = remainingDimensions.InnerPitchDiameterPinion;
                standardGeometricalParameters.Diameters.InnerPitchDiameter.Wheel = pitchConeParameters.InnerPitchDiameterWheel;
                standardGeometricalParameters.Diameters.InsideDiameterOfAddendumDai = remainingDimensions.InsideDiameterOfAddendumDai;
                standardGeometricalParameters.Diameters.InsideDiameterOfDedendumDfi = remainingDimensions.InsideDiameterOfDedendumDfi;
                standardGeometricalParameters.Diameters.MeanPitchDiameter = pitchConeParameters.MeanPitchDiameter;
                standardGeometricalParameters.Diameters.OuterPitchDiameter.Pinion = remainingDimensions.OuterPitchDiameterPinion;
                standardGeometricalParameters.Diameters.OuterPitchDiameter.Wheel = pitchConeParameters.OuterPitchDiameterWheel;
                standardGeometricalParameters.Diameters.OutsideDiameterOfAddendumDae = remainingDimensions.OutsideDiameterOfAddendumDae;
                standardGeometricalParameters.Diameters.OutsideDiameterOfDedendumDfe = remainingDimensions.OutsideDiameterOfDedendumDfe;

                // Inner pitch cone distance is assigned per member from two sources. The pinion
                // value comes from remainingDimensions, because for hypoid pairs pinion and wheel
                // cone distances differ. The boundary-point distances Re21 and Ri21 are copied for
                // every ISO form, while the hypoid-only fields further down are computed
                // separately.
                standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel = pitchConeParameters.InnerPitchConeDistanceWheel;
                standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion = remainingDimensions.InnerPitchConeDistancePinion;
                standardGeometricalParameters.ConeDistance.MeanPitchConeDistance = pitchConeParameters.MeanConeDistance;
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion = remainingDimensions.OuterPitchConeDistancePinion;
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel = pitchConeParameters.OuterPitchConeDistanceWheel;
                standardGeometricalParameters.ConeDistance.OuterWheelConeDistanceOfPinionBoundaryPoint_Re21 = innerAndOuterSpiralAngles.AdditionalParameters.OuterWheelConeDistanceOfPinionBoundaryPoint_Re21;
                standardGeometricalParameters.ConeDistance.InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21 = innerAndOuterSpiralAngles.AdditionalParameters.InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21;

                // Axial dimensions from the crossing point are filled only here. GOST and DIN set
                // them to zero because their calculations provide no crossing-point geometry.
                standardGeometricalParameters.Dimensions.CrossingPointToCrownAlongAxis = remainingDimensions.CrossingPointToCrownAlongAxis;
                standardGeometricalParameters.Dimensions.CrossingPointToFrontCrownAlongAxis = remainingDimensions.CrossingPointToFrontCrownAlongAxis;
                standardGeometricalParameters.Depth.OuterWholeDepth = toothDepth.OuterWholeDepth;
                standardGeometricalParameters.Depth.InnerWholeDepth = toothDepth.InnerWholeDepth;
                // depthAtCalculationPoint supplies a single mean whole depth, so pinion and wheel
                // get the same value in ISO. GOST and DIN instead sum addendum and dedendum
                // separately for each member.
                standardGeometricalParameters.Depth.MeanWholeDepth.Pinion = depthAtCalculationPoint.MeanWholeDepth;
                standardGeometricalParameters.Depth.MeanWholeDepth.Wheel = depthAtCalculationPoint.MeanWholeDepth;
                standardGeometricalParameters.Depth.InnerAddendum = toothDepth.InnerAddendum;
                standardGeometricalParameters.Depth.InnerDedendum = toothDepth.InnerDedendum;
                standardGeometricalParameters.Depth.OuterAddendum = toothDepth.OuterAddendum;
                standardGeometricalParameters.Depth.OuterDedendum = toothDepth.OuterDedendum;
                standardGeometricalParameters.Depth.MeanAddendum = depthAtCalculationPoint.MeanAddendum_ham;
                standardGeometricalParameters.Depth.MeanDedendum = depthAtCalculationPoint.MeanDedendum_hfm;
                standardGeometricalParameters.Depth.MeanWorkingDepth = depthAtCalculationPoint.MeanWorkingDepth_hmw;
                standardGeometricalParameters.Depth.Clearance = depthAtCalculationPoint.Clearance_c;
                // The face width is split at the calculation point into an inner part (bi) and an
                // outer part (be). In GOST and DIN the same split is derived instead from the cone
                // distances.
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToInside = faceWidth.FaceWidthFromCalculationPointToInside_bi;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToOutside = faceWidth.FaceWidthFromCalculationPointToOutside_be;
                standardGeometricalParameters.Depth.AddendumFactor = toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor;
                standardGeometricalParameters.Depth.DedendumFactor = toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearDedendumFactor;
                // The clearance factor is not taken from an input. It is the clearance divided
                // back by the mean normal module. For example, a clearance of 1.0 with module 4.0
                // gives 0.25. A zero module would make this an infinite or NaN value.
                standardGeometricalParameters.Depth.ClearanceFactor = standardGeometricalParameters.Depth.Clearance / pitchConeParameters.MeanNormalModule;

                standardGeometricalParameters.Angles.AddendumAngle = rootAndFaceAngles.AddendumAngle_thetaa;
                standardGeometricalParameters.Angles.DedendumAngle = rootAndFaceAngles.DedendumAngle_thetaf;
                standardGeometricalParameters.Angles.FaceAngle = rootAndFaceAngles.FaceAngle_deltaa;
                standardGeometricalParameters.Angles.RootAngle = rootAndFaceAngles.RootAngle_deltaf;
                standardGeometricalParameters.Angles.EffectivePressureAngle = basicData.EffectivePressureAngle;
                standardGeometricalParameters.Angles.GeneratedNormalPressureAngle = basicData.GeneratedNormalPressureAngle;

                // Spiral angles at the inner, mean and outer sections depend on the ISO tooth
                // form. Straight teeth get zero everywhere. Oblique teeth derive inner and outer
                // angles from the mean angle and the cone distances. Constant-angle helical teeth
                // repeat the mean angle. Every other form, spiral or hypoid included, takes the
                // angles computed by the earlier ISO spiral-angle step.
                if (typeModelData.FormType == BevelToothFormType.Straight)
                {
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = 0;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = 0;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = 0;
                }
                else if (typeModelData.FormType == BevelToothFormType.Oblique)
                {
                    // For oblique teeth, ObliqueSpiraleAngleCalc receives the mean cone distance,
                    // the cone distance at the target section and the mean spiral angle. The cone
                    // distances read here were written a few lines earlier, so these calls must
                    // stay after the cone-distance block.
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                         standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, 
                         standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion, 
                         pitchConeParameters.MeanSpiralAngle.Pinion);

                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = pitchConeParameters.MeanSpiralAngle.Pinion;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, 
                        standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion,
                        pitchConeParameters.MeanSpiralAngle.Pinion);

                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, 
                        standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel, 
                        pitchConeParameters.MeanSpiralAngle.Wheel);

                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = pitchConeParameters.MeanSpiralAngle.Wheel;

                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, 
                        standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, 
                        pitchConeParameters.MeanSpiralAngle.Wheel);
                }
                else if (typeModelData.FormType == BevelToothFormType.HelicalConstAngle)
                {
                    // With a constant helix angle the angle does not change along the face, so the
                    // inner, mean and outer values for each member all equal that member's mean
                    // spiral angle from pitchConeParameters.
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = pitchConeParameters.MeanSpiralAngle.Pinion;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = pitchConeParameters.MeanSpiralAngle.Pinion;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = pitchConeParameters.MeanSpiralAngle.Pinion;
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = pitchConeParameters.MeanSpiralAngle.Wheel;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = pitchConeParameters.MeanSpiralAngle.Wheel;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = pitchConeParameters.MeanSpiralAngle.Wheel;
                }
                else
                {
                    // Here whole pinion/wheel pair objects are assigned rather than single
                    // members. The inner and outer angles come from the earlier ISO inner/outer
                    // spiral angle result, and the mean angle comes from pitchConeParameters.
                    standardGeometricalParameters.Angles.InnerSpiralAngle = innerAndOuterSpiralAngles.InnerSpiralAngle;
                    standardGeometricalParameters.Angles.MeanSpiralAngle = pitchConeParameters.MeanSpiralAngle;
                    standardGeometricalParameters.Angles.OuterSpiralAngle = innerAndOuterSpiralAngles.OuterSpiralAngle;
                }

                // These angles are copied for every ISO form. ShaftAngleDeparture comes from
                // pitchConeParameters, whereas GOST and DIN compute it as the shaft angle minus
                // π/2.
                standardGeometricalParameters.Angles.MeanNormalPressureAngle = basicData.MeanNormalPressureAngle;
                standardGeometricalParameters.Angles.PitchAngle = pitchConeParameters.PitchAngle;
                standardGeometricalParameters.Angles.ShaftAngle = typeModelData.ShaftAngle;
                standardGeometricalParameters.Angles.ShaftAngleDeparture = pitchConeParameters.ShaftAngleDeparture;
                standardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide = bevelToothProfileParameters.NominalDesignPressureAngle.DriveSide;
                standardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide = bevelToothProfileParameters.NominalDesignPressureAngle.CoastSide;
                standardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide = basicData.EffectivePressureAngle.DriveSide;
                standardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide = basicData.EffectivePressureAngle.CoastSide;
                standardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide = basicData.GeneratedNormalPressureAngle.DriveSide;
                standardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide = basicData.GeneratedNormalPressureAngle.CoastSide;
                // The limit pressure angle and the pinion offset angles at the boundary points are
                // ISO-specific. GOST and DIN set alpha lim to zero and never write the zeta
                // boundary angles.
                standardGeometricalParameters.Angles.LimitPressureAngle_alfaLim = basicData.LimitPressureAngle;
                standardGeometricalParameters.Angles.OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21
                    = innerAndOuterSpiralAngles.AdditionalParameters.OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21;
                standardGeometricalParameters.Angles.InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21
                    = innerAndOuterSpiralAngles.AdditionalParameters.InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21;
                // Module block. The mean normal module and the wheel's mean transverse module are
                // copied directly, and the pinion value depends on whether the pair is hypoid.
                standardGeometricalParameters.Module.MeanNormalModule = pitchConeParameters.MeanNormalModule;
                standardGeometricalParameters.Module.MeanTransverseModule.Wheel = pitchConeParameters.MeanTransverseModule.Wheel;

                // A hypoid pinion has its own spiral angle, so its transverse module is derived
                // from the normal module. For example, mn = 4.0 and a pinion mean spiral angle of
                // 35° (cos ≈ 0.819) give 4.0 / 0.819 ≈ 4.88. Non-hypoid pairs share one transverse
                // module.
                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    standardGeometricalParameters.Module.MeanTransverseModule.Pinion = standardGeometricalParameters.Module.MeanNormalModule
                        / Math.Cos(standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion);
                }
                else
                {
                    standardGeometricalParameters.Module.MeanTransverseModule.Pinion = standardGeometricalParameters.Module.MeanTransverseModule.Wheel;
                }

                // The outer normal module is derived from the wheel's outer transverse module and
                // outer spiral angle. For example, 5.0 × cos 30° ≈ 4.33. It depends on
                // OuterSpiralAngle, which was assigned in the form-type branch above, so that
                // branch must come first.
                standardGeometricalParameters.Module.OuterNormalModule = pitchConeParameters.OuterTransverseModule.Wheel
                    * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel);
                standardGeometricalParameters.Module.OuterTransverseModule.Wheel = pitchConeParameters.OuterTransverseModule.Wheel;

                // Hypoid pinion outer transverse module divides the outer normal module by the
                // pinion's outer spiral angle cosine. For example, 4.33 / cos 40° ≈ 4.33 / 0.766 ≈
                // 5.65. For other forms the pinion reuses the wheel value.
                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    standardGeometricalParameters.Module.OuterTransverseModule.Pinion = standardGeometricalParameters.Module.OuterNormalModule
                        / Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion);
                }
                else
                {
                    standardGeometricalParameters.Module.OuterTransverseModule.Pinion = standardGeometricalParameters.Module.OuterTransverseModule.Wheel;
                }

                // Backlash is taken as a whole object from the ISO tooth thickness step. Its
                // MeanTransverseBacklash is passed into the outer thickness calculations below.
                standardGeometricalParameters.Thickness.Backlash = toothThickness.Backlash;
                // ISO uses a single profile shift coefficient, and the wheel gets its negative.
                // For example, a pinion shift of 0.30 gives a wheel shift of −0.30. GOST follows
                // the same rule, while DIN copies both members independently.
                standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion =
                    toothProfileParameters.BevelToothProfileParametersDataTypeI.ProfileShiftCoefficient;
                standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel =
                    -standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion;
                // The theoretical thickness modification coefficient comes from the profile data.
                // The per-member ISO coefficients come from the tooth thickness step. The
                // theoretical one feeds the outer thickness calls here and, at the end, the
                // backlash-driven thickness limits.
                standardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical
                    = toothProfileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical;
                standardGeometricalParameters.Thickness.ThicknessModificationCoefficientIso.Pinion = toothThickness.ThicknessModificationCoefficient.Pinion;
                standardGeometricalParameters.Thickness.ThicknessModificationCoefficientIso.Wheel = toothThickness.ThicknessModificationCoefficient.Wheel;
                standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness = toothThickness.MeanNormalCircularToothThickness;
                standardGeometricalParameters.Thickness.MeanTransverseCircularThickness = toothThickness.MeanTransverseCircularThickness;
                // The outer normal circular thickness is not copied but recomputed for the outer
                // section. The call receives the partly filled result object itself plus the shift
                // and modification coefficients, the mean normal pressure angle, the outer cone
                // distances and outer spiral angles, the mean transverse backlash, and a
                // transverse scale derived from the outer versus mean cone distance. Everything it
                // reads must already be assigned, so this call must follow the module, angle and
                // backlash blocks.
                standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Pinion =
                    BevelCircularConeChordParametersCalc.CurrentNormalCircularToothThicknessCalculationISO(
                        standardGeometricalParameters, BevelToothType.Pinion,
                        standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion,
                        standardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical,
                        standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                        standardGeometricalParameters.ConeDistance.OuterPitchConeDistance,
                        standardGeometricalParameters.Angles.OuterSpiralAngle,
                        standardGeometricalParameters.Thickness.Backlash.MeanTransverseBacklash,
                        BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(
                            standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion,
                            standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion));

                // The wheel call mirrors the pinion call. It uses the wheel's negated shift
                // coefficient and the wheel's outer and mean cone distances for the scale, while
                // the pressure angle, backlash and theoretical coefficient are shared.
                standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Wheel =
                   BevelCircularConeChordParametersCalc.CurrentNormalCircularToothThicknessCalculationISO(
                       standardGeometricalParameters, BevelToothType.Wheel,
                       standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel,
                       standardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical,
                       standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                       standardGeometricalParameters.ConeDistance.OuterPitchConeDistance,
                       standardGeometricalParameters.Angles.OuterSpiralAngle,
                       standardGeometricalParameters.Thickness.Backlash.MeanTransverseBacklash,
                       BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(
                           standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                           standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel));

                // The outer transverse thickness follows from the outer normal thickness and the
                // outer spiral angle. For example, 6.0 / cos 30° ≈ 6.93. For straight teeth the
                // cosine is 1, so both values are equal.
                standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion =
                    standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Pinion /
                    Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion);

                standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel =
                    standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Wheel /
                    Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel);

                // The ISO cutter parameters and the hypoid offset angles are copied for every ISO
                // form, not only hypoid. For non-hypoid forms they hold whatever
                // pitchConeParameters.ByHypoid contains. The zetamp copied here is read again
                // later when computing the wheel's checked section.
                standardGeometricalParameters.ToolIso = cutterParameters;
                standardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam = 
                    pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam;
                standardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp = 
                    pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp;
                standardGeometricalParameters.SpecialGeneralParamIso.OffsetInPitchPlane = 
                    pitchConeParameters.ByHypoid.OffsetInPitchPlane_ap;
                standardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleWheel_eta = 
                    pitchConeParameters.ByHypoid.OffsetAngleWheel_eta;

                // Hypoid summary data is filled for every ISO form. The wheel pitch angle and
                // shaft angle are read back from the Angles block above, so that block must run
                // first.
                standardGeometricalParameters.Hypoid.InitionalOffset_a = typeModelData.HypoidOffset_a;
                standardGeometricalParameters.Hypoid.InfluenceFactorOfLimitPressureAngle = bevelToothProfileParameters.InfluenceFactorOfLimitPressureAngle;
                standardGeometricalParameters.Hypoid.WheelPitchAngle = standardGeometricalParameters.Angles.PitchAngle.Wheel;
                standardGeometricalParameters.Hypoid.ShaftAngle = standardGeometricalParameters.Angles.ShaftAngle;
                // The sign of the vertical hypoid dimension follows the shift direction: Down
                // gives -a, anything else +a. Consumers below take Math.Abs where only the
                // magnitude matters.
                double offsetSign = 1;

                if (typeModelData.HypoidShiftDirection == Bevel.HypoidShiftDirection.Down)
                {
                    offsetSign = -1;
                }

                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionV = offsetSign * typeModelData.HypoidOffset_a;

                // The H and J hypoid dimensions are the pitch-apex distances beyond the crossing
                // point, taken per member from basicData. H is passed into the boundary-point
                // calculation below.
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionH =
                    basicData.PitchApexBeyondCrossingPoint_tz.Pinion;
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionJ =
                    basicData.PitchApexBeyondCrossingPoint_tz.Wheel;

                // Only hypoid pairs get the wheel cone distances at the pinion boundary points.
                // The outer and inner calls are identical except for the last argument, which is
                // the pinion's outer or inner pitch cone distance. The offset is passed as
                // Math.Abs of DimensionV, so the shift direction chosen above does not change
                // these results.
                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    standardGeometricalParameters.Hypoid.OuterConeDistanceWheelOfPinionBoundaryPoint = 
                        BevelOutParameters.CurrentConeDistanceWheelOfPinionBoundaryPoint(BevelHypoidWheelConeDistanceCalcType.ByISO23509,
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                        standardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion,
                        standardGeometricalParameters.Angles.ShaftAngleDeparture,
                        standardGeometricalParameters.Angles.PitchAngle, 
                        Math.Abs(standardGeometricalParameters.Hypoid.HypoidOffset.DimensionV),
                        standardGeometricalParameters.Hypoid.HypoidOffset.DimensionH, 
                        typeModelData, standardGeometricalParameters,
                        standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion);

                    standardGeometricalParameters.Hypoid.InnerConeDistanceWheelOfPinionBoundaryPoint =
                        BevelOutParameters.CurrentConeDistanceWheelOfPinionBoundaryPoint(BevelHypoidWheelConeDistanceCalcType.ByISO23509,
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                        standardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion,
                        standardGeometricalParameters.Angles.ShaftAngleDeparture,
                        standardGeometricalParameters.Angles.PitchAngle, 
                        Math.Abs(standardGeometricalParameters.Hypoid.HypoidOffset.DimensionV),
                        standardGeometricalParameters.Hypoid.HypoidOffset.DimensionH, 
                        typeModelData, standardGeometricalParameters,
                        standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion);

                    // For hypoid pairs the same three offset angles are also stored under Hypoid,
                    // duplicating SpecialGeneralParamIso. IsHypoid on the Hypoid sub-object is set
                    // only here, separately from the top-level IsHypoid flag.
                    standardGeometricalParameters.Hypoid.PinionOffsetAngleInAxialPlane_zetam =
                        pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam;
                    standardGeometricalParameters.Hypoid.OffsetAngleInPitchPlane_zetamp =
                        pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp;
                    standardGeometricalParameters.Hypoid.OffsetAngleWheel_eta =
                        pitchConeParameters.ByHypoid.OffsetAngleWheel_eta;
                    standardGeometricalParameters.Hypoid.IsHypoid = true;
                }

                // The face contact ratio is computed per member from its outer transverse module,
                // face width, outer cone distance and mean spiral angle. It reads FaceWidth.Pinion
                // and FaceWidth.Wheel from the pair assigned at the start of the ISO branch.
                double FaceContactRatioCoefficientPinion = BevelStandardGeometricalParameters.FaceContactRatioCalculationISO(
                    standardGeometricalParameters.Module.OuterTransverseModule.Pinion,
                    standardGeometricalParameters.FaceWidth.Pinion,
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion, 
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion);

                double FaceContactRatioCoefficientWheel = BevelStandardGeometricalParameters.FaceContactRatioCalculationISO(
                      standardGeometricalParameters.Module.OuterTransverseModule.Wheel,
                      standardGeometricalParameters.FaceWidth.Wheel,
                      standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, 
                      standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel);

                // The governing face contact ratio is the smaller of the two. When they are equal,
                // the wheel value is stored, which is the same number. GOST and DIN set this ratio
                // to zero.
                if (FaceContactRatioCoefficientPinion < FaceContactRatioCoefficientWheel)
                {
                    standardGeometricalParameters.FaceContactRatioCoefficient = FaceContactRatioCoefficientPinion;
                }
                else
                {
                    standardGeometricalParameters.FaceContactRatioCoefficient = FaceContactRatioCoefficientWheel;
                }
            }

            else if (typeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73)
            {
                // In GOST one face width value applies to both members. The inner cone distance is
                // derived as the outer cone distance minus the face width. For example, Re = 100
                // and b = 30 give Ri = 70, the same for pinion and wheel.
                standardGeometricalParameters.FaceWidth.Pinion = bevelGostCalculation.GeneralParam.FaceWidth.Value;
                standardGeometricalParameters.FaceWidth.Wheel = bevelGostCalculation.GeneralParam.FaceWidth.Value;
                standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel =
                    bevelGostCalculation.GeneralParam.OuterConeDistance - bevelGostCalculation.GeneralParam.FaceWidth.Value;
                standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion =
                    bevelGostCalculation.GeneralParam.OuterConeDistance - bevelGostCalculation.GeneralParam.FaceWidth.Value;
                standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion = bevelGostCalculation.GeneralParam.MeanConeDistance;
                standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel = bevelGostCalculation.GeneralParam.MeanConeDistance;
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion = bevelGostCalculation.GeneralParam.OuterConeDistance;
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel = bevelGostCalculation.GeneralParam.OuterConeDistance;

                // The mean whole depth is built per member from GOST mean addendum plus mean
                // dedendum. For example, 4.2 + 5.0 = 9.2.
                standardGeometricalParameters.Depth.MeanWholeDepth.Pinion = bevelGostCalculation.PinionWheelParameters.MeanAddendum.Pinion
                    + bevelGostCalculation.PinionWheelParameters.MeanDedendum.Pinion;
                standardGeometricalParameters.Depth.MeanWholeDepth.Wheel = bevelGostCalculation.PinionWheelParameters.MeanAddendum.Wheel
                    + bevelGostCalculation.PinionWheelParameters.MeanDedendum.Wheel;
                // GOST supplies only outer addendum and dedendum, so the inner values are adjusted
                // to the inner cone distance. Each call gets the outer value, that member's
                // addendum or dedendum angle, the outer cone distance and the inner cone distance
                // set just above, which is why the cone-distance lines must come first.
                standardGeometricalParameters.Depth.InnerAddendum.Pinion =
                    BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedAddendum(
                    bevelGostCalculation.PinionWheelParameters.OuterAddendum.Pinion,
                    bevelGostCalculation.PinionWheelParameters.AddendumAngle.Pinion,
                    bevelGostCalculation.GeneralParam.OuterConeDistance,
                    standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion);

                standardGeometricalParameters.Depth.InnerAddendum.Wheel =
                    BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedAddendum(
                    bevelGostCalculation.PinionWheelParameters.OuterAddendum.Wheel,
                    bevelGostCalculation.PinionWheelParameters.AddendumAngle.Wheel,
                    bevelGostCalculation.GeneralParam.OuterConeDistance,
                    standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel);

                standardGeometricalParameters.Depth.InnerDedendum.Pinion =
                    BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedDedendum(
                    bevelGostCalculation.PinionWheelParameters.OuterDedendum.Pinion,
                    bevelGostCalculation.PinionWheelParameters.DedendumAngle.Pinion,
                    bevelGostCalculation.GeneralParam.OuterConeDistance,
                    standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion);

                standardGeometricalParameters.Depth.InnerDedendum.Wheel =
                    BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedDedendum(
                    bevelGostCalculation.PinionWheelParameters.OuterDedendum.Wheel,
                    bevelGostCalculation.PinionWheelParameters.DedendumAngle.Wheel,
                    bevelGostCalculation.GeneralParam.OuterConeDistance,
                    standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel);

                standardGeometricalParameters.Depth.OuterAddendum = bevelGostCalculation.PinionWheelParameters.OuterAddendum;
                standardGeometricalParameters.Depth.OuterDedendum = bevelGostCalculation.PinionWheelParameters.OuterDedendum;
                standardGeometricalParameters.Depth.MeanAddendum = bevelGostCalculation.PinionWheelParameters.MeanAddendum;
                standardGeometricalParameters.Depth.MeanDedendum = bevelGostCalculation.PinionWheelParameters.MeanDedendum;
                standardGeometricalParameters.Depth.OuterWholeDepth = bevelGostCalculation.PinionWheelParameters.OuterWholeDepth;
                // The inner whole depth is summed from the adjusted inner addendum and dedendum of
                // each member. It therefore depends on the four adjustment calls above.
                standardGeometricalParameters.Depth.InnerWholeDepth.Pinion = standardGeometricalParameters.Depth.InnerAddendum.Pinion 
                    + standardGeometricalParameters.Depth.InnerDedendum.Pinion;
                standardGeometricalParameters.Depth.InnerWholeDepth.Wheel = standardGeometricalParameters.Depth.InnerAddendum.Wheel 
                    + standardGeometricalParameters.Depth.InnerDedendum.Wheel;
                // The working depth and clearance scale basic-rack coefficients by the mean normal
                // module. For example, HW = 2.0 and mn = 4.0 give a working depth of 8.0, and a
                // gap coefficient of 0.2 gives a clearance of 0.8. The clearance factor is then
                // the gap coefficient itself.
                standardGeometricalParameters.Depth.MeanWorkingDepth = bevelGostCalculation.BasicRack.HWCoefficient
                    * bevelGostCalculation.GeneralParam.MeanNormalModule;
                standardGeometricalParameters.Depth.Clearance = bevelGostCalculation.BasicRack.RadialGapCoefficient 
                    * bevelGostCalculation.GeneralParam.MeanNormalModule;
                // The face width split at the calculation point is derived from the cone
                // distances. For example, with Rm = 85, Ri = 70 and Re = 100, the inner part is 15
                // and the outer part is 15.
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToInside.Pinion = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion 
                    - standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToInside.Wheel = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel 
                    - standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToOutside.Pinion = standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion 
                    - standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToOutside.Wheel = standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel 
                    - standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel;
                standardGeometricalParameters.Depth.AddendumFactor = bevelGostCalculation.BasicRack.HaCoefficient;
                standardGeometricalParameters.Depth.DedendumFactor = bevelGostCalculation.BasicRack.HfCoefficient;
                standardGeometricalParameters.Depth.ClearanceFactor = bevelGostCalculation.BasicRack.RadialGapCoefficient;

                // Inner and dedendum diameters are not in the GOST result, so they are computed by
                // analogy. The inner pitch diameter comes from face width, pitch angle and outer
                // cone distance. Dai and Dfi then use the adjusted inner addendum and dedendum
                // from above, so those must already be set.
                standardGeometricalParameters.Diameters.InnerPitchDiameter.Pinion = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.InnerPitchDiameter(
                    bevelGostCalculation.GeneralParam.FaceWidth.Value, bevelGostCalculation.GeneralParam.PitchAngle.Pinion, bevelGostCalculation.GeneralParam.OuterConeDistance);
                standardGeometricalParameters.Diameters.InnerPitchDiameter.Wheel = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.InnerPitchDiameter(
                    bevelGostCalculation.GeneralParam.FaceWidth.Value, bevelGostCalculation.GeneralParam.PitchAngle.Wheel, bevelGostCalculation.GeneralParam.OuterConeDistance);
                standardGeometricalParameters.Diameters.InsideDiameterOfAddendumDai.Pinion = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.InsideDiameterOfAddendumDai(
                    bevelGostCalculation.GeneralParam.PitchAngle.Pinion, standardGeometricalParameters.Depth.InnerAddendum.Pinion, standardGeometricalParameters.Diameters.InnerPitchDiameter.Pinion);
                standardGeometricalParameters.Diameters.InsideDiameterOfAddendumDai.Wheel = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.InsideDiameterOfAddendumDai(
                    bevelGostCalculation.GeneralParam.PitchAngle.Wheel, standardGeometricalParameters.Depth.InnerAddendum.Wheel, standardGeometricalParameters.Diameters.InnerPitchDiameter.Wheel);
                standardGeometricalParameters.Diameters.InsideDiameterOfDedendumDfi.Pinion = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.InsideDiameterOfDedendumDfi(
                    bevelGostCalculation.GeneralParam.PitchAngle.Pinion, standardGeometricalParameters.Depth.InnerDedendum.Pinion, standardGeometricalParameters.Diameters.InnerPitchDiameter.Pinion);
                standardGeometricalParameters.Diameters.InsideDiameterOfDedendumDfi.Wheel = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.InsideDiameterOfDedendumDfi(
                    bevelGostCalculation.GeneralParam.PitchAngle.Wheel, standardGeometricalParameters.Depth.InnerDedendum.Wheel, standardGeometricalParameters.Diameters.InnerPitchDiameter.Wheel);
                // The mean and outer pitch diameters and the outer addendum diameter come directly
                // from GOST, as whole pairs. The outer dedendum diameter is computed per member
                // from the GOST outer dedendum and outer pitch diameter.
                standardGeometricalParameters.Diameters.MeanPitchDiameter = bevelGostCalculation.PinionWheelParameters.MeanPitchDiameter;
                standardGeometricalParameters.Diameters.OuterPitchDiameter = bevelGostCalculation.PinionWheelParameters.OuterPitchDiameter;
                standardGeometricalParameters.Diameters.OutsideDiameterOfAddendumDae = bevelGostCalculation.PinionWheelParameters.OutsideDiameterOfAddendumDae;
                standardGeometricalParameters.Diameters.OutsideDiameterOfDedendumDfe.Pinion = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.OutsideDiameterOfDedendumDfe(
                    bevelGostCalculation.GeneralParam.PitchAngle.Pinion, bevelGostCalculation.PinionWheelParameters.OuterDedendum.Pinion, bevelGostCalculation.PinionWheelParameters.OuterPitchDiameter.Pinion);
                standardGeometricalParameters.Diameters.OutsideDiameterOfDedendumDfe.Wheel = BevelGostCalculation.BevelGostAdditioanlParamByAnalogy.OutsideDiameterOfDedendumDfe(
                    bevelGostCalculation.GeneralParam.PitchAngle.Wheel, bevelGostCalculation.PinionWheelParameters.OuterDedendum.Wheel, bevelGostCalculation.PinionWheelParameters.OuterPitchDiameter.Wheel);

                // GOST provides no crossing-point axial dimensions, so all four are zero for this
                // standard.
                standardGeometricalParameters.Dimensions.CrossingPointToCrownAlongAxis.Pinion = 0;
                standardGeometricalParameters.Dimensions.CrossingPointToCrownAlongAxis.Wheel = 0;
                standardGeometricalParameters.Dimensions.CrossingPointToFrontCrownAlongAxis.Pinion = 0;
                standardGeometricalParameters.Dimensions.CrossingPointToFrontCrownAlongAxis.Wheel = 0;

                standardGeometricalParameters.Angles.AddendumAngle = bevelGostCalculation.PinionWheelParameters.AddendumAngle;
                standardGeometricalParameters.Angles.DedendumAngle = bevelGostCalculation.PinionWheelParameters.DedendumAngle;
                standardGeometricalParameters.Angles.FaceAngle = bevelGostCalculation.PinionWheelParameters.FaceAngle;
                standardGeometricalParameters.Angles.RootAngle = bevelGostCalculation.PinionWheelParameters.RootAngle;

                // GOST spiral angles are set only for straight teeth (all zero) and circular-arc
                // teeth. Any other GOST form leaves them at their constructed values. The arc case
                // adjusts the mean angle to each section from the cutter head diameter, mean
                // angle, mean cone distance and the section's cone distance.
                if (typeModelData.FormTypeGost == BevelToothFormTypeGost.Straight)
                {
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = 0;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = 0;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = 0;
                }
                else if (typeModelData.FormTypeGost == BevelToothFormTypeGost.Circle)
                {
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                     bevelGostCalculation.GeneralParam.CutterHeadDiameter, bevelGostCalculation.GeneralParam.MeanSpiraleAngle,
                     bevelGostCalculation.GeneralParam.MeanConeDistance, standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion);

                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                        bevelGostCalculation.GeneralParam.CutterHeadDiameter, bevelGostCalculation.GeneralParam.MeanSpiraleAngle,
                        bevelGostCalculation.GeneralParam.MeanConeDistance, standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel);

                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = bevelGostCalculation.GeneralParam.MeanSpiraleAngle;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = bevelGostCalculation.GeneralParam.MeanSpiraleAngle;

                    // For the outer section both members use the GOST outer cone distance
                    // directly. This equals the OuterPitchConeDistance values assigned above, so
                    // pinion and wheel get the same outer angle.
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                    bevelGostCalculation.GeneralParam.CutterHeadDiameter, bevelGostCalculation.GeneralParam.MeanSpiraleAngle,
                    bevelGostCalculation.GeneralParam.MeanConeDistance, bevelGostCalculation.GeneralParam.OuterConeDistance);

                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                    bevelGostCalculation.GeneralParam.CutterHeadDiameter, bevelGostCalculation.GeneralParam.MeanSpiraleAngle,
                    bevelGostCalculation.GeneralParam.MeanConeDistance, bevelGostCalculation.GeneralParam.OuterConeDistance);
                }

                standardGeometricalParameters.Angles.MeanNormalPressureAngle = bevelGostCalculation.BasicRack.NormalPressureAngleRad;
                standardGeometricalParameters.Angles.PitchAngle = bevelGostCalculation.GeneralParam.PitchAngle;
                standardGeometricalParameters.Angles.ShaftAngle = typeModelData.ShaftAngle;
                // GOST and DIN compute the shaft angle departure from 90°. For example, a shaft
                // angle of π/2 gives 0, and 100° (≈1.745 rad) gives ≈0.175 rad, which is 10°.
                standardGeometricalParameters.Angles.ShaftAngleDeparture = standardGeometricalParameters.Angles.ShaftAngle - Math.PI / 2;
                standardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide = bevelGostCalculation.BasicRack.NormalPressureAngleRad;
                standardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide = bevelGostCalculation.BasicRack.NormalPressureAngleRad;

                standardGeometricalParameters.Module.MeanNormalModule = bevelGostCalculation.GeneralParam.MeanNormalModule;
                // GOST modules share one value between pinion and wheel. The mean transverse
                // module is mn / cos βm, for example 4.0 / cos 35° ≈ 4.88. The outer normal module
                // is the outer transverse module times the cosine of the outer spiral angle.
                standardGeometricalParameters.Module.MeanTransverseModule.Wheel =
                    standardGeometricalParameters.Module.MeanNormalModule / Math.Cos(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel);
                standardGeometricalParameters.Module.MeanTransverseModule.Pinion = standardGeometricalParameters.Module.MeanTransverseModule.Wheel;
                standardGeometricalParameters.Module.OuterTransverseModule.Wheel = bevelGostCalculation.GeneralParam.OuterTransverseModule;
                standardGeometricalParameters.Module.OuterTransverseModule.Pinion = standardGeometricalParameters.Module.OuterTransverseModule.Wheel;
                standardGeometricalParameters.Module.OuterNormalModule = standardGeometricalParameters.Module.OuterTransverseModule.Wheel
                    * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel);

                standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness = bevelGostCalculation.PinionWheelParameters.MeanNormalThickness;
                // The mean transverse thickness is adjusted from the GOST mean normal thickness.
                // It uses the wheel cutter type, cutter W parameter, pressure angle, module, the
                // mean angle and distances, and wheel dedendum data. The last two arguments pick
                // the target section, here the mean spiral angle and mean cone distance.
                standardGeometricalParameters.Thickness.MeanTransverseCircularThickness = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseToothThickness(
                    typeModelData.WheelCutterTypeGost, bevelGostCalculation.PinionWheelParameters.MeanNormalThickness,
                    bevelGostCalculation.GeneralParam.WParameters.WheelCutterWParameter, bevelGostCalculation.BasicRack.NormalPressureAngleRad,
                    bevelGostCalculation.GeneralParam.MeanNormalModule, bevelGostCalculation.GeneralParam.MeanSpiraleAngle,
                    bevelGostCalculation.GeneralParam.MeanConeDistance, bevelGostCalculation.GeneralParam.OuterConeDistance,
                    bevelGostCalculation.PinionWheelParameters.OuterDedendum.Wheel, bevelGostCalculation.PinionWheelParameters.DedendumAngle.Wheel,
                    bevelGostCalculation.GeneralParam.MeanSpiraleAngle, bevelGostCalculation.GeneralParam.MeanConeDistance);

                // The same adjustment as above is aimed at the outer section by passing the
                // wheel's outer spiral angle and outer cone distance as the last two arguments.
                // These were assigned earlier in this branch, so the spiral-angle block must run
                // first.
                standardGeometricalParameters.Thickness.OuterTransverseCircularThickness = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseToothThickness(
                   typeModelData.WheelCutterTypeGost, bevelGostCalculation.PinionWheelParameters.MeanNormalThickness,
                   bevelGostCalculation.GeneralParam.WParameters.WheelCutterWParameter, bevelGostCalculation.BasicRack.NormalPressureAngleRad,
                   bevelGostCalculation.GeneralParam.MeanNormalModule, bevelGostCalculation.GeneralParam.MeanSpiraleAngle,
                   bevelGostCalculation.GeneralParam.MeanConeDistance, bevelGostCalculation.GeneralParam.OuterConeDistance,
                   bevelGostCalculation.PinionWheelParameters.OuterDedendum.Wheel, bevelGostCalculation.PinionWheelParameters.DedendumAngle.Wheel,
                   standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel);

                // The outer normal thickness is obtained from the transverse value. For example,
                // 7.0 × cos 30° ≈ 6.06.
                standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Pinion =
                    standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion
                    * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion);

                standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Wheel =
                    standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel
                    * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel);

                // GOST supplies no backlash, so all four backlash values are zero. The accuracy
                // and deviation blocks at the end therefore start from zero backlash for this
                // standard.
                standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash = 0;
                standardGeometricalParameters.Thickness.Backlash.MeanTransverseBacklash = 0;
                standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash = 0;
                standardGeometricalParameters.Thickness.Backlash.OuterTransverseBacklash = 0;
                // The GOST shift coefficient is antisymmetric, like ISO's: the wheel gets the
                // negated pinion value. The initial pinion thickness correction coefficient stands
                // in as the theoretical modification coefficient.
                standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion = bevelGostCalculation.GeneralParam.OffsetCoefPinion;
                standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel = -bevelGostCalculation.GeneralParam.OffsetCoefPinion;
                standardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical = bevelGostCalculation.GeneralParam.ThicknessCorrectiontCoefPinionInitial;

                // Hypoid values and the face contact ratio are zeroed because the GOST path
                // computes neither.
                standardGeometricalParameters.Hypoid.InitionalOffset_a = 0;
                standardGeometricalParameters.Hypoid.InfluenceFactorOfLimitPressureAngle = 0;
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionV = 0;
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionH = 0;
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionJ = 0;

                standardGeometricalParameters.FaceContactRatioCoefficient = 0;

                // The GOST basic rack coefficients and special parameters are kept for
                // GOST-specific output. The offset and thickness correction coefficients follow
                // the same negation rule for the wheel. The recommended face width is the face
                // width's upper limit.
                standardGeometricalParameters.GostBasicRack.HaCoefficient = bevelGostCalculation.BasicRack.HaCoefficient;
                standardGeometricalParameters.GostBasicRack.RadialGapCoefficient = bevelGostCalculation.BasicRack.RadialGapCoefficient;
                standardGeometricalParameters.GostBasicRack.HfCoefficient = bevelGostCalculation.BasicRack.HfCoefficient;
                standardGeometricalParameters.GostBasicRack.HiCoefficient = bevelGostCalculation.BasicRack.HiCoefficient;
                standardGeometricalParameters.GostBasicRack.HWCoefficient = bevelGostCalculation.BasicRack.HWCoefficient;
                standardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient = 
                    bevelGostCalculation.BasicRack.FilletRadiusCoefficient;
                standardGeometricalParameters.SpecialGeneralParamGost.OffsetCoef.Pinion
                    = bevelGostCalculation.GeneralParam.OffsetCoefPinion;
                standardGeometricalParameters.SpecialGeneralParamGost.OffsetCoef.Wheel
                    = -bevelGostCalculation.GeneralParam.OffsetCoefPinion;
                standardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Pinion
                    = bevelGostCalculation.GeneralParam.WParameters.ThicknessCorrectiontCoefPinion;
                standardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Wheel
                    = -bevelGostCalculation.GeneralParam.WParameters.ThicknessCorrectiontCoefPinion;
                standardGeometricalParameters.SpecialGeneralParamGost.PlaneGearTeethNumber
                    = bevelGostCalculation.GeneralParam.PlaneGearTeethNumber;
                standardGeometricalParameters.SpecialGeneralParamGost.PlaneGearTeethNumber
                    = bevelGostCalculation.GeneralParam.PlaneGearTeethNumber;
                standardGeometricalParameters.SpecialGeneralParamGost.EquivalentConicRatio
                    = bevelGostCalculation.GeneralParam.EquivalentConicRatio;
                standardGeometricalParameters.SpecialGeneralParamGost.EquivalentConicTeethNumberPinion
                    = bevelGostCalculation.GeneralParam.EquivalentConicTeethNumberPinion;
                standardGeometricalParameters.SpecialGeneralParamGost.CoefficientKa.Pinion
                    = bevelGostCalculation.PinionWheelParameters.CoefficientKa.Pinion;
                standardGeometricalParameters.SpecialGeneralParamGost.CoefficientKa.Wheel
                    = bevelGostCalculation.PinionWheelParameters.CoefficientKa.Wheel;
                standardGeometricalParameters.SpecialGeneralParamGost.FaceWidthWithLimits
                    = bevelGostCalculation.GeneralParam.FaceWidth;
                standardGeometricalParameters.SpecialGeneralParamGost.RecommendedFaceWidthValue = 
                bevelGostCalculation.GeneralParam.FaceWidth.UpperLimit;

                // The GOST tool data are the cutter head diameter, the wheel cutter W parameter
                // and the cutter head diameter table from the GOST result.
                standardGeometricalParameters.ToolGost.GostCutterHeadDiameter 
                    = bevelGostCalculation.GeneralParam.CutterHeadDiameter;
                standardGeometricalParameters.ToolGost.GostWheelCutterWParameter 
                    = bevelGostCalculation.GeneralParam.WParameters.WheelCutterWParameter;
                standardGeometricalParameters.ToolGost.CutterHeadDiameterTable 
                    = bevelGostCalculation.PinionWheelParameters.CutterHeadDiameterTable;

                // GOST has a single rack pressure angle, so the effective and generated pressure
                // angles on both flanks equal the nominal design angle. ISO-only offset values are
                // zeroed so that nothing from an earlier standard remains in them.
                standardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide;
                standardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide;
                standardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide;
                standardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide;
                standardGeometricalParameters.Angles.LimitPressureAngle_alfaLim = 0;
                standardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam = 0;
                standardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp = 0;
                standardGeometricalParameters.SpecialGeneralParamIso.OffsetInPitchPlane = 0;
            }
            else if (typeModelData.StadardType == Bevel.CalcStandard.Din3971)
            {
                // The DIN branch copies basic data and cone distances as whole pinion/wheel pairs.
                // Face width is one value for both members, as in GOST.
                standardGeometricalParameters.ToolDin.CutterHeadDiameter = bevelDinCalculation.ToolParameters.CutterHeadDiameter;
                standardGeometricalParameters.FaceWidth.Pinion = bevelDinCalculation.BasicParameters.FaceWidth;
                standardGeometricalParameters.FaceWidth.Wheel = bevelDinCalculation.BasicParameters.FaceWidth;
                standardGeometricalParameters.ConeDistance.InnerPitchConeDistance = bevelDinCalculation.BasicParameters.InnerConeDistance;
                standardGeometricalParameters.ConeDistance.MeanPitchConeDistance = bevelDinCalculation.BasicParameters.MeanConeDistance;
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance = bevelDinCalculation.BasicParameters.OuterConeDistance;

                // DIN mean depths come from the planar (crown gear) parameters. Outer and inner
                // whole depths are summed per member from the pinion/wheel addendum and dedendum.
                standardGeometricalParameters.Depth.MeanWholeDepth.Pinion = bevelDinCalculation.PlanardParameters.MeanAddendum.Pinion
                    + bevelDinCalculation.PlanardParameters.MeanDedendum.Pinion;
                standardGeometricalParameters.Depth.MeanWholeDepth.Wheel = bevelDinCalculation.PlanardParameters.MeanAddendum.Wheel
                    + bevelDinCalculation.PlanardParameters.MeanDedendum.Wheel;
                standardGeometricalParameters.Depth.InnerAddendum = bevelDinCalculation.PinionWheelParameters.InnerAddendum;
                standardGeometricalParameters.Depth.InnerDedendum = bevelDinCalculation.PinionWheelParameters.InnerDedendum;
                standardGeometricalParameters.Depth.OuterAddendum = bevelDinCalculation.PinionWheelParameters.OuterAddendum;
                standardGeometricalParameters.Depth.OuterDedendum = bevelDinCalculation.PinionWheelParameters.OuterDedendum;
                standardGeometricalParameters.Depth.MeanAddendum = bevelDinCalculation.PlanardParameters.MeanAddendum;
                standardGeometricalParameters.Depth.MeanDedendum = bevelDinCalculation.PlanardParameters.MeanDedendum;
                standardGeometricalParameters.Depth.OuterWholeDepth.Pinion = bevelDinCalculation.PinionWheelParameters.OuterAddendum.Pinion
                    + bevelDinCalculation.PinionWheelParameters.OuterDedendum.Pinion;
                standardGeometricalParameters.Depth.OuterWholeDepth.Wheel = bevelDinCalculation.PinionWheelParameters.OuterAddendum.Wheel
                    + bevelDinCalculation.PinionWheelParameters.OuterDedendum.Wheel;
                standardGeometricalParameters.Depth.InnerWholeDepth.Pinion = bevelDinCalculation.PinionWheelParameters.InnerAddendum.Pinion
                    + bevelDinCalculation.PinionWheelParameters.InnerDedendum.Pinion;
                standardGeometricalParameters.Depth.InnerWholeDepth.Wheel = bevelDinCalculation.PinionWheelParameters.InnerAddendum.Wheel
                    + bevelDinCalculation.PinionWheelParameters.InnerDedendum.Wheel;
                // DIN clearance is taken as the pinion mean dedendum minus the wheel mean addendum. For
                // example, 5.0 - 4.0 = 1.0. Working depth then subtracts it from the whole depth.
                standardGeometricalParameters.Depth.Clearance = bevelDinCalculation.PlanardParameters.MeanDedendum.Pinion
                    - bevelDinCalculation.PlanardParameters.MeanAddendum.Wheel;
                // The working depth uses the pinion's mean whole depth only. For example, 9.0 −
                // 1.0 = 8.0.
                standardGeometricalParameters.Depth.MeanWorkingDepth = standardGeometricalParameters.Depth.MeanWholeDepth.Pinion 
                    - standardGeometricalParameters.Depth.Clearance;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToInside.Pinion = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion 
                    - standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToInside.Wheel = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel 
                    - standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToOutside.Pinion = standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion 
                    - standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion;
                standardGeometricalParameters.Depth.FaceWidthFromCalculationPointToOutside.Wheel = standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel 
                    - standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel;
                standardGeometricalParameters.Depth.AddendumFactor = bevelDinCalculation.BasicRack.HapCoefficient;
                standardGeometricalParameters.Depth.DedendumFactor = bevelDinCalculation.BasicRack.HfpCoefficient;
                // The clearance factor divides the derived clearance by the DIN mean normal
                // module. For example, 1.0 / 4.0 = 0.25.
                standardGeometricalParameters.Depth.ClearanceFactor = standardGeometricalParameters.Depth.Clearance
                    / bevelDinCalculation.BasicParameters.MeanNormalModule;

                // All DIN diameters are copied as whole pairs from the DIN pinion/wheel result.
                // The axial crossing-point dimensions are zeroed, as in GOST.
                standardGeometricalParameters.Diameters.InnerPitchDiameter = bevelDinCalculation.PinionWheelParameters.InnerPitchDiameter;
                standardGeometricalParameters.Diameters.MeanPitchDiameter = bevelDinCalculation.PinionWheelParameters.MeanPitchDiameter;
                standardGeometricalParameters.Diameters.OuterPitchDiameter = bevelDinCalculation.PinionWheelParameters.OuterPitchDiameter;
                standardGeometricalParameters.Diameters.InsideDiameterOfAddendumDai = bevelDinCalculation.PinionWheelParameters.InsideDiameterOfAddendumDai;
                standardGeometricalParameters.Diameters.InsideDiameterOfDedendumDfi = bevelDinCalculation.PinionWheelParameters.InsideDiameterOfDedendumDfi;
                standardGeometricalParameters.Diameters.OutsideDiameterOfAddendumDae = bevelDinCalculation.PinionWheelParameters.OutsideDiameterOfAddendumDae;
                standardGeometricalParameters.Diameters.OutsideDiameterOfDedendumDfe = bevelDinCalculation.PinionWheelParameters.OutsideDiameterOfDedendumDfe;

                standardGeometricalParameters.Dimensions.CrossingPointToCrownAlongAxis.Pinion = 0;
                standardGeometricalParameters.Dimensions.CrossingPointToCrownAlongAxis.Wheel = 0;
                standardGeometricalParameters.Dimensions.CrossingPointToFrontCrownAlongAxis.Pinion = 0;
                standardGeometricalParameters.Dimensions.CrossingPointToFrontCrownAlongAxis.Wheel = 0;

                standardGeometricalParameters.Angles.AddendumAngle = bevelDinCalculation.PinionWheelParameters.AddendumAngle;
                standardGeometricalParameters.Angles.DedendumAngle = bevelDinCalculation.PinionWheelParameters.DedendumAngle;
                standardGeometricalParameters.Angles.FaceAngle = bevelDinCalculation.PinionWheelParameters.FaceAngle;
                standardGeometricalParameters.Angles.RootAngle = bevelDinCalculation.PinionWheelParameters.RootAngle;

                // DIN spiral angles are set for three forms: straight (all zero), Schraeg and
                // Bogen. Any other DIN form leaves them at their constructed values. Schraeg uses
                // the same oblique formula as ISO oblique teeth. Bogen borrows the GOST arc
                // adjustment with the DIN cutter head diameter.
                if (typeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
                {
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = 0;
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = 0;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = 0;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = 0;
                }
                else if (typeModelData.FormTypeDin == BevelToothFormTypeDin.Schraeg)
                {
                    // For Schraeg teeth the DIN mean spiral angle is scaled to the inner and outer
                    // sections through ObliqueSpiraleAngleCalc, using the cone distances copied at
                    // the start of this branch.
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                         standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion, bevelDinCalculation.BasicParameters.MeanSpiraleAngle);

                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = bevelDinCalculation.BasicParameters.MeanSpiraleAngle;
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion,
                        bevelDinCalculation.BasicParameters.MeanSpiraleAngle);

                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel, bevelDinCalculation.BasicParameters.MeanSpiraleAngle);

                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = bevelDinCalculation.BasicParameters.MeanSpiraleAngle;

                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, bevelDinCalculation.BasicParameters.MeanSpiraleAngle);
                }
                else if (typeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen)
                {
                    // For Bogen teeth each call uses that member's own mean cone distance and the
                    // section's cone distance. This differs from the GOST arc case, which passes
                    // the GOST mean cone distance for both members.
                    standardGeometricalParameters.Angles.InnerSpiralAngle.Pinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                     bevelDinCalculation.ToolParameters.CutterHeadDiameter, bevelDinCalculation.BasicParameters.MeanSpiraleAngle,
                     standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion);

                    standardGeometricalParameters.Angles.InnerSpiralAngle.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                        bevelDinCalculation.ToolParameters.CutterHeadDiameter, bevelDinCalculation.BasicParameters.MeanSpiraleAngle,
                        standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel);

                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion = bevelDinCalculation.BasicParameters.MeanSpiraleAngle;
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel = bevelDinCalculation.BasicParameters.MeanSpiraleAngle;

                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                    bevelDinCalculation.ToolParameters.CutterHeadDiameter, bevelDinCalculation.BasicParameters.MeanSpiraleAngle,
                    standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion);

                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedSpiraleAngle(
                    bevelDinCalculation.ToolParameters.CutterHeadDiameter, bevelDinCalculation.BasicParameters.MeanSpiraleAngle,
                    standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel);
                }

                standardGeometricalParameters.Angles.MeanNormalPressureAngle = bevelDinCalculation.BasicRack.NormalPressureAngleRad;
                // The DIN pitch angles come from the pitch angle result. The shaft angle departure
                // uses the same formula as GOST, and the nominal pressure angle is the single
                // basic rack angle on both flanks.
                standardGeometricalParameters.Angles.PitchAngle = bevelDinCalculation.PithAngle.PitchAngle;
                standardGeometricalParameters.Angles.ShaftAngle = typeModelData.ShaftAngle;
                standardGeometricalParameters.Angles.ShaftAngleDeparture = standardGeometricalParameters.Angles.ShaftAngle - Math.PI / 2;
                standardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide = bevelDinCalculation.BasicRack.NormalPressureAngleRad;
                standardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide = bevelDinCalculation.BasicRack.NormalPressureAngleRad;

                // DIN modules follow the GOST pattern: the wheel's transverse values are derived
                // or copied, and the pinion reuses them.
                standardGeometricalParameters.Module.MeanNormalModule = bevelDinCalculation.BasicParameters.MeanNormalModule;
                standardGeometricalParameters.Module.MeanTransverseModule.Wheel = standardGeometricalParameters.Module.MeanNormalModule
                    / Math.Cos(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel);
                standardGeometricalParameters.Module.MeanTransverseModule.Pinion = standardGeometricalParameters.Module.MeanTransverseModule.Wheel;
                standardGeometricalParameters.Module.OuterTransverseModule.Wheel = bevelDinCalculation.BasicParameters.OuterTransverseModule;
                standardGeometricalParameters.Module.OuterTransverseModule.Pinion = standardGeometricalParameters.Module.OuterTransverseModule.Wheel;
                standardGeometricalParameters.Module.OuterNormalModule = standardGeometricalParameters.Module.OuterTransverseModule.Wheel
                    * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel);

                // The DIN crown-gear teeth numbers and the wheel thickness correction are kept for
                // DIN output. The pinion thickness correction doubles as the theoretical
                // modification coefficient.
                standardGeometricalParameters.SpecialGeneralParamDin.ConePlanardTeethNumber = bevelDinCalculation.PlanardParameters.ConePlanardTeethNumber;
                standardGeometricalParameters.SpecialGeneralParamDin.GeneralConePlanardTeethNumber = bevelDinCalculation.PlanardParameters.GeneralConePlanardTeethNumber;
                standardGeometricalParameters.SpecialGeneralParamDin.ThicknessCorrectionCoefWheel = bevelDinCalculation.BasicRack.ThicknessCorrectionCoef.Wheel;

                // DIN backlash is zero here as well. The shift coefficients are copied per member
                // without negation, unlike ISO and GOST.
                standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash =0;
                standardGeometricalParameters.Thickness.Backlash.MeanTransverseBacklash = 0;
                standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash = 0;
                standardGeometricalParameters.Thickness.Backlash.OuterTransverseBacklash = 0;
                standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion = bevelDinCalculation.BasicParameters.OffsetCoef.Pinion;
                standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel = bevelDinCalculation.BasicParameters.OffsetCoef.Wheel;
                standardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical = bevelDinCalculation.BasicRack.ThicknessCorrectionCoef.Pinion;
                standardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Pinion = bevelDinCalculation.BasicRack.ThicknessCorrectionCoef.Pinion;
                standardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Wheel = bevelDinCalculation.BasicRack.ThicknessCorrectionCoef.Wheel;
                standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness = bevelDinCalculation.PinionWheelParameters.MeanNormalThickness;
                standardGeometricalParameters.Thickness.MeanTransverseCircularThickness = bevelDinCalculation.PinionWheelParameters.MeanTransverseThickness;

                // One deviation parameter object with zero deviation is shared by both outer
                // thickness calls below. It carries the wheel's mean cone distance and mean spiral
                // angle for both calls.
                BevelThicknessCalculationByDeviationParamDin thicknessCalculationByDeviationParamDin = new BevelThicknessCalculationByDeviationParamDin();

                thicknessCalculationByDeviationParamDin.Deviation = 0;
                thicknessCalculationByDeviationParamDin.MeanConeDistance = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel;
                thicknessCalculationByDeviationParamDin.MeanSpiraleAngle = standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel;

                // The outer transverse thickness is computed from the pressure angle, shift and
                // thickness correction, a crown-gear teeth number, the outer spiral angle and the
                // outer cone distance. The false flag and the zero-deviation object go with them.
                standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion =
                    BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, standardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Pinion,
                    standardGeometricalParameters.SpecialGeneralParamDin.ConePlanardTeethNumber.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion,
                    false, thicknessCalculationByDeviationParamDin);

                standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel =
                    BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel, standardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Wheel,
                    standardGeometricalParameters.SpecialGeneralParamDin.ConePlanardTeethNumber.Wheel, standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, 
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, false, thicknessCalculationByDeviationParamDin);

                // The outer normal thickness follows by multiplying with the outer spiral angle
                // cosine. For straight teeth it equals the transverse value.
                standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Pinion =
                    standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion);
                standardGeometricalParameters.Thickness.OuterNormalCircularToothThickness.Wheel =
                    standardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel);

                // Hypoid, face contact ratio and ISO-only values are zeroed. The effective and
                // generated pressure angles equal the nominal one, the same as in GOST.
                standardGeometricalParameters.Hypoid.InitionalOffset_a = 0;
                standardGeometricalParameters.Hypoid.InfluenceFactorOfLimitPressureAngle = 0;
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionV = 0;
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionH = 0;
                standardGeometricalParameters.Hypoid.HypoidOffset.DimensionJ = 0;

                standardGeometricalParameters.FaceContactRatioCoefficient = 0;

                standardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide;
                standardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide;
                standardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide;
                standardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide =
                    standardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide;
                standardGeometricalParameters.Angles.LimitPressureAngle_alfaLim = 0;
                standardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam = 0;
                standardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp = 0;
                standardGeometricalParameters.SpecialGeneralParamIso.OffsetInPitchPlane = 0;
            }

            // The GOST measuring-section distance is computed for every standard, not only GOST.
            // It reads mean and outer cone distances, mean and outer spiral angles and the mean
            // normal thickness of each member. Its range is 0 to that member's face width.
            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionPinion.Value =
                BevelStandardParameters.DistanceToMeasureSectionCalc(standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion,
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion, 
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion, 
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion);
            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionPinion.LowerLimit = 0;
            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionPinion.UpperLimit = standardGeometricalParameters.FaceWidth.Pinion;
            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionPinion.LimitCondition = LimitCondition.GreaterOrEqual;

            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionWheel.Value =
                BevelStandardParameters.DistanceToMeasureSectionCalc(standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel);
            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionWheel.LowerLimit = 0;
            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionWheel.UpperLimit = standardGeometricalParameters.FaceWidth.Wheel;
            standardGeometricalParameters.StandardParametersGost.DistanceToMeasureSectionWheel.LimitCondition = LimitCondition.GreaterOrEqual;

            // The ISO checked section for the pinion defaults to the mean cone distance and is
            // bounded by the inner and outer cone distances.
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionPinion.Value = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion;
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionPinion.LowerLimit = standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion;
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionPinion.UpperLimit = standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion;
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionPinion.LimitCondition = LimitCondition.GreaterOrEqual;

            // The offset angle in the pitch plane is passed only for ISO. For ISO non-hypoid pairs
            // it is whatever ByHypoid held, and GOST and DIN get zero.
            double CoefOffsetAngle;

            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                CoefOffsetAngle = standardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp;
            }
            else
            {
                CoefOffsetAngle = 0;
            }

            // The wheel's checked section is derived from the mean cone distances, the offset
            // angle and the pinion checked-section value held in Data.GeometryAnalysis. It is
            // bounded by the wheel's inner and outer cone distances.
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionWheel.Value =
               BevelStandardParametersIso.ConeDistanceToCheckedSectionWheelCalc(standardGeometricalParameters.ConeDistance.MeanPitchConeDistance,
               CoefOffsetAngle, (double)Data.GeometryAnalysis.ConeDistanceToCheckedSection.Pinion);
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionWheel.LowerLimit =
                standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel;
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionWheel.UpperLimit =
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel;
            standardGeometricalParameters.StandardParametersIso.ConeDistanceToCheckedSectionWheel.LimitCondition = LimitCondition.GreaterOrEqual;

            // The DIN measuring sections default to each member's mean cone distance, with the
            // inner and outer cone distances as bounds, the same as the ISO pinion section.
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionPinion.Value = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion;
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionPinion.LowerLimit = standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Pinion;
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionPinion.UpperLimit = standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion;
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionPinion.LimitCondition = LimitCondition.GreaterOrEqual;
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionWheel.Value = standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel;
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionWheel.LowerLimit = standardGeometricalParameters.ConeDistance.InnerPitchConeDistance.Wheel;
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionWheel.UpperLimit = standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel;
            standardGeometricalParameters.StandardParametersDin.ConeDistanceToMeasureSectionWheel.LimitCondition = LimitCondition.GreaterOrEqual;

            // The power input mode decides which two of torque, power and speed the user gave. The
            // third is derived by the ForceParameters helpers. If the mode matches none of the
            // three checks, the pinion's Power fields keep their constructed values and the wheel
            // values below are computed from them.
            if (typeModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.PowerAndTorque)
            {
                standardGeometricalParameters.Power.TNominalTorquePinion = typeModelData.PowerInputType.TorqueUserValue;
                standardGeometricalParameters.Power.PNominalPowerPinion = typeModelData.PowerInputType.PowerUserValue;

                standardGeometricalParameters.Power.RotationalSpeedPinion =
                    BevelStandardOperationalСharacteristicsIso.DynamicParametrs.ForceParameters.RotationalSpeedCalc(
                    standardGeometricalParameters.Power.PNominalPowerPinion, standardGeometricalParameters.Power.TNominalTorquePinion);
            }

            if (typeModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.PowerAndRevolutions)
            {
                standardGeometricalParameters.Power.RotationalSpeedPinion = typeModelData.PowerInputType.SpeedUserValue;
                standardGeometricalParameters.Power.PNominalPowerPinion = typeModelData.PowerInputType.PowerUserValue;
                standardGeometricalParameters.Power.TNominalTorquePinion = BevelStandardOperationalСharacteristicsIso.DynamicParametrs.ForceParameters.
                    TNominalTorqueCalc(standardGeometricalParameters.Power.PNominalPowerPinion, standardGeometricalParameters.Power.RotationalSpeedPinion);
            }

            if (typeModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.RevolutionsAndTorque)
            {
                standardGeometricalParameters.Power.RotationalSpeedPinion = typeModelData.PowerInputType.SpeedUserValue;
                standardGeometricalParameters.Power.TNominalTorquePinion = typeModelData.PowerInputType.TorqueUserValue;
                standardGeometricalParameters.Power.PNominalPowerPinion = BevelStandardOperationalСharacteristicsIso.DynamicParametrs.ForceParameters.
                    PNominalPowerCalc(standardGeometricalParameters.Power.TNominalTorquePinion, standardGeometricalParameters.Power.RotationalSpeedPinion);
            }

            // Wheel torque scales pinion torque by the ratio of mean pitch diameters. For example,
            // T1 = 100 with dm1 = 50 and dm2 = 150 gives T2 = 300. Wheel speed divides pinion
            // speed by the gear ratio, for example 1500 / 3 = 500.
            standardGeometricalParameters.Power.TNominalTorqueWheel = standardGeometricalParameters.Power.TNominalTorquePinion
                * standardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel / standardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion;

            standardGeometricalParameters.Power.RotationalSpeedWheel =
                standardGeometricalParameters.Power.RotationalSpeedPinion / typeModelData.GearRatio;

            standardGeometricalParameters.Power.PNominalPowerWheel = BevelStandardOperationalСharacteristicsIso.DynamicParametrs.ForceParameters.
                    PNominalPowerCalc(standardGeometricalParameters.Power.TNominalTorqueWheel,
                    standardGeometricalParameters.Power.RotationalSpeedWheel);

            // When the load is given on the gear, the user's values are treated as the wheel's.
            // Pinion values are first copied over the wheel values just computed, then pinion
            // speed and torque are rebuilt. For example, 500 rpm and 300 torque on the wheel with
            // u = 3, dm1 = 50 and dm2 = 150 give the pinion 1500 rpm and 100 torque.
            if (typeModelData.LoadObject == LoadObjectType.ByGear)
            {
                standardGeometricalParameters.Power.TNominalTorqueWheel = standardGeometricalParameters.Power.TNominalTorquePinion;
                standardGeometricalParameters.Power.PNominalPowerWheel = standardGeometricalParameters.Power.PNominalPowerPinion;
                standardGeometricalParameters.Power.RotationalSpeedWheel = standardGeometricalParameters.Power.RotationalSpeedPinion;

                standardGeometricalParameters.Power.RotationalSpeedPinion = (standardGeometricalParameters.Power.RotationalSpeedWheel) * typeModelData.GearRatio;

                standardGeometricalParameters.Power.TNominalTorquePinion =
                    standardGeometricalParameters.Power.TNominalTorqueWheel * standardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion / standardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel;

                standardGeometricalParameters.Power.PNominalPowerPinion = BevelStandardOperationalСharacteristicsIso.DynamicParametrs.ForceParameters.
                    PNominalPowerCalc(standardGeometricalParameters.Power.TNominalTorquePinion,
                    standardGeometricalParameters.Power.RotationalSpeedPinion);
            }

            // Mesh forces and rotation direction are computed only for non-hypoid pairs.
            if (!standardGeometricalParameters.IsHypoid)
            {
                // The rotation flag is false only for clockwise pinion rotation with a left-hand
                // angle type, or counter-clockwise with a right-hand one. Every other combination,
                // including unlisted enum values, leaves it true.
                bool isClockwiseRotation = true;

                if (typeModelData.PowerInputType.PinionRotationDirection == BevelPinionRotationDirection.Clockwise
                    && typeModelData.AngleType == AngleType.Left)
                {
                    isClockwiseRotation = false;
                }

                if (typeModelData.PowerInputType.PinionRotationDirection == BevelPinionRotationDirection.CounterClockwise
                    && typeModelData.AngleType == AngleType.Right)
                {
                    isClockwiseRotation = false;
                }

                // The tangential force comes from pinion torque and pinion mean pitch diameter.
                // For example, T1 = 100 and dm1 = 50 give 2000 × 100 / 50 = 4000. The same
                // tangential force is used for both members' axial and radial forces below.
                standardGeometricalParameters.Power.CircularForce_Ft = 2000 * standardGeometricalParameters.Power.TNominalTorquePinion /
                    standardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion;

                // The axial and radial forces per member use the mean normal pressure angle, that
                // member's pitch angle and mean spiral angle, the shared tangential force and the
                // rotation flag. The member type argument lets the helper tell pinion from wheel.
                standardGeometricalParameters.Power.AxialForce_Fx.Pinion = BevelStandardGeometricalParameters.PowerCharacteristic.AxialForce_FxCalc(
                    BevelToothType.Pinion, standardGeometricalParameters.Angles.MeanNormalPressureAngle, standardGeometricalParameters.Angles.PitchAngle.Pinion,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, standardGeometricalParameters.Power.CircularForce_Ft, isClockwiseRotation);

                standardGeometricalParameters.Power.AxialForce_Fx.Wheel = BevelStandardGeometricalParameters.PowerCharacteristic.AxialForce_FxCalc(
                    BevelToothType.Wheel, standardGeometricalParameters.Angles.MeanNormalPressureAngle, standardGeometricalParameters.Angles.PitchAngle.Wheel,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, standardGeometricalParameters.Power.CircularForce_Ft, isClockwiseRotation);

                standardGeometricalParameters.Power.RadialForce_Fr.Pinion = BevelStandardGeometricalParameters.PowerCharacteristic.RadialForce_FrCalc(
                    BevelToothType.Pinion, standardGeometricalParameters.Angles.MeanNormalPressureAngle, standardGeometricalParameters.Angles.PitchAngle.Pinion,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, standardGeometricalParameters.Power.CircularForce_Ft, isClockwiseRotation);

                standardGeometricalParameters.Power.RadialForce_Fr.Wheel = BevelStandardGeometricalParameters.PowerCharacteristic.RadialForce_FrCalc(
                   BevelToothType.Wheel, standardGeometricalParameters.Angles.MeanNormalPressureAngle, standardGeometricalParameters.Angles.PitchAngle.Wheel,
                   standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, standardGeometricalParameters.Power.CircularForce_Ft, isClockwiseRotation);

                // Rotation-direction text is produced only for non-straight teeth. It joins a
                // resource label with the status string chosen by the rotation flag. The two
                // checks are complementary, so exactly one of them runs.
                if (!standardGeometricalParameters.IsStraightTooth)
                {
                    if (isClockwiseRotation)
                    {
                        standardGeometricalParameters.Power.RotationDirectionAndToothDirection = Gears.Plugin.Properties.Resources.IDS_BevelOperating_RotationDirection_Tip_Name + ": " + Gears.Plugin.Properties.Resources.IDS_BevelOperating_RotationDirection_Tip_StatusTrue;
                        standardGeometricalParameters.Power.RotationDirectionStatus = Gears.Plugin.Properties.Resources.IDS_BevelOperating_RotationDirection_Tip_StatusTrue;
                    }
                    if (!isClockwiseRotation)
                    {
                        standardGeometricalParameters.Power.RotationDirectionAndToothDirection = Gears.Plugin.Properties.Resources.IDS_BevelOperating_RotationDirection_Tip_Name + ": " + Gears.Plugin.Properties.Resources.IDS_BevelOperating_RotationDirection_Tip_StatusFalse;
                        standardGeometricalParameters.Power.RotationDirectionStatus = Gears.Plugin.Properties.Resources.IDS_BevelOperating_RotationDirection_Tip_StatusFalse;
                    }
                }
            }

            // The theoretical thickness modification enters the backlash-driven thickness limits.
            // It is read from the ISO profile data for ISO and is zero for GOST and DIN.
            double thicknessModificationTheoretical;

            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                thicknessModificationTheoretical = toothProfileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical;
            }
            else
            {
                thicknessModificationTheoretical = 0;
            }  
            
            // Thickness-driven accuracy mode: the maximum and minimum mean normal thickness
            // default to the nominal value. Each of the four can be overridden by the user when
            // its UserInputParam flag is set.
            if (typeModelData.IsoAccuracyThicknessInput.IsoAccuracyThicknessInputType == BevelIsoAccuracyThicknessInputType.ByThickness)
            {
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Pinion
                = standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion;
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Wheel
                    = standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel;
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Pinion
                    = standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion;
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Wheel
                    = standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel;

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMax_Pinion)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Pinion =
                        typeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMax.Pinion;
                }

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMax_Wheel)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Wheel =
                        typeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMax.Wheel;
                }

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMin_Pinion)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Pinion =
                        typeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMin.Pinion;
                }

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMin_Wheel)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Wheel =
                        typeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMin.Wheel;
                }

                // The largest backlash comes from the thinnest teeth, so the maximum backlash adds
                // the increments caused by the minimum thicknesses of both members to the nominal
                // backlash. The minimum backlash, computed next, uses the maximum thicknesses
                // instead.
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMax =
                    standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash
                    + BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle, 
                            standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion, 
                        standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Pinion)
                    + BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle, 
                            standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel, 
                            standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Wheel);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMin =
                    standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash
                    + BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Pinion)
                    + BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                            standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                            standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Wheel);

                // Outer backlash limits repeat the same pairing (maximum backlash from minimum
                // thickness). They use the outer increment, which also takes mean and outer spiral
                // angles and cone distances. Both members use the wheel's angles and cone
                // distances.
                standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMax =
                    standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash

                    + BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel,
                    standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, 
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Pinion)

                    + BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel, standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Wheel);

                standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMin =
                    standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash

                    + BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel,
                    standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Pinion)

                    + BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel, standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Wheel);
            }

            // Mean-backlash-driven mode: the backlash limits default to the nominal mean normal
            // backlash and are optionally overridden by the user. Each thickness limit is then the
            // nominal thickness plus an increment computed from the opposite backlash limit.
            if (typeModelData.IsoAccuracyThicknessInput.IsoAccuracyThicknessInputType == BevelIsoAccuracyThicknessInputType.ByMeanNormalBacklash)
            {
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMax = standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash;
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMin = standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash;

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalBacklashMax)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMax = typeModelData.IsoAccuracyThicknessInput.MeanNormalBacklashMax;
                }

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalBacklashMin)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMin = typeModelData.IsoAccuracyThicknessInput.MeanNormalBacklashMin;
                }

                // The maximum thickness is derived from the minimum backlash, because smaller
                // backlash means thicker teeth. The increment helper gets the standard, member,
                // module, profile shift, theoretical modification, pressure angle, nominal
                // backlash and nominal thickness. Both members receive the pinion profile shift
                // coefficient.
                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Pinion =
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByMeanNormalBacklash(typeModelData.StadardType, BevelToothType.Pinion, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMin);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Wheel =
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByMeanNormalBacklash(typeModelData.StadardType, BevelToothType.Wheel, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMin);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Pinion =
                   standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByMeanNormalBacklash(typeModelData.StadardType, BevelToothType.Pinion, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMax);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Wheel =
                   standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByMeanNormalBacklash(typeModelData.StadardType, BevelToothType.Wheel, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                    standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMax);

                // In this mode the outer normal backlash limits are converted from the mean
                // limits, using the wheel's mean and outer spiral angles and cone distances.
                standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMax =
                BevelIsoAccuracyThicknessCalc.OuterNormalBacklashByMeanNormalBacklach(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMax);

                standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMin =
                BevelIsoAccuracyThicknessCalc.OuterNormalBacklashByMeanNormalBacklach(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMin);
            }

            // Outer-backlash-driven mode mirrors the mean mode. The outer limits default to the
            // nominal outer backlash and may be user overridden. Thickness limits are derived from
            // the opposite outer limit, and the mean backlash limits are converted back from the
            // outer ones.
            if (typeModelData.IsoAccuracyThicknessInput.IsoAccuracyThicknessInputType == BevelIsoAccuracyThicknessInputType.ByOuterNormalBacklash)
            {
                standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMax = standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash;
                standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMin = standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash;

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.OuterNormalBacklashMax)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMax = typeModelData.IsoAccuracyThicknessInput.OuterNormalBacklashMax;
                }

                if (typeModelData.IsoAccuracyThicknessInput.UserInputParam.OuterNormalBacklashMin)
                {
                    standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMin = typeModelData.IsoAccuracyThicknessInput.OuterNormalBacklashMin;
                }

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Pinion =
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByOuterNormalBacklash(typeModelData.StadardType, BevelToothType.Pinion, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle, 
                    standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion, standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMin);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Wheel =
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByOuterNormalBacklash(typeModelData.StadardType, BevelToothType.Wheel, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel, standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMin);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Pinion =
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByOuterNormalBacklash(typeModelData.StadardType, BevelToothType.Pinion, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion, standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMax);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Wheel =
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel +
                    BevelIsoAccuracyThicknessCalc.IcrementMeanNormalCircularToothThicknessByOuterNormalBacklash(typeModelData.StadardType, BevelToothType.Wheel, standardGeometricalParameters.Module.MeanNormalModule,
                    standardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, thicknessModificationTheoretical, standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash, standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel, standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMax);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMax =
                BevelIsoAccuracyThicknessCalc.MeanNormalBacklachByOuterNormalBacklash(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMax);

                standardGeometricalParameters.IsoAccuracyThickness.MeanNormalBacklashMin =
                BevelIsoAccuracyThicknessCalc.MeanNormalBacklachByOuterNormalBacklash(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.IsoAccuracyThickness.OuterNormalBacklashMin);
            }

            // ThicknessWithDeviations starts as a Clone of the nominal thickness. The deviation
            // block below overwrites selected values on it while continuing to read the nominal
            // Thickness as the base. In nominal mode the clone is left as is.
            standardGeometricalParameters.ThicknessWithDeviations = (BevelStandardGeometricalParameters.ToothThickness)standardGeometricalParameters.Thickness.Clone();

            // Nominal tolerance mode skips all adjustments. Upper, Middle and Lower select the
            // matching deviation pair. Any other value leaves the new BevelDoublePair at its
            // constructed values.
            if (typeModelData.DeviationCalculationType != Bevel.ToleranceCalcType.Nominal)
            {
                BevelDoublePair toothThicknessDeviation = new BevelDoublePair();

                if (typeModelData.DeviationCalculationType == Bevel.ToleranceCalcType.Upper)
                {
                    toothThicknessDeviation.Pinion = thicknessNormalDeviations.UpperDeviation.Pinion;
                    toothThicknessDeviation.Wheel = thicknessNormalDeviations.UpperDeviation.Wheel;
                }
                if (typeModelData.DeviationCalculationType == Bevel.ToleranceCalcType.Middle)
                {
                    toothThicknessDeviation.Pinion = thicknessNormalDeviations.MiddleDeviation.Pinion;
                    toothThicknessDeviation.Wheel = thicknessNormalDeviations.MiddleDeviation.Wheel;
                }
                if (typeModelData.DeviationCalculationType == Bevel.ToleranceCalcType.Lower)
                {
                    toothThicknessDeviation.Pinion = thicknessNormalDeviations.LowerDeviation.Pinion;
                    toothThicknessDeviation.Wheel = thicknessNormalDeviations.LowerDeviation.Wheel;
                }

                // The deviation is added to the mean normal thickness, and the transverse
                // thickness is recomputed from it. For example, 6.0 + (−0.1) = 5.9, and with βm =
                // 35° this gives 5.9 / 0.819 ≈ 7.20.
                standardGeometricalParameters.ThicknessWithDeviations.MeanNormalCircularToothThickness.Pinion += toothThicknessDeviation.Pinion;
                standardGeometricalParameters.ThicknessWithDeviations.MeanTransverseCircularThickness.Pinion =
                    standardGeometricalParameters.ThicknessWithDeviations.MeanNormalCircularToothThickness.Pinion / Math.Cos(standardGeometricalParameters.Angles.MeanSpiralAngle.Pinion);
                standardGeometricalParameters.ThicknessWithDeviations.MeanNormalCircularToothThickness.Wheel += toothThicknessDeviation.Wheel;
                standardGeometricalParameters.ThicknessWithDeviations.MeanTransverseCircularThickness.Wheel =
                    standardGeometricalParameters.ThicknessWithDeviations.MeanNormalCircularToothThickness.Wheel / Math.Cos(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel);

                // The deviated mean normal backlash is the nominal backlash plus the increments
                // caused by each member's thickness change. The outer normal, mean transverse and
                // outer transverse backlash are then all derived from this mean normal value using
                // the wheel's angles.
                standardGeometricalParameters.ThicknessWithDeviations.Backlash.MeanNormalBacklash =
                standardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash
                + BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    standardGeometricalParameters.ThicknessWithDeviations.MeanNormalCircularToothThickness.Pinion)
                + BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                    standardGeometricalParameters.ThicknessWithDeviations.MeanNormalCircularToothThickness.Wheel);

                standardGeometricalParameters.ThicknessWithDeviations.Backlash.OuterNormalBacklash =
                    BevelIsoAccuracyThicknessCalc.OuterNormalBacklashByMeanNormalBacklach(standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    standardGeometricalParameters.ThicknessWithDeviations.Backlash.MeanNormalBacklash);

                standardGeometricalParameters.ThicknessWithDeviations.Backlash.MeanTransverseBacklash =
                    BevelIsoAccuracyThicknessCalc.MeanTransverseBacklashByMeanNormalBacklach(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    standardGeometricalParameters.ThicknessWithDeviations.Backlash.MeanNormalBacklash);

                standardGeometricalParameters.ThicknessWithDeviations.Backlash.OuterTransverseBacklash =
                    BevelIsoAccuracyThicknessCalc.OuterTransverseBacklashByMeanNormalBacklach(standardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    standardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, standardGeometricalParameters.ThicknessWithDeviations.Backlash.MeanNormalBacklash);

                // The outer transverse thickness scales the deviated mean transverse thickness by
                // outer over mean cone distance. For example, 7.20 × 100 / 85 ≈ 8.47. The outer
                // normal value then multiplies by the outer spiral angle cosine.
                standardGeometricalParameters.ThicknessWithDeviations.OuterTransverseCircularThickness.Pinion =
                    standardGeometricalParameters.ThicknessWithDeviations.MeanTransverseCircularThickness.Pinion * standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion
                    / standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion;
                standardGeometricalParameters.ThicknessWithDeviations.OuterTransverseCircularThickness.Wheel =
                     standardGeometricalParameters.ThicknessWithDeviations.MeanTransverseCircularThickness.Wheel * standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel
                     / standardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel;
                standardGeometricalParameters.ThicknessWithDeviations.OuterNormalCircularToothThickness.Pinion =
                    standardGeometricalParameters.ThicknessWithDeviations.OuterTransverseCircularThickness.Pinion
                    * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Pinion);
                standardGeometricalParameters.ThicknessWithDeviations.OuterNormalCircularToothThickness.Wheel =
                    standardGeometricalParameters.ThicknessWithDeviations.OuterTransverseCircularThickness.Wheel
                    * Math.Cos(standardGeometricalParameters.Angles.OuterSpiralAngle.Wheel);
            }

            // When the user fixes the pinion axial offset, the wheel offset is derived so that
            // both outer pitch circles stay consistent. LC1_2 is the square root of (H1 + offset)²
            // + (de1/2)² − (de2/2)², because the inner square root is squared again. For example,
            // H1 = 75, offset 5, de1/2 = 25 and de2/2 = 75 give √1400 ≈ 37.42. A negative radicand
            // makes Math.Sqrt return NaN.
            if (Data.PositioningInput.IsUserPinionAxialOffset)
            {
                standardGeometricalParameters.AxialUserOffset.Pinion = (double)Data.PositioningInput.PinionAxialUserOffset;

                double LC1_2 = 
                    Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow(
                    BevelOutParameters.PitchConeHeightCalculation(standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion,
                        standardGeometricalParameters.Angles.PitchAngle.Pinion)
                           + standardGeometricalParameters.AxialUserOffset.Pinion, 2) + Math.Pow(
                            standardGeometricalParameters.Diameters.OuterPitchDiameter.Pinion / 2, 2)), 2)
                          - Math.Pow(standardGeometricalParameters.Diameters.OuterPitchDiameter.Wheel / 2, 2));

                // The wheel offset is LC1_2 minus the wheel's pitch cone height. For example,
                // 37.42 − 25 = 12.42.
                standardGeometricalParameters.AxialUserOffset.Wheel = LC1_2 -
                    BevelOutParameters.PitchConeHeightCalculation(standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    standardGeometricalParameters.Angles.PitchAngle.Wheel);
            }

            // The wheel-first case mirrors the pinion case with the roles swapped. If both user
            // flags are set, this block runs second and replaces the pinion offset just assigned
            // with one derived from the user's wheel offset.
            if (Data.PositioningInput.IsUserWheelAxialOffset)
            {
                standardGeometricalParameters.AxialUserOffset.Wheel = (double)Data.PositioningInput.WheelAxialUserOffset;

                double LC2_1 = Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow(
                    BevelOutParameters.PitchConeHeightCalculation(standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    standardGeometricalParameters.Angles.PitchAngle.Wheel) + standardGeometricalParameters.AxialUserOffset.Wheel, 2)
                   + Math.Pow(standardGeometricalParameters.Diameters.OuterPitchDiameter.Wheel
                   / 2, 2)), 2) - Math.Pow(standardGeometricalParameters.Diameters.OuterPitchDiameter.Pinion / 2, 2));

                standardGeometricalParameters.AxialUserOffset.Pinion = LC2_1 -
                    BevelOutParameters.PitchConeHeightCalculation(standardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion, 
                    standardGeometricalParameters.Angles.PitchAngle.Pinion);
            }

            return standardGeometricalParameters;
        }
    }
}
