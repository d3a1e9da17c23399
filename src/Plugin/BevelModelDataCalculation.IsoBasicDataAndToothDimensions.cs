/*
 * Computes a bevel or hypoid gear pair's derived geometry in stages: basic pressure angles and
 * axial distances, tooth depths at the calculation point, cutter data, root and face angles, face
 * widths, inner and outer spiral angles, and tooth depths at both ends. Each method creates a new
 * result object, fills it, and returns it. Later stages read earlier results passed in as
 * arguments, so the caller must keep this order. Basic data, depths and cutter data come before
 * root and face angles. Those angles come before face widths, face widths before spiral angles,
 * and both before end tooth depths. Only the cutter stage reads shared state, the tool input on
 * Data.
 */
using System;

namespace TFlex.Gears.Plugin
{
    partial class BevelModelDataCalculation
    {
        /// <summary>
        /// Builds the pressure angles and axial distances for both sides and both members. Within
        /// each group a later value is fed by an earlier one, so the line order is the required
        /// order. The limit pressure angle comes first and feeds the four side angles. The wheel
        /// axial distance comes before the pinion one. Both axial distances come before the two
        /// pitch apex positions.
        /// </summary>
        private BevelBasicData CalculationBevelBasicDataISO(BevelPitchConeParameters pitchConeParameters, BevelToothProfileParameters bevelToothProfileParameters)
        {
            BevelBasicData bevelBasicData = new BevelBasicData();

            // The limit pressure angle depends on the pitch cone data and the hypoid offset angle
            // in the pitch plane, and it is shared by both flanks. It must be set before the next
            // four lines read it.
            bevelBasicData.LimitPressureAngle = BevelBasicData.LimitPressureAngleCalculationISO(pitchConeParameters, pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp);
            
            // Each flank's call receives both nominal design angles, the drive and the coast
            // value, together with the limit angle and its influence factor. A flank's generated
            // angle can therefore depend on the other flank's nominal value, and the side argument
            // selects which result comes back.
            bevelBasicData.GeneratedNormalPressureAngle.DriveSide = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.DriveSide, bevelToothProfileParameters.NominalDesignPressureAngle.DriveSide, bevelToothProfileParameters.NominalDesignPressureAngle.CoastSide, bevelBasicData.LimitPressureAngle, bevelToothProfileParameters.InfluenceFactorOfLimitPressureAngle);
            bevelBasicData.GeneratedNormalPressureAngle.CoastSide = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.CoastSide, bevelToothProfileParameters.NominalDesignPressureAngle.DriveSide, bevelToothProfileParameters.NominalDesignPressureAngle.CoastSide, bevelBasicData.LimitPressureAngle, bevelToothProfileParameters.InfluenceFactorOfLimitPressureAngle);
            // The effective angles use the generated angles of both flanks just stored, so they
            // must follow those two assignments. Running them earlier would read unset values.
            bevelBasicData.EffectivePressureAngle.DriveSide = BevelBasicData.EffectivePressureAngleCalculationISO(BevelSideType.DriveSide, bevelBasicData.GeneratedNormalPressureAngle.DriveSide, bevelBasicData.GeneratedNormalPressureAngle.CoastSide, bevelBasicData.LimitPressureAngle);
            bevelBasicData.EffectivePressureAngle.CoastSide = BevelBasicData.EffectivePressureAngleCalculationISO(BevelSideType.CoastSide, bevelBasicData.GeneratedNormalPressureAngle.DriveSide, bevelBasicData.GeneratedNormalPressureAngle.CoastSide, bevelBasicData.LimitPressureAngle);            
            // The mean normal pressure angle is reduced from the whole drive and coast pair of
            // generated angles rather than from one flank.
            bevelBasicData.MeanNormalPressureAngle = BevelBasicData.MeanNormalPressureAngleCalculationISO(bevelBasicData.GeneratedNormalPressureAngle);


            // The wheel's distance from the crossing point to the mean point along its axis uses
            // the pinion offset angle in the axial plane and the shaft angle departure. The pinion
            // distance on the next line takes this wheel value as an input, so this line must come
            // first.
            bevelBasicData.CrossingPointToMeanPointAlongAxis.Wheel = BevelBasicData.CrossingPointToMeanPointAlongAxisWheelCalculationISO(pitchConeParameters, pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam, pitchConeParameters.ShaftAngleDeparture);
            bevelBasicData.CrossingPointToMeanPointAlongAxis.Pinion = BevelBasicData.CrossingPointToMeanPointAlongAxisPinionCalculationISO(pitchConeParameters.MeanPitchDiameter.Wheel, pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam, pitchConeParameters.ShaftAngleDeparture, bevelBasicData.CrossingPointToMeanPointAlongAxis.Wheel);
            // Where the pitch apex lies beyond the crossing point is found per member from that
            // member's mean cone distance, pitch angle and the axial distance computed above. The
            // same formula serves wheel and pinion.
            bevelBasicData.PitchApexBeyondCrossingPoint_tz.Wheel = BevelBasicData.PitchApexBeyondCrossingPointCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.PitchAngle.Wheel, bevelBasicData.CrossingPointToMeanPointAlongAxis.Wheel);
            bevelBasicData.PitchApexBeyondCrossingPoint_tz.Pinion = BevelBasicData.PitchApexBeyondCrossingPointCalculationISO(pitchConeParameters.MeanConeDistance.Pinion, pitchConeParameters.PitchAngle.Pinion, bevelBasicData.CrossingPointToMeanPointAlongAxis.Pinion);

            return bevelBasicData;
        }


        /// <summary>
        /// Fills the mean working depth, addendum, dedendum, clearance and whole depth at the
        /// calculation point. Each one is computed only from the profile parameters and the mean
        /// normal module, so the order inside the initializer does not matter. The nested
        /// MeanAddendum_ham and MeanDedendum_hfm initializers have no new. By C# rules they set
        /// Wheel and Pinion on instances that the object already holds, so those members must be
        /// created by BevelToothDepthAtCalculationPoint itself.
        /// </summary>
        private BevelToothDepthAtCalculationPoint CalculationBevelToothDepthAtCalculationPoint(BevelPitchConeParameters pitchConeParameters, BevelToothProfileParameters bevelToothProfileParameters)
        {
            BevelToothDepthAtCalculationPoint bevelToothDepthAtCalculationPoint = new BevelToothDepthAtCalculationPoint()
            {
                MeanWorkingDepth_hmw = BevelToothDepthAtCalculationPoint.MeanWorkingDepthCalculationISO(pitchConeParameters.MeanNormalModule, bevelToothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor),
                MeanAddendum_ham =
                {
                    Wheel = BevelToothDepthAtCalculationPoint.MeanAddendumCalculationISO(BevelToothType.Wheel, bevelToothProfileParameters, pitchConeParameters.MeanNormalModule),
                    Pinion = BevelToothDepthAtCalculationPoint.MeanAddendumCalculationISO(BevelToothType.Pinion, bevelToothProfileParameters, pitchConeParameters.MeanNormalModule)
                },
                MeanDedendum_hfm =
                {
                    Pinion = BevelToothDepthAtCalculationPoint.MeanDedendumCalculationISO(BevelToothType.Pinion, bevelToothProfileParameters, pitchConeParameters.MeanNormalModule),
                    Wheel = BevelToothDepthAtCalculationPoint.MeanDedendumCalculationISO(BevelToothType.Wheel, bevelToothProfileParameters, pitchConeParameters.MeanNormalModule)
                },
                Clearance_c = BevelToothDepthAtCalculationPoint.ClearanceCalculationISO(bevelToothProfileParameters, pitchConeParameters.MeanNormalModule),
                MeanWholeDepth = BevelToothDepthAtCalculationPoint.MeanWholeDepthCalculationISO(bevelToothProfileParameters, pitchConeParameters.MeanNormalModule)
            };
            return bevelToothDepthAtCalculationPoint;
        }


        /// <summary>
        /// Copies the tool input from Data into the result and then derives three values in a
        /// chain. The lead angle uses module, blade group count and cutter radius. The crown gear
        /// to cutter centre distance needs that lead angle. The epicycloid base circle radius needs
        /// the centre distance. typeModelData supplies only the wheel tooth count.
        /// </summary>
        private BevelCutterParameters CalculationBevelCutterParameters(BevelTypeModelData typeModelData, BevelPitchConeParameters pitchConeParameters)
        {
            BevelCutterParameters bevelCutterParameters = new BevelCutterParameters();
          
            // The three values read from Data.ToolInput are the only shared state this partial
            // class reads. The explicit casts turn the tool input values into the int and double
            // types that the later formulas take.
            bevelCutterParameters.CuttingProcessesType = Data.ToolInput.CuttingProcessesType;
            bevelCutterParameters.NumberOfBladeGroups = (int)Data.ToolInput.NumberOfBladeGroups;
            bevelCutterParameters.CutterRadius = (double)Data.ToolInput.CuttingRadius;

            bevelCutterParameters.LeadAngleOfCutter = BevelCutterParameters.LeadAngleOfCutterCalculationISO(pitchConeParameters.MeanNormalModule, bevelCutterParameters.NumberOfBladeGroups, bevelCutterParameters.CutterRadius);
            bevelCutterParameters.CrownGearToCutterCentreDistance = BevelCutterParameters.CrownGearToCutterCentreDistanceCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.MeanSpiralAngle.Wheel, bevelCutterParameters.CutterRadius, bevelCutterParameters.LeadAngleOfCutter);
            bevelCutterParameters.EpicycloidBaseCircleRadius = BevelCutterParameters.EpicycloidBaseCircleRadiusCalculationISO(typeModelData.TeethNumber.Wheel, pitchConeParameters.PitchAngle.Wheel, bevelCutterParameters.NumberOfBladeGroups, bevelCutterParameters.CrownGearToCutterCentreDistance);
            return bevelCutterParameters;
        }
    

        /// <summary>
        /// Chooses between a simplified path and a full path. In the simplified path, angles come
        /// from depth over cone distance for each member on its own. In the full path, wheel angles
        /// are computed or user-given first, and the pinion face and root are then tied to the
        /// wheel's root and face through the hypoid offset. Both paths fill the addendum, dedendum,
        /// face and root angles for wheel and pinion. The auxiliary angles, offset angles and apex
        /// positions are assigned only on the full path.
        /// </summary>
        private BevelRootAndFaceAngles CalculationBevelRootAndFaceAngles(BevelTypeModelData typeModelData, BevelPitchConeParameters pitchConeParameters, BevelBasicData basicData, BevelToothDepthAtCalculationPoint bevelToothDepthAtPoint, BevelCutterParameters cutterParameters)
        {
            BevelRootAndFaceAngles rootAndFaceAngles = new BevelRootAndFaceAngles();

            // The simplified path is taken only when all of these hold: standard depthwise taper,
            // Method0, and neither wheel angle supplied by the user. A user value for either the
            // addendum or the dedendum angle sends the calculation down the full path.
            if (typeModelData.BevelDepthwiseTaper == BevelDepthwiseTaper.Standard && typeModelData.Method == BevelISO23509Method.Method0 && typeModelData.AddendumDedendumWheelUser.AddendumAngleWheelUser == false && typeModelData.AddendumDedendumWheelUser.DedendumAngleWheelUser == false)
            {
                // The addendum and dedendum angles are each found from the mean addendum or
                // dedendum and the mean cone distance of the same member. The same helper serves
                // all four angles.
                rootAndFaceAngles.AddendumAngle_thetaa.Wheel = BevelCalculationISOMethod0.AddendumDedendumAnglesSimplifiedCalc(bevelToothDepthAtPoint.MeanAddendum_ham.Wheel,  pitchConeParameters.MeanConeDistance.Wheel);
                rootAndFaceAngles.DedendumAngle_thetaf.Wheel = BevelCalculationISOMethod0.AddendumDedendumAnglesSimplifiedCalc(bevelToothDepthAtPoint.MeanDedendum_hfm.Wheel, pitchConeParameters.MeanConeDistance.Wheel);
                // The face cone opens wider than the pitch cone by the addendum angle, and the
                // root cone is narrower by the dedendum angle. For example, a pitch angle of 0.50
                // rad with an addendum angle of 0.02 and a dedendum angle of 0.03 gives a face
                // angle of 0.52 and a root angle of 0.47.
                rootAndFaceAngles.FaceAngle_deltaa.Wheel = pitchConeParameters.PitchAngle.Wheel + rootAndFaceAngles.AddendumAngle_thetaa.Wheel;
                rootAndFaceAngles.RootAngle_deltaf.Wheel = pitchConeParameters.PitchAngle.Wheel - rootAndFaceAngles.DedendumAngle_thetaf.Wheel;

                rootAndFaceAngles.AddendumAngle_thetaa.Pinion = BevelCalculationISOMethod0.AddendumDedendumAnglesSimplifiedCalc(bevelToothDepthAtPoint.MeanAddendum_ham.Pinion, pitchConeParameters.MeanConeDistance.Pinion);
                rootAndFaceAngles.DedendumAngle_thetaf.Pinion = BevelCalculationISOMethod0.AddendumDedendumAnglesSimplifiedCalc(bevelToothDepthAtPoint.MeanDedendum_hfm.Pinion, pitchConeParameters.MeanConeDistance.Pinion);
                rootAndFaceAngles.FaceAngle_deltaa.Pinion = pitchConeParameters.PitchAngle.Pinion + rootAndFaceAngles.AddendumAngle_thetaa.Pinion;
                rootAndFaceAngles.RootAngle_deltaf.Pinion = pitchConeParameters.PitchAngle.Pinion - rootAndFaceAngles.DedendumAngle_thetaf.Pinion;
            }
            else
            {
                // Computes the wheel addendum and dedendum angles from the depthwise taper kind,
                // pitch cone data, basic data, mean depths and cutter radius. The result replaces
                // the whole AddendumDedendumWheelAngles object.
                rootAndFaceAngles.AddendumDedendumWheelAngles = BevelAddendumDedendumWheelAngles.SumOfDedendumAnglesCalculationISO(typeModelData.BevelDepthwiseTaper, pitchConeParameters, basicData, bevelToothDepthAtPoint, cutterParameters.CutterRadius);
                // User overrides are applied right after the computed wheel angles and before
                // anything reads them. Every face, root, auxiliary, offset and apex value below
                // therefore follows the user's angle.
                if (typeModelData.AddendumDedendumWheelUser.AddendumAngleWheelUser == true)
                {
                    rootAndFaceAngles.AddendumDedendumWheelAngles.AddendumAngleOfWheel_Thetaa2 = typeModelData.AddendumDedendumWheelUser.AddendumAngleWheelValue;
                }
                if (typeModelData.AddendumDedendumWheelUser.DedendumAngleWheelUser == true)
                {
                    rootAndFaceAngles.AddendumDedendumWheelAngles.DedendumAngleOfWheel_Thetaf2 = typeModelData.AddendumDedendumWheelUser.DedendumAngleWheelValue;
                }

                // The wheel face angle is the wheel pitch angle widened by the wheel addendum
                // angle, and the root angle is the pitch angle narrowed by the dedendum angle,
                // both taken from the possibly overridden pair.
                rootAndFaceAngles.FaceAngle_deltaa.Wheel = BevelRootAndFaceAngles.AngleFaceWheelCalculationISO(pitchConeParameters.PitchAngle.Wheel,  rootAndFaceAngles.AddendumDedendumWheelAngles.AddendumAngleOfWheel_Thetaa2);
                rootAndFaceAngles.RootAngle_deltaf.Wheel = BevelRootAndFaceAngles.AngleRootWheelCalculationISO(pitchConeParameters.PitchAngle.Wheel, rootAndFaceAngles.AddendumDedendumWheelAngles.DedendumAngleOfWheel_Thetaf2);
                // The auxiliary angles in the root and face planes combine the hypoid offset, the
                // wheel mean cone distance, the shaft angle departure, the wheel dedendum or
                // addendum angle, the wheel pitch apex position and the wheel root or face angle.
                // The offset angles on the next two lines take these auxiliary angles as inputs.
                rootAndFaceAngles.AuxiliaryAngleInRootPlane_phiR = BevelRootAndFaceAngles.AuxiliaryAngleRootCalculationISO(typeModelData.HypoidOffset_a, pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.ShaftAngleDeparture, rootAndFaceAngles.AddendumDedendumWheelAngles.DedendumAngleOfWheel_Thetaf2, basicData.PitchApexBeyondCrossingPoint_tz.Wheel, rootAndFaceAngles.RootAngle_deltaf.Wheel);
                rootAndFaceAngles.AuxiliaryAngleInFacePlane_phio = BevelRootAndFaceAngles.AuxiliaryAngleFaceCalculationISO(typeModelData.HypoidOffset_a, pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.ShaftAngleDeparture, rootAndFaceAngles.AddendumDedendumWheelAngles.AddendumAngleOfWheel_Thetaa2,  basicData.PitchApexBeyondCrossingPoint_tz.Wheel, rootAndFaceAngles.FaceAngle_deltaa.Wheel);
                rootAndFaceAngles.PinionOffsetAngleInRootPlane_zetaR = BevelRootAndFaceAngles.OffsetAngleRootPinionCalculationISO(typeModelData.HypoidOffset_a, pitchConeParameters.MeanConeDistance.Wheel, rootAndFaceAngles.AddendumDedendumWheelAngles.DedendumAngleOfWheel_Thetaf2, basicData.PitchApexBeyondCrossingPoint_tz.Wheel, rootAndFaceAngles.RootAngle_deltaf.Wheel, rootAndFaceAngles.AuxiliaryAngleInRootPlane_phiR);
                rootAndFaceAngles.OffsetAngleInFacePlane_zetao = BevelRootAndFaceAngles.OffsetAngleFacePinionCalculationISO(typeModelData.HypoidOffset_a, pitchConeParameters.MeanConeDistance.Wheel, rootAndFaceAngles.AddendumDedendumWheelAngles.AddendumAngleOfWheel_Thetaa2, basicData.PitchApexBeyondCrossingPoint_tz.Wheel, rootAndFaceAngles.FaceAngle_deltaa.Wheel, rootAndFaceAngles.AuxiliaryAngleInFacePlane_phio);
                // The pinion face angle is derived from the wheel root angle and the root plane
                // offset angle, because the pinion face cone runs against the wheel root cone. The
                // pinion root angle on the next line likewise comes from the wheel face angle and
                // the face plane offset angle.
                rootAndFaceAngles.FaceAngle_deltaa.Pinion = BevelRootAndFaceAngles.FaceAnglePinionCalculationISO(pitchConeParameters.ShaftAngleDeparture, rootAndFaceAngles.RootAngle_deltaf.Wheel, rootAndFaceAngles.PinionOffsetAngleInRootPlane_zetaR);
                rootAndFaceAngles.RootAngle_deltaf.Pinion = BevelRootAndFaceAngles.RootAnglePinionCalculationISO(pitchConeParameters.ShaftAngleDeparture, rootAndFaceAngles.FaceAngle_deltaa.Wheel, rootAndFaceAngles.OffsetAngleInFacePlane_zetao);
                // The pinion addendum and dedendum angles are derived back from the pinion pitch
                // angle and its face and root angles, the reverse of how the wheel's were found.
                rootAndFaceAngles.AddendumAngle_thetaa.Pinion = BevelRootAndFaceAngles.AddendumAnglePinionCalculationISO(pitchConeParameters.PitchAngle.Pinion, rootAndFaceAngles.FaceAngle_deltaa.Pinion);
                rootAndFaceAngles.DedendumAngle_thetaf.Pinion = BevelRootAndFaceAngles.DedendumAnglePinionCalculationISO(pitchConeParameters.PitchAngle.Pinion, rootAndFaceAngles.RootAngle_deltaf.Pinion);
                // Copies the wheel angles into the member-indexed fields. Both paths then leave
                // AddendumAngle_thetaa and DedendumAngle_thetaf filled for both members, as the
                // tooth depth stage expects.
                rootAndFaceAngles.AddendumAngle_thetaa.Wheel = rootAndFaceAngles.AddendumDedendumWheelAngles.AddendumAngleOfWheel_Thetaa2;
                rootAndFaceAngles.DedendumAngle_thetaf.Wheel = rootAndFaceAngles.AddendumDedendumWheelAngles.DedendumAngleOfWheel_Thetaf2;
                // The wheel face and root apex positions come from the mean cone distance, the
                // wheel angle, the mean addendum or dedendum, the pitch apex position and the cone
                // angle. They must be set before the pinion apex lines, which read them.
                rootAndFaceAngles.ApexBeyondCrossingPointFace_tzF.Wheel = BevelRootAndFaceAngles.ApexBeyondCrossingPointFaceWheelCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, rootAndFaceAngles.AddendumAngle_thetaa.Wheel, bevelToothDepthAtPoint.MeanAddendum_ham.Wheel, basicData.PitchApexBeyondCrossingPoint_tz.Wheel, rootAndFaceAngles.FaceAngle_deltaa.Wheel);
                rootAndFaceAngles.ApexBeyondCrossingPointRoot_tzR.Wheel = BevelRootAndFaceAngles.ApexBeyondCrossingPointRootWheelCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, rootAndFaceAngles.DedendumAngle_thetaf.Wheel, bevelToothDepthAtPoint.MeanDedendum_hfm.Wheel, basicData.PitchApexBeyondCrossingPoint_tz.Wheel, rootAndFaceAngles.RootAngle_deltaf.Wheel);
                // The pinion face apex uses the wheel root apex, the wheel root angle, the root
                // plane offset angle and the clearance. The pinion root apex uses the wheel face
                // apex, the wheel face angle and the face plane offset angle. Each pinion cone is
                // placed against the opposite wheel cone.
                rootAndFaceAngles.ApexBeyondCrossingPointFace_tzF.Pinion = BevelRootAndFaceAngles.ApexBeyondCrossingPointFacePinionCalculationISO(typeModelData.HypoidOffset_a, bevelToothDepthAtPoint.Clearance_c, rootAndFaceAngles.RootAngle_deltaf.Wheel, rootAndFaceAngles.PinionOffsetAngleInRootPlane_zetaR, rootAndFaceAngles.FaceAngle_deltaa.Pinion, rootAndFaceAngles.ApexBeyondCrossingPointRoot_tzR.Wheel);
                rootAndFaceAngles.ApexBeyondCrossingPointRoot_tzR.Pinion = BevelRootAndFaceAngles.ApexBeyondCrossingPointRootPinionCalculationISO(typeModelData.HypoidOffset_a, bevelToothDepthAtPoint.Clearance_c, rootAndFaceAngles.FaceAngle_deltaa.Wheel, rootAndFaceAngles.OffsetAngleInFacePlane_zetao, rootAndFaceAngles.RootAngle_deltaf.Pinion, rootAndFaceAngles.ApexBeyondCrossingPointFace_tzF.Wheel);
            }
            return rootAndFaceAngles;
        }


        /// <summary>
        /// Wheel values come directly from cone distances and the initial wheel face width. The
        /// pinion total width and its split into the part outside the calculation point and the
        /// part inside are then chosen by form and method. Hypoid gears use ISO method 1, 2 or 3.
        /// Every other form uses the Method0 helpers. For a hypoid form with any other method, none
        /// of the three ifs matches and no pinion face width value is assigned.
        /// </summary>
        private BevelFaceWidth CalculationBevelFaceWidth(BevelTypeModelData typeModelData, BevelPitchConeParameters pitchConeParameters, BevelToothDepthAtCalculationPoint toothDepthAtCalculationPoint, BevelRootAndFaceAngles rootAndFaceAngles)
        {
            BevelFaceWidth bevelFaceWidth = new BevelFaceWidth();

            // The pinion face width in the pitch plane and its distance from the calculation point
            // to the front crown both depend on the wheel cone distances and the offset in the
            // pitch plane. Method 3 below uses both values.
            bevelFaceWidth.PinionFaceWidthInPitchPlane_bp1 = BevelFaceWidth.PinionFaceWidthInPitchPlaneCalculationISO(pitchConeParameters.OuterPitchConeDistanceWheel, pitchConeParameters.InnerPitchConeDistanceWheel, pitchConeParameters.ByHypoid.OffsetInPitchPlane_ap);
            bevelFaceWidth.PinionFaceWidthFromCalculationPointToFrontCrown_b1A = BevelFaceWidth.PinionFaceWidthFromCalculationPointToFrontCrownCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.InnerPitchConeDistanceWheel, pitchConeParameters.ByHypoid.OffsetInPitchPlane_ap);
            // The wheel's outside and inside widths are measured from the mean cone distance to
            // the outer and to the inner pitch cone distance.
            bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Wheel = BevelFaceWidth.FaceWidthFromCalculationPointToOutsideWheelCalculationISO(pitchConeParameters.OuterPitchConeDistanceWheel, pitchConeParameters.MeanConeDistance.Wheel);
            bevelFaceWidth.FaceWidthFromCalculationPointToInside_bi.Wheel = BevelFaceWidth.FaceWidthFromCalculationPointToinsideWheelCalculationISO(pitchConeParameters.InnerPitchConeDistanceWheel, pitchConeParameters.MeanConeDistance.Wheel);
            // The wheel face width is the input value, used as given with no adjustment.
            bevelFaceWidth.FaceWidth_b.Wheel = typeModelData.InitionalFaceWidthWheel;

            if (typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                if (typeModelData.Method == BevelISO23509Method.Method1)
                {
                    BevelCalculationISOMethod1.FaceWidth faceWidthMethod1 = new BevelCalculationISOMethod1.FaceWidth();
                    // Method 1 auxiliary angle: atan(sin ζmp·cos δ2 / (u·cos δ1 + cos δ2·cos
                    // ζmp)). With a zero pitch plane offset angle the numerator is zero, so the
                    // angle is 0.
                    faceWidthMethod1.AuxiliaryAngle_lamdaDash = Math.Atan(Math.Sin(pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp) * Math.Cos(pitchConeParameters.PitchAngle.Wheel) / (typeModelData.GearRatio * Math.Cos(pitchConeParameters.PitchAngle.Pinion) + Math.Cos(pitchConeParameters.PitchAngle.Wheel) * Math.Cos(pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp)));
                    // The pinion width is b2·cos λ' / cos(ζmp − λ'). With ζmp = 0 and λ' = 0 this
                    // is b2·1/1, so the pinion width equals the wheel width.
                    faceWidthMethod1.PinionFaceWidth_breri1 = typeModelData.InitionalFaceWidthWheel * Math.Cos(faceWidthMethod1.AuxiliaryAngle_lamdaDash) / Math.Cos(pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp - faceWidthMethod1.AuxiliaryAngle_lamdaDash);
                    // The axial width increment is hmw·sin ζR·(1 − 1/u). For a ratio u of 1 the
                    // factor is zero, so there is no increment. A zero GearRatio would make the
                    // division infinite.
                    faceWidthMethod1.PinionFaceWidthIncrementAlongAxis_deltabx1 = toothDepthAtCalculationPoint.MeanWorkingDepth_hmw * Math.Sin(rootAndFaceAngles.PinionOffsetAngleInRootPlane_zetaR) * (1 - 1 / typeModelData.GearRatio);
                    // The projected pinion width is split between outside (cbe2) and inside (1 −
                    // cbe2), and the axial increment is added to both. The term (hfm2 − c)·sin δ1
                    // is subtracted on the outside and added on the inside. This moves the split
                    // along the pinion axis by the wheel dedendum less clearance.
                    faceWidthMethod1.IncrementAlongAxisToOutside_deltagxe = pitchConeParameters.FaceWidthFactorWheel_cbe2 * faceWidthMethod1.PinionFaceWidth_breri1 * Math.Cos(rootAndFaceAngles.FaceAngle_deltaa.Pinion) / Math.Cos(rootAndFaceAngles.AddendumAngle_thetaa.Pinion) + faceWidthMethod1.PinionFaceWidthIncrementAlongAxis_deltabx1 - (toothDepthAtCalculationPoint.MeanDedendum_hfm.Wheel - toothDepthAtCalculationPoint.Clearance_c) * Math.Sin(pitchConeParameters.PitchAngle.Pinion);
                    faceWidthMethod1.IncrementAlongAxisToInside_deltagxi = (1 - pitchConeParameters.FaceWidthFactorWheel_cbe2) * faceWidthMethod1.PinionFaceWidth_breri1 * Math.Cos(rootAndFaceAngles.FaceAngle_deltaa.Pinion) / Math.Cos(rootAndFaceAngles.AddendumAngle_thetaa.Pinion) + faceWidthMethod1.PinionFaceWidthIncrementAlongAxis_deltabx1 + (toothDepthAtCalculationPoint.MeanDedendum_hfm.Wheel - toothDepthAtCalculationPoint.Clearance_c) * Math.Sin(pitchConeParameters.PitchAngle.Pinion);
                    // The outside and inside axial increments, corrected by the pinion mean
                    // addendum, are converted back into distances along the pinion face. The
                    // inside value divides by cos δ1 − tan θa1·sin δ1 instead of using the cosine
                    // ratio of the outside formula. The total pinion width is their sum.
                    bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion = (faceWidthMethod1.IncrementAlongAxisToOutside_deltagxe + toothDepthAtCalculationPoint.MeanAddendum_ham.Pinion * Math.Sin(pitchConeParameters.PitchAngle.Pinion)) * Math.Cos(rootAndFaceAngles.AddendumAngle_thetaa.Pinion) / Math.Cos(rootAndFaceAngles.FaceAngle_deltaa.Pinion);
                    bevelFaceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion = (faceWidthMethod1.IncrementAlongAxisToInside_deltagxi - toothDepthAtCalculationPoint.MeanAddendum_ham.Pinion * Math.Sin(pitchConeParameters.PitchAngle.Pinion)) / (Math.Cos(pitchConeParameters.PitchAngle.Pinion) - Math.Tan(rootAndFaceAngles.AddendumAngle_thetaa.Pinion) * Math.Sin(pitchConeParameters.PitchAngle.Pinion));
                    bevelFaceWidth.FaceWidth_b.Pinion = bevelFaceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion + bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion;
                }
                if (typeModelData.Method == BevelISO23509Method.Method2)
                {
                    // Method 2 widens the wheel width by 1 + tan²ζmp. For example, ζmp = 0.3 rad
                    // gives tan ≈ 0.3093 and tan² ≈ 0.0957, so b2 = 30 becomes about 32.87. The
                    // outside share is cbe2 of that total, and the inside share is what remains.
                    bevelFaceWidth.FaceWidth_b.Pinion = bevelFaceWidth.FaceWidth_b.Wheel * (1 + Math.Pow(Math.Tan(pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp), 2));
                    bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion = pitchConeParameters.FaceWidthFactorWheel_cbe2 * bevelFaceWidth.FaceWidth_b.Pinion;
                    bevelFaceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion = bevelFaceWidth.FaceWidth_b.Pinion - bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion;
                }
                if (typeModelData.Method == BevelISO23509Method.Method3)
                {
                    // Method 3 adds 3·mmn·tan|ζmp| plus 1 to the pitch plane width and rounds down
                    // to a whole number. The absolute value makes the sign of the offset angle
                    // irrelevant. For example, bp1 = 30.4, mmn = 4 and ζmp = 0.1 rad give 30.4 +
                    // 1.204 + 1 = 32.604, which floors to 32.
                    bevelFaceWidth.FaceWidth_b.Pinion = Math.Floor(bevelFaceWidth.PinionFaceWidthInPitchPlane_bp1 + 3 * pitchConeParameters.MeanNormalModule * Math.Tan(Math.Abs(pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp)) + 1);
                    // Half of the extra width beyond the pitch plane width is added on the inside,
                    // past the front crown distance. With the numbers above, (32 − 30.4)/2 = 0.8.
                    // The outside width is whatever is left of the total.
                    double referenceFaceWidth = (bevelFaceWidth.FaceWidth_b.Pinion - bevelFaceWidth.PinionFaceWidthInPitchPlane_bp1) / 2;
                    bevelFaceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion = bevelFaceWidth.PinionFaceWidthFromCalculationPointToFrontCrown_b1A + referenceFaceWidth;
                    bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion = bevelFaceWidth.FaceWidth_b.Pinion - bevelFaceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion;
                }
            }
            else
            {
                // For non-hypoid forms, the pinion total width is derived from the wheel width
                // alone. Its outside share uses the wheel face width factor cbe2, and the inside
                // share is found from the total and the outside share.
                bevelFaceWidth.FaceWidth_b.Pinion = BevelCalculationISOMethod0.FaceWidthPinionCalculationISO(bevelFaceWidth.FaceWidth_b.Wheel);
                bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion = BevelCalculationISOMethod0.FaceWidthFromCalculationPointToOutsidePinionCalculationISO(bevelFaceWidth.FaceWidth_b.Pinion, pitchConeParameters.FaceWidthFactorWheel_cbe2);
                bevelFaceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion = BevelCalculationISOMethod0.FaceWidthFromCalculationPointToInsidePinionCalculationISO(bevelFaceWidth.FaceWidth_b.Pinion, bevelFaceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion);
            }
            return bevelFaceWidth;
        }

        /// <summary>
        /// Finds the spiral angles at the outer and inner ends of both members. The pinion ends are
        /// first mapped to wheel cone distances using the pinion's outside and inside widths, so
        /// face widths must be known. Cutter based auxiliary angles at those distances give wheel
        /// spiral angles there. These are then turned into pinion spiral angles with the local
        /// offset angle. The intermediate values are stored on the result in AdditionalParameters.
        /// </summary>
        private BevelInnerAndOuterSpiralAngles CalculationBevelInnerAndOuterSpiralAngles(BevelTypeModelData typeModelData, BevelPitchConeParameters pitchConeParameters, BevelFaceWidth faceWidth, BevelCutterParameters cutterParameters)
        {
            BevelInnerAndOuterSpiralAngles spiralAngles = new BevelInnerAndOuterSpiralAngles();
            BevelSpiralAnglesAdditionalParameters spiralAnglesAdditionalParameters = new BevelSpiralAnglesAdditionalParameters();

            // The pinion's outer and inner boundary points are expressed as wheel cone distances
            // (Re21, Ri21) from the wheel mean cone distance, the pinion outside or inside width,
            // and the pitch plane offset angle.
            spiralAnglesAdditionalParameters.OuterWheelConeDistanceOfPinionBoundaryPoint_Re21 = BevelSpiralAnglesAdditionalParameters.OuterWheelConeDistanceOfPinionBoundaryPointCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, faceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion, pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp);
            spiralAnglesAdditionalParameters.InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21 = BevelSpiralAnglesAdditionalParameters.InnerWheelConeDistanceOfPinionBoundaryPointCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, faceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion, pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp);

            // The same auxiliary angle function is evaluated at four cone distances: the two
            // pinion boundary points and the wheel's outer and inner pitch cone distances.
            spiralAnglesAdditionalParameters.AuxiliaryAngleOuter.Pinion = BevelSpiralAnglesAdditionalParameters.AuxiliaryAngle(cutterParameters, spiralAnglesAdditionalParameters.OuterWheelConeDistanceOfPinionBoundaryPoint_Re21);
            spiralAnglesAdditionalParameters.AuxiliaryAngleInner.Pinion = BevelSpiralAnglesAdditionalParameters.AuxiliaryAngle(cutterParameters, spiralAnglesAdditionalParameters.InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21);
            spiralAnglesAdditionalParameters.AuxiliaryAngleOuter.Wheel = BevelSpiralAnglesAdditionalParameters.AuxiliaryAngle(cutterParameters, pitchConeParameters.OuterPitchConeDistanceWheel);
            spiralAnglesAdditionalParameters.AuxiliaryAngleInner.Wheel = BevelSpiralAnglesAdditionalParameters.AuxiliaryAngle(cutterParameters, pitchConeParameters.InnerPitchConeDistanceWheel);

            // These are wheel spiral angles evaluated at the pinion boundary points rather than at
            // the wheel's own ends. They feed the pinion spiral angles below.
            spiralAnglesAdditionalParameters.OuterWheelSpiralAngleAtBoundaryPoint = BevelSpiralAnglesAdditionalParameters.WheelSpiralAngleAtBoundaryPointCalculationISO(cutterParameters, pitchConeParameters.MeanSpiralAngle.Wheel, pitchConeParameters.MeanConeDistance.Wheel, spiralAnglesAdditionalParameters.AuxiliaryAngleOuter.Pinion, spiralAnglesAdditionalParameters.OuterWheelConeDistanceOfPinionBoundaryPoint_Re21);
            spiralAnglesAdditionalParameters.InnerWheelSpiralAngleAtBoundaryPoint = BevelSpiralAnglesAdditionalParameters.WheelSpiralAngleAtBoundaryPointCalculationISO(cutterParameters, pitchConeParameters.MeanSpiralAngle.Wheel, pitchConeParameters.MeanConeDistance.Wheel, spiralAnglesAdditionalParameters.AuxiliaryAngleInner.Pinion, spiralAnglesAdditionalParameters.InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21);

            // The local pinion offset angle at each boundary point depends on the pitch plane
            // offset and that point's wheel cone distance.
            spiralAnglesAdditionalParameters.OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21 = BevelSpiralAnglesAdditionalParameters.PinionOffsetAngleInPitchPlaneAtBoundaryPointCalculationISO(pitchConeParameters.ByHypoid.OffsetInPitchPlane_ap, spiralAnglesAdditionalParameters.OuterWheelConeDistanceOfPinionBoundaryPoint_Re21);
            spiralAnglesAdditionalParameters.InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21 = BevelSpiralAnglesAdditionalParameters.PinionOffsetAngleInPitchPlaneAtBoundaryPointCalculationISO(pitchConeParameters.ByHypoid.OffsetInPitchPlane_ap, spiralAnglesAdditionalParameters.InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21);
            
            spiralAngles.AdditionalParameters = spiralAnglesAdditionalParameters;

            // The pinion spiral angle at each end is formed from the wheel spiral angle at that
            // boundary point and the local offset angle there.
            spiralAngles.OuterSpiralAngle.Pinion = BevelInnerAndOuterSpiralAngles.SpiralAnglePinionCalculationISO(spiralAnglesAdditionalParameters.OuterWheelSpiralAngleAtBoundaryPoint, spiralAnglesAdditionalParameters.OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21);
            spiralAngles.InnerSpiralAngle.Pinion = BevelInnerAndOuterSpiralAngles.SpiralAnglePinionCalculationISO(spiralAnglesAdditionalParameters.InnerWheelSpiralAngleAtBoundaryPoint, spiralAnglesAdditionalParameters.InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21);

            // The wheel's own outer and inner spiral angles use the same cutter parameters, mean
            // spiral angle and mean cone distance, but at the wheel's outer and inner pitch cone
            // distances.
            spiralAngles.OuterSpiralAngle.Wheel = BevelInnerAndOuterSpiralAngles.SpiralAngleWheelCalculationISO(cutterParameters, pitchConeParameters.MeanSpiralAngle.Wheel, pitchConeParameters.MeanConeDistance.Wheel, spiralAnglesAdditionalParameters.AuxiliaryAngleOuter.Wheel, pitchConeParameters.OuterPitchConeDistanceWheel);
            spiralAngles.InnerSpiralAngle.Wheel = BevelInnerAndOuterSpiralAngles.SpiralAngleWheelCalculationISO(cutterParameters, pitchConeParameters.MeanSpiralAngle.Wheel, pitchConeParameters.MeanConeDistance.Wheel, spiralAnglesAdditionalParameters.AuxiliaryAngleInner.Wheel, pitchConeParameters.InnerPitchConeDistanceWheel);
            // For straight teeth the computed spiral angles are discarded and all four are set to
            // zero. The additional parameters above keep their computed values.
            if (typeModelData.FormType == BevelToothFormType.Straight)
            {
                spiralAngles.InnerSpiralAngle.Pinion = 0.0;
                spiralAngles.InnerSpiralAngle.Wheel = 0.0;
                spiralAngles.OuterSpiralAngle.Pinion = 0.0;
                spiralAngles.OuterSpiralAngle.Wheel = 0.0;
            }
            return spiralAngles;
        }


        /// <summary>
        /// Extends each mean addendum and dedendum to the outer and inner ends of the tooth. Each
        /// uses the width from the calculation point to that end and the matching addendum or
        /// dedendum angle. The whole depth at each end is built from that end's addendum and
        /// dedendum. Wheel widths come from the fixed wheel values and pinion widths from the
        /// method branch, so pinion results rely on that branch having run.
        /// </summary>
        private BevelToothDepth CalculationBevelToothDepth(BevelToothDepthAtCalculationPoint depthAtCalculationPoint, BevelFaceWidth faceWidth, BevelRootAndFaceAngles rootAndFaceAngles)
        {
            BevelToothDepth bevelToothDepth = new BevelToothDepth();

            // Outer values use the outside width, and the angle decides how quickly the depth
            // changes along the face. Pinion and wheel go through the same helper with their own
            // inputs.
            bevelToothDepth.OuterAddendum.Pinion = BevelToothDepth.OuterAddendumCalculationISO(depthAtCalculationPoint.MeanAddendum_ham.Pinion, faceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion, rootAndFaceAngles.AddendumAngle_thetaa.Pinion);
            bevelToothDepth.OuterAddendum.Wheel = BevelToothDepth.OuterAddendumCalculationISO(depthAtCalculationPoint.MeanAddendum_ham.Wheel, faceWidth.FaceWidthFromCalculationPointToOutside_be.Wheel, rootAndFaceAngles.AddendumAngle_thetaa.Wheel);
            bevelToothDepth.OuterDedendum.Pinion = BevelToothDepth.OuterDedendumCalculationISO(depthAtCalculationPoint.MeanDedendum_hfm.Pinion, faceWidth.FaceWidthFromCalculationPointToOutside_be.Pinion, rootAndFaceAngles.DedendumAngle_thetaf.Pinion);
            bevelToothDepth.OuterDedendum.Wheel = BevelToothDepth.OuterDedendumCalculationISO(depthAtCalculationPoint.MeanDedendum_hfm.Wheel, faceWidth.FaceWidthFromCalculationPointToOutside_be.Wheel, rootAndFaceAngles.DedendumAngle_thetaf.Wheel);
            bevelToothDepth.OuterWholeDepth.Pinion = BevelToothDepth.OuterWholeDepthCalculationISO(bevelToothDepth.OuterAddendum.Pinion, bevelToothDepth.OuterDedendum.Pinion);
            bevelToothDepth.OuterWholeDepth.Wheel = BevelToothDepth.OuterWholeDepthCalculationISO(bevelToothDepth.OuterAddendum.Wheel, bevelToothDepth.OuterDedendum.Wheel);

            // Inner values use the inside width with the same angles. Addendum and dedendum each
            // come from their own formula, so inner and outer depths can differ.
            bevelToothDepth.InnerAddendum.Pinion = BevelToothDepth.InnerAddendumCalculationISO(depthAtCalculationPoint.MeanAddendum_ham.Pinion, faceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion, rootAndFaceAngles.AddendumAngle_thetaa.Pinion);
            bevelToothDepth.InnerAddendum.Wheel = BevelToothDepth.InnerAddendumCalculationISO(depthAtCalculationPoint.MeanAddendum_ham.Wheel, faceWidth.FaceWidthFromCalculationPointToInside_bi.Wheel, rootAndFaceAngles.AddendumAngle_thetaa.Wheel);
            bevelToothDepth.InnerDedendum.Pinion = BevelToothDepth.InnerDedendumCalculationISO(depthAtCalculationPoint.MeanDedendum_hfm.Pinion, faceWidth.FaceWidthFromCalculationPointToInside_bi.Pinion, rootAndFaceAngles.DedendumAngle_thetaf.Pinion);
            bevelToothDepth.InnerDedendum.Wheel = BevelToothDepth.InnerDedendumCalculationISO(depthAtCalculationPoint.MeanDedendum_hfm.Wheel, faceWidth.FaceWidthFromCalculationPointToInside_bi.Wheel, rootAndFaceAngles.DedendumAngle_thetaf.Wheel);
            bevelToothDepth.InnerWholeDepth.Pinion = BevelToothDepth.InnerWholeDepthCalculationISO(bevelToothDepth.InnerAddendum.Pinion, bevelToothDepth.InnerDedendum.Pinion);
            bevelToothDepth.InnerWholeDepth.Wheel = BevelToothDepth.InnerWholeDepthCalculationISO(bevelToothDepth.InnerAddendum.Wheel, bevelToothDepth.InnerDedendum.Wheel);

            return bevelToothDepth;
        }
     
    }
}
