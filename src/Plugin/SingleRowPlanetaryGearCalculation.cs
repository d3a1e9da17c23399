/*
 * Builds candidate single-row planetary gear designs. The module table is chosen by the module
 * standard, and CalculateParam runs CalcResult on every module in it in parallel. Each candidate
 * becomes an external sun–satellite pair and an internal satellite–crown pair. The two pairs share
 * the satellite: the tooth count and offset that one pair computes for it are fed into the other.
 * CalcResult samples 2001 pair ratios to get close to the requested overall ratio, runs the full
 * geometry on both pairs, and returns a result only when all six rejection flags stay false.
 * FillGearPairs later turns one chosen result into the sun pair, the crown pair and one extra pair
 * for each further satellite, using the values stored on that result.
 */
namespace TFlex.Gears.Plugin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Gears.Cylindrical.Calculation;
    using GeneralUtils;

    /// <summary>
    /// Расчет однорядного планетарного цилиндрического редуктора.
    /// </summary>
    internal class SingleRowPlanetaryGearCalculation
    {
        // Конструктивные параметры сателлита зацепляемого с солнечной шестерней, и сателлита, зацепляемого с эпициклом должны между собой совпадать

        #region Constants

        /// <summary>
        /// Константа применяемая для перевода из радианов в градусы.
        /// </summary>
        private const double KoefPi = Math.PI / 180;

        #endregion Constants

        #region Private fields

        /// <summary>
        /// Загрузчик табличных данных.
        /// </summary>
        private StandardValuesLoader standardValuesLoader;

        #endregion Private fields

        #region Constructors and destructors

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="SingleRowPlanetaryGearCalculation"/>.
        /// </summary>
        /// <param name="standardValuesLoader">Загрузчик табличных данных.</param>
        public SingleRowPlanetaryGearCalculation(StandardValuesLoader standardValuesLoader)
        {
            // The loader is read only in CalculateParam, to pick the module list; CalcResult and
            // the helper searches are static and never touch it.
            this.standardValuesLoader = standardValuesLoader;
        }

        #endregion Constructors and destructors

        #region Public methods

        /// <summary>
        /// Расчет всех возможных результатов однорядного планетарного цилиндрического редуктора по определенным входным значениям
        /// </summary>
        /// <param name="gear">Состояние пользовательского объекта для входных параметров</param>
        /// <param name="buildVersion">Версия построения</param>
        /// <returns>Список полученных данных</returns>
        public List<SingleRowPlanetaryGear> CalculateParam(SingleRowPlanetaryGear gear, CylindricalBuildVersion buildVersion)
        {
            SingleRowPlanetaryGearParameters input = gear.Parameters;

            // Starts as an empty array, so a ModuleStandard value outside the three cases gives an
            // empty result list rather than an exception.
            IEnumerable<double> modules = new double[0];
            switch (input.ModuleStandard)
            {
                case ModuleStandard.Gost9563_60:
                    modules = this.standardValuesLoader.ModulesGost9563;
                    break;
                case ModuleStandard.ISO54_96:
                    modules = this.standardValuesLoader.ModulesISO54;
                    break;
                case ModuleStandard.DIN780:
                    modules = this.standardValuesLoader.ModulesDIN780;
                    break;

            }

            // Each module is handled by its own CalcResult call with its own GearPair objects, so
            // modules run independently under PLINQ. Without AsOrdered the list does not keep the
            // table order. Modules whose checks fail return null and are dropped here.
            List<SingleRowPlanetaryGear> results =
                modules.AsParallel()
                .Select(currentModule => CalcResult(currentModule, gear, buildVersion)).Where(res => res != null).ToList();

            return results;
        }

        /// <summary>
        /// Основной расчет однорядного планетарного цилиндрического редуктора по определенным входным значениям
        /// </summary>
        /// <param name="module">Модуль.</param>
        /// <param name="gear">Состояние пользовательского объекта.</param>
        /// <param name="buildVersion">Версия построения</param>
        /// <returns>Структура данных однорядного планетарного цилиндрического редуктора</returns>
        public static SingleRowPlanetaryGear CalcResult(double module, SingleRowPlanetaryGear gear, CylindricalBuildVersion buildVersion)
        {
            // Version1 changes three things: the pairs' BuildVersion, how the crown correction
            // angle is found, and whether the extra display corrections are computed (they stay 0
            // for Version1).
            bool v1 = buildVersion == CylindricalBuildVersion.Version1;

            SingleRowPlanetaryGearParameters input = gear.Parameters;

            // Угол наклона зуба - направление
            AngleType angleType = input.AngleType;

            // Флаг шевронного зубчатого колеса
            bool chevron = input.HasChevron;

            // Глубина паза
            double grooveDepth = input.GrooveDepth;

            // Коэффициент высоты граничной точки зуба
            double boundaryToothDepthCoefficient =
                (double)input.ContourInput.BoundaryToothDepthCoefficient;

            // Радиус галтели зуба
            double filletRadius = (double)input.ContourInput.FilletRadius;

            // Угол исходного контура
            double pressureAngle = (double)input.ContourInput.PressureAngle;

            // Коэффициент радиального зазора
            double radialBacklashCoefficient =
                (double)input.ContourInput.RadialBacklashCoefficient;

            // Коэффициент высоты головки зуба
            double hfCoefficient = (double)input.ContourInput.HfCoefficient;

            // Тип стандарта металлорежущего инструмента
            ContourStandard contourStandard = input.ContourStandard;

            // Система стандартов, по которой выполняется расчет
            GeometricCalculationStandard geometricCalculationStandard =
                input.GeometricCalculationStandard;

            // Угол наклона зубьев
            double toothLeaningAngle = input.ToothLeaningAngle;

            // Межосевое расстояние
            double centerDistance = input.CenterDistance;

            // Проверка и перехват интерференции, ошибок и подреза зуба
            ControlIntersectionParamer controlIntersectionParamer =
                input.ControlIntersectionParamer;

            // Количество сателлитов
            int satelliteGearCount = input.SatelliteGearCount;

            // Внутреннее передаточное отношение от коронной шестерни к солнечной
            double crownInternalGearTransmissionRatio =
                input.CrownInternalGearTransmissionRatio;

           // Включить решения, которые не входят в допуск
            IncludeNonToleranceSolution includeNonToleranceSolution =
                   input.IncludeNonToleranceSolution;

            // Минимальный общий коэффициент перекрытия для принятого варианта
            double limitGeneralOverlopCoefficient = input.LimitGeneralOverlopCoefficient;

            // Входной элемент планетарного редуктора
            ElementOfPlanetaryGear inputElementOfPlanetaryGear =
                input.InputElementOfPlanetaryGear;

            // Выходной элемент планетарного редуктора
            ElementOfPlanetaryGear outputElementOfPlanetaryGear =
                input.OutputElementOfPlanetaryGear;

            // Рабочая глубина зуба
            double workingDepth = input.WorkingDepth;

            // By default all three elements share the common working depth. With
            // UserDepthForEachObj set to Active, each element takes its own depth instead. The
            // depths chosen here are later stored on the result so that FillGearPairs rebuilds the
            // same widths.
            double workingDepthSunPinion = workingDepth;
            double workingDepthSatellitGear = workingDepth;
            double workingDepthCrownInternalGear = workingDepth;

            if (input.UserDepthForEachObj == UserDepthForEachObj.Active)
            {
                workingDepthSunPinion = input.WorkingDepthSunPinion;
                workingDepthSatellitGear = input.WorkingDepthSatellitGear;
                workingDepthCrownInternalGear = input.WorkingDepthCrownInternalGear;
            }

            // Способ отсчета высоты колеса от центра
            bool centerGearDepth = input.CenterGearDepth;

            // overlapCheck decides whether the ratio search runs at all. It is cleared for
            // Gost13755 with a module below 1 and for Gost9587 with a module of 1 or more. For
            // example, module 0.8 under Gost13755 skips the search and then fails the
            // applicability check, so CalcResult returns null for that module.
            bool overlapCheck = true;

            if (input.ContourStandard == ContourStandard.Gost13755 && module < 1)
            {
                overlapCheck = false;
            }

            if (input.ContourStandard == ContourStandard.Gost9587 && module >= 1)
            {
                overlapCheck = false;
            }

            // sun–satellite is an external mesh with the sun as pinion and the satellite as gear.
            // satellite–crown is an internal mesh with the satellite as pinion and the crown as
            // gear.
            GearPair gearSunSatellit = new GearPair();
            GearPair gearSatellitCrown = new GearPair();

            // Only Version1 sets BuildVersion explicitly; for any other version the pairs keep
            // whatever their constructor gives them.
            if (v1)
            {
                gearSunSatellit.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
                gearSatellitCrown.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            }

            // Each of these flags means "reject" when true. The result is built only when every
            // one of them ends up false.
            bool overlapCoefficient;

            bool interference;

            // Решение по передаточному отношению не найдено
            bool ratioNotFound = false;

            bool overlap;

            bool modificationApplicabilityCheck;

            bool entireToothCheck;

            GearData gearDataSatellitCrown = new GearData();
            GearData gearDataSunSatellit = new GearData();

            EstimatedParametersCalculation estimatedParametersCalculation = new EstimatedParametersCalculation();

            TypeModelDataCalculation typeModelDataCalculationSunSatellit = new TypeModelDataCalculation();
            TypeModelDataCalculation typeModelDataCalculationSatellitCrown = new TypeModelDataCalculation();

            // Replaced at the start of the ratio search, and then passed to every type-model
            // calculation done by the local functions below.
            EstimatedParameters estimatedParameters = new EstimatedParameters();

            TypeModelData typeModelDataSunSatellit = new TypeModelData();
            TypeModelData typeModelDataSatellitCrown = new TypeModelData();

            // One OffsetOptimisation instance is shared by every calculation in this call. Its
            // ComputeOffset is switched off below, so offsets are never searched, only taken from
            // input or from the other pair.
            OffsetOptimisation offsetOptimisationFind = new OffsetOptimisation();

            // Установка смещения от входного солнечной шестерни
            void SetShiftBySun()
            {
                // The sun offset is given. The sun pair is solved first, then its satellite offset
                // (OffsetSecondObj) and satellite tooth count (GearTeethNumber) are fixed on the
                // crown pair as its pinion values before the crown pair is solved. The order
                // matters: the crown pair needs the sun pair's results.
                gearSunSatellit.Parameters.ShiftModel = ShiftModel.Defined;
                gearSunSatellit.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                gearSunSatellit.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                gearSunSatellit.Parameters.OffsetFirstObj.Set(input.InputShiftValue);
                typeModelDataSunSatellit =  typeModelDataCalculationSunSatellit.Calculate(gearSunSatellit.Parameters, offsetOptimisationFind, estimatedParameters);

                gearSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                // The satellite is the second object of the sun pair but the first object of the
                // crown pair, so the value moves from OffsetSecondObj to OffsetFirstObj.
                gearSatellitCrown.Parameters.OffsetFirstObj.Set(typeModelDataSunSatellit.OffsetSecondObj);
                gearSatellitCrown.Parameters.CenterDistanceToothNumberModel =
                    CenterDistanceToothSelectedModel.Pinion;
                // CenterDistanceToothSelectedModel.Pinion together with this count fixes the
                // satellite teeth on the crown pair, so the crown tooth count follows from the
                // centre distance and the ratio.
                gearSatellitCrown.Parameters.PinionTeethNumber.Set((int)typeModelDataSunSatellit.GearTeethNumber);
                typeModelDataSatellitCrown = typeModelDataCalculationSatellitCrown.Calculate(gearSatellitCrown.Parameters, offsetOptimisationFind, estimatedParameters);
            }

            // Установка смещения от входного сателлита
            void SetShiftBySatellit()
            {
                // The satellite offset is given. It is put on the satellite in both pairs straight
                // from the input: as the gear of the sun pair and as the pinion of the crown pair.
                gearSunSatellit.Parameters.ShiftModel = ShiftModel.Defined;
                gearSunSatellit.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                gearSunSatellit.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                // The satellite is the gear here, hence CenterDistanceOffsetModel.Gear and
                // OffsetSecondObj.
                gearSunSatellit.Parameters.OffsetSecondObj.Set(input.InputShiftValue);
                typeModelDataSunSatellit = typeModelDataCalculationSunSatellit.Calculate(gearSunSatellit.Parameters, offsetOptimisationFind, estimatedParameters);

                gearSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                gearSatellitCrown.Parameters.OffsetFirstObj.Set(input.InputShiftValue);
                gearSatellitCrown.Parameters.CenterDistanceToothNumberModel =
                    CenterDistanceToothSelectedModel.Pinion;
                // The tooth count still comes from the solved sun pair, so the sun pair has to be
                // calculated first.
                gearSatellitCrown.Parameters.PinionTeethNumber.Set((int)typeModelDataSunSatellit.GearTeethNumber);
                typeModelDataSatellitCrown = typeModelDataCalculationSatellitCrown.Calculate(gearSatellitCrown.Parameters, offsetOptimisationFind, estimatedParameters);
            }

            // Установка смещения от входного короны
            void SetShiftByCrown()
            {
                // The crown offset is given, so the order is reversed: the crown pair is solved
                // first. Its pinion offset and pinion tooth count, which belong to the satellite,
                // are then fixed as the gear values of the sun pair. In this mode the ratio search
                // varies the crown pair's ratio instead of the sun pair's.
                gearSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                gearSatellitCrown.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                gearSatellitCrown.Parameters.OffsetSecondObj.Set(input.InputShiftValue);
                typeModelDataSatellitCrown = typeModelDataCalculationSatellitCrown.Calculate(gearSatellitCrown.Parameters, offsetOptimisationFind, estimatedParameters);

                gearSunSatellit.Parameters.ShiftModel = ShiftModel.Defined;
                gearSunSatellit.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                gearSunSatellit.Parameters.OffsetSecondObj.Set(typeModelDataSatellitCrown.OffsetFirstObj);
                gearSunSatellit.Parameters.CenterDistanceToothNumberModel =
                    CenterDistanceToothSelectedModel.Gear;
                gearSunSatellit.Parameters.GearTeethNumber.Set((int)typeModelDataSatellitCrown.PinionTeethNumber);
                typeModelDataSunSatellit = typeModelDataCalculationSunSatellit.Calculate(gearSunSatellit.Parameters, offsetOptimisationFind, estimatedParameters);
            }

            // Установка смещения по умолчанию
            void SetShiftAtomatical()
            {
                // The sun pair splits its offsets with EquallyDistributed. The satellite offset
                // and tooth count it produces then fix the crown pair's pinion, as in
                // SetShiftBySun.
                gearSunSatellit.Parameters.ShiftModel = ShiftModel.EquallyDistributed;
                gearSunSatellit.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                typeModelDataSunSatellit = typeModelDataCalculationSunSatellit.Calculate(gearSunSatellit.Parameters, offsetOptimisationFind, estimatedParameters);

                gearSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                gearSatellitCrown.Parameters.OffsetFirstObj.Set(typeModelDataSunSatellit.OffsetSecondObj);
                gearSatellitCrown.Parameters.CenterDistanceToothNumberModel =
                    CenterDistanceToothSelectedModel.Pinion;
                gearSatellitCrown.Parameters.PinionTeethNumber.Set((int)typeModelDataSunSatellit.GearTeethNumber);
                typeModelDataSatellitCrown = typeModelDataCalculationSatellitCrown.Calculate(gearSatellitCrown.Parameters, offsetOptimisationFind, estimatedParameters);
            }

            // Установка входных параметров по смещению и входному элементу
            void SetSunSatellitCrownParam()
            {
                // Runs the variant that matches the shift type and shift element. For any
                // combination not listed, no calculation runs and both typeModelData variables
                // keep their earlier values.
                switch (input.ShiftType)
                {
                    case PlanetaryGearShiftType.Automatic:
                        {
                            SetShiftAtomatical();
                            break;
                        }

                    case PlanetaryGearShiftType.Defined:
                        {
                            switch (input.InputShiftElement)
                            {
                                case ElementOfPlanetaryGear.SunPinion:
                                    {
                                        SetShiftBySun();
                                        break;
                                    }

                                case ElementOfPlanetaryGear.SatellitGear:
                                    {
                                        SetShiftBySatellit();
                                        break;
                                    }

                                case ElementOfPlanetaryGear.CrownInternalGear:
                                    {
                                        SetShiftByCrown();
                                        break;
                                    }
                            }

                            break;
                        }
                }
            }

            #region Create commom pairs

            // Запрет подбора смещения
            offsetOptimisationFind.ComputeOffset = false;

            // Запрет построения графиков.
            CalculationOptions calculationOptionsFastest = new CalculationOptions();
            // The results here are only used for checks and stored numbers, so plot computation is
            // turned off to keep the calls for every module and every ratio sample cheap.
            calculationOptionsFastest.ComputePlots = false;

            // Заполнение переменной для расчета для пары солнечная-сателлит
            gearSunSatellit.Parameters.CenterDistance.Set(centerDistance);
            // Fills every setting of the sun pair that does not depend on the sampled ratio. Only
            // GearRatio and the shift settings change during the search.
            gearSunSatellit.Parameters.AngleType = angleType;
            gearSunSatellit.Parameters.ChevronInput.HasChevron = chevron;
            gearSunSatellit.Parameters.ChevronInput.Pinion.GrooveDepth.Set(grooveDepth);
            gearSunSatellit.Parameters.ChevronInput.Gear.GrooveDepth.Set(grooveDepth);
            gearSunSatellit.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(
                    boundaryToothDepthCoefficient);
            gearSunSatellit.Parameters.ContourInput.FilletRadius.Set(filletRadius);
            gearSunSatellit.Parameters.ContourInput.PressureAngle.Set(pressureAngle);
            gearSunSatellit.Parameters.ContourInput.RadialBacklashCoefficient.Set(radialBacklashCoefficient);
            gearSunSatellit.Parameters.ContourInput.HfCoefficient.Set(hfCoefficient);
            gearSunSatellit.Parameters.ContourStandard = contourStandard;
            gearSunSatellit.Parameters.GeometricCalculationStandard = geometricCalculationStandard;
            // The satellite is the gear of this pair and the sun is the pinion, so their depths go
            // to GearDepth and PinionDepth in that order.
            gearSunSatellit.Parameters.GearDepth.Set(workingDepthSatellitGear);
            gearSunSatellit.Parameters.PinionDepth.Set(workingDepthSunPinion);
            gearSunSatellit.Parameters.СenterGearDepth = centerGearDepth;
            gearSunSatellit.Parameters.Model = Model.CenterDistance;
            gearSunSatellit.Parameters.ModuleStandard = input.ModuleStandard;
            gearSunSatellit.Parameters.Module.Set(module);
            gearSunSatellit.Parameters.ToothLeaningAngle.Set(toothLeaningAngle);
            gearSunSatellit.Parameters.Type = TFlex.Gears.GeneralUtils.Type.External;
            gearSunSatellit.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
            gearSunSatellit.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;

            // The local functions set these shift settings again before each calculation. These
            // initial values matter mainly when overlapCheck is false, because then the geometry
            // below runs without any search.
            if (input.ShiftType == PlanetaryGearShiftType.Defined)
            {
                gearSunSatellit.Parameters.ShiftModel = ShiftModel.Defined;

                if (input.InputShiftElement == ElementOfPlanetaryGear.SunPinion)
                {
                    gearSunSatellit.Parameters.OffsetFirstObj.Set(input.InputShiftValue);
                }

                if (input.InputShiftElement == ElementOfPlanetaryGear.SatellitGear)
                {
                    gearSunSatellit.Parameters.OffsetSecondObj.Set(input.InputShiftValue);
                }
            }
            else
            {
                gearSunSatellit.Parameters.ShiftModel = ShiftModel.EquallyDistributed;
            }

            // Заполнение переменной для расчета для пары солнечная-коронная
            gearSatellitCrown.Parameters.CenterDistance.Set(centerDistance);
            // Mirrors the sun pair settings, but as an internal mesh with the satellite as pinion
            // and the crown as gear.
            gearSatellitCrown.Parameters.AngleType = angleType;
            gearSatellitCrown.Parameters.ChevronInput.HasChevron = chevron;
            gearSatellitCrown.Parameters.ChevronInput.Pinion.GrooveDepth.Set(grooveDepth);
            gearSatellitCrown.Parameters.ChevronInput.Gear.GrooveDepth.Set(grooveDepth);
            gearSatellitCrown.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(
                boundaryToothDepthCoefficient);
            gearSatellitCrown.Parameters.ContourInput.FilletRadius.Set(filletRadius);
            gearSatellitCrown.Parameters.ContourInput.PressureAngle.Set(pressureAngle);
            gearSatellitCrown.Parameters.ContourInput.RadialBacklashCoefficient.Set(radialBacklashCoefficient);
            gearSatellitCrown.Parameters.ContourInput.HfCoefficient.Set(hfCoefficient);
            gearSatellitCrown.Parameters.ContourStandard = contourStandard;
            gearSatellitCrown.Parameters.GeometricCalculationStandard = geometricCalculationStandard;
            // The satellite depth is used for this pair's pinion, so the satellite has the same
            // depth in both meshes.
            gearSatellitCrown.Parameters.GearDepth.Set(workingDepthCrownInternalGear);
            gearSatellitCrown.Parameters.PinionDepth.Set(workingDepthSatellitGear);
            gearSatellitCrown.Parameters.СenterGearDepth = centerGearDepth;
            gearSatellitCrown.Parameters.Type = TFlex.Gears.GeneralUtils.Type.Internal;
            gearSatellitCrown.Parameters.Model = Model.CenterDistance;
            gearSatellitCrown.Parameters.ModuleStandard = input.ModuleStandard;
            gearSatellitCrown.Parameters.Module.Set(module);
            // Always Defined: the satellite offset is handed over from the sun pair (or the crown
            // offset is given), so this pair never distributes offsets itself.
            gearSatellitCrown.Parameters.ShiftModel = ShiftModel.Defined;
            gearSatellitCrown.Parameters.ToothLeaningAngle.Set(toothLeaningAngle);
            gearSatellitCrown.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
            gearSatellitCrown.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;

            #endregion Create commom pairs

            // Проверка на допустимый модуль для перемены T1 в t2 в зависимости от стандарта
            if (overlapCheck)
            {
                // Computed once from the sun pair's settings, before any ratio is set, and reused
                // for every sample.
                estimatedParameters = estimatedParametersCalculation.Calculate(gearSunSatellit.Parameters, KoefPi);

                // Lists that hold the sampled ratios, the deviation of each sample from the
                // target, and the pairs [deviation, sampled ratio] that fall within the tolerance.
                List<double> ratioCalculationSunSatellit = new List<double>();
                List<double> ratioCalculationSatellitCrown = new List<double>();
                List<double> differenceRatio = new List<double>();
                List<double[]> different = new List<double[]>();

                double toleranceGeneralRatio = input.ToleranceGeneralRatio;
                int loopNumber = 0;
                double ratio = 1d;
                double passageRatio = 10d;


                // Starts at the target value. If no input/output branch below matches, it stays
                // there, every deviation is 0 and the first sample is chosen.
                double totalRatio = crownInternalGearTransmissionRatio;
                int listNumber = 2000;

                // Samples 0 to 2000 inclusive, 2001 in all. The last sample also makes the final
                // choice and exits the loop.
                for (int i = 0; i <= listNumber; i++)
                {
                    if (input.ShiftType == PlanetaryGearShiftType.Defined && input.InputShiftElement == ElementOfPlanetaryGear.CrownInternalGear)
                    {
                        // In crown-offset mode the crown pair's ratio runs down from 20.1 at i=0
                        // to 0.1 at i=2000 in steps of 0.01; for example, i=10 gives 20.0. Because
                        // the smallest value is 0.1, every sample is added, and index i matches
                        // the list.
                        passageRatio = 20.1 - i * 20d / listNumber;
                        if (passageRatio >= 0)
                        {
                            ratioCalculationSatellitCrown.Add(passageRatio);
                            gearSatellitCrown.Parameters.GearRatio.Set(ratioCalculationSatellitCrown[i]);
                        }
                    }
                    else
                    {
                        // In every other mode the sun pair's ratio runs up from 0.05 in steps of
                        // 0.005 to 10.05; for example, i=100 gives 0.55.
                        ratio = 0.05 + i * 10d / listNumber;
                        ratioCalculationSunSatellit.Add(ratio);
                        gearSunSatellit.Parameters.GearRatio.Set(ratioCalculationSunSatellit[i]);
                    }
                
                    // Solves both pairs for this sample, so the type-model ratios read on the next
                    // line belong to it.
                    SetSunSatellitCrownParam();

                    // The product of the two pairs' ratios. For example, 2 and 2.5 give 5, and the
                    // overall ratio is then derived from it according to which elements are input
                    // and output.
                    double modelRatio = typeModelDataSunSatellit.Ratio * typeModelDataSatellitCrown.Ratio;

                    #region set totalRatio

                    // Общее передаточное число по 6.7.3 Учебного пособия
                    if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
                    {
                        // Sun input, satellite output: 1 + 5 = 6 for the example above. Crown
                        // output uses the product directly, giving 5.
                        if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
                        {
                            totalRatio = 1 + modelRatio;
                        }
                        else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
                        {
                            totalRatio = modelRatio;
                        }
                    }
                    else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
                    {
                        if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
                        {
                            // Satellite input, sun output inverts the sun-to-satellite case:
                            // 1/(1+5) ≈ 0.167. Crown output gives 1/(1+1/5) ≈ 0.833.
                            totalRatio = 1 / (1 + modelRatio);
                        }
                        else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
                        {
                            totalRatio = 1 / (1 + 1 / modelRatio);
                        }
                    }
                    else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
                    {
                        if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
                        {
                            // Crown input, sun output: 1/5 = 0.2. Satellite output gives 1 + 1/5 =
                            // 1.2.
                            totalRatio = 1 / modelRatio;
                        }
                        else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
                        {
                            totalRatio = 1 + 1 / modelRatio;
                        }
                    }
                    #endregion

                    // Added on every sample, so this list has one deviation per sample index and
                    // lines up with the ratio lists for the fallback search.
                    differenceRatio.Add(Math.Abs(totalRatio - crownInternalGearTransmissionRatio));

                    // Only samples within the tolerance take part in the normal choice. Each keeps
                    // its deviation and the ratio that produced it.
                    if (differenceRatio[i] <= toleranceGeneralRatio)
                    {
                        // The array holds the deviation and the ratio in this order: [0] is
                        // compared by FindMinValue and [1] is returned.
                        double[] arrayDifferent = new double[2];
                        arrayDifferent[0] = differenceRatio[i];
                        if (input.ShiftType == PlanetaryGearShiftType.Defined && input.InputShiftElement == ElementOfPlanetaryGear.CrownInternalGear)
                        {
                            arrayDifferent[1] = passageRatio;
                        }
                        else
                        {
                            arrayDifferent[1] = ratio;
                        }

                        different.Add(arrayDifferent);
                    }

                    // Поиск отклонения
                    if (i == listNumber)
                    {
                        // If any sample met the tolerance, the ratio with the smallest deviation
                        // is chosen; for equal deviations the earlier sample wins.
                        if (different.Count != 0)
                        {
                            double resultRatio = FindMinValue(different);

                            if (input.ShiftType == PlanetaryGearShiftType.Defined && input.InputShiftElement == ElementOfPlanetaryGear.CrownInternalGear)
                            {
                                gearSatellitCrown.Parameters.GearRatio.Set(resultRatio);
                            }
                            else
                            {
                                gearSunSatellit.Parameters.GearRatio.Set(resultRatio);
                            }

                            // Solves both pairs again, because after the loop they still hold the
                            // results of the last sample, not of the chosen ratio.
                            SetSunSatellitCrownParam();
                        }
                        else
                        {
                            // With Include, if no sample meets the tolerance, the closest
                            // sample overall is used instead. Any other setting marks the module
                            // as having no ratio solution.
                            if (includeNonToleranceSolution == IncludeNonToleranceSolution.Include)
                            {
                                // The fallback uses the index of the smallest deviation across all
                                // 2001 samples, which stays valid because each ratio list has an
                                // entry for every index in the active mode.
                                loopNumber = FindMinDifferentNumber(differenceRatio);

                                if (input.ShiftType == PlanetaryGearShiftType.Defined && input.InputShiftElement == ElementOfPlanetaryGear.CrownInternalGear)
                                {
                                    gearSatellitCrown.Parameters.GearRatio.Set(ratioCalculationSatellitCrown[loopNumber]);
                                }
                                else
                                {
                                    gearSunSatellit.Parameters.GearRatio.Set(ratioCalculationSunSatellit[loopNumber]);
                                }

                                SetSunSatellitCrownParam();
                            }
                            else
                            {
                                // This flag alone rejects the module. The pairs keep the last
                                // sample's settings, but no result is produced from them.
                                ratioNotFound = true;
                            }
                        }

                        // The exit after the final sample; the loop condition would end it on the
                        // next step anyway.
                        break;
                    }
                }
            }

            // Full geometry with no plots and no offset search, built from the settings the search
            // left on each pair. All checks below and all stored values read from these two
            // results.
            gearDataSunSatellit = GeometryCalculation.Calculate(gearSunSatellit, calculationOptionsFastest, offsetOptimisationFind);

            gearDataSatellitCrown = GeometryCalculation.Calculate(gearSatellitCrown, calculationOptionsFastest, offsetOptimisationFind);

            #region Overlap check
            // Проверка на применимость метода
            if (((gearDataSunSatellit.ResultMessage == ResultMessage.OK ||
                gearDataSunSatellit.ResultMessage == ResultMessage.UndercutPinion ||
                gearDataSunSatellit.ResultMessage == ResultMessage.UndercutGear)
                &&
                (gearDataSatellitCrown.ResultMessage == ResultMessage.OK ||
                gearDataSatellitCrown.ResultMessage == ResultMessage.DiameterCorrected ||
                gearDataSatellitCrown.ResultMessage == ResultMessage.UndercutPinion ||
                gearDataSatellitCrown.ResultMessage == ResultMessage.UndercutGear))
                &&
                overlapCheck)
            {
                // Passes only if overlapCheck is set and both pairs report acceptable messages.
                // The sun pair accepts OK and either undercut. The crown pair also accepts
                // DiameterCorrected.
                modificationApplicabilityCheck = false;
            }
            else
            {
                modificationApplicabilityCheck = true;
            }

            // Проверка контролируемых пересечений
            if (controlIntersectionParamer == ControlIntersectionParamer.Control &&
                gearDataSunSatellit.GearingIntersections.Count == 0 &&
                gearDataSatellitCrown.GearingIntersections.Count == 0)
            {
                // The interference check passes when intersections are checked and neither pair
                // reports any, or when checking is turned off. Any other setting, or any
                // intersection found under Control, rejects the module.
                interference = false;
            }
            else if (controlIntersectionParamer == ControlIntersectionParamer.NonControl)
            {
                interference = false;
            }
            else
            {
                interference = true;
            }

            // Проверка количества зубьев целочисленных по 3.5а Учебного пособия
            if ((gearDataSunSatellit.TypeModelData.PinionTeethNumber + gearDataSatellitCrown.TypeModelData.GearTeethNumber) % satelliteGearCount == 0)
            {
                // The sun and crown tooth counts must add up to a multiple of the satellite count.
                // For example, 20 + 70 = 90 passes for 3 satellites but fails for 4, because 90 %
                // 4 = 2.
                entireToothCheck = false;
            }
            else
            {
                entireToothCheck = true;
            }

            // Rejects the module if either mesh has a general contact ratio below the user's
            // limit.
            if ((gearDataSunSatellit.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient) || (gearDataSatellitCrown.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient))
            {
                overlapCoefficient = true;
            }
            else
            {
                overlapCoefficient = false;
            }

            // The distance a·sin(π/n) is half the chord between two neighbouring satellite centres
            // on radius a. For n=3 and a=60 it is 60·sin 60° ≈ 51.96, so the satellite tip radius
            // must be below that for neighbours not to touch.
            double distanceAtapexDiameter = Math.Sin((2 * Math.PI / satelliteGearCount) / 2) * centerDistance;
            // Da2 of the sun pair is the tip diameter of its gear, the satellite.
            if (gearDataSunSatellit.ExternalInternalDiameters.Da2 / 2 < distanceAtapexDiameter)
            {
                overlap = false;
            }
            else
            {
                overlap = true;
            }

            #endregion

            // A result is built only when all six rejection flags are false; in every other case
            // the method falls through and returns null.
            if (!modificationApplicabilityCheck && !interference && !entireToothCheck && !ratioNotFound && !overlapCoefficient && !overlap)
            {
                // Stays 0 when the input/output combination matches none of the branches below.
                double crownAlpabetRatio = 0d;
                // Recomputed from the final geometry results, not from the search samples, so the
                // stored overall ratio is the one actually achieved.
                double totalRatio = gearDataSunSatellit.TypeModelData.Ratio * gearDataSatellitCrown.TypeModelData.Ratio;

                #region calculate crownAlpabetRatio
                if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
                {
                    if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
                    {
                        crownAlpabetRatio = 1 + totalRatio;
                    }
                    else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
                    {
                        crownAlpabetRatio = totalRatio;
                    }
                }
                else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
                {
                    if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
                    {
                        crownAlpabetRatio = 1 / (1 + totalRatio);
                    }
                    else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
                    {
                        crownAlpabetRatio = 1 / (1 + 1 / totalRatio);
                    }
                }
                else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
                {
                    if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
                    {
                        crownAlpabetRatio = 1 / totalRatio;
                    }
                    else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
                    {
                        crownAlpabetRatio = 1 + 1 / totalRatio;
                    }
                }
                #endregion

                // Коррекция угла поворота для корректного смещения
                double internalgearCorrectionAngle = 0d;

                // Angle, in radians, used to rotate the crown so its teeth line up with the
                // satellite. Outside Version1 it combines the sun pair's start angle, scaled by
                // that pair's ratio, with its angle to gearing, subtracts the crown pair's start
                // angle, and divides the total by the crown pair's ratio.
                if (!v1)
                {
                    internalgearCorrectionAngle = (-gearDataSunSatellit.GearingBorders.StartAnglePinion / gearDataSunSatellit.GearingParameters.Ratio + gearDataSunSatellit.GearingBorders.AngleToGearing -
                        gearDataSatellitCrown.GearingBorders.StartAnglePinion) / gearDataSatellitCrown.GearingParameters.Ratio;
                }
                else
                {              
                    // Version1 runs the sun pair geometry again through CreateCalculationInput and
                    // reads the corrected rotation angle of the last model data.
                    GearModelData lastData = GeometryCalculation.Calculate(GeometryCalculation.CreateCalculationInput(gearSunSatellit, calculationOptionsFastest, offsetOptimisationFind)).GearModelDatas.Last();
                    // Multiplying by π/180 turns the degree value into radians, matching the other
                    // branch. FillGearPairs divides by the same constant to get degrees back.
                    internalgearCorrectionAngle = lastData.gearData3D.CorrectedRotationAngle * KoefPi / gearDataSatellitCrown.GearingParameters.Ratio;
                }

                // Дополнительные коррекции для корректного отображения
                double additionalGearCorrectedOffsetY = 0d;
                double additionalRotationCorrection = 0d;

                // Only versions other than Version1 carry the sun pair's corrected gear offset and
                // rotation. The rotation is scaled by the crown pair's ratio, as the correction
                // angle is.
                if (!v1)
                {
                    additionalGearCorrectedOffsetY = gearDataSunSatellit.ProfileRotationAngle.GearCorrectedOffsetY;
                    additionalRotationCorrection = gearDataSunSatellit.ProfileRotationAngle.GearCorrectedRotationAngle / gearDataSatellitCrown.GearingParameters.Ratio;
                }

                // Закидывание данных в структуру в result
                SingleRowPlanetaryGear result = new SingleRowPlanetaryGear();

                // The result starts from the user's object, so settings that are not calculated
                // here carry over. The lines below then overwrite everything the calculation
                // determined.
                result.Assign(gear);

                // Ссылки от первоначальных параметров
                result.ApplyReferences(gear);

                SingleRowPlanetaryGearParameters resultParam = result.Parameters;

                // Эти параметры получены в результате расчета
                resultParam.Module = module;
                // Sun values come from the pinion of the sun pair, satellite values from its gear,
                // and crown values from the gear of the crown pair.
                resultParam.SunPinionTeethNumber = gearDataSunSatellit.TypeModelData.PinionTeethNumber;
                resultParam.SunPinionOffset = gearDataSunSatellit.TypeModelData.OffsetFirstObj;
                resultParam.SatellitGearTeethNumber = gearDataSunSatellit.TypeModelData.GearTeethNumber;
                resultParam.SatellitGearOffset = gearDataSunSatellit.TypeModelData.OffsetSecondObj;
                resultParam.CrownInternalGearTeethNumber = gearDataSatellitCrown.TypeModelData.GearTeethNumber;
                resultParam.CrownInternalGearOffset = gearDataSatellitCrown.TypeModelData.OffsetSecondObj;

                // Эти параметры приравнены ко входным параметрам
                resultParam.CenterDistance = centerDistance;
                // Holds the achieved overall ratio, not the requested one, so the stored value can
                // differ from the input by up to the tolerance, or by more under the Include
                // fallback.
                resultParam.CrownInternalGearTransmissionRatio = crownAlpabetRatio;
                resultParam.SatelliteGearCount = satelliteGearCount;
                resultParam.AngleType = input.AngleType;
                resultParam.HasChevron = input.HasChevron;
                resultParam.GrooveDepth = input.GrooveDepth;
                resultParam.ContourInput = input.ContourInput;
                resultParam.ContourStandard = input.ContourStandard;
                resultParam.GeometricCalculationStandard = input.GeometricCalculationStandard;

                // Both the common depth and the resolved per-element depths are stored, so
                // FillGearPairs can use the per-element ones directly.
                resultParam.WorkingDepth = input.WorkingDepth;

                resultParam.WorkingDepthSunPinion = workingDepthSunPinion;
                resultParam.WorkingDepthSatellitGear = workingDepthSatellitGear;
                resultParam.WorkingDepthCrownInternalGear = workingDepthCrownInternalGear;

                // The ratios given to the pairs (the Input values) are stored next to the ratios
                // the pairs actually achieved. FillGearPairs feeds the Input values back in to
                // rebuild the same pairs, and uses the achieved sun ratio to rotate the
                // satellites.
                resultParam.SunPinionTransmissionRatioInput = (double)gearSunSatellit.Parameters.GearRatio;
                resultParam.SunPinionTransmissionRatio = gearDataSunSatellit.TypeModelData.Ratio;
                resultParam.SatellitGearTransmissionRatio = gearDataSatellitCrown.TypeModelData.Ratio;
                resultParam.SatellitGearTransmissionRatioInput = (double)gearSatellitCrown.Parameters.GearRatio;
                resultParam.ModuleStandard = input.ModuleStandard;
                resultParam.ToothLeaningAngle = input.ToothLeaningAngle;
                resultParam.InternalgearCorrectionAngle = internalgearCorrectionAngle;
                resultParam.IsChamferEnabled = input.IsChamferEnabled;
                resultParam.ChamferToothParameters = input.ChamferToothParameters;

                // The result is bound to the same coordinate system and object as the input gear.
                result.BindingLcs.SetReference(gear.BindingLcs.Value);
                result.BindingObject.SetReference(gear.BindingObject.Value);

                resultParam.CenterGearDepth = centerGearDepth;
                resultParam.AdditionalGearCorrectedOffsetY = additionalGearCorrectedOffsetY;
                resultParam.AdditionalRotationCorrection = additionalRotationCorrection;

                return result;
            }

            // CalculateParam drops this null, so a rejected module simply does not appear in the
            // list.
            return null;
        }
        /// <summary>
        /// Copies the settings shared by every pair from a result onto one pair and marks it as a
        /// mechanism. The pinion is bound to the result's coordinate system and object, and the
        /// gear's bindings are cleared.
        /// </summary>
        private void SetCommonParameters(GearPair pair, SingleRowPlanetaryGear result)
        {
            SingleRowPlanetaryGearParameters paramResult = result.Parameters;
            pair.Parameters.IsMechanism = true;
            pair.PinionLCS.SetReference(result.BindingLcs.Value);
            // The pinion object is bound to the result's binding object.
            pair.PinionObject.SetReference(result.BindingObject.Value);
            // Clearing the gear bindings leaves only the pinion bound; each caller then places the
            // gear through the pair's offset and rotation parameters.
            pair.GearLCS.SetReference(null);
            pair.GearObject.SetReference(null);
            pair.Parameters.СenterGearDepth = paramResult.CenterGearDepth;
            pair.Parameters.ChevronInput.HasChevron = paramResult.HasChevron;
            pair.Parameters.ChevronInput.Pinion.GrooveDepth.Set(paramResult.GrooveDepth);
            pair.Parameters.ChevronInput.Gear.GrooveDepth.Set(paramResult.GrooveDepth);
            pair.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(
                (double)paramResult.ContourInput.BoundaryToothDepthCoefficient);
            pair.Parameters.ContourInput.FilletRadius.Set((double)paramResult.ContourInput.FilletRadius);
            pair.Parameters.ContourInput.PressureAngle.Set((double)paramResult.ContourInput.PressureAngle);
            pair.Parameters.ContourInput.RadialBacklashCoefficient.Set((double)paramResult.ContourInput.RadialBacklashCoefficient);
            pair.Parameters.ContourInput.HfCoefficient.Set((double)paramResult.ContourInput.HfCoefficient);
            pair.Parameters.Model = Model.CenterDistance;
            pair.Parameters.CenterDistance.Set(paramResult.CenterDistance);
            pair.Parameters.ContourStandard = paramResult.ContourStandard;
            pair.Parameters.GeometricCalculationStandard = paramResult.GeometricCalculationStandard;
            pair.Parameters.Module.Set(paramResult.Module);
            pair.Parameters.ModuleStandard = paramResult.ModuleStandard;
            pair.Parameters.ChamferParameters.Enabled = paramResult.IsChamferEnabled;

            // The same left chamfer settings go to both pinion and gear, and the right settings to
            // both right sides. After Assign, angle and offsets are set again explicitly as
            // doubles.
            pair.Parameters.ChamferParameters.Pinion.Assign(paramResult.ChamferToothParameters);
            pair.Parameters.ChamferParameters.Pinion.Angle.Set((double)paramResult.ChamferToothParameters.Angle);
            pair.Parameters.ChamferParameters.Pinion.FirstOffset.Set((double)paramResult.ChamferToothParameters.FirstOffset);
            pair.Parameters.ChamferParameters.Pinion.SecondOffset.Set((double)paramResult.ChamferToothParameters.SecondOffset);

            pair.Parameters.ChamferParameters.PinionRight.Assign(paramResult.ChamferToothParametersRight);
            pair.Parameters.ChamferParameters.PinionRight.Parameters.Angle.Set((double)paramResult.ChamferToothParametersRight.Parameters.Angle);
            pair.Parameters.ChamferParameters.PinionRight.Parameters.FirstOffset.Set((double)paramResult.ChamferToothParametersRight.Parameters.FirstOffset);
            pair.Parameters.ChamferParameters.PinionRight.Parameters.SecondOffset.Set((double)paramResult.ChamferToothParametersRight.Parameters.SecondOffset);

            pair.Parameters.ChamferParameters.Gear.Assign(paramResult.ChamferToothParameters);
            pair.Parameters.ChamferParameters.Gear.Angle.Set((double)paramResult.ChamferToothParameters.Angle);
            pair.Parameters.ChamferParameters.Gear.FirstOffset.Set((double)paramResult.ChamferToothParameters.FirstOffset);
            pair.Parameters.ChamferParameters.Gear.SecondOffset.Set((double)paramResult.ChamferToothParameters.SecondOffset);

            pair.Parameters.ChamferParameters.GearRight.Assign(paramResult.ChamferToothParametersRight);
            pair.Parameters.ChamferParameters.GearRight.Parameters.Angle.Set((double)paramResult.ChamferToothParametersRight.Parameters.Angle);
            pair.Parameters.ChamferParameters.GearRight.Parameters.FirstOffset.Set((double)paramResult.ChamferToothParametersRight.Parameters.FirstOffset);
            pair.Parameters.ChamferParameters.GearRight.Parameters.SecondOffset.Set((double)paramResult.ChamferToothParametersRight.Parameters.SecondOffset);
        }

        /// <summary>
        /// Заполняет пары шестерен для однорядного планетарного редуктора по переданным параметрам.
        /// </summary>
        /// <param name="singleRowPlanetaryGear">Структура однорядного планетарного редуктора в TFlex.</param>
        /// <param name="singleRowGearPairs">Структура однорядного планетарного цилиндрического редуктора, которая содержит три пары шестерен.</param>
        public void FillGearPairs(SingleRowPlanetaryGear singleRowPlanetaryGear, SingleRowGearPairs singleRowGearPairs, CylindricalBuildVersion buildVersion)
        {
            // Configures the sun pair, the crown pair and the extra satellite pairs in
            // singleRowGearPairs from a result that CalcResult produced. Shift settings, ratios,
            // offsets and tooth counts are fed back the same way the local functions fed them, so
            // the pairs rebuild the same geometry.
            bool v1 = buildVersion == CylindricalBuildVersion.Version1;
            GearPair pairSunSatellit = singleRowGearPairs.Sun;
            if (v1)
            {
                pairSunSatellit.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            }
            // Common settings are applied first. The pair-specific lines after it overwrite
            // anything that differs.
            this.SetCommonParameters(pairSunSatellit, singleRowPlanetaryGear);
            SingleRowPlanetaryGearParameters paramResult = singleRowPlanetaryGear.Parameters;
            pairSunSatellit.Parameters.AngleType = paramResult.AngleType;
            pairSunSatellit.Parameters.GearDepth.Set(paramResult.WorkingDepthSatellitGear);
            pairSunSatellit.Parameters.PinionDepth.Set(paramResult.WorkingDepthSunPinion);
            pairSunSatellit.Parameters.ToothLeaningAngle.Set(paramResult.ToothLeaningAngle);
            pairSunSatellit.Parameters.Type = GeneralUtils.Type.External;
            pairSunSatellit.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
            pairSunSatellit.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;
            // The sun pair is the reference and is not rotated; the crown and the extra satellites
            // are rotated relative to it.
            pairSunSatellit.Parameters.GearRotation.Set(0);

            GearPair pairSatellitCrown = singleRowGearPairs.Crown;
            if (v1)
            {
                pairSatellitCrown.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            }
            this.SetCommonParameters(pairSatellitCrown, singleRowPlanetaryGear);
            // The crown pair gets the opposite hand to the sun pair. Any value other than Left,
            // including a straight-tooth setting, becomes Left.
            if (pairSunSatellit.Parameters.AngleType == AngleType.Left)
            {
                pairSatellitCrown.Parameters.AngleType = AngleType.Right;
            }
            else
            {
                pairSatellitCrown.Parameters.AngleType = AngleType.Left;
            }

            pairSatellitCrown.Parameters.BuildType3D = BuildType3D.Gear;

            pairSatellitCrown.Parameters.GearDepth.Set(paramResult.WorkingDepthCrownInternalGear);
            pairSatellitCrown.Parameters.PinionDepth.Set(paramResult.WorkingDepthSatellitGear);
            pairSatellitCrown.Parameters.ToothLeaningAngle.Set(paramResult.ToothLeaningAngle);
            pairSatellitCrown.Parameters.Type = GeneralUtils.Type.Internal;
            pairSatellitCrown.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
            pairSatellitCrown.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;
            if (!v1)
            {
                // This reads the HasChevron value that SetCommonParameters has just set on the
                // same pair, so the call above has to stay before it. For chevron gears, half the
                // pinion depth is taken off the offset.
                if (singleRowGearPairs.Crown.Parameters.ChevronInput.HasChevron)
                {
                    pairSatellitCrown.Parameters.GearDepthOffset.Set(paramResult.AdditionalGearCorrectedOffsetY - (pairSatellitCrown.Parameters.PinionDepth.Value / 2));
                }
                else
                {
                    pairSatellitCrown.Parameters.GearDepthOffset.Set(paramResult.AdditionalGearCorrectedOffsetY);
                }
            }
            else
            {
                // Version1 places the crown by depth differences, which reduce to half of (sun
                // depth − satellite depth). For example, sun 20 and satellite 16 give 0.5·(−10) −
                // 0.5·(−14) = 2, whatever the crown depth is.
                pairSatellitCrown.Parameters.GearDepthOffset.Set(0.5 * (paramResult.WorkingDepthSunPinion - paramResult.WorkingDepthCrownInternalGear) - 0.5 * (paramResult.WorkingDepthSatellitGear - paramResult.WorkingDepthCrownInternalGear));
            }
            // Moves the crown's centre off the pair's origin by exactly the centre distance.
            pairSatellitCrown.Parameters.GearVerticalOffset.Set(paramResult.CenterDistance);
            // Коррекция смещения зубчатого венца на 90 градусов и угол поворота венца
            pairSatellitCrown.Parameters.GearRotation.Set((paramResult.InternalgearCorrectionAngle / KoefPi) + paramResult.AdditionalRotationCorrection / KoefPi);
            // Rebuilds the same shift mode that CalcResult used. Whichever element's values
            // CalcResult fixed are fixed again here from the stored offsets, tooth counts and
            // input ratios.
            switch (paramResult.ShiftType)
            {
                case PlanetaryGearShiftType.Automatic:
                    {
                        pairSunSatellit.Parameters.ShiftModel = ShiftModel.EquallyDistributed;
                        pairSunSatellit.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                        // The stored input ratio is used, so the sun pair redistributes offsets
                        // exactly as it did during the search.
                        pairSunSatellit.Parameters.GearRatio.Set(paramResult.SunPinionTransmissionRatioInput);

                        pairSatellitCrown.Parameters.ShiftModel = ShiftModel.Defined;
                        pairSatellitCrown.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
                        // As in SetShiftAtomatical, the satellite offset and tooth count fix the
                        // crown pair's pinion.
                        pairSatellitCrown.Parameters.OffsetFirstObj.Set(paramResult.SatellitGearOffset);
                        pairSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                        pairSatellitCrown.Parameters.PinionTeethNumber.Set((int)paramResult.SatellitGearTeethNumber);
                        break;
                    }

                case PlanetaryGearShiftType.Defined:
                    {
                        pairSunSatellit.Parameters.ShiftModel = ShiftModel.Defined;
                        pairSatellitCrown.Parameters.ShiftModel = ShiftModel.Defined;
                        switch (paramResult.InputShiftElement)
                        {
                            case ElementOfPlanetaryGear.SunPinion:
                                {
                                    // The sun pair gets back its searched ratio and the given sun
                                    // offset. The crown pair is fixed by the satellite's stored
                                    // teeth and offset.
                                    pairSunSatellit.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                                    pairSunSatellit.Parameters.GearRatio.Set(paramResult.SunPinionTransmissionRatioInput);
                                    pairSunSatellit.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                                    pairSunSatellit.Parameters.OffsetFirstObj.Set(paramResult.SunPinionOffset);

                                    pairSatellitCrown.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
                                    pairSatellitCrown.Parameters.PinionTeethNumber.Set((int)paramResult.SatellitGearTeethNumber);
                                    pairSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                                    pairSatellitCrown.Parameters.OffsetFirstObj.Set(paramResult.SatellitGearOffset);
                                    break;
                                }

                            case ElementOfPlanetaryGear.SatellitGear:
                                {
                                    pairSunSatellit.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                                    pairSunSatellit.Parameters.GearRatio.Set(paramResult.SunPinionTransmissionRatioInput);
                                    // The satellite offset is fixed as the sun pair's gear offset
                                    // and as the crown pair's pinion offset, as in
                                    // SetShiftBySatellit.
                                    pairSunSatellit.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                                    pairSunSatellit.Parameters.OffsetSecondObj.Set(paramResult.SatellitGearOffset);
                                    pairSatellitCrown.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
                                    pairSatellitCrown.Parameters.PinionTeethNumber.Set((int)paramResult.SatellitGearTeethNumber);
                                    pairSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                                    pairSatellitCrown.Parameters.OffsetFirstObj.Set(paramResult.SatellitGearOffset);
                                    break;
                                }

                            case ElementOfPlanetaryGear.CrownInternalGear:
                                {
                                    // The search varied the crown pair here, so the crown pair
                                    // gets the input ratio and crown offset. The sun pair is fixed
                                    // by the satellite's teeth and offset.
                                    pairSunSatellit.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;
                                    pairSunSatellit.Parameters.GearTeethNumber.Set((int)paramResult.SatellitGearTeethNumber);
                                    pairSunSatellit.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                                    pairSunSatellit.Parameters.OffsetSecondObj.Set(paramResult.SatellitGearOffset);
                                    pairSatellitCrown.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                                    pairSatellitCrown.Parameters.GearRatio.Set(paramResult.SatellitGearTransmissionRatioInput);
                                    pairSatellitCrown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                                    pairSatellitCrown.Parameters.OffsetSecondObj.Set(paramResult.CrownInternalGearOffset);
                                    break;
                                }
                        }
                        break;
                    }
            }

            // Для сателлита
            if (paramResult.SatelliteGearCount >= 2)
            {
                // Чтобы не было дубликата при повторном расчете
                if (singleRowGearPairs.Satellites.Count < paramResult.SatelliteGearCount - 1)
                {
                    // Заполняем сателлиты
                    for (int i = singleRowGearPairs.Satellites.Count; i < paramResult.SatelliteGearCount - 1; i++)
                    {
                        // The list is topped up only to the needed count. On recalculation the
                        // existing pairs are reused and overwritten by the loop below.
                        GearPair pairSatellit = new GearPair();

                        // The list grows only up to the needed count and never shrinks. With fewer
                        // satellites than before, the entries beyond SatelliteGearCount − 1 are
                        // left untouched.
                        singleRowGearPairs.Satellites.Add(pairSatellit);
                    }
                }

                // The sun pair already holds one satellite, so SatelliteGearCount − 1 extra
                // sun–satellite pairs are configured, each at its own angle.
                for (int i = 0; i < paramResult.SatelliteGearCount - 1; i++)
                {
                    GearPair singleSatellitGearPair = singleRowGearPairs.Satellites[i];

                    if (v1)
                    {
                        singleSatellitGearPair.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
                    }

                    // Each extra pair is bound like the sun pair, so its pinion is the same sun
                    // and only its gear is moved around.
                    this.SetCommonParameters(singleSatellitGearPair, singleRowPlanetaryGear);
                    singleSatellitGearPair.Parameters.AngleType = paramResult.AngleType;
                    singleSatellitGearPair.Parameters.BuildType3D = BuildType3D.Gear;
                    singleSatellitGearPair.Parameters.GearDepth.Set(paramResult.WorkingDepthSatellitGear);

                    // Only the sun–satellite part of the shift setup applies, because these pairs
                    // mesh the sun with a satellite.
                    switch (paramResult.ShiftType)
                    {
                        case PlanetaryGearShiftType.Automatic:
                            {
                                singleSatellitGearPair.Parameters.ShiftModel = ShiftModel.EquallyDistributed;
                                singleSatellitGearPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                                singleSatellitGearPair.Parameters.GearRatio.Set(paramResult.SunPinionTransmissionRatioInput);
                                break;
                            }

                        case PlanetaryGearShiftType.Defined:
                            {
                                singleSatellitGearPair.Parameters.ShiftModel = ShiftModel.Defined;
                                switch (paramResult.InputShiftElement)
                                {
                                    case ElementOfPlanetaryGear.SunPinion:
                                        {
                                            singleSatellitGearPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                                            singleSatellitGearPair.Parameters.GearRatio.Set(paramResult.SunPinionTransmissionRatioInput);
                                            singleSatellitGearPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                                            singleSatellitGearPair.Parameters.OffsetFirstObj.Set(paramResult.SunPinionOffset);
                                            break;
                                        }

                                    case ElementOfPlanetaryGear.SatellitGear:
                                        {
                                            singleSatellitGearPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;
                                            singleSatellitGearPair.Parameters.GearRatio.Set(paramResult.SunPinionTransmissionRatioInput);
                                            singleSatellitGearPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                                            singleSatellitGearPair.Parameters.OffsetSecondObj.Set(paramResult.SatellitGearOffset);
                                            break;
                                        }

                                    case ElementOfPlanetaryGear.CrownInternalGear:
                                        {
                                            singleSatellitGearPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;
                                            singleSatellitGearPair.Parameters.GearTeethNumber.Set((int)paramResult.SatellitGearTeethNumber);
                                            singleSatellitGearPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                                            singleSatellitGearPair.Parameters.OffsetSecondObj.Set(paramResult.SatellitGearOffset);
                                            break;
                                        }
                                }

                                break;
                            }
                    }

                    // The sun depth is set on the pinion, matching the sun pair.
                    singleSatellitGearPair.Parameters.PinionDepth.Set(paramResult.WorkingDepthSunPinion);
                    singleSatellitGearPair.Parameters.ToothLeaningAngle.Set(paramResult.ToothLeaningAngle);
                    singleSatellitGearPair.Parameters.Type = GeneralUtils.Type.External;
                    singleSatellitGearPair.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
                    singleSatellitGearPair.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;

                    // The angle steps evenly from the first satellite. For n=3, i=0 gives 120° and
                    // i=1 gives 240°.
                    double angle = ((i + 1) * 2 * Math.PI) / paramResult.SatelliteGearCount;
                    // cos(π/2 − θ) equals sin θ, so the horizontal offset is a·sin θ. For θ=120°
                    // and a=60 that is ≈ 51.96.
                    singleSatellitGearPair.Parameters.GearHorizontalOffset.Set(Math.Cos((Math.PI / 2) - angle) * paramResult.CenterDistance);
                    // sin(π/2 − θ) equals cos θ, so the offset is a·cos θ − a. For θ=120° and a=60
                    // that is −30 − 60 = −90.
                    singleSatellitGearPair.Parameters.GearVerticalOffset.Set(Math.Sin((Math.PI / 2) - angle) * paramResult.CenterDistance - paramResult.CenterDistance);

                    // In degrees, the satellite is turned by its position angle plus that angle
                    // divided by the achieved sun ratio, so its teeth stay in mesh with the sun.
                    // For θ=120° and a ratio of 2 this gives 60 + 120 = 180°.
                    singleSatellitGearPair.Parameters.GearRotation.Set((angle / KoefPi) / paramResult.SunPinionTransmissionRatio + (angle / KoefPi));
                }
            }
        }
        #endregion Public methods

        #region Private methods

    /// <summary>
    /// Поиск номера минимального отклонения в заданном коэффициенте
    /// </summary>
    /// <param name="different">Список отклонений рассчитанного коэффициента от заданного значения</param>
    /// <returns>Значение номера минимального отклонения</returns>
        public static int FindMinDifferentNumber(List<double> different)
        {
            // Returns the index of the first smallest element; because the comparison is strict,
            // later equal values do not replace it. For example, [0.3, 0.1, 0.1] gives 1.
            int minValue = 0;

            // An empty list throws ArgumentOutOfRangeException here. The only caller passes the
            // full list of 2001 deviations.
            double different0 = different[0];

            for (int i = 1; i < different.Count; i++)
            {
                if (different[i] < different0)
                {
                    different0 = different[i];
                    minValue = i;
                }
            }

            return minValue;
        }

        /// <summary>
        /// Поиск минимального значения заданного коэффициента
        /// </summary>
        /// <param name="ratio">Список значений заданного коэффициента</param>
        /// <returns>Значение минимального коэффициента</returns>
        public static double FindMinValue(List<double[]> ratio)
        {
            // Entry [0] is the deviation that is compared and [1] is the ratio that is returned.
            // An empty list throws ArgumentOutOfRangeException, which the caller avoids by
            // checking Count first.
            double value0 = ratio.ElementAt(0)[0];

            double value = ratio.ElementAt(0)[1];

            for (int i = 1; i < ratio.Count; i++)
            {
                // Strict comparison keeps the earliest entry among equal deviations. For example,
                // [[0.02, 1.5], [0.01, 2.0], [0.01, 2.5]] returns 2.0. Samples are added in sweep
                // order, so ties favour the smaller ratio in the rising sweep and the larger one
                // in the falling crown sweep.
                if (ratio.ElementAt(i)[0] < value0)
                {
                    value0 = ratio.ElementAt(i)[0];
                    value = ratio.ElementAt(i)[1];
                }
            }

            return value;
        }

        #endregion Private methods
    }
}
