/*
 * Computes bevel gear checking dimensions for pinion and wheel under DIN and ISO rules, all angles
 * in radians. The DIN path takes the measure-section cone distances from the input, derives the
 * spiral angle and transverse thickness there through shared BevelStandardParameters helpers, and
 * turns them into chordal thickness and chordal height. The ISO path computes mean normal
 * diameter, chordal thickness and chordal addendum, then the minimum and maximum pinion profile
 * shift coefficients at the checked section. Each step reads values set by earlier steps, so the
 * call order inside each CalculateParam matters.
 */
using System;
using TFlex.Gears.Plugin.Bevel;
using static TFlex.Gears.Plugin.BevelDinCalculation;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds DIN chordal checking values for one gear pair; each property is a pinion/wheel pair
    /// created empty and filled only by CalculateParam.
    /// </summary>
    internal class BevelStandardParametersDin
    {
        /// <summary>
        /// Конусное расстояние до измеряемого сечения (внешнее конусное расстояние)
        /// </summary>
        public BevelDoublePair ConeDistanceToMeasureSection { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Угол спирали в измеряемом сечении
        /// </summary>
        public BevelDoublePair SpiraleAngleInMeasureSection { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Толщина зуба по дуге окружности выступов в луче зрения в измеряемом сечении
        /// </summary>
        public BevelDoublePair TransverseThicknessInMeasureSection { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Толщина зуба по хорде делительной окружности в измеряемом сечении
        /// </summary>
        public BevelDoublePair PitchChordThicknessInMeasureSection { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Высота по дуге окружности выступов до хорды начальной окружности в измеряемом сечении
        /// </summary>
        public BevelDoublePair HeightToPitchChordInMeasureSection { get; set; } = new BevelDoublePair();


        /// <summary>
        /// Расчет параметров БКП для зубчатых пар из стандарта DIN
        /// </summary>
        public static BevelStandardParametersDin CalculateParam(BevelGearPair bevelGear, BevelGearData calcData)
        {
            BevelStandardParametersDin param = new BevelStandardParametersDin();
            GearingInput parameters = bevelGear.Parameters;

            // The input pair names its second member Gear; it is stored here as Wheel, and every
            // later step reads these two distances.
            param.ConeDistanceToMeasureSection.Pinion = parameters.GeometryAnalysis.ConeDistanceToMeasureSection.Pinion;
            param.ConeDistanceToMeasureSection.Wheel = parameters.GeometryAnalysis.ConeDistanceToMeasureSection.Gear;

            // Must follow the cone distance assignment, because the spiral angle is evaluated at
            // that distance; the returned pair replaces the default instance.
            param.SpiraleAngleInMeasureSection = BevelStandardParameters.SpiraleAngleInMeasureSectionClac(calcData, param.ConeDistanceToMeasureSection);
            
            // Needs both the spiral angle and the cone distance from the two previous steps, so
            // these three assignments cannot be reordered.
            param.TransverseThicknessInMeasureSection = BevelStandardParameters.TransverseThicknessInMeasureSectionClac(calcData, param.SpiraleAngleInMeasureSection, param.ConeDistanceToMeasureSection);

            // Pinion and wheel run through the same formula, each with its own pitch angle,
            // thickness and cone distance.
            param.PitchChordThicknessInMeasureSection.Pinion = PitchChordThicknessInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, param.TransverseThicknessInMeasureSection.Pinion, param.ConeDistanceToMeasureSection.Pinion);
            param.PitchChordThicknessInMeasureSection.Wheel = PitchChordThicknessInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, param.TransverseThicknessInMeasureSection.Wheel, param.ConeDistanceToMeasureSection.Wheel);

            // The mean addendum, addendum angle and mean cone distance let the helper shift the
            // addendum from the mean section to the measure section before the chordal correction
            // is added.
            param.HeightToPitchChordInMeasureSection.Pinion = HeightToPitchChordInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Pinion, calcData.BevelStandardGeometricalParameters.Angles.AddendumAngle.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, param.TransverseThicknessInMeasureSection.Pinion, param.ConeDistanceToMeasureSection.Pinion);
            param.HeightToPitchChordInMeasureSection.Wheel = HeightToPitchChordInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Wheel, calcData.BevelStandardGeometricalParameters.Angles.AddendumAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, param.TransverseThicknessInMeasureSection.Wheel, param.ConeDistanceToMeasureSection.Wheel);

            return param;
        }



        /// <summary>
        /// Converts an arc tooth thickness on the local pitch circle into the straight chord across
        /// it.
        /// </summary>
        public static double PitchChordThicknessInMeasureSectionCalc(double pitchAngle, double transverseThicknessInMeasureSection, double currentConeDistance)
        {
            // Pitch diameter at the given cone distance, from the DIN adjustment helper; a zero
            // result makes the next division yield NaN or infinity.
            double currentPitchDiameter = BevelDinAdjustedParamCalc.AdjustedDiameter(pitchAngle, currentConeDistance);
            // The arc s spans a central angle of 2s/d, so the chord is d·sin(s/d); for d = 100 and
            // s = 10 this gives 100·sin(0.1) ≈ 9.983, slightly less than the arc.
            return currentPitchDiameter * Math.Sin(transverseThicknessInMeasureSection / currentPitchDiameter);
        }

        /// <summary>
        /// Height from the tooth tip to the thickness chord: the addendum at the measure section
        /// plus the sag of the pitch arc under its chord.
        /// </summary>
        public static double HeightToPitchChordInMeasureSectionCalc(double pitchAngle, double meanAddendum, double addendumAngle, double meanConeDistance, double transverseThicknessInMeasureSection, double currentConeDistance)
        {
            double currentPitchDiameter = BevelDinAdjustedParamCalc.AdjustedDiameter(pitchAngle, currentConeDistance);
            double currentAddendum = BevelDinAdjustedParamCalc.AdjustedAddendum(meanAddendum, addendumAngle, meanConeDistance, currentConeDistance);
            // The sag is 0.5·d·(1 − cos(s/d)), projected by cos(pitchAngle); for d = 100, s = 10
            // and a pitch angle of 0 it adds about 0.250 to the addendum.
            return currentAddendum + 0.5 * currentPitchDiameter * (1 - Math.Cos(transverseThicknessInMeasureSection / currentPitchDiameter)) * Math.Cos(pitchAngle);
        }

    }



    /// <summary>
    /// Holds ISO checking values: mean chordal dimensions and the pinion profile shift range at the
    /// checked section.
    /// </summary>
    internal class BevelStandardParametersIso
    {
        /// <summary>
        /// Средний диаметр по нормали
        /// </summary>
        public BevelDoublePair MeanNormalDiameter { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Средняя нормальная хорда зубчатого колеса
        /// </summary>
        public BevelDoublePair MeanNormalChordalThickness { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Средняя хордальная головка зуба (относительно вершинной плоскости)
        /// </summary>
        public BevelDoublePair MeanChordalAddendum { get; set; } = new BevelDoublePair();



        /// <summary>
        /// Конусное расстояние до проверяемого сечения
        /// </summary>
        public BevelDoublePair ConeDistanceToCheckedSection { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Угол спирали зуба в проверяемом сечении
        /// </summary>
        public BevelDoublePair SpiraleAngleInCheckedSection { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Минимальный коэффициент смещения шестерни
        /// </summary>
        public double MinProfileShiftCoefficientPinion { get; set; } = new double();

        /// <summary>
        /// Максимальный коэффициент смещения шестерни
        /// </summary>
        public double MaxProfileShiftCoefficientPinion { get; set; } = new double();



        /// <summary>
        /// These pair the pinion's actual profile shift with the computed minimum or maximum as a
        /// limit, so the caller can check both bounds.
        /// </summary>
        public StandardizedParameter ProfileShiftCoefficientPinionWithMinLimit { get; set; } = new StandardizedParameter();
        public StandardizedParameter ProfileShiftCoefficientPinionWithmaxLimit { get; set; } = new StandardizedParameter();

        /// <summary>
        /// Расчет параметров БКП для зубчатых пар из стандарта ИСО
        /// </summary>
        public static BevelStandardParametersIso CalculateParam(BevelGearPair bevelGear, BevelGearData calcData)
        {
            BevelStandardParametersIso param = new BevelStandardParametersIso();
            GearingInput parameters = bevelGear.Parameters;

            // Pinion and wheel share the mean normal pressure angle but use their own pitch angle,
            // mean pitch diameter and mean spiral angle.
            param.MeanNormalDiameter.Pinion = MeanNormalDiameterCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion);
            param.MeanNormalDiameter.Wheel = MeanNormalDiameterCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel);

            // Uses the normal diameter just computed, so this must come after the lines above.
            param.MeanNormalChordalThickness.Pinion = MeanNormalChordalThicknessCalc(calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion, param.MeanNormalDiameter.Pinion);
            param.MeanNormalChordalThickness.Wheel = MeanNormalChordalThicknessCalc(calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel, param.MeanNormalDiameter.Wheel);

            // Also depends on the mean normal diameter, through the chordal sag term.
            param.MeanChordalAddendum.Pinion = MeanChordalAddendumCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion, param.MeanNormalDiameter.Pinion);
            param.MeanChordalAddendum.Wheel = MeanChordalAddendumCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel, param.MeanNormalDiameter.Wheel);

            // The checked-section distances come straight from the input; the input's Gear value
            // becomes Wheel.
            param.ConeDistanceToCheckedSection.Pinion = parameters.GeometryAnalysis.ConeDistanceToCheckedSection.Pinion;
            param.ConeDistanceToCheckedSection.Wheel = parameters.GeometryAnalysis.ConeDistanceToCheckedSection.Gear;

            double offsetAngleInPitchPlane;
            // The offset angle is used only for hypoid gears. Every other form uses
            // zero, which makes cos(offset) equal 1 in the limit pressure angle.
            if (calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
            {
                offsetAngleInPitchPlane = calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp;
            }
            else
            {
                offsetAngleInPitchPlane = 0;
            }

            // The same helper as in the DIN path, here evaluated at the checked-section cone
            // distance instead of the measure section.
            param.SpiraleAngleInCheckedSection = BevelStandardParameters.SpiraleAngleInMeasureSectionClac(calcData, param.ConeDistanceToCheckedSection);

            
            double smallerEffectivePressureAngle;
            // Besides the minimum shift, this returns the smaller effective pressure angle, which
            // the maximum calculation needs, so the minimum must be computed first.
            param.MinProfileShiftCoefficientPinion = MinProfileShiftCoefficientPinionCalc(calcData.BevelStandardGeometricalParameters, param.ConeDistanceToCheckedSection, param.SpiraleAngleInCheckedSection, offsetAngleInPitchPlane, out smallerEffectivePressureAngle);
            param.MaxProfileShiftCoefficientPinion = MaxProfileShiftCoefficientPinionCalc(calcData.BevelStandardGeometricalParameters, param.ConeDistanceToCheckedSection, param.SpiraleAngleInCheckedSection, smallerEffectivePressureAngle);

            // The value is the pinion's profile shift from the geometry; LimitCondition.Greater
            // pairs it with the minimum as a lower limit.
            param.ProfileShiftCoefficientPinionWithMinLimit.Value = calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion;
            param.ProfileShiftCoefficientPinionWithMinLimit.LowerLimit = param.MinProfileShiftCoefficientPinion;
            param.ProfileShiftCoefficientPinionWithMinLimit.LimitCondition = LimitCondition.Greater;

            // The same shift value, checked this time against the maximum as an upper limit with
            // LimitCondition.Less.
            param.ProfileShiftCoefficientPinionWithmaxLimit.Value = calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion;
            param.ProfileShiftCoefficientPinionWithmaxLimit.UpperLimit = param.MaxProfileShiftCoefficientPinion;
            param.ProfileShiftCoefficientPinionWithmaxLimit.LimitCondition = LimitCondition.Less;


            return param;
        }

        /// <summary>
        /// Средний диаметр по нормали
        /// </summary>
        /// <param name="meanNormalPressureAngle">Средний угол зацепления</param>
        /// <param name="pitchAngle">Угол делительного конуса</param>
        /// <param name="meanPitchDiameter">Средний начальный диаметр</param>
        /// <param name="meanSpiraleAngle">Средний угол спирали</param>
        public static double MeanNormalDiameterCalc(double meanNormalPressureAngle, double pitchAngle, double meanPitchDiameter, double meanSpiraleAngle)
        {
            // Divides the mean pitch diameter by (1 − sin²β·cos²α)·cos δ; with β = 0 and δ = 0 the
            // result equals the mean pitch diameter.
            return meanPitchDiameter / ((1 - Math.Pow(Math.Sin(meanSpiraleAngle), 2) * Math.Pow(Math.Cos(meanNormalPressureAngle), 2)) * Math.Cos(pitchAngle));
        }

        public static double MeanNormalChordalThicknessCalc(double maenNormalThickness, double meanNormalDiameter)
        {
            // Same chord formula as the DIN method: diameter times the sine of thickness over
            // diameter, here on the mean normal diameter.
            return meanNormalDiameter * Math.Sin(maenNormalThickness / meanNormalDiameter);
        }

        public static double MeanChordalAddendumCalc(double pitchAngle, double meanAddendum, double maenNormalThickness, double meanNormalDiameter)
        {
            // Mean addendum plus half the normal diameter times cos δ times (1 − cos(s/d)), the
            // arc sag under the chordal thickness.
            return meanAddendum + 0.5 * meanNormalDiameter * Math.Cos(pitchAngle) * (1 - Math.Cos(maenNormalThickness / meanNormalDiameter));
        }

        /// <summary>
        /// Law of cosines with sides meanConeDistance.Wheel and (pinion mean distance − pinion
        /// checked distance) and the offset angle between them. With offset 0 it becomes the
        /// absolute difference, e.g. 100 and (110 − 30) give 20.
        /// </summary>
        public static double ConeDistanceToCheckedSectionWheelCalc(BevelDoublePair meanConeDistance, double offsetAngleInPitchPlane, double coneDistanceToCheckedSectionPinion)
        {
            return Math.Sqrt(
                Math.Pow(meanConeDistance.Wheel, 2) +
                Math.Pow(meanConeDistance.Pinion - coneDistanceToCheckedSectionPinion, 2) -
                2 * meanConeDistance.Wheel * (meanConeDistance.Pinion - coneDistanceToCheckedSectionPinion) * Math.Cos(offsetAngleInPitchPlane)
                );
        }

        public static double CurrentPitchDiameterCalc(double pitchAngle, double currentConeDistance)
        {
            // Pitch diameter at any cone distance R: 2·R·sin δ; R = 100 at δ = 30° gives 100.
            return 2 * currentConeDistance * Math.Sin(pitchAngle);
        }

        public static double CurrentNormalModuleCalc(double teethNumberWheel, double currentSpiraleAngleWheel, double currentPitchDiameterWheel)
        {
            // Normal module from diameter, spiral angle and tooth count: d·cos β / z; d = 100, β =
            // 0, z = 25 gives 4.
            return currentPitchDiameterWheel * Math.Cos(currentSpiraleAngleWheel) / teethNumberWheel;
        }

        public static double CurrentEffectiveDiameterPinionCalc(BevelDoublePair teethNumber, BevelDoublePair currentSpiraleAngle, double currentPitchDiameterWheel)
        {
            // Scales the wheel's current pitch diameter by the tooth ratio and the spiral angle
            // cosines. With equal spiral angles it is simply d_wheel·z_pinion/z_wheel.
            return currentPitchDiameterWheel * teethNumber.Pinion * Math.Cos(currentSpiraleAngle.Wheel) / (teethNumber.Wheel * Math.Cos(currentSpiraleAngle.Pinion));
        }

        public static double AppropriateConeDistancePinionCalc(double pitchAnglePinion, double currentEffectiveDiameterPinion)
        {
            // Inverse of CurrentPitchDiameterCalc: turns the pinion effective diameter back into a
            // cone distance along the pinion pitch cone.
            return currentEffectiveDiameterPinion / (2 * Math.Sin(pitchAnglePinion));
        }

        public static double LimitPressureAngleCalc(BevelDoublePair pitchAngle, BevelDoublePair currentSpiraleAngle, double offsetAngleInPitchPlane, double coneDistanceToCheckedSectionWheel, double appropriateConeDistancePinion)
        {
            // Arctangent of tan δ1·tan δ2/cos(offset) times a ratio of the two cone distances
            // weighted by spiral-angle sines over pitch-angle tangents, negated. Zero offset
            // divides by 1, and equal numerator terms give an angle of 0.
            return -Math.Atan(Math.Tan(pitchAngle.Pinion) * Math.Tan(pitchAngle.Wheel) / Math.Cos(offsetAngleInPitchPlane) *
                (
                (appropriateConeDistancePinion * Math.Sin(currentSpiraleAngle.Pinion) - coneDistanceToCheckedSectionWheel * Math.Sin(currentSpiraleAngle.Wheel))
                /
                (appropriateConeDistancePinion * Math.Tan(pitchAngle.Pinion) + coneDistanceToCheckedSectionWheel * Math.Tan(pitchAngle.Wheel))
                ));
        }

        public static double WorkingToolAddendumPinionCalc(double meanConeDisatnceWheel, double meanNormalModule, double addendumAngleWheel, double addendumFactor, double coneDistanceToCheckedSectionWheel)
        {
            // Tool addendum factor corrected by how far the wheel's checked section lies from its
            // mean section, scaled by tan of the wheel addendum angle over the mean normal module.
            // At the mean section the factor is returned unchanged.
            return addendumFactor + (coneDistanceToCheckedSectionWheel - meanConeDisatnceWheel) * Math.Tan(addendumAngleWheel) / meanNormalModule;
        }

        public static double MinimumProfileShiftCoefficientAtCheckpointCalc(double meanNormalModule, double smallerEffectivePressureAngle, double workingToolAddendum, double intermediateValue, double currentNormalModule)
        {
            // 1.1 times the tool addendum, minus the intermediate value times the current-to-mean
            // module ratio times sin²α/2; a larger pressure angle lowers the result.
            return 1.1 * workingToolAddendum - intermediateValue * currentNormalModule * Math.Pow(Math.Sin(smallerEffectivePressureAngle), 2) / (2 * meanNormalModule);
        }

        public static double IntermediateValueCalc(double meanNormalPressureAngle, double teethNumber, double pitchAngle, double currentSpiraleAngle)
        {
            // Tooth count divided by (1 − sin²β·cos²α)·cos β·cos δ; with β = 0 and δ = 0 this is
            // just the tooth count.
            return teethNumber / ((1 - Math.Pow(Math.Sin(currentSpiraleAngle), 2) * Math.Pow(Math.Cos(meanNormalPressureAngle), 2)) * Math.Cos(currentSpiraleAngle) * Math.Cos(pitchAngle));
        }

        public static double MinProfileShiftCoefficientPinionCalc(BevelStandardGeometricalParameters geomParam, BevelDoublePair coneDistanceToCheckedSection, BevelDoublePair currentSpiraleAngle, double offsetAngleInPitchPlane, out double smallerEffectivePressureAngle)
        {
            // Only the wheel diameter is needed first; the pinion entry of this pair is filled
            // later for the diameter correction term.
            BevelDoublePair currentPitchDiameter = new BevelDoublePair();
            currentPitchDiameter.Wheel = CurrentPitchDiameterCalc(geomParam.Angles.PitchAngle.Wheel, coneDistanceToCheckedSection.Wheel);
            double currentEffectiveDiameterPinion = CurrentEffectiveDiameterPinionCalc(geomParam.TeethNumber, currentSpiraleAngle, currentPitchDiameter.Wheel);
            double appropriateConeDistancePinion = AppropriateConeDistancePinionCalc(geomParam.Angles.PitchAngle.Pinion, currentEffectiveDiameterPinion);
            // The limit pressure angle depends on the spiral angles at the checked section and on
            // the pinion cone distance derived just above.
            double limitPressureAngle = LimitPressureAngleCalc(
                geomParam.Angles.PitchAngle,
                currentSpiraleAngle,
                offsetAngleInPitchPlane,
                coneDistanceToCheckedSection.Wheel,
                appropriateConeDistancePinion
                );

            // The limit angle is subtracted on the drive flank and added on the coast flank. With
            // 20° on both and a limit of 1°, drive becomes 19°, coast 21°, and 19° is taken.
            BevelDoubleTypeSide generatedNormalPressureAngle = new BevelDoubleTypeSide();
            generatedNormalPressureAngle.DriveSide = geomParam.Angles.GeneratedNormalPressureAngle.DriveSide - limitPressureAngle;
            generatedNormalPressureAngle.CoastSide = geomParam.Angles.GeneratedNormalPressureAngle.CoastSide + limitPressureAngle;
            // On a tie the drive side value is used; both are equal then, so the result does not
            // change.
            if (generatedNormalPressureAngle.CoastSide < generatedNormalPressureAngle.DriveSide)
                smallerEffectivePressureAngle = generatedNormalPressureAngle.CoastSide;
            else
                smallerEffectivePressureAngle = generatedNormalPressureAngle.DriveSide;

            currentPitchDiameter.Pinion = CurrentPitchDiameterCalc(geomParam.Angles.PitchAngle.Pinion, coneDistanceToCheckedSection.Pinion);
            // The pinion tool addendum is measured along the wheel: it uses the wheel's mean cone
            // distance, addendum angle and checked distance.
            double workingToolAddendum = WorkingToolAddendumPinionCalc(geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.Module.MeanNormalModule, geomParam.Angles.AddendumAngle.Wheel, geomParam.Depth.AddendumFactor, coneDistanceToCheckedSection.Wheel);
            double currentNormalModule = CurrentNormalModuleCalc(geomParam.TeethNumber.Wheel, currentSpiraleAngle.Wheel, currentPitchDiameter.Wheel);
            // The intermediate value uses pinion teeth, pitch angle and spiral angle; the module
            // ratio uses the wheel's diameter and spiral angle.
            double intermediateValue = IntermediateValueCalc(geomParam.Angles.MeanNormalPressureAngle, geomParam.TeethNumber.Pinion, geomParam.Angles.PitchAngle.Pinion, currentSpiraleAngle.Pinion);

            // Adds a correction proportional to how much the pinion effective diameter exceeds its
            // own pitch diameter at the checked section, times cos δ1/(2·m_mn); equal diameters
            // add nothing.
            double minimumProfileShiftCoefficientAtCheckpoint = MinimumProfileShiftCoefficientAtCheckpointCalc(geomParam.Module.MeanNormalModule, smallerEffectivePressureAngle, workingToolAddendum, intermediateValue, currentNormalModule) + (currentEffectiveDiameterPinion - currentPitchDiameter.Pinion) * Math.Cos(geomParam.Angles.PitchAngle.Pinion) / (2 * geomParam.Module.MeanNormalModule);

            return minimumProfileShiftCoefficientAtCheckpoint;
        }

        public static double MaxProfileShiftCoefficientPinionCalc(BevelStandardGeometricalParameters geomParam, BevelDoublePair coneDistanceToCheckedSection, BevelDoublePair currentSpiraleAngle, double smallerEffectivePressureAngle)
        {
            // Built with the wheel's tooth count, pitch angle and spiral angle, and the smaller
            // effective pressure angle passed in from the minimum calculation.
            double intermediateValue = IntermediateValueCalc(geomParam.Angles.MeanNormalPressureAngle, geomParam.TeethNumber.Wheel, geomParam.Angles.PitchAngle.Wheel, currentSpiraleAngle.Wheel);
            double currentPitchDiameter = CurrentPitchDiameterCalc(geomParam.Angles.PitchAngle.Wheel, coneDistanceToCheckedSection.Wheel);
            double currentNormalModule = CurrentNormalModuleCalc(geomParam.TeethNumber.Wheel, currentSpiraleAngle.Wheel, currentPitchDiameter);
            // The wheel tool addendum is corrected with the wheel dedendum angle rather than the
            // addendum angle.
            double workingToolAddendum = WorkingToolAddendumWheelCalc(geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.Module.MeanNormalModule, geomParam.Angles.DedendumAngle.Wheel, geomParam.Depth.AddendumFactor, coneDistanceToCheckedSection.Wheel);
            // Negates the expression that MinimumProfileShiftCoefficientAtCheckpointCalc
            // evaluates, here filled with wheel values, and adds no diameter correction term.
            double maxProfileShiftCoefficientPinion = -(1.1 * workingToolAddendum - intermediateValue * currentNormalModule * Math.Pow(Math.Sin(smallerEffectivePressureAngle), 2) / (2 * geomParam.Module.MeanNormalModule));

            return maxProfileShiftCoefficientPinion;
        }

        public static double WorkingToolAddendumWheelCalc(double meanConeDisatnceWheel, double meanNormalModule, double dedendumAngleWheel, double addendumFactor, double coneDistanceToCheckedSectionWheel)
        {
            // Same form as WorkingToolAddendumPinionCalc with tan of the dedendum angle; at the
            // mean section it returns the addendum factor.
            return addendumFactor + (coneDistanceToCheckedSectionWheel - meanConeDisatnceWheel) * Math.Tan(dedendumAngleWheel) / meanNormalModule;
        }
    }
}
