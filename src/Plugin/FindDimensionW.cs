/*
 * Searches a gear profile numerically for the rotation angle at which a derived quantity, roomW,
 * reaches its first local minimum. It steps an angle down from startRotationAngle in fixed
 * increments, asking IntersectionEvolAndWPlane.CalcRadius for a radius and Evolventa.Coordinates
 * for left and right flank points at each step. The first step where roomW stops falling picks the
 * previous step. For a leaning tooth with a specified normal line, a second search on a grid one
 * hundred times finer walks both sides of that step. The chosen sample yields the span length, its
 * axial part, radius and angle, returned in a new FindDimensionW.
 */
using TFlex.Gears.Cylindrical.Calculation;
using System;
using System.Collections.Generic;
using TypeRotation = TFlex.Gears.GeneralUtils.TypeRotation;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Acts both as the calculator and as the result holder: Calculate fills and returns a fresh
    /// instance with the five properties below.
    /// </summary>
    internal class FindDimensionW
    {

        /// <summary>
        /// sqrt((|left| + |right|)^2 + (2 * height)^2) at the chosen sample, with left and right
        /// the first elements of the flank coordinates.
        /// </summary>
        public double DimensionW { get; set; }
        /// <summary>
        /// Twice the axial height at the chosen sample; it is 0 for a zero leaning angle or a
        /// transverse chord.
        /// </summary>
        public double DimensionB { get; set; }
        /// <summary>
        /// The CalcRadius result at the chosen sample.
        /// </summary>
        public double RadiusEvol { get; set; }
        /// <summary>
        /// Holds the oriented, offset angle at the chosen sample, not a flank coordinate.
        /// </summary>
        public double RightAngleRadiusEvol { get; set; }
        /// <summary>
        /// Set to 0 on every path through Calculate.
        /// </summary>
        public double AngleDimensionW { get; set; }


        /// <summary>
        /// The instance this is called on is not changed. The scan ends in one of three ways. A
        /// minimum of roomW is found and the result is filled. A sample falls outside the allowed
        /// radius band and all outputs are set to zero. Or endRotationAngle is not positive, so the
        /// loop never runs and the fresh instance keeps its zeros. Every list filled in the step
        /// loop is indexed by the same step i as tempAngle, because an out-of-band sample ends the
        /// loop before the lists could fall out of step.
        /// </summary>
        public FindDimensionW Calculate(EstimatedParameters estimatedParameters, EvolInputData ped, GeneralUtils.Type gearingType, AnalysisType analysisType, TypeMeasuringTooth typeMeasuringTooth, TypeMeasuringDimension typeMeasuringDimension, TypeCalcNormalLineInPlane typeCalcNormalLineInPlane, DomainDefinition domainDefinition, GearingParameters gearingParameters, double diameterIntersectionPlane, double startRotationAngle)
        {
            FindDimensionW findDimensionW = new FindDimensionW();
            double[,] coordinates1;
            double[,] coordinates3;
            List<double> roomW = new List<double>();
            List<double> tempAngle = new List<double>();
            List<double> tempRadiusEvol = new List<double>();
            List<double> tempLengthBasedOnAngularAxis = new List<double>();
            List<double> tempHeightBasedOnRadiusAxis = new List<double>();
            List<double> templeftAngleRadiusEvol = new List<double>();
            List<double> tempRightAngleRadiusEvol = new List<double>();
            List<double> checkRoomW = new List<double>();
            List<double> checkRoomWWhileCountingFromTheEnd = new List<double>();
            double diameterProfileIntersectionWithPitchesWorkingGear = 0;
            double diameterSharpenedTooth = 0;
            double endRotationAngle = 0;
            double orientation = 1;
            double stepOfSpaceToRelativeRotationAngle = 0;
            double stepOfSpaceToRelativeRotationAngleMidlleStep = 0;
            // Per-part inputs: the pitch diameter scales the axial height, diameterSharpenedTooth
            // is the lower bound and endRotationAngle the upper bound on CalcRadius. For the
            // pinion and for an external gear the upper bound is half of Da. For any other
            // analysis type all three stay 0.
            if (analysisType == AnalysisType.Pinion)
            {
                diameterProfileIntersectionWithPitchesWorkingGear = ped.PitchDiameter.Pinion;
                diameterSharpenedTooth = domainDefinition.RadiusIntersectionETPinion.Evol;               
                endRotationAngle = ped.Da.Pinion / 2;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                diameterProfileIntersectionWithPitchesWorkingGear = ped.PitchDiameter.Gear;
                // For an internal gear the two bound sources swap, so half of Da becomes the lower
                // bound. A gearingType other than External or Internal leaves both at 0, the loop
                // never runs and zeros are returned.
                switch (gearingType)
                {
                    case GeneralUtils.Type.External:
                        diameterSharpenedTooth = domainDefinition.RadiusIntersectionETGear.Evol;
                        endRotationAngle = (ped.Da.Gear / 2);
                        break;
                    case GeneralUtils.Type.Internal:
                        diameterSharpenedTooth = ped.Da.Gear / 2;
                        endRotationAngle = domainDefinition.RadiusIntersectionETGear.Evol;
                        break;
                    default:
                        break;
                }               
            }
            // At a space, orientation flips the sign of every sampled angle and each angle is
            // shifted by half the step angle. At a tooth both adjustments are neutral (1 and 0).
            if (typeMeasuringTooth == TypeMeasuringTooth.AtSpace)
            {
                if (analysisType == AnalysisType.Pinion)
                {
                    stepOfSpaceToRelativeRotationAngle = gearingParameters.StepAnglePinion;
                    stepOfSpaceToRelativeRotationAngleMidlleStep = gearingParameters.StepAnglePinion / 2;
                }
                else if (analysisType == AnalysisType.Gear)
                {
                    stepOfSpaceToRelativeRotationAngle = gearingParameters.StepAngleGear;
                    stepOfSpaceToRelativeRotationAngleMidlleStep = gearingParameters.StepAngleGear / 2;
                }
                orientation = -1;
            }
            double deltaRotationAngle = 0.0003141592653589793; // 0.018°
            // faceWidthStep, one hundredth of deltaRotationAngle, is the sub-step of the
            // refinement walk. checkWidthStep is the offset of the three-point flank samples, and
            // checkWidthStepStep, its tenth, serves the refined samples.
            double faceWidthStep = deltaRotationAngle / 100;
            double checkWidthStep = 0.0031415926535897933; // 0.18°
            double checkWidthStepStep = checkWidthStep / 10;
            // Holds the latest CalcRadius result, starting at 0. An out-of-band radius leaves
            // through the else branch at the bottom, so in practice the for condition only matters
            // before the first pass, when endRotationAngle is 0 or negative.
            double currentRotationAngle = 0;
            for (int i = 0; currentRotationAngle < endRotationAngle; i++)
            {
                double shiftedEndRotationAngle = deltaRotationAngle * i;
                // Angles fall from startRotationAngle by deltaRotationAngle per step, so step 3
                // samples startRotationAngle minus three increments; shiftedEndRotationAngle is
                // that total drop.
                tempAngle.Add(startRotationAngle - shiftedEndRotationAngle);
                currentRotationAngle = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, diameterIntersectionPlane, (tempAngle[i] * orientation) - stepOfSpaceToRelativeRotationAngleMidlleStep);
                // Only radii strictly between diameterSharpenedTooth and endRotationAngle are
                // processed; the first one outside ends the scan with zeros.
                if (currentRotationAngle < endRotationAngle && currentRotationAngle > diameterSharpenedTooth)
                {
                    // Radii at checkWidthStep below, at and above the current angle. The outer two
                    // feed coordinates1 and coordinates3, and the middle one is recorded as the
                    // radius of this step.
                    double currentDiameterEvol1 = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, diameterIntersectionPlane, (tempAngle[i] * orientation) - checkWidthStep - stepOfSpaceToRelativeRotationAngleMidlleStep);
                    double currentDiameterEvol2 = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, diameterIntersectionPlane, (tempAngle[i] * orientation) - stepOfSpaceToRelativeRotationAngleMidlleStep);
                    double currentDiameterEvol3 = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, diameterIntersectionPlane, (tempAngle[i] * orientation) + checkWidthStep - stepOfSpaceToRelativeRotationAngleMidlleStep);
                    tempRadiusEvol.Add(currentDiameterEvol2);
                    // Axial height grows with the total angle drop as |drop * (d/2) /
                    // tan(RadToothLeaningAngle)|, with d the pitch diameter. For drop 0.001, d 100
                    // and tan 0.5 it is 0.001 * 50 / 0.5 = 0.1. The two conditions are
                    // complements, so exactly one height is added per step.
                    if (estimatedParameters.RadToothLeaningAngle != 0 && typeMeasuringDimension != TypeMeasuringDimension.TransverseChord)
                    {
                        tempHeightBasedOnRadiusAxis.Add(Math.Abs((shiftedEndRotationAngle) / (Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameterProfileIntersectionWithPitchesWorkingGear / 2))));
                    }
                    else if (estimatedParameters.RadToothLeaningAngle == 0 || typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
                    {
                        tempHeightBasedOnRadiusAxis.Add(0);
                    }
                    Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Left, -(tempAngle[i] + stepOfSpaceToRelativeRotationAngle - checkWidthStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol1);
                    // Only the first element of the Coordinates result is kept. The left flank
                    // uses the negated angle shifted by a full step angle, while the right flank
                    // below uses the angle unshifted.
                    templeftAngleRadiusEvol.Add(Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Left, -(tempAngle[i] + stepOfSpaceToRelativeRotationAngle) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol2)[0, 0]);                    
                    Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Left, -(tempAngle[i] + stepOfSpaceToRelativeRotationAngle + checkWidthStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol3);
                    // Right flank samples at checkWidthStep on either side of the current angle,
                    // used for the rate below.
                    coordinates1 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, (tempAngle[i] - checkWidthStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol1);
                    tempRightAngleRadiusEvol.Add(Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, tempAngle[i] * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol2)[0, 0]);                    
                    coordinates3 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, (tempAngle[i] + checkWidthStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol3);
                    // This oriented, offset angle becomes RightAngleRadiusEvol if this step is
                    // chosen.
                    tempLengthBasedOnAngularAxis.Add(tempAngle[i] * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep);
                    // Height divided by the right flank coordinate; it is 0 whenever the height is
                    // 0.
                    double lengthBasedOnRadiusAxisLength = Math.Abs(tempHeightBasedOnRadiusAxis[i] / tempRightAngleRadiusEvol[i]);
                    double lengthBasedOnRadiusAngularLength = 0;
                    double lengthBasedOnRadiusAxisWidth;
                    if (estimatedParameters.RadToothLeaningAngle != 0 && typeMeasuringDimension != TypeMeasuringDimension.TransverseChord)
                    {
                        // The first-element difference of the two right flank samples is divided
                        // by the axial length that 2 * checkWidthStep of angle covers, using the
                        // same height formula, giving a change per unit axial length.
                        lengthBasedOnRadiusAxisWidth = Math.Abs(2 * checkWidthStep / (Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameterProfileIntersectionWithPitchesWorkingGear / 2)));
                        lengthBasedOnRadiusAngularLength = Math.Abs(coordinates1[0, 0] - coordinates3[0, 0]) / lengthBasedOnRadiusAxisWidth;
                    }
                    else if (estimatedParameters.RadToothLeaningAngle == 0 || typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
                    {
                        lengthBasedOnRadiusAngularLength = 0;
                    }
                    // roomW is the gap between the two ratios. With a zero leaning angle both are
                    // 0, so roomW[1] equals roomW[0] and step 1 already selects step 0.
                    roomW.Add(Math.Abs(lengthBasedOnRadiusAxisLength - lengthBasedOnRadiusAngularLength));
                    if (i > 0)
                    {
                        // The first step where roomW does not fall marks step i-1 as the first
                        // local minimum; ties count, so a flat run stops at its start. Example:
                        // roomW 0.5, 0.3, 0.2, 0.25 stops at i=3 and uses step 2.
                        if (roomW[i] >= roomW[i - 1])
                        {
                            if (typeCalcNormalLineInPlane == TypeCalcNormalLineInPlane.Normal || estimatedParameters.RadToothLeaningAngle == 0)
                            {
                                // Example: left -10, right 12 and height 3 give sqrt(22^2 + 6^2) =
                                // sqrt(520), about 22.80, with DimensionB = 6.
                                findDimensionW.DimensionW =
                                    Math.Sqrt(Math.Pow(Math.Abs(templeftAngleRadiusEvol[i - 1]) +
                                                       Math.Abs(tempRightAngleRadiusEvol[i - 1]), 2) +
                                              Math.Pow(2 * tempHeightBasedOnRadiusAxis[i - 1], 2));
                                findDimensionW.DimensionB = 2 * tempHeightBasedOnRadiusAxis[i - 1];
                                findDimensionW.RadiusEvol = tempRadiusEvol[i - 1];
                                findDimensionW.RightAngleRadiusEvol = tempLengthBasedOnAngularAxis[i - 1];
                                findDimensionW.AngleDimensionW = 0;
                                break;

                            }
                            else if (typeCalcNormalLineInPlane == TypeCalcNormalLineInPlane.Specified)
                            {
                                // Two refinement passes share the variables below. Pass 0 walks
                                // from step i-1 toward step i, and pass 1 walks toward step i-2.
                                // Each pass keeps the sample before its measure first stops
                                // falling, and that minimum goes to smallestNumberOfSelectedSize1
                                // or 2. Both start at 1, the value a pass keeps when it finds no
                                // turn.
                                if (estimatedParameters.RadToothLeaningAngle != 0)
                                {
                                    double whatRotationAngleCircleToAdd = 1;
                                    double upperStrokeW = 0;
                                    double upperStrokeB = 0;
                                    double upperStrokeRadiusEvol = 0;
                                    double upperStrokeRightAngleRadiusEvol = 0;
                                    double lowerStrokeW = 0;
                                    double lowerStrokeB = 0;
                                    double lowerStrokeRadiusEvol = 0;
                                    double lowerStrokeRightAngleRadiusEvol = 0;
                                    double smallestNumberOfSelectedSize1 = 1;
                                    double smallestNumberOfSelectedSize2 = 1;
                                    for (int number = 0; number <= 1; number++)
                                    {
                                        // With i below 2 there is no step i-2 to walk toward. Only
                                        // the pass 0 result is used; if it is zero, the fallback
                                        // after the loop replaces it.
                                        if (number == 1 && i < 2)
                                        {
                                            findDimensionW.DimensionW = upperStrokeW;
                                            findDimensionW.DimensionB = upperStrokeB;
                                            findDimensionW.RadiusEvol = upperStrokeRadiusEvol;
                                            findDimensionW.RightAngleRadiusEvol = upperStrokeRightAngleRadiusEvol;
                                            findDimensionW.AngleDimensionW = 0;
                                            break;
                                        }
                                        else if (number == 1)
                                        {
                                            // Pass 1 negates the sub-step, so the walk goes back
                                            // toward step i-2.
                                            whatRotationAngleCircleToAdd = -1;
                                        }
                                        bool fullUse = false;
                                        double tempAngularCoordinatesMeasurementAxis = 0;
                                        List<double> tempLeftAngularCoordinatesMeasurementAxis = new List<double>();
                                        List<double> tempRightAngularCoordinatesMeasurementAxis = new List<double>();
                                        List<double> tempRadiusEvolSum = new List<double>();                                        
                                        List<double> tempLengthBasedOnRadiusAxisWidthSum = new List<double>();
                                        List<double> tempLengthBasedOnAngularAxisSum = new List<double>();
                                        // s counts faceWidthStep sub-steps, so a pass covers one
                                        // deltaRotationAngle in about 101 samples before reaching
                                        // the neighbouring step.
                                        int s = 0;
                                        while (fullUse == false)
                                        {                                            
                                            double angleSum = whatRotationAngleCircleToAdd * faceWidthStep * s;
                                            tempAngularCoordinatesMeasurementAxis = tempAngle[i - 1] - angleSum;
                                            // Reaching the neighbouring step sets fullUse, but the
                                            // current sample is still evaluated before the while
                                            // loop ends, so the endpoint is included.
                                            if (number == 0 && tempAngularCoordinatesMeasurementAxis <= tempAngle[i])
                                            {
                                                fullUse = true;
                                            }
                                            else if (number == 1 && tempAngularCoordinatesMeasurementAxis >= tempAngle[i - 2])
                                            {
                                                fullUse = true;
                                            }
                                            currentDiameterEvol1 = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, diameterIntersectionPlane, tempAngularCoordinatesMeasurementAxis * orientation - checkWidthStepStep - stepOfSpaceToRelativeRotationAngleMidlleStep);
                                            currentDiameterEvol2 = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, diameterIntersectionPlane, tempAngularCoordinatesMeasurementAxis * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep);
                                            currentDiameterEvol3 = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, diameterIntersectionPlane, tempAngularCoordinatesMeasurementAxis * orientation + checkWidthStepStep - stepOfSpaceToRelativeRotationAngleMidlleStep);
                                            tempRadiusEvolSum.Add(currentDiameterEvol2);
                                            // The height at a sub-step adds the height for the
                                            // extra angle, computed with |tan|, to the height of
                                            // step i-1. In pass 1 angleSum is negative, so the
                                            // height shrinks from that value.
                                            tempLengthBasedOnRadiusAxisWidthSum.Add(Math.Abs(angleSum / (Math.Abs(Math.Tan(estimatedParameters.RadToothLeaningAngle)) / (diameterProfileIntersectionWithPitchesWorkingGear / 2)) +
                                                                              tempHeightBasedOnRadiusAxis[i - 1]));
                                            Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Left, -(tempAngularCoordinatesMeasurementAxis + stepOfSpaceToRelativeRotationAngle - checkWidthStepStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol1);
                                            tempLeftAngularCoordinatesMeasurementAxis.Add(Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Left, -(tempAngularCoordinatesMeasurementAxis + stepOfSpaceToRelativeRotationAngle) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol2)[0, 0]);                                            
                                            Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Left, -(tempAngularCoordinatesMeasurementAxis + stepOfSpaceToRelativeRotationAngle + checkWidthStepStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol3);
                                            coordinates1 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, (tempAngularCoordinatesMeasurementAxis - checkWidthStepStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol1);
                                            tempRightAngularCoordinatesMeasurementAxis.Add(Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, tempAngularCoordinatesMeasurementAxis * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol2)[0, 0]);                                            
                                            coordinates3 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, (tempAngularCoordinatesMeasurementAxis + checkWidthStepStep) * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep, currentDiameterEvol3);
                                            tempLengthBasedOnAngularAxisSum.Add(tempAngularCoordinatesMeasurementAxis * orientation - stepOfSpaceToRelativeRotationAngleMidlleStep);
                                            lengthBasedOnRadiusAxisLength = Math.Abs(tempLengthBasedOnRadiusAxisWidthSum[s] / tempRightAngularCoordinatesMeasurementAxis[s]);
                                            lengthBasedOnRadiusAxisWidth = Math.Abs(2 * checkWidthStepStep / (Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameterProfileIntersectionWithPitchesWorkingGear / 2)));
                                            lengthBasedOnRadiusAngularLength = Math.Abs(coordinates1[0, 0] - coordinates3[0, 0]) / lengthBasedOnRadiusAxisWidth;
                                            // Pass 0 records into checkRoomW and pass 1 into its
                                            // own list. Both lists live outside the step loop but
                                            // are filled only once, because the step loop ends
                                            // right after refinement.
                                            if (number == 0)
                                            {
                                                checkRoomW.Add(Math.Abs(lengthBasedOnRadiusAxisLength - lengthBasedOnRadiusAngularLength));

                                            }
                                            if (number == 0 && s > 0)
                                            {                                                
                                                // This is the same stop rule as the coarse scan: at
                                                // the first non-falling sample, the previous sample
                                                // supplies the upper candidate and the break leaves
                                                // only the while loop.
                                                if (checkRoomW[s] >= checkRoomW[s - 1])
                                                {
                                                    smallestNumberOfSelectedSize1 = checkRoomW[s - 1];
                                                    upperStrokeW = Math.Sqrt(Math.Pow(Math.Abs(tempLeftAngularCoordinatesMeasurementAxis[s - 1]) +
                                                                       Math.Abs(tempRightAngularCoordinatesMeasurementAxis[s - 1]), 2) +
                                               Math.Pow(2 * tempLengthBasedOnRadiusAxisWidthSum[s - 1], 2));
                                                    upperStrokeB = 2 * tempLengthBasedOnRadiusAxisWidthSum[s - 1];
                                                    upperStrokeRadiusEvol = tempRadiusEvolSum[s - 1];
                                                    upperStrokeRightAngleRadiusEvol = tempLengthBasedOnAngularAxisSum[s - 1];                              
                                                    break;
                                                }
                                            }
                                            else if (number == 1)
                                            {
                                                checkRoomWWhileCountingFromTheEnd.Add(Math.Abs(lengthBasedOnRadiusAxisLength - lengthBasedOnRadiusAngularLength));
                                                if (s > 0)
                                                {
                                                    // Pass 1 applies the same rule to its own samples to
                                                    // supply the lower candidate.
                                                    if (checkRoomWWhileCountingFromTheEnd[s] >= checkRoomWWhileCountingFromTheEnd[s - 1])
                                                    {
                                                        smallestNumberOfSelectedSize2 = checkRoomWWhileCountingFromTheEnd[s - 1];
                                                        lowerStrokeW = Math.Sqrt(Math.Pow(Math.Abs(tempLeftAngularCoordinatesMeasurementAxis[s - 1]) +
                                                                           Math.Abs(tempRightAngularCoordinatesMeasurementAxis[s - 1]), 2) +
                                                                                               Math.Pow(2 * tempLengthBasedOnRadiusAxisWidthSum[s - 1], 2));
                                                        lowerStrokeB = 2 * tempLengthBasedOnRadiusAxisWidthSum[s - 1];
                                                        lowerStrokeRadiusEvol = tempRadiusEvolSum[s - 1];
                                                        lowerStrokeRightAngleRadiusEvol = tempLengthBasedOnAngularAxisSum[s - 1];
                                                        break;
                                                    }
                                                } 
                                            }
                                            s = s + 1;
                                        }
                                        // The pass with the smaller minimum wins, and the upper
                                        // pass wins a tie. If neither pass found a turn, both
                                        // minima stay 1, so the upper candidate's zeros are taken
                                        // and the fallback below replaces them.
                                        if (number == 1 && smallestNumberOfSelectedSize1 <= smallestNumberOfSelectedSize2)
                                        {
                                            findDimensionW.DimensionW = upperStrokeW;
                                            findDimensionW.DimensionB = upperStrokeB;
                                            findDimensionW.RadiusEvol = upperStrokeRadiusEvol;
                                            findDimensionW.RightAngleRadiusEvol = upperStrokeRightAngleRadiusEvol;
                                            findDimensionW.AngleDimensionW = 0;
                                            break;
                                        }
                                        else if (number == 1 && smallestNumberOfSelectedSize1 > smallestNumberOfSelectedSize2)
                                        {
                                            findDimensionW.DimensionW = lowerStrokeW;
                                            findDimensionW.DimensionB = lowerStrokeB;
                                            findDimensionW.RadiusEvol = lowerStrokeRadiusEvol;
                                            findDimensionW.RightAngleRadiusEvol = lowerStrokeRightAngleRadiusEvol;
                                            findDimensionW.AngleDimensionW = 0;
                                            break;
                                        }

                                    }
                                    
                                    // A zero DimensionW means the selected pass produced no value,
                                    // so the coarse result of step i-1 is used instead.
                                    if (findDimensionW.DimensionW == 0)
                                    {
                                        findDimensionW.DimensionW = Math.Sqrt(Math.Pow(Math.Abs(templeftAngleRadiusEvol[i - 1]) + Math.Abs(tempRightAngleRadiusEvol[i - 1]), 2) + Math.Pow(2 * tempHeightBasedOnRadiusAxis[i - 1], 2));
                                        findDimensionW.DimensionB = 2* tempHeightBasedOnRadiusAxis[i - 1];
                                        findDimensionW.RadiusEvol = tempRadiusEvol[i - 1];
                                        findDimensionW.RightAngleRadiusEvol = tempLengthBasedOnAngularAxis[i - 1];
                                        findDimensionW.AngleDimensionW = 0;
                                    }
                                    // Leaves the step loop whether or not the fallback ran.
                                    break;

                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // roomW is still falling, so the scan moves to the next step.
                            continue;
                        }
                    }
                }
                else
                {
                    // An out-of-band radius met before any minimum is found discards the search,
                    // even after many in-band steps.
                    findDimensionW.DimensionW = 0;
                    findDimensionW.DimensionB = 0;
                    findDimensionW.RadiusEvol = 0;
                    findDimensionW.RightAngleRadiusEvol = 0;
                    findDimensionW.AngleDimensionW = 0;
                    break;
                }
            }
            return findDimensionW;
        }
    }
}
