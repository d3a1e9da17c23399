/*
 * Finds the length and height of a tooth chord for a normal or transverse chord measurement.
 * Calculate first calls FindMeasuringDistanse. That method scans candidate measuring-plane
 * diameters starting at the pitch diameter and evaluates DifferentСathet at each one, stopping at
 * the first local minimum of that residual. The plane radius found there is doubled and passed to
 * FindDimensionW to get the chord length. The chord height is the gap between the tip radius and
 * that plane radius. The two static helpers share no state, and each reads Pinion or Gear values
 * as chosen by analysisType.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// найти DimensionW
    /// </summary>
    class FindChordParameters
    {
        /// <summary>
        /// Chord width at the found plane, copied from DimensionW of the FindDimensionW result in
        /// Calculate.
        /// </summary>
        public double LengthChord { get; set; }
        /// <summary>
        /// Distance between the tip circle and the found measuring plane, kept as an absolute
        /// radius difference.
        /// </summary>
        public double HeightChord { get; set; }
        /// <summary>
        /// найти настоящее значение Hw
        /// </summary>
        public static double DifferentСathet(EstimatedParameters estimatedParameters, EvolInputData ped, Type gearingType, AnalysisType analysisType, TypeMeasuringDimension typeMeasuringDimension, DomainDefinition domainDefinition,
                                            GearingParameters gearingParameters, double distanceToPlaneDiameter)
        {
            double toothHeight = 0;
            double rAxialPlane = 0;
            double tipDiameter = 0;

            // All three values are radii of the selected member: half the pitch diameter, the
            // RadiusIntersectionET involute radius and half of Da. An analysisType other than
            // Pinion or Gear leaves them at 0.
            if (analysisType == AnalysisType.Pinion)
            {
                toothHeight = ped.PitchDiameter.Pinion / 2;
                rAxialPlane = domainDefinition.RadiusIntersectionETPinion.Evol;
                tipDiameter = ped.Da.Pinion / 2;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                toothHeight = ped.PitchDiameter.Gear / 2;
                rAxialPlane = domainDefinition.RadiusIntersectionETGear.Evol;
                tipDiameter = ped.Da.Gear / 2;
            }

            double typeOfMeasurement = 0;
            TypeCalcNormalLineInPlane typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;
            // The normal chord scales the x-difference of the involute samples by the cosine of
            // the leaning angle and uses the Specified projection in FindDimensionW. The
            // transverse chord uses a factor of 1 and the Normal projection.
            if (typeMeasuringDimension == TypeMeasuringDimension.NormalChord)
            {
                typeOfMeasurement = Math.Cos(estimatedParameters.RadToothLeaningAngle);
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;
            }
            else if (typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
            {
                typeOfMeasurement = 1;
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Normal;
            }

            FindDimensionW findNormalChord = new FindDimensionW();
            // The chord at the candidate plane diameter supplies the half-width _middle and the
            // involute point (rotation angle and radius) around which the slope is sampled.
            FindDimensionW findChordParameters = findNormalChord.Calculate(estimatedParameters, ped, gearingType, analysisType, TypeMeasuringTooth.AtTooth, typeMeasuringDimension, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, distanceToPlaneDiameter, 0);
            double _middle = findChordParameters.DimensionW / 2;
            double xNormalChordRotationAngle = findChordParameters.RightAngleRadiusEvol;
            double radius_evol_buff = findChordParameters.RadiusEvol;

            double[,] xyNormalChord1 = new double[1, 2] { { 0, 0 } }; //координаты точки замера на 1 rec
            double[,] xyNormalChord2 = new double[1, 2] { { 0, 0 } }; //координаты точки замера на 2 rec
            // This is the finite-difference offset: one thousandth of the span between the
            // RadiusIntersectionET radius and the tip radius, taken on both sides of
            // radius_evol_buff.
            double correctionAngle = Math.Abs(rAxialPlane - tipDiameter) / 1000;
            xyNormalChord1 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, xNormalChordRotationAngle, radius_evol_buff + correctionAngle);
            xyNormalChord2 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, xNormalChordRotationAngle, radius_evol_buff - correctionAngle);

            // This is the ratio of the scaled x-change to the y-change between the two samples,
            // i.e. the local involute slope. Multiplying the half chord by it gives the height
            // offset l_w.
            double alp_w = Math.Abs((xyNormalChord1[0, 0] - xyNormalChord2[0, 0]) * typeOfMeasurement) / Math.Abs(xyNormalChord1[0, 1] - xyNormalChord2[0, 1]);
            double l_w = _middle * alp_w;
            double correctPitchDiameter = Math.Abs(toothHeight - distanceToPlaneDiameter / 2);
            // The residual is zero when l_w equals the distance from the pitch circle to the
            // plane. Example: pitch diameter 100 and plane diameter 104 give |50 − 52| = 2. A half
            // chord of 3 with a slope of 0.5 gives l_w = 1.5, so 0.5 is returned.
            return Math.Abs(l_w - correctPitchDiameter);
        }

        /// <summary>
        /// найти длину выступов в зацеплении и расстояния до шестерни
        /// </summary>
        public static double FindMeasuringDistanse(EstimatedParameters estimatedParameters, EvolInputData ped, Type gearingType, AnalysisType analysisType, TypeMeasuringDimension typeMeasuringDimension, DomainDefinition domainDefinition,
                                            GearingParameters gearingParameters)
        {
            double pitchDiameter = 0;
            double difLength = 0;
            double plusOrMinus = 1;
            double correctionAngleSpace = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                // difLength is the span from the RadiusIntersectionET radius to the tip radius,
                // and it sets the range of the scan below.
                difLength = Math.Abs(ped.Da.Pinion / 2 - domainDefinition.RadiusIntersectionETPinion.Evol);
                pitchDiameter = ped.PitchDiameter.Pinion;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                difLength = Math.Abs(ped.Da.Gear / 2 - domainDefinition.RadiusIntersectionETGear.Evol);
                pitchDiameter = ped.PitchDiameter.Gear;

                // For an internal gear the candidate diameters shrink from the pitch diameter; in
                // every other case they grow.
                if (gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
                {
                    plusOrMinus = -1;
                }
            }

            // The scan uses 1001 candidates spaced difLength/1000 apart. Example: pitch diameter
            // 100 and difLength 5 give 100, 100.005, …, 105.
            double stepCount = 1000;
            double interv = difLength / stepCount;
            List<double> listCathet = new List<double>();
            List<double> listInterval = new List<double>();
            int k = 0;

            for (int i = 0; i <= stepCount; i++)
            {
                listInterval.Add(pitchDiameter + plusOrMinus * interv * i);
                listCathet.Add(DifferentСathet(estimatedParameters, ped, gearingType, analysisType, typeMeasuringDimension, domainDefinition, gearingParameters, listInterval[i]));

                // The first rise in the residual marks the minimum at the previous candidate, and
                // half that diameter, a radius, is returned. Example: residuals 0.8, 0.6, 0.7 stop
                // at i = 2 and return 100.005 / 2.
                if (i > 0 && listCathet[i] > listCathet[i - 1])
                {
                    if (i > 1)
                    {
                        correctionAngleSpace = listInterval[i - 1] / 2;
                        break;
                    }
                    else if (i == 1)
                    {
                        // A rise at the very first step means the minimum lies in the other
                        // direction. The first time, the lists are cleared, the direction is
                        // flipped and i is set to -1 so the loop's i++ restarts at 0. Because k is
                        // set, a second early rise returns half the starting diameter instead of
                        // flipping again.
                        if (k == 0)
                        {
                            i = -1;
                            k = 1;
                            listInterval.Clear();
                            listCathet.Clear();
                            if (plusOrMinus == 1)
                            {
                                plusOrMinus = -1;
                            }
                            else
                            {
                                plusOrMinus = 1;
                            }
                        }
                        else
                        {
                            correctionAngleSpace = listInterval[i - 1] / 2;
                            break;
                        }
                    }
                }
            }
            // This stays 0 if the residual never rises over the whole scan.
            return correctionAngleSpace;
        }

        public FindChordParameters Calculate(EstimatedParameters estimatedParameters, EvolInputData ped, Type gearingType, AnalysisType analysisType, TypeMeasuringDimension typeMeasuringDimension, DomainDefinition domainDefinition,
                                            GearingParameters gearingParameters)
        {
            // Results are written to a new instance, and this instance's properties are left
            // unchanged.
            FindChordParameters results = new FindChordParameters();
            double tipDiameter = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                tipDiameter = ped.Da.Pinion;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                tipDiameter = ped.Da.Gear;
            }

            TypeCalcNormalLineInPlane typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;
            if (typeMeasuringDimension == TypeMeasuringDimension.NormalChord)
            {
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;
            }
            else if (typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
            {
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Normal;
            }
            
            //нахождение correctionAngleSpace
            double correctionAngleSpace = FindMeasuringDistanse(estimatedParameters, ped, gearingType, analysisType, typeMeasuringDimension, domainDefinition, gearingParameters);

            //нахождение dimensionW
            FindDimensionW findNormalChord = new FindDimensionW();
            // The plane radius is doubled back to a diameter because FindDimensionW takes the
            // plane's diameter, as in DifferentСathet.
            FindDimensionW h2 = findNormalChord.Calculate(estimatedParameters, ped, gearingType, analysisType, TypeMeasuringTooth.AtTooth, typeMeasuringDimension, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, correctionAngleSpace * 2, 0);

            //длина нормальной хорды
            results.LengthChord = h2.DimensionW;

            //высота нормальной хорды
            results.HeightChord = Math.Abs(tipDiameter / 2 - correctionAngleSpace);
            // Example: Da 110 and a plane radius of 50.0025 give a height of |55 − 50.0025| =
            // 4.9975.
            return results;
        }
    }
}
