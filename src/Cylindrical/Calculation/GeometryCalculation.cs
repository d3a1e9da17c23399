/*
 * Computes the full geometry of a cylindrical gear pair in one pass. The private constructor
 * copies the pair's parameters and options from a CalculationInput, then runs a fixed chain of
 * calculation steps. Each step stores its result in a readonly field and passes it on as input to
 * later steps. The static Calculate builds an instance and calls MapParameters to produce the
 * GearData result. Only afterwards does it check the main inputs, replacing the result message
 * when a center distance, teeth number or depth is not positive. The second Calculate overload
 * first wraps a gear pair, options and offset settings into a CalculationInput.
 */
using System;
using TFlex.Gears.Plugin;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal partial class GeometryCalculation
    {
        /// <summary>
        /// Middle Tolerance Ranges
        /// </summary>
        private readonly MiddleToleranceRanges _middleToleranceRanges;

        /// <summary>
        /// Nominal Offsets
        /// </summary>
        private readonly NominalOffsets _nominalOffsets;

        /// <summary>
        /// Taken from the calculation input once, in the constructor; Data below is read from its
        /// Parameters.
        /// </summary>
        private TFlex.Gears.Plugin.GearPair GearPair { get; set; }

        /// <summary>
        /// Read from the same GearPair.Parameters that CheckInput examines; gearingType and both
        /// manufacturing types are copied from it at construction.
        /// </summary>
        private TFlex.Gears.Plugin.DialogData Data { get; set; }

        /// <summary>
        /// Copied from the calculation input at construction, alongside OffsetOptimisation.
        /// </summary>
        private TFlex.Gears.Plugin.CalculationOptions CalcOptions { get; set; }

        private TFlex.Gears.Plugin.OffsetOptimisation OffsetOptimisation { get; set; }

        /// <summary>
        /// Degrees-to-radians factor: for example, 30 degrees times KoefPi gives about 0.5236
        /// radians.
        /// </summary>
        private const double KoefPi = Math.PI / 180;

        /// <summary>
        /// тип зацепления
        /// </summary>
        private readonly Gears.GeneralUtils.Type gearingType;

        /// <summary>
        /// ступень точности шестерни
        /// </summary>
        private readonly Plugin.GearManufacturingType gearManufacturingTypePinion;

        /// <summary>
        /// ступень точности колеса
        /// </summary>
        private readonly Plugin.GearManufacturingType gearManufacturingTypeGear;

        /// <summary>
        /// Данные о геометрии изделия
        /// </summary>
        private readonly EstimatedParameters estimatedParameters;

        /// <summary>
        /// Модельные данные
        /// </summary>
        private readonly TypeModelData typeModelData;

        /// <summary>
        /// Диаметры
        /// </summary>
        private readonly Diameters diameters;

        /// <summary>
        ///  Параметры Колеса\Шестерни
        /// </summary>
        private readonly ProfileRotationAngle profileRotationAngle;

        /// <summary>
        /// Параметры заточки инструмента
        /// </summary>
        private readonly CutterParameters сutterParameters;

        /// <summary>
        /// Параметры зацепления
        /// </summary>
        private readonly GearingParameters gearingParameter;

        /// <summary>
        /// Параметры колес
        /// </summary>
        private readonly ExternalInternalDiameters externalInternalDiameters;

        /// <summary>
        /// Параметры зуба
        /// </summary>
        private readonly ToothParameters toothParameters;

        /// <summary>
        /// Исходные данные для шестерни и колеса, при расчете по методу Тороидный.
        /// </summary>
        private readonly ThrohoidInputData throhoidInputData;

        /// <summary>
        /// Исходные данные для шестерни и колеса, при расчете по методу Эвольвентный.
        /// </summary>
        private readonly EvolInputData evolInputData;

        /// <summary>
        /// Предельная высота
        /// </summary>
        private readonly DomainDefinition domainDefinition;

        /// <summary>
        /// Данные о критических сечениях
        /// </summary>
        private readonly GearingBorders gearingBorders;

        /// <summary>
        /// Данные о фасках
        /// </summary>
        private readonly GearsChamfers gearsChamfers;

        /// <summary>
        /// Built once the gearing borders and profile rotation angle exist. Later it feeds the
        /// nominal general parameters, diagnostics, intersection check, strength and 3D steps.
        /// </summary>
        private readonly OutParameters outParameters;

        /// <summary>
        /// Derived from the domain definition and trochoid input data; read later by the
        /// diagnostics and strength steps.
        /// </summary>
        private readonly MinimumThrohoid minimumThrohoid;

        /// <summary>
        /// Диагностика параметров колес
        /// </summary>
        private readonly ParametersDiagnostic parametersDiagnostic;

        /// <summary>
        /// Вычисление наличия врезания и интерференции
        /// </summary>
        private readonly CheckIntersections checkIntersections;

        /// <summary>
        /// Входные параметры для расчета прочности
        /// </summary>
        private readonly InputParameresStrength inputParameresStrength;

        /// <summary>
        /// Расчет силовых характеристик
        /// </summary>
        private readonly PowerCharacteristics powerCharacteristics;

        /// <summary>
        /// Прочностной расчет
        /// </summary>
        private readonly Strength strength;

        /// <summary>
        /// Входные параметры для расчета ISO по прочности
        /// </summary>
        private readonly IsoParametersForStrengthCal isoGeometricParametersForStrengthCal;

        /// <summary>
        /// Входные данные для пользователя ИСО
        /// </summary>
        private readonly IsoDeviationsParametersUserInput isoDeviationsParametersUserInput;

        /// <summary>
        /// Отклоенения
        /// </summary>
        private readonly IsoSizeDeviationsControl isoSizeDeviationsControl;

        /// <summary>
        /// Входные данные по точности DIN
        /// </summary>
        private readonly DinParametersForAccuracyCal dinGeometricParametersForAccuracyCal;

        /// <summary>
        /// Calculation of nominal general parameters (ISO)
        /// </summary>
        private readonly NominalGeneralParameters nominalGeneralParameters;

        /// <summary>
        /// Расчетные параметры
        /// </summary>
        private readonly InformationParameters informationParameters;

        /// <summary>
        /// Входные данные для шеврона
        /// </summary>
        private readonly ChevronParameters chevronParameters;

        /// <summary>
        /// Параметры для ГОСТ условного обозначения
        /// </summary>
        private readonly GostSymbolDrawing gostSymbolDrawing;

        /// <summary>
        /// Входные данные для построчения 3д
        /// </summary>
        private readonly GeometricOutParametrs3D geometricOutParametrs3D;

        /// <summary>
        /// Флаг для определения второго расчета для двухступенчатых редукторов
        /// </summary>
        private bool _isSecondCalculation;



        /// <summary>
        /// Private, so it is reached through the static Calculate here. Every readonly result field
        /// is assigned exactly once, in dependency order. Each step takes earlier results as
        /// arguments, so moving a call above one it depends on would hand it a field that has not
        /// been assigned yet.
        /// </summary>
        private GeometryCalculation(Plugin.CalculationInput calculationInput)
        {
            // Input values are copied first because the steps below rely on them, starting with
            // CalculateEstimatedParameters, which takes no arguments.
            GearPair = calculationInput.GearPair;
            Data = GearPair.Parameters;
            CalcOptions = calculationInput.CalculationOptions;
            OffsetOptimisation = calculationInput.OffsetOptimisation;
            _middleToleranceRanges = calculationInput.MiddleToleranceRanges;
            _nominalOffsets = calculationInput.NominalOffsets;
            _isSecondCalculation = calculationInput.IsSecondCalculation;

            // Gearing type and the manufacturing type of each wheel are reused by several steps,
            // including domain definition, output parameters and 3D data.
            gearingType = Data.Type;
            gearManufacturingTypePinion = Data.GearManufacturingType;
            gearManufacturingTypeGear = Data.GearManufacturingTypeGear;

            // Root of the chain: every later step receives estimatedParameters either directly or
            // through results built from it.
            estimatedParameters = CalculateEstimatedParameters();

            typeModelData = CalculateTypeModelData(estimatedParameters);
           
            diameters = CalculateDiameters(estimatedParameters, typeModelData);
           
            profileRotationAngle = CalculateRotationAngle(estimatedParameters, diameters, gearingType, typeModelData);
            
            сutterParameters = CalculateCutterParameters(estimatedParameters, typeModelData);
            
            gearingParameter = CalculateGearingParameters(estimatedParameters, typeModelData, diameters);
            
            // Needs both the cutter parameters and the gearing parameters, so it must follow the
            // two calls above; tooth parameters then build on its result.
            externalInternalDiameters = CalculateExtIntDiameters(typeModelData, diameters, сutterParameters,
                gearingParameter, estimatedParameters);
            
            toothParameters = CalculateToothParameters(estimatedParameters, typeModelData, diameters, сutterParameters,
                externalInternalDiameters, gearingParameter);
            
            // The trochoid and involute input sets both depend on tooth parameters. Next, the
            // domain definition merges them together with the manufacturing type of each wheel.
            throhoidInputData = CalculatePTIData(estimatedParameters, diameters, сutterParameters,
                externalInternalDiameters,
                toothParameters);
            evolInputData = CalculateEIData(estimatedParameters, diameters, toothParameters, externalInternalDiameters,
                typeModelData);
            
            domainDefinition = CalculateDomainDefinition(gearManufacturingTypePinion, gearManufacturingTypeGear,
                throhoidInputData,
                evolInputData, gearingType);
            
            // Gearing borders rely on the domain definition. Later they are reused by output
            // parameters, nominal parameters, power characteristics, strength and both ISO
            // deviation steps.
            gearingBorders = CalculateGearingBorders(typeModelData, gearingParameter, externalInternalDiameters, 
                domainDefinition, estimatedParameters, diameters, toothParameters);
            
            // Chamfers are computed from the external and internal diameters. They are later
            // reused by diagnostics, the GOST symbol and the 3D data.
            gearsChamfers = CalculateGearsChamfers(externalInternalDiameters, typeModelData, gearingType);
            
            chevronParameters = this.Calculate(estimatedParameters, typeModelData, externalInternalDiameters);
            
           outParameters = CalculateOutParameters(externalInternalDiameters, domainDefinition, gearingType, evolInputData,
            throhoidInputData, gearManufacturingTypePinion, gearManufacturingTypeGear, gearingParameter,
            gearingBorders, diameters, typeModelData, estimatedParameters, profileRotationAngle);
            
            // Must come after CalculateOutParameters because it takes outParameters as input.
            nominalGeneralParameters = this.Calculate(estimatedParameters, typeModelData, diameters,
                externalInternalDiameters, toothParameters,
                gearingBorders, outParameters);
            
            informationParameters = CylindricalInformationParametersCalc(estimatedParameters, typeModelData);
            
            minimumThrohoid = DefineMinimumThrohoid(gearManufacturingTypePinion, gearManufacturingTypeGear,
                throhoidInputData,
                gearingType, domainDefinition);
            
           // Diagnostics consume most earlier results, including the nominal general parameters
           // and the minimum trochoid, so this call has to follow both of them.
           parametersDiagnostic = CalculateParametersDiagnostic(estimatedParameters, gearingType, diameters, externalInternalDiameters,
           gearingParameter, gearingBorders, evolInputData, throhoidInputData, gearManufacturingTypePinion, gearManufacturingTypeGear,
           domainDefinition, gearsChamfers, typeModelData, chevronParameters, nominalGeneralParameters, minimumThrohoid, outParameters, profileRotationAngle);
            
            checkIntersections = CalculateCheckIntersection(externalInternalDiameters, domainDefinition, gearingType, evolInputData,
            throhoidInputData, gearManufacturingTypePinion, gearManufacturingTypeGear, gearingParameter, gearingBorders, diameters, typeModelData, estimatedParameters, outParameters, toothParameters);
            
            // Strength input is derived from diameters alone and is consumed by CalculateStrength
            // below.
            inputParameresStrength = CalculateIPS(diameters);
            
            powerCharacteristics = CalculetaePC(typeModelData, diameters, gearingBorders);
            
            // Strength needs the strength input and power characteristics computed just above,
            // plus the minimum trochoid.
            strength = CalculateStrength(gearingBorders, inputParameresStrength, profileRotationAngle, diameters,
            typeModelData, estimatedParameters, evolInputData, gearingType, externalInternalDiameters, outParameters,
            gearingParameter, domainDefinition, powerCharacteristics, minimumThrohoid);
            
            isoGeometricParametersForStrengthCal = CalculateIsoGeometricParametersForStrength(estimatedParameters,
            externalInternalDiameters, typeModelData);
            
            // Default ISO deviation input is built first because the deviation control on the next
            // call reads it.
            isoDeviationsParametersUserInput = CalculateDefaultValue(estimatedParameters, typeModelData, diameters,
               externalInternalDiameters, domainDefinition, gearingBorders);
            
            isoSizeDeviationsControl = CalculateIsoSizeDeviationsControl(estimatedParameters, typeModelData,
            diameters,
            gearingBorders, isoDeviationsParametersUserInput);
            
            dinGeometricParametersForAccuracyCal = this.Calculation(typeModelData);
            
            // Uses the chamfer data, so it must stay after CalculateGearsChamfers.
            gostSymbolDrawing = CalculateGostSymbolDrawing(typeModelData, externalInternalDiameters, gearsChamfers);
            
            // Last step; gathers the geometry, chamfers, chevron and output parameters used for 3D
            // building.
            geometricOutParametrs3D = CalculateGeometricOutParametrs3D(gearingType, gearManufacturingTypePinion,
            gearManufacturingTypeGear, estimatedParameters, typeModelData, diameters, profileRotationAngle,
            externalInternalDiameters, gearingParameter, evolInputData, throhoidInputData, gearsChamfers, chevronParameters, outParameters);
        }

        /// <summary>
        /// Главный метод, запускает и рассчитывает заданный комплекс формул
        /// </summary>
        /// <param name="input">входной параметр расчета</param>
        /// <returns> Рассчитанный комплекс формул </returns>
        public static Plugin.GearData Calculate(TFlex.Gears.Plugin.CalculationInput input)
        {
            // Construction runs the whole chain of steps before any input check takes place.
            var calculation = new GeometryCalculation(input);
            var returnVal = calculation.MapParameters();
            // CheckInput is evaluated after mapping, so its verdict only changes the message, not
            // the computed values.
            if (CheckInput(input) == false)
            {
                // Overwrites whatever message MapParameters set; the rest of the returned data
                // stays as mapped.
                returnVal.ResultMessage = TFlex.Gears.Plugin.ResultMessage.InvalidMainInputParameters;
            }
            return returnVal;
        }

        /// <summary>
        /// Проверяет корректность входных данных
        /// </summary>
        /// <param name="input">Входные данные</param>
        /// <returns>True - если данные корректны False - если данные не корректны</returns>
        private static bool CheckInput(TFlex.Gears.Plugin.CalculationInput input)
        {
            bool returnVal = true;
            // Reads the same parameters object the constructor stored in Data.
            var data = input.GearPair.Parameters;
            // All five values must be strictly positive. For example, a GearDepth of 0 or a
            // CenterDistance of -5 makes the method return false.
            if (data.CenterDistance <= 0 || data.PinionTeethNumber <= 0 || data.GearTeethNumber <= 0 ||
                data.PinionDepth <= 0 || data.GearDepth <= 0)
            {
                returnVal = false;
            }
            return returnVal;
        }

        /// <summary>
        /// Главный метод, запускает и рассчитывает заданный комплекс формул
        /// </summary>
        /// <param name="gearPair">пара рассчитываемых колес</param>
        /// <param name="options">параметры</param>
        /// <param name="offsetOptimisation">параметры коррекции</param>
        /// <returns>Данные</returns>
        public static Plugin.GearData Calculate(Plugin.GearPair gearPair, Plugin.CalculationOptions options,
            Plugin.OffsetOptimisation offsetOptimisation)
        {
            // Delegates to the CalculationInput overload, so the same calculation order, check and
            // message handling apply.
            return Calculate(CreateCalculationInput(gearPair, options, offsetOptimisation));
        }

        /// <summary>
        /// Sets only the gear pair, options and offset optimisation. MiddleToleranceRanges,
        /// NominalOffsets and IsSecondCalculation are not assigned here, so they keep whatever
        /// CalculationInput gives them by default, and the constructor copies those values.
        /// </summary>
        public static Plugin.CalculationInput CreateCalculationInput(Plugin.GearPair gearPair, Plugin.CalculationOptions options,
            Plugin.OffsetOptimisation offsetOptimisation)
        {
            return new Plugin.CalculationInput()
            {
                GearPair = gearPair,
                CalculationOptions = options,
                OffsetOptimisation = offsetOptimisation
            };
        }
    }
}
