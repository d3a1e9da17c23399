/*
 * Computes the full geometry of a bevel gear pair and packs it into one BevelGearData result. The
 * static CalculationBevelGearData creates an instance whose constructor runs a chain of
 * calculation steps, most of which take the results of earlier steps. One branch is chosen by the
 * calculation standard in the input: ISO 23509, GOST 19624-74/19326-73 or DIN 3971. Common steps
 * then follow for standard geometry, additional parameters, the Tredgold equivalent cylindrical
 * gear, output parameters and GOST accuracy grades. MapParameters reads the results from the
 * readonly fields, copies selected values between the result objects, adds degree versions of the
 * angles and returns them.
 */
using System;
using TFlex.Model;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс сборки и расчета геометрии конической передачи
    /// </summary>
    internal partial class BevelModelDataCalculation
    {
        #region Поля

        /// <summary>
        /// Коэффициент перевода градусов в радианы
        /// </summary>
        private const double KoefPi = Math.PI / 180;
        /// <summary>
        /// Константа. Применяется как коэффициент разрешения вычислений
        /// </summary>
        private const double DeltaCheckDistanceBetweenPoints = 0.01;
        /// <summary>
        /// Параметры передачи
        /// </summary>
        private Bevel.GearingInput Data { get; set; } = new Bevel.GearingInput();
        /// <summary>
        /// Коническая передача
        /// </summary>
        private readonly BevelGearPair _bevelGear;
        /// <summary>
        /// Текущий открытый документ
        /// </summary>
        private readonly Document _document;
        /// <summary>
        /// Модель типа конических колёс. Задана через ввод пользователя
        /// </summary>
        private readonly BevelTypeModelData bevelTypeModelData;
        /// <summary>
        /// Модель расчета параметров делительного конуса
        /// </summary>
        private readonly BevelPitchConeParameters bevelPitchConeParameters;
        /// <summary>
        /// Модель расчета параметров профиля зуба
        /// </summary>
        private readonly BevelToothProfileParameters bevelToothProfileParameters;
        /// <summary>
        /// Модель расчета базовых параметров
        /// </summary>
        private readonly BevelBasicData bevelBasicData;
        /// <summary>
        /// Модель расчета высоты зуба рассматриваемого сечения 
        /// </summary>
        private readonly BevelToothDepthAtCalculationPoint bevelToothDepthAtCalculationPoint;
        /// <summary>
        /// Модель расчета параметров режущего инструмента
        /// </summary>
        private readonly BevelCutterParameters bevelCutterParameters;
        /// <summary>
        /// Модель расчета углов впадин и вершин зубьев
        /// </summary>
        private readonly BevelRootAndFaceAngles bevelRootAndFaceAngles;
        /// <summary>
        /// Модель расчета ширины вдоль зуба
        /// </summary>
        private readonly BevelFaceWidth bevelFaceWidth;
        /// <summary>
        /// Модель расчета спиральных углов
        /// </summary>
        private readonly BevelInnerAndOuterSpiralAngles bevelInnerAndOuterSpiralAngles;
        /// <summary>
        /// Модель расчета высоты зуба 
        /// </summary>
        private readonly BevelToothDepth bevelToothDepth;
        /// <summary>
        /// Модель расчета толщины зуба 
        /// </summary>
        private readonly BevelToothThickness bevelToothThickness;
        /// <summary>
        /// Модель расчета остальных размеров
        /// </summary>
        private readonly BevelRemainingDimensions bevelRemainingDimensions;
        /// <summary>
        /// Модель расчета для ГОСТ
        /// </summary>
        private readonly BevelGostCalculation bevelGostCalculation;
        /// <summary>
        /// Модель расчета для DIN
        /// </summary>
        private readonly BevelDinCalculation bevelDinCalculation;
        /// <summary>
        /// Модель расчета геометрии колёс
        /// </summary>
        private readonly BevelStandardGeometricalParameters bevelStandardGeometricalParameters;
        /// <summary>
        /// Модель расчета дополнительных геометрических параметров колёс
        /// </summary>
        private readonly BevelAdditionalGeometricalParameters additionalGeometricalParameters;
        /// <summary>
        /// Модель приведения конической передачи к эквивалентной цилиндрической по методу Тредгольда
        /// </summary>
        private readonly BevelTregoldsApproximation bevelTregoldsApproximation;
        /// <summary>
        /// Модель всей геометрии
        /// </summary>
        private readonly BevelOutParameters bevelOutParameters;
        /// <summary>
        /// Модель степеней точности по ГОСТ
        /// </summary>
        private readonly BevelStandardAccuracyNumbersGost accuracyGradesGost;
        /// <summary>
        /// Значения отклонений нормальной делительной толщины зуба
        /// </summary>
        private readonly BevelMeanNormalCircularToothThicknessDeviations _thicknessNormalDeviations;
        #endregion

        #region Конструктор

        /// <summary>
        /// Расчёт геометрии колес
        /// </summary>
        /// <param name="bevelGear">Коническая передача</param>
        /// <param name="document">Документ</param>
        private BevelModelDataCalculation(BevelGearPair bevelGear, Document document, BevelMeanNormalCircularToothThicknessDeviations thicknessDeviations, bool isConeDistanceChangePossuble)
        {
            // Only CalculationBevelGearData calls this private constructor. It stores the inputs
            // before any calculation step runs.
            _bevelGear = bevelGear;
            _document = document;
            // A null deviation set is replaced by a new default instance. Every later step that
            // takes deviations therefore receives an object.
            _thicknessNormalDeviations = thicknessDeviations ?? new BevelMeanNormalCircularToothThicknessDeviations();
            // This replaces the default GearingInput from the property initializer with the pair's
            // own parameters. MapParameters reads Data again later for the pressure angle and the
            // GOST Ha coefficient.
            Data = bevelGear.Parameters;

            // The out flag reports whether the gear type could be built from the input. On false
            // the constructor returns at once, so every readonly calculation field after this one
            // stays null. MapParameters detects this through the null
            // bevelStandardGeometricalParameters and accuracyGradesGost and returns a flagged
            // empty result.
            bevelTypeModelData = CalculationBevelTypeModelData(out bool correctType);
            if (!correctType) return;

            bevelGostCalculation = ZerolValueGost();
            bevelDinCalculation = ZerolValueDin();

            // In the ISO branch the order of steps cannot change, because each step consumes
            // objects produced by earlier ones. For example, root and face angles need the basic
            // data, the depth at the calculation point and the cutter parameters, and the face
            // width needs those angles. The ISO fields are assigned only here. Under GOST or DIN
            // they stay null and are passed to the common steps as null.
            if (Data.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509)
            {
                bevelPitchConeParameters = CalculationBevelPitchConeParameters(bevelTypeModelData);

                bevelToothProfileParameters = CalculationBevelToothProfileParameters(bevelTypeModelData, bevelPitchConeParameters);

                bevelBasicData = CalculationBevelBasicDataISO(bevelPitchConeParameters, bevelToothProfileParameters);

                bevelToothDepthAtCalculationPoint = CalculationBevelToothDepthAtCalculationPoint(bevelPitchConeParameters, bevelToothProfileParameters);

                bevelCutterParameters = CalculationBevelCutterParameters(bevelTypeModelData, bevelPitchConeParameters);

                bevelRootAndFaceAngles = CalculationBevelRootAndFaceAngles(bevelTypeModelData, bevelPitchConeParameters, bevelBasicData, bevelToothDepthAtCalculationPoint, bevelCutterParameters);

                bevelFaceWidth = CalculationBevelFaceWidth(bevelTypeModelData, bevelPitchConeParameters, bevelToothDepthAtCalculationPoint, bevelRootAndFaceAngles);

                bevelInnerAndOuterSpiralAngles = CalculationBevelInnerAndOuterSpiralAngles(bevelTypeModelData, bevelPitchConeParameters, bevelFaceWidth, bevelCutterParameters);

                bevelToothDepth = CalculationBevelToothDepth(bevelToothDepthAtCalculationPoint, bevelFaceWidth, bevelRootAndFaceAngles);

                bevelToothThickness = CalculationBevelToothThickness(bevelPitchConeParameters, bevelBasicData, bevelToothDepthAtCalculationPoint, bevelToothProfileParameters, bevelInnerAndOuterSpiralAngles);

                bevelRemainingDimensions = CalculationBevelRemainingDimensions(bevelPitchConeParameters, bevelBasicData, bevelRootAndFaceAngles, bevelFaceWidth, bevelToothDepth);
            }
            else if (Data.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73)
            {
                bevelGostCalculation.BasicRack = CalculationBevelGostBasicRack(bevelTypeModelData);

                bevelGostCalculation.GeneralParam = CalculationBevelGostGneteralParam(bevelTypeModelData, bevelGostCalculation.BasicRack);

                bevelGostCalculation.PinionWheelParameters = CalculationBevelGostPinionWheelParameters(bevelTypeModelData, bevelGostCalculation.BasicRack, bevelGostCalculation.GeneralParam);
            }
            else if (Data.GeometryCalcInput.CalcStandard == CalcStandard.Din3971)
            {
                // In the DIN chain the pitch cone angle comes first, since the basic parameters,
                // planar parameters and pinion and wheel parameters all take it. The basic rack
                // and tool parameters take no earlier result. They are still placed so the rack
                // exists before the planar and pinion/wheel steps that read it.
                bevelDinCalculation.PithAngle = CalculationPithConeAngleDin(bevelTypeModelData);

                bevelDinCalculation.BasicParameters = CalculationBasicParametersDin(bevelTypeModelData, bevelDinCalculation.PithAngle);

                bevelDinCalculation.BasicRack = CalculationBasicRackDin();

                bevelDinCalculation.PlanardParameters = CalculationPlanardParametersDin(bevelTypeModelData, bevelDinCalculation.BasicParameters, bevelDinCalculation.PithAngle, bevelDinCalculation.BasicRack);

                bevelDinCalculation.PinionWheelParameters = CalculationPinionWheelParametersDin(bevelTypeModelData, bevelDinCalculation.PithAngle, bevelDinCalculation.BasicParameters, bevelDinCalculation.BasicRack, bevelDinCalculation.PlanardParameters);

                bevelDinCalculation.ToolParameters = CalculationToolParametersDin();
            }

            // This merges the results of whichever branch ran into one standard geometry object,
            // receiving the ISO step objects and both the GOST and DIN containers. If the standard
            // matched none of the three branches, it receives nulls for the ISO objects and empty
            // GOST and DIN containers.
            bevelStandardGeometricalParameters = CalculationBevelStandardGeometricalParameters(bevelTypeModelData, bevelPitchConeParameters, bevelBasicData, bevelToothThickness, bevelFaceWidth, bevelRootAndFaceAngles, bevelInnerAndOuterSpiralAngles, bevelRemainingDimensions, bevelToothDepth, bevelToothDepthAtCalculationPoint, bevelToothProfileParameters, bevelCutterParameters, bevelGostCalculation, bevelDinCalculation, _thicknessNormalDeviations);

            additionalGeometricalParameters = CalculationBevelAdditionalGeometricalParameters(bevelTypeModelData, bevelStandardGeometricalParameters);

            // The Tredgold equivalent cylindrical gear needs both the standard and the additional
            // geometry, so it runs third in the common chain. Its result later fills the
            // VirtualGear block in MapParameters.
            bevelTregoldsApproximation = CalculationBevelTregoldsApproximation(bevelTypeModelData, bevelStandardGeometricalParameters, additionalGeometricalParameters, _thicknessNormalDeviations);

            // The output parameters combine the standard geometry and the Tredgold result with the
            // ISO pitch cone and cutter objects, which are null outside the ISO branch. The
            // caller's flag on whether the cone distance may change is passed through here.
            bevelOutParameters = CalculationBevelOutParameters(bevelStandardGeometricalParameters, bevelTregoldsApproximation, bevelTypeModelData, bevelPitchConeParameters, bevelCutterParameters, additionalGeometricalParameters, _thicknessNormalDeviations, isConeDistanceChangePossuble);

            // This takes no argument from the chain. Its result is one of the three fields
            // MapParameters checks for null.
            accuracyGradesGost = CalculationBevelAccuracyGradesGost();
        }
        #endregion

        #region Методы

        /// <summary>
        /// This is the only way to run the calculation. It builds an instance, letting the
        /// constructor compute every step, then returns the mapped result. A fresh instance per
        /// call means no step results are shared between calls.
        /// </summary>
        public static BevelGearData CalculationBevelGearData(BevelGearPair bevelGear, Document document, BevelMeanNormalCircularToothThicknessDeviations thicknessDeviations, bool isConeDistanceChangePossuble)
        {
            var b = new BevelModelDataCalculation(bevelGear, document, thicknessDeviations, isConeDistanceChangePossuble);
            // MapParameters must run after construction, because it reads the fields only the
            // constructor assigns.
            return b.MapParameters();
        }

        /// <summary>
        /// Маппинг всех параметров из классов расчета
        /// </summary>
        /// <returns></returns>
        private BevelGearData MapParameters()
        {
            // A fresh result object is made on every call, including the failure path below.
            var bevelGearData = new BevelGearData();

            // Это если какой-то из классов не смог отработать нормально - обычно слишком маленькие данные
            if (bevelStandardGeometricalParameters == null || bevelTypeModelData == null || accuracyGradesGost == null)
            {
                // Признак недопустимого диапазона
                bevelGearData.BevelOutParameters.ParametersDiagnostic.InCorrectionFaceWidth = true;
                // The early result carries only the diagnostic flag set above. No geometry is
                // assigned to it.
                return bevelGearData;
            }

            // These assignments share the calculator's objects rather than copying them. Changes
            // made to bevelStandardGeometricalParameters further down, such as the overlap
            // coefficients and VirtualGear, therefore appear in the returned data.
            bevelGearData.BevelStandardGeometricalParameters = bevelStandardGeometricalParameters;
            bevelGearData.BevelTypeModelData = bevelTypeModelData;
            bevelGearData.AccuracyGradesGost = accuracyGradesGost;

            // Angles is replaced by the result of its own Clone(), cast back to StandardAngles.
            // AnglesInDg on the next line is also cloned from Angles, so the degree conversions
            // below write into AnglesInDg while reading the radian values from Angles.
            bevelGearData.BevelStandardGeometricalParameters.Angles = (BevelStandardGeometricalParameters.StandardAngles)bevelStandardGeometricalParameters.Angles.Clone();
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg = (BevelStandardGeometricalParameters.StandardAngles)bevelStandardGeometricalParameters.Angles.Clone();
            // Dividing by KoefPi (π/180) turns radians into degrees. For example, 0.7854 rad /
            // 0.017453 ≈ 45°. Angles keeps radians for calculation, and AnglesInDg holds the same
            // angles in degrees. Each pinion and wheel value is converted separately.
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.AddendumAngle.Pinion = bevelStandardGeometricalParameters.Angles.AddendumAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.DedendumAngle.Pinion = bevelStandardGeometricalParameters.Angles.DedendumAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.FaceAngle.Pinion = bevelStandardGeometricalParameters.Angles.FaceAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.InnerSpiralAngle.Pinion = bevelStandardGeometricalParameters.Angles.InnerSpiralAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Pinion = bevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.OuterSpiralAngle.Pinion = bevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.PitchAngle.Pinion = bevelStandardGeometricalParameters.Angles.PitchAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.RootAngle.Pinion = bevelStandardGeometricalParameters.Angles.RootAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.AddendumAngle.Wheel = bevelStandardGeometricalParameters.Angles.AddendumAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.DedendumAngle.Wheel = bevelStandardGeometricalParameters.Angles.DedendumAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.FaceAngle.Wheel = bevelStandardGeometricalParameters.Angles.FaceAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.InnerSpiralAngle.Wheel = bevelStandardGeometricalParameters.Angles.InnerSpiralAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Wheel = bevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.OuterSpiralAngle.Wheel = bevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.PitchAngle.Wheel = bevelStandardGeometricalParameters.Angles.PitchAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.RootAngle.Wheel = bevelStandardGeometricalParameters.Angles.RootAngle.Wheel / KoefPi;
            // The angles with no pinion/wheel pair are converted the same way: pressure angles,
            // the shaft angle and its departure, and the limit pressure angle. Pressure angles
            // with drive and coast sides get one conversion per flank.
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.MeanNormalPressureAngle = bevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.ShaftAngle = bevelStandardGeometricalParameters.Angles.ShaftAngle / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.ShaftAngleDeparture = bevelStandardGeometricalParameters.Angles.ShaftAngleDeparture / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.NominalDesignPressureAngle.CoastSide = bevelStandardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.NominalDesignPressureAngle.DriveSide = bevelStandardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.EffectivePressureAngle.CoastSide = bevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.EffectivePressureAngle.DriveSide = bevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.GeneratedNormalPressureAngle.CoastSide = bevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.GeneratedNormalPressureAngle.DriveSide = bevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.LimitPressureAngle_alfaLim = bevelStandardGeometricalParameters.Angles.LimitPressureAngle_alfaLim / KoefPi;

            // The output parameters must be attached here, because the lines below read
            // bevelOutParameters to fill fields of the standard geometry.
            bevelGearData.BevelOutParameters = bevelOutParameters;

            bevelStandardGeometricalParameters.TransverseOverlapCoefficient = bevelOutParameters.OverlapCoefficients.TransverseOverlapCoefficient;
            bevelStandardGeometricalParameters.RatioOverlapCoefficient = bevelOutParameters.OverlapCoefficients.RatioOverlapCoefficient;
            bevelStandardGeometricalParameters.TotalOverlapCoefficient = bevelOutParameters.OverlapCoefficients.TotalOverlapCoefficient;

            // The pinion and wheel fillet radius coefficients must be set first, because
            // HiCoefficient on the next lines takes them as its last argument.
            bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Pinion = bevelOutParameters.Pinion.FilletRadiusCoefficient;
            bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Wheel = bevelOutParameters.Wheel.FilletRadiusCoefficient;

            // The input pressure angle is held in degrees, so it is multiplied by KoefPi before
            // the call. For example, 20° × 0.017453 ≈ 0.349 rad. The pinion and wheel calls differ
            // only in which fillet coefficient they pass.
            bevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Pinion = BevelGostCalculation.BevelGostBasicRack.HICoefficientCalcGost((double)Data.StandardizedInput.PressureAngle * KoefPi, (double)Data.StandardizedInput.Gost.HaCoefficient, bevelStandardGeometricalParameters.GostBasicRack.HfCoefficient, bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Pinion);
            bevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Wheel = BevelGostCalculation.BevelGostBasicRack.HICoefficientCalcGost((double)Data.StandardizedInput.PressureAngle * KoefPi, (double)Data.StandardizedInput.Gost.HaCoefficient, bevelStandardGeometricalParameters.GostBasicRack.HfCoefficient, bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Wheel);

            // For each flank, the ISO strength block's FilletRadiusCoefficient values are taken
            // from the output parameters' FilletRadius values, for the pinion and then the wheel.
            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.DriveSide = bevelOutParameters.Pinion.FilletRadius.DriveSide;
            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.CoastSide = bevelOutParameters.Pinion.FilletRadius.CoastSide;
            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.DriveSide = bevelOutParameters.Wheel.FilletRadius.DriveSide;
            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.CoastSide = bevelOutParameters.Wheel.FilletRadius.CoastSide;

            // The VirtualGear block is filled from the Tredgold approximation. Where the source
            // uses Gear, it maps to Wheel here. PressureAngle and TransversePressureAngle both
            // come from the pinion entry, and the values stay in radians until the dialog copy
            // below.
            bevelStandardGeometricalParameters.VirtualGear.ActiveRootDiameter.Pinion = bevelTregoldsApproximation.ActiveDiameter.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.ActiveRootDiameter.Wheel = bevelTregoldsApproximation.ActiveDiameter.Wheel;
            bevelStandardGeometricalParameters.VirtualGear.BasicDiameter.Pinion = bevelTregoldsApproximation.MeanEvolInputData.BasicDiameter.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.BasicDiameter.Wheel = bevelTregoldsApproximation.MeanEvolInputData.BasicDiameter.Gear;
            bevelStandardGeometricalParameters.VirtualGear.Offset.Pinion = bevelTregoldsApproximation.MeanEvolInputData.Offset.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.Offset.Wheel = bevelTregoldsApproximation.MeanEvolInputData.Offset.Gear;
            bevelStandardGeometricalParameters.VirtualGear.PitchDiameter.Pinion = bevelTregoldsApproximation.MeanEvolInputData.PitchDiameter.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.PitchDiameter.Wheel = bevelTregoldsApproximation.MeanEvolInputData.PitchDiameter.Gear;
            bevelStandardGeometricalParameters.VirtualGear.PressureAngle = bevelTregoldsApproximation.MeanEvolInputData.PresseAngle.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.RootDiameter.Pinion = bevelTregoldsApproximation.EquivalentMeanDf.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.RootDiameter.Wheel = bevelTregoldsApproximation.EquivalentMeanDf.Wheel;
            bevelStandardGeometricalParameters.VirtualGear.TeethNumber.Pinion = bevelTregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.TeethNumber.Wheel = bevelTregoldsApproximation.MeanEvolInputData.TeethNumber.Gear;
            bevelStandardGeometricalParameters.VirtualGear.TipDiameter.Pinion = bevelTregoldsApproximation.EquivalentMeanDa.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.TipDiameter.Wheel = bevelTregoldsApproximation.EquivalentMeanDa.Wheel;
            bevelStandardGeometricalParameters.VirtualGear.TransversePressureAngle = bevelTregoldsApproximation.MeanEvolInputData.TanPresseAngle.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient = bevelStandardGeometricalParameters.TransverseOverlapCoefficient;
            bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient = bevelOutParameters.OverlapCoefficients.EquivalentRatioOverlapCoefficient;
            bevelStandardGeometricalParameters.VirtualGear.TransversePitch.Pinion = bevelTregoldsApproximation.EquivalentTransversePitch.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.TransversePitch.Wheel = bevelTregoldsApproximation.EquivalentTransversePitch.Wheel;
            bevelStandardGeometricalParameters.VirtualGear.LinearToothAngle = bevelTregoldsApproximation.MeanTregoldsparameters.LinearToothAngle.Wheel;
            bevelStandardGeometricalParameters.VirtualGear.RatioVirtual = bevelTregoldsApproximation.MeanTregoldsparameters.Ratio;

            if (bevelTypeModelData.StadardType == CalcStandard.ISO23509)
            {
                bevelStandardGeometricalParameters.VirtualGear.TotalOverlapCoefficient = BevelStandardGeometricalParameters.TotalOverlapCoefficientCalc(bevelTypeModelData.ContactSurfaceType, bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient, bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient);
            }
            else if(bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73)
            {
                bevelStandardGeometricalParameters.VirtualGear.TotalOverlapCoefficient = BevelGostCalculation.BevelGostOverlapCoefficients.TotalOverlapCoefficientCalcGost(bevelTypeModelData.ContactSurfaceType, bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient, bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient);
            }
            else if (bevelTypeModelData.StadardType == CalcStandard.Din3971)
            {
                bevelStandardGeometricalParameters.VirtualGear.TotalOverlapCoefficient = BevelDinCalculation.BevelDinOverlapCoefficients.TotalOverlapCoefficientCalcGost(bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient, bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient);
            }

            // The dialog copy is cloned after VirtualGear is complete, including the total overlap
            // set just above. Only this copy's three angles are converted to degrees, so
            // VirtualGear itself keeps radians. For example, a pressure angle of 0.349 rad becomes
            // about 20°.
            bevelStandardGeometricalParameters.VirtualGearToDialog = (BevelStandardGeometricalParameters.VirtualCylindricalGear)bevelStandardGeometricalParameters.VirtualGear.Clone();
            bevelStandardGeometricalParameters.VirtualGearToDialog.PressureAngle /= KoefPi;
            bevelStandardGeometricalParameters.VirtualGearToDialog.TransversePressureAngle /= KoefPi;
            bevelStandardGeometricalParameters.VirtualGearToDialog.LinearToothAngle /= KoefPi;

            // On this path the result holds the standard geometry, type data, accuracy grades and
            // output parameters, all with the cross-copied values applied.
            return bevelGearData;
        }
        #endregion
    }
}
