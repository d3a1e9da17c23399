/*
 * Collects the control dimensions of a pinion and its gear and turns them into limit-checked
 * parameters. CalculateParamNumerical reads the shared parts of GearData and calls
 * NumberTeethAndValueDimensionW, FindParametersDimensionM, CurvatureAtContactPointsGost and
 * FindChordParameters once per part. It stores their results in a StandardParametersNumerical
 * instance. MapToAnalysisDataNumerical then copies that instance into NumericalComputationData. It
 * picks the selected tooth-count variant, attaches lower and upper limits with their conditions,
 * and flags whether a custom measuring roller diameter lies within the computed range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Cylindrical.Calculation;
using CalcType = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Intermediate holder: CalculateParamNumerical fills one instance and passes it to
    /// MapToAnalysisDataNumerical.
    /// </summary>
    internal class StandardParametersNumerical
    {
        /// <summary>
        /// Rows from NumberTeethAndValueDimensionW, each a double[] indexed by
        /// ColumnNameNumbersAndDimension. The mapper takes the first row as the lower limit, the
        /// last row as the upper limit, and the selected row for the values.
        /// </summary>
        private List<double[]> VariantsNumberTeethInGeneralNormalPinion { get; set; }
        private List<double[]> VariantsNumberTeethInGeneralNormalGear { get; set; }
        /// <summary>
        /// The part's work depth, or with a chevron half of what remains after the groove depth is
        /// removed.
        /// </summary>
        public double DepthPinion { get; set; }
        public double DepthGear { get; set; }
        public double LengthChordPinion { get; set; }
        public double LengthChordGear { get; set; }
        public double HeightChordPinion { get; set; }
        public double HeightChordGear { get; set; }
        public double LengthNormalChordPinion { get; set; }
        public double LengthNormalChordGear { get; set; }
        public double HeightNormalChordPinion { get; set; }
        public double HeightNormalChordGear { get; set; }
        public double DimensionMPinion { get; set; }
        public double DimensionMGear { get; set; }
        /// <summary>
        /// Filled from the roller table: SizeD from column 0 of the middle row, MaxSizeD and
        /// MinSizeD from column 0 of the last and first rows, and DimensionM from column 1 of the
        /// middle row.
        /// </summary>
        public double SizeDPinion { get; set; }
        public double SizeDGear { get; set; }
        public double MaxSizeDPinion { get; set; }
        public double MaxSizeDGear { get; set; }
        public double MinSizeDPinion { get; set; }
        public double MinSizeDGear { get; set; }
        public double OverlapRatioCoefficient { get; set; }
        public double TransverceOverlapCoefficient { get; set; }
        public double TotalOverlapCoefficient { get; set; }
        public double AngleAlfaDPinion { get; set; }
        public double AngleAlfaDGear { get; set; }

        /// <summary>
        /// Every value is computed twice, once with AnalysisType.Pinion and once with
        /// AnalysisType.Gear, from the same shared gear data.
        /// </summary>
        public static NumericalComputationData CalculateParamNumerical(DialogData data, GearData gearData)
        {
            // The same five shared objects feed every pinion and gear call below.
            EstimatedParameters estimatedParameters = gearData.EstimatedParameters;
            TypeModelData typeModelData = gearData.TypeModelData;
            DomainDefinition domainDefinition = gearData.DomainDefinition;
            GearingParameters gearingParameters = gearData.GearingParameters;
            EvolInputData evolInputData = gearData.EvolInputData;

            StandardParametersNumerical standardParametersNumerical = new StandardParametersNumerical();
            bool chevron = data.ChevronInput.HasChevron;
            double chevronPinionGrooveDepth = (double)data.ChevronInput.Pinion.GrooveDepth;
            double chevronGearGrooveDepth = (double)data.ChevronInput.Gear.GrooveDepth;
            // The pinion and gear calls differ only in AnalysisType. An empty returned list is
            // handled by the mapper, which writes zeros.
            standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion = NumberTeethAndValueDimensionW.Calculate(estimatedParameters, evolInputData, data.Type, AnalysisType.Pinion, domainDefinition, gearingParameters); //исходное контрольное число зубьев в ОНБ шестерни
            standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear = NumberTeethAndValueDimensionW.Calculate(estimatedParameters, evolInputData, data.Type, AnalysisType.Gear, domainDefinition, gearingParameters); //исходное контрольное число зубьев в ОНБ колеса
            standardParametersNumerical.DepthPinion = typeModelData.WorkPinionDepth;
            standardParametersNumerical.DepthGear = typeModelData.WorkGearDepth;
            // Example: work depth 100 and groove depth 20 give (100 - 20) / 2 = 40 per half.
            if (chevron)
            {     //если прямозубое, то не надо считать с учётом желобов шеврона
                standardParametersNumerical.DepthPinion = (typeModelData.WorkPinionDepth - chevronPinionGrooveDepth) / 2;
                standardParametersNumerical.DepthGear = (typeModelData.WorkGearDepth - chevronGearGrooveDepth) / 2;
            }
            double[,] tableOfValuesDimensionMPinion = new double[3, 2]; //0 - минимальный размер над роликами/шариками и соответствующий размер по эвольвенте шестерни; 1 - исходный размер над роликами/шариками и соответствующий размер по эвольвенте шестерни;
                                                                        // 2 - максимальный размер над роликами/шариками и соответствующий размер по эвольвентешестрни;
            double[,] tableOfValuesDimensionMGear = new double[3, 2]; //0 - минимальный размер над роликами/шариками и соответствующий размер по эвольвенте колеса; 1 - исходный размер над роликами/шариками и соответствующий размер по эвольвенте колеса;
                                                                      // 2 - максимальный размер над роликами/шариками и соответствующий размер по эвольвенте колеса
            double standardPinionMeasuringRollerDiameter = (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter;
            double standardGearMeasuringRollerDiameter = (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter;
            tableOfValuesDimensionMPinion = FindParametersDimensionM.Calculate(data, estimatedParameters, evolInputData, data.Type, AnalysisType.Pinion, domainDefinition, gearingParameters, typeModelData, standardPinionMeasuringRollerDiameter);
            tableOfValuesDimensionMGear = FindParametersDimensionM.Calculate(data, estimatedParameters, evolInputData, data.Type, AnalysisType.Gear, domainDefinition, gearingParameters, typeModelData, standardGearMeasuringRollerDiameter);
            standardParametersNumerical.MaxSizeDPinion = tableOfValuesDimensionMPinion[2, 0];
            standardParametersNumerical.MaxSizeDGear = tableOfValuesDimensionMGear[2, 0];
            standardParametersNumerical.MinSizeDPinion = tableOfValuesDimensionMPinion[0, 0];
            standardParametersNumerical.MinSizeDGear = tableOfValuesDimensionMGear[0, 0];
            standardParametersNumerical.DimensionMPinion = tableOfValuesDimensionMPinion[1, 1];
            standardParametersNumerical.DimensionMGear = tableOfValuesDimensionMGear[1, 1];
            standardParametersNumerical.SizeDPinion = tableOfValuesDimensionMPinion[1, 0];
            standardParametersNumerical.SizeDGear = tableOfValuesDimensionMGear[1, 0];
            // This needs SizeD from the roller table, so it must run after the assignments above;
            // it also takes each part's tooth count and offset.
            standardParametersNumerical.AngleAlfaDPinion = CurvatureAtContactPointsGost.CalculateAngleD(data, AnalysisType.Pinion, estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, standardParametersNumerical.SizeDPinion);
            standardParametersNumerical.AngleAlfaDGear = CurvatureAtContactPointsGost.CalculateAngleD(data, AnalysisType.Gear, estimatedParameters, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, standardParametersNumerical.SizeDGear);
            // Transverse and normal chords use separate FindChordParameters objects. Each
            // Calculate result replaces its variable, so the values read below come from the
            // returned instance.
            FindChordParameters findChordParametersPinion = new FindChordParameters();
            findChordParametersPinion = findChordParametersPinion.Calculate(estimatedParameters, evolInputData, data.Type, AnalysisType.Pinion, TypeMeasuringDimension.TransverseChord, domainDefinition, gearingParameters);
            FindChordParameters findChordParametersGear = new FindChordParameters();
            findChordParametersGear = findChordParametersGear.Calculate(estimatedParameters, evolInputData, data.Type, AnalysisType.Gear, TypeMeasuringDimension.TransverseChord, domainDefinition, gearingParameters);
            standardParametersNumerical.LengthChordPinion = findChordParametersPinion.LengthChord;
            standardParametersNumerical.LengthChordGear = findChordParametersGear.LengthChord;
            standardParametersNumerical.HeightChordPinion = findChordParametersPinion.HeightChord;
            standardParametersNumerical.HeightChordGear = findChordParametersGear.HeightChord;          
            FindChordParameters findNormalChordParametersPinion = new FindChordParameters();
            findNormalChordParametersPinion = findNormalChordParametersPinion.Calculate(estimatedParameters, evolInputData, data.Type, AnalysisType.Pinion, TypeMeasuringDimension.NormalChord, domainDefinition, gearingParameters);
            FindChordParameters findNormalChordParametersGear = new FindChordParameters();
            findNormalChordParametersGear = findNormalChordParametersGear.Calculate(estimatedParameters, evolInputData, data.Type, AnalysisType.Gear, TypeMeasuringDimension.NormalChord, domainDefinition, gearingParameters);
            standardParametersNumerical.LengthNormalChordPinion = findNormalChordParametersPinion.LengthChord;
            standardParametersNumerical.LengthNormalChordGear = findNormalChordParametersGear.LengthChord;
            standardParametersNumerical.HeightNormalChordPinion = findNormalChordParametersPinion.HeightChord;
            standardParametersNumerical.HeightNormalChordGear = findNormalChordParametersGear.HeightChord;
            // Results leave only through the mapper.
            return MapToAnalysisDataNumerical(data, standardParametersNumerical);
        }

        /// <summary>
        /// Builds the output from a filled StandardParametersNumerical and the selections stored in
        /// the dialog data. The pinion and gear blocks run the same steps independently.
        /// </summary>
        public static NumericalComputationData MapToAnalysisDataNumerical(DialogData data, StandardParametersNumerical standardParametersNumerical)
        {
            NumericalComputationData analysisData = new NumericalComputationData();
            analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion = new ListStandardizedParameter();
            analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.Values = new List<double>();
            // The offered choices are the control tooth count of every variant, in the order
            // received.
            for (int i = 0; i < standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.Count; i++)
            {
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.Values.Add(standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.ElementAt(i)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth]);
            }
            if (standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.Count > 0)
            {
                int currentIndex = 0;
                // A negative stored selection means the user has not chosen, and the last variant
                // becomes the default. A non-negative selection smaller than Count is used as is;
                // one at or beyond Count also falls back to the last variant.
                if (data.OperatingCharacteristics.StandardizedControlParameters.SelectedPinionNumberOfTeethInGeneralNormal >= 0 &&
                    data.OperatingCharacteristics.StandardizedControlParameters.SelectedPinionNumberOfTeethInGeneralNormal < standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.Count)
                {
                    currentIndex = data.OperatingCharacteristics.StandardizedControlParameters.SelectedPinionNumberOfTeethInGeneralNormal;
                }
                else
                {
                    currentIndex = standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.Count - 1;
                }
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.SelectedIndex = currentIndex;
                // Example: control counts 3, 4, 5 with no stored selection give index 2, Value 5,
                // LowerLimit 3 and UpperLimit 5. A stored selection of 0 gives Value 3 with the
                // same limits.
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LowerLimit = standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.First()[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth];
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LimitCondition = LimitCondition.GreaterOrEqual;
                analysisData.NumberTeethInGeneralNormalForUpperLimit.Pinion = new StandardizedParameter { Value = standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.ElementAt(currentIndex)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth], UpperLimit = standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.Last()[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth], LimitCondition = LimitCondition.LessOrEqual };
                // The W length and the depth limit also follow the selected variant, so changing
                // the selection moves all three together.
                analysisData.GeneralNormalLength.Pinion = standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.ElementAt(currentIndex)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.DimensionW];
                // The depth must be strictly greater than DimensionB of the selected variant.
                analysisData.Depth.Pinion = new StandardizedParameter { Value = standardParametersNumerical.DepthPinion, LowerLimit = standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion.ElementAt(currentIndex)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.DimensionB], LimitCondition = LimitCondition.Greater };
            }
            else
            {
                // With no variants, every tooth-count value and limit is 0, GeneralNormalLength is
                // 0 and the Values list stays empty.
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.SelectedIndex = 0;
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LowerLimit = 0;
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LimitCondition = LimitCondition.GreaterOrEqual;
                analysisData.NumberTeethInGeneralNormalForUpperLimit.Pinion = new StandardizedParameter { Value = 0, UpperLimit = 0, LimitCondition = LimitCondition.LessOrEqual };
                analysisData.GeneralNormalLength.Pinion = 0;
                analysisData.Depth.Pinion = new StandardizedParameter { Value = standardParametersNumerical.DepthPinion, LowerLimit = 0, LimitCondition = LimitCondition.GreaterOrEqual };
            }

            analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear = new ListStandardizedParameter();
            analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.Values = new List<double>();
            for (int i = 0; i < standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.Count; i++)
            {
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.Values.Add(standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.ElementAt(i)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth]);
            }
            if (standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.Count > 0)
            {
                int currentIndex = 0;
                // This is the same choice rule as for the pinion: a negative stored index, or one
                // at or beyond Count, falls back to the last variant.
                if (data.OperatingCharacteristics.StandardizedControlParameters.SelectedGearNumberOfTeethInGeneralNormal >= 0 &&
                    data.OperatingCharacteristics.StandardizedControlParameters.SelectedGearNumberOfTeethInGeneralNormal < standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.Count)
                {
                    currentIndex = data.OperatingCharacteristics.StandardizedControlParameters.SelectedGearNumberOfTeethInGeneralNormal;
                }
                else
                {
                    currentIndex = standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.Count - 1;
                }
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.SelectedIndex = currentIndex;
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.LowerLimit = standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.First()[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth];
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.LimitCondition = LimitCondition.GreaterOrEqual;
                // The gear's value, lower limit and upper limit come from the selected, first and
                // last rows, as for the pinion.
                analysisData.NumberTeethInGeneralNormalForUpperLimit.Gear = new StandardizedParameter { Value = standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.ElementAt(currentIndex)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth], UpperLimit = standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.Last()[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.ControlNumberTeeth], LimitCondition = LimitCondition.LessOrEqual };
                analysisData.GeneralNormalLength.Gear = standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.ElementAt(currentIndex)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.DimensionW];
                analysisData.Depth.Gear = new StandardizedParameter { Value = standardParametersNumerical.DepthGear, LowerLimit = standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear.ElementAt(currentIndex)[(int)NumberTeethAndValueDimensionW.ColumnNameNumbersAndDimension.DimensionB], LimitCondition = LimitCondition.Greater };
            }
            else
            {
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.SelectedIndex = 0;
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.LowerLimit = 0;
                analysisData.NumberTeethInGeneralNormalForLowerLimit.Gear.LimitCondition = LimitCondition.GreaterOrEqual;
                analysisData.NumberTeethInGeneralNormalForUpperLimit.Gear = new StandardizedParameter { Value = 0, UpperLimit = 0, LimitCondition = LimitCondition.LessOrEqual };
                analysisData.GeneralNormalLength.Gear = 0;
                // With no gear variants the depth is compared only with 0.
                analysisData.Depth.Gear = new StandardizedParameter { Value = standardParametersNumerical.DepthGear, LowerLimit = 0, LimitCondition = LimitCondition.Greater };
            }
            // DimensionM is passed on as a plain number without limits.
            analysisData.DimensionM.Pinion = standardParametersNumerical.DimensionMPinion;
            analysisData.DimensionM.Gear = standardParametersNumerical.DimensionMGear;
            // SizeD is exported twice with the same value: once bounded above by the maximum and
            // once bounded below by the minimum from the roller table.
            analysisData.SizeDForUpperLimit.Pinion = new StandardizedParameter { Value = standardParametersNumerical.SizeDPinion, UpperLimit = standardParametersNumerical.MaxSizeDPinion, LimitCondition = LimitCondition.LessOrEqual };
            analysisData.SizeDForLowerLimit.Pinion = new StandardizedParameter { Value = standardParametersNumerical.SizeDPinion, LowerLimit = standardParametersNumerical.MinSizeDPinion, LimitCondition = LimitCondition.GreaterOrEqual };
            analysisData.SizeDForUpperLimit.Gear = new StandardizedParameter { Value = standardParametersNumerical.SizeDGear, UpperLimit = standardParametersNumerical.MaxSizeDGear, LimitCondition = LimitCondition.LessOrEqual };
            analysisData.SizeDForLowerLimit.Gear = new StandardizedParameter { Value = standardParametersNumerical.SizeDGear, LowerLimit = standardParametersNumerical.MinSizeDGear, LimitCondition = LimitCondition.GreaterOrEqual }; ;
            // The pinion roller check applies only when the CustomGearMeasuringRollerDiameter flag
            // is set. The pinion roller diameter must then lie within [MinSizeDPinion,
            // MaxSizeDPinion], ends included. Example: limits 5 and 8 accept 8 and reject 8.5.
            // With the flag clear the check passes.
            if (data.OperatingCharacteristics.StandardizedControlParameters.CustomGearMeasuringRollerDiameter)
            {
                if ((double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter >= standardParametersNumerical.MinSizeDPinion &&
                    (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter <= standardParametersNumerical.MaxSizeDPinion)
                {
                    analysisData.CheckRollDiameterPinion = true;
                }
                else
                {
                    analysisData.CheckRollDiameterPinion = false;
                }
            }
            else
            {
                analysisData.CheckRollDiameterPinion = true;
            }
            // The gear roller diameter is checked the same way against the gear's own limits.
            if (data.OperatingCharacteristics.StandardizedControlParameters.CustomGearMeasuringRollerDiameter)
            {
                if ((double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter >= standardParametersNumerical.MinSizeDGear &&
                    (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter <= standardParametersNumerical.MaxSizeDGear)
                {
                    analysisData.CheckRollDiameterGear = true;
                }
                else
                {
                    analysisData.CheckRollDiameterGear = false;
                }
            }
            else
            {
                analysisData.CheckRollDiameterGear = true;
            }
            // Chord lengths and heights are copied without limits.
            analysisData.LengthChord.Pinion = standardParametersNumerical.LengthChordPinion;
            analysisData.LengthChord.Gear = standardParametersNumerical.LengthChordGear;
            analysisData.HeightChord.Pinion = standardParametersNumerical.HeightChordPinion;
            analysisData.HeightChord.Gear = standardParametersNumerical.HeightChordGear;
            analysisData.LengthNormalChord.Pinion = standardParametersNumerical.LengthNormalChordPinion;
            analysisData.LengthNormalChord.Gear = standardParametersNumerical.LengthNormalChordGear;
            analysisData.HeightNormalChord.Pinion = standardParametersNumerical.HeightNormalChordPinion;
            analysisData.HeightNormalChord.Gear = standardParametersNumerical.HeightNormalChordGear;
            // NominalOffsets repeats values set above. DimensionW mirrors GeneralNormalLength, so
            // it is 0 when there are no variants, and DimensionSc takes the transverse chord
            // length, not the normal one.
            analysisData.NominalOffsets.AngleAlfaDPinion = standardParametersNumerical.AngleAlfaDPinion;
            analysisData.NominalOffsets.AngleAlfaDGear = standardParametersNumerical.AngleAlfaDGear;
            analysisData.NominalOffsets.DimensionWPinion = analysisData.GeneralNormalLength.Pinion;
            analysisData.NominalOffsets.DimensionWGear = analysisData.GeneralNormalLength.Gear;
            analysisData.NominalOffsets.DimensionMPinion = standardParametersNumerical.DimensionMPinion;
            analysisData.NominalOffsets.DimensionMGear = standardParametersNumerical.DimensionMGear;
            analysisData.NominalOffsets.DimensionScPinion = standardParametersNumerical.LengthChordPinion;
            analysisData.NominalOffsets.DimensionScGear = standardParametersNumerical.LengthChordGear;
            return analysisData;
        }
    }
}
