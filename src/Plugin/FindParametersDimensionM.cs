/*
 * Chooses measuring-roller diameters and the matching over-roller dimension M for one member of
 * the gear pair. It scans measuring-plane diameters starting at twice the RadiusIntersectionET
 * radius, growing in diameter or, for an internal gear, shrinking. At each step it takes the space
 * width from FindDimensionW, the plane–involute crossing radius from
 * IntersectionEvolAndWPlane.CalcRadius, and the local involute slope from two Evolventa samples,
 * and from these derives a roller diameter and its M. The first roller that reaches past the tip
 * circle while clearing the root circle becomes the minimum, and the last valid one the maximum.
 * The middle entry is either the first roller above their average or the user's roller, refined by
 * a finer scan.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Подбор размеров для рекомендованных значений контрольной размерной характеристики, после выбора оператора
    /// </summary>
    class FindParametersDimensionM
    {
        /// <summary>
        /// Returns a 3×2 array with row 0 the minimum, row 1 the chosen value and row 2 the
        /// maximum; column 0 is the roller diameter and column 1 its dimension M. Any row the scan
        /// never reaches stays 0, for example when the stop condition is met before or right after
        /// a minimum is found.
        /// </summary>
        public static double[,] Calculate(DialogData data, EstimatedParameters estimatedParameters, EvolInputData ped, Type gearingType, AnalysisType analysisType, DomainDefinition domainDefinition,
                                        GearingParameters gearingParameters, TypeModelData typeModelData, double userRollDiameter)
        {
            double[,] twoRadius = new double[3, 2] { { 0, 0 }, { 0, 0 }, { 0, 0 } };
            
            #region определение аргументов
            List<double> _rolls = new List<double>();
            List<double> _medianSpaceWidth = new List<double>();
            List<double> listOfRadius = new List<double>();
            List<double> interimMedianSpaceWidth = new List<double>();
            List<double> listRoll = new List<double>();
            List<double> interimRoll = new List<double>();

            double rAxialPlane = 0;
            double radius = 0;
            double setRadius = 0;
            double toothStepAngle = 0;
            double _plus = 1;
            TypeMeasuringTooth _measuringTooth = TypeMeasuringTooth.AtSpace;

            TypeCalcNormalLineInPlane typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;
            // A zero leaning angle switches FindDimensionW to the Normal projection; any other
            // angle uses Specified.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Normal;
            }

            double correctionAngleSpace = 0;
            bool customRollDiameter = false;
            double teethNumber = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                teethNumber = typeModelData.PinionTeethNumber;
                rAxialPlane = domainDefinition.RadiusIntersectionETPinion.Evol;
                setRadius = ped.Da.Pinion / 2;
                radius = ped.Df.Pinion / 2;
                toothStepAngle = gearingParameters.StepAnglePinion;
                // Half the step angle is the rotation given to Evolventa.Coordinates, so the slope
                // is sampled at the same half-step offset used for an AtSpace measurement.
                correctionAngleSpace = gearingParameters.StepAnglePinion / 2;
                if (data.OperatingCharacteristics.StandardizedControlParameters.CustomPinionMeasuringRollerDiameter)
                {
                    customRollDiameter = true;
                }
            }
            else if (analysisType == AnalysisType.Gear)
            {
                teethNumber = typeModelData.GearTeethNumber;
                toothStepAngle = gearingParameters.StepAngleGear;
                correctionAngleSpace = gearingParameters.StepAngleGear / 2;
                radius = ped.Df.Gear / 2;
                rAxialPlane = domainDefinition.RadiusIntersectionETGear.Evol;
                setRadius = ped.Da.Gear / 2;
                if (data.OperatingCharacteristics.StandardizedControlParameters.CustomGearMeasuringRollerDiameter)
                {
                    customRollDiameter = true;
                }
                if (gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
                {
                    // For an internal gear, _plus flips both the scan direction and every radial
                    // offset: the roller centre shift, the roller extents and the roller term in
                    // M.
                    _plus = -1;
                }
            }

            // This coarse step is one thousandth of the span between the tip radius and the
            // RadiusIntersectionET radius. Half of it is also the finite-difference offset for the
            // slope.
            double _change = Math.Abs(setRadius - rAxialPlane) / 1000;
            double evol_buff = 0;

            bool EnoughValueInCycl = false;
            int i = 0;

            while (EnoughValueInCycl == false)
            {
                // This is the candidate plane diameter for step i, and index i of _rolls and
                // _medianSpaceWidth refers to it.
                interimMedianSpaceWidth.Add(rAxialPlane * 2 + _plus * _change * i);

                FindDimensionW findNormalChord = new FindDimensionW();
                FindDimensionW h = findNormalChord.Calculate(estimatedParameters, ped, gearingType, analysisType, _measuringTooth, TypeMeasuringDimension.DimensionM, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, interimMedianSpaceWidth[i], 0);
                evol_buff = h.RadiusEvol;

                // The scan stops once the involute meets the plane beyond the tip circle (inside
                // it for an internal gear), or, outside that case, when FindDimensionW returns no
                // involute radius. The flag is only tested at the top of the loop, so the current
                // step still finishes.
                double a = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, interimMedianSpaceWidth[i], 0);
                if (analysisType == AnalysisType.Gear && gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
                {
                    if (a < setRadius)
                    {
                        EnoughValueInCycl = true;
                    }
                }
                else
                {
                    if ((a > setRadius) || (evol_buff == 0))
                    {
                        EnoughValueInCycl = true;
                    }
                }

                double dimensionW = h.DimensionW;
                double correctionAngleW = _change / 2;

                double x1 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff - correctionAngleW)[0, 0];
                double y1 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff - correctionAngleW)[0, 1];
                double x2 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff + correctionAngleW)[0, 0];
                double y2 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff + correctionAngleW)[0, 1];
                // This is the involute slope angle at evol_buff, taken from a centred difference
                // of two points _change apart, with the x-difference scaled by the cosine of the
                // leaning angle.
                double angleEvol = Math.Atan(Math.Abs((x1 - x2) * Math.Cos(estimatedParameters.RadToothLeaningAngle)) / Math.Abs(y1 - y2));

                // The roller diameter is the space width W divided by the cosine of the slope
                // angle.
                _rolls.Add(dimensionW / Math.Cos(angleEvol));

                // x is the radius of the roller centre: half the plane diameter shifted by
                // tan(angle)·W/2. f and g are the roller's outer and inner extents measured from
                // the axis.
                double x = interimMedianSpaceWidth[i] / 2 + _plus * Math.Tan(angleEvol) * dimensionW / 2;
                double f = x + _plus * _rolls[i] / 2; // сумма диаметров у внешней шестерни и впадины у внутренней
                double g = x - _plus * _rolls[i] / 2; // разница диаметров у внешней шестерни и впадинны у внутренней

                // For an even tooth count, M = 2f. Example: plane diameter 100, W = 3 and
                // tan(angle) = 0.2 give a roller of ≈ 3.0594, x = 50.3, f ≈ 51.8297 and M ≈
                // 103.659.
                if (teethNumber % 2 == 0)
                {
                    _medianSpaceWidth.Add(2 * f);
                }
                else if (teethNumber % 2 != 0)
                {
                    // For an odd tooth count, sin((π − step/2)/2) equals cos(step/4), which scales
                    // the centre diameter 2x because the spaces are not exactly opposite. The
                    // roller diameter is then added once with the sign of _plus.
                    _medianSpaceWidth.Add(2 * x * Math.Sin((Math.PI - toothStepAngle / 2) / 2) + _plus * _rolls[i]);
                }

                // Row 0 takes the first non-zero roller whose outer extent passes the tip circle
                // while its inner extent stays above the root circle. For an internal gear both
                // comparisons are reversed.
                if (_rolls[i] != 0 && twoRadius[0, 0] == 0)
                {
                    if (analysisType == AnalysisType.Gear && gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
                    {
                        if ((f < setRadius) && (g < radius))
                        {
                            twoRadius[0, 0] = _rolls[i];
                            twoRadius[0, 1] = _medianSpaceWidth[i];
                        }
                    }
                    else
                    {
                        if ((f > setRadius) && (g > radius))
                        {
                            twoRadius[0, 0] = _rolls[i];
                            twoRadius[0, 1] = _medianSpaceWidth[i];
                        }
                    }
                }
                else
                {
                    // Once a minimum exists, an involute radius of 0 ends the scan.
                    if ((twoRadius[0, 0] != 0) && (evol_buff == 0))
                    {
                        EnoughValueInCycl = true;
                    }

                    // The maximum is the previous step's roller, because the current one is either
                    // zero or at the stop point.
                    if ((_rolls[i] == 0 && twoRadius[0, 0] != 0) || (EnoughValueInCycl == true && twoRadius[0, 0] != 0))
                    {
                        twoRadius[2, 0] = _rolls[i - 1];
                        twoRadius[2, 1] = _medianSpaceWidth[i - 1];

                        double middleRadius = (twoRadius[2, 0] + twoRadius[0, 0]) / 2;
                        // When no custom roller lies within [minimum, maximum], row 1 becomes the
                        // first scanned roller larger than the average of the two, and the outer
                        // loop ends.
                        if (!(userRollDiameter >= twoRadius[0, 0] && userRollDiameter <= twoRadius[2, 0] && customRollDiameter))
                        {
                            for (int j = 0; j < _rolls.Count; j++)
                            {
                                if (_rolls[j] > middleRadius)
                                {
                                    twoRadius[1, 0] = _rolls[j];
                                    twoRadius[1, 1] = _medianSpaceWidth[j];
                                    break;
                                }
                            }
                            break;
                        }
                        else
                        {
                            // Otherwise the user's diameter is bracketed by coarse step j. The
                            // scan restarts at diameter j−1 with a step ten times finer, reusing
                            // the same W, slope, roller and M formulas.
                            for (int j = 0; j < _rolls.Count; j++)
                            {
                                if (_rolls[j] > userRollDiameter)
                                {
                                    double k = 0;
                                    int msj = 0;
                                    // This loop runs while the refined roller k has not passed
                                    // _rolls[j]. The user check below breaks out no later than
                                    // that, because _rolls[j] already exceeds the user's diameter.
                                    while (k <= _rolls[j])
                                    {
                                        double _interval = _change / 10;
                                        listRoll.Add(interimMedianSpaceWidth[j - 1] + _plus * _interval * msj);

                                        FindDimensionW FindNormalChord = new FindDimensionW();
                                        FindDimensionW h2 = FindNormalChord.Calculate(estimatedParameters, ped, gearingType, analysisType, _measuringTooth, TypeMeasuringDimension.DimensionM, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, listRoll[msj], 0);
                                        evol_buff = h2.RadiusEvol;
                                        dimensionW = h2.DimensionW;
                                        correctionAngleW = _interval / 2;

                                        x1 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff - correctionAngleW)[0, 0];
                                        y1 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff - correctionAngleW)[0, 1];
                                        x2 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff + correctionAngleW)[0, 0];
                                        y2 = Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, 0 - correctionAngleSpace, evol_buff + correctionAngleW)[0, 1];
                                        angleEvol = Math.Atan(Math.Abs((x1 - x2) * Math.Cos(estimatedParameters.RadToothLeaningAngle)) / Math.Abs(y1 - y2));

                                        k = dimensionW / Math.Cos(angleEvol);
                                        interimRoll.Add(k);
                                        x = listRoll[msj] / 2 + _plus * Math.Tan(angleEvol) * dimensionW / 2;

                                        if (teethNumber % 2 == 0)
                                        {
                                            listOfRadius.Add(2 * (x + _plus * interimRoll[msj] / 2));
                                        }
                                        else if (teethNumber % 2 != 0)
                                        {
                                            listOfRadius.Add(2 * x * Math.Sin((Math.PI - toothStepAngle / 2) / 2) + _plus * interimRoll[msj]);
                                        }

                                        // Row 1 keeps the user's diameter exactly, paired with the
                                        // M of the first refined step whose roller exceeds it.
                                        if (interimRoll[msj] > userRollDiameter)
                                        {
                                            twoRadius[1, 0] = userRollDiameter;
                                            twoRadius[1, 1] = listOfRadius[msj];
                                            break;
                                        }
                                        msj++;
                                    }
                                    // These breaks leave the inner for loop and then the outer
                                    // while loop, so nothing more is scanned.
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                i++;
            }
            return twoRadius;
            #endregion
        }
    }
}
