/*
 * Checks, over a sampled range of pinion rotation, whether a point of one wheel at its Da radius
 * crosses the flank profile of the mating wheel, and separately packs diameters and material
 * constants for the strength calculation. CalculateCheckIntersection runs four independent sweeps:
 * two place a pinion point at Da1/2 against the gear profile, and two place a gear point at Da2/2
 * against the pinion profile, each for one pairing of Left and Right flanks. Every sweep measures
 * the point's distance from the other wheel's axis and uses it to choose that wheel's trochoid or
 * involute segment. It then compares X coordinates within a 1e-10 tolerance and stops at the first
 * overlap, filling one of four result slots with the angle offset and the point. Slots stay zero
 * when nothing overlaps, when plots are off or for a rack pair, and CalculateIPS shares no state
 * with the sweeps.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    partial class GeometryCalculation
    {
        /// <summary>
        /// Returns a CheckIntersections in which slot k (0 to 3) holds the pinion angle offset and
        /// checked point of sweep k, or zeros. The pinion sits at the origin and the gear centre at
        /// (0, CentralDistance). Gear points from Evolventa and Throhoid therefore get
        /// CentralDistance added to Y, while pinion points are used as returned.
        /// </summary>
        CheckIntersections CalculateCheckIntersection(ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, TFlex.Gears.GeneralUtils.Type gearingType, EvolInputData ped, ThrohoidInputData ptd, GearManufacturingType manufacturingTypePinion, GearManufacturingType manufacturingTypeGear, GearingParameters gearingParameter, GearingBorders gearingBorders, Diameters diameters, TypeModelData typeModelData, EstimatedParameters estimatedParameters, OutParameters outParameters, ToothParameters toothParameters)
        {
            // A new result object is built on every call, so separate calls never share the arrays
            // below.
            CheckIntersections checkInteractions = new CheckIntersections();

            // Four rows, one per sweep, each holding the X and Y of the point at which that sweep
            // stopped.
            checkInteractions.CoordinateCheckPoint = new double[4, 2];
            checkInteractions.IntersectionAnglePinion = new double[4];

            // Rack pairs and runs without plots skip all sweeps and go to the final block, which
            // zeroes every slot.
            if (CalcOptions.ComputePlots && gearingType != TFlex.Gears.GeneralUtils.Type.Rack)
            {
                // Overlap tolerance: a profile must pass the checked point's X by more than 1e-10
                // before it counts, so rounding-level differences at exact contact are not
                // reported.
                double e = 0.0000000001;
                double compareresult1 = 0;
                double compareresult2 = 0;
                double compareresult3 = 0;
                double compareresult4 = 0;

                // This is a count of intervals, not samples: each loop counts from 0 to 1000
                // inclusive, which gives 1001 sampled pinion angles including both
                // StartAnglePinion and EndAnglePinion.
                double amountpoints = 1000.0;

                // For example, StartAnglePinion 0.2 and EndAnglePinion 0.7 give step1 = 0.0005. If
                // the two are equal, step1 is 0 and every sample repeats the start angle. A
                // reversed range gives a negative step; the stored offsets go through Math.Abs so
                // they come out positive either way.
                double step1 = (outParameters.EndAnglePinion - outParameters.StartAnglePinion) / amountpoints;
                double anglepinion1 = 0;
                double anglepinion2 = 0;
                double anglepinion3 = 0;
                double anglepinion4 = 0;

                // Declared outside the loops so that, after a break, each still holds the index of
                // the overlapping sample, which becomes the stored angle offset.
                int iterations1;
                int iterations2;
                int iterations3;
                int iterations4;

                // Rack cannot reach this point, so this branch serves External pairs. The else
                // branch serves every other type, where the gear turns with the pinion and the
                // gear's radius bands are mirrored.
                if (gearingType == TFlex.Gears.GeneralUtils.Type.External || gearingType == TFlex.Gears.GeneralUtils.Type.Rack)
                {
                    // Sweep 1 tests the pinion's Left-flank point at radius Da1/2 against the
                    // gear's Left flank, with the gear placed one StepAngleGear further on.
                    double[,] checkPoint11 = new double[1, 2];

                    // Each pass recomputes the angle from the index instead of adding step1
                    // repeatedly, so rounding does not build up over the 1001 samples.
                    for (iterations1 = 0; iterations1 <= amountpoints; iterations1++)
                    {
                        anglepinion1 = outParameters.StartAnglePinion + step1 * iterations1;

                        // The gear turns opposite to the pinion, scaled by the ratio: with Ratio
                        // 2, a pinion angle of 0.1 puts the gear at -0.05 relative to its base
                        // angle.
                        double stepgear1 = -anglepinion1 / gearingParameter.Ratio;

                        // Evolventa.Coordinates is called once for X and once for Y. Both calls
                        // take identical arguments, so together they describe one point.
                        checkPoint11[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, anglepinion1, externalInternalDiameters.Da1 / 2)[0, 0];
                        checkPoint11[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, anglepinion1, externalInternalDiameters.Da1 / 2)[0, 1];

                        // Despite the name, this is the distance from the gear centre at (0,
                        // CentralDistance). For example, a point at (3, 95) with CentralDistance
                        // 100 gives sqrt(9 + 25) ≈ 5.83, and that value selects the gear's band
                        // below.
                        double radiusAxisPinion1 = Math.Sqrt(Math.Pow(checkPoint11[0, 0], 2) + Math.Pow(checkPoint11[0, 1] - gearingBorders.CentralDistance, 2));
                        double checkRadius1 = radiusAxisPinion1;
                        // For any manufacturing type other than RoundedRack, checkRadius1 equals
                        // the raw distance. The converted value feeds only the Throhoid lookup.
                        if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
                            checkRadius1 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Gear, radiusAxisPinion1);

                        // Band strictly between Df2/2 and RadiusIntersectionETGear.Evol: the
                        // pinion point lies over the gear's trochoid part, so the gear profile at
                        // that radius comes from Throhoid using AdditionalEllipseAngleGear.
                        if (radiusAxisPinion1 < domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion1 > externalInternalDiameters.Df2 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            // Gear profile point at the same distance from the gear centre, with
                            // the gear rotated to StepAngleGear + AngleToGearing + stepgear1. Only
                            // its X takes part in the test.
                            double checkCoordinatesX1 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + stepgear1, domainDefinition.AdditionalEllipseAngleGear, checkRadius1)[0, 0];
                            double checkCoordinatesY1 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + stepgear1, domainDefinition.AdditionalEllipseAngleGear, checkRadius1)[0, 1] + gearingBorders.CentralDistance;

                            // Overlap is when the gear flank lies more than e to the right of the
                            // pinion point at equal radius, and the sweep stops there. Otherwise
                            // the flag is reset, so only the latest sample decides.
                            if (checkCoordinatesX1 > checkPoint11[0, 0] + e)
                            {
                                compareresult1 = 1;
                                break;
                            }
                            else
                                compareresult1 = 0;
                        }
                        else if (radiusAxisPinion1 >= domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion1 <= externalInternalDiameters.Da2 / 2) // проверка на эвольвентном участке
                        {
                            // Involute band from RadiusIntersectionETGear.Evol up to Da2/2, both
                            // ends inclusive. The X test is the same, but the gear point comes
                            // from Evolventa using the raw distance.
                            double checkCoordinatesX1 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + stepgear1, radiusAxisPinion1)[0, 0];
                            double checkCoordinatesY1 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + stepgear1, radiusAxisPinion1)[0, 1] + gearingBorders.CentralDistance;

                            if (checkCoordinatesX1 > checkPoint11[0, 0] + e)
                            {
                                compareresult1 = 1;
                                break;
                            }
                            else
                                compareresult1 = 0;
                        }
                        else if (radiusAxisPinion1 > externalInternalDiameters.Da2 / 2)
                            compareresult1 = 0;
                        else if (radiusAxisPinion1 <= externalInternalDiameters.Df2 / 2)
                        {
                            // At or below Df2/2, the point counts as overlapping without any
                            // profile lookup and the sweep stops. Beyond Da2/2, the point is clear
                            // of the gear and the flag is cleared.
                            compareresult1 = 1;
                            break;
                        }
                    }
                    // Every assignment of 1 is followed by a break, so a flag of 1 means
                    // iterations1 is the hit index. Without a hit the loop has run to 1001 and the
                    // slot is zeroed.
                    if (compareresult1 == 1)
                    {
                        // This stores an offset from StartAnglePinion, not the absolute angle:
                        // with step1 0.0005 and a break at iterations1 = 240 it stores 0.12. A hit
                        // on the first sample also stores 0 and differs from "no hit" only by its
                        // nonzero point.
                        checkInteractions.IntersectionAnglePinion[0] = Math.Abs(step1 * iterations1);
                        checkInteractions.CoordinateCheckPoint[0, 0] = checkPoint11[0, 0];
                        checkInteractions.CoordinateCheckPoint[0, 1] = checkPoint11[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[0] = 0;
                        checkInteractions.CoordinateCheckPoint[0, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[0, 1] = 0;
                    }

                    // Sweep 2 tests the gear's Right-flank point at radius Da2/2 against the
                    // pinion's Right flank at the unshifted pinion angle.
                    double[,] checkPoint12 = new double[1, 2];
                    for (iterations2 = 0; iterations2 <= amountpoints; iterations2++)
                    {
                        anglepinion2 = outParameters.StartAnglePinion + step1 * iterations2;

                        // Same opposite-direction gear angle as in sweep 1, but the gear here
                        // carries no StepAngleGear shift.
                        double stepgear2 = -anglepinion2 / gearingParameter.Ratio;

                        // Gear coordinates are relative to the gear centre, so CentralDistance is
                        // added to Y to bring the point into the pinion frame.
                        checkPoint12[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear2, externalInternalDiameters.Da2 / 2)[0, 0];
                        checkPoint12[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear2, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;

                        // The pinion centre is the origin, so the plain vector length is the
                        // point's distance from the pinion axis.
                        double radiusAxisPinion2 = Math.Sqrt(Math.Pow(checkPoint12[0, 0], 2) + Math.Pow(checkPoint12[0, 1], 2));
                        double checkRadius2 = radiusAxisPinion2;
                        if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
                            checkRadius2 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Pinion, radiusAxisPinion2);

                        // Pinion bands follow the layout of sweep 1, with Df1/2,
                        // RadiusIntersectionETPinion.Evol and Da1/2 as bounds. A RoundedRack
                        // pinion uses the converted radius in this trochoid branch.
                        if (radiusAxisPinion2 < domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion2 > externalInternalDiameters.Df1 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            // Pinion trochoid point at the unshifted angle anglepinion2, using
                            // AdditionalEllipseAnglePinion.
                            double checkCoordinatesX2 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion2, domainDefinition.AdditionalEllipseAnglePinion, checkRadius2)[0, 0];
                            double checkCoordinatesY2 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion2, domainDefinition.AdditionalEllipseAnglePinion, checkRadius2)[0, 1];

                            // Overlap is when the pinion flank lies more than e to the right of
                            // the gear point.
                            if (checkCoordinatesX2 > checkPoint12[0, 0] + e)
                            {
                                compareresult2 = 1;
                                break;
                            }
                            else
                                compareresult2 = 0;
                        }
                        else if (radiusAxisPinion2 >= domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion2 <= externalInternalDiameters.Da1 / 2) // проверка на эвольвентном участке
                        {
                            double checkCoordinatesX2 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion2, radiusAxisPinion2)[0, 0];
                            double checkCoordinatesY2 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion2, radiusAxisPinion2)[0, 1];

                            if (checkCoordinatesX2 > checkPoint12[0, 0] + e)
                            {
                                compareresult2 = 1;
                                break;
                            }
                            else
                                compareresult2 = 0;
                        }
                        else if (radiusAxisPinion2 > externalInternalDiameters.Da1 / 2)
                            compareresult2 = 0;
                        else if (radiusAxisPinion2 < externalInternalDiameters.Df1 / 2)
                        {
                            // Strictly below Df1/2, the gear point counts as overlapping and the
                            // sweep stops. Above Da1/2 it is clear of the pinion.
                            compareresult2 = 1;
                            break;
                        }
                    }
                    // Slot 1 stores sweep 2's offset and the gear point, expressed in the pinion
                    // frame.
                    if (compareresult2 == 1)
                    {
                        checkInteractions.IntersectionAnglePinion[1] = Math.Abs(step1 * iterations2);
                        checkInteractions.CoordinateCheckPoint[1, 0] = checkPoint12[0, 0];
                        checkInteractions.CoordinateCheckPoint[1, 1] = checkPoint12[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[1] = 0;
                        checkInteractions.CoordinateCheckPoint[1, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[1, 1] = 0;
                    }

                    // Sweep 3 tests the pinion's Right-flank point at Da1/2 against the gear's
                    // Right flank, without the StepAngleGear shift used in sweep 1.
                    double[,] checkPoint21 = new double[1, 2];
                    for (iterations3 = 0; iterations3 <= amountpoints; iterations3++)
                    {
                        anglepinion3 = outParameters.StartAnglePinion + step1 * iterations3;

                        double stepgear3 = -anglepinion3 / gearingParameter.Ratio;

                        // Pinion point on the Right flank at the unshifted angle, kept in pinion
                        // coordinates.
                        checkPoint21[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion3, externalInternalDiameters.Da1 / 2)[0, 0];
                        checkPoint21[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion3, externalInternalDiameters.Da1 / 2)[0, 1];

                        // Distance from the gear centre again, which picks the gear's band exactly
                        // as in sweep 1.
                        double radiusAxisPinion3 = Math.Sqrt(Math.Pow(checkPoint21[0, 0], 2) + Math.Pow(checkPoint21[0, 1] - gearingBorders.CentralDistance, 2));
                        double checkRadius3 = radiusAxisPinion3;

                        if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
                            checkRadius3 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Gear, radiusAxisPinion3);

                        // Trochoid band between Df2/2 and RadiusIntersectionETGear.Evol, both
                        // exclusive. A RoundedRack gear uses checkRadius3 for the lookup.
                        if (radiusAxisPinion3 < domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion3 > externalInternalDiameters.Df2 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            // Gear rotated to AngleToGearing + stepgear3, with the Right flank
                            // matching the pinion flank under test.
                            double checkCoordinatesX3 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, domainDefinition.AdditionalEllipseAngleGear, checkRadius3)[0, 0];
                            double checkCoordinatesY3 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, domainDefinition.AdditionalEllipseAngleGear, checkRadius3)[0, 1] + gearingBorders.CentralDistance;

                            // The inequality is reversed compared with sweeps 1 and 2: for this
                            // flank pairing, overlap is when the gear point lies more than e to
                            // the left of the pinion point.
                            if (checkCoordinatesX3 < checkPoint21[0, 0] - e)
                            {
                                compareresult3 = 1;
                                break;
                            }
                            else
                                compareresult3 = 0;
                        }
                        else if (radiusAxisPinion3 >= domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion3 <= externalInternalDiameters.Da2 / 2) // проверка на эвольвентном участке
                        {
                            // Involute part of the gear at the raw distance, compared with the
                            // same reversed test.
                            double checkCoordinatesX3 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, radiusAxisPinion3)[0, 0];
                            double checkCoordinatesY3 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, radiusAxisPinion3)[0, 1] + gearingBorders.CentralDistance;

                            if (checkCoordinatesX3 < checkPoint21[0, 0] - e)
                            {
                                compareresult3 = 1;
                                break;
                            }
                            else
                                compareresult3 = 0;
                        }
                        else if (radiusAxisPinion3 > externalInternalDiameters.Da2 / 2)
                            compareresult3 = 0;
                        else if (radiusAxisPinion3 <= externalInternalDiameters.Df2 / 2)
                        {
                            // At or below Df2/2, the point counts as overlapping directly and the
                            // sweep ends.
                            compareresult3 = 1;
                            break;
                        }
                    }
                    // Slot 2 holds sweep 3's offset and the pinion point.
                    if (compareresult3 == 1)
                    {
                        checkInteractions.IntersectionAnglePinion[2] = Math.Abs(step1 * iterations3);
                        checkInteractions.CoordinateCheckPoint[2, 0] = checkPoint21[0, 0];
                        checkInteractions.CoordinateCheckPoint[2, 1] = checkPoint21[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[2] = 0;
                        checkInteractions.CoordinateCheckPoint[2, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[2, 1] = 0;
                    }


                    // Sweep 4 tests the gear's Left-flank point at Da2/2 against the pinion's Left
                    // flank, shifted by StepAnglePinion.
                    double[,] checkPoint22 = new double[1, 2];

                    for (iterations4 = 0; iterations4 <= amountpoints; iterations4++)
                    {
                        anglepinion4 = outParameters.StartAnglePinion + step1 * iterations4;

                        double stepgear4 = -anglepinion4 / gearingParameter.Ratio;

                        // Gear Left-flank point at the unshifted gear angle, moved into the pinion
                        // frame by adding CentralDistance to Y.
                        checkPoint22[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear4, externalInternalDiameters.Da2 / 2)[0, 0];
                        checkPoint22[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear4, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;

                        // Distance from the pinion axis, which selects the pinion band below.
                        double radiusAxisPinion4 = Math.Sqrt(Math.Pow(checkPoint22[0, 0], 2) + Math.Pow(checkPoint22[0, 1], 2));
                        double checkRadius4 = radiusAxisPinion4;

                        if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
                            checkRadius4 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Pinion, radiusAxisPinion4);


                        // Trochoid band between Df1/2 and RadiusIntersectionETPinion.Evol, both
                        // exclusive.
                        if (radiusAxisPinion4 < domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion4 > externalInternalDiameters.Df1 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            // Pinion trochoid point at StepAnglePinion + anglepinion4, the same
                            // shifted angle that the involute branch below uses.
                            double checkCoordinatesX4 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion4, domainDefinition.AdditionalEllipseAnglePinion, checkRadius4)[0, 0];
                            double checkCoordinatesY4 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion4, domainDefinition.AdditionalEllipseAnglePinion, checkRadius4)[0, 1];

                            // Overlap is when the pinion flank lies more than e to the left of the
                            // gear point.
                            if (checkCoordinatesX4 < checkPoint22[0, 0] - e)
                            {
                                compareresult4 = 1;
                                break;
                            }
                            else
                                compareresult4 = 0;
                        }
                        else if (radiusAxisPinion4 >= domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion4 <= externalInternalDiameters.Da1 / 2) // проверка на эвольвентном участке
                        {
                            // Involute part of the pinion at the raw distance, with the same
                            // StepAnglePinion shift and the same left-side test.
                            double checkCoordinatesX4 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion4, radiusAxisPinion4)[0, 0];
                            double checkCoordinatesY4 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion4, radiusAxisPinion4)[0, 1];

                            if (checkCoordinatesX4 < checkPoint22[0, 0] - e)
                            {
                                compareresult4 = 1;
                                break;
                            }
                            else
                                compareresult4 = 0;
                        }
                        else if (radiusAxisPinion4 > externalInternalDiameters.Da1 / 2)
                            compareresult4 = 0;
                        else if (radiusAxisPinion4 < externalInternalDiameters.Df1 / 2)
                        {
                            compareresult4 = 1;
                            break;
                        }
                    }
                    // Slot 3 holds sweep 4's result, which completes the four slots for External
                    // pairs.
                    if (compareresult4 == 1)
                    {
                        checkInteractions.IntersectionAnglePinion[3] = Math.Abs(step1 * iterations4);
                        checkInteractions.CoordinateCheckPoint[3, 0] = checkPoint22[0, 0];
                        checkInteractions.CoordinateCheckPoint[3, 1] = checkPoint22[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[3] = 0;
                        checkInteractions.CoordinateCheckPoint[3, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[3, 1] = 0;
                    }
                }
                else
                {
                    // Non-external sweep 1 tests the pinion's Right-flank point at Da1/2 against
                    // the gear's Left flank, with no StepAngleGear shift.
                    double[,] checkPoint11 = new double[1, 2];

                    for (iterations1 = 0; iterations1 <= amountpoints; iterations1++)
                    {
                        anglepinion1 = outParameters.StartAnglePinion + step1 * iterations1;

                        // The sign is positive here, so the gear follows the pinion's direction:
                        // Ratio 2 and a pinion angle of 0.1 put the gear at +0.05 past
                        // AngleToGearing.
                        double stepgear1 = anglepinion1 / gearingParameter.Ratio;

                        // The pinion point uses the Right flank at the unshifted angle, unlike the
                        // Left flank in the External sweep 1.
                        checkPoint11[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion1, externalInternalDiameters.Da1 / 2)[0, 0];
                        checkPoint11[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion1, externalInternalDiameters.Da1 / 2)[0, 1];

                        // For a rounded-rack wheel, the trochoid lookup takes a converted radius.
                        // The radius split is still made with the raw distance.
                        double radiusAxisPinion1 = Math.Sqrt(Math.Pow(checkPoint11[0, 0], 2) + Math.Pow(checkPoint11[0, 1] - gearingBorders.CentralDistance, 2));
                        double checkRadius1 = radiusAxisPinion1;
                        if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
                            checkRadius1 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Gear, radiusAxisPinion1);

                        // Gear bands run the other way from the External case. The trochoid band
                        // lies above RadiusIntersectionETGear.Evol and below Df2/2, making Da2/2
                        // the inner bound and Df2/2 the outer bound of the gear's profile.
                        if (radiusAxisPinion1 > domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion1 < externalInternalDiameters.Df2 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            double checkCoordinatesX1 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear1, domainDefinition.AdditionalEllipseAngleGear, checkRadius1)[0, 0];
                            double checkCoordinatesY1 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear1, domainDefinition.AdditionalEllipseAngleGear, checkRadius1)[0, 0] + gearingBorders.CentralDistance;

                            // Overlap is when the gear flank lies more than e to the left of the
                            // pinion point.
                            if (checkCoordinatesX1 < checkPoint11[0, 0] - e)
                            {
                                compareresult1 = 1;
                                break;
                            }
                            else
                                compareresult1 = 0;
                        }
                        else if (radiusAxisPinion1 <= domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion1 >= externalInternalDiameters.Da2 / 2) // проверка на эвольвентном участке
                        {
                            // Involute band from Da2/2 up to RadiusIntersectionETGear.Evol, both
                            // inclusive, with the gear point taken from Evolventa at the raw
                            // distance.
                            double checkCoordinatesX1 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear1, radiusAxisPinion1)[0, 0];
                            double checkCoordinatesY1 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear1, radiusAxisPinion1)[0, 1] + gearingBorders.CentralDistance;

                            if (checkCoordinatesX1 < checkPoint11[0, 0] - e)
                            {
                                compareresult1 = 1;
                                break;
                            }
                            else
                                compareresult1 = 0;
                        }
                        else if (radiusAxisPinion1 < externalInternalDiameters.Da2 / 2)
                            compareresult1 = 0;
                        else if (radiusAxisPinion1 >= externalInternalDiameters.Df2 / 2)
                        {
                            // At or beyond Df2/2, the point counts as overlapping and the sweep
                            // stops. Inside Da2/2 it is clear and the flag is cleared.
                            compareresult1 = 1;
                            break;
                        }
                    }
                    // Results are recorded the same way as in the External branch: the offset and
                    // point on a hit, zeros otherwise.
                    if (compareresult1 == 1)
                    {
                        checkInteractions.IntersectionAnglePinion[0] = Math.Abs(step1 * iterations1);
                        checkInteractions.CoordinateCheckPoint[0, 0] = checkPoint11[0, 0];
                        checkInteractions.CoordinateCheckPoint[0, 1] = checkPoint11[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[0] = 0;
                        checkInteractions.CoordinateCheckPoint[0, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[0, 1] = 0;
                    }

                    // Sweep 2 tests the gear's Right-flank point at Da2/2 against the pinion's
                    // Left flank, shifted by StepAnglePinion.
                    double[,] checkPoint12 = new double[1, 2];
                    for (iterations2 = 0; iterations2 <= amountpoints; iterations2++)
                    {
                        anglepinion2 = outParameters.StartAnglePinion + step1 * iterations2;

                        // Same-direction gear angle, as in sweep 1 of this branch.
                        double stepgear2 = anglepinion2 / gearingParameter.Ratio;

                        // Gear point moved into the pinion frame by adding CentralDistance to Y.
                        checkPoint12[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear2, externalInternalDiameters.Da2 / 2)[0, 0];
                        checkPoint12[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear2, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;

                        // The pinion keeps the usual band order here; only the gear's bands are
                        // mirrored in this branch.
                        double radiusAxisPinion2 = Math.Sqrt(Math.Pow(checkPoint12[0, 0], 2) + Math.Pow(checkPoint12[0, 1], 2));
                        double checkRadius2 = radiusAxisPinion2;
                        if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
                            checkRadius2 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Pinion, radiusAxisPinion2);

                        if (radiusAxisPinion2 < domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion2 > externalInternalDiameters.Df1 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            // Pinion trochoid point at StepAnglePinion + anglepinion2, the same
                            // shift the involute branch below uses.
                            double checkCoordinatesX2 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion2, domainDefinition.AdditionalEllipseAnglePinion, checkRadius2)[0, 0];
                            double checkCoordinatesY2 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion2, domainDefinition.AdditionalEllipseAnglePinion, checkRadius2)[0, 1];

                            // Overlap is when the pinion flank lies more than e to the left of the
                            // gear point.
                            if (checkCoordinatesX2 < checkPoint12[0, 0] - e)
                            {
                                compareresult2 = 1;
                                break;
                            }
                            else
                                compareresult2 = 0;
                        }
                        else if (radiusAxisPinion2 >= domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion2 <= externalInternalDiameters.Da1 / 2) // проверка на эвольвентном участке
                        {
                            double checkCoordinatesX2 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion2, radiusAxisPinion2)[0, 0];
                            double checkCoordinatesY2 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion2, radiusAxisPinion2)[0, 1];

                            if (checkCoordinatesX2 < checkPoint12[0, 0] - e)
                            {
                                compareresult2 = 1;
                                break;
                            }
                            else
                                compareresult2 = 0;
                        }
                        else if (radiusAxisPinion2 > externalInternalDiameters.Da1 / 2)
                            compareresult2 = 0;
                        else if (radiusAxisPinion2 < externalInternalDiameters.Df1 / 2)
                        {
                            // Strictly below Df1/2, the gear point counts as overlapping and the
                            // sweep ends.
                            compareresult2 = 1;
                            break;
                        }
                    }
                    if (compareresult2 == 1)
                    {
                        checkInteractions.IntersectionAnglePinion[1] = Math.Abs(step1 * iterations2);
                        checkInteractions.CoordinateCheckPoint[1, 0] = checkPoint12[0, 0];
                        checkInteractions.CoordinateCheckPoint[1, 1] = checkPoint12[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[1] = 0;
                        checkInteractions.CoordinateCheckPoint[1, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[1, 1] = 0;
                    }

                    // Sweep 3 tests the pinion's Left-flank point, shifted by StepAnglePinion,
                    // against the gear's Right flank.
                    double[,] checkPoint21 = new double[1, 2];
                    for (iterations3 = 0; iterations3 <= amountpoints; iterations3++)
                    {
                        anglepinion3 = outParameters.StartAnglePinion + step1 * iterations3;

                        double stepgear3 = anglepinion3 / gearingParameter.Ratio;

                        // Pinion point at Da1/2 on the Left flank, kept in pinion coordinates.
                        checkPoint21[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion3, externalInternalDiameters.Da1 / 2)[0, 0];
                        checkPoint21[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglepinion3, externalInternalDiameters.Da1 / 2)[0, 1];

                        // Distance from the gear centre, tested against the mirrored gear bands.
                        double radiusAxisPinion3 = Math.Sqrt(Math.Pow(checkPoint21[0, 0], 2) + Math.Pow(checkPoint21[0, 1] - gearingBorders.CentralDistance, 2));
                        double checkRadius3 = radiusAxisPinion3;
                        if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
                            checkRadius3 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Gear, radiusAxisPinion3);

                        // Mirrored trochoid band above RadiusIntersectionETGear.Evol and below
                        // Df2/2, as in sweep 1 of this branch.
                        if (radiusAxisPinion3 > domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion3 < externalInternalDiameters.Df2 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            double checkCoordinatesX3 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, domainDefinition.AdditionalEllipseAngleGear, checkRadius3)[0, 0];
                            double checkCoordinatesY3 = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, domainDefinition.AdditionalEllipseAngleGear, checkRadius3)[0, 1] + gearingBorders.CentralDistance;

                            // Overlap is when the gear flank lies more than e to the right of the
                            // pinion point.
                            if (checkCoordinatesX3 > checkPoint21[0, 0] + e)
                            {
                                compareresult3 = 1;
                                break;
                            }
                            else
                                compareresult3 = 0;
                        }
                        else if (radiusAxisPinion3 <= domainDefinition.RadiusIntersectionETGear.Evol && radiusAxisPinion3 >= externalInternalDiameters.Da2 / 2) // проверка на эвольвентном участке
                        {
                            double checkCoordinatesX3 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, radiusAxisPinion3)[0, 0];
                            double checkCoordinatesY3 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + stepgear3, radiusAxisPinion3)[0, 1] + gearingBorders.CentralDistance;

                            if (checkCoordinatesX3 > checkPoint21[0, 0] + e)
                            {
                                compareresult3 = 1;
                                break;
                            }
                            else
                                compareresult3 = 0;
                        }
                        else if (radiusAxisPinion3 < externalInternalDiameters.Da2 / 2)
                            compareresult3 = 0;
                        else if (radiusAxisPinion3 >= externalInternalDiameters.Df2 / 2)
                        {
                            // At or beyond Df2/2, the point counts as overlapping without any
                            // lookup.
                            compareresult3 = 1;
                            break;
                        }
                    }
                    if (compareresult3 == 1)
                    {
                        checkInteractions.IntersectionAnglePinion[2] = Math.Abs(step1 * iterations3);
                        checkInteractions.CoordinateCheckPoint[2, 0] = checkPoint21[0, 0];
                        checkInteractions.CoordinateCheckPoint[2, 1] = checkPoint21[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[2] = 0;
                        checkInteractions.CoordinateCheckPoint[2, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[2, 1] = 0;
                    }

                    // Sweep 4 tests the gear's Left-flank point at Da2/2 against the pinion's
                    // Right flank at the unshifted angle.
                    double[,] checkPoint22 = new double[1, 2];

                    for (iterations4 = 0; iterations4 <= amountpoints; iterations4++)
                    {
                        anglepinion4 = outParameters.StartAnglePinion + step1 * iterations4;

                        double stepgear4 = anglepinion4 / gearingParameter.Ratio;

                        // Gear Left-flank point at AngleToGearing + stepgear4, moved into the
                        // pinion frame.
                        checkPoint22[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear4, externalInternalDiameters.Da2 / 2)[0, 0];
                        checkPoint22[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + stepgear4, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;

                        double radiusAxisPinion4 = Math.Sqrt(Math.Pow(checkPoint22[0, 0], 2) + Math.Pow(checkPoint22[0, 1], 2));
                        double checkRadius4 = radiusAxisPinion4;
                        if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
                            checkRadius4 = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Pinion, radiusAxisPinion4);

                        if (radiusAxisPinion4 < domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion4 > externalInternalDiameters.Df1 / 2) // проверка на ротогенном / трохоидном участке
                        {
                            // Pinion trochoid point at the unshifted anglepinion4.
                            double checkCoordinatesX4 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion4, domainDefinition.AdditionalEllipseAnglePinion, checkRadius4)[0, 0];
                            double checkCoordinatesY4 = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion4, domainDefinition.AdditionalEllipseAnglePinion, checkRadius4)[0, 1];

                            // Overlap is when the pinion flank lies more than e to the right of
                            // the gear point.
                            if (checkCoordinatesX4 > checkPoint22[0, 0] + e)
                            {
                                compareresult4 = 1;
                                break;
                            }
                            else
                                compareresult4 = 0;
                        }
                        else if (radiusAxisPinion4 >= domainDefinition.RadiusIntersectionETPinion.Evol && radiusAxisPinion4 <= externalInternalDiameters.Da1 / 2) // проверка на эвольвентном участке
                        {
                            double checkCoordinatesX4 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion4, radiusAxisPinion4)[0, 0];
                            double checkCoordinatesY4 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglepinion4, radiusAxisPinion4)[0, 1];

                            if (checkCoordinatesX4 > checkPoint22[0, 0] + e)
                            {
                                compareresult4 = 1;
                                break;
                            }
                            else
                                compareresult4 = 0;
                        }
                        else if (radiusAxisPinion4 > externalInternalDiameters.Da1 / 2)
                            compareresult4 = 0;
                        else if (radiusAxisPinion4 < externalInternalDiameters.Df1 / 2)
                        {
                            compareresult4 = 1;
                            break;
                        }
                    }
                    // Slot 3 holds this branch's last sweep result.
                    if (compareresult4 == 1)
                    {
                        checkInteractions.IntersectionAnglePinion[3] = Math.Abs(step1 * iterations4);
                        checkInteractions.CoordinateCheckPoint[3, 0] = checkPoint22[0, 0];
                        checkInteractions.CoordinateCheckPoint[3, 1] = checkPoint22[0, 1];
                    }
                    else
                    {
                        checkInteractions.IntersectionAnglePinion[3] = 0;
                        checkInteractions.CoordinateCheckPoint[3, 0] = 0;
                        checkInteractions.CoordinateCheckPoint[3, 1] = 0;
                    }
                }
            }
            else
            {
                // Without the sweeps, every slot reads angle 0 and point (0, 0), the same values a
                // sweep stores when it finds no overlap.
                checkInteractions.IntersectionAnglePinion[0] = 0;
                checkInteractions.CoordinateCheckPoint[0, 0] = 0;
                checkInteractions.CoordinateCheckPoint[0, 1] = 0;
                checkInteractions.IntersectionAnglePinion[1] = 0;
                checkInteractions.CoordinateCheckPoint[1, 0] = 0;
                checkInteractions.CoordinateCheckPoint[1, 1] = 0;
                checkInteractions.IntersectionAnglePinion[2] = 0;
                checkInteractions.CoordinateCheckPoint[2, 0] = 0;
                checkInteractions.CoordinateCheckPoint[2, 1] = 0;
                checkInteractions.IntersectionAnglePinion[3] = 0;
                checkInteractions.CoordinateCheckPoint[3, 0] = 0;
                checkInteractions.CoordinateCheckPoint[3, 1] = 0;
            }

            // Each slot holds either a hit from its own sweep or zeros; no sweep reads another
            // sweep's slot.
            return checkInteractions;
        }

        /// <summary>
        /// Copies the basic diameters from the given Diameters, plus each material's elastic
        /// modulus and Poisson ratio from Data.OperatingCharacteristics. Nothing is derived or
        /// checked along the way.
        /// </summary>
        private InputParameresStrength CalculateIPS(Diameters diameters)
        {
            return new InputParameresStrength
            {
                BasicDiameterPinion = diameters.PinionBasicDiameter,
                BasicDiameterGear = diameters.GearBasicDiameter,
                YoungModulePinion = Data.OperatingCharacteristics.PinionMaterial.ElasticModulus,
                YoungModuleGear = Data.OperatingCharacteristics.GearMaterial.ElasticModulus,
                PoissonRatioPinion = Data.OperatingCharacteristics.PinionMaterial.PoissonRatio,
                PoissonRatioGear = Data.OperatingCharacteristics.GearMaterial.PoissonRatio
            };
        }
    }
}
