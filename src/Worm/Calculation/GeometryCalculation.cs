/*
 * Computes the full geometry of a worm gear pair from the user input stored on the pair. Globoid
 * worms go to a separate calculator, and cylindrical worms are handled here; either way the result
 * is packed into a GearData. All the work happens in the private constructor, which fills readonly
 * fields in a fixed order: GOST data and the tool rack when that standard is chosen, then common
 * model data, base geometry, wheel-generation data, accuracy grades and, when fragments are
 * requested, zero-shift geometry and 3D output points. WormStandardGeometricalCalc is rerun with
 * different inputs. MapParameters then converts angles to degrees and turns the check flags into
 * error bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Главный класс геометрического расчета. Точка входа в расчет.
    /// </summary>
    class GeometryCalculation
    {
        #region Private variables

        /// <summary>
        /// Редуктор.
        /// </summary>
        private readonly WormGearPair _wormGear;

        /// <summary>
        /// Документ.
        /// </summary>
        private readonly TFlex.Model.Document _document;

        /// <summary>
        /// Коэффициент перевода градусов в радианы.
        /// </summary>
        private const double KoefPi = 0.017453292519943295;

        /// <summary>
        /// Минимальный размер трохоиды.
        /// </summary>
        private const double TrochoidMimumSize = 0.01;

        /// <summary>
        /// Входные данные расчета.
        /// </summary>
        private readonly TypeModelData wormTypeModelData;

        /// <summary>
        /// Геометрические параметры передачи.
        /// </summary>
        private readonly GeometricalParameters wormStandardGeometricalParameters;

        /// <summary>
        /// Параметры нулевого смещения для червяка.
        /// </summary>
        private readonly ModelDataAndGeomParam paramZerolOffsetWorm;

        /// <summary>
        /// Параметры нулевого смещения для колеса.
        /// </summary>
        private readonly ModelDataAndGeomParam paramZerolOffsetWheel;

        /// <summary>
        /// Параметры для генерации колеса.
        /// </summary>
        private readonly ModelDataAndGeomParam paramForWheelGeneration;

        /// <summary>
        /// Входные данные по ГОСТ 19650-97.
        /// </summary>
        private readonly TypeModelDataGost wormTypeModelDataGost;

        /// <summary>
        /// Параметры по ГОСТ 19650-97.
        /// </summary>
        private readonly ParametersGost calculationParametersGost;

        /// <summary>
        /// Входные данные по ГОСТ 19650-97 для инструмента.
        /// </summary>
        private readonly TypeModelDataGost wormTypeModelDataGostTool;

        /// <summary>
        /// Параметры по ГОСТ 19650-97 для инструмента.
        /// </summary>
        private readonly ParametersGost calculationParametersGostTool;

        /// <summary>
        /// Параметры инструмента по ГОСТ 19650-97.
        /// </summary>
        private readonly GeometricalParameters.ToolBasicRackGostParam toolparametersGost;

        /// <summary>
        /// Выходные параметры.
        /// </summary>
        private readonly OutParameters wormOutParameters;

        /// <summary>
        /// Информация о привязке сборки.
        /// </summary>
        private readonly WormBindingGeometry.Info _assemblyInfo;

        /// <summary>
        /// Отклонения толщины зуба.
        /// </summary>
        private readonly NormalToothDeviations _thicknessNormalDeviations;

        /// <summary>
        /// Степени точности по ГОСТ.
        /// </summary>
        private readonly AccuracyNumbersGost accuracyGradesGost;

        /// <summary>
        /// Калькуляция передачи с заланными параметрами данных.
        /// </summary>
        private WormGearInput Data { get; set; } = new WormGearInput();

        /// <summary>
        /// Расчет червячной передачи основанный на входных данных.
        /// </summary>
        /// <param name="wormGear">Червячная передача.</param>
        private GeometryCalculation(WormGearPair wormGear, WormBindingGeometry.Info bindingInfo, TFlex.Model.Document document, NormalToothDeviations thicknessDeviations, ToleranceCalcType toleranceCalcType, 
            AdditionalCalculation additionalCalculation, bool buildFragments)
        {
            // The pair itself is kept because CalculationWormStandardGeometricalParameters later
            // reads its WormBinding and WheelBinding values to check the assembly binding. Only
            // those two members are used from it after the constructor.
            _wormGear = wormGear;
            // The binding info may be null. Every later use first tests it against null before
            // reading its members. When it is null, the assembly offsets fall to the default
            // branch, which moves the wheel along Z by the centre distance.
            _assemblyInfo = bindingInfo;

            // This replaces the default-created input object with the pair's own input. Every
            // Calculation* method reads the interface values through Data, so this assignment must
            // come before any of the calls below.
            Data = wormGear.Input; // Считывание переменных с интерфейса
            // The document may be null. In that case the binding-geometry check in
            // CalculationWormStandardGeometricalParameters is skipped and CorrectBinding keeps its
            // initial true value.
            _document = document;

            // Проверка инициализирации поля допусков.
            _thicknessNormalDeviations = (thicknessDeviations != null ? thicknessDeviations : new NormalToothDeviations());

            // Инициализация классов, отвечающих за вычислительный процесс.
            wormTypeModelData = new TypeModelData();
            // Empty GOST objects are created first so that DIN and ISO runs can still pass
            // non-null GOST arguments into the shared methods. Those methods only read the GOST
            // values inside branches guarded by the Gost19650 standard.
            wormTypeModelDataGost = new TypeModelDataGost();
            calculationParametersGost = new ParametersGost();
            wormTypeModelDataGostTool = new TypeModelDataGost();
            calculationParametersGostTool = new ParametersGost();
            // This default is replaced below for the DIN, ISO and GOST standards. It is the
            // parameter set from which the wheel surface is generated in
            // CalculationWormOutParameters.
            paramForWheelGeneration = new ModelDataAndGeomParam();

            // Вычислительный процесс для ГОСТ 19650-97.
            if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                // This is the first GOST pass, made with byTool false. The tool parameter field is
                // not computed yet at this point, and CalculationWormTypeModelDataGost only reads
                // its tool argument when byTool is true, so the order of these five calls must not
                // change.
                wormTypeModelDataGost = CalculationWormTypeModelDataGost(false, toolparametersGost);
                // Derives the GOST angles, diameters, widths and catalog dimensions from the
                // worm's GOST model data. The first argument contributes only its deviation
                // settings, which are passed on to the thickness calculation.
                calculationParametersGost = CalculationParamGost(wormTypeModelData, wormTypeModelDataGost);
                // The tool rack parameters are built from the worm's GOST data and parameters.
                // Each value can be replaced by a user-entered tool value; otherwise a default
                // derived from the worm is used.
                toolparametersGost = CalcToolBasicRackGostParam(wormTypeModelDataGost, calculationParametersGost);
                // This second pass uses byTool true. It swaps in the tool module, diameter
                // quotient, rack depth coefficients, curvature and tool thread count, which gives
                // the GOST model data of the cutting tool rather than the worm.
                wormTypeModelDataGostTool = CalculationWormTypeModelDataGost(true, toolparametersGost);
                // GOST parameters for the tool data. Together with the tool model data they feed
                // the wheel-generation run and the GOST zero-shift wheel run further down.
                calculationParametersGostTool = CalculationParamGost(wormTypeModelData, wormTypeModelDataGostTool);
            }

            //Вычисление в блоке.
            wormTypeModelData = CalculationWormTypeModelData(
                false, 
                0, 
                wormTypeModelDataGost, 
                calculationParametersGost, 
                toolparametersGost, 
                _thicknessNormalDeviations, 
                toleranceCalcType);

            //Базовый расчет геметрических параметров.
            wormStandardGeometricalParameters = (WormStandardGeometricalCalc(
                false, 
                0, 
                wormTypeModelDataGost, 
                calculationParametersGost,
                toolparametersGost, 
                toleranceCalcType)).GeometryParameters;

            // For DIN and ISO, the wheel is generated from the same model data and geometry as the
            // worm. No separate tool-based run is made for these standards.
            if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.IsoTr10828 ||
                Data.GeometryInput.WormCalcStandard == WormCalcStandard.Din3975)
            {
                // Only the model data and the geometry are stored; no new calculation is started
                // for these standards.
                paramForWheelGeneration.ModelData = wormTypeModelData;
                paramForWheelGeneration.GeometryParameters = wormStandardGeometricalParameters;
            }
            // For GOST, the wheel is generated from a separate geometric run fed with the tool
            // data and tool parameters. The wheel surface therefore follows the tool's module and
            // quotient rather than the worm's.
            if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                // byZerolOffset is false here, so the zero centre-distance argument is not read
                // and the centre distance comes from the GOST tool data.
                paramForWheelGeneration = WormStandardGeometricalCalc(
                    false, 
                    0, 
                    wormTypeModelDataGostTool, 
                    calculationParametersGostTool, 
                    toolparametersGost, 
                    toleranceCalcType);
            }
            // DIN and ISO and GOST.
            accuracyGradesGost = WormAccuracyGradesGostCalc(Data.AccuracyInput.Gost, false);

            // Расчеты нулевого смещения нарезания.
            paramZerolOffsetWorm = new ModelDataAndGeomParam();
            // Both zero-shift sets start empty. They are only filled when fragments are built and
            // the wheel profile shift is non-zero; otherwise the empty objects are what
            // CalculationWormOutParameters receives.
            paramZerolOffsetWheel = new ModelDataAndGeomParam();
            // buildFragments gates all output for 3D building. Without it, wormOutParameters stays
            // unassigned, and MapParameters does not read the section checks.
            if (buildFragments)
            {
                // The zero-shift runs repeat the base calculation at the same centre distance with
                // the wheel shift forced to 0. The output code uses them as the reference for the
                // offset-dependent space widths.
                if (wormTypeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 != 0)
                {
                    // The worm's zero-shift run uses the worm's GOST data, which stays empty for
                    // DIN and ISO. It passes the centre distance from the first run so that the
                    // input type is forced to centre distance and shift.
                    paramZerolOffsetWorm = WormStandardGeometricalCalc(true,
                        wormTypeModelData.BaiscRelative.CentreDistance_a, 
                        wormTypeModelDataGost, 
                        calculationParametersGost, 
                        toolparametersGost,
                        toleranceCalcType);
                    // For DIN and ISO, the wheel zero-shift geometry is the same calculation as
                    // the worm one, since no tool data exist for these standards.
                    if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.IsoTr10828 ||
                        Data.GeometryInput.WormCalcStandard == WormCalcStandard.Din3975)
                    {
                        // This uses the same arguments as the worm zero-shift run above, so for
                        // DIN and ISO the two zero-shift sets hold equal values.
                        paramZerolOffsetWheel = WormStandardGeometricalCalc(true, 
                            wormTypeModelData.BaiscRelative.CentreDistance_a, 
                            wormTypeModelDataGost, 
                            calculationParametersGost,
                            toolparametersGost, 
                            toleranceCalcType);
                    }
                    // For GOST, the wheel's zero-shift run uses the tool data. This mirrors how
                    // paramForWheelGeneration was built, so the shift and no-shift wheel data stay
                    // comparable.
                    if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
                    {
                        paramZerolOffsetWheel = WormStandardGeometricalCalc(true, 
                            wormTypeModelData.BaiscRelative.CentreDistance_a, 
                            wormTypeModelDataGostTool, 
                            calculationParametersGostTool, 
                            toolparametersGost,
                            toleranceCalcType);
                    }
                }

                // Построение параметров выходного окна програмы.
                wormOutParameters = CalculationWormOutParameters(wormTypeModelData, 
                wormStandardGeometricalParameters,
                paramZerolOffsetWorm, 
                paramZerolOffsetWheel, 
                paramForWheelGeneration, 
                additionalCalculation);
            }
        }

        /// <summary>
        /// Точка входа римеющая функцию прослойки к вычислительным блокам.
        /// </summary>
        /// <param name="wormGear">Червячная передача.</param>
        /// <returns>Результат геометрического расчета.</returns>
        public static GearData CalculationWormGearData(WormGearPair wormGear, WormBindingGeometry.Info bindingInfo, TFlex.Model.Document document, NormalToothDeviations thicknessDeviations, 
            ToleranceCalcType toleranceCalcType, AdditionalCalculation additionalCalculation, bool isGloboid, bool buildFragments)
       {
            // Вычисления червячной передачи с глобоидным червяком.
            if (isGloboid)
           {
                // The globoid branch uses a different calculator. It receives neither
                // additionalCalculation nor buildFragments, so those options only affect
                // cylindrical worms.
                GloboidGeometryCalculation globoid = new GloboidGeometryCalculation(wormGear, bindingInfo, document, thicknessDeviations, toleranceCalcType);
                // The globoid calculator maps its own parameters with no argument. Whatever it
                // returns is passed straight back to the caller.
                return globoid.MapParameters();
            }
            // Вычисления червячной передачи с цилиндрическим червяком.
            else
            {
                // All cylindrical calculation work runs inside this constructor call. The object
                // is then used only to pack its readonly fields.
                GeometryCalculation cylindrical = new GeometryCalculation(wormGear, bindingInfo, document, thicknessDeviations, toleranceCalcType, additionalCalculation, buildFragments);
                // The same buildFragments flag that decided whether output points were built tells
                // MapParameters whether to read the section checks.
                return cylindrical.MapParameters(buildFragments);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Геометрический базовый расчет цилиндрического червяка, который можно исплоьзовать многократно с различными входнными параметрами.
        /// </summary>
        /// <param name="byZerolOffset">Если нулевое смещение.</param>
        /// <param name="centerDistanceByFirstCalculation">Межосевое расстояние в случае нулевого смещения.</param>
        /// <returns>Возвращает параметры инструмента и геометрию червяка с инструментом.</returns>
        private ModelDataAndGeomParam WormStandardGeometricalCalc(bool byZerolOffset, double centerDistanceByFirstCalculation,
            TypeModelDataGost typeModelDataGost,
            ParametersGost calcParamGost, 
            GeometricalParameters.ToolBasicRackGostParam toolParamGost, ToleranceCalcType toleranceCalcType)
        {
            // This is a reusable pipeline. Model data for this run feed the wheel basic
            // dimensions, both feed the axial profile coefficients, and all three feed the final
            // geometric parameters. Each step reads only what the previous ones produced, plus
            // Data and the instance fields.
            ModelDataAndGeomParam param = new ModelDataAndGeomParam();
            // Оъявление объекта с искомыми значениями.
            TypeModelData modelDataCurrentIteration = CalculationWormTypeModelData(
                byZerolOffset, 
                centerDistanceByFirstCalculation, 
                typeModelDataGost, 
                calcParamGost, 
                toolParamGost, 
                _thicknessNormalDeviations, 
                toleranceCalcType);

            // Вычисление базовых размеров червячного колеса.
            WheelBasicDimensions wheelBasicDimensions = CalculationWormWheelBasicDimensions(
                modelDataCurrentIteration, 
                typeModelDataGost,
                calcParamGost);

            // Вычисление необходимых значений осевых сечений червяка.
            BasicAxialProfilesParam basicAxialProfilesParam = CalculationWormProfilesParam(
                modelDataCurrentIteration, 
                wheelBasicDimensions);

            // Геометрический расчет инструмента, червяка.
            GeometricalParameters geomParametersCurrentWorm = CalculationWormStandardGeometricalParameters(
                modelDataCurrentIteration,
                wheelBasicDimensions, 
                basicAxialProfilesParam);
            // The model data are returned together with the geometry, because callers such as the
            // wheel-generation step need the point counts and internal switches from the same run.
            param.ModelData = modelDataCurrentIteration;
            param.GeometryParameters = geomParametersCurrentWorm;
            return param;
        }

        /// <summary>
        /// Вычисление параметров червячной передачи. 
        /// </summary>
        /// <param name="buildFragments">Строить ли рабочий профиль.</param>
        /// <returns>Результат расчета.</returns>
        private GearData MapParameters(bool buildFragments)
        {
            // Packs the readonly results of the constructor into one GearData. When fragments were
            // not built, WormOutParameters is unset.
            GearData gearModel = new GearData()
            {
                WormOutParameters = wormOutParameters,
                WormStandardGeometricalParameters = wormStandardGeometricalParameters,
                WormTypeModelData = wormTypeModelData,
                AccuracyGradesGost = accuracyGradesGost
            };

            // Перевод величин из радиан в градусы.
            gearModel.WormStandardGeometricalParameters.CylOrGloboid = WormType.Cylindrical;
            // Dividing by KoefPi turns radians into degrees. For example, 0.349066 rad / 0.0174533
            // = 20.0°. Only the AngleInDg copies are changed; the radian values in Angle and Tool
            // stay as they were.
            gearModel.WormStandardGeometricalParameters.AngleInDg.BaseLeadAngleForIProfile_gammab1 =
                wormStandardGeometricalParameters.Angle.BaseLeadAngleForIProfile_gammab1 / KoefPi;
            gearModel.WormStandardGeometricalParameters.AngleInDg.NormalPressureAngle_alfan =
                wormStandardGeometricalParameters.Angle.NormalPressureAngle_alfan / KoefPi;
            gearModel.WormStandardGeometricalParameters.AngleInDg.TransversePressureAngle_alfat =
                wormStandardGeometricalParameters.Angle.TransversePressureAngle_alfat / KoefPi;
            gearModel.WormStandardGeometricalParameters.AngleInDg.ReferenceHelixAngle_betam1 =
                wormStandardGeometricalParameters.Angle.ReferenceHelixAngle_betam1 / KoefPi;
            gearModel.WormStandardGeometricalParameters.AngleInDg.ReferenceLeadAngle_gammam1 =
                wormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1 / KoefPi;
            gearModel.WormStandardGeometricalParameters.AngleInDg.ToolNormalPressureAngle_alfa0n =
                wormStandardGeometricalParameters.Tool.ToolNormalPressureAngle_alfa0n / KoefPi;
            gearModel.WormStandardGeometricalParameters.AngleInDg.ToolTransversePressureAngle_alfa0t =
                wormStandardGeometricalParameters.Tool.ToolTransversePressureAngle_alfa0t / KoefPi;
            // The tool lead angle comes from the ToolGost block. That block is only assigned for
            // the GOST standard in CalculationWormStandardGeometricalParameters.
            gearModel.WormStandardGeometricalParameters.AngleInDg.ReferenceLeadAngle_gamma0 =
                wormStandardGeometricalParameters.ToolGost.ReferenceLeadAngle_gamma0 / KoefPi;

            // Алгоритм записи в глобальную переменную обработки ошибок при вычислениях необходимых для геометрического расчета.
            GeometricalParameters.CheckParameters check = gearModel.WormStandardGeometricalParameters.Check;
            // Each failed check sets its own bit with a bitwise OR, so several problems can be
            // reported together. This method only adds bits to ErrorCodes and never clears them.
            if (!check.ChamferAndRg2AndDe2IsCorrect)
            {
                gearModel.CheckParameters.ErrorCodes |= WormErrorCode.ChamferAndRg2AndDe2;
            }
            if (!check.GeneralParametersIsCorrect)
            {
                gearModel.CheckParameters.ErrorCodes |= WormErrorCode.General;
            }
            if (!check.IsCorrectChamfer)
            {
                gearModel.CheckParameters.ErrorCodes |= WormErrorCode.Chamfer;
            }
            if (!check.WormCalculationChamferIsCorrect)
            {
                gearModel.CheckParameters.ErrorCodes |= WormErrorCode.CalculationChamfer;
            }
            if (!check.CorrectBinding)
            {
                gearModel.CheckParameters.ErrorCodes |= WormErrorCode.Binding;
            }

            // Если необходимо построить рабочий профиль.
            if (buildFragments)
            {
                // The section checks exist only when the output points were built. Reading them
                // without fragments would touch an output object the constructor never assigned.
                if (!gearModel.WormOutParameters.SectionNumberIsCorrect)
                {
                    gearModel.CheckParameters.ErrorCodes |= WormErrorCode.SectionNumber;
                }
                if (!gearModel.WormOutParameters.SectionLineIsCorrect)
                {
                    gearModel.CheckParameters.ErrorCodes |= WormErrorCode.SectionLine;
                }
            }

            // The caller receives a single object holding the results, the accuracy grades and the
            // accumulated error bits.
            return gearModel;
        }

        /// <summary>
        /// Вычисление модели червячной передачи по основным параметрам 
        /// </summary>
        /// <param name="byZerolOffset">Если нулевое смещение.</param>
        /// <param name="centerDistanceByFirstCalculation">Межосевое расстояние в случае нулевого смещения.</param>
        /// <param name="paramGost">Параметры рейки по ГОСТ 19650-97.</param>
        /// <returns>Входные данные.</returns>
        private TypeModelData CalculationWormTypeModelData(bool byZerolOffset, double centerDistanceByFirstCalculation, TypeModelDataGost typeModelDataGost,
            ParametersGost paramGost, GeometricalParameters.ToolBasicRackGostParam toolGost, NormalToothDeviations thicknessDeviations, ToleranceCalcType toleranceCalcType)
        {
            #region Извлечение данных из окна интерфейса.

            // A fresh object is built on every call. The constructor and
            // WormStandardGeometricalCalc call this method several times, with and without zero
            // shift, and no call shares state with another except through Data and the arguments.
            TypeModelData typeModelData = new TypeModelData();
            //Общие данные.
            typeModelData.CalcStandard = Data.GeometryInput.WormCalcStandard;

            //развязка данных окна для расчета ДИСО
            double moduleOrPitchDIN = Data.GeometryInput.Module;
            // The same input number is read either as a module or as a pitch, depending on
            // WormPitchModuleInputType in the switch below.
            double moduleOrPitchISO = Data.GeometryInput.Module;

            // The input type (module or pitch) and the section type (axial or normal) together
            // select one of the four branches that set the module and pitch below.
            typeModelData.WormPitchModuleInputType = Data.GeometryInput.WormPitchModuleInputType;
            typeModelData.WormPitchModuleType = Data.GeometryInput.WormPitchModuleType;

            // In a zero-shift run, the input type is forced to centre distance and shift. The
            // centre distance from the first run is then kept, and the shift (set to 0 below) is
            // used directly to derive the worm diameter.
            typeModelData.BasicRelativeParametersInputType = Data.MainParamsInput.InputType;
            if (byZerolOffset)
            {
                typeModelData.BasicRelativeParametersInputType = BasicRelativeParametersInputType.ByCentereDistanceAndShift;
            }
            // The lead direction later sets the sign of the worm section rotation angle in the
            // output points.
            typeModelData.WormLeadAngleType = Data.MainParamsInput.LeadAngleTilt;

            // In a zero-shift run, the centre distance comes from the first calculation instead of
            // the interface, so both runs share the same axes distance.
            double centreDistanceDIN;
            if (byZerolOffset)
            {
                centreDistanceDIN = centerDistanceByFirstCalculation;
            }
            else
            {
                centreDistanceDIN = Data.MainParamsInput.CenterDistance;
            }

            // The reference diameter and lead angle are only used by the input types that take
            // them as given.
            double ReferenceDiameterWorm = Data.MainParamsInput.ReferenceDiameter;
            // The lead angle entered in degrees is converted to radians. For example, 11.31° ×
            // 0.0174533 = 0.1974 rad.
            double ReferenceLeadAngle = Data.MainParamsInput.ReferenceLeadAngle * KoefPi;
            double ProfileShiftCoefficientWheel = Data.MainParamsInput.WheelProfileShiftCoefficient;
            // A zero-shift run overrides the user's wheel profile shift with 0, whatever the
            // interface holds.
            if (byZerolOffset)
            {
                ProfileShiftCoefficientWheel = 0;
            }

            // Инициализация червяка и колеса.
            typeModelData.TeethNumber_z.Worm = (int)Data.MainParamsInput.WormTeethNumber;
            // The teeth counts are cast to int from the input. In ratio mode, one of them may be
            // recomputed from the ratio below.
            typeModelData.TeethNumber_z.Wheel = (int)Data.MainParamsInput.WheelTeethNumber;

            // The entered ratio is only used to derive a missing teeth count. The ratio is then
            // recomputed from the teeth counts further down.
            typeModelData.GearRatio_u = Data.MainParamsInput.Ratio;

            // Логика по вычислению количества зубьев червячного колеса и червяка.
            typeModelData.RatioModel = WormRatioInputType.TeethNumber;
            // Any ratio input type other than Ratio falls back to the TeethNumber model set on the
            // previous line.
            if (Data.MainParamsInput.WormRatioInputType == WormRatioInputType.Ratio)
            {
                typeModelData.RatioModel = WormRatioInputType.Ratio;
            }

            // At most one of these flags can become true, because the selected model is compared
            // with two different values. If neither matches, no teeth count is recomputed even in
            // ratio mode.
            bool wormChangeable = false;
            bool wheelChangeable = false;
            if (typeModelData.RatioModel == WormRatioInputType.Ratio)
            {
                if (Data.MainParamsInput.RatioToothSelectedModel == WormRatioToothSelectedModel.Worm)
                {
                    wormChangeable = true;
                }
                if (Data.MainParamsInput.RatioToothSelectedModel == WormRatioToothSelectedModel.Wheel)
                {
                    wheelChangeable = true;
                }
            }

            // The profile type picks the coefficient set in CalculationWormProfilesParam and the
            // normal pressure angle rule in the wheel dimensions. For GOST it is replaced from the
            // GOST profile type.
            typeModelData.WormProfilesType = Data.GeometryInput.WormProfilesType;
            
            // Расчетный коэффициент толщины витка червяка.
            typeModelData.ThreadThicknessCoefficientWorm_starSmx1 = 0.5;
            // The axial backlash from the interface is only kept for ISO. It is set to 0 below for
            // DIN and GOST.
            typeModelData.AxialBacklash = Data.MainParamsInput.AxialBacklash;

            //Установка червяка
            typeModelData.WormAdditional.WormFaceWidth_b1 = Data.MainParamsInput.WormDepth;
            // UseValue marks a user override. When it is false,
            // CalculationWormWheelBasicDimensions uses the standard minimum width or the GOST
            // width instead.
            typeModelData.WormAdditional.UserWormFaceWidth_b1 = Data.MainParamsInput.WormDepth.UseValue;
            // The worm and the wheel both read the same Enabled switch. When it is off, their
            // chamfer offsets are left at the defaults of a new object.
            typeModelData.WormAdditional.IsChamfer = Data.CorrectionInput.ChamferParameters.Enabled;
            // A length-and-angle chamfer is turned into two offsets: the entered length is one
            // offset, and the other is that length divided by tan(angle). For example, 2 mm at 30°
            // gives 2 / 0.5774 = 3.464 mm, and at 45° both are 2 mm.
            if (typeModelData.WormAdditional.IsChamfer)
            {
                if (Data.CorrectionInput.ChamferParameters.Pinion.ChamferType == TypeGearsChamers.LengthAngle)
                {
                    // IsAngleReverse swaps which offset receives the entered length. The other one
                    // is still the length divided by the tangent.
                    if (Data.CorrectionInput.ChamferParameters.Pinion.IsAngleReverse)
                    {
                        typeModelData.WormAdditional.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                        typeModelData.WormAdditional.LeftChamfer.Offset1 = typeModelData.WormAdditional.LeftChamfer.Offset2 /
                                                                           Math.Tan(Data.CorrectionInput.ChamferParameters.Pinion.Angle * KoefPi);
                    }
                    else
                    {
                        typeModelData.WormAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                        typeModelData.WormAdditional.LeftChamfer.Offset2 = typeModelData.WormAdditional.LeftChamfer.Offset1 / 
                                                                           Math.Tan(Data.CorrectionInput.ChamferParameters.Pinion.Angle * KoefPi);
                    }
                }
                // With explicit offsets, both values are taken as entered and no angle is
                // involved.
                if (Data.CorrectionInput.ChamferParameters.Pinion.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WormAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                    typeModelData.WormAdditional.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Pinion.SecondOffset;
                }
                // The right end of the worm reads its settings from PinionRight.Parameters. The
                // left end, above, reads them from Pinion.
                if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.ChamferType == TypeGearsChamers.LengthAngle)
                {
                    if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.IsAngleReverse)
                    {
                        typeModelData.WormAdditional.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                        typeModelData.WormAdditional.RightChamfer.Offset1 = typeModelData.WormAdditional.RightChamfer.Offset2 /
                                                                            Math.Tan(Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.Angle * KoefPi);
                    }
                    else
                    {
                        typeModelData.WormAdditional.RightChamfer.Offset1 =
                            Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                        typeModelData.WormAdditional.RightChamfer.Offset2 = typeModelData.WormAdditional.RightChamfer.Offset1 
                            / Math.Tan(Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.Angle * KoefPi);
                    }
                }
                if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WormAdditional.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                    typeModelData.WormAdditional.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.SecondOffset;
                }
            }
                
            // This flag asks for a chamfer derived from the binding shaft diameter. It is only
            // honoured when a worm binding with a diameter is present.
            typeModelData.WormAdditional.CalculationChamferByShaftDiameter = Data.CorrectionInput.IsAutoChamfer;

            //Установка колеса.
            typeModelData.WheelAdditional.OutsideDiameter_de2 = Data.CorrectionInput.WheelOutsideDiameter;
            // The outside diameter is replaced by the user value only when UseValue is set.
            // Otherwise it is derived from the tip diameter in
            // CalculationWormWheelBasicDimensions.
            typeModelData.WheelAdditional.UserOutsideDiameter_de2 = Data.CorrectionInput.WheelOutsideDiameter.UseValue;

            typeModelData.WheelAdditional.WheelRimWidth_b2R = Data.MainParamsInput.WheelDepth;
            // Same override pattern for the wheel rim width.
            typeModelData.WheelAdditional.UserWheelRimWidth_b2R = Data.MainParamsInput.WheelDepth.UseValue;

            typeModelData.WheelAdditional.ThroatFormRadius_rg2 = Data.CorrectionInput.ThroatFormRadius;
            // Same override pattern for the throat radius. The user value is applied last in the
            // wheel dimensions, after the GOST value.
            typeModelData.WheelAdditional.UserThroatFormRadius_rg2 = Data.CorrectionInput.ThroatFormRadius.UseValue;

            // The wheel chamfer is built the same way as the worm chamfer, but from the Gear and
            // GearRight settings.
            typeModelData.WheelAdditional.IsChamfer = Data.CorrectionInput.ChamferParameters.Enabled;
            if (typeModelData.WheelAdditional.IsChamfer)
            {
                // Length-and-angle for the left wheel end: one offset is taken as entered and the
                // other is that value divided by tan(angle).
                if (Data.CorrectionInput.ChamferParameters.Gear.ChamferType == TypeGearsChamers.LengthAngle)
                {
                    if (Data.CorrectionInput.ChamferParameters.Gear.IsAngleReverse)
                    {
                        typeModelData.WheelAdditional.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                        typeModelData.WheelAdditional.LeftChamfer.Offset1 = typeModelData.WheelAdditional.LeftChamfer.Offset2 /
                                                                            Math.Tan(Data.CorrectionInput.ChamferParameters.Gear.Angle *
                                                                                     KoefPi);
                    }
                    else
                    {
                        typeModelData.WheelAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                        typeModelData.WheelAdditional.LeftChamfer.Offset2 = typeModelData.WheelAdditional.LeftChamfer.Offset1 / 
                            Math.Tan(Data.CorrectionInput.ChamferParameters.Gear.Angle * KoefPi);
                    }
                }
                // With explicit offsets, the left wheel end takes both values directly.
                if (Data.CorrectionInput.ChamferParameters.Gear.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WheelAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                    typeModelData.WheelAdditional.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Gear.SecondOffset;
                }
                // The right wheel end has the same length-and-angle handling as the left, using
                // GearRight.Parameters.
                if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.ChamferType == TypeGearsChamers.LengthAngle)
                {
                    if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.IsAngleReverse)
                    {
                        typeModelData.WheelAdditional.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
                        typeModelData.WheelAdditional.RightChamfer.Offset1 = typeModelData.WheelAdditional.RightChamfer.Offset2 /
                                                                             Math.Tan(Data.CorrectionInput.ChamferParameters.GearRight.Parameters.Angle *
                                                                                      KoefPi);
                    }
                    else
                    {
                        typeModelData.WheelAdditional.RightChamfer.Offset1 =
                            Data.CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
                        typeModelData.WheelAdditional.RightChamfer.Offset2 = typeModelData.WheelAdditional.RightChamfer.Offset1 
                            / Math.Tan(Data.CorrectionInput.ChamferParameters.GearRight.Parameters.Angle * KoefPi);
                    }
                }
                // Explicit offsets for the right wheel end.
                if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WheelAdditional.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
                    typeModelData.WheelAdditional.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters.SecondOffset;
                }
            }
            // Угол профиля инструмента.
            typeModelData.Tool.ToolNormalPressureAngle_alfa0n = Data.ToolInput.ToolNormalPressureAngle * KoefPi;
            // Both tool angles are stored in radians. The A profile uses the transverse angle, and
            // the other profiles use the normal one.
            typeModelData.Tool.ToolTransversePressureAngle_alfa0t = Data.ToolInput.ToolTransversePressureAngle * KoefPi;

            // Параметры круга шлифовального инструмента.
            typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa = Data.ToolInput.GrindingWheelOutsideDiameter;
            // The grinding wheel's tip diameter and curvature feed the centre distance and radius
            // for the K and C profiles.
            typeModelData.Tool.ToolGrindingWheel.CurvatureRadius_roGm =
                Data.ToolInput.GrindingWheelCurvatureRadius;

            // Пораметры рейки.
            typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm = Data.StandardizedInput.WormHaCoefficient;
            // The addendum and dedendum coefficients are kept per member. For GOST, all four are
            // replaced by the GOST rack values further down.
            typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel = Data.StandardizedInput.WheelHaCoefficient;
            typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm = Data.StandardizedInput.WormHfCoefficient;
            typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel = Data.StandardizedInput.WheelHfCoefficient;

            // Геометрическая точность.
            typeModelData.UserGeomAccuracy.DSectionNumber = Data.PrecisionInput.GearSectionCount;
            // These point counts set how many radii are sampled per flank. They also set how many
            // transverse sections the wheel surface gets in the output.
            typeModelData.UserGeomAccuracy.WheelLeftEvolPointNumber = Data.PrecisionInput.WheelLeftEvolventPointCount;
            typeModelData.UserGeomAccuracy.WheelRightEvolPointNumber = Data.PrecisionInput.WheelRightEvolventPointCount;
            typeModelData.UserGeomAccuracy.WormLeftEvolPointNumber = Data.PrecisionInput.WormLeftEvolventPointCount;
            typeModelData.UserGeomAccuracy.WormRightEvolPointNumber = Data.PrecisionInput.WormRightEvolventPointCount;
            // TrochCreate is set to true here, so wheel generation first tries to find a trochoid
            // root segment where the flank meets the fillet.
            typeModelData.UserGeomAccuracy.TrochCreate = true;
            typeModelData.UserGeomAccuracy.WheelLeftTrochPointNumber = Data.PrecisionInput.WheelLeftThrohoidPointCount;
            // These are the point counts for the left and right trochoid segments of each wheel
            // section. They are used only when the trochoid intersection lies inside the wheel
            // boundary.
            typeModelData.UserGeomAccuracy.WheelRightTrochPointNumber = Data.PrecisionInput.RightWheelThrohoidPointCount;

            // Непроектные параметры.
            typeModelData.InternalSwitchCalc.XoffsetType = ProfilesXoffsetType.WithoutXDashD;
            // These fixed internal switches are not exposed in the interface. The
            // relative-diameter switch makes the output code shift the wheel sections by half the
            // wheel pitch diameter.
            typeModelData.InternalSwitchCalc.OffsetCalculationType = OffsetCalculationType.ByCorrectionWormCutter;
            typeModelData.InternalSwitchCalc.RelativeDiameterType = RelativeDiameterType.ByPitchDiameter_dw;
            typeModelData.InternalSwitchCalc.DerivatesCKCalcType = WheelDerivatesCalcType.AnalyticalByStandard;
            #endregion

            #region Подготовительные расчеты

            // Вычисление кола зубьев червяка или колеса.
            if (typeModelData.RatioModel == WormRatioInputType.Ratio)
            {
                // A worm selected as changeable means the wheel teeth are rounded from z1·u. For
                // example, 2 × 20.3 = 40.6 gives 41. Math.Round rounds halves to even, so 40.5
                // would give 40.
                if (wormChangeable)
                {
                    typeModelData.TeethNumber_z.Wheel = Math.Round(typeModelData.TeethNumber_z.Worm * typeModelData.GearRatio_u);
                }
                if (wheelChangeable)
                {
                    // The opposite case rounds z1 from z2/u. For example, 40 / 20 = 2. A result of
                    // 0 later makes the ratio infinite and fails the teeth check in the general
                    // test.
                    typeModelData.TeethNumber_z.Worm = Math.Round(typeModelData.TeethNumber_z.Wheel / typeModelData.GearRatio_u);
                }
            }
            
            // The ratio is always recomputed from the teeth counts, so it is exactly z2/z1
            // whatever ratio was typed. For example, 41 / 2 = 20.5.
            typeModelData.GearRatio_u = typeModelData.TeethNumber_z.Wheel / typeModelData.TeethNumber_z.Worm;

            #endregion

            #region Вычисление параметров червяка

            // Вычисление основных геометрических параметров червяка.
            switch (typeModelData.WormPitchModuleType)
            {
                #region Если шаг/модуль задан в осевой плоскости.
                // Axial case: the module and pitch are given in the axial section. The normal
                // values are derived at the end of this case, once the lead angle is known.
                case WormPitchModuleType.AxialTransverse:
                    switch (typeModelData.WormPitchModuleInputType)
                    {
                        // From the module: px1 = π·mx1. For example, 4 gives 12.566.
                        case WormPitchModuleInputType.ByModule:
                            typeModelData.PitchModule.AxialModule_mx1 = moduleOrPitchISO;
                            typeModelData.PitchModule.AxialPitch_px1 = Math.PI * typeModelData.PitchModule.AxialModule_mx1;
                            break;
                        // From the pitch: mx1 = px1/π. For example, 12.566 gives 4.
                        case WormPitchModuleInputType.ByPitch:
                            typeModelData.PitchModule.AxialPitch_px1 = moduleOrPitchISO;
                            typeModelData.PitchModule.AxialModule_mx1 = typeModelData.PitchModule.AxialPitch_px1 / Math.PI;
                            break;
                    }

                    // Each input type fixes two of the four quantities (centre distance, wheel
                    // shift, worm reference diameter, lead angle). The other two are derived
                    // through TypeModelDataFunctions, in an order where each call needs only
                    // values already set.
                    switch (typeModelData.BasicRelativeParametersInputType)
                    {
                        // With centre distance and shift given, the worm diameter comes first, and
                        // the lead angle is then derived from it.
                        case BasicRelativeParametersInputType.ByCentereDistanceAndShift:
                            typeModelData.BaiscRelative.CentreDistance_a = centreDistanceDIN;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = ProfileShiftCoefficientWheel;
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = 
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceDiameterWorm_dm1ByShift(
                                    typeModelData.PitchModule.AxialModule_mx1, 
                                    typeModelData.TeethNumber_z.Wheel, 
                                    typeModelData.BaiscRelative.CentreDistance_a, 
                                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);
                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = 
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceLeadAngleCalc(
                                    typeModelData.PitchModule.AxialModule_mx1, 
                                    typeModelData.TeethNumber_z.Worm, 
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);
                            break;
                        // With the lead angle and shift given, the worm diameter follows from the
                        // angle, and the centre distance from the diameter.
                        case BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift:
                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = ReferenceLeadAngle;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = ProfileShiftCoefficientWheel;
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = 
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceDiameterWorm_dm1ByLeadAngle(
                                    typeModelData.PitchModule.AxialModule_mx1, 
                                    typeModelData.TeethNumber_z.Worm, 
                                    typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                            typeModelData.BaiscRelative.CentreDistance_a = 
                                TypeModelDataFunctions.BaiscRelativeParameres.CentreDistanceCalc(
                                    typeModelData.PitchModule.AxialModule_mx1, 
                                    typeModelData.TeethNumber_z.Wheel, 
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1, 
                                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);
                            break;
                        // With the diameter and shift given, the centre distance and lead angle
                        // are both derived from the diameter.
                        case BasicRelativeParametersInputType.ByReferenceDiameterAndShift:
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = ReferenceDiameterWorm;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = ProfileShiftCoefficientWheel;
                            typeModelData.BaiscRelative.CentreDistance_a = 
                                TypeModelDataFunctions.BaiscRelativeParameres.CentreDistanceCalc(
                                    typeModelData.PitchModule.AxialModule_mx1, 
                                    typeModelData.TeethNumber_z.Wheel, 
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1, 
                                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);
                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = 
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceLeadAngleCalc(
                                    typeModelData.PitchModule.AxialModule_mx1, 
                                    typeModelData.TeethNumber_z.Worm, 
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);
                            break;
                        // With the centre distance and diameter given, the lead angle comes from
                        // the diameter, and the wheel shift is solved from the centre distance.
                        case BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter:
                            typeModelData.BaiscRelative.CentreDistance_a = centreDistanceDIN;
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = ReferenceDiameterWorm;
                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceLeadAngleCalc(
                                    typeModelData.PitchModule.AxialModule_mx1,
                                    typeModelData.TeethNumber_z.Worm,
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 =
                                TypeModelDataFunctions.BaiscRelativeParameres.ProfileShiftCoefficientWheelCalc(
                                    typeModelData.PitchModule.AxialModule_mx1, 
                                    typeModelData.TeethNumber_z.Wheel, 
                                    typeModelData.BaiscRelative.CentreDistance_a, 
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);
                            break;
                    }

                    // The normal values follow from the axial ones and the lead angle: mn =
                    // mx1·cos γ. For example, 4 × 0.98058 = 3.922 at 11.31°.
                    typeModelData.PitchModule.NormalModule_mn = typeModelData.PitchModule.AxialModule_mx1 *
                                                                Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                    typeModelData.PitchModule.NormalPitch_pn1 = typeModelData.PitchModule.AxialPitch_px1 *
                                                                Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                    break;
                #endregion
                #region Если шаг/модуль задан в нормальной плоскости.
                // Normal case: the module and pitch are given in the normal section. The axial
                // module is derived after the switch from the lead angle found for the chosen
                // input type.
                case WormPitchModuleType.Normal:
                    switch (typeModelData.WormPitchModuleInputType)
                    {
                        // From the module: pn1 = π·mn. From the pitch, mn = pn1/π.
                        case WormPitchModuleInputType.ByModule:
                            typeModelData.PitchModule.NormalModule_mn = moduleOrPitchISO;
                            typeModelData.PitchModule.NormalPitch_pn1 = Math.PI * typeModelData.PitchModule.NormalModule_mn;
                            break;
                        case WormPitchModuleInputType.ByPitch:
                            typeModelData.PitchModule.NormalPitch_pn1 = moduleOrPitchISO;
                            typeModelData.PitchModule.NormalModule_mn = typeModelData.PitchModule.NormalPitch_pn1 / Math.PI;
                            break;
                    }

                    switch (typeModelData.BasicRelativeParametersInputType)
                    {
                        // With centre distance and shift given in the normal system, the lead
                        // angle and the diameter depend on each other. The angle is therefore
                        // solved from an equation, starting from a preliminary approximation.
                        case BasicRelativeParametersInputType.ByCentereDistanceAndShift:
                            typeModelData.BaiscRelative.CentreDistance_a = centreDistanceDIN;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = ProfileShiftCoefficientWheel;
                            double referenceLeadAnglePreAprox =
                                TypeModelDataFunctions.BaiscRelativeParameres.PreDefineReferenceLeadAngle(
                                    typeModelData.PitchModule.NormalModule_mn, 
                                    typeModelData.TeethNumber_z.Worm, 
                                    typeModelData.TeethNumber_z.Wheel, 
                                    typeModelData.BaiscRelative.CentreDistance_a, 
                                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);
                            // The equation residual is evaluated at the preliminary angle. A
                            // residual above 0.0001 marks the input as inconsistent: the lead
                            // angle is set to 0, and the general check later fails through the
                            // ParametersIsCorrections flag and the zero angle.
                            double functinValue =
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceLeadAngleForEquation(
                                    typeModelData.PitchModule.NormalModule_mn,
                                    typeModelData.TeethNumber_z.Worm,
                                    typeModelData.TeethNumber_z.Wheel,
                                    typeModelData.BaiscRelative.CentreDistance_a,
                                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2,
                                    referenceLeadAnglePreAprox);
                            if (functinValue > 0.0001)
                            {
                                typeModelData.BaiscRelative.ParametersIsCorrections = false;
                            }
                            // The flag is only set to false in this method, so this branch depends
                            // on the value the flag has when a new TypeModelData is created.
                            if (typeModelData.BaiscRelative.ParametersIsCorrections)
                            {
                                typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                    TypeModelDataFunctions.BaiscRelativeParameres.ReferenceLeadAngle_gammam1ByEquation(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.CentreDistance_a,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2,
                                        referenceLeadAnglePreAprox);
                            }
                            else
                            {
                                typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = 0;
                            }
                            // The worm diameter is derived from the normal module and the solved
                            // lead angle, which may be the zero fallback.
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 =
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceDiameterWorm_dm1ByNormalModule(
                                    typeModelData.PitchModule.NormalModule_mn,
                                    typeModelData.TeethNumber_z.Worm,
                                    typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                            break;
                        // Here the lead angle is given, so the diameter and centre distance follow
                        // directly from the normal-module formulas.
                        case BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift:
                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = ReferenceLeadAngle;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = ProfileShiftCoefficientWheel;
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 =
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceDiameterWorm_dm1ByNormalModule(
                                    typeModelData.PitchModule.NormalModule_mn,
                                    typeModelData.TeethNumber_z.Worm,
                                    typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                            typeModelData.BaiscRelative.CentreDistance_a = 
                                TypeModelDataFunctions.BaiscRelativeParameres.CentreDistance_aByNormalModule(
                                    typeModelData.PitchModule.NormalModule_mn, 
                                    typeModelData.TeethNumber_z.Wheel, 
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1, 
                                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2, 
                                    typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                            break;
                        // Here the diameter is given, so the lead angle is computed from it first,
                        // because the centre distance formula needs the angle.
                        case BasicRelativeParametersInputType.ByReferenceDiameterAndShift:
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = ReferenceDiameterWorm;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = ProfileShiftCoefficientWheel;
                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceLeadAngle_gammam1ByNormalModule(
                                    typeModelData.PitchModule.NormalModule_mn,
                                    typeModelData.TeethNumber_z.Worm,
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);
                            typeModelData.BaiscRelative.CentreDistance_a =
                                TypeModelDataFunctions.BaiscRelativeParameres.CentreDistance_aByNormalModule(
                                    typeModelData.PitchModule.NormalModule_mn, 
                                    typeModelData.TeethNumber_z.Wheel, 
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1, 
                                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2, 
                                    typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                            break;
                        // With centre distance and diameter given, the lead angle is found first,
                        // because the shift formula needs an axial module.
                        case BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter:
                            typeModelData.BaiscRelative.CentreDistance_a = centreDistanceDIN;
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = ReferenceDiameterWorm;
                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                TypeModelDataFunctions.BaiscRelativeParameres.ReferenceLeadAngle_gammam1ByNormalModule(
                                    typeModelData.PitchModule.NormalModule_mn,
                                    typeModelData.TeethNumber_z.Worm,
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);
                            // The shift helper works with an axial module, so the normal module is
                            // divided by cos γ before the call. The axial branch passes mx1 to the
                            // same helper.
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 =
                                TypeModelDataFunctions.BaiscRelativeParameres.ProfileShiftCoefficientWheelCalc(
                                    typeModelData.PitchModule.NormalModule_mn / Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1),
                                    typeModelData.TeethNumber_z.Wheel,
                                    typeModelData.BaiscRelative.CentreDistance_a,
                                    typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);
                            break;
                    }
                    // The axial values are derived from the normal module: mx1 = mn / cos γ and
                    // px1 = π·mx1. For example, 4 / 0.98481 = 4.062 at 10°.
                    typeModelData.PitchModule.AxialModule_mx1 = typeModelData.PitchModule.NormalModule_mn /
                                                                Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                    typeModelData.PitchModule.AxialPitch_px1 = Math.PI * typeModelData.PitchModule.AxialModule_mx1;
                    break;
                #endregion
            }

            // Вычисление остальных параметров червяка. 
            typeModelData.PitchModule.TransverseModule_mt2 = typeModelData.PitchModule.AxialModule_mx1;
            // The wheel's transverse module and pitch are set equal to the worm's axial values.
            typeModelData.PitchModule.TransversePitch_pt2 = typeModelData.PitchModule.AxialPitch_px1;

            // Lead pz1 = z1·px1 and unit lead pzu1 = pz1/2π. For example, 2 × 12.566 = 25.133, and
            // 25.133 / 6.2832 = 4.0.
            typeModelData.PitchModule.Lead_pz1 = typeModelData.TeethNumber_z.Worm * typeModelData.PitchModule.AxialPitch_px1;
            typeModelData.PitchModule.UnitLead_pzu1 = typeModelData.PitchModule.Lead_pz1 / (2 * Math.PI);

            // Diameter quotient q1 = dm1/mx1. For example, 40 / 4 = 10.
            typeModelData.PitchModule.DiameterQuotient_q1 = typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 /
                        typeModelData.PitchModule.AxialModule_mx1;
            // DIN runs ignore the user backlash by setting it to 0 before the thickness
            // calculation.
            if (typeModelData.CalcStandard == WormCalcStandard.Din3975)
            {
                typeModelData.AxialBacklash = 0d;
            }

            #endregion

            #region Если расчет по гост.
            // Если стандарт червякп ГОСТ.
            if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
            {
                // For GOST, most of the values computed above are overwritten with values from the
                // GOST model data and parameters. The backlash is also zeroed.
                typeModelData.AxialBacklash = 0d;

                // A zero-shift GOST run keeps the first run's centre distance with shift 0. A
                // normal run takes the centre distance and shift from the GOST data.
                if (byZerolOffset)
                {
                    typeModelData.BaiscRelative.CentreDistance_a = centerDistanceByFirstCalculation;
                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = 0;
                }
                else
                {
                    typeModelData.BaiscRelative.CentreDistance_a = typeModelDataGost.CenterDistance_aw;
                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = typeModelDataGost.ShiftCoefficien_x;
                }
                // The diameter and lead angle come from the GOST parameters, which were computed
                // from the quotient q: d1 = q·m and γ = atan(z1/q).
                typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = paramGost.Diameter.ReferenceDiameter_d.Worm;
                typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = paramGost.Angle.ReferenceLeadAngle_gamma;
                // Only the GOST path records a worm shift. It is copied to the geometry output for
                // GOST.
                typeModelData.ProfileShiftCoefficientWormGost_x = paramGost.ShiftCoeff_x;

                // The worm's GOST addendum and dedendum coefficients are written to both the worm
                // and the wheel slots, so the two members get equal depths.
                typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm = typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;
                typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel = typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;
                typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm = typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1;
                typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel = typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1;

                // The full GOST rack is kept alongside, so that
                // CalculationWormStandardGeometricalParameters can expose it for the GOST
                // standard.
                typeModelData.BasicRackGost.AddendumCoeff_star_ha1 = typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;
                typeModelData.BasicRackGost.CurvatureCoeff_star_rof1 = typeModelDataGost.BasicRack.CurvatureCoeff_star_rof1;
                typeModelData.BasicRackGost.CurvatureCoeff_star_ro0 = typeModelDataGost.BasicRack.CurvatureRadius_star_ro0;
                typeModelData.BasicRackGost.DedendumCoeff_star_hf1 = typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1;
                typeModelData.BasicRackGost.DepthCoeff_star_h1 = typeModelDataGost.BasicRack.WholeDepthCoefficient_star_h1;
                typeModelData.BasicRackGost.PressureAngle_Alfa = typeModelDataGost.BasicRack.PressureAngle_Alfa;
                typeModelData.BasicRackGost.RadialGapCoef_star_c.Wheel = typeModelDataGost.BasicRack.RadialGap_c.Wheel;
                typeModelData.BasicRackGost.RadialGapCoef_star_c.Worm = typeModelDataGost.BasicRack.RadialGap_c.Worm;
                typeModelData.BasicRackGost.ThicknessCoeff_star_s = typeModelDataGost.BasicRack.ThicknessCoeff_star_s;

                // The ratio is taken from the GOST data, which recomputed it from the GOST teeth
                // counts.
                typeModelData.GearRatio_u = typeModelDataGost.GearRatio_u;

                // All module, pitch and lead values are replaced with the GOST and ISO-style
                // values derived from the GOST module.
                typeModelData.PitchModule.AxialModule_mx1 = typeModelDataGost.AxialModule_m;
                typeModelData.PitchModule.AxialPitch_px1 = paramGost.ContDimension.AxialPitch_p1;
                typeModelData.PitchModule.DiameterQuotient_q1 = typeModelDataGost.DiameterQuotient_q1;
                typeModelData.PitchModule.Lead_pz1 = paramGost.ContDimension.Lead_pz1;
                typeModelData.PitchModule.NormalModule_mn = paramGost.Iso.NormalModule_mn;
                typeModelData.PitchModule.NormalPitch_pn1 = paramGost.Iso.NormalPitch_pn1;
                typeModelData.PitchModule.TransverseModule_mt2 = paramGost.Iso.TransverseModule_mt2;
                typeModelData.PitchModule.TransversePitch_pt2 = paramGost.Iso.TransversePitch_pt2;
                typeModelData.PitchModule.UnitLead_pzu1 = paramGost.Iso.UnitLead_pzu1;

                // The teeth counts come from the GOST data. In tool runs, the worm count there is
                // the tool's thread count.
                typeModelData.TeethNumber_z.Worm = typeModelDataGost.TeethNumber_z.Worm;
                typeModelData.TeethNumber_z.Wheel = typeModelDataGost.TeethNumber_z.Wheel;

                // The GOST thickness coefficient s* is divided by π. With the default s* = π/2
                // this gives 0.5, the same value set for the other standards.
                typeModelData.ThreadThicknessCoefficientWorm_starSmx1 = typeModelDataGost.BasicRack.ThicknessCoeff_star_s / Math.PI;
                // For GOST, the grinding wheel values come from the GOST model data, which read
                // them from the same tool input.
                typeModelData.Tool.ToolGrindingWheel.CurvatureRadius_roGm = typeModelDataGost.ToolWheel.CurvatureRadius_roGm;
                typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa = typeModelDataGost.ToolWheel.TipDiameter_DGa;

                // For GOST, the tool angles are the derived normal and axial pressure angles. The
                // A profile uses the axial one through the transverse-angle slot.
                typeModelData.Tool.ToolNormalPressureAngle_alfa0n = paramGost.Angle.PressureAngleNormal_alfan;
                typeModelData.Tool.ToolTransversePressureAngle_alfa0t = paramGost.Angle.PressureAngleAxial_alfax;

                // The GOST profile names are mapped to the common types ZA→A, ZI→I, ZK→K, ZN→N and
                // ZT→C. Any other GOST value leaves the type read from the interface.
                if (typeModelDataGost.WormProfilesType == ProfilesTypeGost.ZA)
                {
                    typeModelData.WormProfilesType = WormProfilesType.A;
                }
                if (typeModelDataGost.WormProfilesType == ProfilesTypeGost.ZI)
                {
                    typeModelData.WormProfilesType = WormProfilesType.I;
                }
                if (typeModelDataGost.WormProfilesType == ProfilesTypeGost.ZK)
                {
                    typeModelData.WormProfilesType = WormProfilesType.K;
                }
                if (typeModelDataGost.WormProfilesType == ProfilesTypeGost.ZN)
                {
                    typeModelData.WormProfilesType = WormProfilesType.N;
                }
                if (typeModelDataGost.WormProfilesType == ProfilesTypeGost.ZT)
                {
                    typeModelData.WormProfilesType = WormProfilesType.C;
                }

                // The tool rack parameters are stored only for GOST. They are used for the wheel
                // root diameter in CalculationWormWheelBasicDimensions.
                typeModelData.ToolGost = toolGost;
            }
            #endregion

            #region Параметры for DinAndIso
            // Параметры полей допусков. 
            if (toleranceCalcType == ToleranceCalcType.Nominal)
            {
                // A nominal calculation zeroes the thickness deviations. The three tolerance cases
                // copy the matching pair from the deviations object passed by the constructor.
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = 0.0;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = 0.0;
            }
            if (toleranceCalcType == ToleranceCalcType.Upper)
            {
                // The deviations argument is the constructor's normalized field, which replaced a
                // null input with a new instance, so it is not null here.
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.UpperDeviation.Worm;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.UpperDeviation.Wheel;
            }
            if (toleranceCalcType == ToleranceCalcType.Middle)
            {
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.MiddleDeviation.Worm;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.MiddleDeviation.Wheel;
            }
            if (toleranceCalcType == ToleranceCalcType.Lower)
            {
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.LowerDeviation.Worm;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.LowerDeviation.Wheel;
            }
            // Any value other than Nominal turns on deviation-based thickness in
            // ThicknessParamCalc.
            if (toleranceCalcType != ToleranceCalcType.Nominal)
            {
                typeModelData.DeviationsParam.IsByDeviations = true;
            }
            else
            {
                typeModelData.DeviationsParam.IsByDeviations = false;
            }
            #endregion

            #region Возвращение результата.

            // The caller owns the returned object. No field of this class is changed by this
            // method.
            return typeModelData;

            #endregion
        }

        /// <summary>
        /// Вычисление параметров червякчного колеса относительно червяка.
        /// </summary>
        /// <param name="typeModelData">Входные данные** окна интерфейса.</param>
        /// <param name="paramGost">Данные по ГОСТу.</param>
        /// <returns>Параметры червякчного колеса относительно червяка.</returns>
        private WheelBasicDimensions CalculationWormWheelBasicDimensions(TypeModelData typeModelData, 
            TypeModelDataGost typeModelDataGost, ParametersGost paramGost)
        {
            // Инициализация пользовательских данных.
            WheelBasicDimensions basicDimensions = new WheelBasicDimensions();
            

            #region Общие вычисления.

            // The helix angle is the complement of the lead angle: β = π/2 − γ. For example,
            // 11.31° gives 78.69°.
            basicDimensions.ReferenceHelixAngle_betam1 = Math.PI / 2 -
                                                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1;

            // Вычисления для червяка.
            #region Червяк.

            basicDimensions.Diameters.ReferenceDiameter_dm.Worm = typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1;
            // The worm depths scale the coefficients by the axial module. For example, 1.0 × 4 = 4
            // addendum and 1.2 × 4 = 4.8 dedendum, so the depth is 8.8.
            basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm = typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm *
                                                                       typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm = typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm *
                                                                       typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.ToothDepth.ReferenceToothDepth_h.Worm = basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm +
                                                                       basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm;
            // Tip and root come from the reference diameter. For example, 40 + 2 × 4 = 48 and 40 −
            // 2 × 4.8 = 30.4.
            basicDimensions.Diameters.TipDiameter_da.Worm = basicDimensions.Diameters.ReferenceDiameter_dm.Worm + 
                2 * basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm;
            basicDimensions.Diameters.RootDiameter_df.Worm = basicDimensions.Diameters.ReferenceDiameter_dm.Worm - 
                2 * basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm;
            #endregion

            // The thread and space widths, backlash and deviations are worked out by the shared
            // helper. The GOST calculation reuses it with zero backlash.
            basicDimensions.Thickness = WheelBasicDimensions.ThicknessParamCalc(
                typeModelData.PitchModule.AxialPitch_px1, 
                typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1, 
                typeModelData.ThreadThicknessCoefficientWorm_starSmx1,
                typeModelData.AxialBacklash, typeModelData.DeviationsParam.IsByDeviations, 
                typeModelData.DeviationsParam.ThicknessNormalDeviations);

            // Угол зацепления в нормальном сечении.
            if (typeModelData.WormProfilesType == WormProfilesType.A) // Эвольвентный червяк.
            {
                // An A-profile worm takes the tool angle in the axial section, so the normal angle
                // is atan(tan α0t · cos γ). For example, 20° at γ = 11.31° gives atan(0.35690) =
                // 19.64°.
                basicDimensions.NormalPressureAngle_alfan = Math.Atan(Math.Tan(typeModelData.Tool.ToolTransversePressureAngle_alfa0t) *
                                                                      Math.Cos(typeModelData.BaiscRelative.
                                                                                            ReferenceLeadAngle_gammam1));
            }
            else
            {
                // Every profile type other than A uses the tool's normal angle directly.
                basicDimensions.NormalPressureAngle_alfan = typeModelData.Tool.ToolNormalPressureAngle_alfa0n;
            }

            #region Вычисление специфических параметров для червяка с линейчатым профилем.

            // Вычисление специфических параметров для червяка с линейчатым профилем.
            basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1 =
                Math.Acos(Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) *
                          Math.Cos(typeModelData.Tool.ToolNormalPressureAngle_alfa0n));
            basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1 =
                typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 * Math.Tan(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) /
                Math.Tan(basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1);

            // Вычисление нормального шага зацепления.
            basicDimensions.OnlyForTypeI.BaseNormalPitch_pbn1 = typeModelData.PitchModule.AxialPitch_px1 *
                                                                Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
            #endregion

            #endregion

            #region Вычисления для колеса.

            // Вычисления для колеса.
            basicDimensions.Diameters.ReferenceDiameter_dm.Wheel = 2 * typeModelData.BaiscRelative.CentreDistance_a -
                                                                    basicDimensions.Diameters.ReferenceDiameter_dm.Worm;
            // The wheel reference diameter is twice the centre distance minus the worm's. For
            // example, 2 × 100 − 40 = 160. The addendum and dedendum use the axial module with the
            // wheel coefficients.
            basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel = typeModelData.PitchModule.AxialModule_mx1 *
                                                                        typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel;
            basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel = typeModelData.PitchModule.AxialModule_mx1 *
                                                                        typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel;
            basicDimensions.ToothDepth.ReferenceToothDepth_h.Wheel = basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel +
                                                                        basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel;
            // Wheel tip and root follow the same pattern as the worm. For example, 160 + 8 = 168
            // and 160 − 9.6 = 150.4.
            basicDimensions.Diameters.TipDiameter_da.Wheel = basicDimensions.Diameters.ReferenceDiameter_dm.Wheel +
                                                                2 * basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel;
            basicDimensions.Diameters.RootDiameter_df.Wheel = basicDimensions.Diameters.ReferenceDiameter_dm.Wheel -
                                                                2 * basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel;

            // The outside-diameter limits are da2 + 3·mx1 and da2 + 0.8·mx1. For example, 168 + 12
            // = 180 and 168 + 3.2 = 171.2. DIN resets the minimum to da2, and GOST replaces both
            // limits later.
            basicDimensions.Diameters.OutsideDiameterMax_de2max = basicDimensions.Diameters.TipDiameter_da.Wheel +
                                                                          3 * typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.Diameters.OutsideDiameterMin_de2min = basicDimensions.Diameters.TipDiameter_da.Wheel +
                                                                          0.8 * typeModelData.PitchModule.AxialModule_mx1;
            // A user outside diameter wins. Otherwise it is da2 + mx1, for example 172, or the
            // GOST dae2 value.
            if (typeModelData.WheelAdditional.UserOutsideDiameter_de2)
            {
                basicDimensions.Diameters.OutsideDiameter_de2 = typeModelData.WheelAdditional.OutsideDiameter_de2;
            }
            else
            {
                basicDimensions.Diameters.OutsideDiameter_de2 = basicDimensions.Diameters.TipDiameter_da.Wheel +
                                                                       typeModelData.PitchModule.AxialModule_mx1;
                if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    basicDimensions.Diameters.OutsideDiameter_de2 = paramGost.Diameter.WormWheelOutsideDiameter_dae2.Value;
                }
            }
            // For DIN, the minimum outside diameter equals the tip diameter.
            if (typeModelData.CalcStandard == WormCalcStandard.Din3975)
            {
                basicDimensions.Diameters.OutsideDiameterMin_de2min = basicDimensions.Diameters.TipDiameter_da.Wheel;
            }

            // The outside addendum is half the gap between the outside and tip diameters. For
            // example, (172 − 168) / 2 = 2.
            basicDimensions.ToothDepth.OutsideAddendumWheel_he2 =
                0.5 * (basicDimensions.Diameters.OutsideDiameter_de2 - basicDimensions.Diameters.TipDiameter_da.Wheel);
            #endregion

            #region Вычисления относительно ширины внешнего венца червячного колеса.

            // Вычисления относительно ширины внешнего венца червячного колеса.
            if (typeModelData.WheelAdditional.UserWheelRimWidth_b2R)
            {
                // The user rim width is used as given. The computed width depends on the standard
                // and on the centre distance, the wheel root, the outside diameter and the worm
                // diameter.
                basicDimensions.FaceWidth.WheelRimWidth_b2R = typeModelData.WheelAdditional.WheelRimWidth_b2R;
            }
            else
            {
                // The standard formula is used when no user value is set. GOST then replaces it
                // with its own rim width b2.
                basicDimensions.FaceWidth.WheelRimWidth_b2R =
                    WheelBasicDimensions.FaceWidthParam.WheelFaceWidth_b2RByOutsideDiameter_de2(typeModelData.CalcStandard,
                        typeModelData.BaiscRelative.CentreDistance_a, 
                        basicDimensions.Diameters.RootDiameter_df.Wheel,
                        basicDimensions.Diameters.OutsideDiameter_de2, 
                        basicDimensions.Diameters.ReferenceDiameter_dm.Worm);
                if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    basicDimensions.FaceWidth.WheelRimWidth_b2R = paramGost.WheelRimWidth_b2;
                }
            }

            // Для червяка.
            basicDimensions.FaceWidth.WormFaceWidthMin_b1min = WheelBasicDimensions.FaceWidthParam.WormFaceWidth_b1Calc(
                    typeModelData.CalcStandard,
                    typeModelData.BaiscRelative.CentreDistance_a,
                    basicDimensions.Diameters.TipDiameter_da.Worm,
                    basicDimensions.Diameters.OutsideDiameter_de2);
            
            // The minimum worm width is always computed. It becomes the lower limit in the
            // geometry output even when the user width or the GOST width is used.
            if (typeModelData.WormAdditional.UserWormFaceWidth_b1)
            {
                
                // A user worm width is taken without comparison to the minimum. The comparison is
                // left to the limit condition in the geometry output.
                basicDimensions.FaceWidth.WormFaceWidth_b1 = typeModelData.WormAdditional.WormFaceWidth_b1;
            }
            else
            {
                // Without a user value, the worm width equals the computed minimum. For GOST, the
                // GOST width b1 is used instead.
                basicDimensions.FaceWidth.WormFaceWidth_b1 = basicDimensions.FaceWidth.WormFaceWidthMin_b1min;
                if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    basicDimensions.FaceWidth.WormFaceWidth_b1 = paramGost.WormFaceWidth_b1;
                }
            }

            // The smallest throat radius is a − da2/2. For example, 100 − 84 = 16. It is the
            // starting value, which GOST and then a user value may replace.
            basicDimensions.ThroatFormRadiusMin_rg2min = typeModelData.BaiscRelative.CentreDistance_a -
                                                            basicDimensions.Diameters.TipDiameter_da.Wheel / 2;
            basicDimensions.ThroatFormRadius_rg2 = basicDimensions.ThroatFormRadiusMin_rg2min;

            #endregion

            #region Вычисления относительно межосевого расстояния.

            // Вычисления относительно межосевого расстояния.
            basicDimensions.Meshing.CentreDistance_a = typeModelData.BaiscRelative.CentreDistance_a;
            // The pitch diameters come from the wheel: dw2 = z2·mx1 and dw1 = 2a − dw2. For
            // example, 40 × 4 = 160 and 200 − 160 = 40.
            basicDimensions.Meshing.PitchDiameter_dw.Wheel = typeModelData.TeethNumber_z.Wheel *
                                                                typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.Meshing.PitchDiameter_dw.Worm = 2 * basicDimensions.Meshing.CentreDistance_a -
                                                            basicDimensions.Meshing.PitchDiameter_dw.Wheel;

            // Each tip clearance is the centre distance minus the mean of the mating tip and root
            // diameters. For example, 100 − (168 + 30.4)/2 = 0.8 and 100 − (48 + 150.4)/2 = 0.8.
            basicDimensions.Meshing.TipClearance_c.Worm =
                basicDimensions.Meshing.CentreDistance_a -
                0.5 * (basicDimensions.Diameters.TipDiameter_da.Wheel + basicDimensions.Diameters.RootDiameter_df.Worm);
            basicDimensions.Meshing.TipClearance_c.Wheel =
                basicDimensions.Meshing.CentreDistance_a -
                0.5 * (basicDimensions.Diameters.TipDiameter_da.Worm + basicDimensions.Diameters.RootDiameter_df.Wheel);

            #endregion

            #region ГОСТ 19650-97

            // ГОСТ 19650-97.
            if (typeModelData.CalcStandard == WormCalcStandard.Din3975)
            {
                // For DIN, the tooth depths are recomputed as half the tip-minus-root difference.
                // With the formulas above, this gives the same sum as addendum plus dedendum.
                basicDimensions.ToothDepth.ReferenceToothDepth_h.Worm = 0.5 * (basicDimensions.Diameters.TipDiameter_da.Worm -
                                                                  basicDimensions.Diameters.RootDiameter_df.Worm);
                basicDimensions.ToothDepth.ReferenceToothDepth_h.Wheel = 0.5 * (basicDimensions.Diameters.TipDiameter_da.Wheel -
                                                                    basicDimensions.Diameters.RootDiameter_df.Wheel);
            }
            // For GOST, the diameters, pitch diameters, clearances, angles and throat radius are
            // replaced by GOST values. The DIN and ISO formulas above only hold for the other
            // standards.
            if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
            {
                basicDimensions.Diameters.OutsideDiameterMax_de2max = paramGost.Diameter.WormWheelOutsideDiameter_dae2.UpperLimit;
                basicDimensions.Diameters.OutsideDiameterMin_de2min = paramGost.Diameter.WormWheelOutsideDiameter_dae2.LowerLimit;
                
                basicDimensions.Diameters.ReferenceDiameter_dm.Worm = paramGost.Diameter.ReferenceDiameter_d.Worm;
                basicDimensions.Diameters.ReferenceDiameter_dm.Wheel = paramGost.Diameter.ReferenceDiameter_d.Wheel;
                // For GOST, the worm root is d1 − 2·hf*·m. For example, 40 − 2 × 1.2 × 4 = 30.4.
                basicDimensions.Diameters.RootDiameter_df.Worm = paramGost.Diameter.ReferenceDiameter_d.Worm - 
                    2 * typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1 * typeModelDataGost.AxialModule_m;
                // For GOST, the wheel root is cut by the tool: twice the centre distance minus the
                // tool tip diameter q0·m0 + 2·ha0*·m0. The ToolGost block must therefore have been
                // assigned in the model data.
                basicDimensions.Diameters.RootDiameter_df.Wheel = 2 * (typeModelDataGost.CenterDistance_aw - 0.5 * 
                                                                        (typeModelData.ToolGost.DiameterQuotient_q0 * 
                                                                         typeModelData.ToolGost.Module_m0 + 
                                                                         2 * typeModelData.ToolGost.AddendumCoeff_star_ha1 * 
                                                                            typeModelData.ToolGost.Module_m0));
                basicDimensions.Diameters.TipDiameter_da.Worm = paramGost.Diameter.TipDiameter_da.Worm;
                basicDimensions.Diameters.TipDiameter_da.Wheel = paramGost.Diameter.TipDiameter_da.Wheel;

                basicDimensions.Meshing.PitchDiameter_dw.Worm = paramGost.Diameter.WorkWormDiameter_dw1;
                // The wheel pitch diameter is twice the centre distance minus the working worm
                // diameter. For example, 2 × 102 − 44 = 160.
                basicDimensions.Meshing.PitchDiameter_dw.Wheel = 2 * basicDimensions.Meshing.CentreDistance_a -
                                                               paramGost.Diameter.WorkWormDiameter_dw1;
                // For GOST, the clearances are the radial clearance coefficients times the module.
                // For example, 0.2 × 4 = 0.8.
                basicDimensions.Meshing.TipClearance_c.Worm = typeModelDataGost.BasicRack.RadialGap_c.Worm * typeModelDataGost.AxialModule_m;
                basicDimensions.Meshing.TipClearance_c.Wheel = typeModelDataGost.BasicRack.RadialGap_c.Wheel * typeModelDataGost.AxialModule_m;

                basicDimensions.NormalPressureAngle_alfan = paramGost.Angle.PressureAngleNormal_alfan;
                basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1 = paramGost.Diameter.BasicWormDiameter_db1;
                basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1 = paramGost.Angle.BasicLeadAngle_gammab;

                // For GOST, the throat radius is rk = d1/2 − ha1, unless the user value below
                // replaces it.
                basicDimensions.ThroatFormRadius_rg2 = paramGost.ThroatFormRadius_rk;
            }
            #endregion

            // The user throat radius is applied last, so it overrides both the minimum and the
            // GOST value.
            if (typeModelData.WheelAdditional.UserThroatFormRadius_rg2)
            {
                basicDimensions.ThroatFormRadius_rg2 = typeModelData.WheelAdditional.ThroatFormRadius_rg2;
            }
            return basicDimensions;
        }

        private BasicAxialProfilesParam CalculationWormProfilesParam(TypeModelData typeModelData,WheelBasicDimensions basicDimensions)
        {
            #region Объявление объекта для записи.

            // Coefficients not set for a profile type stay at the defaults of the new object.
            BasicAxialProfilesParam profilesParam = new BasicAxialProfilesParam(); // Объявление объекта для записи.

            #endregion

            #region Параметры профиля A I N.

            //Профиль червяка нормальный
            switch (typeModelData.WormProfilesType)
            {
                // For A, only a3 is non-zero: a3 = tan α0n / cos γ. For example, 0.36397 / 0.98058
                // = 0.3712.
                case WormProfilesType.A:
                    profilesParam.AINProfiles.Coefficient_a1 = 0;
                    profilesParam.AINProfiles.Coefficient_a2 = 0;
                    profilesParam.AINProfiles.Coefficient_a3 = Math.Tan(typeModelData.Tool.ToolNormalPressureAngle_alfa0n) /
                                                                 Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                    profilesParam.AINProfiles.Parameter_A = 0;
                    break;
                // For I, the coefficients use the unit lead, half the base diameter and the
                // tangent of the base lead angle computed in the wheel dimensions.
                case WormProfilesType.I:
                    profilesParam.AINProfiles.Coefficient_a1 = -typeModelData.PitchModule.UnitLead_pzu1;
                    profilesParam.AINProfiles.Coefficient_a2 = 0.5 * basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1;
                    profilesParam.AINProfiles.Coefficient_a3 =
                        Math.Tan(basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1);
                    profilesParam.AINProfiles.Parameter_A = 0;
                    break;
                // For N, A = dm1/2 − smx1·cos γ/(2·tan α0n). With dm1 = 40, smx1 = 6.283, 11.31°
                // and 20°, this gives 20 − 8.464 = 11.536. Then a2 = A·sinγ·tanα/√(1+(sinγ·tanα)²)
                // = 0.8214 and a3 = a2/(A·tan γ) = 0.3560.
                case WormProfilesType.N:
                    profilesParam.AINProfiles.Coefficient_a1 = typeModelData.PitchModule.UnitLead_pzu1;
                    profilesParam.AINProfiles.Parameter_A = typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 / 2 -
                                                                     basicDimensions.Thickness.ReferenceAxialThreadThickness_smx1 *
                                                                     Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) /
                                                                     (2 * Math.Tan(typeModelData.Tool.ToolNormalPressureAngle_alfa0n));
                    profilesParam.AINProfiles.Coefficient_a2 =
                        profilesParam.AINProfiles.Parameter_A * Math.Sin(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) *
                        Math.Tan(typeModelData.Tool.ToolNormalPressureAngle_alfa0n) /
                        Math.Sqrt(1 +
                                  Math.Pow(
                                      Math.Sin(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) *
                                      Math.Tan(typeModelData.Tool.ToolNormalPressureAngle_alfa0n), 2));
                    profilesParam.AINProfiles.Coefficient_a3 = profilesParam.AINProfiles.Coefficient_a2 /
                                                                        (profilesParam.AINProfiles.Parameter_A *
                                                                         Math.Tan(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1));
                    break;
                // K, C and any other type get zero A/I/N coefficients. Their profile is described
                // by the grinding-wheel values computed after this switch.
                default:
                    profilesParam.AINProfiles.Coefficient_a1 = 0;
                    profilesParam.AINProfiles.Coefficient_a2 = 0;
                    profilesParam.AINProfiles.Coefficient_a3 = 0;
                    profilesParam.AINProfiles.Parameter_A = 0;
                    break;
            }
            // a4 = p − a3·√((dw1/2)² − a2²), with p = −a1·atan(√(...)/a2). For A, p is set to 0.
            // For example, an A worm with dw1 = 40 and a3 = 0.3712 gives a4 = −7.424.
            if (typeModelData.WormProfilesType == WormProfilesType.A || typeModelData.WormProfilesType == WormProfilesType.I ||
                typeModelData.WormProfilesType == WormProfilesType.N)
            {
                double param = -profilesParam.AINProfiles.Coefficient_a1 *
                                      Math.Atan(Math.Sqrt(Math.Pow((basicDimensions.Meshing.PitchDiameter_dw.Worm / 2), 2) -
                                                Math.Pow(profilesParam.AINProfiles.Coefficient_a2, 2)) /
                                                profilesParam.AINProfiles.Coefficient_a2);
                if (typeModelData.WormProfilesType == WormProfilesType.A)
                {
                    param = 0;
                }
                profilesParam.AINProfiles.Coefficient_a4 = param -
                                                                    profilesParam.AINProfiles.Coefficient_a3 *
                                                                    Math.Sqrt(Math.Pow((basicDimensions.Meshing.PitchDiameter_dw.Worm / 2), 2) -
                                                                            Math.Pow(profilesParam.AINProfiles.Coefficient_a2, 2));
            }
            else
            {
                // For K and C, a4 is 0, matching the other zeroed A/I/N coefficients.
                profilesParam.AINProfiles.Coefficient_a4 = 0;
            }

            #endregion

            #region Параметры профиля K C

            //Профиль червяка конволютный
            profilesParam.KCProfiles.GrindingWheelCentreDistance_a0 = typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa / 2 +
                                                                                basicDimensions.Diameters.RootDiameter_df.Worm / 2;
            // The grinding-wheel centre distance is a0 = DGa/2 + df1/2, and the nominal radius is
            // a0 − dm1/2. For example, 200 + 15.2 = 215.2 and 195.2. Both are computed for every
            // profile type and feed the general check.
            profilesParam.KCProfiles.GrindingWheelNominalRadius_RGm = profilesParam.KCProfiles.GrindingWheelCentreDistance_a0 -
                                                                               basicDimensions.Diameters.ReferenceDiameter_dm.Worm / 2;
            // The nominal axial coordinate of the grinding wheel comes from the helper, using the
            // axial module, the lead angle and the axial thread thickness.
            profilesParam.KCProfiles.GrindingWheelNominalXCoordinate_xGm = BasicAxialProfilesParam.KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(typeModelData.PitchModule.AxialModule_mx1,typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1,basicDimensions.Thickness.ReferenceAxialThreadThickness_smx1);
                
            // c1 = a0·cos γ + pzu1·sin γ. For example, 215.2 × 0.98058 + 4 × 0.19612 = 211.80.
            profilesParam.KCProfiles.Coefficient_c1 = profilesParam.KCProfiles.GrindingWheelCentreDistance_a0 *
                                                               Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) +
                                                               typeModelData.PitchModule.UnitLead_pzu1 *
                                                               Math.Sin(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

            // Only these coefficients go into the geometric parameters. The profile type itself
            // stays in the model data.
            return profilesParam;
            #endregion
        }

        /// <summary>
        /// Вычисление параметров червяка по DIN.
        /// </summary>
        /// <param name="typeModelData">Входные данные.</param>
        /// <param name="basicDimensions">Размеры колеса.</param>
        /// <param name="profilesParam">Параметры профиля червяка.</param>
        /// <returns>Вычисленные параметры червяка.</returns>
        private GeometricalParameters CalculationWormStandardGeometricalParameters(TypeModelData typeModelData,
            WheelBasicDimensions basicDimensions, BasicAxialProfilesParam profilesParam)
        {
            #region Объявление объекта для записи.

            // Gathers the geometry from the model data, the wheel dimensions and the profile
            // coefficients, then adds limit conditions, ISO 14521 values, the shaft chamfer,
            // control sizes, checks and assembly placement. Later steps read values written
            // earlier in this method, so the order matters.
            GeometricalParameters geometricalParameters = new GeometricalParameters(); // Объявление объекта для записи.
            // The shared loader instance supplies the tabulated roll diameters for the GOST and
            // DIN control sizes below.
            StandardValuesLoader standardLoader = StandardValuesLoader.Instance;

            #endregion

            #region Вычисление параметров.

            // Вычисление параметров.
            geometricalParameters.Angle.BaseLeadAngleForIProfile_gammab1 = basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1;
            // The angles are copied in radians. MapParameters later writes degree copies.
            geometricalParameters.Angle.NormalPressureAngle_alfan = basicDimensions.NormalPressureAngle_alfan;
            geometricalParameters.Angle.ReferenceHelixAngle_betam1 = basicDimensions.ReferenceHelixAngle_betam1;
            geometricalParameters.Angle.ReferenceLeadAngle_gammam1 = typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1;
            // Transverse pressure angle: αt = atan(tan αn / cos γ). For example, 20° at 11.31°
            // gives atan(0.37118) = 20.37°.
            geometricalParameters.Angle.TransversePressureAngle_alfat = Math.Atan(Math.Tan(geometricalParameters.Angle.NormalPressureAngle_alfan) /
                Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1));

            // The rack coefficients are copied per member. For GOST they already hold the GOST
            // values.
            geometricalParameters.BasicRack.AddendumCoefficient_star_ham.Worm = typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm;
            geometricalParameters.BasicRack.AddendumCoefficient_star_ham.Wheel = typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel;
            geometricalParameters.BasicRack.DedendumCoefficient_star_hfm.Worm = typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm;
            geometricalParameters.BasicRack.DedendumCoefficient_star_hfm.Wheel = typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel;

            // The centre distance is used below for the tool radius, the assembly translations and
            // the angular correction.
            geometricalParameters.CentreDistance_a = typeModelData.BaiscRelative.CentreDistance_a;

            // The depths and clearances are copied from the wheel dimensions. The clearances must
            // be set before the wheel body contour is computed, because they are passed into it.
            geometricalParameters.Depth.OutsideAddendumWheel_he2 = basicDimensions.ToothDepth.OutsideAddendumWheel_he2;
            geometricalParameters.Depth.ReferenceAddendum_ham.Worm = basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm;
            geometricalParameters.Depth.ReferenceAddendum_ham.Wheel = basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel;
            geometricalParameters.Depth.ReferenceDedendum_hfm.Worm = basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm;
            geometricalParameters.Depth.ReferenceDedendum_hfm.Wheel = basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel;
            geometricalParameters.Depth.ReferenceToothDepth_h.Worm = basicDimensions.ToothDepth.ReferenceToothDepth_h.Worm;
            geometricalParameters.Depth.ReferenceToothDepth_h.Wheel = basicDimensions.ToothDepth.ReferenceToothDepth_h.Wheel;
            geometricalParameters.Depth.TipClearance_c.Worm = basicDimensions.Meshing.TipClearance_c.Worm;
            geometricalParameters.Depth.TipClearance_c.Wheel = basicDimensions.Meshing.TipClearance_c.Wheel;

            geometricalParameters.DiameterAndRadius.BaseDiameterForIProfile_db1 = basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1;

            // The outside diameter must not exceed its upper limit and must stay at or above its
            // lower limit. DIN sets no upper limit here.
            geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value = basicDimensions.Diameters.OutsideDiameter_de2;
            geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.LowerLimit = basicDimensions.Diameters.OutsideDiameterMin_de2min;
            geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.LimitCondition = LimitCondition.LessOrEqual;
            if (typeModelData.CalcStandard != WormCalcStandard.Din3975)
            {
                // For ISO and GOST, the upper limit is the maximum computed in the wheel
                // dimensions or the GOST upper bound.
                geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.UpperLimit = basicDimensions.Diameters.OutsideDiameterMax_de2max;
            }

            // The pitch, reference, root and tip diameters are copied. The contour call below
            // reads them through the same object.
            geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm = basicDimensions.Meshing.PitchDiameter_dw.Worm;
            geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Wheel = basicDimensions.Meshing.PitchDiameter_dw.Wheel;
            geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm = basicDimensions.Diameters.ReferenceDiameter_dm.Worm;
            geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel = basicDimensions.Diameters.ReferenceDiameter_dm.Wheel;
            geometricalParameters.DiameterAndRadius.RootDiameter_df.Worm = basicDimensions.Diameters.RootDiameter_df.Worm;
            geometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel = basicDimensions.Diameters.RootDiameter_df.Wheel;

            // The throat radius may not fall below the minimum a − da2/2.
            geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value =
                basicDimensions.ThroatFormRadius_rg2;
            geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.LowerLimit =
                basicDimensions.ThroatFormRadiusMin_rg2min;
            geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.LimitCondition = LimitCondition.GreaterOrEqual;

            geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm = basicDimensions.Diameters.TipDiameter_da.Worm;
            geometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel = basicDimensions.Diameters.TipDiameter_da.Wheel;

            // The wheel body contour is computed from the values set so far, with the wheel tip
            // clearance as second argument. Twice its top-line intersection Y is the smallest
            // admissible rim width, and the same contour is reused in the chamfer check below.
            WheelBodyContourParam contour = WheelBodyContourParam.WormWheelBodyContourCalc(geometricalParameters,geometricalParameters.Depth.TipClearance_c.Wheel);
            // The rim width must be strictly greater than this intersection-based lower limit.
            geometricalParameters.FaceWidth.WheelRimWidth_b2R.LowerLimit = 2 * contour.TopSectionLine.RadiusItersectionPositive.Y;
            geometricalParameters.FaceWidth.WheelRimWidth_b2R.Value = basicDimensions.FaceWidth.WheelRimWidth_b2R;
            geometricalParameters.FaceWidth.WheelRimWidth_b2R.LimitCondition = LimitCondition.Greater;

            // The worm width limit is the standard minimum from the wheel dimensions.
            geometricalParameters.FaceWidth.WormFaceWidth_b1.Value = basicDimensions.FaceWidth.WormFaceWidth_b1;
            geometricalParameters.FaceWidth.WormFaceWidth_b1.LowerLimit = basicDimensions.FaceWidth.WormFaceWidthMin_b1min;
            geometricalParameters.FaceWidth.WormFaceWidth_b1.LimitCondition = LimitCondition.GreaterOrEqual;

            // The chamfer offsets are copied unchanged. When chamfers are off, they hold the
            // defaults of the model data.
            geometricalParameters.FaceWidth.WormChamfer.IsChamfer = typeModelData.WormAdditional.IsChamfer;
            geometricalParameters.FaceWidth.WormChamfer.LeftChamfer.Offset1 = typeModelData.WormAdditional.LeftChamfer.Offset1;
            geometricalParameters.FaceWidth.WormChamfer.LeftChamfer.Offset2 = typeModelData.WormAdditional.LeftChamfer.Offset2;
            geometricalParameters.FaceWidth.WormChamfer.RightChamfer.Offset1 = typeModelData.WormAdditional.RightChamfer.Offset1;
            geometricalParameters.FaceWidth.WormChamfer.RightChamfer.Offset2 = typeModelData.WormAdditional.RightChamfer.Offset2;

            geometricalParameters.FaceWidth.WheelChamfer.IsChamfer = typeModelData.WheelAdditional.IsChamfer;
            geometricalParameters.FaceWidth.WheelChamfer.LeftChamfer.Offset1 = typeModelData.WheelAdditional.LeftChamfer.Offset1;
            geometricalParameters.FaceWidth.WheelChamfer.LeftChamfer.Offset2 = typeModelData.WheelAdditional.LeftChamfer.Offset2;
            geometricalParameters.FaceWidth.WheelChamfer.RightChamfer.Offset1 = typeModelData.WheelAdditional.RightChamfer.Offset1;
            geometricalParameters.FaceWidth.WheelChamfer.RightChamfer.Offset2 = typeModelData.WheelAdditional.RightChamfer.Offset2;

            // For ISO 14521, the rim thickness is 2.5·mx1 and the bearing spacing l1 is twice the
            // worm width. For example, b1 = 60 gives l1 = 120, split evenly as 60 and 60.
            geometricalParameters.ForIso14521.RimThickness_sk = 2.5 * typeModelData.PitchModule.AxialModule_mx1;
            geometricalParameters.ForIso14521.BearingSpacing_l1 = 2 * geometricalParameters.FaceWidth.WormFaceWidth_b1.Value;
            if (Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l1.UseValue)
            {
                geometricalParameters.ForIso14521.BearingSpacing_l1 = Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l1.Value;
            }
            // The split defaults to halves. A user l11 makes l12 = l1 − l11; for example, 50 gives
            // 70. A user l12 is applied after that, so if both are set, l12 wins and l11 becomes
            // l1 − l12.
            geometricalParameters.ForIso14521.BearingSpacing_l11 = 0.5 * geometricalParameters.ForIso14521.BearingSpacing_l1;
            geometricalParameters.ForIso14521.BearingSpacing_l12 = geometricalParameters.ForIso14521.BearingSpacing_l11;
            if (Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l11.UseValue)
            {
                geometricalParameters.ForIso14521.BearingSpacing_l11 = Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l11.Value;
                geometricalParameters.ForIso14521.BearingSpacing_l12 = 
                    geometricalParameters.ForIso14521.BearingSpacing_l1 - geometricalParameters.ForIso14521.BearingSpacing_l11;
            }
            if (Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l12.UseValue)
            {
                geometricalParameters.ForIso14521.BearingSpacing_l12 = Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l12.Value;
                geometricalParameters.ForIso14521.BearingSpacing_l11 = 
                    geometricalParameters.ForIso14521.BearingSpacing_l1 - geometricalParameters.ForIso14521.BearingSpacing_l12;
            }

            // The ratio is stored here as z2/z1. The assembly positioning helpers below read it.
            geometricalParameters.GearRatio_u = typeModelData.GearRatio_u;

            // The modules are copied from the model data. The GOST roll and DIN control sizes
            // below look up their tables by the axial module.
            geometricalParameters.Module.AxialModule_mx1 = typeModelData.PitchModule.AxialModule_mx1;
            geometricalParameters.Module.NormalModule_mn = typeModelData.PitchModule.NormalModule_mn;
            geometricalParameters.Module.TransverseModule_mt2 = typeModelData.PitchModule.TransverseModule_mt2;

            // The pitches are copied. The axial pitch and lead set the worm section placement and
            // rotation in the output points.
            geometricalParameters.Pitch.AxialPitch_px1 = typeModelData.PitchModule.AxialPitch_px1;
            geometricalParameters.Pitch.BaseNormalPitch_pbn1 = basicDimensions.OnlyForTypeI.BaseNormalPitch_pbn1;
            geometricalParameters.Pitch.DiameterQuotient_q1 = typeModelData.PitchModule.DiameterQuotient_q1;
            geometricalParameters.Pitch.Lead_pz1 = typeModelData.PitchModule.Lead_pz1;
            geometricalParameters.Pitch.NormalPitch_pn1 = typeModelData.PitchModule.NormalPitch_pn1;
            geometricalParameters.Pitch.TransversePitch_pt2 = typeModelData.PitchModule.TransversePitch_pt2;
            geometricalParameters.Pitch.UnitLead_pzu1 = typeModelData.PitchModule.UnitLead_pzu1;

            // The A/I/N coefficients are copied as computed. For K and C they are zero.
            geometricalParameters.Profile.AINProfiles.Coefficient_a1 = profilesParam.AINProfiles.Coefficient_a1;
            geometricalParameters.Profile.AINProfiles.Coefficient_a2 = profilesParam.AINProfiles.Coefficient_a2;
            geometricalParameters.Profile.AINProfiles.Coefficient_a3 = profilesParam.AINProfiles.Coefficient_a3;
            geometricalParameters.Profile.AINProfiles.Coefficient_a4 = profilesParam.AINProfiles.Coefficient_a4;
            geometricalParameters.Profile.AINProfiles.Parameter_A = profilesParam.AINProfiles.Parameter_A;

            // Only c1 and the nominal X coordinate are taken for K and C. The grinding-wheel
            // radius and distance go into the Tool block.
            geometricalParameters.Profile.KCProfiles.Coefficient_c1 = profilesParam.KCProfiles.Coefficient_c1;
            geometricalParameters.Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm = profilesParam.KCProfiles.GrindingWheelNominalXCoordinate_xGm;

            // The teeth counts are copied here. The general check tests them against 1 and 4.
            geometricalParameters.TeethNumber_z.Worm = typeModelData.TeethNumber_z.Worm;
            geometricalParameters.TeethNumber_z.Wheel = typeModelData.TeethNumber_z.Wheel;

            // The thickness values from the wheel dimensions are copied. The general check
            // requires the widths to be positive and the coefficient to lie strictly between 0 and
            // 1.
            geometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 =
                typeModelData.ThreadThicknessCoefficientWorm_starSmx1;
            geometricalParameters.Thickness.AxialBacklash = basicDimensions.Thickness.AxialBacklash;
            geometricalParameters.Thickness.NormalSpaceWidth_en1 = basicDimensions.Thickness.NormalSpaceWidth_en1;
            geometricalParameters.Thickness.NormalThreadThickness_sn1 = basicDimensions.Thickness.NormalThreadThickness_sn1;
            geometricalParameters.Thickness.ProfileShiftCoefficientWheel_x2 =
                typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2;
            geometricalParameters.Thickness.ReferenceAxialSpaceWidth_emx1 = basicDimensions.Thickness.ReferenceAxialSpaceWidth_emx1;
            geometricalParameters.Thickness.ReferenceAxialThreadThickness_smx1 = basicDimensions.Thickness.ReferenceAxialThreadThickness_smx1;
            geometricalParameters.Thickness.ReferenceTransverseSpaceWidth_em2 = basicDimensions.Thickness.ReferenceTransverseSpaceWidth_em2;
            geometricalParameters.Thickness.ReferenceTransverseToothThickness_sm2 = basicDimensions.Thickness.ReferenceTransverseToothThickness_sm2;

            // The grinding wheel and tool angles are copied from the model data and the profile
            // coefficients.
            geometricalParameters.Tool.CurvatureRadius_roGm = typeModelData.Tool.ToolGrindingWheel.CurvatureRadius_roGm;
            geometricalParameters.Tool.GrindingWheelCentreDistance_a0 = profilesParam.KCProfiles.GrindingWheelCentreDistance_a0;
            geometricalParameters.Tool.GrindingWheelNominalRadius_RGm = profilesParam.KCProfiles.GrindingWheelNominalRadius_RGm;
            geometricalParameters.Tool.TipDiameter_DGa = typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa;
            geometricalParameters.Tool.ToolNormalPressureAngle_alfa0n = typeModelData.Tool.ToolNormalPressureAngle_alfa0n;
            geometricalParameters.Tool.ToolTransversePressureAngle_alfa0t = typeModelData.Tool.ToolTransversePressureAngle_alfa0t;
            // The worm tool cutting radius is a − df2/2. For example, 100 − 75.2 = 24.8. It seeds
            // the wheel-section searches in CalculationWormOutParameters.
            geometricalParameters.Tool.WormToolСuttingRadius_ra0 = geometricalParameters.CentreDistance_a -
                                                                   0.5 * geometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel;

            // The GOST rack, worm shift and tool block are exposed only for the GOST standard.
            if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
            {
                geometricalParameters.BasicRackGost = typeModelData.BasicRackGost;
                geometricalParameters.Thickness.ProfileShiftCoefficientWorm_x = typeModelData.ProfileShiftCoefficientWormGost_x;
                geometricalParameters.ToolGost = typeModelData.ToolGost;
            }
            #endregion

            #region Червяки под свой вал.

            // Червяки под свой вал.
            if (_assemblyInfo != null && _assemblyInfo.Worm != null && (_assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByBoth ||
                _assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByWorm && _assemblyInfo.Worm.Diameter > 0.0001))
            {
                // The binding test above needs either a both-sided binding, or a worm binding with
                // a shaft diameter above 0.0001. Because && binds tighter than ||, the diameter
                // test applies only to the worm binding.
                if (typeModelData.WormAdditional.CalculationChamferByShaftDiameter)
                {
                    // Depth = (da1 − shaft)/2, and the chamfer needs it to exceed the thread
                    // depth. For example, da1 = 48 with a 20 mm shaft gives 14 > 8.8, so Offset1 =
                    // 14 × tan αn ≈ 5.10 at 20°.
                    double shaftDiameter = _assemblyInfo.Worm.Diameter;
                    double depth = 0.5 * (geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm - shaftDiameter);
                    double pAngle = geometricalParameters.Angle.NormalPressureAngle_alfan;
                    if (depth > 0.5 *
                        (geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm -
                         geometricalParameters.DiameterAndRadius.RootDiameter_df.Worm) && shaftDiameter > 0)
                    {
                        // The angle is stored in degrees. The offset is the axial length that the
                        // depth covers at the normal pressure angle.
                        geometricalParameters.WormCalculationChamfer.Angle = pAngle / KoefPi;
                        geometricalParameters.WormCalculationChamfer.Offset1 = depth * Math.Tan(pAngle);
                        // The chamfer is accepted when both chamfers together take less than half
                        // the worm width. For example, 2 × 5.10 = 10.2 needs a width above 20.4.
                        if (2 * geometricalParameters.WormCalculationChamfer.Offset1 <
                            0.5 * geometricalParameters.FaceWidth.WormFaceWidth_b1.Value)
                        {
                            geometricalParameters.WormCalculationChamfer.CalculationChamferIsCorrect = true;
                        }
                        else
                        {
                            // Failures are recorded in the Check block that MapParameters turns
                            // into the CalculationChamfer error bit.
                            geometricalParameters.Check.WormCalculationChamferIsCorrect = false;
                        }
                    }
                    else
                    {
                        // A shaft that leaves less depth than the thread also fails the calculated
                        // chamfer.
                        geometricalParameters.Check.WormCalculationChamferIsCorrect = false;
                    }
                }
            }
            #endregion

            #region Вычисление сопутствующих размеров.

            // Вычисление сопутствующих размеров 
            // 1) Для контроля при изготовлении DIN и ISO.
            // Диаметр ролика для контроля по ГОСТ.
            geometricalParameters.StandardControl.GostRollDiameter_D =
                RollDiameterGost.WormDefine(standardLoader, geometricalParameters.Module.AxialModule_mx1);

            // 2) Для контроля при проектирвании DIN и ISO.
            // Червяк по DIN.
            geometricalParameters.StandardControl.DinHeightChord_h =
                StandardParameters.DinParameters.WormHeightChordCalc(geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm,
                    geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm);
            // Колесо.
            geometricalParameters.StandardControl.DinHeightChordWheel_h =
                StandardParameters.DinParameters.WheelHeightChordSourceCalc(geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel,
                    geometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel,
                    geometricalParameters.Thickness.ReferenceTransverseToothThickness_sm2,
                    geometricalParameters.Angle.ReferenceLeadAngle_gammam1,
                    geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value,
                    geometricalParameters.Thickness.ReferenceAxialThreadThickness_smx1);
            // Диаметр ролика для контроля по DIN 3975.
            geometricalParameters.StandardControl.DinRollDiameter_D =
                RollDiameterGost.WormDefineDin(WormToothType.Worm, standardLoader, geometricalParameters.Module.AxialModule_mx1);
            // The DIN roll diameters for the worm and the wheel are looked up from the loader by
            // axial module. The measurement count for the wheel is derived from the full geometry.
            geometricalParameters.StandardControl.DinRollDiameterWheel_D =
                RollDiameterGost.WormDefineDin(WormToothType.Wheel, standardLoader, geometricalParameters.Module.AxialModule_mx1);
            // Число зубьев в нормальном сечении колеса по DIN 3975.
            geometricalParameters.StandardControl.WheelMeasureTeethNumber_k =
                StandardParameters.DinParameters.GeneralNormalTeethNumberCalc(geometricalParameters);

            #endregion

            #region Проверка конструкции.

            // Проверка с учетом формы колеса, и концевых скосов.
            double widthOne = 0.5 * geometricalParameters.FaceWidth.WheelRimWidth_b2R.Value -
                                     (geometricalParameters.FaceWidth.WheelChamfer.LeftChamfer.Offset1 + contour.TopSectionLine.RadiusItersectionPositive.Y);
            // Each rim side must keep room after the chamfer and the throat contour. For example,
            // with b2 = 40, offset 1 and intersection Y = 15, the check gives 20 − 16 = 4 > 0. A
            // non-positive value on either side fails the check.
            double widthTwo = 0.5 * geometricalParameters.FaceWidth.WheelRimWidth_b2R.Value -
                                     (geometricalParameters.FaceWidth.WheelChamfer.RightChamfer.Offset1 + contour.TopSectionLine.RadiusItersectionPositive.Y);
            // The result is kept in ChamferAndRg2AndDe2IsCorrect. MapParameters turns it into an
            // error bit.
            if (widthOne <= 0 || widthTwo <= 0)
            {
                geometricalParameters.Check.ChamferAndRg2AndDe2IsCorrect = false;
            }
            else
            {
                geometricalParameters.Check.ChamferAndRg2AndDe2IsCorrect = true;
            }

            // All eight raw chamfer offsets from the interface must be positive. The check reads
            // them directly from Data, whatever the Enabled switch or chamfer type.
            if (Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset <= 0 || Data.CorrectionInput.ChamferParameters.Pinion.SecondOffset <= 0 || 
                Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset <= 0 || 
                Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.SecondOffset <= 0 || 
                Data.CorrectionInput.ChamferParameters.Gear.FirstOffset <= 0 || 
                Data.CorrectionInput.ChamferParameters.Gear.SecondOffset <= 0 || 
                Data.CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset <= 0 || 
                Data.CorrectionInput.ChamferParameters.GearRight.Parameters.SecondOffset <= 0)
            {
                geometricalParameters.Check.IsCorrectChamfer = false;
            }
            else
            {
                geometricalParameters.Check.IsCorrectChamfer = true;
            }

            // The general check fails on any NaN or infinity in the key values, and on any
            // non-positive size, angle or tool value. It also fails on a negative clearance, z1 <
            // 1, z2 < 4, a thickness coefficient outside (0, 1), a shaft-chamfer offset or angle
            // that is not positive, or a lead-angle equation marked inconsistent.
            if (double.IsNaN(geometricalParameters.Angle.NormalPressureAngle_alfan) ||
                double.IsInfinity(geometricalParameters.Angle.NormalPressureAngle_alfan) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Wheel) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Wheel) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.RootDiameter_df.Worm) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.RootDiameter_df.Worm) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel) ||
                double.IsNaN(geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value) ||
                double.IsInfinity(geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value) ||
                double.IsNaN(geometricalParameters.Depth.TipClearance_c.Worm) ||
                double.IsInfinity(geometricalParameters.Depth.TipClearance_c.Worm) ||
                double.IsNaN(geometricalParameters.Angle.ReferenceLeadAngle_gammam1) ||
                double.IsInfinity(geometricalParameters.Angle.ReferenceLeadAngle_gammam1) ||
                double.IsNaN(geometricalParameters.CentreDistance_a) ||
                double.IsInfinity(geometricalParameters.CentreDistance_a) ||
                double.IsNaN(geometricalParameters.FaceWidth.WormFaceWidth_b1.Value) ||
                double.IsInfinity(geometricalParameters.FaceWidth.WormFaceWidth_b1.Value) ||
                double.IsNaN(geometricalParameters.FaceWidth.WheelRimWidth_b2R.Value) ||
                double.IsInfinity(geometricalParameters.FaceWidth.WheelRimWidth_b2R.Value) ||
                double.IsNaN(geometricalParameters.TeethNumber_z.Worm) ||
                double.IsInfinity(geometricalParameters.TeethNumber_z.Worm) ||
                double.IsNaN(geometricalParameters.TeethNumber_z.Wheel) ||
                double.IsInfinity(geometricalParameters.TeethNumber_z.Wheel) ||
                double.IsNaN(geometricalParameters.Thickness.ReferenceAxialThreadThickness_smx1) ||
                double.IsInfinity(geometricalParameters.Thickness.ReferenceAxialThreadThickness_smx1) ||
                double.IsNaN(geometricalParameters.Thickness.ReferenceAxialSpaceWidth_emx1) ||
                double.IsInfinity(geometricalParameters.Thickness.ReferenceAxialSpaceWidth_emx1) ||
                double.IsNaN(geometricalParameters.Thickness.ReferenceTransverseToothThickness_sm2) ||
                double.IsInfinity(geometricalParameters.Thickness.ReferenceTransverseToothThickness_sm2) ||
                double.IsNaN(geometricalParameters.Thickness.ReferenceTransverseSpaceWidth_em2) ||
                double.IsInfinity(geometricalParameters.Thickness.ReferenceTransverseSpaceWidth_em2) ||
                double.IsNaN(geometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1) ||
                double.IsInfinity(geometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1) ||
                double.IsNaN(geometricalParameters.Tool.CurvatureRadius_roGm) ||
                double.IsInfinity(geometricalParameters.Tool.CurvatureRadius_roGm) ||
                double.IsNaN(geometricalParameters.Tool.GrindingWheelCentreDistance_a0) ||
                double.IsInfinity(geometricalParameters.Tool.GrindingWheelCentreDistance_a0) ||
                double.IsNaN(geometricalParameters.Tool.GrindingWheelNominalRadius_RGm) ||
                double.IsInfinity(geometricalParameters.Tool.GrindingWheelNominalRadius_RGm) ||
                double.IsNaN(geometricalParameters.Tool.TipDiameter_DGa) ||
                double.IsInfinity(geometricalParameters.Tool.TipDiameter_DGa) ||
                double.IsNaN(geometricalParameters.Tool.ToolNormalPressureAngle_alfa0n) ||
                double.IsInfinity(geometricalParameters.Tool.ToolNormalPressureAngle_alfa0n) ||
                double.IsNaN(geometricalParameters.Tool.ToolTransversePressureAngle_alfa0t) ||
                double.IsInfinity(geometricalParameters.Tool.ToolTransversePressureAngle_alfa0t) ||
                double.IsNaN(geometricalParameters.WormCalculationChamfer.Angle) ||
                double.IsInfinity(geometricalParameters.WormCalculationChamfer.Angle) ||
                double.IsNaN(geometricalParameters.WormCalculationChamfer.Offset1) ||
                double.IsInfinity(geometricalParameters.WormCalculationChamfer.Offset1) ||
                geometricalParameters.Angle.NormalPressureAngle_alfan <= 0 ||
                geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm <= 0 ||
                geometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel <= 0 ||
                geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm <= 0 ||
                geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel <= 0 ||
                geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm <= 0 ||
                geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Wheel <= 0 ||
                geometricalParameters.DiameterAndRadius.RootDiameter_df.Worm <= 0 ||
                geometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel <= 0 ||
                geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value <= 0 ||
                geometricalParameters.Depth.TipClearance_c.Worm < 0 ||
                geometricalParameters.Depth.TipClearance_c.Wheel < 0 ||
                geometricalParameters.Angle.ReferenceLeadAngle_gammam1 <= 0 ||
                geometricalParameters.CentreDistance_a <= 0 ||
                geometricalParameters.FaceWidth.WormFaceWidth_b1.Value <= 0 ||
                geometricalParameters.FaceWidth.WheelRimWidth_b2R.Value <= 0 ||
                geometricalParameters.TeethNumber_z.Worm < 1 ||
                geometricalParameters.TeethNumber_z.Wheel < 4 ||
                geometricalParameters.Thickness.ReferenceAxialThreadThickness_smx1 <= 0 ||
                geometricalParameters.Thickness.ReferenceAxialSpaceWidth_emx1 <= 0 ||
                geometricalParameters.Thickness.ReferenceTransverseToothThickness_sm2 <= 0 ||
                geometricalParameters.Thickness.ReferenceTransverseSpaceWidth_em2 <= 0 ||
                geometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 <= 0 ||
                geometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 >= 1 ||
                geometricalParameters.Tool.CurvatureRadius_roGm <= 0 ||
                geometricalParameters.Tool.GrindingWheelCentreDistance_a0 <= 0 ||
                geometricalParameters.Tool.GrindingWheelNominalRadius_RGm <= 0 ||
                geometricalParameters.Tool.TipDiameter_DGa <= 0 ||
                geometricalParameters.Tool.ToolNormalPressureAngle_alfa0n <= 0 ||
                geometricalParameters.Tool.ToolTransversePressureAngle_alfa0t <= 0 ||
                geometricalParameters.WormCalculationChamfer.Offset1 <= 0 ||
                geometricalParameters.WormCalculationChamfer.Angle <= 0 ||
                typeModelData.BaiscRelative.ParametersIsCorrections == false)
            {
                // Any single failed condition is enough to clear GeneralParametersIsCorrect.
                geometricalParameters.Check.GeneralParametersIsCorrect = false;
            }
            else
            {
                geometricalParameters.Check.GeneralParametersIsCorrect = true;
            }

            // The binding starts as correct. It fails only when both bindings exist, the document
            // is present and the binding geometry reports itself incorrect.
            geometricalParameters.Check.CorrectBinding = true;
            if (_assemblyInfo != null && _assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByBoth &&
                _wormGear.WormBinding.Value != null && _wormGear.WheelBinding.Value != null && _document != null)
            {
                // The binding geometry is built from the pair's two binding values and the
                // document, then asked whether it is consistent.
                WormBindingGeometry wormBindingGeometry =
                    new WormBindingGeometry(_wormGear.WormBinding.Value, _wormGear.WheelBinding.Value, _document);
                if (!wormBindingGeometry.IsCorrect())
                {
                    geometricalParameters.Check.CorrectBinding = false;
                }
            }
            #endregion 

            #region Угловое смещение сборки.

            // Угловое смещение сборки.
            if (_assemblyInfo != null &&_assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByBoth)
            {
                // For a both-sided binding, the translations come from the projected centre
                // lengths in the binding info. The rotations are derived from the axis directions
                // of the two frames.
                geometricalParameters.WheelAssembly.TranslationByY = _assemblyInfo.WormCenterProjectedLength;
                geometricalParameters.WormAssembly.TranslationByX = _assemblyInfo.WheelCenterProjectedLength;

                // The worm frame normal is the cross product of the worm's X and Y axes. code1
                // projects the wheel frame normal onto the worm X axis, and code2 projects the
                // worm normal onto the wheel Y axis; their signs pick each rotation direction.
                Direction vecCros = _assemblyInfo.Worm.AxisX.Direction.CrossProduct(_assemblyInfo.Worm.AxisY.Direction);
                double code1 = _assemblyInfo.Wheel.AxisX.Direction.CrossProduct(_assemblyInfo.Wheel.AxisY.Direction) *
                               _assemblyInfo.Worm.AxisX.Direction;
                double code2 = vecCros * _assemblyInfo.Wheel.AxisY.Direction;

                // The returned value is divided by KoefPi, so it is treated as an angle in radians
                // and stored in degrees. It is negated when code1 is not negative.
                double cosWheel = AdditionalCalcFunctions.AngleBetweenDirections(_assemblyInfo.Worm.AxisX.Direction,
                    _assemblyInfo.Wheel.AxisX.Direction);
                if (code1 < 0)
                {
                    geometricalParameters.WheelAssembly.RotationAroundY = cosWheel / KoefPi;
                }
                else
                {
                    geometricalParameters.WheelAssembly.RotationAroundY = -cosWheel / KoefPi;
                }

                // The angle between the two Y axes gives the worm rotation about X. A non-negative
                // code2 keeps the sign positive.
                double cosYaxises = AdditionalCalcFunctions.AngleBetweenDirections(_assemblyInfo.Worm.AxisY.Direction,
                    _assemblyInfo.Wheel.AxisY.Direction);
                if (code2 >= 0)
                {
                    geometricalParameters.WormAssembly.RotationAroundX = cosYaxises / KoefPi;
                }
                else
                {
                    geometricalParameters.WormAssembly.RotationAroundX = -cosYaxises / KoefPi;
                }

                // If the wheel origin lies on the negative side of worm X × wheel Y, both
                // rotations are turned by 180°, which places the wheel on the other side of the
                // worm.
                Direction vecCros1 = _assemblyInfo.Worm.AxisX.Direction.CrossProduct(_assemblyInfo.Wheel.AxisY.Direction);
                Direction wheelPosition = _assemblyInfo.Wheel.AxisX.Origin - _assemblyInfo.Worm.AxisX.Origin;
                if (vecCros1 * wheelPosition < 0)
                {
                    geometricalParameters.WormAssembly.RotationAroundX += 180.0;
                    geometricalParameters.WheelAssembly.RotationAroundY += 180.0;
                }
            }
            else if (_assemblyInfo != null && _assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByWheel)
            {
                // With only a wheel binding, the worm is moved by −a along Z. Without a binding,
                // or with only a worm binding, the wheel is moved by +a instead.
                geometricalParameters.WormAssembly.TranslationByZ = -geometricalParameters.CentreDistance_a;
            }
            else
            {
                geometricalParameters.WheelAssembly.TranslationByZ = geometricalParameters.CentreDistance_a;
            }

            // Коррекция смещения при дополнительном повороте.
            double wheelPitchRadius = 0.5 * geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm;
            // The wheel is additionally turned by half an angular pitch, π/z2 in degrees. For
            // example, z2 = 40 gives 4.5°.
            double centerDistRadius = geometricalParameters.CentreDistance_a - wheelPitchRadius;
            double angleWheelOffset = (Math.PI / geometricalParameters.TeethNumber_z.Wheel) / KoefPi;
            // When teeth are centred by the tooth cavity, only the half pitch is added. Otherwise
            // half the backlash arc is added as well: 0.5·jx/(a − dm1/2). For example, 0.1/80 =
            // 0.00125 rad = 0.0716°.
            if (Data.PositioningInput.CenterGearTeethByToothCavity)
            {
                geometricalParameters.WheelAssembly.RotationAroundY += angleWheelOffset;
            }
            else
            {
                
                geometricalParameters.WheelAssembly.RotationAroundY += angleWheelOffset +
                    0.5 * geometricalParameters.Thickness.AxialBacklash / centerDistRadius / KoefPi;
            }
            // The user's extra rotation is applied to the member that is not bound. The angle is
            // converted from degrees and passed with the centre distance and ratio to the
            // positioning helper.
            if (_assemblyInfo != null && _assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByWheel &&
                Data.PositioningInput.IsBindingAdditionalRotationWorm)
            {
                AdditionalCalcFunctions.AssemblyPositioningWorm(geometricalParameters.WormAssembly,
                    geometricalParameters.CentreDistance_a, geometricalParameters.GearRatio_u,
                    Utils.DegreeToRadians(Data.PositioningInput.BindingAdditionalRotationWorm));
            }
            // The mirror case: with a worm binding, the wheel gets the extra rotation.
            if (_assemblyInfo != null && _assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByWorm &&
                Data.PositioningInput.IsBindingAdditionalRotationWheel)
            {
                AdditionalCalcFunctions.AssemblyPositioningWheel(geometricalParameters.WheelAssembly,
                    geometricalParameters.CentreDistance_a, geometricalParameters.GearRatio_u,
                    Utils.DegreeToRadians(Data.PositioningInput.BindingAdditionalRotationWheel));
            }
            #endregion

            // The caller receives the geometry with its check flags and assembly placement filled
            // in.
            return geometricalParameters;
        }

        /// <summary>
        /// Вычисление выходных параметров для 3D.
        /// </summary>
        /// <param name="typeModelData">Входные данные.</param>
        /// <param name="geomParam">Геометрические параметры.</param>
        /// <param name="paramZerolOffsetWorm">Параметры смещения нарезания для червяка.</param>
        /// <param name="paramZerolOffsetWheel">Параметры смещения нарезания для колеса.</param>
        /// <param name="parametersForWheelGen">Јараметры для генерации колеса.</param>
        /// <param name="additionalCalculation">Дополнительные вычисления.</param>
        /// <returns>Выходные параметры.</returns>
        private OutParameters CalculationWormOutParameters(TypeModelData typeModelData, GeometricalParameters geomParam,
            ModelDataAndGeomParam paramZerolOffsetWorm, ModelDataAndGeomParam paramZerolOffsetWheel, 
            ModelDataAndGeomParam parametersForWheelGen, AdditionalCalculation additionalCalculation)
        {
            // Turns the geometry into point lists for the worm axial section, the axes, the thread
            // path, the body contours and the wheel transverse sections. It can also run the DIN
            // control calculations instead of the wheel sections.
            OutParameters outParam = new OutParameters();

            #region Объявление выходных объектов и применение данных.

            // Объявление выходных объектов и применение данных.
            TypeModelData offsetTypeModelData = paramZerolOffsetWorm.ModelData;
            // The zero-shift sets supply the reference model data and geometry for the offset
            // objects. When the wheel shift is 0 they are the empty objects from the constructor.
            GeometricalParameters offsetGeomParam = paramZerolOffsetWorm.GeometryParameters;
            TypeModelData offsetTypeModelDataWorm = paramZerolOffsetWheel.ModelData;
            GeometricalParameters offsetGeomParamWheel = paramZerolOffsetWheel.GeometryParameters;

            // Four separate offset objects are created. Two pair the worm geometry with the worm
            // zero-shift data, and two pair the wheel-generation geometry with the wheel
            // zero-shift data, so the values set below on one object stay off its twin.
            WheelOffsetParam wheelOffsetParam = new WheelOffsetParam(geomParam, offsetTypeModelData, offsetGeomParam);
            WheelOffsetParam wheelOffsetParamSecond = new WheelOffsetParam(parametersForWheelGen.GeometryParameters, offsetTypeModelDataWorm, offsetGeomParamWheel);
            WheelOffsetParam offsetParamWithOffsetWorm = new WheelOffsetParam(geomParam, offsetTypeModelData, offsetGeomParam);
            WheelOffsetParam offsetParamWithOffsetWheel = new WheelOffsetParam(parametersForWheelGen.GeometryParameters,
                offsetTypeModelDataWorm,
                offsetGeomParamWheel);
            // For a non-zero shift, every offset object is switched to non-zero mode. The
            // offset-corrected space widths are then computed against the plain twin objects.
            if (geomParam.Thickness.ProfileShiftCoefficientWheel_x2 != 0)
            {
                wheelOffsetParam.ForNonZeroOffsetCalculation = true;
                wheelOffsetParamSecond.ForNonZeroOffsetCalculation = true;
                offsetParamWithOffsetWorm.ForNonZeroOffsetCalculation = true;
                offsetParamWithOffsetWheel.ForNonZeroOffsetCalculation = true;
                // The worm's axial space width is corrected using the worm geometry. The
                // wheel-generation set gets both its worm axial and wheel transverse widths
                // corrected.
                offsetParamWithOffsetWorm.Emx1WithOffsetValue = AdditionalCalcFunctions.ThicknessByOffsetCalc(
                    WormToothType.Worm, typeModelData, geomParam, wheelOffsetParam,
                    geomParam.Thickness.ReferenceAxialSpaceWidth_emx1);
                offsetParamWithOffsetWheel.Emx1WithOffsetValue = AdditionalCalcFunctions.ThicknessByOffsetCalc(
                    WormToothType.Worm, parametersForWheelGen.ModelData, parametersForWheelGen.GeometryParameters, wheelOffsetParamSecond,
                    parametersForWheelGen.GeometryParameters.Thickness.ReferenceAxialSpaceWidth_emx1);
                offsetParamWithOffsetWheel.Em2WithOffsetValue = AdditionalCalcFunctions.ThicknessByOffsetCalc(
                    WormToothType.Wheel, parametersForWheelGen.ModelData, parametersForWheelGen.GeometryParameters, wheelOffsetParamSecond,
                    parametersForWheelGen.GeometryParameters.Thickness.ReferenceTransverseSpaceWidth_em2);
            }
            #endregion

            #region Вычисление параметров осевых сечений червяка.

            // Вычисление параметров осевых сечений червяка.
            List<ProfileCoordinateParam> wormAxialProfileLeftList = new List<ProfileCoordinateParam>();
            // The right and left flanks are sampled separately, so their point counts may differ.
            List<ProfileCoordinateParam> wormAxialProfileRightList = new List<ProfileCoordinateParam>();

            // Защитный диапозон, что дальше отрисовка не остановилась (расширить профиль на 0,5%).
            double wormProfileLenght = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.DiameterAndRadius.RootDiameter_df.Worm) * 1.005;
            // The profile spans the thread depth enlarged by 0.5%. For example, (48 − 30.4)/2 ×
            // 1.005 = 8.844, which with 11 points gives steps of 0.8844. A count of 1 gives an
            // infinite step that the loop below never adds.
            double divisionLeft = wormProfileLenght / (typeModelData.UserGeomAccuracy.WormLeftEvolPointNumber - 1);
            double divisionRight = wormProfileLenght / (typeModelData.UserGeomAccuracy.WormRightEvolPointNumber - 1);

            // Вычисление ркдиусов в цилиндрическом слвое червяка частное.
            double radiusWormLeft = geomParam.DiameterAndRadius.RootDiameter_df.Worm / 2;
            // Both flanks start at the worm root radius.
            double radiusWormRight = geomParam.DiameterAndRadius.RootDiameter_df.Worm / 2;

            List<double> radiusWorLeft = new List<double>();
            List<double> radiusWorRightList = new List<double>();
            // The first radius is the root radius. Each later one adds one step, so the last lies
            // 0.5% beyond the tip radius.
            for (int i = 0; i < typeModelData.UserGeomAccuracy.WormLeftEvolPointNumber; i++)
            {
                if (i != 0)
                {
                    radiusWormLeft += divisionLeft;
                }
                radiusWorLeft.Add(radiusWormLeft);
            }
            for (int i = 0; i < typeModelData.UserGeomAccuracy.WormRightEvolPointNumber; i++)
            {
                if (i != 0)
                {
                    radiusWormRight += divisionRight;
                }
                radiusWorRightList.Add(radiusWormRight);
            }

            // Коррекция радиуса из RL в RG.
            if (typeModelData.WormProfilesType == WormProfilesType.C ||
                typeModelData.WormProfilesType == WormProfilesType.K)
            {
                // For C and K worms, each sampled radius is converted through
                // WormRadiusToRGEquation before the profile points are computed.
                for (int i = 0; i < radiusWorLeft.Count; i++)
                {
                    radiusWorLeft[i] = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm,SideType.Left,
                                                typeModelData, geomParam, offsetParamWithOffsetWorm, radiusWorLeft[i]);
                }
                for (int i = 0; i < radiusWorRightList.Count; i++)
                {
                    radiusWorRightList[i] = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Right,
                                        typeModelData, geomParam, offsetParamWithOffsetWorm, radiusWorRightList[i]);
                }
            }
            // DIN control for the worm uses the middle entry of the left radius list as its
            // target, at index floor(count/2). For example, 11 points give index 5.
            if (additionalCalculation == AdditionalCalculation.DinStandardControll)
            {
                // Делает стандартный контроль при различных условиях.
                double targetRadiusStandard = radiusWorLeft[(int)(0.5 * radiusWorLeft.Count)];
                // The worm roll calculation gets an empty wheel contour and a relative radius of
                // 0. The wheel call further down passes the real contour.
                WheelBodyContourParam wheelContour = new WheelBodyContourParam();

                StandardParameters.DinParameters.RollCenetrDiameterSolutionObject rollObj =
                    StandardParameters.DinParameters.RollCenetrDiameterCalc(WormToothType.Worm, typeModelData, geomParam, offsetParamWithOffsetWorm,
                                                            wheelContour, 0, Data.StandardControllInput.Din.RollDiameter_D.Value, targetRadiusStandard);
                outParam.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm = rollObj.RollCenetrDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Worm = rollObj.MeusureDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect = rollObj.RusultIsCorrect;
                StandardParameters.DinParameters.ChordSolutionObject cordObj = StandardParameters.DinParameters.WormCohrdCalc(typeModelData,
                                                            geomParam, offsetParamWithOffsetWorm, Data.StandardControllInput.Din.HeightChord_h.Value);
                outParam.AdditionalOutParameters.StandardControllDin.Chord.Worm = cordObj.ToothThickness;
                outParam.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect = cordObj.RusultIsCorrect;
            }
            // Вычисление профилей.
            foreach (double radius in radiusWorLeft)
            {
                // Each radius yields one XY point of the axial profile for that flank.
                wormAxialProfileLeftList.Add(BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm,SideType.Left,
                    typeModelData, geomParam,offsetParamWithOffsetWorm, radius).XYAxialProfileCoordinateWorm);
            }
            foreach (double radius in radiusWorRightList)
            {
                wormAxialProfileRightList.Add(BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm,SideType.Right,
                    typeModelData, geomParam, offsetParamWithOffsetWorm,radius).XYAxialProfileCoordinateWorm);
            }
            #endregion

            #region Вычисление параметров осевого сечения червяка.

            // Вычисление параметров осевого сечения червяка. 
            double distance = (Math.Floor(0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value / geomParam.Pitch.AxialPitch_px1)) *
                                     geomParam.Pitch.AxialPitch_px1 + geomParam.Pitch.AxialPitch_px1;
            // distance = (floor(b1/2 / px1) + 1)·px1, the first whole pitch beyond half the worm
            // width. For example, b1 = 60 and px1 = 12.566 give 37.70. The rotation is
            // ±360·2·distance/pz1, which is 1080° over 2 × 37.70 with pz1 = 25.133; a left lead
            // makes it negative.
            double directRight = 1;
            if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Left)
            {
                directRight = -1;
            }
            outParam.WormSectionRotationAngle = directRight * 360 * 2 * distance / geomParam.Pitch.Lead_pz1;
            // The profile points are placed in the XZ plane at X + distance, with the radius on Z
            // and Y = 0.
            foreach (ProfileCoordinateParam coordinate in wormAxialProfileLeftList)
            {
                outParam.WormSection.WormLeftEvolSegment3.Add(new Point3D(coordinate.X + distance, 0, coordinate.Y));
            }

            foreach (ProfileCoordinateParam coordinate in wormAxialProfileRightList)
            {
                outParam.WormSection.WormRightEvolSegment1.Add(new Point3D(coordinate.X + distance, 0, coordinate.Y));
            }
            // The left flank is reversed so the four segments form a closed loop. The right flank
            // runs from root to tip, the tip joins the right tip to the left tip, the left flank
            // runs down, and the root closes back to the right root.
            outParam.WormSection.WormLeftEvolSegment3.Reverse(); 
            outParam.WormSection.TipSegment2.Add(outParam.WormSection.WormRightEvolSegment1.Last());
            outParam.WormSection.TipSegment2.Add(outParam.WormSection.WormLeftEvolSegment3.First());
            outParam.WormSection.RootSegment4.Add(outParam.WormSection.WormLeftEvolSegment3.Last());
            outParam.WormSection.RootSegment4.Add(outParam.WormSection.WormRightEvolSegment1.First());
            #endregion

            #region Дополнительные построения.

            // Дополнительные построения. 
            outParam.WheelAxis.AxisNode1.X = 0;
            // The wheel axis runs along Y across the rim width. The worm axis runs along X from
            // +distance to −distance.
            outParam.WheelAxis.AxisNode1.Y = -geomParam.FaceWidth.WheelRimWidth_b2R.Value / 2;
            outParam.WheelAxis.AxisNode1.Z = 0;
            outParam.WheelAxis.AxisNode2.X = 0;
            outParam.WheelAxis.AxisNode2.Y = geomParam.FaceWidth.WheelRimWidth_b2R.Value / 2;
            outParam.WheelAxis.AxisNode2.Z = 0;
            outParam.WormAxis.AxisNode1.X = distance;
            outParam.WormAxis.AxisNode1.Y = 0;
            outParam.WormAxis.AxisNode1.Z = 0;
            outParam.WormAxis.AxisNode2.X = -distance;
            outParam.WormAxis.AxisNode2.Y = 0;
            outParam.WormAxis.AxisNode2.Z = 0;

            // The rotation table twists the profile linearly from 0° at the start of the path to
            // the full angle at its end. The spiral path endpoints are the worm axis nodes, so the
            // twist matches the lead.
            outParam.ThreadParameters.WormProfileRotationTable.Add(new AdditionalPointParameters()
            {
                PositionPercent = 0,
                Value = 0
            });
            outParam.ThreadParameters.WormProfileRotationTable.Add(new AdditionalPointParameters()
            {
                PositionPercent = 100,
                Value = outParam.WormSectionRotationAngle
            });
            // The path starts at +distance and ends at −distance, which is the order the rotation
            // table refers to.
            outParam.ThreadParameters.SpiralePoints.Add(new PipePathPoint(outParam.WormAxis.AxisNode1.X,
                outParam.WormAxis.AxisNode1.Y, outParam.WormAxis.AxisNode1.Z));
            outParam.ThreadParameters.SpiralePoints.Add(new PipePathPoint(outParam.WormAxis.AxisNode2.X,
                outParam.WormAxis.AxisNode2.Y, outParam.WormAxis.AxisNode2.Z));


            // The worm body is a closed XZ contour. It starts on the axis at −b1/2, rises to the
            // tip radius, crosses to +b1/2, drops to the axis, and repeats the first point to
            // close.
            outParam.WormBodyContour.Add(new PipePathPoint(-0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0, 0));
            // With chamfers, each end gets two points. Offset2 lowers the radius at the face, and
            // Offset1 moves the full-tip point inward along X.
            if (geomParam.FaceWidth.WormChamfer.IsChamfer)
            {
                outParam.WormBodyContour.Add(new PipePathPoint(-0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0,
                    0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2));
                outParam.WormBodyContour.Add(
                    new PipePathPoint(-0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value + geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1, 0,
                        0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
                outParam.WormBodyContour.Add(
                    new PipePathPoint(0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1, 0,
                        0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
                outParam.WormBodyContour.Add(
                    new PipePathPoint(0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0,
                        0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2));
            }
            else
            {
                outParam.WormBodyContour.Add(new PipePathPoint(-0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0,
                    0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
                outParam.WormBodyContour.Add(new PipePathPoint(0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0,
                    0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
            }

            outParam.WormBodyContour.Add(new PipePathPoint(0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0, 0));
            // The first point is added again so the contour is closed.
            outParam.WormBodyContour.Add(outParam.WormBodyContour[0]);

            #endregion

            #region Построения для поверхности проверки колеса

            // Построения для рабочего профиля. 
            double trMimumSize = TrochoidMimumSize;
            // The wheel body contour is computed with the 0.01 minimum trochoid size. Its points
            // are output, and its section lines bound the wheel-surface searches below.
            WheelBodyContourParam wormWheelBodyContour = WheelBodyContourParam.WormWheelBodyContourCalc(geomParam, trMimumSize);
            // Опреация для построения с круглыми скруглениями.
            outParam.WormWheelBodyContour = wormWheelBodyContour.WormWheelBodyContourPoints;
            #endregion

            #region Дополнительный функционал - расчеты стандартных размеров

            // Дополнительный функционал - расчеты стандартных размеров.
            double relativeRadiusWheel = 0;
            // Wheel points are shifted down by this radius. The internal switch set in the model
            // data selects the pitch radius; any other switch value leaves the shift at 0.
            if (parametersForWheelGen.ModelData.InternalSwitchCalc.RelativeDiameterType ==
                RelativeDiameterType.ByPitchDiameter_dw)
            {
                relativeRadiusWheel = 0.5 * parametersForWheelGen.GeometryParameters.DiameterAndRadius.PitchDiameter_dw.Wheel;
            }
            if (parametersForWheelGen.ModelData.InternalSwitchCalc.RelativeDiameterType == RelativeDiameterType.ByReferenceDiameter_dm)
            {
                relativeRadiusWheel = 0.5 * parametersForWheelGen.GeometryParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
            }

            // DIN control for the wheel targets the mid-depth worm radius (da1 + df1)/4, for
            // example (48 + 30.4)/4 = 19.6, converted for C and K. It computes the roll,
            // general-normal and chord sizes, then returns before any wheel section is built.
            if (additionalCalculation == AdditionalCalculation.DinStandardControll)
            {
                // Делает стандартный контроль при различных условиях.
                double targetRadiusStandard = 0.25 * (parametersForWheelGen.GeometryParameters.DiameterAndRadius.TipDiameter_da.Worm +
                                                      parametersForWheelGen.GeometryParameters.DiameterAndRadius.RootDiameter_df.Worm);
                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                    typeModelData.WormProfilesType == WormProfilesType.K)
                {
                    targetRadiusStandard = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left,
                                        typeModelData, geomParam, offsetParamWithOffsetWheel, targetRadiusStandard);
                }
                StandardParameters.DinParameters.RollCenetrDiameterSolutionObject rollObj =
                    StandardParameters.DinParameters.RollCenetrDiameterCalc(WormToothType.Wheel, typeModelData, geomParam,
                        offsetParamWithOffsetWheel, wormWheelBodyContour, relativeRadiusWheel,
                        Data.StandardControllInput.Din.RollDiameterWheel_D.Value, targetRadiusStandard);
                outParam.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel = rollObj.RollCenetrDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Wheel = rollObj.MeusureDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect = rollObj.RusultIsCorrect;
                StandardParameters.DinParameters.GeneralNormalSolutionObject normal =
                    StandardParameters.DinParameters.GeneralNormalCalculation(typeModelData, geomParam, offsetParamWithOffsetWheel,
                        wormWheelBodyContour, relativeRadiusWheel, (int)Data.StandardControllInput.Din.WheelMeasureTeethNumber_k,
                        targetRadiusStandard);
                outParam.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel = normal.GeneralNormal;
                outParam.AdditionalOutParameters.StandardControllDin.MeasureDiameterGeneralNormalWheel =
                    normal.GeneralNormalMeusureDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect = normal.RusultIsCorrect;
                StandardParameters.DinParameters.ChordSolutionObject cordObj =
                    StandardParameters.DinParameters.WheelChordCalc(typeModelData, geomParam, offsetParamWithOffsetWheel,
                        relativeRadiusWheel, Data.StandardControllInput.Din.HeightChordWheel_h.Value);
                outParam.AdditionalOutParameters.StandardControllDin.Chord.Wheel = cordObj.ToothThickness;
                outParam.AdditionalOutParameters.StandardControllDin.WheelChordIsCorrect = cordObj.RusultIsCorrect;

                // This early return skips the wheel sections and their validity checks, so the
                // section flags stay at the values of the new output object.
                return outParam;
            }
            #endregion

            #region Вычисление профилей

            // Вычисление профилей.
            if (Data.PrototypeMode.SecondObject != GearPrototypeMode.Body)
            {
                #region Контроллер сечений.
                // Контроллер сечений.
                List<double> dValueList = new List<double>();
                // Sections are built unless the second prototype object is a plain body. The D
                // list and its count are shared with the local function and read again by the
                // checks after it.
                int sectionNumberByDValueList = 0;
                // A local function builds one transverse section per D position across the wheel
                // width. Width and counts come from its argument, while profile points use the
                // outer model data, geometry and offset set, which are captured from this method.
                void WheelPorfileCalculation(ModelDataAndGeomParam parametersForWheel)
                {

                    GeometricalParameters geomParametersWheel = parametersForWheel.GeometryParameters;
                    TypeModelData typeModelDataWheel = parametersForWheel.ModelData;

                    #region Вычисление сечений.

                    // Вычисление сечений.
                    double divWheelSection = geomParametersWheel.FaceWidth.WheelRimWidth_b2R.Value / (typeModelDataWheel.UserGeomAccuracy.DSectionNumber - 1);
                    // N positions run evenly from −b2/2 to +b2/2, and entry N/2 is then replaced
                    // by an exact 0 so the later zero test can find it. For example, N = 7 and b2
                    // = 40 give −20, −13.33, −6.67, 0, 6.67, 13.33, 20.
                    dValueList.Add(-0.5 * geomParametersWheel.FaceWidth.WheelRimWidth_b2R.Value);
                    for (int globalI = 1; globalI < typeModelDataWheel.UserGeomAccuracy.DSectionNumber - 1; globalI++)
                    {
                        dValueList.Add(dValueList.First() + globalI * divWheelSection);
                    }
                    dValueList.Add(0.5 * geomParametersWheel.FaceWidth.WheelRimWidth_b2R.Value);
                    // Removing and reinserting at N/2 keeps the list length and swaps in an exact
                    // zero for the computed value.
                    dValueList.RemoveAt(typeModelDataWheel.UserGeomAccuracy.DSectionNumber / 2);
                    dValueList.Insert(typeModelDataWheel.UserGeomAccuracy.DSectionNumber / 2, 0);

                    #endregion

                    #region Вычисление анализа при помощи числового анализа.

                    // Вычисление анализа при помощи числового анализа.
                    #region Вычисление верхней и нижней границ положительной и отрицательной части.

                    // Вычисление верхней и нижней границ положительной и отрицательной части.
                    List<double> topLimitPositive_Left = new List<double>();
                    // The positive lists follow the sections from the centre towards +b2/2, and
                    // the negative lists follow them towards −b2/2. Each new search is seeded from
                    // the previous section's result.
                    List<double> topLimitPositive_Right = new List<double>();
                    List<double> middleLimitPositive_Left = new List<double>();
                    List<double> middleLimitPositive_Right = new List<double>();

                    List<double> topLimitNegative_Left = new List<double>();
                    List<double> topLimitNegative_Right = new List<double>();
                    List<double> middleLimitNegative_Left = new List<double>();
                    List<double> middleLimitNegative_Right = new List<double>();

                    List<double> topLimitWheelLeftSegment = new List<double>();
                    List<double> topLimitWheelRightSegment = new List<double>();

                    List<double> topLimitWheelLeftSegmentNegative = new List<double>();
                    List<double> topLimitWheelRightSegmentNegative = new List<double>();

                    // The first seeds are the tool cutting radius, that radius minus 0.01, and the
                    // worm root radius. For C and K worms, all three are converted through
                    // WormRadiusToRGEquation.
                    double tipPositionRadiusValueLeftSectionLine = geomParametersWheel.Tool.WormToolСuttingRadius_ra0;
                    double briggingPositionRadiusValueLeftSectionLine = geomParametersWheel.Tool.WormToolСuttingRadius_ra0 -
                                                                               TrochoidMimumSize;
                    double baseRadiusLeft = 0.5 * geomParametersWheel.DiameterAndRadius.RootDiameter_df.Worm;
                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                        typeModelData.WormProfilesType == WormProfilesType.K)
                    {
                        tipPositionRadiusValueLeftSectionLine = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left,
                                                    typeModelData, geomParam, offsetParamWithOffsetWheel, tipPositionRadiusValueLeftSectionLine);
                        briggingPositionRadiusValueLeftSectionLine = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm,SideType.Left
                                                    , typeModelData, geomParam, offsetParamWithOffsetWheel, briggingPositionRadiusValueLeftSectionLine);
                        baseRadiusLeft = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left,
                                                    typeModelData, geomParam, offsetParamWithOffsetWheel, baseRadiusLeft);
                    }
                    // Both flanks start from the same seeds. The seed entries are removed after
                    // the first step, so that later indices match the step numbers.
                    topLimitPositive_Left.Add(tipPositionRadiusValueLeftSectionLine);
                    topLimitPositive_Right.Add(tipPositionRadiusValueLeftSectionLine);

                    middleLimitPositive_Left.Add(briggingPositionRadiusValueLeftSectionLine);
                    middleLimitPositive_Right.Add(briggingPositionRadiusValueLeftSectionLine);

                    topLimitWheelLeftSegment.Add(baseRadiusLeft);
                    topLimitWheelRightSegment.Add(baseRadiusLeft);

                    // Per-section values are collected here: the flank start radius, the flank end
                    // radius, the fillet end, the fillet start, and whether the trochoid
                    // intersection lay inside the wheel. All lists end up indexed like the D list.
                    List<double> keySourceLeft = new List<double>();
                    List<double> keySourceRight = new List<double>();
                    List<double> keyRResultLeft = new List<double>();
                    List<double> keyRResultRight = new List<double>();
                    List<double> keyWoTrResultLeft = new List<double>();
                    List<double> keyWoTrResultRight = new List<double>();
                    List<double> keyXLeft = new List<double>();
                    List<double> keyXRight = new List<double>();
                    List<bool> keyBlLeft = new List<bool>();
                    List<bool> keyBlRight = new List<bool>();
                    #endregion

                    #region Обработка закрытой границы.
                    // This loop runs N/2 + 1 steps from the centre. IT walks from N/2 towards the
                    // positive end, and B walks from N/2 − 1 towards the negative end. For N = 7,
                    // IT runs 3..6 and B runs 2..−1, and the negative side is skipped once B < 0.
                    for (int i = 0; i < typeModelDataWheel.UserGeomAccuracy.DSectionNumber / 2 + 1; ++i)
                    {
                        #region Переменные и функции для вычисления.

                        // Переменные для вычисления.
                        int IT = typeModelDataWheel.UserGeomAccuracy.DSectionNumber / 2 + i;
                        // B is the mirrored index below the centre, one position below where IT
                        // starts.
                        int B = typeModelDataWheel.UserGeomAccuracy.DSectionNumber / 2 - 1 - i;
                        // The result holders are rebuilt every step. The local helpers below
                        // assign them, so each step starts from empty results.
                        WheelBodyContourParam.WormEvolBoudaryResult topLimitPositiveResult_Left = new WheelBodyContourParam.WormEvolBoudaryResult();
                        WheelBodyContourParam.WormEvolBoudaryResult middleLimitPositiveResult_Left = new WheelBodyContourParam.WormEvolBoudaryResult();
                        #region Обработчики прохода по червяку.


                        // Левый червяк.
                        void LimitPositive_Left0(double coeff)
                        {
                            // The first-step helper seeds from index i, which still holds the
                            // initial seed. coeff scales the seed radius for the retries with 1.05
                            // or 0.95.
                            middleLimitPositiveResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                coeff * middleLimitPositive_Left[i], dValueList[IT]);
                            topLimitPositiveResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Left[i],
                                dValueList[IT]);
                        }

                        // Левый червяк.
                        void LimitPositive_Left(double coeff)
                        {
                            // The later-step helper seeds from index i − 1, the result of the
                            // previous section, so sections must be solved in order from the
                            // centre out.
                            middleLimitPositiveResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                coeff * middleLimitPositive_Left[i-1], dValueList[IT]);
                            topLimitPositiveResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Left[i-1],
                                dValueList[IT]);
                        }

                        // The right flank uses its own holders and helpers, built the same way as
                        // the left.
                        WheelBodyContourParam.WormEvolBoudaryResult topLimitPositiveResult_Right = new WheelBodyContourParam.WormEvolBoudaryResult();
                        WheelBodyContourParam.WormEvolBoudaryResult middleLimitPositiveResult_Right = new WheelBodyContourParam.WormEvolBoudaryResult()
                            ;

                        // Правый червяк.
                        void LimitPositive_Right0(double coeff)
                        {
                            // Same first-step search for the right flank, on the middle and bottom
                            // section lines at position IT.
                            middleLimitPositiveResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                coeff * middleLimitPositive_Right[i], dValueList[IT]);
                            topLimitPositiveResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Right[i],
                                dValueList[IT]);
                        }

                        // Правый червяк.
                        void LimitPositive_Right(double coeff)
                        {
                            // Same chained search for the right flank, seeded from the previous
                            // section.
                            middleLimitPositiveResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                coeff * middleLimitPositive_Right[i-1], dValueList[IT]);
                            topLimitPositiveResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Right[i-1],
                                dValueList[IT]);
                        }

                        #endregion

                        // The trochoid result stays a default object when trochoids are off. Its
                        // inside flag then decides the branches below.
                        WheelBodyContourParam.WormEvolAndTrochoidResult RLevoltrochPositiveLeft = new WheelBodyContourParam.WormEvolAndTrochoidResult()
                            ;
                        #endregion

                        #region Вычисление первой границы.
                        if (i == 0)
                        {
                            #region Левый червяк.

                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                RLevoltrochPositiveLeft = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Left[i], dValueList[IT]);
                            }
                            // The intersection is used only when it exists inside the wheel
                            // boundary and trochoids are requested.
                            if (RLevoltrochPositiveLeft.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                topLimitPositiveResult_Left.FindWormRadius = RLevoltrochPositiveLeft.FindWormRadius;
                                topLimitPositiveResult_Left.FindWheelRadius = RLevoltrochPositiveLeft.FindWheelRadius;
                                middleLimitPositiveResult_Left.FindWormRadius = topLimitPositiveResult_Left.FindWormRadius;
                            }
                            else
                            {
                                // This is the fallback boundary search at the plain seed. Its worm
                                // radius feeds the extremum test that follows.
                                LimitPositive_Left0(1);
                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    // The extremum test only runs without trochoids. It compares
                                    // the extremum worm radius with the boundary just found to
                                    // decide whether to redo the search with a scaled seed.
                                    double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Left,
                                        typeModelData, geomParam,
                                        offsetParamWithOffsetWheel, dValueList[IT], topLimitPositiveResult_Left.FindWormRadius);
                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (extReiWormRad > topLimitPositiveResult_Left.FindWormRadius)
                                        {
                                            LimitPositive_Left0(1.05);
                                        }
                                    }
                                    if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                         typeModelData.WormProfilesType == WormProfilesType.I ||
                                         typeModelData.WormProfilesType == WormProfilesType.N) &&
                                        extReiWormRad < topLimitPositiveResult_Left.FindWormRadius)
                                    {
                                        LimitPositive_Left0(0.95);
                                    }
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            #region Левый червяк.
                            // Левый червяк.
                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                // Later sections seed the intersection from the previous section's
                                // top result instead of the initial seed.
                                RLevoltrochPositiveLeft = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Left[i-1], dValueList[IT]);
                            }

                            if (RLevoltrochPositiveLeft.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                topLimitPositiveResult_Left.FindWormRadius = RLevoltrochPositiveLeft.FindWormRadius;
                                topLimitPositiveResult_Left.FindWheelRadius = RLevoltrochPositiveLeft.FindWheelRadius;
                                middleLimitPositiveResult_Left.FindWormRadius =
                                    topLimitPositiveResult_Left.FindWormRadius;
                            }
                            else
                            {
                                // Chained fallback search for the left flank from the previous
                                // section's results.
                                LimitPositive_Left(1);
                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Left,
                                        typeModelData, geomParam,
                                        offsetParamWithOffsetWheel, dValueList[IT], topLimitPositiveResult_Left.FindWormRadius);
                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (extReiWormRad > topLimitPositiveResult_Left.FindWormRadius)
                                        {
                                            LimitPositive_Left(1.05);
                                        }
                                    }
                                    if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                         typeModelData.WormProfilesType == WormProfilesType.I ||
                                         typeModelData.WormProfilesType == WormProfilesType.N) &&
                                        extReiWormRad < topLimitPositiveResult_Left.FindWormRadius)
                                    {
                                        LimitPositive_Left(0.95);
                                    }
                                }
                            }
                            #endregion
                        }
                        // On the first step the initial seed is removed before the result is
                        // added. After step i, index i therefore holds the result for section IT,
                        // and the negative side reads index i expecting this.
                        if (i == 0)
                        {
                            middleLimitPositive_Left.RemoveAt(0);
                        }

                        // The middle and top results are appended so that the next step, and the
                        // mirrored negative step, can seed from them.
                        middleLimitPositive_Left.Add(middleLimitPositiveResult_Left.FindWormRadius);
                        if (i == 0)
                        {
                            topLimitPositive_Left.RemoveAt(0);
                        }

                        topLimitPositive_Left.Add(topLimitPositiveResult_Left.FindWormRadius);

                        #endregion

                        #region Вычисление второй границы.

                        // The right flank repeats the same sequence as the left with
                        // SideType.Right.
                        WheelBodyContourParam.WormEvolAndTrochoidResult RLevoltrochPositiveRight = new WheelBodyContourParam.WormEvolAndTrochoidResult()
                            ;
                        // Правый червяк.
                        if (i == 0)
                        {

                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                // Right-flank intersection at the centre section, seeded from the
                                // initial top seed.
                                RLevoltrochPositiveRight = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Right[i], dValueList[IT]);
                            }

                            if (RLevoltrochPositiveRight.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                topLimitPositiveResult_Right.FindWormRadius = RLevoltrochPositiveRight.FindWormRadius;
                                topLimitPositiveResult_Right.FindWheelRadius = RLevoltrochPositiveRight.FindWheelRadius;
                                middleLimitPositiveResult_Right.FindWormRadius = topLimitPositiveResult_Right.FindWormRadius;
                            }
                            else
                            {
                                // Fallback search for the right flank at the centre section.
                                LimitPositive_Right0(1);
                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Right,
                                        typeModelData, geomParam,
                                        offsetParamWithOffsetWheel, dValueList[IT], topLimitPositiveResult_Right.FindWormRadius);
                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (extReiWormRad > topLimitPositiveResult_Right.FindWormRadius)
                                        {
                                            LimitPositive_Right0(1.05);
                                        }
                                    }
                                    if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                         typeModelData.WormProfilesType == WormProfilesType.I ||
                                         typeModelData.WormProfilesType == WormProfilesType.N) &&
                                        extReiWormRad < topLimitPositiveResult_Right.FindWormRadius)
                                    {
                                        LimitPositive_Right0(0.95);
                                    }
                                }
                            }
                        }
                        else
                        {

                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                // Later right-flank sections are seeded from the previous top
                                // result.
                                RLevoltrochPositiveRight = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Right[i-1], dValueList[IT]);
                            }

                            if (RLevoltrochPositiveRight.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                topLimitPositiveResult_Right.FindWormRadius = RLevoltrochPositiveRight.FindWormRadius;
                                topLimitPositiveResult_Right.FindWheelRadius = RLevoltrochPositiveRight.FindWheelRadius;
                                middleLimitPositiveResult_Right.FindWormRadius =
                                    topLimitPositiveResult_Right.FindWormRadius;
                            }
                            else
                            {
                                // Chained fallback search for the right flank.
                                LimitPositive_Right(1);
                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Right,
                                        typeModelData, geomParam,
                                        offsetParamWithOffsetWheel, dValueList[IT], topLimitPositiveResult_Right.FindWormRadius);
                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (extReiWormRad > topLimitPositiveResult_Right.FindWormRadius)
                                        {
                                            LimitPositive_Right(1.05);
                                        }
                                    }
                                    if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                         typeModelData.WormProfilesType == WormProfilesType.I ||
                                         typeModelData.WormProfilesType == WormProfilesType.N) &&
                                        extReiWormRad < topLimitPositiveResult_Right.FindWormRadius)
                                    {
                                        LimitPositive_Right(0.95);
                                    }
                                }
                            }
                        }
                        // Same seed removal and append for the right flank, keeping its indices
                        // aligned with the left.
                        if (i == 0)
                        {
                            middleLimitPositive_Right.RemoveAt(0);
                        }

                        middleLimitPositive_Right.Add(middleLimitPositiveResult_Right.FindWormRadius);
                        if (i == 0)
                        {
                            topLimitPositive_Right.RemoveAt(0);
                        }

                        topLimitPositive_Right.Add(topLimitPositiveResult_Right.FindWormRadius);
                        #endregion

                        #region Предусчет для обоих симметричных границ.

                        // The flank start radius on the top section line is found for both sides.
                        // It is seeded from the worm root radius on the first step, then from the
                        // previous section.
                        if (i == 0)
                        {

                            double keySourceWLeft = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine, topLimitWheelLeftSegment[i],
                                dValueList[IT]).FindWormRadius;
                            // The root seed is replaced by the found radius, so index i holds the
                            // current section's value.
                            topLimitWheelLeftSegment.RemoveAt(0);
                            topLimitWheelLeftSegment.Add(keySourceWLeft);
                        }
                        else
                        {
                            // Later steps seed from the previous section's top-line result and
                            // append.
                            double keySourceWLeft = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine,
                                topLimitWheelLeftSegment[i-1], dValueList[IT]).FindWormRadius;
                            topLimitWheelLeftSegment.Add(keySourceWLeft);
                        }
                        if (i == 0)
                        {
                            // Same top-line search for the right flank.
                            double keySourceWRight = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine, topLimitWheelRightSegment[i],
                                dValueList[IT]).FindWormRadius;
                            topLimitWheelRightSegment.RemoveAt(0);
                            topLimitWheelRightSegment.Add(keySourceWRight);
                        }
                        else
                        {
                            double keySourceWRight = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine,
                                topLimitWheelRightSegment[i-1], dValueList[IT]).FindWormRadius;
                            topLimitWheelRightSegment.Add(keySourceWRight);
                        }

                        #endregion

                        #region Добавление точки.

                        // The bottom line's boundary radius at this D becomes the fillet start
                        // when the trochoid intersection is used.
                        double keyBottomLimit = WheelBodyContourParam.CurrentWheelBoudaryRadius(wormWheelBodyContour.BottomSectionLine,dValueList[IT]);
                        // With a valid intersection, the flank ends at its worm radius and the
                        // fillet runs from the bottom limit to its wheel radius. Otherwise the
                        // flank ends at the middle result, and a three-point fillet runs from the
                        // top result to the middle result.
                        if (RLevoltrochPositiveLeft.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            keyRResultLeft.Add(topLimitPositiveResult_Left.FindWormRadius);
                            keyWoTrResultLeft.Add(topLimitPositiveResult_Left.FindWheelRadius);
                            keyXLeft.Add(keyBottomLimit);
                        }
                        else
                        {
                            keyRResultLeft.Add(middleLimitPositiveResult_Left.FindWormRadius);
                            keyWoTrResultLeft.Add(middleLimitPositiveResult_Left.FindWormRadius);
                            keyXLeft.Add(topLimitPositiveResult_Left.FindWormRadius);
                        }

                        // The right flank chooses its end points the same way.
                        if (RLevoltrochPositiveRight.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            keyRResultRight.Add(topLimitPositiveResult_Right.FindWormRadius);
                            keyWoTrResultRight.Add(topLimitPositiveResult_Right.FindWheelRadius);
                            keyXRight.Add(keyBottomLimit);
                        }
                        else
                        {
                            keyRResultRight.Add(middleLimitPositiveResult_Right.FindWormRadius);
                            keyWoTrResultRight.Add(middleLimitPositiveResult_Right.FindWormRadius);
                            keyXRight.Add(topLimitPositiveResult_Right.FindWormRadius);
                        }

                        // The flags and flank starts are appended, so every key list gains exactly
                        // one entry for section IT.
                        keyBlLeft.Add(RLevoltrochPositiveLeft.IsInWheelBoudary);
                        keyBlRight.Add(RLevoltrochPositiveRight.IsInWheelBoudary);
                        keySourceLeft.Add(topLimitWheelLeftSegment[i]);
                        keySourceRight.Add(topLimitWheelRightSegment[i]);
                        #endregion

                        #region Вычисление третьей границы

                        // The negative side has a default intersection result, used when trochoids
                        // are off.
                        WheelBodyContourParam.WormEvolAndTrochoidResult RLevoltrochNegativeLeft = new WheelBodyContourParam.WormEvolAndTrochoidResult()
                            ;

                        // Вычисляет точки отрицательного профиля червячного колеса.
                        if (B >= 0)
                        {
                            WheelBodyContourParam.WormEvolBoudaryResult topLimitNegativeResult_Left = new WheelBodyContourParam.WormEvolBoudaryResult();
                            WheelBodyContourParam.WormEvolBoudaryResult middleLimitNegativeResult_Left = new WheelBodyContourParam.WormEvolBoudaryResult();
                            #region Обработчики прохода по червяку.
                            // The first-step negative helper seeds from the positive lists at
                            // index i, the centre section results.
                            void LimitNegative_Left0(double coeff)
                            {
                                middleLimitNegativeResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    coeff * middleLimitPositive_Left[i], dValueList[B]);
                                topLimitNegativeResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine,
                                    coeff * topLimitPositive_Left[i], dValueList[B]);
                            }
                            // The chained negative helper seeds from the negative lists at i − 1.
                            // Those hold the previous mirrored section's results.
                            void LimitNegative_Left(double coeff)
                            {
                                middleLimitNegativeResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    coeff * middleLimitNegative_Left[i-1], dValueList[B]);
                                topLimitNegativeResult_Left = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine,
                                    coeff * topLimitNegative_Left[i-1], dValueList[B]);
                            }

                            WheelBodyContourParam.WormEvolBoudaryResult topLimitNegativeResult_Right = new WheelBodyContourParam.WormEvolBoudaryResult();
                            WheelBodyContourParam.WormEvolBoudaryResult middleLimitNegativeResult_Right = new WheelBodyContourParam.WormEvolBoudaryResult()
                                ;
                            // The right-flank negative helpers mirror the left ones at position B.
                            void LimitNegative_Right0(double coeff)
                            {
                                middleLimitNegativeResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    coeff * middleLimitPositive_Right[i], dValueList[B]);
                                topLimitNegativeResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine,
                                    coeff * topLimitPositive_Right[i], dValueList[B]);
                            }
                            void LimitNegative_Right(double coeff)
                            {
                                middleLimitNegativeResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    coeff * middleLimitNegative_Right[i-1], dValueList[B]);
                                topLimitNegativeResult_Right = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.BottomSectionLine,
                                    coeff * topLimitNegative_Right[i-1], dValueList[B]);
                            }

                            #endregion

                            // Вычисление первой границы влево по Х.
                            if (i == 0)
                            {

                                // Left flank at position B: intersection first, then boundary
                                // search, using the same scheme as the positive side.
                                if (typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    RLevoltrochNegativeLeft = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Left, typeModelData,
                                        geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                        topLimitPositive_Left[i], dValueList[B]);
                                }

                                if (RLevoltrochNegativeLeft.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    topLimitNegativeResult_Left.FindWormRadius = RLevoltrochNegativeLeft.FindWormRadius;
                                    topLimitNegativeResult_Left.FindWheelRadius = RLevoltrochNegativeLeft.FindWheelRadius;
                                    middleLimitNegativeResult_Left.FindWormRadius =
                                        topLimitNegativeResult_Left.FindWormRadius;
                                }
                                else
                                {
                                    // Fallback boundary search for the first negative section,
                                    // seeded from the centre results.
                                    LimitNegative_Left0(1);
                                    if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                    {
                                        double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Right,
                                            typeModelData, geomParam,
                                            offsetParamWithOffsetWheel, dValueList[IT], topLimitNegativeResult_Left.FindWormRadius);
                                        if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                            typeModelData.WormProfilesType == WormProfilesType.K)
                                        {
                                            if (extReiWormRad > topLimitNegativeResult_Left.FindWormRadius)
                                            {
                                                LimitNegative_Left0(1.05);
                                            }
                                        }
                                        if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                             typeModelData.WormProfilesType == WormProfilesType.I ||
                                             typeModelData.WormProfilesType == WormProfilesType.N) &&
                                            extReiWormRad < topLimitNegativeResult_Left.FindWormRadius)
                                        {
                                            LimitNegative_Left0(0.95);
                                        }
                                    }
                                }
                            }
                            else
                            {

                                // Later negative sections seed the intersection from the previous
                                // negative top result.
                                if (typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    RLevoltrochNegativeLeft = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Left, typeModelData,
                                        geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                        topLimitNegative_Left[i-1], dValueList[B]);
                                }

                                if (RLevoltrochNegativeLeft.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    topLimitNegativeResult_Left.FindWormRadius = RLevoltrochNegativeLeft.FindWormRadius;
                                    topLimitNegativeResult_Left.FindWheelRadius = RLevoltrochNegativeLeft.FindWheelRadius;
                                    middleLimitNegativeResult_Left.FindWormRadius =
                                        topLimitNegativeResult_Left.FindWormRadius;
                                }
                                else
                                {
                                    // Chained fallback search for the left negative flank.
                                    LimitNegative_Left(1);
                                    if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                    {
                                        double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Right,
                                            typeModelData, geomParam,
                                            offsetParamWithOffsetWheel, dValueList[IT], topLimitNegativeResult_Left.FindWormRadius);
                                        if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                            typeModelData.WormProfilesType == WormProfilesType.K)
                                        {
                                            if (extReiWormRad > topLimitNegativeResult_Left.FindWormRadius)
                                            {
                                                LimitNegative_Left(1.05);
                                            }
                                        }
                                        if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                             typeModelData.WormProfilesType == WormProfilesType.I ||
                                             typeModelData.WormProfilesType == WormProfilesType.N) &&
                                            extReiWormRad < topLimitNegativeResult_Left.FindWormRadius)
                                        {
                                            LimitNegative_Left(0.95);
                                        }
                                    }
                                }
                            }
                            // The negative results are appended, so index i holds the result for
                            // position B.
                            middleLimitNegative_Left.Add(middleLimitNegativeResult_Left.FindWormRadius);
                            topLimitNegative_Left.Add(topLimitNegativeResult_Left.FindWormRadius);
                            
                            // Right flank at position B, built the same way as the left.
                            WheelBodyContourParam.WormEvolAndTrochoidResult RLevoltrochNegativeRightNw = new WheelBodyContourParam.WormEvolAndTrochoidResult()
                                ;
                            // Вычисление первой границы вправо по Х.
                            if (i == 0)
                            {


                                if (typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    // Right-flank intersection for the first negative section,
                                    // seeded from the centre top result.
                                    RLevoltrochNegativeRightNw = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Right,
                                        typeModelData, geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                        topLimitPositive_Right[i], dValueList[B]);
                                }

                                if (RLevoltrochNegativeRightNw.IsInWheelBoudary &&
                                    typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    topLimitNegativeResult_Right.FindWormRadius =
                                        RLevoltrochNegativeRightNw.FindWormRadius;
                                    topLimitNegativeResult_Right.FindWheelRadius =
                                        RLevoltrochNegativeRightNw.FindWheelRadius;
                                    middleLimitNegativeResult_Right.FindWormRadius =
                                        topLimitNegativeResult_Right.FindWormRadius;
                                }
                                else
                                {
                                    // Fallback boundary search for the first right negative
                                    // section.
                                    LimitNegative_Right0(1);
                                    if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                    {
                                        double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Right,
                                           typeModelData, geomParam,
                                           offsetParamWithOffsetWheel, dValueList[IT], topLimitNegativeResult_Left.FindWormRadius);
                                        if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                           typeModelData.WormProfilesType == WormProfilesType.K)
                                        {
                                            if (extReiWormRad > topLimitNegativeResult_Left.FindWormRadius)
                                            {
                                                LimitNegative_Right0(1.05);
                                            }
                                        }
                                        if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                            typeModelData.WormProfilesType == WormProfilesType.I ||
                                            typeModelData.WormProfilesType == WormProfilesType.N) &&
                                            extReiWormRad < topLimitNegativeResult_Left.FindWormRadius)
                                        {
                                            LimitNegative_Right0(0.95);
                                        }
                                    }
                                }
                            }
                            else
                            {

                                if (typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    // Later right negative sections are seeded from their previous
                                    // top result.
                                    RLevoltrochNegativeRightNw = WheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(SideType.Right,
                                        typeModelData, geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                        topLimitNegative_Right[i-1], dValueList[B]);
                                }

                                if (RLevoltrochNegativeRightNw.IsInWheelBoudary &&
                                    typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    topLimitNegativeResult_Right.FindWormRadius =
                                        RLevoltrochNegativeRightNw.FindWormRadius;
                                    topLimitNegativeResult_Right.FindWheelRadius =
                                        RLevoltrochNegativeRightNw.FindWheelRadius;
                                    middleLimitNegativeResult_Right.FindWormRadius =
                                        topLimitNegativeResult_Right.FindWormRadius;
                                }
                                else
                                {
                                    // Chained fallback search for the right negative flank.
                                    LimitNegative_Right(1);
                                    if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                    {
                                        double extReiWormRad = WheelBodyContourParam.ExtremumWheelProfile(SideType.Right,
                                            typeModelData, geomParam,
                                            offsetParamWithOffsetWheel, dValueList[IT], topLimitNegativeResult_Left.FindWormRadius);
                                        if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                            typeModelData.WormProfilesType == WormProfilesType.K)
                                        {
                                            if (extReiWormRad > topLimitNegativeResult_Left.FindWormRadius)
                                            {
                                                LimitNegative_Right(1.05);
                                            }
                                        }
                                        if ((typeModelData.WormProfilesType == WormProfilesType.A ||
                                             typeModelData.WormProfilesType == WormProfilesType.I ||
                                             typeModelData.WormProfilesType == WormProfilesType.N) &&
                                            extReiWormRad < topLimitNegativeResult_Left.FindWormRadius)
                                        {
                                            LimitNegative_Right(0.95);
                                        }
                                    }
                                }
                            }
                            // The right negative results are appended in step with the left ones.
                            middleLimitNegative_Right.Add(middleLimitNegativeResult_Right.FindWormRadius);
                            topLimitNegative_Right.Add(topLimitNegativeResult_Right.FindWormRadius);

                            #region Вычисление отрицательного сечения.

                            // The negative top-line search starts from the centre section's
                            // top-line result, then chains through its own list.
                            if (i == 0)
                            {
                                double keySourceWLeft = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine, topLimitWheelLeftSegment[i],
                                    dValueList[B]).FindWormRadius;
                                topLimitWheelLeftSegmentNegative.Add(keySourceWLeft);
                            }
                            else
                            {
                                // Later negative steps seed from the previous negative top-line
                                // result.
                                double keySourceWLeft = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine,
                                    topLimitWheelLeftSegmentNegative[i-1], dValueList[B]).FindWormRadius;
                                topLimitWheelLeftSegmentNegative.Add(keySourceWLeft);
                            }

                            if (i == 0)
                            {
                                // The right flank's negative top-line search starts from the
                                // centre section's value.
                                double keySourceWRight = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine, topLimitWheelRightSegment[i],
                                    dValueList[B]).FindWormRadius;
                                topLimitWheelRightSegmentNegative.Add(keySourceWRight);
                            }
                            else
                            {
                                // Chained right negative top-line search.
                                double keySourceWRight = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Right, typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine,
                                    topLimitWheelRightSegmentNegative[i-1], dValueList[B]).FindWormRadius;
                                topLimitWheelRightSegmentNegative.Add(keySourceWRight);
                            }

                            #endregion

                            #region Добавление точек.

                            // Добавление Матричных параметров для построений.
                            double keyBottomLimitNegative = WheelBodyContourParam.CurrentWheelBoudaryRadius(wormWheelBodyContour.BottomSectionLine,
                                dValueList[B]);
                            // Negative values are inserted at index 0. Because B decreases each
                            // step, the final key lists run from position 0 to N − 1, matching the
                            // D list index by index.
                            if (RLevoltrochNegativeLeft.IsInWheelBoudary && typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                // With a valid intersection, the flank end and fillet end come
                                // from it, and the bottom limit is the fillet start.
                                keyRResultLeft.Insert(0, topLimitNegativeResult_Left.FindWormRadius);
                                keyWoTrResultLeft.Insert(0, topLimitNegativeResult_Left.FindWheelRadius);
                                keyXLeft.Insert(0, keyBottomLimitNegative);
                            }
                            else
                            {
                                // Otherwise the three-point fillet runs from the top result to the
                                // middle result.
                                keyRResultLeft.Insert(0, middleLimitNegativeResult_Left.FindWormRadius);
                                keyWoTrResultLeft.Insert(0, middleLimitNegativeResult_Left.FindWormRadius);
                                keyXLeft.Insert(0, topLimitNegativeResult_Left.FindWormRadius);
                            }

                            // The right flank gets the same front insertion, keeping both sides
                            // aligned with the D list.
                            if (RLevoltrochNegativeRightNw.IsInWheelBoudary &&
                                typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                keyRResultRight.Insert(0, topLimitNegativeResult_Right.FindWormRadius);
                                keyWoTrResultRight.Insert(0, topLimitNegativeResult_Right.FindWheelRadius);
                                keyXRight.Insert(0, keyBottomLimitNegative);
                            }
                            else
                            {
                                keyRResultRight.Insert(0, middleLimitNegativeResult_Right.FindWormRadius);
                                keyWoTrResultRight.Insert(0, middleLimitNegativeResult_Right.FindWormRadius);
                                keyXRight.Insert(0, topLimitNegativeResult_Right.FindWormRadius);
                            }
                            // The flags and flank starts are inserted at the front as well, so all
                            // ten key lists keep equal length and order.
                            keyBlLeft.Insert(0, RLevoltrochNegativeLeft.IsInWheelBoudary);
                            keyBlRight.Insert(0, RLevoltrochNegativeRightNw.IsInWheelBoudary);
                            keySourceLeft.Insert(0, topLimitWheelLeftSegmentNegative[i]);
                            keySourceRight.Insert(0, topLimitWheelRightSegmentNegative[i]);

                            #endregion
                        }

                        #endregion
                    }
                    #endregion

                    #endregion

                    #region Вычисление конечной матрицы
                    // Вычисление конечной матрицы.
                    sectionNumberByDValueList = dValueList.Count();
                    // Builds one transverse section per D position, reading the key lists at the
                    // same index.
                    for (int globalI = 0; globalI < sectionNumberByDValueList; globalI++)
                    {
                        #region Объекты профили.

                        // Объекты профили.
                        WheelTransverseSection wheelSecEntity = new WheelTransverseSection();
                        #endregion

                        #region Эвольвента 1.

                        // The left flank gets WheelLeftEvolPointNumber points spread evenly
                        // between the flank start and end radii. For example, 10 to 20 with 6
                        // points gives steps of 2.
                        wheelSecEntity.DValue = dValueList[globalI];
                        double midevolLeft = (keyRResultLeft[globalI] - keySourceLeft[globalI]) / (typeModelDataWheel.UserGeomAccuracy.WheelLeftEvolPointNumber - 1);
                        double baseevolLeft = keySourceLeft[globalI];

                        for (int localI = 0; localI < typeModelDataWheel.UserGeomAccuracy.WheelLeftEvolPointNumber; localI++)
                        {
                            if (localI > 0)
                            {
                                baseevolLeft = baseevolLeft + midevolLeft;
                            }
                            // Each point goes into the section at Y = D. Its Z is lowered by the
                            // relative wheel radius, which puts the wheel axis at the origin.
                            Drawing.Point point = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Left, CurveTypeCalculation.Evol, typeModelData,
                                geomParam, offsetParamWithOffsetWheel, dValueList[globalI], baseevolLeft, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                            wheelSecEntity.LeftEvolSegment4.Add(new Point3D(point.X, dValueList[globalI], point.Y - relativeRadiusWheel));
                        }

                        #endregion

                        #region Трохоида 1.

                        // The fillet uses the trochoid with the user point count when the
                        // intersection was inside. Otherwise it uses three evolvent points.
                        int upSecLeft;
                        CurveTypeCalculation kypType;

                        if (keyBlLeft[globalI] && typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            upSecLeft = typeModelDataWheel.UserGeomAccuracy.WheelLeftTrochPointNumber;
                            kypType = CurveTypeCalculation.Trochoid;
                        }
                        else
                        {
                            upSecLeft = 3;
                            kypType = CurveTypeCalculation.Evol;
                        }

                        // The fillet step is (end − start)/(count − 1). With three points this
                        // means start, midpoint and end.
                        double midtLeft = (keyWoTrResultLeft[globalI] - keyXLeft[globalI]) / (upSecLeft - 1);
                        double basetLeft = keyXLeft[globalI];
                        for (int localI = 0; localI < upSecLeft; localI++)
                        {
                            if (localI > 0)
                            {
                                basetLeft = basetLeft + midtLeft;
                            }

                            WheelDSectionParam entity =
                                WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Left, kypType, typeModelData, geomParam,
                                                            offsetParamWithOffsetWheel, dValueList[globalI], basetLeft, basetLeft).DSections;
                            Drawing.Point point;
                            // The trochoid coordinates are read only for trochoid fillets.
                            // Evolvent fillets take the axial profile point like the flanks.
                            if (keyBlLeft[globalI] && typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                point = entity.XYTrochoidCoordinates_TD;
                            }
                            else
                            {
                                point = entity.XYRDAxialProfileWheelCoordinate_xyRD;
                            }
                            wheelSecEntity.LeftTrochSegment5.Add(new Point3D(point.X, dValueList[globalI], point.Y - relativeRadiusWheel));
                        }
                        #endregion

                        #region Эвольвента 2.

                        // The right flank is sampled like the left, with its own point count.
                        double midevolRight = (keyRResultRight[globalI] - keySourceRight[globalI]) / (typeModelDataWheel.UserGeomAccuracy.WheelRightEvolPointNumber - 1);
                        double baseevolRight = keySourceRight[globalI];

                        for (int localI = 0; localI < typeModelDataWheel.UserGeomAccuracy.WheelRightEvolPointNumber; localI++)
                        {
                            if (localI > 0)
                            {
                                baseevolRight = baseevolRight + midevolRight;
                            }
                            // Right-flank points are placed with the same Y and Z handling as the
                            // left.
                            Drawing.Point point = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Right, CurveTypeCalculation.Evol, typeModelData,
                            geomParam, offsetParamWithOffsetWheel, dValueList[globalI], baseevolRight, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                            wheelSecEntity.RightEvolSegment2.Add(new Point3D(point.X, dValueList[globalI], point.Y - relativeRadiusWheel));
                        }

                        #endregion

                        #region Трохоида 2.

                        // The right fillet follows the same choice between trochoid and a
                        // three-point evolvent.
                        int upSecRight;
                        CurveTypeCalculation kypTypeRight;

                        if (keyBlRight[globalI] && typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            upSecRight = typeModelDataWheel.UserGeomAccuracy.WheelRightTrochPointNumber;
                            kypTypeRight = CurveTypeCalculation.Trochoid;
                        }
                        else
                        {
                            upSecRight = 3;
                            kypTypeRight = CurveTypeCalculation.Evol;
                        }

                        // Same even spacing for the right fillet.
                        double midtRight = (keyWoTrResultRight[globalI] - keyXRight[globalI]) / (upSecRight - 1);
                        double basetRight = keyXRight[globalI];
                        for (int localI = 0; localI < upSecRight; localI++)
                        {
                            if (localI > 0)
                            {
                                basetRight = basetRight + midtRight;
                            }

                            WheelDSectionParam entity =
                                WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Right, kypTypeRight, typeModelData,
                                    geomParam,  offsetParamWithOffsetWheel, dValueList[globalI], basetRight, basetRight).DSections;
                            Drawing.Point point;
                            // The same point source rule is applied to the right fillet.
                            if (keyBlRight[globalI] && typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                point = entity.XYTrochoidCoordinates_TD;
                            }
                            else
                            {
                                point = entity.XYRDAxialProfileWheelCoordinate_xyRD;
                            }
                            wheelSecEntity.RightTrochSegment1.Add(new Point3D(point.X, dValueList[globalI], point.Y - relativeRadiusWheel));
                        }
                        #endregion

                        #region Дополнительные построения.

                        // The section is closed. The right flank is reversed, the tip joins its
                        // last point to the left flank's first point through a computed arc middle
                        // point, and the root joins the reversed left fillet's end to the right
                        // fillet's start the same way.
                        wheelSecEntity.RightEvolSegment2.Reverse();
                        wheelSecEntity.TipSegment3.Add(wheelSecEntity.RightEvolSegment2.Last());
                        wheelSecEntity.TipSegment3.Add(wheelSecEntity.LeftEvolSegment4.First());
                        // The inserted middle point makes each closing segment a three-point outer
                        // arc at this D.
                        Point3D key1 = WheelBodyContourParam.ArcCeneterPointCalc.ProfileArcCeneterPoint(WheelBodyContourParam.ArcCeneterPointCalc.ArcType.Outer,
                                                    wheelSecEntity.TipSegment3[0], wheelSecEntity.TipSegment3[1], dValueList[globalI]);
                        wheelSecEntity.TipSegment3.Insert(1, key1);

                        // The left fillet is reversed before the root segment is taken, so the
                        // root joins the correct ends.
                        wheelSecEntity.LeftTrochSegment5.Reverse();

                        wheelSecEntity.RootSegment6.Add(wheelSecEntity.LeftTrochSegment5.Last());
                        wheelSecEntity.RootSegment6.Add(wheelSecEntity.RightTrochSegment1.First());
                        Point3D key2 = WheelBodyContourParam.ArcCeneterPointCalc.ProfileArcCeneterPoint(WheelBodyContourParam.ArcCeneterPointCalc.ArcType.Outer,
                                                    wheelSecEntity.RootSegment6[0], wheelSecEntity.RootSegment6[1], dValueList[globalI]);
                        wheelSecEntity.RootSegment6.Insert(1, key2);

                        // The fillet end points are replaced by the flank end points, so fillet
                        // and flank share exactly the same point in the built curve.
                        wheelSecEntity.RightTrochSegment1.RemoveAt(wheelSecEntity.RightTrochSegment1.Count() - 1);
                        wheelSecEntity.RightTrochSegment1.Add(wheelSecEntity.RightEvolSegment2.First());

                        wheelSecEntity.LeftTrochSegment5.RemoveAt(0);
                        wheelSecEntity.LeftTrochSegment5.Insert(0, wheelSecEntity.LeftEvolSegment4.Last());

                        #endregion

                        #region Добавление в общей список сечений червячного колеса.
                        // Every D position adds one section. Invalid sections are removed
                        // afterwards.
                        outParam.WheelSections.Add(wheelSecEntity);
                        #endregion
                    }
                    #endregion
                }

                // The wheel surface is built once, from the wheel-generation parameters. For GOST
                // these are tool-based; otherwise they equal the worm geometry.
                WheelPorfileCalculation(parametersForWheelGen);

                // A section is dropped if any segment holds a NaN or infinite coordinate. It is
                // also dropped if the two ends of its root or tip arc differ by more than 0.001 in
                // distance from the origin.
                int k = -1;
                List<int> delete = new List<int>();
                // k is the index of the section being checked. Failing indices are collected
                // first, because the list cannot be changed while it is being enumerated.
                foreach (WheelTransverseSection section in outParam.WheelSections)
                {
                    bool localParam = true;
                    k++;
                    if (localParam)
                    {
                        foreach (Point3D point in section.RightTrochSegment1)
                        {
                            if (Double.IsNaN(point.X) || Double.IsNaN(point.Y) || Double.IsNaN(point.Z)
                                || Double.IsInfinity(point.X) || Double.IsInfinity(point.Y) || Double.IsInfinity(point.Z))
                            {
                                localParam = false;
                                break;
                            }
                        }
                    }
                    if (localParam)
                    {
                        foreach (Point3D point in section.RightEvolSegment2)
                        {
                            if (Double.IsNaN(point.X) || Double.IsNaN(point.Y) || Double.IsNaN(point.Z)
                                || Double.IsInfinity(point.X) || Double.IsInfinity(point.Y) || Double.IsInfinity(point.Z))
                            {
                                localParam = false;
                                break;
                            }
                        }
                    }
                    if (localParam)
                    {
                        foreach (Point3D point in section.TipSegment3)
                        {
                            if (Double.IsNaN(point.X) || Double.IsNaN(point.Y) || Double.IsNaN(point.Z)
                                || Double.IsInfinity(point.X) || Double.IsInfinity(point.Y) || Double.IsInfinity(point.Z))
                            {
                                localParam = false;
                                break;
                            }
                        }
                    }
                    if (localParam)
                    {
                        foreach (Point3D point in section.LeftEvolSegment4)
                        {
                            if (Double.IsNaN(point.X) || Double.IsNaN(point.Y) || Double.IsNaN(point.Z)
                            || Double.IsInfinity(point.X) || Double.IsInfinity(point.Y) || Double.IsInfinity(point.Z))
                            {
                                localParam = false;
                                break;
                            }
                        }
                    }
                    if (localParam)
                    {
                        foreach (Point3D point in section.LeftTrochSegment5)
                        {
                            if (Double.IsNaN(point.X) || Double.IsNaN(point.Y) || Double.IsNaN(point.Z)
                            || Double.IsInfinity(point.X) || Double.IsInfinity(point.Y) || Double.IsInfinity(point.Z))
                            {
                                localParam = false;
                                break;
                            }
                        }
                    }
                    if (localParam)
                    {
                        foreach (Point3D point in section.RootSegment6)
                        {
                            if (Double.IsNaN(point.X) || Double.IsNaN(point.Y) || Double.IsNaN(point.Z)
                            || Double.IsInfinity(point.X) || Double.IsInfinity(point.Y) || Double.IsInfinity(point.Z))
                            {
                                localParam = false;
                                break;
                            }
                        }
                    }
                    if (localParam)
                    {
                        // The arc-end test measures 3D distances from the origin, which the
                        // sections share with the wheel axis after the radius shift.
                        Point3D radiusPoint = new Point3D(0, 0, 0);
                        double keyOneSec = BevelOutParameters.DistanceBetween3DPoints(radiusPoint, section.RootSegment6.First());
                        double keyTwoSec = BevelOutParameters.DistanceBetween3DPoints(radiusPoint, section.RootSegment6.Last());
                        // The root arc ends must lie at the same distance from the origin within
                        // 0.001.
                        if (Math.Abs(keyOneSec - keyTwoSec) > 0.001)
                        {
                            localParam = false;
                        }
                        double keyOneTop = BevelOutParameters.DistanceBetween3DPoints(radiusPoint, section.TipSegment3.First());
                        double keyTwoTop = BevelOutParameters.DistanceBetween3DPoints(radiusPoint, section.TipSegment3.Last());
                        // The tip arc ends must match within the same 0.001.
                        if (Math.Abs(keyOneTop - keyTwoTop) > 0.001)
                        {
                            localParam = false;
                        }
                    }
                    if (!localParam)
                    {
                        delete.Add(k);
                    }
                }
                // The indices are removed from the highest down, so each removal leaves the
                // remaining lower indices valid.
                delete.Reverse();
                foreach (int globalI in delete)
                {
                    outParam.WheelSections.RemoveAt(globalI);
                }

                // Вычисление сопрягаемых точек.
                List<Point3D> wheelSectionMatchingPoints1 = new List<Point3D>();
                // Five matching-point lists are collected, one point per remaining section. They
                // are added in the order: right flank tip end, right fillet start, right fillet
                // end, left fillet end, left fillet start.
                List<Point3D> wheelSectionMatchingPoints2 = new List<Point3D>();
                List<Point3D> wheelSectionMatchingPoints3 = new List<Point3D>();
                List<Point3D> wheelSectionMatchingPoints4 = new List<Point3D>();
                List<Point3D> wheelSectionMatchingPoints5 = new List<Point3D>();
                foreach (WheelTransverseSection section in outParam.WheelSections)
                {
                    // The fillet endpoints were aligned with the flank ends above, so these points
                    // are the shared joints of the section curves.
                    wheelSectionMatchingPoints1.Add(section.RightTrochSegment1.First());
                    wheelSectionMatchingPoints2.Add(section.LeftTrochSegment5.Last());
                    wheelSectionMatchingPoints3.Add(section.RightTrochSegment1.Last());
                    wheelSectionMatchingPoints4.Add(section.LeftTrochSegment5.First());
                    wheelSectionMatchingPoints5.Add(section.RightEvolSegment2.Last());
                }
                // The order of this list of lists is what the 3D builder receives, and it differs
                // from the numbering of the local names.
                outParam.WheelSectionMatchPointsList.Add(wheelSectionMatchingPoints5);
                outParam.WheelSectionMatchPointsList.Add(wheelSectionMatchingPoints1);
                outParam.WheelSectionMatchPointsList.Add(wheelSectionMatchingPoints3);
                outParam.WheelSectionMatchPointsList.Add(wheelSectionMatchingPoints2);
                outParam.WheelSectionMatchPointsList.Add(wheelSectionMatchingPoints4);





                // Проверка на целостность поверхности червячного колеса.
                double radiusWorm = BevelOutParameters.DistanceBetween3DPoints(outParam.WormSection.TipSegment2.First(), outParam.WormSection.TipSegment2.Last());
                // SectionNumberIsCorrect fails when the worm tip segment is not longer than the
                // root segment. It also fails when fewer than 7 sections remain, when an end
                // section was removed, when no exact-zero section is left, or when a worm section
                // point is invalid.
                double radiusWorm2 = BevelOutParameters.DistanceBetween3DPoints(outParam.WormSection.RootSegment4.First(), outParam.WormSection.RootSegment4.Last());
                if (radiusWorm <= (radiusWorm2))
                {
                    outParam.SectionNumberIsCorrect = false;
                }
                if (outParam.SectionNumberIsCorrect)
                {
                    // At least seven sections must remain after removal of the invalid ones.
                    if (outParam.WheelSections.Count() < 7)
                    {
                        outParam.SectionNumberIsCorrect = false;
                    }
                }
                if (outParam.SectionNumberIsCorrect)
                {
                    // If the first or last section was removed, the remaining end lies closer to
                    // the middle than the planned ±b2/2.
                    if (Math.Abs(outParam.WheelSections[0].DValue) < Math.Abs(dValueList[0]))
                    {
                        outParam.SectionNumberIsCorrect = false;
                    }

                    if (Math.Abs(outParam.WheelSections.Last().DValue) < Math.Abs(dValueList[sectionNumberByDValueList - 1]))
                    {
                        outParam.SectionNumberIsCorrect = false;
                    }
                }

                if (outParam.SectionNumberIsCorrect)
                {
                    // This test relies on the exact 0 inserted into the D list. Without a
                    // surviving centre section, the count check fails.
                    bool bl = false;
                    foreach (WheelTransverseSection objSec in outParam.WheelSections)
                    {
                        if (objSec.DValue == 0)
                        {
                            bl = true;
                            break;
                        }

                        bl = false;
                    }

                    if (bl == false)
                    {
                        outParam.SectionNumberIsCorrect = false;
                    }
                }

                if (outParam.SectionNumberIsCorrect)
                {
                    foreach (WheelTransverseSection objSec in outParam.WheelSections)
                    {
                        // SectionLineIsCorrect fails if any flank point lies closer to the Y axis,
                        // measured in XZ, than the point where that flank joins its fillet. The
                        // loop stops at the first section that fails.
                        Point3D point1 = objSec.LeftTrochSegment5.First();
                        Point3D point2 = objSec.RightTrochSegment1.Last();
                        double radiusPt1 = Math.Sqrt(Math.Pow(point1.X, 2) + Math.Pow(point1.Z, 2));
                        double radiusPt2 = Math.Sqrt(Math.Pow(point2.X, 2) + Math.Pow(point2.Z, 2));
                        foreach (Point3D pointComp in objSec.LeftEvolSegment4)
                        {
                            if (Math.Sqrt(Math.Pow(pointComp.X, 2) + Math.Pow(pointComp.Z, 2)) < radiusPt1)
                            {
                                outParam.SectionLineIsCorrect = false;
                                break;
                            }
                        }

                        foreach (Point3D pointComp in objSec.RightEvolSegment2)
                        {
                            if (Math.Sqrt(Math.Pow(pointComp.X, 2) + Math.Pow(pointComp.Z, 2)) < radiusPt2)
                            {
                                outParam.SectionLineIsCorrect = false;
                                break;
                            }
                        }

                        if (!outParam.SectionLineIsCorrect)
                        {
                            break;
                        }
                    }
                }

                // The last check runs over every point of the four worm axial segments with
                // Utils.IsValid.
                if (outParam.SectionNumberIsCorrect)// Проверка, чтобы не было NaN.
                {
                    AxialSectionOutParameters keyKey = outParam.WormSection;
                    outParam.SectionNumberIsCorrect = keyKey.WormRightEvolSegment1.Concat(keyKey.TipSegment2).Concat(keyKey.WormLeftEvolSegment3).Concat(keyKey.RootSegment4)
                        .All(point => Utils.IsValid(point.X) && Utils.IsValid(point.Y) && Utils.IsValid(point.Z));
                }
                #endregion
            }
            #endregion
            // The caller receives the output points together with the section flags set by the
            // checks above.
            return outParam;
        }

        /// <summary>
        /// Вычисление параметров червяка в соответствии с ГОСТ 19650-97.
        /// </summary>
        /// <param name="byTool">Расчет по параметрам инструмента.</param>
        /// <param name="toolparametersGost">Параметры инструмента.</param>
        /// <returns>Входные параметры в соответствии с ГОСТ 19650-97.</returns>
        private TypeModelDataGost CalculationWormTypeModelDataGost(bool byTool, GeometricalParameters.ToolBasicRackGostParam toolparametersGost)
        {
            // Builds the GOST model data, either for the worm or, with byTool, for the cutting
            // tool. The tool pass replaces module, quotient, depth coefficients, curvature and
            // thread count after the worm values are derived.
            TypeModelDataGost modelDataGostEntity = new TypeModelDataGost();
            modelDataGostEntity.WormProfilesType = Data.GeometryInput.WormProfilesTypeGost;
            modelDataGostEntity.BasicRelativeParametersInputType = Data.MainParamsInput.InputTypeGost;
            modelDataGostEntity.DiameterQuotient_q1 = Data.MainParamsInput.DiameterQuotient;
            // A module input is taken directly, and a pitch input is divided by π. For example,
            // 12.566 gives 4. Any other input type leaves the module at its default.
            if (Data.GeometryInput.WormPitchModuleInputType == WormPitchModuleInputType.ByModule)
            {
                modelDataGostEntity.AxialModule_m = Data.GeometryInput.Module;
            }
            if (Data.GeometryInput.WormPitchModuleInputType == WormPitchModuleInputType.ByPitch)
            {
                modelDataGostEntity.AxialModule_m = Data.GeometryInput.Module / Math.PI;
            }
            // In the tool pass, the module and quotient are the tool's m0 and q0.
            if (byTool)
            {
                modelDataGostEntity.AxialModule_m = toolparametersGost.Module_m0;
                modelDataGostEntity.DiameterQuotient_q1 = toolparametersGost.DiameterQuotient_q0;
            }

            // The grinding wheel values are read from the tool input, the same as for the other
            // standards.
            modelDataGostEntity.ToolWheel.CurvatureRadius_roGm = Data.ToolInput.GrindingWheelCurvatureRadius;
            modelDataGostEntity.ToolWheel.TipDiameter_DGa = Data.ToolInput.GrindingWheelOutsideDiameter;
             
            // The angle is converted to radians. Then hf1 = h1 − ha1 and c = hf1 − ha1. For
            // example, h1 = 2.2 and ha1 = 1 give hf1 = 1.2 and c = 0.2, and the wheel clearance
            // gets the same c.
            modelDataGostEntity.BasicRack.PressureAngle_Alfa = Data.StandardizedInput.PressureAngle * KoefPi;
            modelDataGostEntity.BasicRack.WholeDepthCoefficient_star_h1 = Data.StandardizedInput.ThreadDepthCoefficient;
            modelDataGostEntity.BasicRack.AddendumCoefficient_star_ha1 = Data.StandardizedInput.TipThreadDepthCoefficientNumeric;
            modelDataGostEntity.BasicRack.DedendumCoefficient_star_hf1 = modelDataGostEntity.BasicRack.WholeDepthCoefficient_star_h1
                                                                         - modelDataGostEntity.BasicRack.AddendumCoefficient_star_ha1;
            modelDataGostEntity.BasicRack.RadialGap_c.Worm = modelDataGostEntity.BasicRack.DedendumCoefficient_star_hf1
                                                            - modelDataGostEntity.BasicRack.AddendumCoefficient_star_ha1;
            modelDataGostEntity.BasicRack.RadialGap_c.Wheel = modelDataGostEntity.BasicRack.RadialGap_c.Worm;
            // The thickness coefficient defaults to π/2. ZI and ZT use fixed other values, and a
            // user value overrides all of them.
            modelDataGostEntity.BasicRack.ThicknessCoeff_star_s = Math.PI / 2;
            if (modelDataGostEntity.WormProfilesType == ProfilesTypeGost.ZI)
            {
                modelDataGostEntity.BasicRack.ThicknessCoeff_star_s = 1.413716694115407;
            }
            if (modelDataGostEntity.WormProfilesType == ProfilesTypeGost.ZT)
            {
                modelDataGostEntity.BasicRack.ThicknessCoeff_star_s = 1.0995574287564276;
            }
            if (Data.StandardizedInput.ThreadCalcDepthCoefficient.UseValue)
            {
                modelDataGostEntity.BasicRack.ThicknessCoeff_star_s = Data.StandardizedInput.ThreadCalcDepthCoefficient.Value;
            }

            // The tool override comes after the clearance was derived, so the clearances keep the
            // worm's input values while the depth coefficients become the tool's.
            if (byTool)
            {
                modelDataGostEntity.BasicRack.WholeDepthCoefficient_star_h1 = toolparametersGost.DepthCoeff_star_h1;
                modelDataGostEntity.BasicRack.AddendumCoefficient_star_ha1 = toolparametersGost.AddendumCoeff_star_ha1;
                modelDataGostEntity.BasicRack.DedendumCoefficient_star_hf1 = toolparametersGost.DedendumCoeff_star_hf1;
            }

            // The root curvature coefficient defaults to 0.3, and 0.2 for ZI and ZT, unless the
            // user sets it. The ρ0 coefficient defaults to 5.4, except in the tool pass.
            modelDataGostEntity.BasicRack.CurvatureCoeff_star_rof1 = 0.3; 
            if (modelDataGostEntity.WormProfilesType == ProfilesTypeGost.ZI || modelDataGostEntity.WormProfilesType == ProfilesTypeGost.ZT)
            {
                modelDataGostEntity.BasicRack.CurvatureCoeff_star_rof1 = 0.2;
            }
            if (Data.StandardizedInput.CurvatureCoeff.UseValue)
            {
                modelDataGostEntity.BasicRack.CurvatureCoeff_star_rof1 = Data.StandardizedInput.CurvatureCoeff.Value;
            }
            modelDataGostEntity.BasicRack.CurvatureRadius_star_ro0 = 5.4;
            if (byTool)
            {
                modelDataGostEntity.BasicRack.CurvatureRadius_star_ro0 = toolparametersGost.CurvatureCoeff_star_ro0;
            }

            // The teeth counts are cast to int from the input, then possibly recomputed from the
            // ratio.
            modelDataGostEntity.TeethNumber_z.Worm = (int)Data.MainParamsInput.WormTeethNumber;
            modelDataGostEntity.TeethNumber_z.Wheel = (int)Data.MainParamsInput.WheelTeethNumber;
            modelDataGostEntity.GearRatio_u = Data.MainParamsInput.Ratio;
            modelDataGostEntity.CenterDistance_aw = Data.MainParamsInput.CenterDistance;

            // The shift is taken as entered. The input-type step below may recompute it from the
            // centre distance.
            modelDataGostEntity.ShiftCoefficien_x = Data.MainParamsInput.GostProfileShiftCoefficient;

            // Режим отношений.
            if (Data.MainParamsInput.WormRatioInputType == WormRatioInputType.Ratio)
            {
                modelDataGostEntity.RatioModel = WormRatioInputType.Ratio;
            }
            if (Data.MainParamsInput.WormRatioInputType == WormRatioInputType.TeethNumber)
            {
                modelDataGostEntity.RatioModel = WormRatioInputType.TeethNumber;
            }
            if (modelDataGostEntity.RatioModel == WormRatioInputType.Ratio)
            {
                if (Data.MainParamsInput.RatioToothSelectedModel == WormRatioToothSelectedModel.Worm)
                {
                    // The wheel teeth are rounded from z1·u. For example, 2 × 20.3 gives 41.
                    modelDataGostEntity.TeethNumber_z.Wheel = Math.Round(modelDataGostEntity.TeethNumber_z.Worm * 
                                                                         modelDataGostEntity.GearRatio_u);
                }
                if (Data.MainParamsInput.RatioToothSelectedModel == WormRatioToothSelectedModel.Wheel)
                {
                    // The worm threads are rounded from z2/u. For example, 40 / 20 gives 2.
                    modelDataGostEntity.TeethNumber_z.Worm = Math.Round(modelDataGostEntity.TeethNumber_z.Wheel /
                                                                        modelDataGostEntity.GearRatio_u);
                }
            }

            // In the tool pass, the tool thread count replaces the worm count after the ratio
            // step, so the tool value wins.
            if (byTool)
            {
                modelDataGostEntity.TeethNumber_z.Worm = toolparametersGost.TeethNumber_z10;
            }

            // The ratio is recomputed from the final teeth counts. For a tool pass, it is z2 over
            // the tool's thread count.
            modelDataGostEntity.GearRatio_u = modelDataGostEntity.TeethNumber_z.Wheel / modelDataGostEntity.TeethNumber_z.Worm;
            
            // Режим входных данных.
            if (modelDataGostEntity.BasicRelativeParametersInputType == RelativeParametersInputGost.ByCenterDistanceAndDiametersCoeff)
            {
                modelDataGostEntity.ShiftCoefficien_x = TypeModelDataGost.ShiftByCenterDistance(modelDataGostEntity.AxialModule_m, 
                    modelDataGostEntity.CenterDistance_aw, modelDataGostEntity.TeethNumber_z.Wheel, modelDataGostEntity.DiameterQuotient_q1);
            }
            if (modelDataGostEntity.BasicRelativeParametersInputType == RelativeParametersInputGost.ByShiftAndDiametersKoeff)
            {
                modelDataGostEntity.CenterDistance_aw = TypeModelDataGost.CenterDistanceByShift(modelDataGostEntity.AxialModule_m, 
                    modelDataGostEntity.ShiftCoefficien_x, modelDataGostEntity.TeethNumber_z.Wheel, modelDataGostEntity.DiameterQuotient_q1);
            }
            // The caller receives the GOST model data. Only Data and the tool argument were read.
            return modelDataGostEntity;
        }

        /// <summary>
        /// Вычисление дополнительных параметров червяка в соответстии с ГОСТ 19650-97.
        /// </summary>
        /// <param name="typeModelDataGeneral">Базовые входные параметры.</param>
        /// <param name="typeModelData">Входные параметры червяка в соответствии с ГОСТ 19650-97.</param>
        /// <returns></returns>
        private ParametersGost CalculationParamGost(TypeModelData typeModelDataGeneral, TypeModelDataGost typeModelData)
        {
            #region Объявление объекта для записи.

            // Computes GOST angles, diameters, limits, widths and catalog control sizes from the
            // GOST model data. The ISO-style equivalents are added at the end.
            ParametersGost paramGostEntity = new ParametersGost();
            #endregion

            #region Вычисления.

            // The lead angle is atan(z1/q). For example, 2 / 10 gives 11.31°.
            paramGostEntity.Angle.ReferenceLeadAngle_gamma =
                Math.Atan(typeModelData.TeethNumber_z.Worm / typeModelData.DiameterQuotient_q1);
            // Only ZI has a base lead angle, acos(cos α·cos γ). For example, 20° and 11.31° give
            // 22.86°. Other types get 0.
            if(typeModelData.WormProfilesType == ProfilesTypeGost.ZI)
            {
                paramGostEntity.Angle.BasicLeadAngle_gammab = Math.Acos(Math.Cos(typeModelData.BasicRack.PressureAngle_Alfa) *
                                                               Math.Cos(paramGostEntity.Angle.ReferenceLeadAngle_gamma));
            }
            else
            {
                paramGostEntity.Angle.BasicLeadAngle_gammab = 0;
            }

            // The working lead angle uses the shifted quotient: atan(z1/(q + 2x)). For example, x
            // = 0.5 gives atan(2/11) = 10.30°.
            paramGostEntity.Angle.WorkLeadAngle_gammaw =
                Math.Atan(typeModelData.TeethNumber_z.Worm / (typeModelData.DiameterQuotient_q1 + 2 * typeModelData.ShiftCoefficien_x));

            // For ZA, the rack angle is axial and the normal angle is atan(tan α·cos γ), for
            // example 19.64°. For the other types it is normal, and the axial angle is atan(tan α
            // / cos γ), for example 20.37°.
            if (typeModelData.WormProfilesType == ProfilesTypeGost.ZA)
            {
                paramGostEntity.Angle.PressureAngleAxial_alfax = typeModelData.BasicRack.PressureAngle_Alfa;
                paramGostEntity.Angle.PressureAngleNormal_alfan = Math.Atan(Math.Tan(paramGostEntity.Angle.PressureAngleAxial_alfax) *
                                                                            Math.Cos(paramGostEntity.Angle.ReferenceLeadAngle_gamma));
            }
            else
            {
                paramGostEntity.Angle.PressureAngleNormal_alfan = typeModelData.BasicRack.PressureAngle_Alfa;
                paramGostEntity.Angle.PressureAngleAxial_alfax = Math.Atan(Math.Tan(paramGostEntity.Angle.PressureAngleNormal_alfan) /
                                                                           Math.Cos(paramGostEntity.Angle.ReferenceLeadAngle_gamma));
            }
            

            // For every type except ZT, the shift gets limits: lower ha* − 0.5·z2·sin²αx and upper
            // 0.05·z2 − 0.64 + ha* − 0.024·αx in degrees. With z2 = 40, ha* = 1 and αx = 20°, that
            // gives −1.34 and 1.88.
            paramGostEntity.ShiftCoeff_x.Value = typeModelData.ShiftCoefficien_x;
            if (typeModelData.WormProfilesType != ProfilesTypeGost.ZT)
            {
                paramGostEntity.ShiftCoeff_x.LowerLimit = typeModelData.BasicRack.AddendumCoefficient_star_ha1 - 0.5 * 
                    typeModelData.TeethNumber_z.Wheel * Math.Pow(Math.Sin(paramGostEntity.Angle.PressureAngleAxial_alfax), 2);
                paramGostEntity.ShiftCoeff_x.LimitCondition = LimitCondition.LessOrEqual;
                paramGostEntity.ShiftCoeff_x.UpperLimit = 0.05 * typeModelData.TeethNumber_z.Wheel - 0.64 +
                     typeModelData.BasicRack.AddendumCoefficient_star_ha1 - 0.024 * paramGostEntity.Angle.PressureAngleAxial_alfax / KoefPi;
            }

            // The diameters are d1 = q·m, d2 = z2·m and dw1 = (q + 2x)·m. For example, m = 4, q =
            // 10, z2 = 40 and x = 0.5 give 40, 160 and 44.
            paramGostEntity.Diameter.ReferenceDiameter_d.Worm = typeModelData.DiameterQuotient_q1 * typeModelData.AxialModule_m;
            paramGostEntity.Diameter.ReferenceDiameter_d.Wheel = typeModelData.TeethNumber_z.Wheel * typeModelData.AxialModule_m;
            paramGostEntity.Diameter.WorkWormDiameter_dw1 = 
                (typeModelData.DiameterQuotient_q1 + 2 * paramGostEntity.ShiftCoeff_x.Value) * typeModelData.AxialModule_m;
            // For ZI, the base worm diameter is z1·m / tan γb. For example, 8 / 0.4216 = 18.98.
            // Other types get 0.
            if (typeModelData.WormProfilesType == ProfilesTypeGost.ZI)
            {
                paramGostEntity.Diameter.BasicWormDiameter_db1 = typeModelData.TeethNumber_z.Worm * 
                    typeModelData.AxialModule_m / Math.Tan(paramGostEntity.Angle.BasicLeadAngle_gammab);
            }
            else
            {
                paramGostEntity.Diameter.BasicWormDiameter_db1 = 0;
            }

            // Tips: da1 = d1 + 2·ha*·m and da2 = d2 + 2·(ha* + x)·m. For example, 48 and 160 + 12
            // = 172.
            paramGostEntity.WormWholeDepth_h1 = typeModelData.BasicRack.WholeDepthCoefficient_star_h1 * typeModelData.AxialModule_m;
            paramGostEntity.WormAddendum_ha1 = typeModelData.BasicRack.AddendumCoefficient_star_ha1 * typeModelData.AxialModule_m;
            paramGostEntity.Diameter.TipDiameter_da.Worm = paramGostEntity.Diameter.ReferenceDiameter_d.Worm + 
                2 * typeModelData.BasicRack.AddendumCoefficient_star_ha1 * typeModelData.AxialModule_m;
            paramGostEntity.Diameter.TipDiameter_da.Wheel = paramGostEntity.Diameter.ReferenceDiameter_d.Wheel + 
                2 * (typeModelData.BasicRack.AddendumCoefficient_star_ha1 + paramGostEntity.ShiftCoeff_x.Value) * typeModelData.AxialModule_m;

            // The outside wheel diameter is da2 + 6·m/(z1 + k), with k = 2, or 4 for ZT. For
            // example, 172 + 24/4 = 178. It is both the value and the upper limit, and da2 is the
            // lower limit.
            double coefficientTypeFour = 2;
            if (typeModelData.WormProfilesType == ProfilesTypeGost.ZT)
            {
                coefficientTypeFour = 4;
            }
            double calcWormWheeelOutsideDiam = paramGostEntity.Diameter.TipDiameter_da.Wheel + 6 *
                                               typeModelData.AxialModule_m / (typeModelData.TeethNumber_z.Worm + coefficientTypeFour);
            paramGostEntity.Diameter.WormWheelOutsideDiameter_dae2.Value = calcWormWheeelOutsideDiam;
            paramGostEntity.Diameter.WormWheelOutsideDiameter_dae2.UpperLimit = calcWormWheeelOutsideDiam;
            paramGostEntity.Diameter.WormWheelOutsideDiameter_dae2.LowerLimit = paramGostEntity.Diameter.TipDiameter_da.Wheel;
            paramGostEntity.Diameter.WormWheelOutsideDiameter_dae2.LimitCondition = LimitCondition.LessOrEqual;
            // The root curvature radius is the coefficient times the module. For example, 0.3 × 4
            // = 1.2.
            paramGostEntity.CurvatureRadius_rof1 = typeModelData.BasicRack.CurvatureCoeff_star_rof1 * typeModelData.AxialModule_m;

            // Формула сравнения.
            paramGostEntity.WormFaceWidth_b1 = 2 * Math.Sqrt(Math.Pow(0.5 * paramGostEntity.Diameter.WormWheelOutsideDiameter_dae2.Value, 2)
                                                             - Math.Pow(typeModelData.CenterDistance_aw - 0.5 *
                                                                        paramGostEntity.Diameter.TipDiameter_da.Worm, 2))
                                                             + Math.PI / 2 * typeModelData.AxialModule_m;
            // b1 = 2·√((dae2/2)² − (aw − da1/2)²) + π·m/2. For example, with aw = 102: 2·√(7921 −
            // 6084) + 6.283 ≈ 92.0. The rim width is (0.7 − 0.1x)·da1 for ZT, otherwise 0.75·da1
            // for up to 3 threads (for example 36) and 0.67·da1 above that.
            if (typeModelData.WormProfilesType == ProfilesTypeGost.ZT)
            {
                paramGostEntity.WheelRimWidth_b2 = (0.7 - 0.1 * paramGostEntity.ShiftCoeff_x.Value) * paramGostEntity.Diameter.TipDiameter_da.Worm;
            }
            else
            {
                if (typeModelData.TeethNumber_z.Worm <= 3)
                {
                    paramGostEntity.WheelRimWidth_b2 = 0.75 * paramGostEntity.Diameter.TipDiameter_da.Worm;
                }
                else
                {
                    paramGostEntity.WheelRimWidth_b2 = 0.67 * paramGostEntity.Diameter.TipDiameter_da.Worm;
                }
            }
            
            // The throat radius is rk = d1/2 − ha1. For example, 20 − 4 = 16.
            paramGostEntity.ThroatFormRadius_rk = 0.5 * paramGostEntity.Diameter.ReferenceDiameter_d.Worm - paramGostEntity.WormAddendum_ha1;

            // Справочный размер из каталога.
            paramGostEntity.ContDimension.AxialPitch_p1 = Math.PI * typeModelData.AxialModule_m;
            // The lead is the axial pitch times z1. For example, 12.566 × 2 = 25.133. The chord,
            // chord height and roll dimension come from the GOST helpers, and the roll diameter is
            // 1.67·m, which is 6.68 for m = 4.
            paramGostEntity.ContDimension.Lead_pz1 = paramGostEntity.ContDimension.AxialPitch_p1 * typeModelData.TeethNumber_z.Worm;
            paramGostEntity.ContDimension.ChordThickness_sa1 = StandardParameters.GostParameters.ChordCalc(typeModelData.AxialModule_m,
                paramGostEntity.Angle.ReferenceLeadAngle_gamma, typeModelData.BasicRack.ThicknessCoeff_star_s);
            paramGostEntity.ContDimension.HeightChord_ha1 = StandardParameters.GostParameters.HeightChordCalc(typeModelData.AxialModule_m,
                paramGostEntity.Angle.ReferenceLeadAngle_gamma, typeModelData.BasicRack.AddendumCoefficient_star_ha1, 
                paramGostEntity.ContDimension.ChordThickness_sa1, paramGostEntity.Diameter.ReferenceDiameter_d.Worm);
            // The roll diameter feeds the roll dimension calculation on the next lines, together
            // with the lead angle, normal angle and thickness coefficient.
            paramGostEntity.ContDimension.RollDiameter_D = 1.67 * typeModelData.AxialModule_m;
            paramGostEntity.ContDimension.RollDimension_M1 = StandardParameters.GostParameters.DimensionByRollCalc(typeModelData.AxialModule_m,
                paramGostEntity.Angle.ReferenceLeadAngle_gamma, paramGostEntity.Angle.PressureAngleNormal_alfan, 
                paramGostEntity.Diameter.ReferenceDiameter_d.Worm, paramGostEntity.ContDimension.AxialPitch_p1,
                typeModelData.BasicRack.ThicknessCoeff_star_s, paramGostEntity.ContDimension.RollDiameter_D);

            // Геометрические параметры ИСО.
            paramGostEntity.Iso.UnitLead_pzu1 = paramGostEntity.ContDimension.Lead_pz1 / (2 * Math.PI);
            // The ISO-style values are pzu1 = pz1/2π (4.0 in the example), mn = m·cos γ (3.922)
            // and pn1 = p1·cos γ, with the transverse wheel values equal to the axial ones.
            paramGostEntity.Iso.NormalModule_mn = typeModelData.AxialModule_m * Math.Cos(paramGostEntity.Angle.ReferenceLeadAngle_gamma);
            paramGostEntity.Iso.NormalPitch_pn1 = paramGostEntity.ContDimension.AxialPitch_p1 *
                                                  Math.Cos(paramGostEntity.Angle.ReferenceLeadAngle_gamma);
            paramGostEntity.Iso.TransverseModule_mt2 = typeModelData.AxialModule_m;
            paramGostEntity.Iso.TransversePitch_pt2 = paramGostEntity.ContDimension.AxialPitch_p1;
            paramGostEntity.Iso.Thickness = WheelBasicDimensions.ThicknessParamCalc(paramGostEntity.ContDimension.AxialPitch_p1,
                paramGostEntity.Angle.ReferenceLeadAngle_gamma, typeModelData.BasicRack.ThicknessCoeff_star_s / Math.PI, 0,
                typeModelDataGeneral.DeviationsParam.IsByDeviations, typeModelDataGeneral.DeviationsParam.ThicknessNormalDeviations);
            #endregion

            // These parameters are read by CalculationWormTypeModelData, by the wheel dimensions
            // and by the tool rack calculation.
            return paramGostEntity;
        }

        /// <summary>
        /// Переопределение параметров инструмента.
        /// </summary>
        /// <param name="typeModelData">Входные параметры.</param>
        /// <param name="parametersGost">Параметры ГОСТ.</param>
        /// <returns>Параметры в соответствии с ГОСТ.</returns>
        private GeometricalParameters.ToolBasicRackGostParam CalcToolBasicRackGostParam(TypeModelDataGost typeModelData, 
            ParametersGost parametersGost)
        {
            // Each tool value is either the user value or a default derived from the worm: ha0* =
            // 1 + c, h0* = 2 + c1 + c2, ρ0* = worm ρ0 − 0.2, q0 = q1 and z10 = z1. For example, c
            // = 0.2 gives 1.2, 2.4 and 5.2.
            GeometricalParameters.ToolBasicRackGostParam toolBasicRackGostParam = new GeometricalParameters.ToolBasicRackGostParam();
            if (Data.ToolInput.AddendumCoeff.UseValue)
            {
                toolBasicRackGostParam.AddendumCoeff_star_ha1 = Data.ToolInput.AddendumCoeff.Value;
            }
            else
            {
                toolBasicRackGostParam.AddendumCoeff_star_ha1 = 1 + typeModelData.BasicRack.RadialGap_c.Wheel;
            }
            if (Data.ToolInput.DepthCoeff.UseValue)
            {
                toolBasicRackGostParam.DepthCoeff_star_h1 = Data.ToolInput.DepthCoeff.Value;
            }
            else
            {
                toolBasicRackGostParam.DepthCoeff_star_h1 = 2 + typeModelData.BasicRack.RadialGap_c.Worm
                                                           + typeModelData.BasicRack.RadialGap_c.Wheel;
            }
            if (Data.ToolInput.CurvatureCoeff.UseValue)
            {
                toolBasicRackGostParam.CurvatureCoeff_star_ro0 = Data.ToolInput.CurvatureCoeff.Value;
            }
            else
            {
                toolBasicRackGostParam.CurvatureCoeff_star_ro0 = typeModelData.BasicRack.CurvatureRadius_star_ro0 - 0.2;
            }
            if (Data.ToolInput.DiameterQuotient.UseValue)
            {
                toolBasicRackGostParam.DiameterQuotient_q0 = Data.ToolInput.DiameterQuotient.Value;
            }
            else
            {
                toolBasicRackGostParam.DiameterQuotient_q0 = typeModelData.DiameterQuotient_q1;
            }
            if (Data.ToolInput.TeethNumber.UseValue)
            {
                toolBasicRackGostParam.TeethNumber_z10 = Data.ToolInput.TeethNumber.Value;
            }
            else
            {
                toolBasicRackGostParam.TeethNumber_z10 = typeModelData.TeethNumber_z.Worm;
            }

            // The tool dedendum is depth minus addendum. For example, 2.4 − 1.2 = 1.2. The tool
            // lead angle is γ0 = atan(z10/q0).
            toolBasicRackGostParam.DedendumCoeff_star_hf1 = toolBasicRackGostParam.DepthCoeff_star_h1 -
                                                            toolBasicRackGostParam.AddendumCoeff_star_ha1;
            toolBasicRackGostParam.ReferenceLeadAngle_gamma0 = Math.Atan(toolBasicRackGostParam.TeethNumber_z10 /
                                                                         toolBasicRackGostParam.DiameterQuotient_q0);
            // The tool module keeps the normal module equal: m0·cos γ0 = m·cos γ. With the default
            // quotient and thread count, γ0 = γ and m0 = m.
            toolBasicRackGostParam.Module_m0 = typeModelData.AxialModule_m * Math.Cos(parametersGost.Angle.ReferenceLeadAngle_gamma) /
                                               Math.Cos(toolBasicRackGostParam.ReferenceLeadAngle_gamma0);
            // The tool thickness coefficient is s*·cos(γ − γ0) unless the user gives one. With
            // equal lead angles it equals the worm's s*.
            if (Data.ToolInput.ThicknessCoeff.UseValue)
            {
                toolBasicRackGostParam.ThicknessCoeff_star_s = Data.ToolInput.ThicknessCoeff.Value;
            }
            else
            {
                toolBasicRackGostParam.ThicknessCoeff_star_s = typeModelData.BasicRack.ThicknessCoeff_star_s *
                                                Math.Cos(parametersGost.Angle.ReferenceLeadAngle_gamma - toolBasicRackGostParam.ReferenceLeadAngle_gamma0);
            }

            // The caller receives the tool rack. The constructor feeds it into the second GOST
            // pass.
            return toolBasicRackGostParam;
        }

        /// <summary>
        /// Вычисление параметров точности DIN, ISO, ГОСТ. 
        /// </summary>
        /// <param name="input">Входные параметры точности.</param>
        /// <returns>Вычисленные параметры точности.</returns>
        public static AccuracyNumbersGost WormAccuracyGradesGostCalc(AccuracyInputGost input, bool isGloboid)
        {
            // Turns the accuracy input into grades and, when requested, into allowed grade ranges
            // for the smoothness, contact and coupling norms. The globoid flag narrows several of
            // these ranges.
            AccuracyNumbersGost obj = new AccuracyNumbersGost();
            // key1 is the common grade, key2 kinematic, key3 and key4 the worm and wheel
            // smoothness, key6 the larger of those two, and key5 contact. key7 and key8 are the
            // backlash and coupling types.
            int key1 = input.CommonAccuracyGrade;
            int key2 = input.KinematicNormGrade;
            int key3 = input.SmoothNormWormGrade;
            int key4 = input.SmoothNormWheelGrade;
            int key6 = key3;
            if (key4 > key3)
            {
                key6 = key4;
            }
            int key5 = input.ContactNormGrade;
            BacklashAccuracyTypeGost3675 key7 = input.BacklashAccuracy;
            CouplingAccuracyTypeGost3675 key8 = input.CouplingAccuracy;
            // Unless the user chose the backlash type, it follows the coupling type: H or E gives
            // h, D gives d, C gives c, B gives b and A gives a. Other coupling values keep the
            // input backlash type.
            if (!input.UserBacklashAccuracyType)
            {
                if (key8 == CouplingAccuracyTypeGost3675.H || key8 == CouplingAccuracyTypeGost3675.E)
                {
                    key7 = BacklashAccuracyTypeGost3675.h;
                }

                if (key8 == CouplingAccuracyTypeGost3675.D)
                {
                    key7 = BacklashAccuracyTypeGost3675.d;
                }

                if (key8 == CouplingAccuracyTypeGost3675.C)
                {
                    key7 = BacklashAccuracyTypeGost3675.c;
                }

                if (key8 == CouplingAccuracyTypeGost3675.B)
                {
                    key7 = BacklashAccuracyTypeGost3675.b;
                }

                if (key8 == CouplingAccuracyTypeGost3675.A)
                {
                    key7 = BacklashAccuracyTypeGost3675.a;
                }
            }
            // Without separate grades, every grade, including the gearing smoothness key6, becomes
            // the common grade.
            if (!input.DifferentAccuracyGrade)
            {
                key3 = key1;
                key4 = key1;
                key6 = key1;
                key2 = key1;
                key5 = key1;
            }

            obj.AccuracyGradeContact = key5;
            obj.AccuracyGradeCoupling = key8;
            obj.AccuracyGradeKinematics = key2;
            obj.AccuracyGradeSmoothOperationWorm = key3;
            obj.AccuracyGradeSmoothOperationWheel = key4;
            obj.AccuracyGradeSmoothOperationGearing = key6;
            obj.BacklashAccuracy = key7;
            // The smoothness ranges span key2 − 2 to key2 + 1, or up to key2 for globoid worms,
            // and are clamped into 1..12 (6..9 for globoid). For example, key2 = 7 gives 5..8.
            if (input.NormFilterRange)
            {
                AccuracyNormRangeLimits key9 = obj.SmoothRangeLimits;
                AccuracyNormRangeLimits key10 = obj.ContactRangeLimits;
                AccuracyNormRangeLimits key11 = obj.CouplingRangeLimits;
                key9.GeneralNormLimits.UpperLimit = 12;
                if (isGloboid)
                {
                    key9.GeneralNormLimits.UpperLimit = 9;
                }

                key9.GeneralNormLimits.LowerLimit = 1;
                if (isGloboid)
                {
                    key9.GeneralNormLimits.LowerLimit = 6;
                }

                key9.CurrentLimitsPinion.UpperLimit = key2 + 1;
                if (isGloboid)
                {
                    key9.CurrentLimitsPinion.UpperLimit = key2;
                }

                key9.CurrentLimitsPinion.LowerLimit = key2 - 2;
                if (key9.CurrentLimitsPinion.UpperLimit > key9.GeneralNormLimits.UpperLimit)
                {
                    key9.CurrentLimitsPinion.UpperLimit = key9.GeneralNormLimits.UpperLimit;
                }

                if (key9.CurrentLimitsPinion.LowerLimit < key9.GeneralNormLimits.LowerLimit)
                {
                    key9.CurrentLimitsPinion.LowerLimit = key9.GeneralNormLimits.LowerLimit;
                }

                key9.CurrentLimitsWheel.UpperLimit = key2 + 1;
                if (isGloboid)
                {
                    key9.CurrentLimitsWheel.UpperLimit = key2;
                }

                key9.CurrentLimitsWheel.LowerLimit = key2 - 2;
                if (key9.CurrentLimitsWheel.UpperLimit > key9.GeneralNormLimits.UpperLimit)
                {
                    key9.CurrentLimitsWheel.UpperLimit = key9.GeneralNormLimits.UpperLimit;
                }

                if (key9.CurrentLimitsWheel.LowerLimit < key9.GeneralNormLimits.LowerLimit)
                {
                    key9.CurrentLimitsWheel.LowerLimit = key9.GeneralNormLimits.LowerLimit;
                }

                // The worm and wheel smoothness grades are clamped into their ranges, and key14 is
                // the larger result. For example, key3 = 9 and key4 = 6 in 5..8 give 8 and 6, so
                // key14 = 8.
                int key12 = key3;
                if (key9.CurrentLimitsPinion.UpperLimit < key3)
                {
                    key12 = key9.CurrentLimitsPinion.UpperLimit;
                }

                if (key9.CurrentLimitsPinion.LowerLimit > key3)
                {
                    key12 = key9.CurrentLimitsPinion.LowerLimit;
                }

                int key13 = key4;
                if (key9.CurrentLimitsWheel.UpperLimit < key4)
                {
                    key13 = key9.CurrentLimitsWheel.UpperLimit;
                }

                if (key9.CurrentLimitsWheel.LowerLimit > key4)
                {
                    key13 = key9.CurrentLimitsWheel.LowerLimit;
                }

                int key14 = key12;
                if (key13 > key12)
                {
                    key14 = key13;
                }

                // Contact grades span 1..12 (6..9 for globoid). The gearing upper limit is key14
                // clamped into that span, and its lower limit is 1, or 6 for globoid.
                key10.GeneralNormLimits.UpperLimit = 12;
                if (isGloboid)
                {
                    key10.GeneralNormLimits.UpperLimit = 9;
                }

                key10.GeneralNormLimits.LowerLimit = 1;
                if (isGloboid)
                {
                    key10.GeneralNormLimits.LowerLimit = 6;
                }

                key10.CurrentLimitsGearing.UpperLimit = key14;
                key10.CurrentLimitsGearing.LowerLimit = 1;
                if (isGloboid)
                {
                    key10.CurrentLimitsGearing.LowerLimit = 6;
                }

                if (key10.CurrentLimitsGearing.UpperLimit > key10.GeneralNormLimits.UpperLimit)
                {
                    key10.CurrentLimitsGearing.UpperLimit = key10.GeneralNormLimits.UpperLimit;
                }

                if (key10.CurrentLimitsGearing.UpperLimit < key10.GeneralNormLimits.LowerLimit)
                {
                    key10.CurrentLimitsGearing.UpperLimit = key10.GeneralNormLimits.LowerLimit;
                }

                // Coupling spans 1..6. For cylindrical worms, the upper limit is 6, or 4 below
                // grade 5, or 2 below grade 3. The lower limit is 0 up to grade 1, 1 for grades 2
                // to 6, 3 for 7 and 8, 4 for 9 and 5 above. For example, key14 = 8 gives 3..6.
                key11.GeneralNormLimits.UpperLimit = 6;
                key11.GeneralNormLimits.LowerLimit = 1;
                if (isGloboid)
                {
                    key11.CurrentLimitsGearing.LowerLimit = 2;
                }

                if (!isGloboid)
                {
                    key11.CurrentLimitsGearing.UpperLimit = 6;
                    if (key14 < 5)
                    {
                        key11.CurrentLimitsGearing.UpperLimit = 4;
                    }

                    if (key14 < 3)
                    {
                        key11.CurrentLimitsGearing.UpperLimit = 2;
                    }

                    if (key14 <= 1)
                    {
                        key11.CurrentLimitsGearing.LowerLimit = 0;
                    }

                    if (key14 <= 6 && key14 > 1)
                    {
                        key11.CurrentLimitsGearing.LowerLimit = 1;
                    }

                    if (key14 <= 8 && key14 > 6)
                    {
                        key11.CurrentLimitsGearing.LowerLimit = 3;
                    }

                    if (key14 <= 9 && key14 > 8)
                    {
                        key11.CurrentLimitsGearing.LowerLimit = 4;
                    }

                    if (key14 > 9)
                    {
                        key11.CurrentLimitsGearing.LowerLimit = 5;
                    }
                }

                // For globoid worms, only the coupling lower limit is set: 2, or 3 at grade 8, or
                // 4 above grade 8. The upper limit keeps its default.
                if (isGloboid)
                {
                    key11.CurrentLimitsGearing.LowerLimit = 2;
                    if (key14 > 8)
                    {
                        key11.CurrentLimitsGearing.LowerLimit = 4;
                    }

                    if (key14 == 8)
                    {
                        key11.CurrentLimitsGearing.LowerLimit = 3;
                    }
                }
            }

            // The caller receives the grades and, when filtering was requested, the range limits.
            // The input object is not modified.
            return obj;
        }

        #endregion
    }
}
