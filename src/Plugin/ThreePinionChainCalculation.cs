/*
 * Searches standard modules for a two-stage external gear train and fills the two GearPair objects
 * of the chosen result. Pair 1 meshes the pinion with the first gear, and pair 2 meshes the first
 * gear with the second gear. CalculateParam picks either the single user module or one of the
 * series held by the StandardValuesLoader. It runs CalcResult on each module in parallel and keeps
 * only the non-null results. CalcResult sets up both pairs for the chain's model type, solves them
 * with the geometry library, runs a set of rejection checks and returns a filled copy of the
 * source chain. FillGearPairs later writes such a stored chain back into two pairs, including
 * where the second gear sits and how far it is rotated.
 */
#region Using directives
using System.Collections.Generic;
using System;
using System.Linq;
using TFlex.Gears.Cylindrical.Calculation;
#endregion

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds only the module loader. CalcResult is static and creates its own pairs, calculators
    /// and options on every call, so the parallel query in CalculateParam gives each module its own
    /// objects.
    /// </summary>
    internal class ThreePinionChainCalculation
    {
        /// <summary>
        /// Degrees-to-radians factor (π/180). Angles are multiplied by it before Math.Sin or
        /// Math.Cos and divided by it to go back to degrees. It is also passed to
        /// EstimatedParametersCalculation.Calculate.
        /// </summary>
        private const double KoefPi = 0.017453292519943295;
        /// <summary>
        /// Source of the standard module series used when the module is not fixed by the user. The
        /// constructor sets it once, and after that it is only read.
        /// </summary>
        private StandardValuesLoader standardValuesLoader;
        public ThreePinionChainCalculation(StandardValuesLoader standardValuesLoader)
        {
            this.standardValuesLoader = standardValuesLoader;
        }
        /// <summary>
        /// Returns one candidate chain for each module that passes every check in CalcResult. The
        /// list may be empty, and when a fixed user module is used it holds at most one element.
        /// buildVersion is passed unchanged to each CalcResult call.
        /// </summary>
        public IEnumerable<ThreePinionChain> CalculateParam(ThreePinionChain sourceChain, CylindricalBuildVersion buildVersion)
        {
            // Stays empty if ModuleStandard matches none of the three cases below. The method then
            // returns an empty list without calling CalcResult.
            IEnumerable<double> modules = Enumerable.Empty<double>();
            // Only the chain's Parameters are read here. Each parallel CalcResult call reads the
            // same source chain and builds its result in a new object.
            ThreePinionChainParameters input = sourceChain.Parameters;
            // Only the TwoTeethNumber model with UserModule set to Using fixes the module to
            // InputModule. Every other combination tries the whole standard series and lets
            // CalcResult reject the modules that do not fit.
            if (input.ThreePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber && input.UserModule == UserModuleInTwoTeethNumberModel.Using)
            {
                modules = new double[] { input.InputModule };
            }
            else
            {
                switch (input.ModuleStandard)
                {
                    case ModuleStandard.Gost9563_60:
                        modules = standardValuesLoader.ModulesGost9563;
                        break;
                    case ModuleStandard.ISO54_96:
                        modules = standardValuesLoader.ModulesISO54;
                        break;
                    case ModuleStandard.DIN780:
                        modules = standardValuesLoader.ModulesDIN780;
                        break;
                }
            }
            // Null results are rejected modules. AsParallel without ordering may return candidates
            // in a different order from the module series. ToList forces the query to run, so
            // every CalcResult call has finished before the method returns.
            return modules.AsParallel().Select(currentModule => CalcResult(currentModule, sourceChain, buildVersion)).Where(res => res != null).ToList();
        }
        /// <summary>
        /// Builds and tests the solution for one module. Returns a new ThreePinionChain copied from
        /// chain and filled with the computed values, or null when any check fails. The code here
        /// reads chain.Parameters and does not write to them.
        /// </summary>
        public static ThreePinionChain CalcResult(double module, ThreePinionChain chain, CylindricalBuildVersion buildVersion)
        {
            //Вычисляем параметры пары 3-ступенчатого цепного колеса из сгенерированного модуля
            bool isConverted = buildVersion == CylindricalBuildVersion.Version1;
            // isConverted, which is true for a Version1 build, decides below whether both pairs
            // are marked Version1. It also selects the formula for the second gear's correction
            // angle and whether the extra offset and rotation are taken from pair 1.
            ThreePinionChainParameters input = chain.Parameters;
            // Copies of the inputs, so that both pairs receive identical contour, tooth and
            // standard settings below.
            AngleType angleType = input.AngleType;      //Тип угла
            double boundaryToothDepthCoefficient = (double)input.ContourInput.BoundaryToothDepthCoefficient;  //Коэффициент высоты зуба граничного контура
            double filletRadius = (double)input.ContourInput.FilletRadius;  //Радиус закругления
            double pressureAngle = (double)input.ContourInput.PressureAngle;    //угол профиля исходной рейки
            double radialBacklashCoefficient = (double)input.ContourInput.RadialBacklashCoefficient;    //Радиальный зазор
            double hfCoefficient = (double)input.ContourInput.HfCoefficient;    //Коэффициент высоты зуба
            ContourStandard contourStandard = input.ContourStandard;    //Стандарт зацепления
            GeometricCalculationStandard geometricCalculationStandard = input.GeometricCalculationStandard;  //Метод расчета геометрии
            double toothLeaningAngle = input.ToothLeaningAngle;     //Угол наклона зуба β
            ControlIntersectionParamer intersectionControl = input.ControlIntersectionParamer;  //Контроль пересечения зубьев
            double generalRatio = input.GeneralRatio;   //Общее передаточное отношение
            double firstRatio = input.FirstRatio;       //Первое передаточное отношение
            double secondRatio = input.SecondRatio;     //Второе передаточное отношение
            double skewAngle = input.SkewAngle;         //Угол перекоса
            IncludeNonToleranceSolution includeNonToleranceSolution = input.IncludeNonToleranceSolution;        //Включить решение за пределом погрешности передаточного отношения
            // Minimum general contact coefficient. Each of the two solved pairs must reach it, or
            // the module is rejected.
            double limitGeneralOverlopCoefficient = input.LimitGeneralOverlopCoefficient;       //Предельное значение общего коэффициента перекрытия
            double firstCenterDistance = input.FirstCenterDistance;     //Первое межосевое расстояние аw
            double secondCenterDistance = input.SecondCenterDistance;   //Второе межосевое расстояние аw
            ThreePinionChainTypeModel threePinionChainType = input.ThreePinionChainType;    //Проверка модели 3-ступенчатой цепной передачи
            // The same tolerance is used for the overall-ratio search of TwoCentralDistance and
            // for the single-stage ratio checks of the two mixed models.
            double toleranceGeneralRatio = input.ToleranceGeneralRatio; //Допуск для решения за пределом погрешности передаточного отношения
            double workingDepth = input.WorkingDepth;                   //Рабочая глубина
            // One working depth serves all three wheels unless per-object depths are active. The
            // first gear's depth is used twice: as pair 1's gear depth and as pair 2's pinion
            // depth.
            double pinionDepth = workingDepth, firstGearDepth = workingDepth, secondGearDepth = workingDepth;
            if (input.UserDepthForEachObj == UserDepthForEachObj.Active)
            {
                pinionDepth = input.WorkingDepthPinion;
                firstGearDepth = input.WorkingDepthFirstGear;
                secondGearDepth = input.WorkingDepthSecondGear;
            }
            bool centerGearDepth = input.CenterGearDepth;               //Смещение зубчатых колес к центру передачи
            bool isValidModule = true;
            // Module range per contour standard: Gost13755 accepts only modules of 1.0 and above,
            // and Gost9587 only modules below 1.0. For example, module 0.8 under Gost13755 is
            // invalid. An invalid module skips the design calculation, but the geometry is still
            // computed and generalTest then rejects it.
            if (input.ContourStandard == ContourStandard.Gost13755 && module < 1.0)
            {
                isValidModule = false;                                  //Булевое условие на правильность введенного модуля
            }
            if (input.ContourStandard == ContourStandard.Gost9587 && module >= 1.0)
            {
                isValidModule = false;
            }
            // The first gear is shared by both pairs. For that reason, pair 2's pinion teeth and
            // offset are copied from pair 1's gear, or pair 1's gear values from pair 2's pinion,
            // depending on the model.
            GearPair pair = new GearPair();                             //Первая зубчатая пара
            GearPair pair2 = new GearPair();                            //Вторая зубчатая пара
            //Установка версии сборки в обеих парах
            if (isConverted)
            {
                // Set before any Calculate call below, so every calculation of these two pairs
                // sees Version1.
                pair.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
                pair2.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            }
            //Переменные для булевой проверки
            bool generalTest;   //Переменная для общеё проверки выбранного решения
            bool useTestForTeeth;//Использовать ли булевую проверку для числа зубьев
            bool useTestForOverlop;//Использовать ли булевую проверку для общего коэффициента перекрытия
            bool checkCenterGearDistanse;//Проверка межосевого расстояния второй зубчатой пары
            // rundTest and userModuleTest start as false because only some model branches assign
            // them. The other five flags are assigned on every path once the geometry is
            // calculated.
            bool rundTest = false;      //Проверка допуска передаточного отношения
            bool overlopCoefficientTest;//Проверка предельного общего коэффициента перекрытия
            bool userModuleTest = false;//Проверка совпадения модуля с введенным
            //Параметры используемые в последующих вычислениях
            GearData geometryData1 = new GearData();  //Первая водомая пара
            GearData geometryData2 = new GearData();  //Вторая ведомая пара
            EstimatedParametersCalculation estimatedCalc = new EstimatedParametersCalculation();
            TypeModelDataCalculation typeModelData = new TypeModelDataCalculation();
            TypeModelDataCalculation typeModelData2 = new TypeModelDataCalculation();
            EstimatedParameters preCalcData = new EstimatedParameters();
            TypeModelData typeModelDataResult1 = new TypeModelData();
            TypeModelData typeModelDataResult2 = new TypeModelData();
            // Offset optimisation is turned off. This one instance is passed to every
            // TypeModelData and geometry calculation in this method.
            OffsetOptimisation off = new OffsetOptimisation();    //Оптимизация смещений
            off.ComputeOffset = false;
            // Plots are not computed. The same options are used for both geometry calculations and
            // for the Version1 recalculation of pair 1.
            CalculationOptions calculationOptions = new CalculationOptions();//Вычисление графиков
            calculationOptions.ComputePlots = false;
            //Установка входных параметров для зубчатых колес
            //Первая передача
            pair.Parameters.AngleType = angleType;  //Угол наклона
            pair.Parameters.ChevronInput.HasChevron = input.HasChevron;
            pair.Parameters.ChevronInput.Pinion.GrooveDepth.Set(input.GrooveDepth);
            pair.Parameters.ChevronInput.Gear.GrooveDepth.Set(input.GrooveDepth);
            pair.Parameters.ToothLeaningAngle.Set(toothLeaningAngle);   //Угол наклона зуба β
            pair.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(boundaryToothDepthCoefficient);
            pair.Parameters.ContourInput.FilletRadius.Set(filletRadius);
            pair.Parameters.ContourInput.PressureAngle.Set(pressureAngle);
            pair.Parameters.ContourInput.RadialBacklashCoefficient.Set(radialBacklashCoefficient);
            pair.Parameters.ContourInput.HfCoefficient.Set(hfCoefficient);
            pair.Parameters.ContourStandard = contourStandard;                      //Стандарт выбора
            pair.Parameters.GeometricCalculationStandard = geometricCalculationStandard;      //Стандарт расчета геометрии
            // Pair 1 uses the first gear's depth for its gear and the pinion depth for its pinion.
            pair.Parameters.GearDepth.Set(firstGearDepth);     //Рабочая глубина
            pair.Parameters.PinionDepth.Set(pinionDepth);       //Рабочая глубина
            pair.Parameters.СenterGearDepth = centerGearDepth;  //Смещение к центру
            pair.Parameters.ModuleStandard = input.ModuleStandard;  //Стандарт модуля
            pair.Parameters.Module.Set(module);  //Модуль механизма
            // Both pairs are external meshes with a milling cutter set for pinion and gear alike.
            // Pair 2 receives the same settings below.
            pair.Parameters.Type = TFlex.Gears.GeneralUtils.Type.External;  //Тип зацепления
            pair.Parameters.GearManufacturingType = GearManufacturingType.MillingCutter;
            pair.Parameters.GearManufacturingTypeGear = GearManufacturingType.MillingCutter;
            //Вторая передача
            pair2.Parameters.AngleType = angleType;  //Угол наклона
            pair2.Parameters.ChevronInput.HasChevron = input.HasChevron;
            pair2.Parameters.ChevronInput.Pinion.GrooveDepth.Set(input.GrooveDepth);
            pair2.Parameters.ChevronInput.Gear.GrooveDepth.Set(input.GrooveDepth);
            pair2.Parameters.ToothLeaningAngle.Set(toothLeaningAngle);   //Угол наклона зуба β
            pair2.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(boundaryToothDepthCoefficient);
            pair2.Parameters.ContourInput.FilletRadius.Set(filletRadius);
            pair2.Parameters.ContourInput.PressureAngle.Set(pressureAngle);
            pair2.Parameters.ContourInput.RadialBacklashCoefficient.Set(radialBacklashCoefficient);
            pair2.Parameters.ContourInput.HfCoefficient.Set(hfCoefficient);
            pair2.Parameters.ContourStandard = contourStandard;                      //Стандарт выбора
            pair2.Parameters.GeometricCalculationStandard = geometricCalculationStandard;      //Стандарт расчета геометрии
            pair2.Parameters.GearDepth.Set(secondGearDepth);     //Рабочая глубина
            // Pair 2's pinion is the first gear, so it gets firstGearDepth rather than
            // pinionDepth.
            pair2.Parameters.PinionDepth.Set(firstGearDepth);       //Рабочая глубина
            pair2.Parameters.СenterGearDepth = centerGearDepth;  //Смещение к центру
            pair2.Parameters.Type = TFlex.Gears.GeneralUtils.Type.External;  //Тип зацепления
            pair2.Parameters.ModuleStandard = input.ModuleStandard; //Стандарт модуля
            pair2.Parameters.Module.Set(module); //Модуль механизма
            pair2.Parameters.GearManufacturingType = GearManufacturingType.MillingCutter;
            pair2.Parameters.GearManufacturingTypeGear = GearManufacturingType.MillingCutter;
            // Defined is the default for pair 2. The TwoCentralDistance and
            // TeethNumberCetralDistance branches rely on it, since they do not set ShiftModel for
            // pair 2.
            pair2.Parameters.ShiftModel = ShiftModel.Defined;
            //Проверка выбранного типа модели 3-ступенчатой цепной передачи
            if (threePinionChainType == ThreePinionChainTypeModel.TwoCentralDistance)
            {
                // TwoCentralDistance: both pairs are driven by their center distances. Pair 1
                // spreads its shift equally, and its gear ratio is not given here; it is searched
                // later. Pair 2 assigns tooth number and offset to its pinion, and these are
                // filled from pair 1's results during the search.
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;   //Параметр расчета межосевого расстояния
                pair.Parameters.CenterDistance.Set(firstCenterDistance); //Межосевое расстояние шестерни(01) и колеса(02)
                pair.Parameters.ShiftModel = ShiftModel.EquallyDistributed; //Распределенный фактор смещения
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;  //Параметр расчета межосевого расстояния
                pair2.Parameters.CenterDistance.Set(secondCenterDistance); //Межосевое расстояние шестерни(02) и колеса(03)
                pair2.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;  //Смещение на шестерню
                pair2.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;      //Число зубьев на шестерню
            }
            else if (threePinionChainType == ThreePinionChainTypeModel.CentralDistanceTeethNumber)
            {
                // CentralDistanceTeethNumber: pair 1 is driven by the first center distance, with
                // the gear's teeth and offset given. Pair 2 is driven by tooth numbers, and its
                // pinion first copies pair 1's gear values.
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;   //Параметр расчета межосевого расстояния 
                pair.Parameters.CenterDistance.Set(firstCenterDistance); //Межосевое расстояние шестерни(01) и колеса(02)
                pair.Parameters.ShiftModel = ShiftModel.Defined;//Задаваемый фактор смещения
                pair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;  //Смещение на колесо
                pair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;      //Число зубьев на колесо
                pair.Parameters.GearTeethNumber.Set((int)input.FirstGearTeethNumber);  //Число зубьев второй зубчатой пары
                pair.Parameters.OffsetSecondObj.Set(input.FirstGearOffset);  //Смещение в долях модуля
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth; //Числу зубьев шестерни и колеса
                // Copies the values just set on pair 1's gear so that the shared wheel matches.
                // After pair 2 is solved, pair 1's gear is overwritten with pair 2's computed
                // pinion data.
                pair2.Parameters.PinionTeethNumber.Set(pair.Parameters.GearTeethNumber); //Число зубьев шестерни
                pair2.Parameters.OffsetFirstObj.Set((double)pair.Parameters.OffsetSecondObj);   //Смещение в долях модуля
                pair2.Parameters.GearTeethNumber.Set((int)input.SecondGearTeethNumber);  //Число зубьев колеса
                pair2.Parameters.OffsetSecondObj.Set(input.SecondGearOffset); //Смещение в долях модуля
            }
            else if (threePinionChainType == ThreePinionChainTypeModel.TeethNumberCetralDistance)
            {
                // TeethNumberCetralDistance is the mirror of the previous model. Pair 1 is given
                // fully by tooth numbers and offsets. Pair 2 is driven by the second center
                // distance, and its pinion takes pair 1's gear data once pair 1 is solved.
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth;  //Числу зубьев шестерни и колеса
                pair.Parameters.PinionTeethNumber.Set((int)input.PinionTeethNumber);//Число зубьев шестерни
                pair.Parameters.ShiftModel = ShiftModel.Defined;    //Задаваемый фактор смещения
                pair.Parameters.OffsetFirstObj.Set(input.PinionOffset);  //Смещение в долях модуля
                pair.Parameters.OffsetSecondObj.Set(input.FirstGearOffset);  //Смещение в долях модуля
                pair.Parameters.GearTeethNumber.Set((int)input.FirstGearTeethNumber);  //Число зубьев второй зубчатой пары
                pair.Parameters.OffsetSecondObj.Set(input.FirstGearOffset);  //Смещение в долях модуля
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;  //Параметр расчета межосевого расстояния
                pair2.Parameters.CenterDistance.Set(secondCenterDistance); //Межосевое расстояние шестерни(02) и колеса(03)
                pair2.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;  //Смещение на шестерню
                pair2.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;      //Число зубьев на шестерню
            }
            else if (threePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber)
            {
                // TwoTeethNumber: both pairs are given fully by tooth numbers and offsets. Pair
                // 2's pinion reuses pair 1's gear teeth and offset, so the shared wheel is
                // identical in both pairs.
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth;  //Числу зубьев шестерни и колеса
                pair.Parameters.PinionTeethNumber.Set((int)input.PinionTeethNumber);//Число зубьев шестерни
                pair.Parameters.ShiftModel = ShiftModel.Defined;    //Задаваемый фактор смещения
                pair.Parameters.OffsetFirstObj.Set(input.PinionOffset);  //Смещение в долях модуля
                pair.Parameters.OffsetSecondObj.Set(input.FirstGearOffset);  //Смещение в долях модуля
                pair.Parameters.GearTeethNumber.Set((int)input.FirstGearTeethNumber);  //Число зубьев второй зубчатой пары
                pair.Parameters.OffsetSecondObj.Set(input.FirstGearOffset);  //Смещение в долях модуля
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth; //Числу зубьев шестерни и колеса
                pair2.Parameters.ShiftModel = ShiftModel.Defined; //Задаваемый фактор смещения 
                pair2.Parameters.PinionTeethNumber.Set(pair.Parameters.GearTeethNumber); //Число зубьев шестерни
                pair2.Parameters.OffsetFirstObj.Set((double)pair.Parameters.OffsetSecondObj);   //Смещение в долях модуля
                pair2.Parameters.GearTeethNumber.Set((int)input.SecondGearTeethNumber);  //Число зубьев колеса
                pair2.Parameters.OffsetSecondObj.Set(input.SecondGearOffset); //Смещение в долях модуля
            }
            //Расчет проектировочной геометрии
            if (isValidModule)
            {
                // Estimated parameters are computed from pair 1 only. The same result is passed to
                // pair 2's TypeModelData calls as well.
                preCalcData = estimatedCalc.Calculate(pair.Parameters, KoefPi);
                //Подбор для 1 модели
                if (threePinionChainType == ThreePinionChainTypeModel.TwoCentralDistance)
                {
                    // Model 1 search: pair 1's gear ratio is swept. At each value both pairs are
                    // solved, pair 1 first, because pair 2's pinion teeth and offset come from
                    // pair 1's solved gear.
                    List<double> listFactor1 = new List<double>();  //Список для коэффициента смещения
                    List<double> listRatiosDif = new List<double>();//Список разностей передаточных отношений
                    List<double[]> matchRatioList = new List<double[]>();//Список совпадений передаточных отношений
                    int indexMatchRatio = 0;        //Индекс совпадения передаточного отношения
                    double iter = 1.0;
                    double ratiosOfRedactor = generalRatio;
                    // i runs from 0 to 2000, which is 2001 steps, and the ratio is 0.05 +
                    // i·10/2000 = 0.05 + 0.005·i. For example, i = 0 gives 0.05, i = 199 gives
                    // 1.045 and i = 2000 gives 10.05. Each ratio's index in listFactor1 equals i,
                    // and the fallback branch depends on that.
                    for (int i = 0, millimParameter = 2000; i <= millimParameter; i++)
                    {
                        iter = 0.05 + i * 10.0 / millimParameter;
                        listFactor1.Add(iter);
                        pair.Parameters.GearRatio.Set(listFactor1[i]);
                        typeModelDataResult1 = typeModelData.Calculate(pair.Parameters, off, preCalcData);
                        pair2.Parameters.OffsetFirstObj.Set(typeModelDataResult1.OffsetSecondObj);
                        pair2.Parameters.PinionTeethNumber.Set((int)typeModelDataResult1.GearTeethNumber);
                        typeModelDataResult2 = typeModelData2.Calculate(pair2.Parameters, off, preCalcData);
                        // The overall ratio is the product of the two stage ratios. For example,
                        // 2.5 × 4 = 10 against a target of 10 gives a difference of 0. The
                        // difference is stored at index i for every step, whether it is in
                        // tolerance or not.
                        ratiosOfRedactor = typeModelDataResult1.Ratio * typeModelDataResult2.Ratio;
                        listRatiosDif.Add(Math.Abs(ratiosOfRedactor - generalRatio));
                        // Steps within tolerance are stored as {difference, swept ratio} arrays.
                        // FindMinValue later chooses among these arrays, and its result is used
                        // directly as pair 1's gear ratio.
                        if (listRatiosDif[i] <= toleranceGeneralRatio)
                        {
                            double[] buffArr = new double[2];
                            buffArr[0] = listRatiosDif[i];
                            buffArr[1] = iter;
                            matchRatioList.Add(buffArr);
                        }
                        // The decision is taken only on the last step, after all 2001 ratios have
                        // been evaluated. Each of the three branches leaves the loop at that
                        // point.
                        if (i == millimParameter)
                        {
                            // When some steps are in tolerance, pair 1 is solved again at the
                            // chosen ratio. This makes pair 2's pinion data match that ratio
                            // rather than the last swept value, 10.05. Pair 2 is solved again by
                            // the geometry calculation below.
                            if (matchRatioList.Count != 0)
                            {
                                //Поиск минимального отличия от передаточного отношения
                                double valueRat = SingleRowPlanetaryGearCalculation.FindMinValue(matchRatioList);
                                pair.Parameters.GearRatio.Set(valueRat);
                                typeModelDataResult1 = typeModelData.Calculate(pair.Parameters, off, preCalcData);
                                pair2.Parameters.OffsetFirstObj.Set(typeModelDataResult1.OffsetSecondObj);
                                pair2.Parameters.PinionTeethNumber.Set((int)typeModelDataResult1.GearTeethNumber);
                                break;
                            }
                            else if (includeNonToleranceSolution == IncludeNonToleranceSolution.Include)
                            {
                                // No step is in tolerance, but out-of-tolerance solutions are
                                // allowed. FindMinDifferentNumber returns an index into
                                // listRatiosDif, which is used directly on listFactor1 because
                                // both lists grow in step.
                                indexMatchRatio = SingleRowPlanetaryGearCalculation.FindMinDifferentNumber(listRatiosDif);
                                pair.Parameters.GearRatio.Set(listFactor1[indexMatchRatio]);
                                typeModelDataResult1 = typeModelData.Calculate(pair.Parameters, off, preCalcData);
                                pair2.Parameters.OffsetFirstObj.Set(typeModelDataResult1.OffsetSecondObj);
                                pair2.Parameters.PinionTeethNumber.Set((int)typeModelDataResult1.GearTeethNumber);
                                break;
                            }
                            else
                            {
                                // No acceptable ratio was found, so rundTest rejects this module.
                                rundTest = true;
                                break;
                            }
                        }
                    }
                }
                else if (threePinionChainType == ThreePinionChainTypeModel.CentralDistanceTeethNumber)
                {
                    //Для 2 модели расчет геометрии
                    typeModelDataResult2 = typeModelData2.Calculate(pair2.Parameters, off, preCalcData);
                    // Model 2 solves pair 2 first, because pair 2 is given by tooth numbers. Its
                    // pinion's offset and teeth then become pair 1's gear values before pair 1 is
                    // solved from its center distance.
                    pair.Parameters.OffsetSecondObj.Set(typeModelDataResult2.OffsetFirstObj);
                    pair.Parameters.GearTeethNumber.Set((int)typeModelDataResult2.PinionTeethNumber);
                    typeModelDataResult1 = typeModelData.Calculate(pair.Parameters, off, preCalcData);
                    // Stage-1 ratio check: gear teeth over pinion teeth compared with FirstRatio.
                    // For example, 40/20 = 2.0 against a FirstRatio of 2.1 with tolerance 0.05
                    // gives a difference of 0.1, so rundTest becomes true.
                    if (Math.Abs((typeModelDataResult1.GearTeethNumber / typeModelDataResult1.PinionTeethNumber) - firstRatio) <= toleranceGeneralRatio)
                    {
                        rundTest = false;
                    }
                    else
                    {
                        rundTest = true;
                    }
                    // Including out-of-tolerance solutions overrides the ratio check above,
                    // whatever its outcome.
                    if (includeNonToleranceSolution == IncludeNonToleranceSolution.Include)
                    {
                        rundTest = false;
                    }
                }
                else if (threePinionChainType == ThreePinionChainTypeModel.TeethNumberCetralDistance)
                {
                    // Model 3 solves pair 1 first and passes its gear's teeth and offset to pair
                    // 2's pinion. It then solves pair 2 from the second center distance and checks
                    // pair 2's teeth ratio against SecondRatio, for example 54/18 = 3.0.
                    typeModelDataResult1 = typeModelData.Calculate(pair.Parameters, off, preCalcData);
                    pair2.Parameters.OffsetFirstObj.Set(typeModelDataResult1.OffsetSecondObj);
                    pair2.Parameters.PinionTeethNumber.Set((int)typeModelDataResult1.GearTeethNumber);
                    typeModelDataResult2 = typeModelData2.Calculate(pair2.Parameters, off, preCalcData);
                    if (Math.Abs((typeModelDataResult2.GearTeethNumber / typeModelDataResult2.PinionTeethNumber) - secondRatio) <= toleranceGeneralRatio)
                    {
                        rundTest = false;
                    }
                    else
                    {
                        rundTest = true;
                    }
                    if (includeNonToleranceSolution == IncludeNonToleranceSolution.Include)
                    {
                        rundTest = false;
                    }
                }
                else if (threePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber && input.UserModule == UserModuleInTwoTeethNumberModel.NonUsing)
                {
                    // TwoTeethNumber without a fixed user module tries every standard module.
                    // Unless out-of-tolerance solutions are included, only the module equal to
                    // InputModule passes; for example, an InputModule of 2.5 keeps only the 2.5
                    // candidate. With UserModule set to Using, this branch is skipped and the list
                    // holds InputModule alone.
                    if (includeNonToleranceSolution == IncludeNonToleranceSolution.NonInclude && input.InputModule != module)
                    {
                        userModuleTest = true;
                    }
                    else
                    {
                        userModuleTest = false;
                    }
                }
            }
            //Расчет геометрии обеих зубчатых пар
            geometryData1 = GeometryCalculation.Calculate(pair, calculationOptions, off);
            geometryData2 = GeometryCalculation.Calculate(pair2, calculationOptions, off);
            // Lays out the second gear center with pair 1's center distance along the vertical and
            // pair 2's distance turned by the skew angle s. Because cos(90° − s) = sin s, s = 30°
            // and a second distance of 50 give a horizontal part of 25. The vertical part then
            // adds 50·cos 30° ≈ 43.3 to a first distance of 60, giving 103.3.
            double horizontalCenterDistance = Math.Cos((Math.PI / 2) - (skewAngle * KoefPi)) * geometryData2.TypeModelData.CenterDistance;
            double verticalCenterDistance = geometryData1.TypeModelData.CenterDistance + Math.Sin((Math.PI / 2) - (skewAngle * KoefPi)) * geometryData2.TypeModelData.CenterDistance;
            // Direct distance from the pinion axis to the second gear axis; for the example, √(25²
            // + 103.3²) ≈ 106.3. It is stored as GeneralCenterDistance and checked against the
            // outer diameters below.
            double horizontalVerticalHypotenuse = Math.Sqrt(Math.Pow(horizontalCenterDistance, 2) + Math.Pow(verticalCenterDistance, 2));
            //Булевая проверка на правильность выбранного решения
            if ((((geometryData1.ResultMessage == ResultMessage.OK) || (geometryData1.ResultMessage == ResultMessage.UndercutPinion) || (geometryData1.ResultMessage == ResultMessage.UndercutGear)) && ((geometryData2.ResultMessage == ResultMessage.OK) || (geometryData2.ResultMessage == ResultMessage.DiameterCorrected) || (geometryData2.ResultMessage == ResultMessage.UndercutPinion) || (geometryData2.ResultMessage == ResultMessage.UndercutGear))) && (isValidModule))
            {
                // Pair 1 passes with OK or an undercut message. Pair 2 also passes with
                // DiameterCorrected. Any other message, or an invalid module, sets generalTest and
                // rejects the candidate.
                generalTest = false;
            }
            else
            {
                generalTest = true;
            }
            // Requires at least 5 teeth on pair 1's pinion and gear and on pair 2's gear. Pair 2's
            // pinion teeth are not tested here.
            if (geometryData1.TypeModelData.PinionTeethNumber >= 5
                && geometryData1.TypeModelData.GearTeethNumber >= 5  //Требование для первой зубчатой пары
                && geometryData2.TypeModelData.GearTeethNumber >= 5) //Требование для второй зубчатой пары
            {
                useTestForTeeth = false;
            }
            else
            {
                useTestForTeeth = true;
            }
            // Tooth intersections reject the candidate only when control is on and either pair
            // reports one. With NonControl, this flag stays false whatever intersections were
            // found.
            if (intersectionControl == ControlIntersectionParamer.Control && (geometryData1.GearingIntersections.Count == 0 && geometryData2.GearingIntersections.Count == 0))
            {
                useTestForOverlop = false;
            }
            else if (intersectionControl == ControlIntersectionParamer.NonControl)
            {
                useTestForOverlop = false;
            }
            else
            {
                useTestForOverlop = true;
            }
            // Both pairs must reach the limit. For example, with a limit of 1.2, a pair at 1.15
            // rejects the module even when the other pair is at 1.6.
            if (geometryData1.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient
                || geometryData2.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient)
            {
                overlopCoefficientTest = true;
            }
            else
            {
                overlopCoefficientTest = false;
            }
            // The axis distance must be at least half of pair 1's Da1 plus half of pair 2's Da2.
            // For example, Da1 = 44 and Da2 = 164 need at least 22 + 82 = 104, so the 106.3 from
            // above passes.
            if ((horizontalVerticalHypotenuse < ((geometryData1.ExternalInternalDiameters.Da1 / 2) + (geometryData2.ExternalInternalDiameters.Da2 / 2))))
            {
                checkCenterGearDistanse = true;
            }
            else
            {
                checkCenterGearDistanse = false;
            }
            //Запись элемента в список, если выбранное значение подходит
            if (!generalTest && !useTestForOverlop && !useTestForTeeth
                && !checkCenterGearDistanse && !rundTest && !overlopCoefficientTest && !userModuleTest)
            {
                // Reached only when all seven flags are false. The overall ratio is recomputed
                // from the solved stages, so it can differ from the requested GeneralRatio.
                double generalRatioFinally = geometryData1.TypeModelData.Ratio * geometryData2.TypeModelData.Ratio;
                double correctionSecondGearAngle = 0.0;
                if (!isConverted)
                {
                    // The second gear's start correction is derived from pair 1's pinion start
                    // angle and angle to gearing, plus pair 2's pinion start angle, then divided
                    // by pair 2's ratio. FillGearPairs divides the stored value by KoefPi, so it
                    // is kept in radians.
                    correctionSecondGearAngle = (-(-geometryData1.GearingBorders.StartAnglePinion / geometryData1.GearingParameters.Ratio + geometryData1.GearingBorders.AngleToGearing) + geometryData2.GearingBorders.StartAnglePinion) / geometryData2.GearingParameters.Ratio;
                }
                else
                {
                    // Version1: pair 1 is calculated again through the input-based overload. The
                    // last gear model's CorrectedRotationAngle, converted by KoefPi, is negated
                    // and divided by pair 2's ratio.
                    correctionSecondGearAngle = -GeometryCalculation.Calculate(GeometryCalculation.CreateCalculationInput(pair, calculationOptions, off)).GearModelDatas.Last().gearData3D.CorrectedRotationAngle * KoefPi / geometryData2.GearingParameters.Ratio;
                }
                // Extra offset and rotation stay zero for Version1. FillGearPairs uses its own
                // depth formula for that build.
                double additionalGearOffset = 0.0;
                double additionalRotationCorrection = 0.0;
                if (!isConverted)
                {
                    additionalGearOffset = geometryData1.ProfileRotationAngle.GearCorrectedOffsetY;
                    additionalRotationCorrection = -geometryData1.ProfileRotationAngle.GearCorrectedRotationAngle / geometryData2.GearingParameters.Ratio;
                }
                // The result starts as a copy of the source chain with its references applied. Its
                // parameters are then overwritten with this module's solution, so candidates share
                // no parameter object with each other through these lines.
                ThreePinionChain threePinionChain = new ThreePinionChain();
                threePinionChain.Assign(chain);
                threePinionChain.ApplyReferences(chain);
                ThreePinionChainParameters parametersClass = threePinionChain.Parameters;
                parametersClass.Module = module;            //Расчетный модуль
                parametersClass.AngleType = input.AngleType;
                parametersClass.HasChevron = input.HasChevron;
                parametersClass.GrooveDepth = input.GrooveDepth;
                parametersClass.ContourInput = input.ContourInput;
                parametersClass.ContourStandard = input.ContourStandard;
                parametersClass.GeometricCalculationStandard = input.GeometricCalculationStandard;
                parametersClass.WorkingDepth = workingDepth;
                parametersClass.WorkingDepthPinion = pinionDepth;
                parametersClass.WorkingDepthFirstGear = firstGearDepth;
                parametersClass.WorkingDepthSecondGear = secondGearDepth;
                parametersClass.ModuleStandard = input.ModuleStandard;
                parametersClass.ToothLeaningAngle = input.ToothLeaningAngle;
                parametersClass.SkewAngle = skewAngle;
                // These stored values are what FillGearPairs later reads back instead of
                // recomputing: center distances, tooth numbers, offsets, ratios and correction
                // angles.
                parametersClass.GeneralCenterDistance = horizontalVerticalHypotenuse;
                parametersClass.FirstCenterDistance = geometryData1.TypeModelData.CenterDistance;
                parametersClass.SecondCenterDistance = geometryData2.TypeModelData.CenterDistance;
                parametersClass.GeneralRatio = generalRatioFinally;
                parametersClass.FirstRatio = geometryData1.TypeModelData.Ratio;
                parametersClass.SecondRatio = geometryData2.TypeModelData.Ratio;
                // The ratio actually set on pair 1: the searched value for TwoCentralDistance, or
                // pair 1's unchanged GearRatio for the other models. FillGearPairs reapplies it
                // only for TwoCentralDistance.
                parametersClass.FirstRatioInput = (double)pair.Parameters.GearRatio;
                parametersClass.PinionTeethNumber = geometryData1.TypeModelData.PinionTeethNumber;
                parametersClass.FirstGearTeethNumber = geometryData1.TypeModelData.GearTeethNumber;
                parametersClass.SecondGearTeethNumber = geometryData2.TypeModelData.GearTeethNumber;
                parametersClass.PinionOffset = geometryData1.TypeModelData.OffsetFirstObj;
                parametersClass.FirstGearOffset = geometryData1.TypeModelData.OffsetSecondObj;
                parametersClass.SecondGearOffset = geometryData2.TypeModelData.OffsetSecondObj;
                parametersClass.CorrectionSecondGearAngle = correctionSecondGearAngle;
                parametersClass.ThreePinionChainType = threePinionChainType;
                parametersClass.IsChamferEnabled = input.IsChamferEnabled;
                parametersClass.ChamferToothParameters = input.ChamferToothParameters;
                parametersClass.CenterGearDepth = centerGearDepth;
                parametersClass.AdditionalGearCorrectedOffsetY = additionalGearOffset;
                parametersClass.AdditionalRotationCorrection = additionalRotationCorrection;
                //Установка локальных систем координат
                threePinionChain.BindingLcs.SetReference(chain.BindingLcs.Value);
                threePinionChain.BindingObject.SetReference(chain.BindingObject.Value);
                return threePinionChain;
            }
            else
            {
                // null marks a rejected module, and CalculateParam filters it out.
                return null;
            }
        }
        /// <summary>
        /// Copies the shared tooth, contour and chamfer settings from the chain to one pair. The
        /// pinion LCS binds to the chain's LCS and the pinion object to the chain's binding
        /// object, and the gear references are cleared.
        /// </summary>
        private void SetCommonParameters(GearPair pair, ThreePinionChain chain)
        {
            ThreePinionChainParameters parameters = chain.Parameters;
            pair.Parameters.IsMechanism = true;
            pair.PinionLCS.SetReference(chain.BindingLcs.Value);
            pair.PinionObject.SetReference(chain.BindingObject.Value);
            pair.GearLCS.SetReference(null);
            pair.GearObject.SetReference(null);
            pair.Parameters.СenterGearDepth = parameters.CenterGearDepth;
            pair.Parameters.AngleType = parameters.AngleType;
            pair.Parameters.ChevronInput.HasChevron = parameters.HasChevron;
            pair.Parameters.ChevronInput.Pinion.GrooveDepth.Set(parameters.GrooveDepth);
            pair.Parameters.ChevronInput.Gear.GrooveDepth.Set(parameters.GrooveDepth);
            pair.Parameters.ToothLeaningAngle.Set(parameters.ToothLeaningAngle);
            pair.Parameters.ModuleStandard = parameters.ModuleStandard;
            // Module and depths come from the stored chain, that is, from the values a CalcResult
            // candidate wrote.
            pair.Parameters.Module.Set(parameters.Module);
            pair.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set((double)parameters.ContourInput.BoundaryToothDepthCoefficient);
            pair.Parameters.ContourInput.FilletRadius.Set((double)parameters.ContourInput.FilletRadius);
            pair.Parameters.ContourInput.PressureAngle.Set((double)parameters.ContourInput.PressureAngle);
            pair.Parameters.ContourInput.RadialBacklashCoefficient.Set((double)parameters.ContourInput.RadialBacklashCoefficient);
            pair.Parameters.ContourInput.HfCoefficient.Set((double)parameters.ContourInput.HfCoefficient);
            pair.Parameters.ContourStandard = parameters.ContourStandard;
            pair.Parameters.GeometricCalculationStandard = parameters.GeometricCalculationStandard;
            pair.Parameters.Type = TFlex.Gears.GeneralUtils.Type.External;
            pair.Parameters.GearManufacturingType = GearManufacturingType.MillingCutter;
            pair.Parameters.GearManufacturingTypeGear = GearManufacturingType.MillingCutter;
            pair.Parameters.ChamferParameters.Enabled = parameters.IsChamferEnabled;
            // Each chamfer set is assigned from the chain, and its angle and offsets are then set
            // again from the same source values. Pinion and Gear take ChamferToothParameters;
            // PinionRight and GearRight take ChamferToothParametersRight.
            pair.Parameters.ChamferParameters.Pinion.Assign(parameters.ChamferToothParameters);
            pair.Parameters.ChamferParameters.Pinion.Angle.Set((double)parameters.ChamferToothParameters.Angle);
            pair.Parameters.ChamferParameters.Pinion.FirstOffset.Set((double)parameters.ChamferToothParameters.FirstOffset);
            pair.Parameters.ChamferParameters.Pinion.SecondOffset.Set((double)parameters.ChamferToothParameters.SecondOffset);
            pair.Parameters.ChamferParameters.PinionRight.Assign(parameters.ChamferToothParametersRight);
            pair.Parameters.ChamferParameters.PinionRight.Parameters.Angle.Set((double)parameters.ChamferToothParametersRight.Parameters.Angle);
            pair.Parameters.ChamferParameters.PinionRight.Parameters.FirstOffset.Set((double)parameters.ChamferToothParametersRight.Parameters.FirstOffset);
            pair.Parameters.ChamferParameters.PinionRight.Parameters.SecondOffset.Set((double)parameters.ChamferToothParametersRight.Parameters.SecondOffset);
            pair.Parameters.ChamferParameters.Gear.Assign(parameters.ChamferToothParameters);
            pair.Parameters.ChamferParameters.Gear.Angle.Set((double)parameters.ChamferToothParameters.Angle);
            pair.Parameters.ChamferParameters.Gear.FirstOffset.Set((double)parameters.ChamferToothParameters.FirstOffset);
            pair.Parameters.ChamferParameters.Gear.SecondOffset.Set((double)parameters.ChamferToothParameters.SecondOffset);
            pair.Parameters.ChamferParameters.GearRight.Assign(parameters.ChamferToothParametersRight);
            pair.Parameters.ChamferParameters.GearRight.Parameters.Angle.Set((double)parameters.ChamferToothParametersRight.Parameters.Angle);
            pair.Parameters.ChamferParameters.GearRight.Parameters.FirstOffset.Set((double)parameters.ChamferToothParametersRight.Parameters.FirstOffset);
            pair.Parameters.ChamferParameters.GearRight.Parameters.SecondOffset.Set((double)parameters.ChamferToothParametersRight.Parameters.SecondOffset);
        }
        /// <summary>
        /// Writes a stored chain back into its two pairs using the values saved by CalcResult
        /// rather than recomputing them. The steps run in this order: common settings, depths,
        /// model branch, axial offset, helix hand, rotation, then position.
        /// </summary>
        internal void FillGearPairs(ThreePinionChain chain, ThreePinionChainPairs threePinionChainPairs, CylindricalBuildVersion buildVersion)
        {
            // Version1 is decided from the chain's own BuildVersion.
            bool isConverted = chain.BuildVersion == CylindricalBuildVersion.Version1;
            GearPair pair = threePinionChainPairs.First;
            GearPair pair2 = threePinionChainPairs.Second;
            if (isConverted)
            {
                pair.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
                pair2.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            }
            ThreePinionChainParameters parameters = chain.Parameters;
            SetCommonParameters(pair, chain);
            pair.Parameters.GearDepth.Set(parameters.WorkingDepthFirstGear);
            pair.Parameters.PinionDepth.Set(parameters.WorkingDepthPinion);
            // Pair 1's gear keeps zero rotation. Only the second gear is turned, further down.
            pair.Parameters.GearRotation.Set(0.0);
            SetCommonParameters(pair2, chain);
            pair2.Parameters.GearDepth.Set(parameters.WorkingDepthSecondGear);
            pair2.Parameters.PinionDepth.Set(parameters.WorkingDepthFirstGear);
            // Pair 2's 3D build type is Gear. Its pinion has the same teeth and offset as pair 1's
            // gear in every model below.
            pair2.Parameters.BuildType3D = BuildType3D.Gear;
            if (parameters.ThreePinionChainType == ThreePinionChainTypeModel.TwoCentralDistance)
            {
                // TwoCentralDistance: the ratio found by the search in CalcResult is reapplied to
                // pair 1. Pair 2's pinion takes the first gear's stored teeth and offset.
                pair.Parameters.GearRatio.Set(parameters.FirstRatioInput);
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;   //Параметр расчета межосевого расстояния
                pair.Parameters.CenterDistance.Set(parameters.FirstCenterDistance); //Межосевое расстояние шестерни(01) и колеса(02)
                pair.Parameters.ShiftModel = ShiftModel.EquallyDistributed; //Распределенный фактор смещения
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;   //Параметр расчета межосевого расстояния
                pair2.Parameters.CenterDistance.Set(parameters.SecondCenterDistance); //Межосевое расстояние шестерни(02) и колеса(03)
                pair2.Parameters.ShiftModel = ShiftModel.Defined; //Задаваемый фактор смещения
                pair2.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
                pair2.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                pair2.Parameters.PinionTeethNumber.Set((int)parameters.FirstGearTeethNumber);
                pair2.Parameters.OffsetFirstObj.Set(parameters.FirstGearOffset);
            }
            else if (parameters.ThreePinionChainType == ThreePinionChainTypeModel.CentralDistanceTeethNumber)
            {
                // CentralDistanceTeethNumber: pair 1 is given by center distance with the stored
                // gear teeth and offset. Pair 2 is given entirely by stored teeth and offsets.
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;   //Параметр расчета межосевого расстояния
                pair.Parameters.CenterDistance.Set(parameters.FirstCenterDistance); //Межосевое расстояние шестерни(01) и колеса(02)
                pair.Parameters.ShiftModel = ShiftModel.Defined; //Задаваемый фактор смещения
                pair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;
                pair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                pair.Parameters.GearTeethNumber.Set((int)parameters.FirstGearTeethNumber);
                pair.Parameters.OffsetSecondObj.Set(parameters.FirstGearOffset);
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth; //Числу зубьев шестерни и колеса
                pair2.Parameters.PinionTeethNumber.Set((int)parameters.FirstGearTeethNumber);
                pair2.Parameters.GearTeethNumber.Set((int)parameters.SecondGearTeethNumber);
                pair2.Parameters.OffsetFirstObj.Set(parameters.FirstGearOffset);
                pair2.Parameters.OffsetSecondObj.Set(parameters.SecondGearOffset);
            }
            else if (parameters.ThreePinionChainType == ThreePinionChainTypeModel.TeethNumberCetralDistance)
            {
                // TeethNumberCetralDistance: pair 1 is given by stored teeth and offsets. Pair 2
                // is given by the second center distance with its pinion set to the first gear's
                // values.
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth;  //Числу зубьев шестерни и колеса
                pair.Parameters.PinionTeethNumber.Set((int)parameters.PinionTeethNumber);//Число зубьев шестерни
                pair.Parameters.GearTeethNumber.Set((int)parameters.FirstGearTeethNumber);  //Число зубьев второй зубчатой пары
                pair.Parameters.OffsetFirstObj.Set(parameters.PinionOffset);  //Смещение в долях модуля
                pair.Parameters.OffsetSecondObj.Set(parameters.FirstGearOffset);  //Смещение в долях модуля
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.CenterDistance;   //Параметр расчета межосевого расстояния
                pair2.Parameters.CenterDistance.Set(parameters.SecondCenterDistance); //Межосевое расстояние шестерни(02) и колеса(03)
                pair2.Parameters.ShiftModel = ShiftModel.Defined; //Задаваемый фактор смещения
                pair2.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
                pair2.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                pair2.Parameters.PinionTeethNumber.Set((int)parameters.FirstGearTeethNumber);
                pair2.Parameters.OffsetFirstObj.Set(parameters.FirstGearOffset);
            }
            else if (parameters.ThreePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber)
            {
                // TwoTeethNumber: both pairs are given entirely by stored teeth and offsets.
                pair.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth;  //Числу зубьев шестерни и колеса
                pair.Parameters.ShiftModel = ShiftModel.Defined; //Задаваемый фактор смещения
                pair.Parameters.PinionTeethNumber.Set((int)parameters.PinionTeethNumber);//Число зубьев шестерни
                pair.Parameters.GearTeethNumber.Set((int)parameters.FirstGearTeethNumber);  //Число зубьев второй зубчатой пары
                pair.Parameters.OffsetFirstObj.Set(parameters.PinionOffset);  //Смещение в долях модуля
                pair.Parameters.OffsetSecondObj.Set(parameters.FirstGearOffset);  //Смещение в долях модуля
                pair2.Parameters.Model = TFlex.Gears.Plugin.Model.NumberGearTeeth;  //Числу зубьев шестерни и колеса
                pair2.Parameters.ShiftModel = ShiftModel.Defined; //Задаваемый фактор смещения
                pair2.Parameters.PinionTeethNumber.Set((int)parameters.FirstGearTeethNumber);
                pair2.Parameters.GearTeethNumber.Set((int)parameters.SecondGearTeethNumber);
                pair2.Parameters.OffsetFirstObj.Set(parameters.FirstGearOffset);
                pair2.Parameters.OffsetSecondObj.Set(parameters.SecondGearOffset);
            }
            // Non-Version1: the second gear's depth offset is the stored extra offset. With a
            // chevron, half of pair 2's pinion depth is subtracted; for example, an offset of 0
            // and a PinionDepth of 40 give −20.
            if (!isConverted)
            {
                if (pair2.Parameters.ChevronInput.HasChevron)
                {
                    pair2.Parameters.GearDepthOffset.Set(parameters.AdditionalGearCorrectedOffsetY - (pair2.Parameters.PinionDepth.Value / 2));
                }
                else
                {
                    pair2.Parameters.GearDepthOffset.Set(parameters.AdditionalGearCorrectedOffsetY);
                }
            }
            else
            {
                // Version1: 0.5·(pinion − second) − 0.5·(first − second), which reduces to
                // 0.5·(pinion depth − first gear depth). For example, depths of 30, 20 and 10 give
                // 10 − 5 = 5.
                pair2.Parameters.GearDepthOffset.Set((0.5 * (parameters.WorkingDepthPinion - parameters.WorkingDepthSecondGear)) - (0.5 * (parameters.WorkingDepthFirstGear - parameters.WorkingDepthSecondGear)));
            }
            //Смена угла наклона для второй передачи
            if (pair.Parameters.AngleType == AngleType.Left)
            {
                // The second pair always gets the opposite helix hand to pair 1. Any angle type
                // other than Left on pair 1 gives Left here.
                pair2.Parameters.AngleType = AngleType.Right;
            }
            else
            {
                pair2.Parameters.AngleType = AngleType.Left;
            }
            //Установка поворота второго зубчатого колеса
            double skewAngle = parameters.SkewAngle * KoefPi;
            // CalcResult stored the correction in radians; dividing by KoefPi turns it back into
            // degrees.
            double correction = parameters.CorrectionSecondGearAngle / KoefPi;
            // Skew term in degrees: s/SecondRatio + s. For example, s = 30° and a SecondRatio of 2
            // give 15 + 30 = 45°.
            double addValue = skewAngle / KoefPi / parameters.SecondRatio + skewAngle / KoefPi;
            // Total rotation in degrees is correction + skew term + extra correction. With both
            // corrections at zero, the example sets 45°.
            pair2.Parameters.GearRotation.Set(correction + addValue + (parameters.AdditionalRotationCorrection / KoefPi));
            //Установка смещения для второй зубчатой пары
            pair2.Parameters.GearHorizontalOffset.Set(Math.Cos((Math.PI / 2) - skewAngle) * parameters.SecondCenterDistance);
            // Uses the same layout as CalcResult: the horizontal offset is sin
            // s·SecondCenterDistance, and the vertical offset is FirstCenterDistance + cos
            // s·SecondCenterDistance − SecondCenterDistance. With 60, 50 and s = 30°, this gives
            // 25 horizontally and 60 + 43.3 − 50 = 53.3 vertically.
            pair2.Parameters.GearVerticalOffset.Set(parameters.FirstCenterDistance + (Math.Sin((Math.PI / 2) - skewAngle) * parameters.SecondCenterDistance - parameters.SecondCenterDistance));
        }
    }
}
