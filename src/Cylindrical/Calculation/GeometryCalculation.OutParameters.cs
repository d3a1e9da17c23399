/*
 * Builds the sampled outline of a pinion and gear tooth pair for the cylindrical geometry
 * calculation. It produces coordinates for the involute flanks, the fillet curves, and the tip and
 * root arcs, along with tangent angles, curvatures, overlap ratios and tip thickness coefficients.
 * Sampling radii come from the domain boundaries and the tip and root diameters, and the start
 * angles come from the gearing borders. The involute and fillet points come from
 * Evolventa.Coordinates and Throhoid.Coordinates, with EvolventPointsParameters giving angle and
 * curvature. The whole sampling pass runs again with a tiny root offset when any first fillet
 * point comes out as NaN.
 */
using TFlex.Gears;
using TFlex.Gears.Plugin;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Cylindrical.Calculation
{
    partial class GeometryCalculation
    {
        /// <summary>
        /// Fills and returns a new OutParameters and does not modify its inputs. Each curve has
        /// three copies: index 0 is the left flank at the start angle, index 1 is the left flank
        /// turned by one step angle, and index 2 is the right flank at the start angle. Arc end
        /// points, overlaps and thickness coefficients are all derived from these sampled curves
        /// afterwards.
        /// </summary>
        private OutParameters CalculateOutParameters(ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, Type gearingType, EvolInputData ped, ThrohoidInputData ptd, GearManufacturingType manufacturingTypePinion, GearManufacturingType manufacturingTypeGear, GearingParameters gearingParameter, GearingBorders gearingBorders, Diameters diameters, TypeModelData typeModelData, EstimatedParameters estimatedParameters, ProfileRotationAngle profileRotationAngle)
        {
            int pointCountEvolPi = Data.PrecisionParameters.Pinion.Evolvent.PointsCount; // количество точек эвольвентной линии (меньше на шестеренке)
            int pointCountEvolGe = Data.PrecisionParameters.Gear.Evolvent.PointsCount;   // количество точек эвольвентной линии (больше на шестерне)
            int pointCountThrPi = Data.PrecisionParameters.Pinion.Throhoid.PointsCount;  // количество точек переходной линии (меньше на шестеренке)
            int pointCountThrGe = Data.PrecisionParameters.Gear.Throhoid.PointsCount;  // количество точек переходной линии колеса
            // A rack cut to the standard profile (no tool) has no computed fillet, so only two points
            // are kept: the start and the point joined to the flank.
            if (gearingType == Type.Rack && manufacturingTypeGear == GearManufacturingType.AtStandard)
            {
                // With a count of 2, the gear fillet loop fills only index 0, and index 1 is later
                // copied from the gear involute's second point instead of its first.
                pointCountThrGe = 2;
            }
            // Offset added to the root diameter where each fillet starts (subtracted for the
            // internal gear). It stays 0 unless a pass yields a NaN first fillet point, and then
            // it becomes 1E-10.
            double limiter = 0;

            // Every curve array is sized by its point count and has two coordinate columns, which
            // are filled one column per pass of the w loop below.
            OutParameters outParameters = new OutParameters();
            outParameters.PinionEvolventa0 = new double[pointCountEvolPi, 2];
            outParameters.PinionEvolventa1 = new double[pointCountEvolPi, 2];
            outParameters.PinionEvolventa2 = new double[pointCountEvolPi, 2];
            // Angle and curvature arrays hold one value per involute point, taken from the copy-1
            // left flank and the copy-2 right flank; copy 0 gets none.
            outParameters.PinionLeftEvolventaAngle = new double[pointCountEvolPi];
            outParameters.PinionRightEvolventaAngle = new double[pointCountEvolPi];
            outParameters.PinionLeftEvolventaCurvature = new double[pointCountEvolPi];
            outParameters.PinionRightEvolventaCurvature = new double[pointCountEvolPi];
            outParameters.GearEvolventa0 = new double[pointCountEvolGe, 2];
            outParameters.GearEvolventa1 = new double[pointCountEvolGe, 2];
            outParameters.GearEvolventa2 = new double[pointCountEvolGe, 2];
            outParameters.GearLeftEvolventaAngle = new double[pointCountEvolGe];
            outParameters.GearRightEvolventaAngle = new double[pointCountEvolGe];
            outParameters.GearLeftEvolventaCurvature = new double[pointCountEvolGe];
            outParameters.GearRightEvolventaCurvature = new double[pointCountEvolGe];
            outParameters.PinionThrohoid0 = new double[pointCountThrPi, 2];
            outParameters.PinionThrohoid1 = new double[pointCountThrPi, 2];
            outParameters.PinionThrohoid2 = new double[pointCountThrPi, 2];
            // Gear fillet arrays use pointCountThrGe after the rack override, so a standard-cut
            // rack gets two-row arrays here.
            outParameters.GearThrohoid0 = new double[pointCountThrGe, 2];
            outParameters.GearThrohoid1 = new double[pointCountThrGe, 2];
            outParameters.GearThrohoid2 = new double[pointCountThrGe, 2];
            // Each arc has three points: index 0 and index 2 are the ends taken from the sampled
            // curves, and index 1 is a middle point computed afterwards.
            outParameters.PinionTopArc = new double[3, 2];
            outParameters.PinionBottomArc = new double[3, 2];
            outParameters.GearTopArc = new double[3, 2];
            outParameters.GearBottomArc = new double[3, 2];

            // Single-row copies of the arc end points, shaped as one-point arrays to pass to
            // BisectorLinePoint.CalculateCoordinates; the names ending in G belong to the gear.
            double[,] P0 = new double[1, 2];
            double[,] P1 = new double[1, 2];
            double[,] P11 = new double[1, 2];
            double[,] P12 = new double[1, 2];
            double[,] P0G = new double[1, 2];
            double[,] P1G = new double[1, 2];
            double[,] P11G = new double[1, 2];
            double[,] P12G = new double[1, 2];

            double RoundedPi, RoundedGe;
            // A fillet cut by a rounded rack starts higher by the rounding radius, so the pinion
            // fillet's lowest sampled radius becomes root radius plus RoundedPi; every other
            // manufacturing type adds nothing.
            if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
            {
                RoundedPi = ptd.RoundedRadius.Pinion;
            }
            else
            {
                RoundedPi = 0;
            }
            // Same rule for the gear, but RoundedGe is applied only in the external and rack
            // fillet branch; the internal gear fillet starts from the root radius alone.
            if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
            {
                RoundedGe = ptd.RoundedRadius.Gear;
            }
            else
            {
                RoundedGe = 0;
            }

            // The pinion's engagement angle range is copied straight from the gearing borders and
            // is later used for the overlap ratios.
            outParameters.StartAnglePinion = gearingBorders.StartAnglePinion;
            outParameters.EndAnglePinion = gearingBorders.EndAnglePinion;

            // ищем углы смещений линии зацепления
            double angleStartPi, angleStartGe;
            // The profiles are shifted to the start of engagement only when the tip circles reach
            // each other: the sum of the tip radii must exceed the centre distance for external
            // and rack gearing, and the pinion tip radius minus the gear tip radius must exceed it
            // for internal gearing. For example, with tip diameters 50 and 110 the sum of radii is
            // 80, so a centre distance of 78 turns the shift on, while a distance of 80 leaves
            // both angles at 0.
            if (((Data.Type == Type.External || Data.Type == Type.Rack) && ((externalInternalDiameters.Da2 / 2.0) + (externalInternalDiameters.Da1 / 2.0) > gearingBorders.CentralDistance)) || (Data.Type == Type.Internal && ((externalInternalDiameters.Da1 / 2.0) - (externalInternalDiameters.Da2 / 2.0) > gearingBorders.CentralDistance)))
            {
                angleStartPi = outParameters.StartAnglePinion;
                if ((gearingType == Type.External) || (gearingType == Type.Rack))
                {
                    // In external and rack gearing the gear turns opposite to the pinion, scaled
                    // by the ratio. A pinion start of 0.2 rad with ratio 2 gives a gear start of
                    // -0.1 rad, while internal gearing gives +0.1 rad.
                    angleStartGe = -angleStartPi / gearingParameter.Ratio;
                }
                else
                {
                    angleStartGe = angleStartPi / gearingParameter.Ratio;
                }
            }
            else
            {
                // Without tip overlap the profiles are drawn unshifted, and StartAngleGear is
                // stored as 0 even though StartAnglePinion still holds the border value.
                angleStartPi = 0;
                angleStartGe = 0;
            }
            // Only the gear start angle is stored here; the gear curves below also add
            // AngleToGearing to it.
            outParameters.StartAngleGear = angleStartGe;

            int i, j, w, h, n;
            // Each pass recomputes every curve from scratch with the current limiter, and the pass
            // ends at the NaN test below. The loop stops after 1000 passes even if that test still
            // fails, keeping the last computed values.
            for (n = 0; n < 1000; n++)                         // ограничение на кол-во итераций при поиске смещения переходной кривой
            {
                // Coordinate helpers return a one-row array, and each pass of w keeps only column
                // w, so every point is computed twice. Angle and curvature are rewritten with the
                // same values on both passes.
                for (w = 0; w <= 1; w++)
                {
                    // Fills all involute points except the last, which is set afterwards exactly
                    // at the tip radius so rounding in the step sum cannot shift the end point.
                    for (i = 0; i <= pointCountEvolPi - 2; i++) // расчет точек эвольвенты шестерни во внешнем диаметре
                    {
                        if (gearingType == Type.External || gearingType == Type.Rack)
                        {
                            // The radius is stepped evenly from the involute-fillet junction
                            // radius to the tip radius over count-1 intervals. With a junction
                            // radius of 20, a tip radius of 25 and 6 points, the step is 1: loop
                            // radii are 20 to 24, and the last point is 25.
                            double da1OffsetEvol = ((externalInternalDiameters.Da1 / 2) - domainDefinition.RadiusIntersectionETPinion.Evol) / (pointCountEvolPi - 1);
                            // Copy 1 differs from copy 0 only by StepAnglePinion in the angle
                            // argument, which places the same left flank one step further on.
                            outParameters.PinionEvolventa0[i, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, angleStartPi, (domainDefinition.RadiusIntersectionETPinion.Evol + i * da1OffsetEvol))[0, w];
                            outParameters.PinionEvolventa1[i, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, (gearingParameter.StepAnglePinion + angleStartPi), (domainDefinition.RadiusIntersectionETPinion.Evol + i * da1OffsetEvol))[0, w];
                            outParameters.PinionEvolventa2[i, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * da1OffsetEvol)[0, w];

                            // The tangent angle and curvature describe the copy-1 left flank and
                            // copy-2 right flank at the same radius as the stored coordinate
                            // point.
                            EvolventPointsParameters tempPi1 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * da1OffsetEvol);
                            outParameters.PinionLeftEvolventaAngle[i] = tempPi1.TangentAngle;
                            outParameters.PinionLeftEvolventaCurvature[i] = tempPi1.Curvature;
                            EvolventPointsParameters tempPi2 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * da1OffsetEvol);
                            outParameters.PinionRightEvolventaAngle[i] = tempPi2.TangentAngle;
                            outParameters.PinionRightEvolventaCurvature[i] = tempPi2.Curvature;
                        }
                        else
                        {
                            // The internal branch uses the same radius step formula and the same
                            // calls as the external branch, so the pinion involute comes out the
                            // same whichever branch runs.
                            double ra1OffsetEvol = ((externalInternalDiameters.Da1 / 2) - domainDefinition.RadiusIntersectionETPinion.Evol) / (pointCountEvolPi - 1);
                            outParameters.PinionEvolventa0[i, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * ra1OffsetEvol)[0, w];
                            outParameters.PinionEvolventa1[i, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * ra1OffsetEvol)[0, w];
                            outParameters.PinionEvolventa2[i, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * ra1OffsetEvol)[0, w];

                            EvolventPointsParameters tempPi1 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * ra1OffsetEvol);
                            outParameters.PinionLeftEvolventaAngle[i] = tempPi1.TangentAngle;
                            outParameters.PinionLeftEvolventaCurvature[i] = tempPi1.Curvature;
                            EvolventPointsParameters tempPi2 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, domainDefinition.RadiusIntersectionETPinion.Evol + i * ra1OffsetEvol);
                            outParameters.PinionRightEvolventaAngle[i] = tempPi2.TangentAngle;
                            outParameters.PinionRightEvolventaCurvature[i] = tempPi2.Curvature;
                        }
                    }

                    for (j = 0; j <= pointCountEvolGe - 2; j++) // расчет точек эвольвенты колеса во внешнем диаметре
                    {
                        if (gearingType == Type.External || gearingType == Type.Rack)
                        {
                            // The gear involute uses the same spacing, but its angles add
                            // AngleToGearing to the gear start angle before the step angle is
                            // applied.
                            double da2offsetEvol = ((externalInternalDiameters.Da2 / 2) - domainDefinition.RadiusIntersectionETGear.Evol) / (pointCountEvolGe - 1);
                            outParameters.GearEvolventa0[j, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * da2offsetEvol))[0, w];
                            outParameters.GearEvolventa1[j, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * da2offsetEvol))[0, w];
                            outParameters.GearEvolventa2[j, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * da2offsetEvol))[0, w];

                            EvolventPointsParameters tempGe1 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, domainDefinition.RadiusIntersectionETGear.Evol + j * da2offsetEvol);
                            outParameters.GearLeftEvolventaAngle[j] = tempGe1.TangentAngle;
                            outParameters.GearLeftEvolventaCurvature[j] = tempGe1.Curvature;
                            EvolventPointsParameters tempGe2 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, domainDefinition.RadiusIntersectionETGear.Evol + j * da2offsetEvol);
                            outParameters.GearRightEvolventaAngle[j] = tempGe2.TangentAngle;
                            outParameters.GearRightEvolventaCurvature[j] = tempGe2.Curvature;
                        }
                        else
                        {
                            // Algebraically the same as the external step, (Da2/2 - junction
                            // radius)/(n-1), which is negative when the internal tip radius lies
                            // inside the junction radius. With a junction radius of 50, a tip
                            // radius of 46 and 5 points, the step is -1, giving radii 50, 49, 48,
                            // 47 and then the final 46.
                            double ra2offsetEvol = -((domainDefinition.RadiusIntersectionETGear.Evol - (externalInternalDiameters.Da2 / 2)) / (pointCountEvolGe - 1));
                            outParameters.GearEvolventa0[j, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * ra2offsetEvol))[0, w];
                            outParameters.GearEvolventa1[j, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * ra2offsetEvol))[0, w];
                            outParameters.GearEvolventa2[j, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * ra2offsetEvol))[0, w];

                            EvolventPointsParameters tempGe1 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * ra2offsetEvol));
                            outParameters.GearLeftEvolventaAngle[j] = tempGe1.TangentAngle;
                            outParameters.GearLeftEvolventaCurvature[j] = tempGe1.Curvature;
                            EvolventPointsParameters tempGe2 = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, (domainDefinition.RadiusIntersectionETGear.Evol + j * ra2offsetEvol));
                            outParameters.GearRightEvolventaAngle[j] = tempGe2.TangentAngle;
                            outParameters.GearRightEvolventaCurvature[j] = tempGe2.Curvature;
                        }
                    }

                    // Fills all fillet points except the last, which is the junction point copied
                    // from the involute after this loop.
                    for (h = 0; h <= pointCountThrPi - 2; h++) // расчет точек переходной кривой шестерни во внешнем диаметре
                    {
                        if (gearingType == Type.External || gearingType == Type.Rack)
                        {
                            // The fillet radius runs from (Df1 + limiter)/2 plus the rounding
                            // radius up to the fillet-involute junction radius. With a root
                            // diameter of 40, no rounding, a junction radius of 21.5 and 4 points,
                            // the step is 0.5 and the loop radii are 20, 20.5 and 21.
                            // AdditionalEllipseAnglePinion is passed through unchanged to every
                            // call.
                            double r1offset = ((domainDefinition.RadiusIntersectionETPinion.Throhoid - ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi))) / (pointCountThrPi - 1);
                            outParameters.PinionThrohoid0[h, w] = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, angleStartPi, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi + h * r1offset))[0, w];
                            outParameters.PinionThrohoid1[h, w] = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi + h * r1offset))[0, w];
                            outParameters.PinionThrohoid2[h, w] = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi + h * r1offset))[0, w];
                        }
                        else
                        {
                            // Both branches for the pinion fillet compute the same radii and make
                            // the same calls.
                            double r1offset = ((domainDefinition.RadiusIntersectionETPinion.Throhoid - ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi))) / (pointCountThrPi - 1);
                            outParameters.PinionThrohoid0[h, w] = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, angleStartPi, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi + h * r1offset))[0, w];
                            outParameters.PinionThrohoid1[h, w] = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi + h * r1offset))[0, w];
                            outParameters.PinionThrohoid2[h, w] = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + limiter) / 2 + RoundedPi + h * r1offset))[0, w];
                        }
                    }
                    for (h = 0; h <= pointCountThrGe - 2; h++) // расчет точек переходной кривой колеса во внешнем диаметре
                    {
                        if (gearingType == Type.External || gearingType == Type.Rack)
                        {
                            // Same scheme for the gear fillet, starting at (Df2 + limiter)/2 plus
                            // RoundedGe. For a standard-cut rack only h = 0 runs, so only the
                            // start point is computed.
                            double r2offset = ((domainDefinition.RadiusIntersectionETGear.Throhoid - ((externalInternalDiameters.Df2 + limiter) / 2 + RoundedGe))) / (pointCountThrGe - 1);
                            outParameters.GearThrohoid0[h, w] = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + angleStartGe, domainDefinition.AdditionalEllipseAngleGear, ((externalInternalDiameters.Df2 + limiter) / 2 + RoundedGe + h * r2offset))[0, w];
                            outParameters.GearThrohoid1[h, w] = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, domainDefinition.AdditionalEllipseAngleGear, ((externalInternalDiameters.Df2 + limiter) / 2 + RoundedGe + h * r2offset))[0, w];
                            outParameters.GearThrohoid2[h, w] = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, domainDefinition.AdditionalEllipseAngleGear, ((externalInternalDiameters.Df2 + limiter) / 2 + RoundedGe + h * r2offset))[0, w];
                        }
                        else
                        {
                            // The internal gear fillet starts at (Df2 - limiter)/2, so the limiter
                            // moves this start inward rather than outward. The step toward the
                            // junction radius is negative when the root radius exceeds it.
                            double r2offset = -(((externalInternalDiameters.Df2 - limiter) / 2 - domainDefinition.RadiusIntersectionETGear.Throhoid)) / (pointCountThrGe - 1);
                            outParameters.GearThrohoid0[h, w] = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + angleStartGe, domainDefinition.AdditionalEllipseAngleGear, ((externalInternalDiameters.Df2 - limiter) / 2 + h * r2offset))[0, w];
                            outParameters.GearThrohoid1[h, w] = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, domainDefinition.AdditionalEllipseAngleGear, ((externalInternalDiameters.Df2 - limiter) / 2 + h * r2offset))[0, w];
                            outParameters.GearThrohoid2[h, w] = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, domainDefinition.AdditionalEllipseAngleGear, ((externalInternalDiameters.Df2 - limiter) / 2 + h * r2offset))[0, w];
                        }
                    }

                    // определяем координаты самой удаленной точки эвольвентной линии, т.е. в самой вершине зубчатого венца
                    if (gearingType == Type.External || gearingType == Type.Rack)
                    {
                        // Final involute point exactly on the pinion tip circle, with its angle
                        // and curvature, for all three copies.
                        outParameters.PinionEvolventa0[pointCountEvolPi - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, angleStartPi, externalInternalDiameters.Da1 / 2)[0, w];
                        outParameters.PinionEvolventa1[pointCountEvolPi - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, externalInternalDiameters.Da1 / 2)[0, w];
                        outParameters.PinionEvolventa2[pointCountEvolPi - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, externalInternalDiameters.Da1 / 2)[0, w];
                        EvolventPointsParameters temp1Pi = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, externalInternalDiameters.Da1 / 2);
                        outParameters.PinionLeftEvolventaAngle[pointCountEvolPi - 1] = temp1Pi.TangentAngle;
                        outParameters.PinionLeftEvolventaCurvature[pointCountEvolPi - 1] = temp1Pi.Curvature;
                        EvolventPointsParameters temp2Pi = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, externalInternalDiameters.Da1 / 2);
                        outParameters.PinionRightEvolventaAngle[pointCountEvolPi - 1] = temp2Pi.TangentAngle;
                        outParameters.PinionRightEvolventaCurvature[pointCountEvolPi - 1] = temp2Pi.Curvature;

                        // определяем координаты самой удаленной точки переходной линии шестерни, которая для КП равна координатам самой удаленной точки эвольвенты
                        outParameters.PinionThrohoid0[pointCountThrPi - 1, w] = outParameters.PinionEvolventa0[0, w];
                        // Copies 1 and 2 are closed the same way, so every pinion fillet ends on
                        // the first sampled point of the matching involute and the two curves join
                        // without a gap.
                        outParameters.PinionThrohoid1[pointCountThrPi - 1, w] = outParameters.PinionEvolventa1[0, w];
                        outParameters.PinionThrohoid2[pointCountThrPi - 1, w] = outParameters.PinionEvolventa2[0, w];

                        // определяем координаты самой удаленной точки эвольвентной линии, т.е. в корне зубчатого венца
                        outParameters.GearEvolventa0[pointCountEvolGe - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2)[0, w];
                        outParameters.GearEvolventa1[pointCountEvolGe - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2)[0, w];
                        outParameters.GearEvolventa2[pointCountEvolGe - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2)[0, w];
                        EvolventPointsParameters temp1Ge = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2);
                        outParameters.GearLeftEvolventaAngle[pointCountEvolGe - 1] = temp1Ge.TangentAngle;
                        outParameters.GearLeftEvolventaCurvature[pointCountEvolGe - 1] = temp1Ge.Curvature;
                        EvolventPointsParameters temp2Ge = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2);
                        outParameters.GearRightEvolventaAngle[pointCountEvolGe - 1] = temp2Ge.TangentAngle;
                        outParameters.GearRightEvolventaCurvature[pointCountEvolGe - 1] = temp2Ge.Curvature;

                        // определяем координаты самой удаленной точки переходной линии колеса, которая для КП равна координатам самой удаленной точки эвольвенты
                        outParameters.GearThrohoid0[pointCountThrGe - 1, w] = outParameters.GearEvolventa0[0, w];
                        outParameters.GearThrohoid1[pointCountThrGe - 1, w] = outParameters.GearEvolventa1[0, w];
                        outParameters.GearThrohoid2[pointCountThrGe - 1, w] = outParameters.GearEvolventa2[0, w];
                        // For a standard-cut rack the fillet end is taken from involute index 1
                        // instead of index 0, overriding the copies just made, so with two points
                        // the fillet runs from its start to the second flank point.
                        if (gearingType == Type.Rack && manufacturingTypeGear == GearManufacturingType.AtStandard)
                        {
                            outParameters.GearThrohoid0[pointCountThrGe - 1, w] = outParameters.GearEvolventa0[1, w];
                            outParameters.GearThrohoid1[pointCountThrGe - 1, w] = outParameters.GearEvolventa1[1, w];
                            outParameters.GearThrohoid2[pointCountThrGe - 1, w] = outParameters.GearEvolventa2[1, w];
                        }
                    }
                    else
                    {
                        // определяем координаты самой удаленной точки эвольвентной линии, т.е. в корне зубчатого венца
                        outParameters.PinionEvolventa0[pointCountEvolPi - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, angleStartPi, externalInternalDiameters.Da1 / 2)[0, w];
                        // The internal branch sets the same end points as the external one but
                        // leaves out the rack override.
                        outParameters.PinionEvolventa1[pointCountEvolPi - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, externalInternalDiameters.Da1 / 2)[0, w];
                        outParameters.PinionEvolventa2[pointCountEvolPi - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, externalInternalDiameters.Da1 / 2)[0, w];
                        EvolventPointsParameters temp1Pi = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleStartPi, externalInternalDiameters.Da1 / 2);
                        outParameters.PinionLeftEvolventaAngle[pointCountEvolPi - 1] = temp1Pi.TangentAngle;
                        outParameters.PinionLeftEvolventaCurvature[pointCountEvolPi - 1] = temp1Pi.Curvature;
                        EvolventPointsParameters temp2Pi = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleStartPi, externalInternalDiameters.Da1 / 2);
                        outParameters.PinionRightEvolventaAngle[pointCountEvolPi - 1] = temp2Pi.TangentAngle;
                        outParameters.PinionRightEvolventaCurvature[pointCountEvolPi - 1] = temp2Pi.Curvature;

                        // определяем координаты самой удаленной точки переходной линии шестерни, которая для КП равна координатам самой удаленной точки эвольвенты
                        outParameters.PinionThrohoid0[pointCountThrPi - 1, w] = outParameters.PinionEvolventa0[0, w];
                        outParameters.PinionThrohoid1[pointCountThrPi - 1, w] = outParameters.PinionEvolventa1[0, w];
                        outParameters.PinionThrohoid2[pointCountThrPi - 1, w] = outParameters.PinionEvolventa2[0, w];

                        // определяем координаты самой удаленной точки эвольвентной линии, т.е. в корне зубчатого венца
                        outParameters.GearEvolventa0[pointCountEvolGe - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2)[0, w];
                        outParameters.GearEvolventa1[pointCountEvolGe - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2)[0, w];
                        outParameters.GearEvolventa2[pointCountEvolGe - 1, w] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2)[0, w];
                        EvolventPointsParameters temp1Ge = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2);
                        outParameters.GearLeftEvolventaAngle[pointCountEvolGe - 1] = temp1Ge.TangentAngle;
                        outParameters.GearLeftEvolventaCurvature[pointCountEvolGe - 1] = temp1Ge.Curvature;
                        EvolventPointsParameters temp2Ge = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + angleStartGe, externalInternalDiameters.Da2 / 2);
                        outParameters.GearRightEvolventaAngle[pointCountEvolGe - 1] = temp2Ge.TangentAngle;
                        outParameters.GearRightEvolventaCurvature[pointCountEvolGe - 1] = temp2Ge.Curvature;

                        // определяем координаты самой удаленной точки переходной линии колеса, которая для КП равна координатам самой удаленной точки эвольвенты
                        outParameters.GearThrohoid0[pointCountThrGe - 1, w] = outParameters.GearEvolventa0[0, w];
                        outParameters.GearThrohoid1[pointCountThrGe - 1, w] = outParameters.GearEvolventa1[0, w];
                        outParameters.GearThrohoid2[pointCountThrGe - 1, w] = outParameters.GearEvolventa2[0, w];
                    }
                }
                // Each test x <= 0 || x > 0 is false only when x is NaN, so the loop ends as soon
                // as the first points of both step-shifted left fillets and both right fillets are
                // numbers. Copy 0 fillets are not tested.
                if ((outParameters.GearThrohoid1[0, 0] <= 0 || outParameters.GearThrohoid1[0, 0] > 0) &&
                    (outParameters.PinionThrohoid1[0, 0] <= 0 || outParameters.PinionThrohoid1[0, 0] > 0) &&
                    (outParameters.GearThrohoid2[0, 0] <= 0 || outParameters.GearThrohoid2[0, 0] > 0) &&
                    (outParameters.PinionThrohoid2[0, 0] <= 0 || outParameters.PinionThrohoid2[0, 0] > 0))
                {
                    break;
                }
                else
                {
                    // A NaN start point triggers another pass with the root start moved by 1E-10.
                    limiter = 1E-10;
                }
            }

            // The top arcs run from the tip point of copy 0 to the tip point of copy 2, which are
            // the two flanks at the start angle. The bottom arcs run from the first point of the
            // copy-2 fillet to the first point of the copy-1 fillet, one step away. The same
            // values also go into P0 through P12G.
            for (int z = 0; z <= 1; z++)
            {
                outParameters.PinionTopArc[0, z] = outParameters.PinionEvolventa0[pointCountEvolPi - 1, z];
                P0[0, z] = outParameters.PinionEvolventa0[pointCountEvolPi - 1, z];
                outParameters.PinionTopArc[2, z] = outParameters.PinionEvolventa2[pointCountEvolPi - 1, z];
                P1[0, z] = outParameters.PinionEvolventa2[pointCountEvolPi - 1, z];

                outParameters.PinionBottomArc[0, z] = outParameters.PinionThrohoid2[0, z];
                P11[0, z] = outParameters.PinionThrohoid2[0, z];
                outParameters.PinionBottomArc[2, z] = outParameters.PinionThrohoid1[0, z];
                P12[0, z] = outParameters.PinionThrohoid1[0, z];

                outParameters.GearTopArc[0, z] = outParameters.GearEvolventa0[pointCountEvolGe - 1, z];
                P0G[0, z] = outParameters.GearEvolventa0[pointCountEvolGe - 1, z];
                outParameters.GearTopArc[2, z] = outParameters.GearEvolventa2[pointCountEvolGe - 1, z];
                P1G[0, z] = outParameters.GearEvolventa2[pointCountEvolGe - 1, z];

                outParameters.GearBottomArc[0, z] = outParameters.GearThrohoid2[0, z];
                P11G[0, z] = outParameters.GearThrohoid2[0, z];
                outParameters.GearBottomArc[2, z] = outParameters.GearThrohoid1[0, z];
                P12G[0, z] = outParameters.GearThrohoid1[0, z];
            }
            for (int z = 0; z <= 1; z++)
            {
                // The middle point of each arc comes from its two end points and the matching
                // diameter, Da for the top arcs and Df for the bottom arcs. This runs only after
                // both coordinates of both ends have been copied by the previous loop.
                outParameters.PinionTopArc[1, z] = BisectorLinePoint.CalculateCoordinates(P0, P1, externalInternalDiameters.Da1)[0, z];
                outParameters.PinionBottomArc[1, z] = BisectorLinePoint.CalculateCoordinates(P11, P12, externalInternalDiameters.Df1)[0, z];
                outParameters.GearTopArc[1, z] = BisectorLinePoint.CalculateCoordinates(P0G, P1G, externalInternalDiameters.Da2)[0, z];
                outParameters.GearBottomArc[1, z] = BisectorLinePoint.CalculateCoordinates(P11G, P12G, externalInternalDiameters.Df2)[0, z];
            }

            // The engaged pinion angle divided by the pinion step angle. For example, an end of
            // 0.5 rad, a start of 0.1 rad and a step of 0.314 rad give about 1.27.
            outParameters.SectionOverlap = (outParameters.EndAnglePinion - outParameters.StartAnglePinion) / gearingParameter.StepAnglePinion;
            // Adds the magnitude of the active pinion profile rotation to the engaged angle before
            // dividing by the step. With the numbers above and an active angle of -0.1 rad, this
            // gives (0.1 + 0.4) / 0.314, or about 1.59.
            outParameters.GeneralOverlap = (System.Math.Abs(profileRotationAngle.PinionAngleActive) + (outParameters.EndAnglePinion - outParameters.StartAnglePinion)) / gearingParameter.StepAnglePinion;
            Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, externalInternalDiameters.Da1 / 2);
            Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, externalInternalDiameters.Da1 / 2);
            Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, 0, externalInternalDiameters.Da1 / 2);
            Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, 0, externalInternalDiameters.Da1 / 2);
            // The tip thickness (a length) is divided by the module to give its coefficient; the
            // pinion is always passed as external, while the gear uses the actual gearing type.
            outParameters.PinionTopThicknessCoefficient = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, externalInternalDiameters.Da1, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / estimatedParameters.Module;
            // With a tip thickness of 2.5 and a module of 5, the coefficient is 0.5. The gear call
            // also passes its own pitch diameter, teeth number, offset and tip diameter.
            outParameters.GearTopThicknessCoefficient = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, gearingType, AnalysisType.Gear, Data.GeometricCalculationStandard) / estimatedParameters.Module;
            // Curves that no pass could make finite, after all 1000 passes, are returned as they
            // stand.
            return outParameters;
            
        }
    }
}
