using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Содержит входные данные о настройках шпоночного соединения
    /// </summary>
    public class TangentialKeyJointModelInput : KeyJoints.KeyJointBaseKeyModelInput
    {
        /// <summary>
        /// Only this property is not copied by Assign, so it keeps the receiver's value, which is
        /// Both for a new instance.
        /// </summary>
        public KeywaysToCreate KeywaysToCreate { get; set; } = KeywaysToCreate.Both;

        public StandardForTangentialKey StandardForTangentialKey { get; set; }

        /// <summary>
        /// Starts as true, so a new input counts the entities as chosen until something clears the
        /// flag.
        /// </summary>
        public bool AreEntitiesChosen { get; set; } = true;

        public KeyCreationType KeyCreationType { get; set; }

        /// <summary>
        /// The shaft and hub surface types are stored separately and both are copied by Assign, so
        /// the two sides of a joint can differ.
        /// </summary>
        public TypeOfConnectedSurface TypeOfConnectedShaftSurface { get; set; }
        public TypeOfConnectedSurface TypeOfConnectedHubSurface { get; set; }

        /// <summary>
        /// Copies the base settings first and then the tangential-specific choices. KeywaysToCreate
        /// is not copied, so the receiver keeps its own keyway selection.
        /// </summary>
        public void Assign(TangentialKeyJointModelInput other)
        {
            base.Assign(other);

            this.StandardForTangentialKey = other.StandardForTangentialKey;
            this.KeyCreationType = other.KeyCreationType;
            TypeOfConnectedShaftSurface = other.TypeOfConnectedShaftSurface;
            TypeOfConnectedHubSurface = other.TypeOfConnectedHubSurface;
            AreEntitiesChosen = other.AreEntitiesChosen;
        }
    }



    /// <summary>
    /// Входные данные для сборки.
    /// Содержит количество шпонок и углы между ними
    /// </summary>
    public class TangentialKeyJointAssemblyInput
    {
        /// <summary>
        /// The defaults are in millimetres and degrees. The default 440 mm shaft lies inside both
        /// the ГОСТ 24069-97 range (60 to 1000) and the DIN 268 range (100 to 1000).
        /// </summary>
        public DoubleUnitParameter KeyLength { get; set; } = new DoubleUnitParameter(800, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter ShaftDiameter { get; set; } = new DoubleUnitParameter(440, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter AngleOfKeyRotation { get; set; } = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);
        public DoubleUnitParameter KeyOffsetAgainstBase { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        public AngleBetweenTangentialkeys AngleBetweenTangentialKeys { get; set; }

        public bool IsKeyOffsetAgainstBaseReversed { get; set; }

        /// <summary>
        /// These custom key dimensions are only defaults. Assign does not copy them, so a copied
        /// input keeps its own custom sizes.
        /// </summary>
        public DoubleUnitParameter CustomHeight { get; set; } = new DoubleUnitParameter(19.3, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomWidth { get; set; } = new DoubleUnitParameter(7, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomLength { get; set; } = new DoubleUnitParameter(120, StandardUnits.Length.Millimeter);
        public bool AreConditionsSevere { get; set; }

        /// <summary>
        /// Copies only the angle choice, the offset direction flag and the severe-conditions flag.
        /// Every DoubleUnitParameter, such as the lengths, the diameter, the rotation and the
        /// custom sizes, keeps the receiver's value.
        /// </summary>
        public void Assign(TangentialKeyJointAssemblyInput other)
        {
            AngleBetweenTangentialKeys = other.AngleBetweenTangentialKeys;
            IsKeyOffsetAgainstBaseReversed = other.IsKeyOffsetAgainstBaseReversed;
            AreConditionsSevere = other.AreConditionsSevere;
        }
    }


    public class TangentialKeyJointKeyInput
    {
        /// <summary>
        /// The default 3.5 mm lies halfway between MinEdgeRemovalValue (3) and MaxEdgeRemovalValue
        /// (4), so it starts inside the allowed band.
        /// </summary>
        public DoubleUnitParameter EdgeRemovalValue { get; set; } = new DoubleUnitParameter(3.5, StandardUnits.Length.Millimeter);
        /// <summary>
        /// A slope of 100 matches the default KeySlope_KS and HubKeywaySlope_hkwS in the model
        /// data.
        /// </summary>
        public DoubleParameter KeySlopeValue { get; set; } = new DoubleParameter(100);

        public double KeyWidth { get; set; }

        /// <summary>
        /// This is internal and XmlIgnore, so the bound is never written to or read from XML. It is
        /// carried only in memory, and Assign copies it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        internal double MinEdgeRemovalValue { get; set; } = 3d;

        [System.Xml.Serialization.XmlIgnore]
        internal double MaxEdgeRemovalValue { get; set; } = 4d;

        public double KeySlope { get; set; }

        public bool IsSliderVisible { get; set; }

        public double KeyEntityHeight { get; set; }

        public double KeyEntityLength { get; set; }

        public double KeyHeight { get; set; }

        public double KeyXGravityCoordinateForShaft { get; set; }
        public double KeyYGravityCoordinateForShaft { get; set; }
        public double KeyPressureAreaForShaft { get; set; }
        public double KeyXGravityCoordinateForHub { get; set; }
        public double KeyYGravityCoordinateForHub { get; set; }
        public double KeyPressureAreaForHub { get; set; }

        /// <summary>
        /// Copies the height, the edge removal bounds and the shaft and hub gravity and pressure
        /// values. The edge removal value, the slope, the width and the entity sizes are not
        /// copied.
        /// </summary>
        public void Assign(TangentialKeyJointKeyInput other)
        {
            KeyHeight = other.KeyHeight;
            MinEdgeRemovalValue = other.MinEdgeRemovalValue;
            MaxEdgeRemovalValue = other.MaxEdgeRemovalValue;
            KeyXGravityCoordinateForShaft = other.KeyXGravityCoordinateForShaft;
            KeyYGravityCoordinateForShaft = other.KeyYGravityCoordinateForShaft;
            KeyPressureAreaForShaft = other.KeyPressureAreaForShaft;
            KeyXGravityCoordinateForHub = other.KeyXGravityCoordinateForHub;
            KeyYGravityCoordinateForHub = other.KeyYGravityCoordinateForHub;
            KeyPressureAreaForHub = other.KeyPressureAreaForHub;
        }
    }

    public class TangentialKeyJointShaftInput
    {
        /// <summary>
        /// The default 2.75 mm sits halfway between MinShaftKeywayEdgeRemovalValue (2.5) and
        /// MaxShaftKeywayEdgeRemovalValue (3).
        /// </summary>
        public DoubleUnitParameter ShaftKeywayEdgeRemovalValue { get; set; } = new DoubleUnitParameter(2.75, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomShaftKeywayThickness { get; set; } = new DoubleUnitParameter(7.3, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter ShaftKeywayLength { get; set; } = new DoubleUnitParameter(200, StandardUnits.Length.Millimeter);
        /// <summary>
        /// The prototype length defaults to the same 200 mm as the keyway length. It has its own
        /// model-data field, so the two values can diverge.
        /// </summary>
        public DoubleUnitParameter ShaftKeywayPrototypeLength { get; set; } = new DoubleUnitParameter(200, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter ShaftKeywayOffsetAgainstBase { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        public double ShaftKeywayWidth { get; set; }
        public double CustomShaftKeywayWidth { get; set; }
        /// <summary>
        /// Starts as true, so the keyway follows the key's dimensions unless this is turned off.
        /// The custom width and thickness then stay unused.
        /// </summary>
        public bool IsKeywaySameAsKeyDimentions { get; set; } = true;

        [System.Xml.Serialization.XmlIgnore]
        internal double MinShaftKeywayEdgeRemovalValue { get; set; } = 2.5;

        [System.Xml.Serialization.XmlIgnore]
        internal double MaxShaftKeywayEdgeRemovalValue { get; set; } = 3;
        public bool IsShaftSliderVisible { get; set; }
        /// <summary>
        /// There are separate flags for the native and the plugin shaft. Assign copies both, so
        /// whatever combination the source holds is carried over as is.
        /// </summary>
        public bool IsNativeShaftSelected { get; set; }
        public bool IsPluginShaftSelected { get; set; }

        public double ShaftStepLength { get; set; }

        /// <summary>
        /// Copies the widths, the edge removal bounds, the selection flags and the step length. The
        /// unit parameters, such as the edge removal value, the thickness, the lengths and the
        /// offset, keep the receiver's values.
        /// </summary>
        public void Assign(TangentialKeyJointShaftInput other)
        {
            ShaftKeywayWidth = other.ShaftKeywayWidth;
            CustomShaftKeywayWidth = other.CustomShaftKeywayWidth;
            MinShaftKeywayEdgeRemovalValue = other.MinShaftKeywayEdgeRemovalValue;
            MaxShaftKeywayEdgeRemovalValue = other.MaxShaftKeywayEdgeRemovalValue;
            IsKeywaySameAsKeyDimentions = other.IsKeywaySameAsKeyDimentions;
            IsNativeShaftSelected = other.IsNativeShaftSelected;
            IsPluginShaftSelected = other.IsPluginShaftSelected;
            ShaftStepLength = other.ShaftStepLength;
        }
    }


    public class TangentialKeyJointHubInput
    {
        public DoubleUnitParameter HubKeywayLength { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Defaults to true, so the hub keyway takes the hub length and HubKeywayLength is only a
        /// fallback default.
        /// </summary>
        public bool IsKeywaySameAsHubLength { get; set; } = true;

        [System.Xml.Serialization.XmlIgnore]
        internal double MinHubKeywayEdgeRemovalValue { get; set; } = 2.5;

        [System.Xml.Serialization.XmlIgnore]
        internal double MaxHubKeywayEdgeRemovalValue { get; set; } = 3;

        /// <summary>
        /// The default 2.75 mm lies midway between the 2.5 and 3 bounds declared above.
        /// </summary>
        public DoubleUnitParameter HubKeywayEdgeRemovalValue { get; set; } = new DoubleUnitParameter(2.75, StandardUnits.Length.Millimeter);
        public bool IsHubSliderVisible { get; set; }
        public double HubLength { get; set; }
        public double HubOffsetAgainstShaft { get; set; }
        public bool IsNativeHubSelected { get; set; }
        public bool IsPluginHubSelected { get; set; }
        public double CustomHubKeywayThickness { get; set; }
        public double HubOuterDiameter { get; set; }

        /// <summary>
        /// HubKeywayLength, HubKeywayEdgeRemovalValue, HubOffsetAgainstShaft and the slider flag
        /// are not copied by Assign.
        /// </summary>
        public void Assign(TangentialKeyJointHubInput other)
        {
            IsKeywaySameAsHubLength = other.IsKeywaySameAsHubLength;
            CustomHubKeywayThickness = other.CustomHubKeywayThickness;
            MinHubKeywayEdgeRemovalValue = other.MinHubKeywayEdgeRemovalValue;
            MaxHubKeywayEdgeRemovalValue = other.MaxHubKeywayEdgeRemovalValue;
            HubLength = other.HubLength;
            IsNativeHubSelected = other.IsNativeHubSelected;
            IsPluginHubSelected = other.IsPluginHubSelected;
            HubOuterDiameter = other.HubOuterDiameter;
        }
    }


    public class TangentialKeyJointToolInput
    {
        /// <summary>
        /// The cutter size is limited relative to the keyway width by the multipliers 2 to 10 in
        /// KeysCommonConstants.
        /// </summary>
        public DoubleUnitParameter CutterToolDiameter { get; set; } = new DoubleUnitParameter(50, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CutterToolHeight { get; set; } = new DoubleUnitParameter(200, StandardUnits.Length.Millimeter);

        /// <summary>
        /// These are internal members, so XML serialization skips them without any attribute. They
        /// survive only through Assign.
        /// </summary>
        internal KeywayToolType KeywayToolType { get; set; }
        internal TangentialKeywayToolType TangentialKeywayToolType { get; set; }
        internal bool HasWayout { get; set; }

        /// <summary>
        /// Copies only the tool types and the wayout flag. The cutter diameter and height keep the
        /// receiver's values.
        /// </summary>
        public void Assign(TangentialKeyJointToolInput other)
        {
            this.KeywayToolType = other.KeywayToolType;
            this.TangentialKeywayToolType = other.TangentialKeywayToolType;
            HasWayout = other.HasWayout;
        }
    }

    /// <summary>
    /// These are static mutable fields, so each value is shared process-wide by every joint. A
    /// change made for one connection affects all later calculations.
    /// </summary>
    public static class CommonSettings
    {
        /// <summary>
        /// These settings are fields, not properties, so they can be set directly without any
        /// change notification.
        /// </summary>
        public static bool UseFacets = true;

        /// <summary>
        /// параметр отвечает за приоритет вала или втулки при расчете единого диаметра
        /// выбирает максимальный при true и минимальный при false 
        /// </summary>
        public static bool DoesShaftHasPriorityToSetConnectionDiameter = true;

        //параметр отвечает за то будут ли отверстия сращиваться, если они имеют одинаковый диаметр
        public static bool AllowCreateConeBore = true;
        //параметр отвечает за то будет ли у каждого типа шпонок свое значение диаметра
        //если этот параметр = false, то каждому типу шпоки задается собственный диаметр независимо от других
        //по умолчанию false
        public static bool IndividualDiameterSettingForKeyTypes = false;

        //параметр отвечает за то будут ли действовать ограничения если длина шпоночного паза отличается от длины шпонки
        //по умолчанию false
        public static bool UseConstraintsIfShaftKeywayLengthDiffersFromKeyLength = false;

        /// <summary>
        /// параметр отвечает за используемую длину шпоночного паза в расчетах
        /// если true то длина шпоночного паза рассчитывается при сборке
        /// если false то длина шпоночного паза считается конструктивным параметром и изменяется
        /// после расчета в соответствии с введенными данными
        /// </summary>
        public static bool UseAutoShaftKeywayCalculation = true;

        /// <summary>
        /// создавать отверстия в шпонках
        /// </summary>
        public static bool CreateBoresInKeys = true;
    }

    /// <summary> Класс с константами шпоночных соединений
    /// </summary>
    public class KeysCommonConstants
    {
        /// <summary>
        /// минимальный множитель ширины шпоночного паза к диаметру фрезы
        /// </summary>
        public const double CutterToolDiameterMinMultiplier = 2;
        /// <summary>
        /// максимальный множитель ширины шпоночного паза к диаметру фрезы
        /// </summary>
        public const double CutterToolDiameterMaxMultiplier = 10;

        /// <summary>
        /// минимальный множитель ширины шпоночного паза к высоте фрезы
        /// </summary>
        public const double CutterToolHeightMinMultiplier = 2;
        /// <summary>
        /// максимальный множитель ширины шпоночного паза к высоте фрезы
        /// </summary>
        public const double CutterToolHeightMaxMultiplier = 10;

        /// <summary>
        /// минимальное значение допускаемого напряжения материала шпонки
        /// 1e-05=0,00001
        /// </summary>
        public const double MinMaterialStressLimit = 0.00001;

        /// <summary>
        /// максимальное значение допускаемого напряжения материала шпонки
        /// </summary>
        public const double MaxMaterialStressLimit = 2000;

        /// <summary>
        /// минимальное положительное значение
        /// 1e-05=0,00001
        /// </summary>
        public const double MinPositiveValue = 0.00001;

        /// <summary>
        /// минимальное значение для различения геометрических величин
        /// 1e-06=0,000001
        /// </summary>
        public const double MinGeometricValue = 0.000001;

        /// <summary>
        /// минимальное значение для различения расчетных величин
        /// 1e-06=0,000001
        /// </summary>
        public const double MinCalculationValue = 0.000001;

        /// <summary>
        /// минимальное допусков
        /// 1e-06=0,000001
        /// </summary>
        public static double MinOversizeMargin = 0.000001;

        //отступ на страте от грани шпоночного паза
        public static double InsuranceKeywayLength = 2;

        /// <summary>
        /// дополнительный угол поворота нативной сущности
        /// </summary>
        public static double AdditionalRotationAngleForNativeEntity = 90;

        /// <summary>
        /// минимальный возможный размер для прототипирования
        /// </summary>
        public const double MinLengthForPrototype = 1;

        /// <summary>
        /// Массив стандартных длин шпонок для параллельных шпонок
        /// По умолчанию все стандарты придерживаются данного массива длин,
        /// кроме DIN 6887 и DIN 6889
        /// </summary>
        public static double[] standardKeyLengths = { 6, 8, 10, 12, 14, 16, 18, 20, 22, 25, 28, 32, 36, 40, 45, 50, 56, 63, 70, 80, 90, 100, 110, 125, 140, 160, 180, 200, 220, 250, 280, 320, 360, 400, 450, 500 };

        /// <summary>
        /// Массив стандартных длин шпонок для DIN 6887 и DIN 6889
        /// </summary>
        public static double[] standardKeyLengthsForDIN6889 = { 20, 22, 25, 28, 32, 36, 40, 45, 50, 56, 63, 70, 80, 90, 100, 110, 125, 140, 160, 180, 200, 220, 250, 280, 315, 355, 400 };

        /// <summary>
        /// Массив стандартных длин дюбелей для цилиндрических шпонок
        /// </summary>
        public static double[] standardPinLengths = { 16, 18, 20, 22, 24, 26, 28, 30, 32, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100, 110, 120, 140, 160, 180, 200, 220, 250, 280, 280 };

        /// <summary>
        /// Массив стандартных длин дюбелей для цилиндрических шпонок по ГОСТ 3128
        /// </summary>
        public static double[] standardPinLengthsForGOST3128 = {2, 2.5, 3, 4, 5, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 25, 26, 28, 30, 32, 35, 36, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100, 110, 120, 140, 160, 180, 200, 220, 250, 280, 280 };

        //стандартное значение уклона
        public static double StandardSlope = 0.572944;

        /// <summary>
        /// таблица увеличения длины шпонок единой для всей сборки в зависимости от диаметра вала
        /// </summary>
        public static double[,] AT_Alpha10 = { { 0, 10, 0.180278 },
                                                { 10, 16, 0.143056 },
                                                {16, 25, 0.114444},
                                                {25, 40, 0.091667 },
                                                {40, 63, 0.071667 },
                                                {63, 100, 0.057222 },
                                                {100, 160, 0.045833 },
                                                {160, 250, 0.036111 },
                                                {250, 400, 0.028611 },
                                                {400, 630, 0.022778 },
                                                {630, 1000, 0.018056 },
                                                {1000, 1600, 0.014444 },
                                                {1600, 2500, 0.011389 }
                                              };
    }

    /// <summary>
    /// All diameter limits are shaft diameters in millimetres. Each pair gives the closed range a
    /// standard covers; for example, ГОСТ 23360-78 covers 6 to 500.
    /// </summary>
    public class ConstantsForParallelKeys
    {
        //ГОСТ 23360-78
        public const double MinShaftDiameterForGOST23360 = 6;
        public const double MaxShaftDiameterForGOST23360 = 500;
        /// <summary>
        /// The names hold only the number and year of the standard, without the prefix.
        /// </summary>
        public const string NameForGOST23360 = "23360-78";
        //DIN 6885-2
        public const double MinShaftDiameterForDIN6885_2 = 10;
        public const double MaxShaftDiameterForDIN6885_2 = 170;

        //DIN 6885-3
        public const double MinShaftDiameterForDIN6885_3 = 12;
        public const double MaxShaftDiameterForDIN6885_3 = 150;

        //ГОСТ 29175-91
        public const double MinShaftDiameterForGOST29175 = 15;
        public const double MaxShaftDiameterForGOST29175 = 150;
        public const string NameForGOST29175 = "29175-91";

        //ГОСТ 10748-79
        public const double MinShaftDiameterForGOST10748 = 30;
        public const double MaxShaftDiameterForGOST10748 = 500;
        public const string NameForGOST10748 = "10748-79";

        //ГОСТ 8790-79
        public const double MinShaftDiameterForGOST8790 = 22;
        public const double MaxShaftDiameterForGOST8790 = 200;
        public const string NameForGOST8790= "8790-79";

        /// <summary>
        /// A value of 0 allows a closed keyway to start directly at the base.
        /// </summary>
        public const double MinAllowableOffsetForClosedKeyway = 0;
    };

    public class ConstantsForWoodruffKeys
    {
        //ГОСТ 24071-97
        public const double MinShaftDiameterForGOST24071 = 3;
        public const double MaxShaftDiameterForGOST24071 = 45;
        /// <summary>
        /// Series 1 ends at 38 and series 2 at 45, and 45 is also the overall maximum, so the
        /// overall range is the union of both series.
        /// </summary>
        public const double MaxShaftDiameterForGOST24071Series1 = 38;
        public const double MaxShaftDiameterForGOST24071Series2 = 45;
        public const string nameForGOST24071 = "24071-97";
    }

    public class ConstantsForTaperKeys
    {
        //ГОСТ 24068-80
        public const double MinShaftDiameterForGOST24068 = 6;
        public const double MaxShaftDiameterForGOST24068 = 500;
        public const string nameForGOST24068 = "24068-80";

        //ГОСТ Р 50536-93
        public const double MinShaftDiameterForGOSTR50536 = 22;
        public const double MaxShaftDiameterForGOSTR50536 = 230;
        public const string nameForGOSTR50536 = "50536-93";

        //DIN 6887 
        public const double MinShaftDiameterForDIN6887 = 10;
        public const double MaxShaftDiameterForDIN6887 = 500;

        //DIN 6889
        public const double MinShaftDiameterForDIN6889 = 22;
        public const double MaxShaftDiameterForDIN6889 = 150;

    }

    /// <summary>
    /// константы для тангенциальных шпонок
    /// </summary>
    public class ConstantsForTangentialKeys
    {
        //ГОСТ 24069-97
        public const double MinShaftDiameterForGOST24069 = 60;
        public const double MaxShaftDiameterForGOST24069 = 1000;
        public const string NameForGOST24069 = "24069-97";

        //DIN 268
        public const double MinShaftDiameterForDIN268 = 100;
        public const double MaxShaftDiameterForDIN268 = 1000;

        //размеры фасок для нетабличных данных
        public static double[,] FacetForNonTableData = { {0, 9, 0.6, 0.8, 0.4, 0.6 },
                                                         {9, 14, 1, 1.2, 0.7, 1 },
                                                         {14, 18, 1.6, 2, 1.2, 1.6 },
                                                         {18, 26, 2.5, 3, 2, 2.5 },
                                                         {26, 42, 3, 4, 2.5, 3 },
                                                         {42, 56, 4, 5, 3, 4 },
                                                         {56, 63, 5, 6, 4, 5 } };

        /// <summary>
        /// A percentage, so a value of 2 means a 0.02 fraction of the base value it is applied to.
        /// </summary>
        public const double TangentialKeysOffsetPercentage = 2;

        //ГОСТ 5.2081-83
        public static double MinKeyLengthOversizeOverHub = 1.10; //1450,17*21,59+3,4 - крайние значения по формуле

        /// <summary>
        /// These are ratios of key length to hub length. For a 100 mm hub the key falls between 110
        /// and 115 mm. They are static fields, not const, so they can be changed at run time.
        /// </summary>
        public static double MaxKeyLengthOversizeOverHub = 1.15; //1450,17*42,61-61,1 - крайние значения по формуле

        //ГОСТ 24071-97
        public static double MinShaftDiameterForSevereConditions = 100;

        //границы диаметров вала и допуски глубин пазов для нетабличных данных
        public const double Value_110 = 110;
        public const double Value_150 = 150;
        public const double Value_500 = 500;
        public const double Value_630 = 630;
        public const double Value_0 = 0;
        public const double Value_0_2 = 0.2;
        public const double Value_0_3 = 0.3;
        public const double Value_0_4 = 0.4;
        public const double Value_0_2_minus = -0.2;
        public const double Value_0_3_minus = -0.3;
        public const double Value_0_4_minus = -0.4;
    }

    public class ConstantsForCylindricalKeys
    {
        //ГОСТ 3128-70
        public const double MinShaftDiameterForGOST3128 = 3.75;
        /// <summary>
        /// Both cylindrical standards share this upper limit.
        /// </summary>
        public const double MaxShaftDiameterForGOST3128 = 384.6153846153846;
        public const string nameForGOST3128 = "3128-70";

        //ГОСТ 12207-79
        public const double MinShaftDiameterForGOST12207 = 3.75 / 0.1;
        public const double MaxShaftDiameterForGOST12207 = 384.6153846153846;
        public const string nameForGOST12207 = "12207-79";

        //допустимый диапазон отношения диаметра дюбеля к диаметру шпонки
        public const double pinSizeMinFactor = 0.13;
        /// <summary>
        /// The pin diameter must be 0.13 to 0.16 times the key diameter. For a 20 mm key this gives
        /// 2.6 to 3.2 mm.
        /// </summary>
        public const double pinSizeMaxFactor = 0.16;

        //максимально количество шпонок
        public const int MaxNumberOfKeys = 8;

        //определяет начальный отступ по х-оси при построении ценросимметрии
        public const double StartOffsetX = 0.2;
    };

}
