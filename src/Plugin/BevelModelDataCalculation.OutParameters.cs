using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model.Model3D.Geometry;
using Inv = TFlex.Gears.Cylindrical.Calculation.Inv;
using TypeGearsChamers = TFlex.Gears.GeneralUtils.TypeGearsChamers;

namespace TFlex.Gears.Plugin
{
    internal partial class BevelModelDataCalculation
    {
        /// <summary>
        /// One flank of the tooth space of the equivalent (Tredgold) gear in its transverse plane:
        /// the fillet from the root circle up to the start of the involute, and the involute up
        /// to the tip circle with the cutting allowance.
        /// </summary>
        private class SpaceFlank
        {
            public List<Point3D> Fillet { get; } = new List<Point3D>();
            public List<Point3D> Involute { get; } = new List<Point3D>();
            public double FilletRadius { get; set; }
            public bool ByRadius { get; set; }
            public bool ByTangentLine { get; set; }
        }

        /// <summary>
        /// Builds what the 3D build, the reports and the drawing tables read: contact ratios,
        /// fillet radii, chamfers, diagnostics and, per member, the tooth space sections, the
        /// spiral path, the blank contour, the cone points and the placement in the assembly.
        /// The pitch cone, cutter and additional parameters of the call are read through the
        /// standard geometry, which already holds them.
        /// The frame of a member: origin in the centre of the outer pitch circle, Z along the axis
        /// towards the pitch cone apex (at Z = PitchConeHeight), Y radial through the centre of
        /// the tooth space at the mean cone distance, X tangential. Each section is the space
        /// profile of the equivalent gear, drawn in the plane tangent to the back cone at its cone
        /// distance and turned about the axis by the rotation of the tooth line.
        /// </summary>
        private BevelOutParameters CalculationBevelOutParameters(BevelStandardGeometricalParameters geomParam, BevelTregoldsApproximation tregolds,
            BevelTypeModelData typeModelData, BevelPitchConeParameters pitchConeParameters, BevelCutterParameters cutterParameters,
            BevelAdditionalGeometricalParameters additionalGeomParam, BevelMeanNormalCircularToothThicknessDeviations thicknessNormalDeviations,
            bool isConeDistanceChangePossuble)
        {
            var outParameters = new BevelOutParameters();
            BevelOutParameters.BevelParametersDiagnostic diagnostic = outParameters.ParametersDiagnostic;
            if (geomParam == null || tregolds == null || typeModelData == null)
            {
                diagnostic.InCorrectionFaceWidth = true;
                return outParameters;
            }

            CalculationOverlapCoefficients(outParameters.OverlapCoefficients, geomParam, tregolds, typeModelData);

            // Two bound axes must intersect, which a hypoid pair cannot do.
            diagnostic.InvalidBinding = typeModelData.BindingType == BevelBindingType.ByTwoAxis && typeModelData.HypoidOffset_a != 0;
            double shaftAngle = geomParam.Angles.ShaftAngle;
            diagnostic.InCorrectionAxisAngle = !(shaftAngle > 0 && shaftAngle < Math.PI) ||
                !(geomParam.Angles.PitchAngle.Pinion > 0 && geomParam.Angles.PitchAngle.Pinion < Math.PI / 2) ||
                !(geomParam.Angles.PitchAngle.Wheel > 0 && geomParam.Angles.PitchAngle.Wheel < Math.PI / 2);
            foreach (BevelToothType member in new[] { BevelToothType.Pinion, BevelToothType.Wheel })
            {
                double inner = geomParam.ConeDistance.InnerPitchConeDistance.GetValue(member);
                double outer = geomParam.ConeDistance.OuterPitchConeDistance.GetValue(member);
                if (!(inner > 0 && outer > inner))
                    diagnostic.InCorrectionFaceWidth = true;
            }
            if (diagnostic.InCorrectionAxisAngle || diagnostic.InCorrectionFaceWidth)
                return outParameters;

            CalculationBevelGearOutParameters(outParameters, BevelToothType.Pinion, geomParam, tregolds, typeModelData, thicknessNormalDeviations, isConeDistanceChangePossuble);
            CalculationBevelGearOutParameters(outParameters, BevelToothType.Wheel, geomParam, tregolds, typeModelData, thicknessNormalDeviations, isConeDistanceChangePossuble);
            return outParameters;
        }

        /// <summary>
        /// Contact ratios of the pair by the chosen standard, from the Tredgold equivalent gears at
        /// the mean section; the face contact ratio of the equivalent gear is b·sin βm / (π·mmn).
        /// </summary>
        private static void CalculationOverlapCoefficients(BevelOutParameters.ContactRatios ratios, BevelStandardGeometricalParameters geomParam,
            BevelTregoldsApproximation tregolds, BevelTypeModelData typeModelData)
        {
            double normalModule = geomParam.Module.MeanNormalModule;
            double spiralAngle = Math.Abs(geomParam.Angles.MeanSpiralAngle.Wheel);
            double faceWidth = geomParam.FaceWidth.Wheel;
            double pressureAngle = geomParam.Angles.MeanNormalPressureAngle;
            BevelTregoldsСonvertibleParameters mean = tregolds.MeanTregoldsparameters;
            switch (typeModelData.StadardType)
            {
                case CalcStandard.Gost19624_74_19326_73:
                    ratios.TransverseOverlapCoefficient = BevelGostCalculation.BevelGostOverlapCoefficients.TransverseOverlapCoefficientCalcGost(
                        BevelGostCalculation.BevelGostOverlapCoefficients.EpsilonAB(normalModule, spiralAngle, pressureAngle, geomParam.Depth.MeanAddendum.Pinion, mean.TeethNumber.Pinion),
                        BevelGostCalculation.BevelGostOverlapCoefficients.EpsilonAB(normalModule, spiralAngle, pressureAngle, geomParam.Depth.MeanAddendum.Wheel, mean.TeethNumber.Wheel),
                        BevelGostCalculation.BevelGostOverlapCoefficients.EpsilonC(spiralAngle, pressureAngle, mean.TeethNumber.Pinion, mean.TeethNumber.Wheel));
                    ratios.RatioOverlapCoefficient = BevelGostCalculation.BevelGostOverlapCoefficients.RatioOverlapCoefficientCalcGost(faceWidth, normalModule, spiralAngle);
                    ratios.TotalOverlapCoefficient = BevelGostCalculation.BevelGostOverlapCoefficients.TotalOverlapCoefficientCalcGost(typeModelData.ContactSurfaceType,
                        ratios.TransverseOverlapCoefficient, ratios.RatioOverlapCoefficient);
                    break;
                case CalcStandard.Din3971:
                    ratios.TransverseOverlapCoefficient = BevelDinCalculation.BevelDinOverlapCoefficients.TransverseOverlapCoefficientCalcDin(spiralAngle, normalModule,
                        mean.TransversePressureAngle.Wheel, geomParam.Angles.PitchAngle, geomParam.ConeDistance.MeanPitchConeDistance,
                        mean.TransversetBasicDiameter, tregolds.EquivalentMeanDa);
                    ratios.RatioOverlapCoefficient = BevelDinCalculation.BevelDinOverlapCoefficients.RatioOverlapCoefficientCalcDin(faceWidth, normalModule, spiralAngle);
                    ratios.TotalOverlapCoefficient = BevelDinCalculation.BevelDinOverlapCoefficients.TotalOverlapCoefficientCalcGost(ratios.TransverseOverlapCoefficient, ratios.RatioOverlapCoefficient);
                    break;
                default:
                    // ISO 10300: the active length of the line of action of the equivalent pair
                    // over its transverse base pitch π·mmn·cos αvt / cos βm.
                    double transversePressureAngle = mean.TransversePressureAngle.Wheel;
                    double lineOfAction = 0.5 * (Math.Sqrt(Math.Pow(tregolds.EquivalentMeanDa.Pinion, 2) - Math.Pow(mean.TransversetBasicDiameter.Pinion, 2)) +
                                                 Math.Sqrt(Math.Pow(tregolds.EquivalentMeanDa.Wheel, 2) - Math.Pow(mean.TransversetBasicDiameter.Wheel, 2))) -
                                          0.5 * (mean.TransversePitchDiameter.Pinion + mean.TransversePitchDiameter.Wheel) * Math.Sin(transversePressureAngle);
                    ratios.TransverseOverlapCoefficient = lineOfAction * Math.Cos(spiralAngle) / (Math.PI * normalModule * Math.Cos(transversePressureAngle));
                    ratios.RatioOverlapCoefficient = geomParam.FaceContactRatioCoefficient;
                    ratios.TotalOverlapCoefficient = BevelStandardGeometricalParameters.TotalOverlapCoefficientCalc(typeModelData.ContactSurfaceType,
                        ratios.TransverseOverlapCoefficient, ratios.RatioOverlapCoefficient);
                    break;
            }
            ratios.EquivalentRatioOverlapCoefficient = faceWidth * Math.Sin(spiralAngle) / (Math.PI * normalModule);
        }

        /// <summary>
        /// Output of one member: fillet radii, the tooth space sections along the face width, the
        /// spiral path, the blank contour, the cone points, the chamfers and the placement.
        /// </summary>
        private void CalculationBevelGearOutParameters(BevelOutParameters outParameters, BevelToothType member, BevelStandardGeometricalParameters geomParam,
            BevelTregoldsApproximation tregolds, BevelTypeModelData typeModelData, BevelMeanNormalCircularToothThicknessDeviations deviations, bool isConeDistanceChangePossuble)
        {
            BevelGearOutParameters gear = member == BevelToothType.Pinion ? outParameters.Pinion : outParameters.Wheel;
            BevelOutParameters.BevelParametersDiagnostic diagnostic = outParameters.ParametersDiagnostic;
            double pitchAngle = geomParam.Angles.PitchAngle.GetValue(member);
            double outerConeDistance = geomParam.ConeDistance.OuterPitchConeDistance.GetValue(member);
            double meanConeDistance = geomParam.ConeDistance.MeanPitchConeDistance.GetValue(member);
            double innerConeDistance = geomParam.ConeDistance.InnerPitchConeDistance.GetValue(member);
            double height = BevelOutParameters.PitchConeHeightCalculation(outerConeDistance, pitchAngle);
            gear.PitchConeHeight = height;

            int evolPoints = Math.Max(2, typeModelData.EvolPointsNumber);
            int throhoidPoints = Math.Max(2, typeModelData.ThrohoidPointsNumber);
            bool driveIsRight = typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight;

            // Fillet radii at the mean section, turned into the normal section by cos β of the
            // equivalent tooth line. GOST keeps the coefficient of its basic rack; ISO and DIN
            // give the radius of the fillet in units of the transverse module.
            BevelTregoldsСonvertibleParameters mean = tregolds.MeanTregoldsparameters;
            SpaceSection(member, mean, geomParam, typeModelData, evolPoints, throhoidPoints, out SpaceFlank meanLeft, out SpaceFlank meanRight);
            double driveRadius = (driveIsRight ? meanRight : meanLeft).FilletRadius;
            double coastRadius = (driveIsRight ? meanLeft : meanRight).FilletRadius;
            double cosLinearAngle = Math.Cos(mean.LinearToothAngle.GetValue(member));
            gear.FilletRadius.DriveSide = driveRadius * cosLinearAngle;
            gear.FilletRadius.CoastSide = coastRadius * cosLinearAngle;
            gear.FilletRadiusCoefficient = typeModelData.StadardType == CalcStandard.Gost19624_74_19326_73
                ? geomParam.GostBasicRack.FilletRadiusCoefficient.GetValue(member)
                : driveRadius / mean.TransverseModule.GetValue(member);

            // A tooth pointed at an end of the face width is cut back to where its tip thickness
            // is positive when the cone distance may change; otherwise it is reported.
            double TipThickness(double coneDistance)
            {
                BevelTregoldsСonvertibleParameters equivalent = EquivalentGearAt(member, coneDistance, geomParam, tregolds, typeModelData, deviations);
                return equivalent.BasicTicknessAngle.GetValue(member) - 2 * Inv.CalculateInv(
                    BevelOutParameters.EquivalentCurrentPressureAngle(equivalent.TransversetBasicDiameter.GetValue(member), equivalent.TransverseDaReal.GetValue(member)));
            }
            double sectionInner = CorrectedConeDistance(TipThickness, innerConeDistance, meanConeDistance, isConeDistanceChangePossuble, out bool pointedInner);
            double sectionOuter = CorrectedConeDistance(TipThickness, outerConeDistance, meanConeDistance, isConeDistanceChangePossuble, out bool pointedOuter);
            if (pointedInner || pointedOuter)
                diagnostic.ZerolTipToothThickeness = true;
            gear.CorrectionPitchConeDistanceInner = sectionInner;
            gear.CorrectionPitchConeDistanceOuter = sectionOuter;
            if (!(sectionOuter > sectionInner))
            {
                diagnostic.InCorrectionFaceWidth = true;
                sectionInner = innerConeDistance;
                sectionOuter = outerConeDistance;
            }
            else
                CalculationToothSpaces(gear, member, geomParam, tregolds, typeModelData, deviations, diagnostic, sectionInner, sectionOuter, evolPoints, throhoidPoints);

            // Blank and cone points: addendum and dedendum of the equivalent gears at the ends.
            BevelTregoldsСonvertibleParameters innerGear = EquivalentGearAt(member, sectionInner, geomParam, tregolds, typeModelData, deviations);
            BevelTregoldsСonvertibleParameters outerGear = EquivalentGearAt(member, sectionOuter, geomParam, tregolds, typeModelData, deviations);
            Point3D ConePoint(double coneDistance, double heightAbovePitchCone) =>
                PlaceOnBackCone(new Point3D(0, heightAbovePitchCone, 0), coneDistance, pitchAngle, height, 0, 0);
            Point3D tipInner = ConePoint(sectionInner, (innerGear.TransverseDaReal.GetValue(member) - innerGear.TransversePitchDiameter.GetValue(member)) / 2);
            Point3D rootInner = ConePoint(sectionInner, -(innerGear.TransversePitchDiameter.GetValue(member) - innerGear.TransverseDf.GetValue(member)) / 2);
            Point3D tipOuter = ConePoint(sectionOuter, (outerGear.TransverseDaReal.GetValue(member) - outerGear.TransversePitchDiameter.GetValue(member)) / 2);
            Point3D rootOuter = ConePoint(sectionOuter, -(outerGear.TransversePitchDiameter.GetValue(member) - outerGear.TransverseDf.GetValue(member)) / 2);
            Point3D pitchInner = ConePoint(sectionInner, 0);
            Point3D pitchOuter = ConePoint(sectionOuter, 0);

            CalculationChamfer(outParameters, member, tipInner, rootInner, tipOuter, rootOuter, out Point3D innerEnd, out List<Point3D> coneLine, out Point3D outerStart);

            var axisBack = new Point3D(0, 0, rootOuter.Z);
            var axisFront = new Point3D(0, 0, rootInner.Z);
            BevelBodyProfilePoints body = gear.BodyProfilePoints;
            body.AxisLineSegment1 = new List<Point3D> { axisBack, axisFront };
            body.TopLineSegment2 = new List<Point3D> { axisFront, rootInner };
            body.InnerLineSegment3 = new List<Point3D> { rootInner, innerEnd };
            body.ConeLineSegment4 = coneLine;
            body.OuterLineSegment5 = new List<Point3D> { outerStart, rootOuter };
            body.BottomLineSegment6 = new List<Point3D> { rootOuter, axisBack };

            BevelShaftAndWheelConnectionParameters.ConeParamrars pitchCone = gear.ShaftAndWheelConnection.PithcConeParam;
            pitchCone.BaseConeCenterPoint = new Point3D(0, 0, pitchOuter.Z);
            pitchCone.TipConePoint = new Point3D(0, 0, height);
            SetConeSurfacePoints(pitchCone, pitchInner, pitchOuter);
            BevelShaftAndWheelConnectionParameters.ConeParamrars faceCone = gear.ShaftAndWheelConnection.FaceConeParam;
            faceCone.BaseConeCenterPoint = new Point3D(0, 0, tipOuter.Z);
            // The face cone apex: where the line through the two tip points meets the axis.
            double faceApexZ = Math.Abs(tipInner.Y - tipOuter.Y) > double.Epsilon
                ? tipOuter.Z - tipOuter.Y * (tipInner.Z - tipOuter.Z) / (tipInner.Y - tipOuter.Y)
                : height;
            faceCone.TipConePoint = new Point3D(0, 0, faceApexZ);
            SetConeSurfacePoints(faceCone, tipInner, tipOuter);

            // Placement with both apexes in the crossing point: the axis turned by the shaft angle
            // about Y against the mate, the pinion shifted along Y by the hypoid offset, the tooth
            // of the pinion turned into the space of the wheel on the common pitch generator
            // (-90° for the pinion, +90° for the wheel) plus the turn from the binding, and the
            // shift along the own axis by the binding offset less the user axial offset.
            AssemblyPositioningParams assembly = gear.AssemblyParameters;
            assembly.RotationAroundX = 0;
            assembly.RotationAroundY = geomParam.Angles.ShaftAngle / KoefPi;
            double hypoidOffset = typeModelData.HypoidOffset_a * (typeModelData.HypoidShiftDirection == HypoidShiftDirection.Up ? 1 : -1);
            assembly.TranslationByX = 0;
            assembly.TranslationByY = member == BevelToothType.Pinion ? hypoidOffset : -hypoidOffset;
            assembly.TranslationByZ = typeModelData.OffsetAlongZ.GetValue(member) - geomParam.AxialUserOffset.GetValue(member);
            assembly.RotationAroundZ = (member == BevelToothType.Pinion ? -90 + 180 / geomParam.TeethNumber.Pinion : 90) +
                typeModelData.RotationAroundZ.GetValue(member);
        }

        /// <summary>
        /// The tooth space sections of the member between the given cone distances, turned by the
        /// tooth line, and the tooth line itself (the centre of the space on the pitch cone).
        /// </summary>
        private static void CalculationToothSpaces(BevelGearOutParameters gear, BevelToothType member, BevelStandardGeometricalParameters geomParam,
            BevelTregoldsApproximation tregolds, BevelTypeModelData typeModelData, BevelMeanNormalCircularToothThicknessDeviations deviations,
            BevelOutParameters.BevelParametersDiagnostic diagnostic, double sectionInner, double sectionOuter, int evolPoints, int throhoidPoints)
        {
            double pitchAngle = geomParam.Angles.PitchAngle.GetValue(member);
            double meanConeDistance = geomParam.ConeDistance.MeanPitchConeDistance.GetValue(member);
            double height = gear.PitchConeHeight;

            // Right hand: the tooth line turns clockwise seen from the apex going outwards, the
            // mating member has the other hand.
            int handSign = typeModelData.AngleType == AngleType.Right ? -1 : 1;
            if (member == BevelToothType.Wheel)
                handSign = -handSign;
            // The turn of the tooth line about the axis: the angle in the developed pitch cone,
            // the integral of tan β / R from the mean cone distance, over sin δ. It is summed
            // by trapezoids on the grid of the spiral calculation points and read off linearly.
            int pathPoints = Math.Max(2, typeModelData.SpiralCalculationPointsNumber);
            double gridStep = (sectionOuter - sectionInner) / (pathPoints - 1);
            var developedAngle = new double[pathPoints];
            double previous = 0;
            for (int k = 0; k < pathPoints; k++)
            {
                double current = sectionInner + gridStep * k;
                BevelDoublePair cone = ConeDistancePair(member, current, geomParam);
                double integrand = Math.Tan(BevelOutParameters.CurrentSpiraleAngle(1, 1, 1, cone.Pinion, cone.Wheel, geomParam, typeModelData).GetValue(member)) / current;
                developedAngle[k] = k == 0 ? 0 : developedAngle[k - 1] + (previous + integrand) / 2 * gridStep;
                previous = integrand;
            }
            // A circular tooth line that the cutter radius cannot give has no spiral angle.
            if (developedAngle.Any(angle => double.IsNaN(angle) || double.IsInfinity(angle)))
            {
                diagnostic.InCorrectionToolParameters = true;
                return;
            }
            double DevelopedAngleAt(double coneDistance)
            {
                double position = Math.Min(Math.Max((coneDistance - sectionInner) / gridStep, 0), pathPoints - 1);
                int index = Math.Min((int)position, pathPoints - 2);
                return developedAngle[index] + (developedAngle[index + 1] - developedAngle[index]) * (position - index);
            }
            double meanDevelopedAngle = DevelopedAngleAt(meanConeDistance);
            double SpiralRotation(double coneDistance) => handSign * (DevelopedAngleAt(coneDistance) - meanDevelopedAngle) / Math.Sin(pitchAngle);

            int sectionCount = Math.Max(2, typeModelData.SpiralPointsNumber);
            for (int i = 0; i < sectionCount; i++)
            {
                double coneDistance = sectionInner + (sectionOuter - sectionInner) * i / (sectionCount - 1);
                BevelTregoldsСonvertibleParameters equivalent = EquivalentGearAt(member, coneDistance, geomParam, tregolds, typeModelData, deviations);
                ToothProfilePoints section = SpaceSection(member, equivalent, geomParam, typeModelData, evolPoints, throhoidPoints, out SpaceFlank left, out SpaceFlank right);
                foreach (SpaceFlank flank in new[] { left, right })
                {
                    if (!flank.ByRadius && !flank.ByTangentLine)
                        diagnostic.InCorrectionToothTransitonSurface = true;
                    else if (!flank.ByRadius)
                        diagnostic.SimplifiedToothTransitonSurface = true;
                }
                double rotation = SpiralRotation(coneDistance);
                double radius = equivalent.TransversePitchDiameter.GetValue(member) / 2;
                List<Point3D> Place(List<Point3D> points) =>
                    points.Select(p => PlaceOnBackCone(p, coneDistance, pitchAngle, height, radius, rotation)).ToList();
                var placed = new ToothProfilePoints
                {
                    BottomArcPathSegment1 = Place(section.BottomArcPathSegment1),
                    LeftThrohoidPathSegment2 = Place(section.LeftThrohoidPathSegment2),
                    LeftEvolPathSegment3 = Place(section.LeftEvolPathSegment3),
                    TipArcPathSegment4 = Place(section.TipArcPathSegment4),
                    RightEvolPathSegment5 = Place(section.RightEvolPathSegment5),
                    RightThrohoidPathSegment6 = Place(section.RightThrohoidPathSegment6)
                };
                if (new[] { placed.BottomArcPathSegment1, placed.LeftThrohoidPathSegment2, placed.LeftEvolPathSegment3, placed.TipArcPathSegment4,
                        placed.RightEvolPathSegment5, placed.RightThrohoidPathSegment6 }.SelectMany(list => list).Any(p => !IsFinite(p)))
                    diagnostic.InCorrectionToothTransitonSurface = true;
                gear.Sections.Add(placed);
            }

            // The tooth line: the centre of the space on the pitch cone from the inner to the
            // outer section.
            for (int i = 0; i < pathPoints; i++)
            {
                double coneDistance = sectionInner + gridStep * i;
                Point3D point = PlaceOnBackCone(new Point3D(0, 0, 0), coneDistance, pitchAngle, height, 0, SpiralRotation(coneDistance));
                if (gear.CorrectionSpiralPath.Count > 0)
                    gear.RealSpiralLength += BevelOutParameters.DistanceBetween3DPoints(gear.CorrectionSpiralPath[gear.CorrectionSpiralPath.Count - 1], point);
                gear.CorrectionSpiralPath.Add(point);
            }
        }

        /// <summary>
        /// Tooth space profile of one member of the equivalent gear in its transverse plane, with
        /// the centre of the space on the +Y axis: root arc, left fillet, left involute, arc on the
        /// tip circle with the cutting allowance, right involute and right fillet, in this order
        /// around the contour. A hypoid pair has its own base circle on each flank.
        /// </summary>
        private static ToothProfilePoints SpaceSection(BevelToothType member, BevelTregoldsСonvertibleParameters equivalent, BevelStandardGeometricalParameters geomParam,
            BevelTypeModelData typeModelData, int evolPoints, int throhoidPoints, out SpaceFlank left, out SpaceFlank right)
        {
            bool hypoid = typeModelData.StadardType == CalcStandard.ISO23509 && typeModelData.FormType == BevelToothFormType.Hypoid;
            bool driveIsRight = typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight;
            var hyp = equivalent.HypoidParam;
            double basicLeft = !hypoid ? equivalent.TransversetBasicDiameter.GetValue(member) :
                (driveIsRight ? hyp.TransversetBasicDiameterCoast : hyp.TransversetBasicDiameterDrive).GetValue(member);
            double angleLeft = !hypoid ? equivalent.TransversePressureAngle.GetValue(member) :
                (driveIsRight ? hyp.TransversePressureAngleCoast : hyp.TransversePressureAngleDrive).GetValue(member);
            double basicRight = !hypoid ? basicLeft : (driveIsRight ? hyp.TransversetBasicDiameterDrive : hyp.TransversetBasicDiameterCoast).GetValue(member);
            double angleRight = !hypoid ? angleLeft : (driveIsRight ? hyp.TransversePressureAngleDrive : hyp.TransversePressureAngleCoast).GetValue(member);

            double pitchDiameter = equivalent.TransversePitchDiameter.GetValue(member);
            double rootDiameter = equivalent.TransverseDf.GetValue(member);
            double tipDiameter = equivalent.TransverseDa.GetValue(member);
            double module = equivalent.TransverseModule.GetValue(member);
            double space = equivalent.EquivalentPitchCircularSpaceThickness.GetValue(member);
            double filletCoefficient = geomParam.GostBasicRack.FilletRadiusCoefficient.GetValue(member);

            left = BuildSpaceFlank(typeModelData, equivalent.RotationAngleToothToSpaceLeft.GetValue(member), -1, basicLeft, angleLeft,
                pitchDiameter, rootDiameter, tipDiameter, space, module, filletCoefficient, evolPoints, throhoidPoints);
            right = BuildSpaceFlank(typeModelData, equivalent.RotationAngleToothToSpaceRight.GetValue(member), 1, basicRight, angleRight,
                pitchDiameter, rootDiameter, tipDiameter, space, module, filletCoefficient, evolPoints, throhoidPoints);

            var rightInvolute = new List<Point3D>(right.Involute);
            rightInvolute.Reverse();
            var rightFillet = new List<Point3D>(right.Fillet);
            rightFillet.Reverse();
            return new ToothProfilePoints
            {
                BottomArcPathSegment1 = ArcThroughMiddle(right.Fillet[0], left.Fillet[0], rootDiameter / 2),
                LeftThrohoidPathSegment2 = new List<Point3D>(left.Fillet),
                LeftEvolPathSegment3 = new List<Point3D>(left.Involute),
                TipArcPathSegment4 = ArcThroughMiddle(left.Involute[left.Involute.Count - 1], right.Involute[right.Involute.Count - 1], tipDiameter / 2),
                RightEvolPathSegment5 = rightInvolute,
                RightThrohoidPathSegment6 = rightFillet
            };
        }

        /// <summary>
        /// One flank of the space: the involute from the top of the fillet (the diameter of
        /// BevelThrohoid) to the tip circle, at the polar angle rotation ± inv α from the centre
        /// of the space, and the fillet of BevelThrohoid from the root circle up to its first
        /// point. side is -1 for the left flank (x &lt; 0) and 1 for the right one.
        /// </summary>
        private static SpaceFlank BuildSpaceFlank(BevelTypeModelData typeModelData, double rotation, int side, double basicDiameter, double pressureAngle,
            double pitchDiameter, double rootDiameter, double tipDiameter, double space, double module, double filletCoefficient, int evolPoints, int throhoidPoints)
        {
            var flank = new SpaceFlank();
            double activeDiameter = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, pitchDiameter, basicDiameter, rootDiameter, space, pressureAngle, module, filletCoefficient);
            if (!(activeDiameter > rootDiameter))
                activeDiameter = rootDiameter;
            activeDiameter = Math.Max(activeDiameter, basicDiameter);

            for (int k = 0; k < evolPoints; k++)
            {
                double radius = (activeDiameter + (tipDiameter - activeDiameter) * k / (evolPoints - 1)) / 2;
                double angle = rotation + side * Inv.CalculateInv(BevelOutParameters.EquivalentCurrentPressureAngle(basicDiameter, 2 * radius));
                flank.Involute.Add(new Point3D(radius * Math.Sin(angle), radius * Math.Cos(angle), 0));
            }

            // BevelThrohoid builds the fillet of the left flank; the right one is its mirror.
            Point3D start = flank.Involute[0];
            BevelThrohoidParam param = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, new[,] { { start.X, start.Y } }, pressureAngle, pitchDiameter,
                basicDiameter, rootDiameter, space, module, filletCoefficient, throhoidPoints, true);
            flank.ByRadius = param.ClaculationByRadiusIsSuccessful;
            flank.ByTangentLine = param.ClaculationByTangentLineIsSuccessful;
            flank.FilletRadius = flank.ByRadius ? param.Radius : 0;
            for (int k = 1; k <= throhoidPoints; k++)
            {
                double[,] point = BevelThrohoid.Coordinates(param, k);
                flank.Fillet.Add(new Point3D(side < 0 ? point[0, 0] : -point[0, 0], point[0, 1], 0));
            }
            return flank;
        }

        /// <summary>
        /// Equivalent (Tredgold) gear in the section at the given cone distance of the member:
        /// spiral angles, tooth and space chords and the convertible parameters of the section.
        /// </summary>
        private static BevelTregoldsСonvertibleParameters EquivalentGearAt(BevelToothType member, double coneDistance, BevelStandardGeometricalParameters geomParam,
            BevelTregoldsApproximation tregolds, BevelTypeModelData typeModelData, BevelMeanNormalCircularToothThicknessDeviations deviations)
        {
            BevelDoublePair cone = ConeDistancePair(member, coneDistance, geomParam);
            BevelDoublePair spiral = BevelOutParameters.CurrentSpiraleAngle(1, 1, 1, cone.Pinion, cone.Wheel, geomParam, typeModelData);
            BevelToothAndSpaceChordParameters chord = BevelCircularConeChordParametersCalc.ConeToothAndSpaceChord(typeModelData, geomParam,
                new BevelDoublePair { Pinion = spiral.Pinion, Wheel = spiral.Wheel }, cone, new BevelDoublePair { Pinion = 1, Wheel = 1 }, deviations);
            return new BevelTregoldsСonvertibleParametersCalc().СonvertibleParametersCalc(typeModelData, geomParam, tregolds.OperatingPressureAngle,
                tregolds.HypOperatingPressureAngle, spiral, cone, chord.Tooth.ConeChordBySourseConeDistance, chord.Space.ConeChordBySourseConeDistance);
        }

        /// <summary>
        /// Cone distances of both members at the same share of their face widths as the given
        /// cone distance of the member.
        /// </summary>
        private static BevelDoublePair ConeDistancePair(BevelToothType member, double coneDistance, BevelStandardGeometricalParameters geomParam)
        {
            BevelDoublePair inner = geomParam.ConeDistance.InnerPitchConeDistance;
            BevelDoublePair outer = geomParam.ConeDistance.OuterPitchConeDistance;
            BevelToothType other = member == BevelToothType.Pinion ? BevelToothType.Wheel : BevelToothType.Pinion;
            double share = (coneDistance - inner.GetValue(member)) / (outer.GetValue(member) - inner.GetValue(member));
            double otherConeDistance = inner.GetValue(other) + share * (outer.GetValue(other) - inner.GetValue(other));
            return member == BevelToothType.Pinion
                ? new BevelDoublePair { Pinion = coneDistance, Wheel = otherConeDistance }
                : new BevelDoublePair { Pinion = otherConeDistance, Wheel = coneDistance };
        }

        /// <summary>
        /// The end cone distance when the tooth tip is not pointed there; else, if the cone
        /// distance may change, the nearest cone distance towards the mean one where the tip
        /// thickness becomes positive (bisection). pointed is set when the end stays pointed.
        /// </summary>
        private static double CorrectedConeDistance(Func<double, double> tipThickness, double endConeDistance, double meanConeDistance,
            bool isConeDistanceChangePossuble, out bool pointed)
        {
            pointed = false;
            if (tipThickness(endConeDistance) > 0)
                return endConeDistance;
            if (!isConeDistanceChangePossuble || !(tipThickness(meanConeDistance) > 0))
            {
                pointed = true;
                return endConeDistance;
            }
            double bad = endConeDistance;
            double good = meanConeDistance;
            for (int i = 0; i < 60 && Math.Abs(good - bad) > 1e-9 * meanConeDistance; i++)
            {
                double middle = (bad + good) / 2;
                if (tipThickness(middle) > 0)
                    good = middle;
                else
                    bad = middle;
            }
            return good;
        }

        /// <summary>
        /// Legs of the tooth end chamfers of the member from the positioning input (inner end:
        /// left parameters, outer end: right parameters; the first leg along the face cone, the
        /// second along the end cone, signed as the rim expects them), and the part of the blank
        /// contour they cut: the end of the inner line, the face cone line and the start of the
        /// outer line.
        /// </summary>
        private void CalculationChamfer(BevelOutParameters outParameters, BevelToothType member, Point3D tipInner, Point3D rootInner, Point3D tipOuter,
            Point3D rootOuter, out Point3D innerEnd, out List<Point3D> coneLine, out Point3D outerStart)
        {
            var chamferInput = Data.PositioningInput.ChamferParameters;
            innerEnd = tipInner;
            outerStart = tipOuter;
            coneLine = new List<Point3D> { tipInner, tipOuter };
            if (!chamferInput.Enabled)
                return;

            bool pinion = member == BevelToothType.Pinion;
            ChamferLegs(pinion ? chamferInput.Pinion : chamferInput.Gear, -1, out double inner1, out double inner2);
            ChamferLegs(pinion ? chamferInput.PinionRight.Parameters : chamferInput.GearRight.Parameters, 1, out double outer1, out double outer2);
            BevelOutParameters.ChamferParameters chamfer = outParameters.Chamfer;
            SetValue(chamfer.InnerChamferOffset1, member, inner1);
            SetValue(chamfer.InnerChamferOffset2, member, inner2);
            SetValue(chamfer.OuterChamferOffset1, member, outer1);
            SetValue(chamfer.OuterChamferOffset2, member, outer2);

            double faceLength = BevelOutParameters.DistanceBetween3DPoints(tipInner, tipOuter);
            if (Math.Abs(inner1) + Math.Abs(outer1) >= faceLength ||
                Math.Abs(inner2) >= BevelOutParameters.DistanceBetween3DPoints(tipInner, rootInner) ||
                Math.Abs(outer2) >= BevelOutParameters.DistanceBetween3DPoints(tipOuter, rootOuter))
            {
                outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                return;
            }

            innerEnd = Along(tipInner, rootInner, Math.Abs(inner2));
            outerStart = Along(tipOuter, rootOuter, Math.Abs(outer2));
            coneLine = new List<Point3D> { innerEnd, Along(tipInner, tipOuter, Math.Abs(inner1)), Along(tipOuter, tipInner, Math.Abs(outer1)), outerStart };
        }

        /// <summary>
        /// The two legs of one chamfer: by two lengths, or by a length and an angle; with the angle
        /// reversed the given length is the second leg and the first is its tangent multiple.
        /// firstSign is -1 at the inner end and 1 at the outer end.
        /// </summary>
        private static void ChamferLegs(ChamferToothParameters parameters, int firstSign, out double first, out double second)
        {
            if (parameters.ChamferType == TypeGearsChamers.LengthAngle && parameters.IsAngleReverse)
            {
                second = -parameters.FirstOffset.Value;
                first = firstSign * Math.Tan(parameters.Angle.Value * KoefPi) * parameters.FirstOffset.Value;
                return;
            }
            first = firstSign * parameters.FirstOffset.Value;
            second = -parameters.SecondOffset.Value;
        }

        /// <summary>
        /// A point of the section plane (x tangential, y radial from the centre of the equivalent
        /// gear) placed in the frame of the member: the plane is tangent to the back cone at the
        /// pitch point of the cone distance, the centre of the equivalent gear lies the
        /// equivalent pitch radius below that point along the back cone; then turned about Z.
        /// </summary>
        private static Point3D PlaceOnBackCone(Point3D point, double coneDistance, double pitchAngle, double pitchConeHeight, double equivalentPitchRadius, double rotation)
        {
            double sin = Math.Sin(pitchAngle);
            double cos = Math.Cos(pitchAngle);
            double radial = (point.Y - equivalentPitchRadius);
            double[] placed =
            {
                point.X,
                coneDistance * sin + radial * cos,
                pitchConeHeight - coneDistance * cos + radial * sin
            };
            double[] turned = BevelOutParameters.MultiplicationResult(BevelOutParameters.MatrixRotationZ(rotation), placed);
            return new Point3D(turned[0], turned[1], turned[2]);
        }

        private static List<Point3D> ArcThroughMiddle(Point3D start, Point3D end, double radius)
        {
            double middle = (Math.Atan2(start.X, start.Y) + Math.Atan2(end.X, end.Y)) / 2;
            return new List<Point3D> { start, new Point3D(radius * Math.Sin(middle), radius * Math.Cos(middle), 0), end };
        }

        private static Point3D Along(Point3D from, Point3D to, double distance)
        {
            double length = BevelOutParameters.DistanceBetween3DPoints(from, to);
            double share = length > 0 ? distance / length : 0;
            return new Point3D(from.X + (to.X - from.X) * share, from.Y + (to.Y - from.Y) * share, from.Z + (to.Z - from.Z) * share);
        }

        /// <summary>
        /// Inner and outer points of a cone in the Y-Z plane and the same points turned into the
        /// X-Z plane.
        /// </summary>
        private static void SetConeSurfacePoints(BevelShaftAndWheelConnectionParameters.ConeParamrars cone, Point3D inner, Point3D outer)
        {
            cone.InnerToothSurfacePointByY = new Point3D(0, inner.Y, inner.Z);
            cone.OuterToothSurfacePointByY = new Point3D(0, outer.Y, outer.Z);
            cone.InnerToothSurfacePointByX = new Point3D(inner.Y, 0, inner.Z);
            cone.OuterToothSurfacePointByX = new Point3D(outer.Y, 0, outer.Z);
        }

        private static void SetValue(BevelDoublePair pair, BevelToothType member, double value)
        {
            if (member == BevelToothType.Pinion)
                pair.Pinion = value;
            else
                pair.Wheel = value;
        }

        private static bool IsFinite(Point3D point) =>
            !(double.IsNaN(point.X) || double.IsNaN(point.Y) || double.IsNaN(point.Z) ||
              double.IsInfinity(point.X) || double.IsInfinity(point.Y) || double.IsInfinity(point.Z));
    }
}
