namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Цикл работы диалога
    /// </summary>
    public enum GearingCreationMode
    {
        /// <summary>
        /// Типовая команда не используется
        /// </summary>
        None,
        /// <summary>
        /// Калкуляция зацепления выполняется с использованием типовой команды зацепления
        /// </summary>
        UsingNativeCommand,
        /// <summary>
        /// Калькуляция зацепления выполняется с использованием calculation сервиса редуктора
        /// </summary>
        Subcommand,
        /// <summary>
        /// Калькуляция зацепления выполняется с использованием calculation сервиса того же плагина, что в калку
        /// </summary>
        OnPluginDetail
    }

    /// <summary>
    /// Режим диалога
    /// </summary>
    internal enum DialogMode
    {
        Geometry,
        Strength
    }

    /// <summary>
    /// Углы профиля исходного контура
    /// </summary>
    public enum PressureAngle
    {
        PA300,
        PA375, 
        PA450,
    }

    /// <summary>
    /// Разделение скругления и фаски по соединению
    /// </summary>
    public enum ChamferRoundingType
    {
        None,
        /// <summary>
        /// Скруглений с заданной толщиной
        /// </summary>
        Rounding,
        /// <summary>
        /// Фаска заданной ширины, определяется условно-вершиной профиля
        /// </summary>
        ChamferByOffsets,
        /// <summary>
        /// Фаска по длине длине и углу
        /// </summary>
        ChamferByLengthAngle
    }

    /// <summary>
    /// Целевой параметр геометрического расчета шлицевого соединения
    /// </summary>
    internal enum SplineGeometryParameters
    {
        /// <summary>
        /// Values start at 1001 and each later member adds one, so ShaftSplineLength is 1003;
        /// inserting a member in the middle renumbers everything after it.
        /// </summary>
        MillingCutterDiameter = 1001,       //Диаметр фрезы
        RotationAngle,                      //Угол поворота
        ShaftSplineLength,                  //Длина шлицевого вала
        HubSplineLength,                    //Длина шлицевой ступицы
        StraightShaftToothTipDiameter,      //Вал с прямобочным профилем зубьев: Диаметр вершин
        StraightShaftToothRootDiameter,     //Вал с прямобочным профилем зубьев: Диаметр впадин
        StraightTeethNumber,                //Число прямобочных зубьев
        StraightShaftTeethWidth,            //Вал с прямобочным профилем зубьев: Ширина зуба
        StraightHubToothTipDiameter,        //Ступица с прямобочным профилем зубьев: Диаметр вершин
        StraightHubToothRootDiameter,       //Ступица с прямобочным профилем зубьев: Диаметр впадин
        StraightHubGrooveWidth,             //Ступица с прямобочным профилем зубьев: Ширина впадины
        StraightRootDiameter,               //Диаметр центрирующей поверхности
        StraightWidth,                      //Ширина центрирующей поверхности
        InvolutePressureAngle,              //Вал/Ступица с эвольвентным профилем зубьев: Угол профиля
        InvoluteTeethNumber,                //Число эвольвентных зубьев  
        InvoluteModule,                     //Модуль эвольвенты
        InvoluteShaftTipDiameter,           //Вал с эвольвентным профилем зубьев: Диаметр вершин
        InvoluteShaftRootDiameter,          //Вал с эвольвентным профилем зубьев: Диаметр впадин
        InvoluteHubTipDiameter,             //Ступица с эвольвентным профилем зубьев: Диаметр вершин
        InvoluteHubRootDiameter,            //Ступица с эвольвентным профилем зубьев: Диаметр впадин
        InvoluteOffset,                     //Смещение при работе фрезой
        SerrationModule,                    //Модуль
        SerrationTeethNumber,               //Число зубьев на полном профиле
        SerrationToothToothThickness,       //Вал с треугольным профилем зубьев: Толщина зуба
        SerrationToothGrooveWidth,          //Ступица с треугольным профилем зубьев: ширина впадин
        SerrationTooth,                     //Размер зуба
        SerrationShaftToothAngle,           //Вал с треугольным профилем зубьев: Угол профиля зубьев
        SerrationShaftTipDiameter,          //Вал с треугольным профилем зубьев: Диаметр вершин
        SerrationHubTipDiameter,            //Ступица с треугольным профилем зубьев: Диаметр вершин
        SerrationHubRootDiameterByRounding, //Ступица с треугольным профилем зубьев: Диаметр впадин
        ShaftRootRounding,                  //Вал/Радиус
        ShaftRootChamferLength1,            //Вал/Фаска: Длина 1
        ShaftRootChamferLength2,            //Вал/Фаска: Длина 2
        /// <summary>
        /// The Rounding, Length1/Length2 and Length/Angle groups match
        /// ChamferRoundingType.Rounding, ChamferByOffsets and ChamferByLengthAngle, and the same
        /// four groups repeat for shaft root and tip and hub root and tip.
        /// </summary>
        ShaftRootChamferLength,             //Вал/Фаска: Длина
        ShaftRootChamferAngle,              //Вал/Фаска: Угол
        ShaftTipRounding,                   //Вал/Радиус
        ShaftTipChamferLength1,             //Вал/Фаска: Длина 1
        ShaftTipChamferLength2,             //Вал/Фаска: Длина 2
        ShaftTipChamferLength,              //Вал/Фаска: Длина
        ShaftTipChamferAngle,               //Вал/Фаска: Угол
        HubRootRounding,                    //Ступица/Радиус
        HubRootChamferLength1,              //Ступица/Фаска: Длина 1
        HubRootChamferLength2,              //Ступица/Фаска: Длина 2
        HubRootChamferLength,               //Ступица/Фаска: Длина
        HubRootChamferAngle,                //Ступица/Фаска: Угол
        HubTipRounding,                     //Ступица/Радиус
        HubTipChamferLength1,               //Ступица/Фаска: Длина 1
        HubTipChamferLength2,               //Ступица/Фаска: Длина 2
        HubTipChamferLength,                //Ступица/Фаска: Длина
        HubTipChamferAngle                  //Ступица/Фаска: Угол
    }

    /// <summary>
    /// Параметры прочностного расчета шлицевого соединения
    /// </summary>
    internal enum SplineStrengthParameters
    {
        /// <summary>
        /// Numbering starts at 1001 here too, so these values overlap SplineGeometryParameters; the
        /// enum type alone tells the two apart.
        /// </summary>
        GOSTMethodOuterDiameter = 1001,
        GOSTMethodRootDiameter,
        GOSTMethodSplineLength,
        GOSTMethodShaftTip,
        GOSTMethodShaftRoot,
        GOSTMethodHubTip,
        GOSTMethodHubRoot,
        GOSTMethodShearModul,
        GOSTMethodYieldModul,
        GOSTMethodHardnessHB,
        GOSTMethodHardnessHRC,
        GOSTMethodTorque,
        GOSTMethodTorqueMax,
        GOSTMethodRotationSpeed,
        GOSTMethodCalcRotation,
        GOSTMethodMachineTime,
        GOSTMethodBaseNumber,
        GOSTMethodPitchDiameter,
        GOSTMethodPressureAngle,
        GOSTMethodHelixAngle,
        GOSTMethodDistanceE,
        GOSTMethodDegreeM,
    }

    /// <summary>
    /// Направляющие поверхности для прямобочных шлицев
    /// </summary>
    public enum StraightSplineCentering
    {
        /// <summary>
        /// The chosen centering surface decides which diameter or side width carries the fit of a
        /// straight-sided spline.
        /// </summary>
        OuterDimater,
        InternalDiameter,
        ToothSides,
    }

    /// <summary>
    /// Let the user choose between presenting the tolerances as Limits (that is, as numeric values) or Deviations (e.g. H7) 
    /// </summary>
    public enum ToleranceOutput
    {
        AsDeviations,
        AsLimits
    }

    /// <summary>
    /// Источник номинального размера шлицевого соединения
    /// </summary>
    public enum SplineNominalSizeSourceType
    {
        /// <summary>
        /// One source per standard table; GOST 1139 has a separate member for each series, ISO 14
        /// has members only for Light and Medium, and the rest have one member per standard.
        /// </summary>
        Gost1139_Table1Light,
        Gost1139_Table2Medium,
        Gost1139_Table3Heavy,
        ISO14_Table1Light,
        ISO14_Table1Medium,
        DIN5471,
        DIN5472,
        DIN5464,
        OST100092,
        DIN5481,
        GOST6033,
        DIN5480,
        ISO4156,
        OST100086
    }

    /// <summary>
    /// Let user choose the ralation between ranges of tolerances
    /// </summary>
    public enum RangeNumber
    {
        /// <summary>
        /// Explicit values 1 and 2 let the member be used directly as a range number; the default
        /// value 0 matches no member.
        /// </summary>
        First = 1,
        Second = 2,
    }
    public enum JointCreationOption
    {
        /// <summary>
        /// The two delete options name which side of the joint the removal is started from, shaft
        /// or wheel versus joint or gearing.
        /// </summary>
        Creation,
        DeleteFromShaftOrWheel,
        DeleteFromJointOrGearing
    }
    public enum GeometryBuild
    {
        /// <summary>
        /// Nominal comes first, so a default value builds the nominal geometry; MiddleOfTollerance
        /// uses the middle of the tolerance field.
        /// </summary>
        Nominal,
        Upper,
        MiddleOfTollerance,
        Lower
    }
}
