/*
 * Builds position-by-section tables of contact-line length, load, contact stress, bending stress,
 * sliding velocity and sliding coefficient for a cylindrical gear pair. The work runs only when
 * plots or offset optimisation are requested. The active line of action between the two border
 * points is split into GearingPositionCount positions, and the face width into EndSectionsCount
 * sections. For each position and section, IntersectionEvolGLine.CalcInt finds the contact point
 * of the main tooth pair and of neighbouring pairs. Those contact radii then feed, in order,
 * contact-line increments, load shares, per-interval forces, stresses and velocities. A radius of
 * zero marks "no contact here", and the stress and sliding tables keep time in column 0 and the
 * value in column 1.
 */
using System;
using System.Windows;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    using TFlex.Gears.Plugin;
    /// <summary>
    /// Геометрия. Расчет
    /// </summary>
    internal partial class GeometryCalculation
    {
        /// <summary>
        /// Takes the precomputed geometry, load and profile data. Unless CalcOptions.ComputePlots
        /// or OffsetOptimisation.ComputeOffset is set, it returns a newly constructed Strength with
        /// none of the arrays below assigned.
        /// </summary>
        private Strength CalculateStrength(GearingBorders gearingBorders,
        InputParameresStrength inpParam, ProfileRotationAngle profileRotationAngle, Diameters diameters, TypeModelData typeModelData, EstimatedParameters estimatedParameters, EvolInputData ped, TFlex.Gears.GeneralUtils.Type gearingType, ExternalInternalDiameters externalInternalDiameters, OutParameters outParameters, GearingParameters gearingParameter, DomainDefinition domainDefinition, PowerCharacteristics powerCharacteristics, MinimumThrohoid minimumThrohoid)
        {
            Strength resultCalculation = new Strength();
            if (CalcOptions.ComputePlots || OffsetOptimisation.ComputeOffset)
            {
                double z;
                // z is the number of tooth pairs tracked at once. It is one in OnlyOneTooth mode;
                // otherwise it is the absolute total overlap rounded up, so an overlap of 1.4
                // gives z = 2 and exactly 2.0 also gives 2.
                if (Data.TypeCalculationSpurGearContact == TFlex.Gears.Plugin.TypeCalculationSpurGearContact.OnlyOneTooth)
                {
                    z = 1;
                }
                else
                {
                    z = Math.Ceiling(Math.Abs(outParameters.GeneralOverlap));
                }
                // Positions run from 0 to differenceX inclusive, giving differenceX + 1 points on
                // the line of action. Sections run from 0 to divisionZ inclusive, so arrays sized
                // divisionZ hold the intervals between adjacent sections, while arrays sized
                // divisionZ + 1 hold the sections themselves.
                int differenceX = Data.OperatingCharacteristics.GearingPositionCount - 1;
                int divisionZ = Data.OperatingCharacteristics.EndSectionsCount;

                int selectedGearingPosition = Data.OperatingCharacteristics.SelectedGearingPosition;
                int selectedEndSection = Data.OperatingCharacteristics.SelectedEndSection;
                resultCalculation.ConactStressPinion = new double[differenceX + 1, 2, divisionZ];
                resultCalculation.ConactStressGear = new double[differenceX + 1, 2, divisionZ];
                // For each position, the second index of ХDataArray holds: 0 the pinion rotation
                // angle, 1 the time, 2 the x of the main contact point, and 3 the distance from
                // the first border point.
                resultCalculation.ХDataArray = new double[differenceX + 1, 4, divisionZ + 1];
                resultCalculation.ExtremumConactStressPinion = new double[1, 4, divisionZ];
                resultCalculation.ExtremumConactStressGear = new double[1, 4, divisionZ];
                resultCalculation.MaxExtremumConactStressPinion = new double[4];
                resultCalculation.MaxExtremumConactStressGear = new double[4];
                // Slot 0 of the pair dimension is the main pair. Slots 1 to z−1 are pairs advanced
                // by whole pinion pitches, and slots z to 2z−2 are pairs set back; with z = 2 that
                // gives three slots: main, one ahead, one behind.
                int differenceStepCount = 1 + 2 * ((int)z - 1);
                resultCalculation.PinionGeringRadius = new double[differenceX + 1, differenceStepCount, divisionZ + 1];
                resultCalculation.GearGeringRadius = new double[differenceX + 1, differenceStepCount, divisionZ + 1];
                resultCalculation.LengthContactLine = new double[differenceX + 1, 2];
                resultCalculation.XCoordinateGearingPoint = new double[differenceX + 1, differenceStepCount, divisionZ + 1];
                resultCalculation.YCoordinateGearingPoint = new double[differenceX + 1, differenceStepCount, divisionZ + 1];
                double x, y, x1, y1, d, d1, x11, x12, x13, y13, angle;
                double[] pointData = new double[differenceX + 1];

                double[,] outvar;
                // Interval-sized work arrays. conatctLineLengthStart receives contact-line
                // increments, conatctLineLength the mid-interval pinion radius, geringPointY the
                // mid-interval gear radius, forceContactDiameterMore the mid-interval x
                // coordinate, and forceContactDiameter the force per interval.
                double[,,] conatctLineLengthStart = new double[differenceX + 1, differenceStepCount, divisionZ];
                double[,,] conatctLineLength = new double[differenceX + 1, differenceStepCount, divisionZ];
                double[,,] coefficientArr = new double[differenceX + 1, differenceStepCount, divisionZ];
                double[,,] torqueDistributionFactor = new double[differenceX + 1, differenceStepCount, divisionZ];
                double[,,] forceContactDiameter = new double[differenceX + 1, differenceStepCount, divisionZ];
                double[,,] geringPointY = new double[differenceX + 1, differenceStepCount, divisionZ];
                // Section-sized contact-point coordinates, set to zero where the point falls
                // outside the active span. They are copied into the result at the very end.
                double[,,] geringPointXTo = new double[differenceX + 1, differenceStepCount, divisionZ + 1];
                double[,,] geringPointYTo = new double[differenceX + 1, differenceStepCount, divisionZ + 1];
                double[,,] forceContactDiameterMore = new double[differenceX + 1, differenceStepCount, divisionZ];
                double torque, cycleFrequencyIn;
                // The condition is true for any LoadObject other than ByGear. In that case the
                // given torque and rate are used directly.
                if (Data.OperatingCharacteristics.LoadObject == LoadObjectType.ByGear ? false : true)
                {
                    torque = powerCharacteristics.Torque;
                    cycleFrequencyIn = powerCharacteristics.RevolutionSec;
                }
                else
                {
                    // Tangential force times half the pitch diameter, scaled by 1/1000 like
                    // normalSectionModul below. For example, a force of 2000 with a diameter of 50
                    // gives 2000·50/2000 = 50.
                    torque = powerCharacteristics.CircumferentialTransverseForce * diameters.PinionPitchDiameter / 2000;
                    // The rate is multiplied by the ratio. Time below is a pinion angle divided by
                    // this rate, so 10 with a ratio of 2.5 becomes 25.
                    cycleFrequencyIn = powerCharacteristics.RevolutionSec * typeModelData.Ratio;
                }

                // With a PinionAngle of 0.2 rad and ten sections, each section turns a further
                // 0.02 rad, so section k is offset by 0.02·k.
                double stepAngle = profileRotationAngle.PinionAngle / divisionZ; //шаг угла поворота профилей

                // Face width per section. For a chevron, only half of the width left after the
                // groove is split: a width of 100, a groove of 20 and 10 sections give 0.5·80/10 =
                // 4.
                double stepValue = typeModelData.WorkPinionDepth / divisionZ;
                if (Data.ChevronInput.HasChevron == true)
                {
                    stepValue = 0.5 * (typeModelData.WorkPinionDepth - (double)Data.ChevronInput.Pinion.GrooveDepth) / divisionZ;
                }
                double stepValueGear = typeModelData.WorkGearDepth / divisionZ;
                if (Data.ChevronInput.HasChevron == true)
                {
                    stepValueGear = 0.5 * (typeModelData.WorkGearDepth - (double)Data.ChevronInput.Gear.GrooveDepth) / divisionZ;
                }
                // Spacing in x between adjacent positions. For example, borders at x = −3 and x =
                // 5 with differenceX = 8 give 1.
                double selectedEndSectionSpeed = (gearingBorders.SecondPoint[0, 0] - gearingBorders.FirstPoint[0, 0]) / differenceX; //шаг 
                // One millionth of the border span in x. It is the tolerance used when deciding
                // whether an intersection still lies on the active line.
                double selectedGearingPositionSpeed = (gearingBorders.SecondPoint[0, 0] - gearingBorders.FirstPoint[0, 0]) / 1000000;
                resultCalculation.ExtremumContactLine = new double[1, 2];

                // Starts the minimum-length search at a value any real total length falls below.
                resultCalculation.ExtremumContactLine[0, 1] = 10000000000.000;
                resultCalculation.BendingStressPinion = new double[differenceX + 1, 2, divisionZ];
                resultCalculation.BendingStressGear = new double[differenceX + 1, 2, divisionZ];
                resultCalculation.ExtremumBendingStressPinion = new double[1, 4, divisionZ];
                resultCalculation.ExtremumBendingStressGear = new double[1, 4, divisionZ];
                resultCalculation.MaxExtremumBendingStressPinion = new double[4];
                resultCalculation.MaxExtremumBendingStressGear = new double[4];
                resultCalculation.SlippingVelocity = new double[differenceX + 1, 2, divisionZ];
                resultCalculation.ExtremumSlippingVelocity = new double[1, 4, divisionZ];
                resultCalculation.SlippingCoefficientPinion = new double[differenceX + 1, 2, divisionZ];
                resultCalculation.SlippingCoefficientGear = new double[differenceX + 1, 2, divisionZ];

                double[,] tempSlippingVelocityMin = new double[1, 2];


                // Same sentinel for the minimum-sliding-velocity search. Column 1 will hold the
                // position index where that minimum occurs.
                tempSlippingVelocityMin[0, 0] = 10000000000.000;
                resultCalculation.ExtremumSlippingCoefficientPinion = new double[1, 4, divisionZ];
                resultCalculation.ExtremumSlippingCoefficientGear = new double[1, 4, divisionZ];
                // Length scale applied to radii and widths before the force and bending formulas.
                // normalStrengthMpa then divides the bending result by a million.
                double normalSectionModul = 0.001;
                double normalStrengthMpa = 1000000;
                // Slope of the ray from the origin to the first border point. It is compared with
                // each position's slope to get the angle between the two rays.
                double gP = (gearingBorders.FirstPoint[0, 1] / gearingBorders.FirstPoint[0, 0]);
                double g = 0;
                // Определение длины контактной линии, удельной окружной силы, коэффициента торцевого перекрытия
                for (int k = 0; k <= divisionZ; k++)
                {
                    // Sections form the outer loop, so section 0 of every position is complete
                    // before any later section reads ХDataArray[i, 0, 0] for its time.
                    for (int i = 0; i <= differenceX; i++)
                    {
                        // The last position is set to the second border point itself rather than
                        // first point plus differenceX steps, so rounding cannot leave it short of
                        // the border.
                        if (i == differenceX)
                        {
                            x = gearingBorders.SecondPoint[0, 0];
                            y = gearingBorders.SecondPoint[0, 1];
                        }
                        else
                        {
                            x = gearingBorders.FirstPoint[0, 0] + selectedEndSectionSpeed * i;
                            // Other positions lie on the straight line through (0, half working
                            // diameter) with slope tan(GearingAngle).
                            y = Math.Tan(gearingBorders.GearingAngle) * x + gearingBorders.PinionWorkingDiameter / 2;

                        }
                        // Keeps the slope y / x finite below.
                        if (x == 0)
                        {
                            x = 0.0000000001;
                        }
                        // Distance from the origin, which serves as the pinion centre. The gear
                        // centre is at (0, CentralDistance), as the gear-radius formulas below
                        // show.
                        d1 = Math.Sqrt(x * x + y * y);
                        d = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y - gearingBorders.CentralDistance, 2));
                        // The tooth thickness at a radius, divided by that radius, gives an angle.
                        // Half the difference between that angle at FirstRadius and at the current
                        // radius d1 is added to the ray angle.
                        double angleright = (
                             AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                                diameters.PinionPitchDiameter,
                                typeModelData.PinionTeethNumber,
                                typeModelData.OffsetFirstObj,
                                2 * gearingBorders.FirstRadius,
                                TFlex.Gears.GeneralUtils.Type.External,
                                TFlex.Gears.Plugin.AnalysisType.Pinion,
                                Data.GeometricCalculationStandard) / gearingBorders.FirstRadius -
                            AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                                diameters.PinionPitchDiameter,
                                typeModelData.PinionTeethNumber,
                                typeModelData.OffsetFirstObj,
                                2 * d1,
                                TFlex.Gears.GeneralUtils.Type.External,
                                TFlex.Gears.Plugin.AnalysisType.Pinion,
                                Data.GeometricCalculationStandard) / d1)
                            / 2;
                        g = y / x;
                        // Position 0 starts at the first border point's x, so its ray angle is
                        // taken as zero. Elsewhere the angle between the two rays comes from tan θ
                        // = |(g − gP)/(1 + g·gP)|; slopes of 2 and 1 give atan(1/3) ≈ 0.32 rad.
                        if (i == 0)
                        {
                            angle = 0;
                        }
                        else
                        {
                            angle = Math.Atan(Math.Abs((g - gP) / (1 + g * gP)));
                        }
                        // pointData gets this angle for each position and is rewritten on every
                        // section pass.
                        double angleLine = angle + angleright;
                        pointData[i] = angleLine;

                        // Straight-line distance from the first border point to the current point,
                        // stored in column 3.
                        double outMinPont = (Math.Sqrt(Math.Pow(gearingBorders.FirstPoint[0, 0] - x, 2) + Math.Pow(gearingBorders.FirstPoint[0, 1] - y, 2)));
                        // Column 0 holds angleLine only until it is replaced below by the angle
                        // that includes the section twist.
                        resultCalculation.ХDataArray[i, 0, k] = angleLine;
                        resultCalculation.ХDataArray[i, 3, k] = outMinPont;
                        TFlex.Gears.Plugin.TypeCalculationPlot typeC = Data.TypeCalculationPlot;
                        TypeSectionCalculation typeS;
                        // Section 0 is passed to the intersection routine as General; every later
                        // section is passed as Secondary.
                        if (k == 0)
                        {
                            typeS = TypeSectionCalculation.General;
                        }
                        else
                        {
                            typeS = TypeSectionCalculation.Secondary;
                        }
                        // The pinion is turned by the start angle plus the section twist plus this
                        // position's angle. The last argument is the mean of Da1/2 and
                        // RadiusIntersectionETPinion.Evol.
                        outvar = IntersectionEvolGLine.CalcInt(ped, gearingType, domainDefinition, typeS, typeC, outParameters.StartAnglePinion + stepAngle * k + angleLine, gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter, (externalInternalDiameters.Da1 / 2 + domainDefinition.RadiusIntersectionETPinion.Evol) / 2);
                        //значения координат рабочей точки зацеплениия для обоих шестерен
                        x1 = outvar[0, 0];
                        y1 = outvar[0, 1];
                        double angleS = angleLine;


                        // A contact point within tolerance of the border span counts as contact:
                        // its radii from both centres and its coordinates are kept. Otherwise
                        // radii and coordinates are written as zero, the marker the later passes
                        // test.
                        if (x1 - selectedGearingPositionSpeed <= gearingBorders.SecondPoint[0, 0] && x1 + selectedGearingPositionSpeed >= gearingBorders.FirstPoint[0, 0])
                        {
                            x11 = Math.Sqrt(Math.Pow(x1, 2) + Math.Pow(y1, 2));
                            x12 = Math.Sqrt(Math.Pow(x1, 2) + Math.Pow(y1 - gearingBorders.CentralDistance, 2));

                            angle = angleS + stepAngle * k;

                            geringPointXTo[i, 0, k] = x1;
                            geringPointYTo[i, 0, k] = y1;
                        }
                        else
                        {
                            x11 = 0;
                            x12 = 0;

                            angle = angleS + stepAngle * k;

                            geringPointXTo[i, 0, k] = 0;
                            geringPointYTo[i, 0, k] = 0;

                        }

                        // Column 0 ends as the ray angle plus thickness correction plus section
                        // twist. For example, 0.15 rad at section 3 with a 0.02 rad step gives
                        // 0.21.
                        resultCalculation.ХDataArray[i, 0, k] = angle;
                        resultCalculation.PinionGeringRadius[i, 0, k] = x11;
                        resultCalculation.GearGeringRadius[i, 0, k] = x12;
                        // Time uses section 0's angle for every section, so all sections of one
                        // position share a single time. It is angle / 2π / rate: 0.1 rad at a rate
                        // of 25 gives about 0.00064.
                        resultCalculation.ХDataArray[i, 1, k] = resultCalculation.ХDataArray[i, 0, 0] / (2 * Math.PI) / cycleFrequencyIn;//анализ — время
                        // Column 2 keeps the intersection x even when it fell outside the span and
                        // the radii were zeroed.
                        resultCalculation.ХDataArray[i, 2, k] = x1;

                        // Pairs ahead of the main pair. The pinion angle is advanced by j pitches
                        // (StepAnglePinion), intersected the same way, and stored in slot j. The
                        // loop runs z − 1 times, so not at all when z = 1.
                        for (int j = 1; j <= z - 1; j++)
                        {
                            double[,] outvarG = IntersectionEvolGLine.CalcInt(ped, gearingType, domainDefinition, TypeSectionCalculation.Secondary, typeC, outParameters.StartAnglePinion + gearingParameter.StepAnglePinion * j + stepAngle * k + angleS, gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter, (externalInternalDiameters.Da1 / 2 + domainDefinition.RadiusIntersectionETPinion.Evol) / 2);
                            //значения координат рабочей точки зацеплениия для обоих шестерен
                            double x21 = outvarG[0, 0];
                            double y21 = outvarG[0, 1];
                            // Same in-span test and zero marker as for the main pair.
                            if (x21 - selectedGearingPositionSpeed <= gearingBorders.SecondPoint[0, 0] && x21 + selectedGearingPositionSpeed >= gearingBorders.FirstPoint[0, 0])
                            {
                                x13 = Math.Sqrt(Math.Pow(x21, 2) + Math.Pow(y21, 2));
                                y13 = Math.Sqrt(Math.Pow(x21, 2) + Math.Pow(y21 - gearingBorders.CentralDistance, 2));

                                geringPointXTo[i, j, k] = x21;
                                geringPointYTo[i, j, k] = y21;
                            }
                            else
                            {
                                x13 = 0;
                                y13 = 0;

                                geringPointXTo[i, j, k] = 0;
                                geringPointYTo[i, j, k] = 0;
                            }
                            resultCalculation.PinionGeringRadius[i, j, k] = x13;
                            resultCalculation.GearGeringRadius[i, j, k] = y13;
                        }

                        // Pairs behind the main pair. The angle is reduced by l pitches and the
                        // result goes to slot l + z − 1, so with z = 3, slots 3 and 4 hold the
                        // pairs one and two pitches back.
                        for (int l = 1; l <= z - 1; l++)
                        {
                            double[,] outvarGG = IntersectionEvolGLine.CalcInt(ped, gearingType, domainDefinition, TypeSectionCalculation.Secondary, typeC, outParameters.StartAnglePinion - gearingParameter.StepAnglePinion * l + stepAngle * k + angleS, gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter, (externalInternalDiameters.Da1 / 2 + domainDefinition.RadiusIntersectionETPinion.Evol) / 2);
                            //значения координат рабочей точки зацеплениия для обоих шестерен
                            double v11 = outvarGG[0, 0];
                            double v21 = outvarGG[0, 1];
                            if (v11 - selectedGearingPositionSpeed <= gearingBorders.SecondPoint[0, 0] && v11 + selectedGearingPositionSpeed >= gearingBorders.FirstPoint[0, 0])
                            {
                                x13 = Math.Sqrt(Math.Pow(v11, 2) + Math.Pow(v21, 2));
                                y13 = Math.Sqrt(Math.Pow(v11, 2) + Math.Pow(v21 - gearingBorders.CentralDistance, 2));

                                geringPointXTo[i, l + (int)z - 1, k] = v11;
                                geringPointYTo[i, l + (int)z - 1, k] = v21;
                            }
                            else
                            {
                                x13 = 0;
                                y13 = 0;

                                geringPointXTo[i, l + (int)z - 1, k] = 0;
                                geringPointYTo[i, l + (int)z - 1, k] = 0;
                            }
                            resultCalculation.PinionGeringRadius[i, l + (int)z - 1, k] = x13;
                            resultCalculation.GearGeringRadius[i, l + (int)z - 1, k] = y13;
                        }
                    }
                }
                int maxElementCount = differenceStepCount;
                double coefordercontram = 1, coefordercontetal = 1;
                // A chevron has two halves, so contact-line increments and the slice width given
                // to the bending formula are doubled for both wheels.
                if (Data.ChevronInput.HasChevron == true)
                {
                    coefordercontram = 2;
                    coefordercontetal = 2;
                }
                for (int i = 0; i < resultCalculation.PinionGeringRadius.GetLength(0); i++)
                {
                    for (int j = 0; j < resultCalculation.PinionGeringRadius.GetLength(1); j++)
                    {
                        for (int h = 0; h < resultCalculation.PinionGeringRadius.GetLength(2) - 1; h++)
                        {

                            // For the interval between sections h and h+1: if exactly one end has
                            // contact, the increment uses that end's radius; otherwise it uses the
                            // mean radius. When both ends are zero, the mean of zero is passed on.
                            // Each increment is scaled by the chevron factor and by ContactQuality
                            // as a percentage, so 80 gives 0.8.
                            if (resultCalculation.PinionGeringRadius[i, j, h] == 0 && resultCalculation.PinionGeringRadius[i, j, h + 1] != 0)
                            {
                                conatctLineLengthStart[i, j, h] = ContactLine.CalculateDL(estimatedParameters, diameters, resultCalculation.PinionGeringRadius[i, j, h + 1], stepValue) * coefordercontram * (Data.OperatingCharacteristics.ContactQuality / 100.00);
                            }
                            else if (resultCalculation.PinionGeringRadius[i, j, h] != 0 && resultCalculation.PinionGeringRadius[i, j, h + 1] == 0)
                            {
                                conatctLineLengthStart[i, j, h] = ContactLine.CalculateDL(estimatedParameters, diameters, resultCalculation.PinionGeringRadius[i, j, h], stepValue) * coefordercontram * (Data.OperatingCharacteristics.ContactQuality / 100.00);
                            }
                            else
                            {
                                conatctLineLengthStart[i, j, h] = ContactLine.CalculateDL(estimatedParameters, diameters, (resultCalculation.PinionGeringRadius[i, j, h] + resultCalculation.PinionGeringRadius[i, j, h + 1]) / 2, stepValue) * coefordercontram * (Data.OperatingCharacteristics.ContactQuality / 100.00);

                            }
                        }
                    }
                }

                // For each position, the increments are summed over all intervals of each pair
                // slot and then over all slots, giving the total contact-line length at that
                // position.
                for (int g3 = 0; g3 <= differenceX; g3++)
                {
                    double[] conLineArr = new double[maxElementCount];
                    double[] conLineArrTemp = new double[maxElementCount];
                    for (int j = 0; j < maxElementCount; j++)
                    {
                        double[] armX = new double[divisionZ];
                        // armX is a running sum over intervals whose last entry is the slot total;
                        // increments of 1, 2 and 3 give 1, 3, 6 and a total of 6. It needs
                        // divisionZ of at least one.
                        armX[0] = conatctLineLengthStart[g3, j, 0];
                        for (int k = 1; k <= divisionZ - 1; k++)
                        {
                            armX[0] = conatctLineLengthStart[g3, j, 0];
                            armX[k] = conatctLineLengthStart[g3, j, k] + armX[k - 1];

                        }
                        conLineArrTemp[j] = armX[divisionZ - 1];
                    }
                    // conLineArr runs the same way over pair slots; its last entry is the position
                    // total.
                    conLineArr[0] = conLineArrTemp[0];
                    for (int j = 1; j < maxElementCount; j++)
                    {
                        conLineArr[j] = conLineArr[j - 1] + conLineArrTemp[j];
                    }
                    resultCalculation.LengthContactLine[g3, 1] = conLineArr[maxElementCount - 1];//длина контактной линии
                    // Column 0 holds the position's time, taken from section 0.
                    resultCalculation.LengthContactLine[g3, 0] = resultCalculation.ХDataArray[g3, 1, 0];
                    // Keeps the shortest total and the time at which it occurs.
                    if (resultCalculation.ExtremumContactLine[0, 1] > resultCalculation.LengthContactLine[g3, 1])
                    {
                        resultCalculation.ExtremumContactLine[0, 1] = resultCalculation.LengthContactLine[g3, 1];
                        resultCalculation.ExtremumContactLine[0, 0] = resultCalculation.ХDataArray[g3, 1, 0];
                    }
                }
                for (int i = 0; i < conatctLineLengthStart.GetLength(0); i++)
                {
                    for (int j = 0; j < conatctLineLengthStart.GetLength(1); j++)
                    {
                        for (int k = 0; k < conatctLineLengthStart.GetLength(2); k++)
                        {
                            // Share of the position's total carried by each interval. The quality
                            // factor is divided out of the numerator but remains in the total, so
                            // the shares of one position sum to 100 / ContactQuality: 1.25 for a
                            // quality of 80.
                            coefficientArr[i, j, k] = conatctLineLengthStart[i, j, k] / (Data.OperatingCharacteristics.ContactQuality / 100.00) / resultCalculation.LengthContactLine[i, 1];

                        }
                    }
                }
                for (int i = 0; i < resultCalculation.PinionGeringRadius.GetLength(0); i++)
                {
                    for (int j = 0; j < resultCalculation.PinionGeringRadius.GetLength(1); j++)
                    {
                        for (int h = 0; h < resultCalculation.PinionGeringRadius.GetLength(2) - 1; h++)
                        {
                            // The same one-end-or-mean rule gives the mid-interval pinion radius
                            // and x coordinate used as the load point. An interval with no contact
                            // at either end gets zero.
                            if (resultCalculation.PinionGeringRadius[i, j, h] == 0 && resultCalculation.PinionGeringRadius[i, j, h + 1] != 0)
                            {
                                conatctLineLength[i, j, h] = resultCalculation.PinionGeringRadius[i, j, h + 1];
                                forceContactDiameterMore[i, j, h] = geringPointXTo[i, j, h + 1];
                            }
                            else if (resultCalculation.PinionGeringRadius[i, j, h] != 0 && resultCalculation.PinionGeringRadius[i, j, h + 1] == 0)
                            {
                                conatctLineLength[i, j, h] = resultCalculation.PinionGeringRadius[i, j, h];
                                forceContactDiameterMore[i, j, h] = geringPointXTo[i, j, h];

                            }
                            else
                            {
                                conatctLineLength[i, j, h] = (resultCalculation.PinionGeringRadius[i, j, h] + resultCalculation.PinionGeringRadius[i, j, h + 1]) / 2;
                                forceContactDiameterMore[i, j, h] = (geringPointXTo[i, j, h] + geringPointXTo[i, j, h + 1]) / 2;

                            }
                        }
                    }
                }

                for (int i = 0; i < resultCalculation.GearGeringRadius.GetLength(0); i++)
                {
                    for (int j = 0; j < resultCalculation.GearGeringRadius.GetLength(1); j++)
                    {
                        for (int h = 0; h < resultCalculation.GearGeringRadius.GetLength(2) - 1; h++)
                        {
                            // Same rule for the mid-interval gear radius, which is later used for
                            // the gear's stress and velocity.
                            if (resultCalculation.GearGeringRadius[i, j, h] == 0 && resultCalculation.GearGeringRadius[i, j, h + 1] != 0)
                            {
                                geringPointY[i, j, h] = resultCalculation.GearGeringRadius[i, j, h + 1];
                            }
                            else if (resultCalculation.GearGeringRadius[i, j, h] != 0 && resultCalculation.GearGeringRadius[i, j, h + 1] == 0)
                            {
                                geringPointY[i, j, h] = resultCalculation.GearGeringRadius[i, j, h];

                            }
                            else
                            {
                                geringPointY[i, j, h] = (resultCalculation.GearGeringRadius[i, j, h] + resultCalculation.GearGeringRadius[i, j, h + 1]) / 2;
                            }
                        }
                    }
                }
                for (int i = 0; i < conatctLineLength.GetLength(0); i++)
                {
                    for (int j = 0; j < conatctLineLength.GetLength(1); j++)
                    {
                        for (int k = 0; k < conatctLineLength.GetLength(2); k++)
                        {
                            // Only intervals with a nonzero pinion radius get a force: torque over
                            // the scaled radius, times the interval's share, times the projection
                            // coefficient at that radius and x. Torque 50, radius 25 and share 0.1
                            // give 50/0.025·0.1 = 200 before the coefficient.
                            if (conatctLineLength[i, j, k] != 0)
                            {
                                forceContactDiameter[i, j, k] = torque / (conatctLineLength[i, j, k] * normalSectionModul) * coefficientArr[i, j, k] * CoefficientPorjectionFroce.CalculateCoeff(estimatedParameters,
                                    gearingBorders, TFlex.Gears.Plugin.AnalysisType.Pinion, conatctLineLength[i, j, k], forceContactDiameterMore[i, j, k]);
                            }
                            else
                            {
                                forceContactDiameter[i, j, k] = 0;
                            }
                        }
                    }
                }
                // Contact stress uses only the main pair (slot 0). The contact test reads the
                // section-k radii, while the stress uses the interval-k mid values.
                for (int i = 0; i < conatctLineLength.GetLength(0); i++)
                {
                    for (int k = 0; k < conatctLineLength.GetLength(2); k++)
                    {
                        resultCalculation.ConactStressPinion[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                        resultCalculation.ConactStressGear[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                        if (resultCalculation.PinionGeringRadius[i, 0, k] != 0 && resultCalculation.GearGeringRadius[i, 0, k] != 0)
                        {
                            // The pinion and gear entries come from identical calls, so both
                            // tables hold equal values.
                            resultCalculation.ConactStressPinion[i, 1, k] = ContactStress.CalculateContactStress(gearingType, inpParam, conatctLineLength[i, 0, k], geringPointY[i, 0, k], forceContactDiameter[i, 0, k]);
                            resultCalculation.ConactStressGear[i, 1, k] = ContactStress.CalculateContactStress(gearingType, inpParam, conatctLineLength[i, 0, k], geringPointY[i, 0, k], forceContactDiameter[i, 0, k]);
                        }
                        else
                        {
                            resultCalculation.ConactStressPinion[i, 1, k] = 0;
                            resultCalculation.ConactStressGear[i, 1, k] = 0;
                        }
                        // Per-section maximum over positions, starting from the zeroed array, so a
                        // stress of zero or below never becomes the extremum. Entry 0 holds time,
                        // 1 the value, 2 the position index and 3 the section index.
                        if (resultCalculation.ConactStressPinion[i, 1, k] > resultCalculation.ExtremumConactStressPinion[0, 1, k])
                        {
                            resultCalculation.ExtremumConactStressPinion[0, 1, k] = resultCalculation.ConactStressPinion[i, 1, k];
                            resultCalculation.ExtremumConactStressPinion[0, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.ExtremumConactStressPinion[0, 2, k] = i;
                            resultCalculation.ExtremumConactStressPinion[0, 3, k] = k;
                        }

                        if (resultCalculation.ConactStressGear[i, 1, k] > resultCalculation.ExtremumConactStressGear[0, 1, k])
                        {
                            resultCalculation.ExtremumConactStressGear[0, 1, k] = resultCalculation.ConactStressGear[i, 1, k];
                            resultCalculation.ExtremumConactStressGear[0, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.ExtremumConactStressGear[0, 2, k] = i;
                            resultCalculation.ExtremumConactStressGear[0, 3, k] = k;
                        }
                    }
                }

                // Reduces the per-section maxima to one overall maximum: [0] time, [1] value, [2]
                // position index, [3] section index. The strict comparison keeps the first section
                // that reaches the top value.
                for (int k = 0; k < resultCalculation.ExtremumConactStressPinion.GetLength(2); k++)
                {
                    if (resultCalculation.MaxExtremumConactStressPinion[1] < resultCalculation.ExtremumConactStressPinion[0, 1, k])
                    {

                        resultCalculation.MaxExtremumConactStressPinion[1] = resultCalculation.ExtremumConactStressPinion[0, 1, k];
                        resultCalculation.MaxExtremumConactStressPinion[0] = resultCalculation.ExtremumConactStressPinion[0, 0, k];
                        resultCalculation.MaxExtremumConactStressPinion[2] = resultCalculation.ExtremumConactStressPinion[0, 2, k];
                        resultCalculation.MaxExtremumConactStressPinion[3] = k;
                    }
                    if (resultCalculation.MaxExtremumConactStressGear[1] < resultCalculation.ExtremumConactStressGear[0, 1, k])
                    {

                        resultCalculation.MaxExtremumConactStressGear[1] = resultCalculation.ExtremumConactStressGear[0, 1, k];
                        resultCalculation.MaxExtremumConactStressGear[0] = resultCalculation.ExtremumConactStressGear[0, 0, k];
                        resultCalculation.MaxExtremumConactStressGear[2] = resultCalculation.ExtremumConactStressGear[0, 2, k];
                        resultCalculation.MaxExtremumConactStressGear[3] = k;
                    }
                }
                // Bending inputs for each wheel: critical radius and minimum transverse section.
                // The section is multiplied by the cosine of the angle AngleOnDiameter returns for
                // that critical radius.
                double beginrho = minimumThrohoid.MinTranceverseSection.Pinion;
                double gearrho = minimumThrohoid.MinTranceverseSection.Gear;

                double beginradius = minimumThrohoid.CriticalRadius.Pinion;
                double gearradius = minimumThrohoid.CriticalRadius.Gear;
                double beginroh = beginrho * Math.Cos(AngleOnDiameter.CalculateAngle(estimatedParameters, diameters, beginradius));
                double gearroh = gearrho * Math.Cos(AngleOnDiameter.CalculateAngle(estimatedParameters, diameters, gearradius));
                for (int i = 0; i < conatctLineLength.GetLength(0); i++)
                {
                    for (int k = 0; k < conatctLineLength.GetLength(2); k++)
                    {
                        // Radii, section and width are scaled by 0.001 on the way in, and the
                        // result is divided by a million. Both wheels use the same interval force;
                        // the pinion uses its mid radius and stepValue, the gear its mid radius
                        // and stepValueGear, both times the chevron factor.
                        resultCalculation.BendingStressPinion[i, 1, k] = BendingStress.CalculateStress(gearingType, TFlex.Gears.Plugin.AnalysisType.Pinion, forceContactDiameter[i, 0, k],
                            beginradius * normalSectionModul, beginroh * normalSectionModul, stepValue * coefordercontram * normalSectionModul, gearingBorders.GearingAngle,
                            conatctLineLength[i, 0, k] * normalSectionModul) / normalStrengthMpa;

                        resultCalculation.BendingStressGear[i, 1, k] = BendingStress.CalculateStress(gearingType, TFlex.Gears.Plugin.AnalysisType.Gear, forceContactDiameter[i, 0, k],
                          gearradius * normalSectionModul, gearroh * normalSectionModul, stepValueGear * coefordercontetal * normalSectionModul, gearingBorders.GearingAngle,
                            geringPointY[i, 0, k] * normalSectionModul) / normalStrengthMpa;

                        // The time column is filled after the values, from the same position and
                        // section.
                        resultCalculation.BendingStressPinion[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                        resultCalculation.BendingStressGear[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];


                        // Per-section maximum using the same zero start and layout as the
                        // contact-stress extrema.
                        if (resultCalculation.BendingStressPinion[i, 1, k] > resultCalculation.ExtremumBendingStressPinion[0, 1, k])
                        {
                            resultCalculation.ExtremumBendingStressPinion[0, 1, k] = resultCalculation.BendingStressPinion[i, 1, k];
                            resultCalculation.ExtremumBendingStressPinion[0, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.ExtremumBendingStressPinion[0, 2, k] = i;
                            resultCalculation.ExtremumBendingStressPinion[0, 3, k] = k;
                        }

                        if (resultCalculation.BendingStressGear[i, 1, k] > resultCalculation.ExtremumBendingStressGear[0, 1, k])
                        {
                            resultCalculation.ExtremumBendingStressGear[0, 1, k] = resultCalculation.BendingStressGear[i, 1, k];
                            resultCalculation.ExtremumBendingStressGear[0, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.ExtremumBendingStressGear[0, 2, k] = i;
                            resultCalculation.ExtremumBendingStressGear[0, 3, k] = k;
                        }
                    }
                }

                // Overall maximum bending stress across sections, in the same four-entry layout as
                // the contact-stress maximum.
                for (int l = 0; l < resultCalculation.ExtremumBendingStressPinion.GetLength(2); l++)
                {
                    if (resultCalculation.MaxExtremumBendingStressPinion[1] < resultCalculation.ExtremumBendingStressPinion[0, 1, l])
                    {

                        resultCalculation.MaxExtremumBendingStressPinion[1] = resultCalculation.ExtremumBendingStressPinion[0, 1, l];
                        resultCalculation.MaxExtremumBendingStressPinion[0] = resultCalculation.ExtremumBendingStressPinion[0, 0, l];
                        resultCalculation.MaxExtremumBendingStressPinion[2] = resultCalculation.ExtremumBendingStressPinion[0, 2, l];
                        resultCalculation.MaxExtremumBendingStressPinion[3] = l;
                    }
                    if (resultCalculation.MaxExtremumBendingStressGear[1] < resultCalculation.ExtremumBendingStressGear[0, 1, l])
                    {

                        resultCalculation.MaxExtremumBendingStressGear[1] = resultCalculation.ExtremumBendingStressGear[0, 1, l];
                        resultCalculation.MaxExtremumBendingStressGear[0] = resultCalculation.ExtremumBendingStressGear[0, 0, l];
                        resultCalculation.MaxExtremumBendingStressGear[2] = resultCalculation.ExtremumBendingStressGear[0, 2, l];
                        resultCalculation.MaxExtremumBendingStressGear[3] = l;
                    }
                }
                double[,,] normal_velocity_pinion = new double[conatctLineLength.GetLength(0), 1, 1];
                double[,,] normal_velocity_gear = new double[conatctLineLength.GetLength(0), 1, 1];
                for (int i = 0; i < conatctLineLength.GetLength(0); i++)
                {
                    for (int k = 0; k < conatctLineLength.GetLength(2); k++)
                    {
                        normal_velocity_pinion[i, 0, 0] = NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, TFlex.Gears.Plugin.AnalysisType.Pinion, powerCharacteristics.Revolution, forceContactDiameterMore[i, 0, 0], conatctLineLength[i, 0, 0]);
                        normal_velocity_gear[i, 0, 0] = NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, TFlex.Gears.Plugin.AnalysisType.Gear, powerCharacteristics.Revolution, forceContactDiameterMore[i, 0, 0], geringPointY[i, 0, 0]);

                        // Sliding velocity is the absolute difference of the two NormalVelocity
                        // results at the same mid x, each computed with its own wheel's mid
                        // radius.
                        resultCalculation.SlippingVelocity[i, 1, k] = Math.Abs(NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, TFlex.Gears.Plugin.AnalysisType.Pinion, powerCharacteristics.Revolution, forceContactDiameterMore[i, 0, k], conatctLineLength[i, 0, k])
                            - NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, TFlex.Gears.Plugin.AnalysisType.Gear, powerCharacteristics.Revolution, forceContactDiameterMore[i, 0, k], geringPointY[i, 0, k]));

                        resultCalculation.SlippingVelocity[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];

                        // Per-section maximum sliding velocity over positions, in the same layout
                        // as the stress extrema.
                        if (resultCalculation.SlippingVelocity[i, 1, k] > resultCalculation.ExtremumSlippingVelocity[0, 1, k])
                        {
                            resultCalculation.ExtremumSlippingVelocity[0, 1, k] = resultCalculation.SlippingVelocity[i, 1, k];
                            resultCalculation.ExtremumSlippingVelocity[0, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.ExtremumSlippingVelocity[0, 2, k] = i;
                            resultCalculation.ExtremumSlippingVelocity[0, 3, k] = k;
                        }
                    }
                    // поиск минимальной скорости скольжения
                    if (resultCalculation.SlippingVelocity[i, 1, 0] < tempSlippingVelocityMin[0, 0])
                    {
                        // Only section 0 is scanned. The index found splits the positions between
                        // the forward and backward passes below; if no value falls under the
                        // sentinel, the index stays 0.
                        tempSlippingVelocityMin[0, 0] = resultCalculation.SlippingVelocity[i, 1, 0];
                        tempSlippingVelocityMin[0, 1] = i;
                    }
                }
                // Up to and including the minimum, each position is paired with the next one. The
                // guard skips the last position, which has no successor.
                for (int i = 0; i <= tempSlippingVelocityMin[0, 1]; i++)
                {
                    if (i < conatctLineLength.GetLength(0) - 1)
                    {
                        for (int k = 0; k < conatctLineLength.GetLength(2); k++)
                        {
                            // Both neighbouring radii must be positive. The coefficient is the
                            // sliding velocity divided by the chord between the two profile points
                            // that Evolventa.Coordinates gives for those radii, over the time
                            // step: 0.4 / (0.2 / 0.1) = 0.2.
                            if (conatctLineLength[i, 0, k] > 0 && conatctLineLength[i + 1, 0, k] > 0)
                            {
                                resultCalculation.SlippingCoefficientPinion[i, 1, k] = resultCalculation.SlippingVelocity[i, 1, k] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(
                                    ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Pinion, TypeRotation.Left, 0, conatctLineLength[i, 0, k])[0, 0] - Evolventa.Coordinates(ped, gearingType,
                                    TFlex.Gears.Plugin.AnalysisType.Pinion, TypeRotation.Left, 0, conatctLineLength[i + 1, 0, k])[0, 0], 2) + Math.Pow(Evolventa.Coordinates(ped, gearingType,
                                    TFlex.Gears.Plugin.AnalysisType.Pinion, TypeRotation.Left, 0, conatctLineLength[i, 0, k])[0, 1] - Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Pinion,
                                    TypeRotation.Left, 0, conatctLineLength[i + 1, 0, k])[0, 1], 2)) / (resultCalculation.ХDataArray[i + 1, 1, k] - resultCalculation.ХDataArray[i, 1, k]));
                            }
                            else
                            {
                                resultCalculation.SlippingCoefficientPinion[i, 1, k] = 0;
                            }
                            // Same forward rule for the gear, using its mid radii and the same
                            // time step.
                            if (geringPointY[i, 0, k] > 0 && geringPointY[i + 1, 0, k] > 0)
                            {
                                resultCalculation.SlippingCoefficientGear[i, 1, k] = resultCalculation.SlippingVelocity[i, 1, k] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Gear, TypeRotation.Left, 0, geringPointY[i, 0, k])[0, 0] - Evolventa.Coordinates(ped, gearingType,
                                    TFlex.Gears.Plugin.AnalysisType.Gear, TypeRotation.Left, 0, geringPointY[i + 1, 0, k])[0, 0], 2) + Math.Pow(Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Gear,
                                    TypeRotation.Left, 0, geringPointY[i, 0, k])[0, 1] - Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Gear, TypeRotation.Left,
                                    0, geringPointY[i + 1, 0, k])[0, 1], 2)) / (resultCalculation.ХDataArray[i + 1, 1, k] - resultCalculation.ХDataArray[i, 1, k]));
                            }
                            else
                            {
                                resultCalculation.SlippingCoefficientGear[i, 1, k] = 0;
                            }
                            // The time columns are written for every section of the positions this
                            // pass covers.
                            resultCalculation.SlippingCoefficientPinion[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.SlippingCoefficientGear[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                        }
                    }
                }
                // Past the minimum, each position is paired with the previous one, so index i − 1
                // is never below the minimum index.
                for (int i = (int)tempSlippingVelocityMin[0, 1] + 1; i < conatctLineLength.GetLength(0); i++)
                {
                    if (i < conatctLineLength.GetLength(0))
                    {
                        for (int k = 0; k < conatctLineLength.GetLength(2); k++)
                        {
                            // Backward version of the same chord-over-time rule, with the time
                            // step taken as this position minus the previous one.
                            if (conatctLineLength[i - 1, 0, k] > 0 && conatctLineLength[i, 0, k] > 0)
                            {
                                resultCalculation.SlippingCoefficientPinion[i, 1, k] = resultCalculation.SlippingVelocity[i, 1, k] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Pinion,
                                    TypeRotation.Left, 0, conatctLineLength[i - 1, 0, k])[0, 0] - Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Pinion,
                                    TypeRotation.Left, 0, conatctLineLength[i, 0, k])[0, 0], 2) + Math.Pow(Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Pinion, TypeRotation.Left,
                                    0, conatctLineLength[i - 1, 0, k])[0, 1] - Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Pinion, TypeRotation.Left,
                                    0, conatctLineLength[i, 0, k])[0, 1], 2)) / (resultCalculation.ХDataArray[i, 1, k] - resultCalculation.ХDataArray[i - 1, 1, k]));
                            }
                            else
                            {
                                resultCalculation.SlippingCoefficientPinion[i, 1, k] = 0;
                            }
                            if (geringPointY[i - 1, 0, k] > 0 && geringPointY[i, 0, k] > 0)
                            {
                                resultCalculation.SlippingCoefficientGear[i, 1, k] = resultCalculation.SlippingVelocity[i, 1, k] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Gear, TypeRotation.Left,
                                    0, geringPointY[i - 1, 0, k])[0, 0] - Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Gear, TypeRotation.Left,
                                    0, geringPointY[i, 0, k])[0, 0], 2) + Math.Pow(Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Gear, TypeRotation.Left,
                                    0, geringPointY[i - 1, 0, k])[0, 1] - Evolventa.Coordinates(ped, gearingType, TFlex.Gears.Plugin.AnalysisType.Gear, TypeRotation.Left,
                                    0, geringPointY[i, 0, k])[0, 1], 2)) / (resultCalculation.ХDataArray[i, 1, k] - resultCalculation.ХDataArray[i - 1, 1, k]));
                            }
                            else
                            {
                                resultCalculation.SlippingCoefficientGear[i, 1, k] = 0;
                            }
                            resultCalculation.SlippingCoefficientPinion[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.SlippingCoefficientGear[i, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                        }
                    }
                }

                // Per-section maximum of the sliding coefficients, in the same layout. A
                // coefficient of zero or below never replaces the zero start.
                for (int i = 0; i < resultCalculation.SlippingCoefficientPinion.GetLength(0); i++)
                {
                    for (int k = 0; k < resultCalculation.SlippingCoefficientPinion.GetLength(2); k++)
                    {
                        if (resultCalculation.ExtremumSlippingCoefficientPinion[0, 1, k] < resultCalculation.SlippingCoefficientPinion[i, 1, k])
                        {
                            resultCalculation.ExtremumSlippingCoefficientPinion[0, 1, k] = resultCalculation.SlippingCoefficientPinion[i, 1, k];
                            resultCalculation.ExtremumSlippingCoefficientPinion[0, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.ExtremumSlippingCoefficientPinion[0, 2, k] = i;
                            resultCalculation.ExtremumSlippingCoefficientPinion[0, 3, k] = k;
                        }
                        if (resultCalculation.ExtremumSlippingCoefficientGear[0, 1, k] < resultCalculation.SlippingCoefficientGear[i, 1, k])
                        {
                            resultCalculation.ExtremumSlippingCoefficientGear[0, 1, k] = resultCalculation.SlippingCoefficientGear[i, 1, k];
                            resultCalculation.ExtremumSlippingCoefficientGear[0, 0, k] = resultCalculation.ХDataArray[i, 1, k];
                            resultCalculation.ExtremumSlippingCoefficientGear[0, 2, k] = i;
                            resultCalculation.ExtremumSlippingCoefficientGear[0, 3, k] = k;

                        }
                    }
                }

                // Copies the section-sized contact coordinates into the result. Points outside the
                // active line remain zero.
                for (int i = 0; i < geringPointXTo.GetLength(0); i++)
                {
                    for (int j = 0; j < geringPointXTo.GetLength(1); j++)
                    {
                        for (int k = 0; k < geringPointXTo.GetLength(2); k++)
                        {
                            resultCalculation.XCoordinateGearingPoint[i, j, k] = geringPointXTo[i, j, k];
                            resultCalculation.YCoordinateGearingPoint[i, j, k] = geringPointYTo[i, j, k];
                        }
                    }
                }
            }
            // When neither option is set, this returns the Strength exactly as constructed above.
            return resultCalculation;
        }
    }
}
