namespace TFlex.Gears.Plugin.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Угол зацепления в нормальном сечении [deg].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tool_ToolNormalPressureAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tool_ToolNormalPressureAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профильный угол в торцевом сечении [deg].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tool_ToolTransversePressureAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tool_ToolTransversePressureAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контур высоты зуба.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты головки.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_AddendumCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_AddendumCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты головки червячной фрезы.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_AddendumCoefficientToolWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_AddendumCoefficientToolWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент радиуса кривизны переходной кривой зуба.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_CurvatureCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_CurvatureCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты ножки зуба.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_DedendumCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_DedendumCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты зуба.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_DepthCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_DepthCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент диаметра червяка.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_DiameterQuotient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_DiameterQuotient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Модуль.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_Module {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_Module", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент радиуса кривизны выступа в профиле червячной фрезы.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_RadiusCoefficientToolWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_RadiusCoefficientToolWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Угол подъема витка делительного цилиндра червяка [deg].
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_ReferenceLeadAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_ReferenceLeadAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Число зубьев червяка.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_TeethNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент толщины зуба.
        /// </summary>
        public static string IDS_WormGearing_Nominal_ToolContour_ThicknessCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_ToolContour_ThicknessCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Зуб.
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tooth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота головки зуба колеса [mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tooth_OutsideAddendumWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tooth_OutsideAddendumWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота головки зуба, hf [mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tooth_ReferenceAddendum {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tooth_ReferenceAddendum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота ножки зуба, hg [mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tooth_ReferenceDedendum {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tooth_ReferenceDedendum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота зуба колеса, h [mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tooth_ReferenceToothDepth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tooth_ReferenceToothDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Радиальный зазор передачи, c' [mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Tooth_TipClearance {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tooth_TipClearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ширина венца.
        /// </summary>
        public static string IDS_WormGearing_Nominal_Width {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ширина зубчатого венца червячного колеса, b2[mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Width_WheelFaceWidth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Width_WheelFaceWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ширина обода червячного колеса, b3 [mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Width_WheelRimWidth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Width_WheelRimWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ширина нарезанной части червяка, b1 [mm].
        /// </summary>
        public static string IDS_WormGearing_Nominal_Width_WormFaceWidth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Width_WormFaceWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение не является стандартным.
        /// </summary>
        public static string IDS_WormGearing_NonStandardValue {
            get {
                return ResourceManager.GetString("IDS_WormGearing_NonStandardValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Точность.
        /// </summary>
        public static string IDS_WormGearing_Precision {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество секций.
        /// </summary>
        public static string IDS_WormGearing_Precision_GearSectionCount {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_GearSectionCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Точность кривой перехода.
        /// </summary>
        public static string IDS_WormGearing_Precision_LeftWheelThrohoid {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_LeftWheelThrohoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Точность именения.
        /// </summary>
        public static string IDS_WormGearing_Precision_LoftPrecision {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_LoftPrecision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Точность кривой перехода.
        /// </summary>
        public static string IDS_WormGearing_Precision_RightWheelThrohoid {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_RightWheelThrohoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Точность построения эвольвенты колеса.
        /// </summary>
        public static string IDS_WormGearing_Precision_SweepPrecision {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_SweepPrecision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Величина начального эвольвентного участка для левой боковой поверхности зуба колеса.
        /// </summary>
        public static string IDS_WormGearing_Precision_WheelLeftEvolvent {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_WheelLeftEvolvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сгибание профиля, градусы колеса.
        /// </summary>
        public static string IDS_WormGearing_Precision_WheelProfileDegree {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_WheelProfileDegree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Величина начального эвольвентного участка для правой боковой поверхности зуба колеса.
        /// </summary>
        public static string IDS_WormGearing_Precision_WheelRightEvolvent {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_WheelRightEvolvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Величина начального эвольвентного участка для левой боковой поверхности витка червяка.
        /// </summary>
        public static string IDS_WormGearing_Precision_WormLeftEvolvent {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_WormLeftEvolvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сгибание профиля, градусы червяка.
        /// </summary>
        public static string IDS_WormGearing_Precision_WormProfileDegree {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_WormProfileDegree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Величина начального эвольвентного участка для правой боковой поверхности витка червяка.
        /// </summary>
        public static string IDS_WormGearing_Precision_WormRightEvolvent {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Precision_WormRightEvolvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительные обозначения.
        /// </summary>
        public static string IDS_WormGearing_Report_Accuracy_Qualifiers {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Accuracy_Qualifiers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандарт, предписанный клиентом.
        /// </summary>
        public static string IDS_WormGearing_Report_Accuracy_Standard {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Accuracy_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандарт.
        /// </summary>
        public static string IDS_WormGearing_Report_Accuracy_Standard_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Accuracy_Standard_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Допуски.
        /// </summary>
        public static string IDS_WormGearing_Report_Accuracy_Tolerances {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Accuracy_Tolerances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контролируемые параметры.
        /// </summary>
        public static string IDS_WormGearing_Report_Control_ControlDimension {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Control_ControlDimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Входимость.
        /// </summary>
        public static string IDS_WormGearing_Report_Control_Input {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Control_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандарт.
        /// </summary>
        public static string IDS_WormGearing_Report_Control_Standard {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Control_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандарт.
        /// </summary>
        public static string IDS_WormGearing_Report_Control_Standard_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Control_Standard_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие параметры зубчатой передачи.
        /// </summary>
        public static string IDS_WormGearing_Report_GearingLable {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GearingLable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Осевой боковой зазор [mm].
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGearingParameters_AxialBacklash {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGearingParameters_AxialBacklash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ориентировочное значение осевого бокового зазора  [mm].
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGearingParameters_AxialBacklash_Calc {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGearingParameters_AxialBacklash_Calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие параметры зубчатой передачи.
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGearingParameters_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGearingParameters_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размеры высоты.
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGeometricParameters_Depth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGeometricParameters_Depth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаметры.
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGeometricParameters_Diameters {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGeometricParameters_Diameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие.
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGeometricParameters_General {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGeometricParameters_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размеры толщин.
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGeometricParameters_Thickness {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGeometricParameters_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие геометрические параметры.
        /// </summary>
        public static string IDS_WormGearing_Report_GeneralGeometricParameters_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_GeneralGeometricParameters_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные для генерации контуров.
        /// </summary>
        public static string IDS_WormGearing_Report_SourceGenerateContour_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_SourceGenerateContour_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициенты прочности зубьев.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthCoeff_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthCoeff_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительные коэффициенты нагрузки.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthLoad_Additional {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthLoad_Additional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициенты нагрузки при расчетах на контактную и изгибную прочность.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthLoad_Load {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthLoad_Load", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нагрузка на колеса.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthLoad_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthLoad_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициенты (по ISO).
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthMaterial_Lubricant_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthMaterial_Lubricant_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Материал.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthMaterial_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthMaterial_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthMaterial_Toggle_No {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthMaterial_Toggle_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Да.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Колесо.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthMaterial_Wheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthMaterial_Wheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Червяк.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthMaterial_Worm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthMaterial_Worm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вычисленное значение с учетом материала и смазки.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthResult_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthResult_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прочность.
        /// </summary>
        public static string IDS_WormGearing_Report_StrengthTitle_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_StrengthTitle_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фреза зуборезная.
        /// </summary>
        public static string IDS_WormGearing_Report_Tool_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_Tool_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Colесо.
        /// </summary>
        public static string IDS_WormGearing_Report_WheelLable {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_WheelLable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Червяк.
        /// </summary>
        public static string IDS_WormGearing_Report_WormLable {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Report_WormLable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль стандарта.
        /// </summary>
        public static string IDS_WormGearing_StandardControll {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные для контроля передачи...
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Button_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Button_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота хорды в торцевом сечении h1.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Din_HeightChord_h {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Din_HeightChord_h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота хорды в торцевом сечении колеса h1.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Din_HeightChordWheel_h {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Din_HeightChordWheel_h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаметр ролика D.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Din_RollDiameter_D {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Din_RollDiameter_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаметр ролика колеса D.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Din_RollDiameterWheel_D {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Din_RollDiameterWheel_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Число заходов червяка k.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Din_WheelMeasureTeethNumber_k {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Din_WheelMeasureTeethNumber_k", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль толщины зуба колеса.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_ChordWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_ChordWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Толщина зуба, s1c1[mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_ChordWheelMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_ChordWheelMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Толщина зуба, s1c2[mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_ChordWheelMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_ChordWheelMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль толщины зубьев червяка.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_ChordWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_ChordWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Толщина зуба, s1c1[mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_ChordWormMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_ChordWormMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Толщина зуба, s1c2[mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_ChordWormMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_ChordWormMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерение размера по роликам колеса.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер по роликам, M1 max [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheelMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheelMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер по роликам, M1 min [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheelMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWheelMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерение размера по роликам червяка.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер по роликам, M1 max [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWormMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWormMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер по роликам, M1 min [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWormMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_DimensionByRollWormMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общая длина общей нормали колеса.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина общей нормали, Wa1max [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheelMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheelMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина общей нормали, Wa1min [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheelMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_GeneralNormalWheelMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерение диаметра окружности впадин по роликам колеса.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterByRollWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterByRollWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерение  диаметра окружности впадин червяка.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterByRollWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterByRollWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерение размера по роликам червяка.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterGeneralNormalWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_MeasureDiameterGeneralNormalWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWheelTab_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWheelTab_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_DinWormTab_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_DinWormTab_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль толщины зуба колеса.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GloboidGostWheelTab_ChordWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GloboidGostWheelTab_ChordWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота хорды зуба колеса, h1 [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GloboidGostWheelTab_HeightChordWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GloboidGostWheelTab_HeightChordWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ГОСТ18498-89 (глобоидная).
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GloboidGostWheelTab_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GloboidGostWheelTab_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль толщины зубьев червяка.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GloboidGostWormTab_ChordWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GloboidGostWormTab_ChordWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота хорды зуба червяка, h1 [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GloboidGostWormTab_HeightChordWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GloboidGostWormTab_HeightChordWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ГОСТ18498-89 (глобоидная).
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GloboidGostWormTab_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GloboidGostWormTab_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаметр ролика D.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Gost_RollDiameter_D {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Gost_RollDiameter_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль толщины червяка.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GostTab_ChordWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GostTab_ChordWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерение размера по роликам.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GostTab_DimensionByRollWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GostTab_DimensionByRollWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота хорды зуба по дуге окружности выступов торцового профиля червяка, h1 [mm].
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GostTab_HeightChordWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GostTab_HeightChordWorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ГОСТ9774-90.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_GostTab_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_GostTab_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль стандарта... Результат..
        /// </summary>
        public static string IDS_WormGearing_StandardControll_ResultWindow_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_ResultWindow_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль стандарта.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Tab_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Tab_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип контроля.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Type {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN3975-87*.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Type_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Type_Din", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ГОСТ 18498-89.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Type_GloboidGost {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Type_GloboidGost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ГОСТ 3674-00.
        /// </summary>
        public static string IDS_WormGearing_StandardControll_Type_Gost {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StandardControll_Type_Gost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандартная.
        /// </summary>
        public static string IDS_WormGearing_Standardized {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент радиуса кривизны переходной кривой зуба.
        /// </summary>
        public static string IDS_WormGearing_Standardized_CurvatureCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_CurvatureCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты головки.
        /// </summary>
        public static string IDS_WormGearing_Standardized_HaCoefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_HaCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты головки выступа фрезы.
        /// </summary>
        public static string IDS_WormGearing_Standardized_HfCoefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_HfCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Угол зацепления [deg].
        /// </summary>
        public static string IDS_WormGearing_Standardized_PressureAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_PressureAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Радиальный зазор.
        /// </summary>
        public static string IDS_WormGearing_Standardized_RadialGap {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_RadialGap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты профиля впадины.
        /// </summary>
        public static string IDS_WormGearing_Standardized_RootThreadDepthCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_RootThreadDepthCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент расчетной высоты витка.
        /// </summary>
        public static string IDS_WormGearing_Standardized_ThreadCalcDepthCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_ThreadCalcDepthCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты витка.
        /// </summary>
        public static string IDS_WormGearing_Standardized_ThreadDepthCoefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_ThreadDepthCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент высоты профиля витка (головки).
        /// </summary>
        public static string IDS_WormGearing_Standardized_TipThreadDepthCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Standardized_TipThreadDepthCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прочность.
        /// </summary>
        public static string IDS_WormGearing_Strength {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Strength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN(3990).
        /// </summary>
        public static string IDS_WormGearing_Strength_StandardSelect_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Strength_StandardSelect_Din", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ISO(14521-3).
        /// </summary>
        public static string IDS_WormGearing_Strength_StandardSelect_Iso {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Strength_StandardSelect_Iso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчёт на прочность по выбранному стандарту.
        /// </summary>
        public static string IDS_WormGearing_Strength_StandardSelect_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Strength_StandardSelect_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандартный расчет.
        /// </summary>
        public static string IDS_WormGearing_Strength_StandardStrength_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Strength_StandardStrength_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициенты.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_Coeff_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_Coeff_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предельное значение прогиба червяка в зацеплении.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffDeflection_DeflectionLimitingValue_deltalim {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffDeflection_DeflectionLimitingValue_deltalim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прогиб червяка.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffDeflection_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffDeflection_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Базовый коэффициент трения.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_BaseFrictionCoefficient_mu0T {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_BaseFrictionCoefficient_mu0T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потери мощности в подшипниках.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_BearingPowerLoss_PVLR {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_BearingPowerLoss_PVLR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Трение.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_Friction_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_Friction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент геометрии - ведущий червяк.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_GeometryFactor_YG {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_GeometryFactor_YG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент геометрии червячного колеса.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_GeometryFactor_YR {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_GeometryFactor_YR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потери мощности в неподвижном состоянии.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_IdleRunningPowerLoss_PV0 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_IdleRunningPowerLoss_PV0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент материала червячного колеса.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_MaterialFactor_YW {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_MaterialFactor_YW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Средняя толщина пленки смазки.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_MeanLubricantFilmThickness_hstar {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_MeanLubricantFilmThickness_hstar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потери мощности в зацеплении.
        /// </summary>
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_MeshingPowerLoss_PVz {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_MeshingPowerLoss_PVz", resourceCulture);
            }
        }
    }
}
