/*
 * Lists the span dimensions DimensionW and DimensionB that FindDimensionW gives on the plane of
 * diameter BasicDiameter, for the measurement rotated by one more half step each pass. The list
 * stops once IntersectionEvolAndWPlane.CalcRadius places the crossing at or beyond a limit radius.
 * Each stored entry holds a count, DimensionW and DimensionB, in the column order of
 * ColumnNameNumbersAndDimension.
 */
using System.Collections.Generic;
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Количество зубьев
    /// </summary>
    class NumberTeethAndValueDimensionW
    {
        /// <summary>
        /// Columns of an entry of Calculate: the number of teeth spanned, the span DimensionW and
        /// DimensionB. The number is the index in the entry.
        /// </summary>
        internal enum ColumnNameNumbersAndDimension
        {
            ControlNumberTeeth = 0,
            DimensionW = 1,
            DimensionB = 2,
        }

        public static List<double[]> Calculate(EstimatedParameters estimatedParameters, EvolInputData ped, Type gearingType, AnalysisType analysisType, DomainDefinition domainDefinition, GearingParameters gearingParameters)
        {
            List<double[]> numberTeethAndChord = new List<double[]>();

            double _change = 0;
            double toothStepAngle = 0;
            double leftRightTooth = 1; //от этого значения зависит поворот у внутренних шестерен
            double correctionAngleSpace = 0;
            double toothHeight = 0;
            TypeMeasuringTooth typeMeasuringTooth = TypeMeasuringTooth.AtTooth;
            if (analysisType == AnalysisType.Pinion)
            {
                toothHeight = ped.BasicDiameter.Pinion;
                _change = ped.Da.Pinion / 2;
                toothStepAngle = gearingParameters.StepAnglePinion;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                toothHeight = ped.BasicDiameter.Gear;
                toothStepAngle = gearingParameters.StepAngleGear;
                if (gearingType == TFlex.Gears.GeneralUtils.Type.External)
                {
                    _change = ped.Da.Gear / 2;
                }
                else if (gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
                {
                    leftRightTooth = -1;
                    _change = domainDefinition.RadiusIntersectionETGear.Evol;
                    typeMeasuringTooth = TypeMeasuringTooth.AtSpace;
                }
            }

            // Only the internal-gear branch selects AtSpace, so this half-step offset always uses
            // the gear's step angle.
            if (typeMeasuringTooth == TypeMeasuringTooth.AtSpace)
            {
                correctionAngleSpace = gearingParameters.StepAngleGear / 2;
            }

            bool lastComparison = false;
            double _toothControlStepAngle = toothStepAngle / 2;
            double numberTeeth = 0;
            int i = 0;
            while (!lastComparison)
            {
                double _rotationAngle = _toothControlStepAngle * i;

                FindDimensionW findNormalChord = new FindDimensionW();
                findNormalChord = findNormalChord.Calculate(estimatedParameters, ped, gearingType, analysisType, typeMeasuringTooth, TypeMeasuringDimension.DimensionW, TypeCalcNormalLineInPlane.Normal, domainDefinition, gearingParameters, toothHeight, _rotationAngle);

                // CalcRadius receives the rotation mirrored by leftRightTooth and shifted by the
                // space offset, so it matches the side being measured.
                double a = IntersectionEvolAndWPlane.CalcRadius(ped, gearingType, analysisType, domainDefinition, toothHeight, _rotationAngle * leftRightTooth - correctionAngleSpace);

                if (a < _change)
                {
                    lastComparison = false;
                }
                else
                {
                    lastComparison = true;
                }

                double dimensionW = findNormalChord.DimensionW;
                double dimensionB = findNormalChord.DimensionB;

                // The loop stops before storing once the crossing reaches the limit, or when
                // DimensionW drops to 0 after at least one entry. Zero results before the first
                // entry are skipped but still counted.
                if (!(a < _change) || (numberTeethAndChord.Count > 0 && dimensionW == 0))
                {
                    break;
                }

                // The count equals i + 1, so an entry with count n was computed at rotation (n −
                // 1)·toothStepAngle/2. Example: i = 2 gives count 3 at one full step angle.
                numberTeeth += 1;
                if (dimensionW > 0)
                {
                    double[] arr = new double[3];
                    arr[0] = numberTeeth;
                    arr[1] = dimensionW;
                    arr[2] = dimensionB;
                    numberTeethAndChord.Add(arr);
                }
                
                i++;
            }
            return numberTeethAndChord;
        }
    }
}
