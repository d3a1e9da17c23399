/*
 * MapParameters gathers the results already held in this class's fields into one GearData object.
 * It copies the computed parameter groups, fills the intermediate values used for offset
 * optimisation, and builds 2D contours and 3D placement for the pinion and then the gear. It also
 * adds contact points, plot data from the strength arrays (only when requested) and overlap
 * coefficients. It then writes the gearing line, rewrites the offsets and rotations in Data, and
 * picks a single result message. Because it dereferences those fields, they must be computed
 * before it runs. MapArc and MapArray turn two-column double arrays into points. The Calculate
 * methods produce the estimated parameters, then the type model data, then the diameters by the
 * GOST or DIN/ISO formulas, each taking the earlier results as arguments.
 */
using System;
using System.Collections.Generic;
using TFlex.Drawing;
using TFlex.Gears.Plugin;
using Point = TFlex.Drawing.Point;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal partial class GeometryCalculation
    {
        /// <summary>
        /// Builds the result object from calculation state; it reads the instance fields and also
        /// writes offsets and rotations back into Data, so calling it is not free of side effects.
        /// </summary>
        private GearData MapParameters()
        {
            GearData gearData = new GearData();

            // The computed groups are handed over as they stand; nothing here recalculates them.
            gearData.EstimatedParameters = estimatedParameters;
            gearData.TypeModelData = typeModelData;
            gearData.ProfileRotationAngle = profileRotationAngle;
            gearData.Diameters = diameters;
            gearData.ExternalInternalDiameters = externalInternalDiameters;
            gearData.GearingParameters = gearingParameter;
            gearData.CutterParameters = сutterParameters;
            gearData.DomainDefinition = domainDefinition;
            gearData.GearingBorders = gearingBorders;
            gearData.EvolInputData = evolInputData;
            gearData.GearsChamfers = gearsChamfers;
            gearData.PowerCharacteristics = powerCharacteristics;
            gearData.IsoGeometricParametersForStrengthCal = isoGeometricParametersForStrengthCal;
            // Accuracy results are built here from the options, the input data, the nominal
            // offsets and four computed groups, so all of these must be ready before this point.
            gearData.AccuracyAnalysisResults = AccuracyAnalysisResults.NewInstance(CalcOptions, Data, _nominalOffsets, estimatedParameters, diameters, typeModelData, gearingBorders);
            gearData.IsoDeviationsParametersUserInput = isoDeviationsParametersUserInput;
            gearData.IsoSizeDeviationsControl = isoSizeDeviationsControl;
            gearData.DinGeometricParametersForAccuracyCal = dinGeometricParametersForAccuracyCal;
            gearData.NominalGeneralParameters = nominalGeneralParameters;
            gearData.InformationParameters = informationParameters;
            gearData.ChevronParameters = chevronParameters;
            gearData.GostSymbolDrawing = gostSymbolDrawing;
            gearData.GeometricOutParametrs3D = geometricOutParametrs3D;

            // Заполняем промежуточные данные для оптимизации смещений
            if (Data.Type == GeneralUtils.Type.Rack)
            {
                // For a rack, both the centre distance and its correction value come from
                // RackCenterDistance. Otherwise the correction comes from
                // gearingBorders.CentralDistance rather than from typeModelData.
                gearData.IntermediateParameters.CenterDistance = typeModelData.RackCenterDistance;
                gearData.IntermediateParameters.CenterDistanceCorrections = typeModelData.RackCenterDistance;
            }
            else
            {
                gearData.IntermediateParameters.CenterDistance = typeModelData.CenterDistance;
                gearData.IntermediateParameters.CenterDistanceCorrections = gearingBorders.CentralDistance;
            }
            // Index 2 belongs to the gear and index 1 to the pinion, and the offsets follow the
            // same split: the second object is the gear and the first is the pinion.
            gearData.IntermediateParameters.GearDiameterDa = externalInternalDiameters.Da2;
            gearData.IntermediateParameters.PinionDiameterDa = externalInternalDiameters.Da1;
            gearData.IntermediateParameters.GearOffset = typeModelData.OffsetSecondObj;
            gearData.IntermediateParameters.PinionOffset = typeModelData.OffsetFirstObj;

            gearData.IntermediateParameters.GearTeethNumber = typeModelData.GearTeethNumber;
            gearData.IntermediateParameters.PinionTeethNumber = typeModelData.PinionTeethNumber;
            
            // The backlash value is taken from the size deviation control group, so that group
            // must already be filled.
            gearData.IntermediateParameters.IsoDeviationsParametersUserInput = isoDeviationsParametersUserInput;
            gearData.IntermediateParameters.IsoFirstCalculationBacklash = isoSizeDeviationsControl.IsoFirstCalculationBacklash;
            // The pinion is added first and the gear second, so index 0 is the pinion and index 1
            // is the gear for any consumer that reads by position.
            var gearModelDatas = new List<GearModelData>();

            gearData.GearModelDatas = gearModelDatas;

            // данные для шестерни
            // данные для 2D
            GearModelData pinion = new GearModelData();
            // The four contours are filled in a fixed order: the first and fourth come from the
            // PinionEvolventa arrays, and the second and third from the PinionThrohoid arrays.
            // Each array needs at least two columns.
            pinion.gearData2D.GeometryFirstMode.FirstCurveContour = new Contour { Points = (MapArray(outParameters.PinionEvolventa1)) };
            pinion.gearData2D.GeometryFirstMode.SecondCurveContour = new Contour { Points = (MapArray(outParameters.PinionThrohoid1)) };
            pinion.gearData2D.GeometryFirstMode.ThirdCurveContour = new Contour { Points = (MapArray(outParameters.PinionThrohoid2)) };
            pinion.gearData2D.GeometryFirstMode.FourthCurveContour = new Contour { Points = (MapArray(outParameters.PinionEvolventa2)) };

            // MapArc reads exactly rows 0, 1 and 2, so each arc array must have at least three
            // rows.
            pinion.gearData2D.GeometryFirstMode.TopArc = (MapArc(outParameters.PinionTopArc));
            pinion.gearData2D.GeometryFirstMode.BottomArc = (MapArc(outParameters.PinionBottomArc));

            // данные для 3D
            pinion.gearData3D.EndAngle = (profileRotationAngle.PinionAngle / KoefPi);
            // The 3D height is the working depth. Only for the CleanObjects build with a chevron
            // is it halved, so a depth of 40 gives 20 for each half.
            pinion.gearData3D.Height = typeModelData.WorkPinionDepth;
            if (Data.BuildVersion == CylindricalBuildVersion.CleanObjects)
            {
                if (Data.ChevronInput.HasChevron)
                {
                    pinion.gearData3D.Height = typeModelData.WorkPinionDepth / 2;
                }
            }
            // The cast to int gives the number of repeated segments, one per pinion tooth.
            pinion.gearData2D.GeometryFirstMode.SegmentArrayCount = (int)typeModelData.PinionTeethNumber;

            // The diameters for the 2D view come from three different groups: base and pitch from
            // diameters, working from gearingBorders, and tip and root from
            // externalInternalDiameters (index 1 for the pinion).
            pinion.gearData2D.GearDiameters.BasicDiameter = diameters.PinionBasicDiameter;
            pinion.gearData2D.GearDiameters.PitchDiameter = diameters.PinionPitchDiameter;
            pinion.gearData2D.GearDiameters.WorkingDiameter = gearingBorders.PinionWorkingDiameter;
            pinion.gearData2D.GearDiameters.TipDiameter = externalInternalDiameters.Da1;
            pinion.gearData2D.GearDiameters.BottomDiameter = externalInternalDiameters.Df1;

            // The pinion is placed at the centre distance only when the binding is Gear; a rack
            // uses RackCentralDistance instead. For any other binding it stays at 0, which mirrors
            // the gear's rule further down.
            if (profileRotationAngle.TypeBinding == TypeBinding.Gear)
            {
                pinion.gearData3D.CenterDistance = gearingBorders.CentralDistance;
                if (Data.Type == GeneralUtils.Type.Rack)
                {
                    pinion.gearData3D.CenterDistance = gearingBorders.RackCentralDistance;
                }
            }
            else
            {
                pinion.gearData3D.CenterDistance = 0;
            }

            // The Y correction is copied unchanged for every build version.
            pinion.gearData3D.CorrectedOffsetY = profileRotationAngle.PinionCorrectedOffsetY;

            // Only Version1 with a rack adjusts the pinion rotation. It adds to whatever value the
            // new model data starts with, first the rotation around Y and then the corrected angle
            // divided by KoefPi. In other cases this method does not set the pinion's corrected
            // rotation.
            if ((Data.BuildVersion == CylindricalBuildVersion.Version1) && Data.Type == GeneralUtils.Type.Rack)
            {
                pinion.gearData3D.CorrectedRotationAngle += geometricOutParametrs3D.PinionTransformation.RotationAroundY;

                pinion.gearData3D.CorrectedRotationAngle += (profileRotationAngle.PinionCorrectedRotationAngle / KoefPi);
            }

            gearModelDatas.Add(pinion);

            // данные для колеса
            // данные для 2D
            GearModelData gear = new GearModelData();
            // The gear contours use the same order as the pinion contours: evolvent arrays first
            // and fourth, throhoid arrays second and third.
            gear.gearData2D.GeometryFirstMode.FirstCurveContour = new Contour { Points = (MapArray(outParameters.GearEvolventa1)) };
            gear.gearData2D.GeometryFirstMode.SecondCurveContour = new Contour { Points = (MapArray(outParameters.GearThrohoid1)) };
            gear.gearData2D.GeometryFirstMode.ThirdCurveContour = new Contour { Points = (MapArray(outParameters.GearThrohoid2)) };
            gear.gearData2D.GeometryFirstMode.FourthCurveContour = new Contour { Points = (MapArray(outParameters.GearEvolventa2)) };

            gear.gearData2D.GeometryFirstMode.TopArc = (MapArc(outParameters.GearTopArc));
            gear.gearData2D.GeometryFirstMode.BottomArc = (MapArc(outParameters.GearBottomArc));

            // данные для 3D	
            gear.gearData3D.EndAngle = (profileRotationAngle.GearAngle / KoefPi);
            // The gear height follows the same rule as the pinion: it is halved only for a
            // CleanObjects build with a chevron.
            gear.gearData3D.Height = typeModelData.WorkGearDepth;
            if (Data.BuildVersion == CylindricalBuildVersion.CleanObjects)
            {
                if (Data.ChevronInput.HasChevron)
                {
                    gear.gearData3D.Height = typeModelData.WorkGearDepth / 2;
                }
            }
            gear.gearData2D.GeometryFirstMode.SegmentArrayCount = (int)typeModelData.GearTeethNumber;

            // For a rack the segment count is fixed at 10 and replaces the count based on tooth
            // number set just above.
            if (Data.Type == GeneralUtils.Type.Rack)
            {
                gear.gearData2D.GeometryFirstMode.SegmentArrayCount = 10;
            }

            // The gear diameters mirror the pinion's, using index 2 for the tip and root.
            gear.gearData2D.GearDiameters.BasicDiameter = diameters.GearBasicDiameter;
            gear.gearData2D.GearDiameters.PitchDiameter = diameters.GearPitchDiameter;
            gear.gearData2D.GearDiameters.WorkingDiameter = gearingBorders.GearWorkingDiameter;
            gear.gearData2D.GearDiameters.TipDiameter = externalInternalDiameters.Da2;
            gear.gearData2D.GearDiameters.BottomDiameter = externalInternalDiameters.Df2;
            // The gear contour is centred at (0, CentralDistance), above the pinion. No centre
            // point is set for the pinion here.
            gear.gearData2D.ContourCenterPoint = new Point(0, gearingBorders.CentralDistance);

            gearModelDatas.Add(gear);

            // The gear gets a non-zero 3D centre distance only when the binding is neither
            // TwoShafts nor Gear. So with Gear binding the pinion is offset and the gear is at 0,
            // with TwoShafts both are at 0, and otherwise only the gear is offset.
            if (profileRotationAngle.TypeBinding == TypeBinding.TwoShafts)
            {
                gear.gearData3D.CenterDistance = 0;
            }
            else if (profileRotationAngle.TypeBinding == TypeBinding.Gear)
            {
                gear.gearData3D.CenterDistance = 0;
            }
            else
            {
                gear.gearData3D.CenterDistance = gearingBorders.CentralDistance;
                if (Data.Type == GeneralUtils.Type.Rack)
                {
                    gear.gearData3D.CenterDistance = gearingBorders.RackCentralDistance;
                }
            }
            // The gear ratio is stored only on the gear's 2D data.
            gear.gearData2D.GearRatio = gearingParameter.Ratio;
            // The inner radius is three modules, so a module of 2 gives 6.
            gear.gearData2D.GeometryFirstMode.InnerGearRadius = 3 * estimatedParameters.Module;
            gear.gearData3D.CorrectedOffsetY = profileRotationAngle.GearCorrectedOffsetY;

            // The half angle depends on the gearing type, the gear working diameter and the two
            // backlash values. It is divided by KoefPi like the other angles here, so it can be
            // added to the rotation angles directly.
            var halfAnglePhi2 = TeethPositionByToothCavity.CalculateHalfAnglePhi2(
                Data.Type,
                gearingBorders.GearWorkingDiameter,
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn,
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt) / KoefPi;

            // For CleanObjects the half angle is subtracted when teeth are centred by the cavity.
            // For example, a corrected angle of 10 and a half angle of 2 give 8 with cavity
            // centring and 10 without.
            if (Data.BuildVersion == CylindricalBuildVersion.CleanObjects)
            {
                if (Data.CenterGearTeethByToothCavity)
                {
                    gear.gearData3D.CorrectedRotationAngle = profileRotationAngle.GearCorrectedRotationAngle / KoefPi - halfAnglePhi2;
                }
                else
                {
                    gear.gearData3D.CorrectedRotationAngle = profileRotationAngle.GearCorrectedRotationAngle / KoefPi;
                }
            }

            // Version1 applies the half angle the opposite way: it is added when cavity centring
            // is off. With a corrected angle of 10, a Y rotation of 5 and a half angle of 2, the
            // result is 15 with cavity centring and 17 without.
            if (Data.BuildVersion == CylindricalBuildVersion.Version1)
            {
                gear.gearData3D.CorrectedRotationAngle = profileRotationAngle.GearCorrectedRotationAngle / KoefPi;
                gear.gearData3D.CorrectedRotationAngle += geometricOutParametrs3D.GearTransformation.RotationAroundY;

                if (!Data.CenterGearTeethByToothCavity)
                {
                    gear.gearData3D.CorrectedRotationAngle += halfAnglePhi2;
                }

                // The wheel-and-shaft angle starts from the final corrected angle. With TwoShafts
                // binding it is turned by a further 180, so 17 becomes 197.
                gear.gearData3D.RotationAngleForWheelAndShaft = gear.gearData3D.CorrectedRotationAngle;

                if (profileRotationAngle.TypeBinding == TypeBinding.TwoShafts)
                {
                    gear.gearData3D.RotationAngleForWheelAndShaft += 180.0;
                }
            }

            #region Точки контакта

            // The contact point list is attached to gearData before it is filled, so it ends up
            // empty if the guard below fails.
            List<GearingIntersection> gearingIntersections = new List<GearingIntersection>();
            gearData.GearingIntersections = gearingIntersections;


            // Points are read only when there is at least one row and the rows of the coordinate
            // array match the number of pinion angles one to one; otherwise no contact points are
            // produced.
            if (checkIntersections.CoordinateCheckPoint.Length > 0 && checkIntersections.CoordinateCheckPoint.GetLength(0) == checkIntersections.IntersectionAnglePinion.Length)
            {
                for (int i = 0; i < checkIntersections.CoordinateCheckPoint.GetLength(0); i++)
                {
                    var x = checkIntersections.CoordinateCheckPoint[i, 0];
                    var y = checkIntersections.CoordinateCheckPoint[i, 1];
                    // A row is skipped if either coordinate is exactly zero. For example, (5, 0)
                    // is dropped and (5, 3) is kept.
                    if (x != 0 && y != 0)
                    {
                        // The pinion angle is negated and then divided by KoefPi, the same
                        // convention used for the pinion rotation in the gearing info below.
                        gearingIntersections.Add(new GearingIntersection
                        {
                            PinionAngle = -checkIntersections.IntersectionAnglePinion[i] / KoefPi,
                            IntersectionPoint = new Point(x, y)
                        });
                    }
                }
            }

            #endregion

            #region Analyze

            // Plot data is built only when plots are requested or offset optimisation is active;
            // otherwise this method never assigns AnalysisPlotData.
            if (CalcOptions.ComputePlots || OffsetOptimisation.ComputeOffset)
            {
                var calculatorNonContact = CalculateNonContactVariant.Calculate;
                AnalysisPlotData analysisPlotData = new AnalysisPlotData();
                AnalysisGraph contactStress = new AnalysisGraph();
                AnalysisGraph lengthContactLine = new AnalysisGraph();
                GraphPosition contactStressExtremum = new GraphPosition();
                List<Point> contractStressPoints = new List<Point>();
                List<Point> lengthContactLinePoints = new List<Point>();

                AnalysisGraph bendingStress = new AnalysisGraph();
                List<Point> bendingStressPoints = new List<Point>();
                GraphPosition bendingStressExtremum = new GraphPosition();

                AnalysisGraph slipSpeed = new AnalysisGraph();
                List<Point> slippSpeedPoints = new List<Point>();

                AnalysisGraph slipSpeedCoefficients = new AnalysisGraph();
                List<Point> slipSpeedCoefficientsPoints = new List<Point>();

                // The empty point lists are wired into the graphs first, and the loop below fills
                // them in place.
                gearData.AnalysisPlotData = analysisPlotData;
                analysisPlotData.ContactStress = contactStress;
                analysisPlotData.ContactLineLength = lengthContactLine;
                contactStress.Points = contractStressPoints;
                analysisPlotData.ContactStressExtremum = contactStressExtremum;
                lengthContactLine.Points = lengthContactLinePoints;
                analysisPlotData.BendingStress = bendingStress;
                bendingStress.Points = bendingStressPoints;
                analysisPlotData.BendingStressExtremum = bendingStressExtremum;
                analysisPlotData.SlipSpeed = slipSpeed;
                slipSpeed.Points = slippSpeedPoints;
                analysisPlotData.SlipSpeedCoefficients = slipSpeedCoefficients;
                slipSpeedCoefficients.Points = slipSpeedCoefficientsPoints;

                // Определяем количество итерационных точек для графиков для шестерни или колеса
                int gearingPointsCount;
                if (outParameters.GeneralOverlap < 1 && calculatorNonContact == CalculateNonContactVariant.NotCalculate)
                {
                    analysisPlotData.MaximumBendingStress = 0;
                    analysisPlotData.MaximumContactStress = 0;
                }
                else
                {
                    // The number of points is the row count of the contact stress array for the
                    // analysed member. Every other array indexed by i in the loop must have at
                    // least that many rows.
                    if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                    {
                        gearingPointsCount = strength.ConactStressPinion.GetLength(0);
                    }
                    else
                    {
                        gearingPointsCount = strength.ConactStressGear.GetLength(0);
                    }

                    // Заполняем данными для графиков  по точкам зацепления для шестерни или колеса вместе с ZE
                    for (int i = 0; i < gearingPointsCount; i++)
                    {
                        double contractStressPointsX;
                        double contractStressPointsY;

                        double bendingStressPointsX;
                        double bendingStressPointsY;

                        double speedPointsX;
                        double speedPointsY;
                        double slipCoefficientPointsX;
                        double slipCoefficientPointsY;

                        // The strength arrays are indexed as [point, coordinate, end section],
                        // where coordinate 0 is x and 1 is y. SelectedEndSection picks one slice.
                        if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                        {
                            contractStressPointsX = strength.ConactStressPinion[i, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            contractStressPointsY = strength.ConactStressPinion[i, 1, Data.OperatingCharacteristics.SelectedEndSection];

                            bendingStressPointsX = strength.BendingStressPinion[i, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStressPointsY = strength.BendingStressPinion[i, 1, Data.OperatingCharacteristics.SelectedEndSection];

                            slipCoefficientPointsX = strength.SlippingCoefficientPinion[i, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            slipCoefficientPointsY = strength.SlippingCoefficientPinion[i, 1, Data.OperatingCharacteristics.SelectedEndSection];
                        }
                        else
                        {
                            contractStressPointsX = strength.ConactStressGear[i, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            contractStressPointsY = strength.ConactStressGear[i, 1, Data.OperatingCharacteristics.SelectedEndSection];

                            bendingStressPointsX = strength.BendingStressGear[i, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStressPointsY = strength.BendingStressGear[i, 1, Data.OperatingCharacteristics.SelectedEndSection];

                            slipCoefficientPointsX = strength.SlippingCoefficientGear[i, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            slipCoefficientPointsY = strength.SlippingCoefficientGear[i, 1, Data.OperatingCharacteristics.SelectedEndSection];
                        }

                        // The contact line length has no end section dimension, and the slipping
                        // velocity is shared by both members, so neither depends on AnalysisType.
                        double contactLinePointsX = strength.LengthContactLine[i, 0];
                        double contactLinePointsY = strength.LengthContactLine[i, 1];

                        speedPointsX = strength.SlippingVelocity[i, 0, Data.OperatingCharacteristics.SelectedEndSection];
                        speedPointsY = strength.SlippingVelocity[i, 1, Data.OperatingCharacteristics.SelectedEndSection];

                        contractStressPoints.Add(new Point(contractStressPointsX, contractStressPointsY));
                        lengthContactLinePoints.Add(new Point(contactLinePointsX, contactLinePointsY));

                        bendingStressPoints.Add(new Point(bendingStressPointsX, bendingStressPointsY));

                        slippSpeedPoints.Add(new Point(speedPointsX, speedPointsY));

                        slipSpeedCoefficientsPoints.Add(new Point(slipCoefficientPointsX, slipCoefficientPointsY));
                    }

                    // Each extremum point is row 0 of its extremum array. Each Max array holds the
                    // value at index 1, the gearing position at index 2 and the end section at
                    // index 3, and the int casts truncate the position and section.
                    if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                    {
                        var extremum = new Point(strength.ExtremumConactStressPinion[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                        strength.ExtremumConactStressPinion[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);

                        contactStress.Extremum = extremum;

                        contactStressExtremum.GearingPosition = (int)strength.MaxExtremumConactStressPinion[2];
                        contactStressExtremum.EndSection = (int)strength.MaxExtremumConactStressPinion[3];
                        analysisPlotData.MaximumContactStress = strength.MaxExtremumConactStressPinion[1];

                        var extremumBendingStress = new Point(strength.ExtremumBendingStressPinion[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                      strength.ExtremumBendingStressPinion[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);

                        bendingStress.Extremum = extremumBendingStress;

                        bendingStressExtremum.GearingPosition = (int)strength.MaxExtremumBendingStressPinion[2];
                        bendingStressExtremum.EndSection = (int)strength.MaxExtremumBendingStressPinion[3];
                        analysisPlotData.MaximumBendingStress = strength.MaxExtremumBendingStressPinion[1];

                        var extremumSlipCoefficients = new Point(strength.ExtremumSlippingCoefficientPinion[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                            strength.ExtremumSlippingCoefficientPinion[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);

                        slipSpeedCoefficients.Extremum = extremumSlipCoefficients;
                    }
                    else
                    {
                        var extremum = new Point(strength.ExtremumConactStressGear[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                            strength.ExtremumConactStressGear[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        contactStress.Extremum = extremum;

                        contactStressExtremum.GearingPosition = (int)strength.MaxExtremumConactStressGear[2];
                        contactStressExtremum.EndSection = (int)strength.MaxExtremumConactStressGear[3];
                        analysisPlotData.MaximumContactStress = strength.MaxExtremumConactStressGear[1];

                        var extremumBendingStress = new Point(strength.ExtremumBendingStressGear[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                            strength.ExtremumBendingStressGear[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        bendingStress.Extremum = extremumBendingStress;

                        bendingStressExtremum.GearingPosition = (int)strength.MaxExtremumBendingStressGear[2];
                        bendingStressExtremum.EndSection = (int)strength.MaxExtremumBendingStressGear[3];
                        analysisPlotData.MaximumBendingStress = strength.MaxExtremumBendingStressGear[1];

                        var extremumSlipCoefficients = new Point(strength.ExtremumSlippingCoefficientGear[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                            strength.ExtremumSlippingCoefficientGear[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);

                        slipSpeedCoefficients.Extremum = extremumSlipCoefficients;
                    }

                    // The contact line and slipping velocity extrema are taken the same way for
                    // the pinion and the gear.
                    var extremumLengthContactLine = new Point(strength.ExtremumContactLine[0, 0],
                        strength.ExtremumContactLine[0, 1]);
                    lengthContactLine.Extremum = extremumLengthContactLine;

                    var extremumSlippingVelocity = new Point(strength.ExtremumSlippingVelocity[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                        strength.ExtremumSlippingVelocity[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);

                    slipSpeed.Extremum = extremumSlippingVelocity;
                }

                // Колекция контактирующих пар зубьев
                List<GearingInfo> gearingInfo = new List<GearingInfo>();

                analysisPlotData.GearingInfo = gearingInfo;
                // The contact pairs are listed for every row of the rotation data array, whichever
                // overlap branch ran above. The X and Y coordinate arrays must have at least as
                // many rows, and only column 0 of each is read.
                for (int j = 0; j < strength.ХDataArray.GetLength(0); j++)
                {
                    double xPoints;
                    double yPoints;

                    xPoints = strength.XCoordinateGearingPoint[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                    yPoints = strength.YCoordinateGearingPoint[j, 0, Data.OperatingCharacteristics.SelectedEndSection];

                    gearingInfo.Add(new GearingInfo
                    {
                        PinionRotation = -(strength.ХDataArray[j, 0, Data.OperatingCharacteristics.SelectedEndSection]) / KoefPi,
                        ContactPoint = new Point(xPoints, yPoints)
                    });
                }
            }

            #endregion

            #region Коэффициенты перекрытия

            // The overlap coefficients are always filled, whether or not the analysis block ran.
            GearingCoefficients gearingCoefficient = new GearingCoefficients();

            gearData.GearingCoefficients = gearingCoefficient;

            gearingCoefficient.TransverseGearingCoefficient = outParameters.SectionOverlap;
            gearingCoefficient.GeneralGearingCoefficient = outParameters.GeneralOverlap;
            gearingCoefficient.PinionTopThicknessCoefficient = outParameters.PinionTopThicknessCoefficient;
            gearingCoefficient.GearTopThicknessCoefficient = outParameters.GearTopThicknessCoefficient;

            #endregion

            #region Линия зацепления

            GearingLine gearingLine = new GearingLine();
            gearData.GearingLine = gearingLine;

            // The gearing line uses only row 0 of the two border point arrays.
            Point start = new Point(gearingBorders.FirstPoint[0, 0], gearingBorders.FirstPoint[0, 1]);
            Point end = new Point(gearingBorders.SecondPoint[0, 0], gearingBorders.SecondPoint[0, 1]);

            gearingLine.Start = start;
            gearingLine.End = end;

            #endregion

            // Применение смещений и поворотов
            if (!Data.IsMechanism)
            {
                // Outside a mechanism, all six offsets and rotations are reset to zero before the
                // binding cases below may set some of them. Inside a mechanism none of this runs,
                // so the existing values are kept.
                Data.GearVerticalOffset.Set(0);
                Data.GearHorizontalOffset.Set(0);
                Data.GearRotation.Set(0);
                Data.PinionVerticalOffset.Set(0);
                Data.PinionHorizontalOffset.Set(0);
                Data.PinionRotation.Set(0);
            }

            if (profileRotationAngle.TypeBinding == TypeBinding.Gear && Data.IsBindingAdditionalRotationPinion && !Data.IsMechanism && Data.Type != GeneralUtils.Type.Rack)
            {
                // With Gear binding and extra pinion rotation θ, the pinion moves along a circle
                // of radius a = CentralDistance. For a = 100, cos θ = 0.6 and sin θ = 0.8, it
                // moves 40 vertically and 80 horizontally. Its rotation is −(θ/KoefPi)·(ratio +
                // 1).
                Data.PinionVerticalOffset.Set(gearingBorders.CentralDistance - gearingBorders.CentralDistance * Math.Cos(profileRotationAngle.BindingAdditionalRotationPinion));
                Data.PinionHorizontalOffset.Set(gearingBorders.CentralDistance * Math.Sin(profileRotationAngle.BindingAdditionalRotationPinion));
                Data.PinionRotation.Set(-profileRotationAngle.BindingAdditionalRotationPinion / KoefPi * typeModelData.Ratio - profileRotationAngle.BindingAdditionalRotationPinion / KoefPi);
            }
            if (profileRotationAngle.TypeBinding == TypeBinding.Pinion && Data.IsBindingAdditionalRotationGear && !Data.IsMechanism && Data.Type != GeneralUtils.Type.Rack)
            {
                // With Pinion binding the gear moves the same way but with the vertical offset
                // negated, so the example above gives −40 and 80. Its rotation is θ/KoefPi/ratio +
                // θ/KoefPi.
                Data.GearVerticalOffset.Set(-(gearingBorders.CentralDistance - gearingBorders.CentralDistance * Math.Cos(profileRotationAngle.BindingAdditionalRotationGear)));
                Data.GearHorizontalOffset.Set(gearingBorders.CentralDistance * Math.Sin(profileRotationAngle.BindingAdditionalRotationGear));
                Data.GearRotation.Set(profileRotationAngle.BindingAdditionalRotationGear / KoefPi / typeModelData.Ratio + profileRotationAngle.BindingAdditionalRotationGear / KoefPi);
            }
            if (profileRotationAngle.TypeBinding == TypeBinding.Pinion && Data.IsBindingAdditionalRotationGear && !Data.IsMechanism && Data.Type == GeneralUtils.Type.Rack)
            {
                // For a rack the radius is RackCentralDistance. The gear and the pinion both turn
                // by θ/KoefPi, and the ratio is not applied.
                Data.GearRotation.Set(profileRotationAngle.BindingAdditionalRotationGear / KoefPi);
                Data.GearVerticalOffset.Set(-(gearingBorders.RackCentralDistance - gearingBorders.RackCentralDistance * Math.Cos(profileRotationAngle.BindingAdditionalRotationGear)));
                Data.GearHorizontalOffset.Set(gearingBorders.RackCentralDistance * Math.Sin(profileRotationAngle.BindingAdditionalRotationGear));
                Data.PinionRotation.Set(profileRotationAngle.BindingAdditionalRotationGear / KoefPi);
            }
            
            #region диагностические сообщения

            // Each check overwrites the previous message, so the last flag set in this order wins.
            // If both an undercut pinion and invalid input are flagged, the result is
            // InvalidMainInputParameters.
            if (parametersDiagnostic.IsUndercutPinion)
            {
                gearData.ResultMessage = ResultMessage.UndercutPinion;
            }
            if (parametersDiagnostic.IsUndercutGear)
            {
                gearData.ResultMessage = ResultMessage.UndercutGear;
            }
            if (parametersDiagnostic.InternalGearingOuterIntersections)
            {
                gearData.ResultMessage = ResultMessage.InternalGearingOuterIntersections;
            }
            if (parametersDiagnostic.LimitInternalDiameterDa)
            {
                gearData.ResultMessage = ResultMessage.DiameterCorrected;
            }
            if (parametersDiagnostic.InvalidChamfer)
            {
                gearData.ResultMessage = ResultMessage.InvalidChamfer;
            }
            if (parametersDiagnostic.InvalidDaPinion)
            {
                gearData.ResultMessage = ResultMessage.InvalidDaPinion;
            }
            if (parametersDiagnostic.InvalidDaGear)
            {
                gearData.ResultMessage = ResultMessage.InvalidDaGear;
            }
            if (parametersDiagnostic.LimitTopThickness)
            {
                gearData.ResultMessage = ResultMessage.InvalidToothPointing;
            }
            if (parametersDiagnostic.LimitBotoomThickness)
            {
                gearData.ResultMessage = ResultMessage.InvalidToolShift;
            }

            if (parametersDiagnostic.InvalidToolPinion)
            {
                gearData.ResultMessage = ResultMessage.InvalidTool;
            }

            if (parametersDiagnostic.InvalidToolGear)
            {
                gearData.ResultMessage = ResultMessage.InvalidTool;
            }

            // A depth problem on either member gives the same message.
            if (parametersDiagnostic.InvalidDepthPinion || parametersDiagnostic.InvalidDepthGear)
            {
                gearData.ResultMessage = ResultMessage.InvalidDepth;
            }

            if (parametersDiagnostic.InvalidBinding)
            {
                gearData.ResultMessage = ResultMessage.InvalidBinding;
            }

            if (parametersDiagnostic.InvalidInputParameters)
            {
                gearData.ResultMessage = ResultMessage.InvalidMainInputParameters;
            }

            // This tests the same fifteen flags checked above. When none is set the message is OK,
            // so every path assigns ResultMessage.
            if (!parametersDiagnostic.LimitTopThickness && !parametersDiagnostic.LimitInternalDiameterDa && !parametersDiagnostic.InvalidToolPinion && !parametersDiagnostic.InvalidToolGear && !parametersDiagnostic.LimitBotoomThickness && !parametersDiagnostic.InvalidDaPinion && !parametersDiagnostic.InvalidDaGear && !parametersDiagnostic.InvalidChamfer && !parametersDiagnostic.InvalidInputParameters && !parametersDiagnostic.InternalGearingOuterIntersections && !parametersDiagnostic.InvalidDepthPinion && !parametersDiagnostic.InvalidDepthGear && !parametersDiagnostic.InvalidBinding && !parametersDiagnostic.IsUndercutPinion && !parametersDiagnostic.IsUndercutGear)
            {
                gearData.ResultMessage = ResultMessage.OK;
            }

            #endregion
            return gearData;
        }

        /// <summary>
        /// Reads rows 0, 1 and 2 as the start, middle and end points, using columns 0 and 1. A
        /// smaller array throws an index exception.
        /// </summary>
        private CircleArcData MapArc(double[,] arc)
        {
            return new CircleArcData
            {
                StartPoint = new Point(arc[0, 0], arc[0, 1]),
                MiddlePoint = new Point(arc[1, 0], arc[1, 1]),
                EndPoint = new Point(arc[2, 0], arc[2, 1])
            };
        }

        // Вспомогательный метод конвертаиции данных
        private static List<Point> MapArray(double[,] paramArray)
        {
            // Makes one point per row from columns 0 and 1 and ignores any further columns. A
            // zero-row array gives an empty list.
            List<Point> points = new List<Point>();
            for (int i = 0; i < paramArray.GetLength(0); i++)
            {
                points.Add(new Point(paramArray[i, 0], paramArray[i, 1]));
            }

            return points;
        }

        // Расчет параметров
        private EstimatedParameters CalculateEstimatedParameters()
        {
            EstimatedParametersCalculation estimatedParametersCalculation = new EstimatedParametersCalculation();
            // Estimated parameters come first in the chain, because the type model data and the
            // diameters take them as input.
            return estimatedParametersCalculation.Calculate(Data, KoefPi);
        }

        private TypeModelData CalculateTypeModelData(EstimatedParameters estimatedParameters)
        {
            // The second-calculation flag is passed through, together with the offset optimisation
            // settings and the middle tolerance ranges.
            var typeModelDataCalculation = new TypeModelDataCalculation() { IsSecondCalculation = _isSecondCalculation };
            return typeModelDataCalculation.Calculate(Data, OffsetOptimisation, estimatedParameters, _middleToleranceRanges);
        }

        private Diameters CalculateDiameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            Diameters diameters = new Diameters();

            // GOST gives d = m·z / cos(RadToothLeaningAngle). For m = 2 and z = 20 with a zero
            // leaning angle, d = 40. The base diameter is d times the cosine of TanPressureAngle.
            // If neither standard matches, the new Diameters object is returned unfilled.
            if (Data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                // Расчет делительных и основных диаметров
                diameters.PinionPitchDiameter = estimatedParameters.Module * typeModelData.PinionTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
                diameters.PinionBasicDiameter = diameters.PinionPitchDiameter * Math.Cos(estimatedParameters.TanPressureAngle);
                diameters.GearPitchDiameter = estimatedParameters.Module * typeModelData.GearTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
                diameters.GearBasicDiameter = diameters.GearPitchDiameter * Math.Cos(estimatedParameters.TanPressureAngle);
            }
            else
            if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // DIN/ISO passes the whole parameter set and the tooth number to shared helpers
                // for each member.
                diameters.PinionPitchDiameter = EstimatedDiametersDinIso.ReferenceDiameter(estimatedParameters, typeModelData.PinionTeethNumber);
                diameters.PinionBasicDiameter = EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, typeModelData.PinionTeethNumber);
                diameters.GearPitchDiameter = EstimatedDiametersDinIso.ReferenceDiameter(estimatedParameters, typeModelData.GearTeethNumber);
                diameters.GearBasicDiameter = EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, typeModelData.GearTeethNumber);
            }

            return diameters;
        }
    }
}
