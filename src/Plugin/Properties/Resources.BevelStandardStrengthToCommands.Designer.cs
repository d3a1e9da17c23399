namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительный коэффициент динамичности:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_KHBetaDynamicFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_KHBetaDynamicFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Допустимые контактные напряжения [SigmaHlim], ＭПа:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_SigmaHlim {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_SigmaHlim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент упругих свойств материала [ZE], √МПа:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZEFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZEFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент контактной прочности зубьев [ZHyp]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZHypFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZHypFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент смазки [ZL]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZKFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZKFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент вязкости смазки [ZL]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZLFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZLFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий давление масла [ZLS]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZLSFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZLSFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий влияние шероховатости боковых поверхнос [ZMB]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZMBFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZMBFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий влияние исходной шероховатости [ZNT]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZNTFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZNTFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий шероховатость поверхности [ZR]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZRFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZRFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент скорости [ZV]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZVFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZVFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий влияние разницы твердостей зубьев шестерни и колеса [ZW]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZWFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZWFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий размер зубчатого колеса [ZX]:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ZXFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ZXFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прочность на изгиб.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Bending {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Bending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Допускаемое напряжение на изгиб, ＭПа:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Bending_Resource {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Bending_Resource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент запаса прочности на изгиб:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Bending_SFSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Bending_SFSafetyFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действительные напряжения на изгиб, ＭПа:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Bending_SigmaF {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Bending_SigmaF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обратная сторона.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_CoastSide {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_CoastSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контактная прочность.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Contact {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Допускаемое контактное напряжение, ＭПа:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Contact_Resource {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Contact_Resource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент запаса прочности на контактную усталость:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Contact_SHSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Contact_SHSafetyFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действительные контактные напряжения, ＭПа:.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_Contact_SigmaH {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_Contact_SigmaH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Рабочая сторона.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_DriveSide {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_DriveSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ISO 10300.
        /// </summary>
        public static string IDS_BevelStandardStrength_IsoResults_WindowTitle {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoResults_WindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Метод расчета:.
        /// </summary>
        public static string IDS_BevelStandardStrength_Method {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Метод B1.
        /// </summary>
        public static string IDS_BevelStandardStrength_Method_B1 {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Method_B1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Метод B2.
        /// </summary>
        public static string IDS_BevelStandardStrength_Method_B2 {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Method_B2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать коэффициенты.
        /// </summary>
        public static string IDS_BevelStandardStrength_ShowCoefficients {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_ShowCoefficients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандарт:.
        /// </summary>
        public static string IDS_BevelStandardStrength_Standard {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ISO 10300.
        /// </summary>
        public static string IDS_BevelStandardStrength_Standard_Iso {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Standard_Iso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить расчет.
        /// </summary>
        public static string IDS_BevelStandardStrength_StartAnalysis {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_StartAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет конической передачи по стандартам.
        /// </summary>
        public static string IDS_BevelStandardStrength_Title {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет конической передачи.
        /// </summary>
        public static string IDS_BevelStrength_Title {
            get {
                return ResourceManager.GetString("IDS_BevelStrength_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительная ротация.
        /// </summary>
        public static string IDS_Binding_AdditionalRotation {
            get {
                return ResourceManager.GetString("IDS_Binding_AdditionalRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, который позволяет скорректировать положение боковых поверхностей зубьев при сопряжении зубчатых колес..
        /// </summary>
        public static string IDS_Binding_AdditionalRotation_Hint {
            get {
                return ResourceManager.GetString("IDS_Binding_AdditionalRotation_Hint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Центрировать зубья.
        /// </summary>
        public static string IDS_Binding_CenterTeeth {
            get {
                return ResourceManager.GetString("IDS_Binding_CenterTeeth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позиционирование.
        /// </summary>
        public static string IDS_Binding_Positioning {
            get {
                return ResourceManager.GetString("IDS_Binding_Positioning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор для сопряжения.
        /// </summary>
        public static string IDS_Binding_Selectors {
            get {
                return ResourceManager.GetString("IDS_Binding_Selectors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Элемент.
        /// </summary>
        public static string IDS_Binding_Selectors_Element {
            get {
                return ResourceManager.GetString("IDS_Binding_Selectors_Element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Колесо.
        /// </summary>
        public static string IDS_Binding_Selectors_Gear {
            get {
                return ResourceManager.GetString("IDS_Binding_Selectors_Gear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шестерня.
        /// </summary>
        public static string IDS_Binding_Selectors_Pinion {
            get {
                return ResourceManager.GetString("IDS_Binding_Selectors_Pinion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Рейка.
        /// </summary>
        public static string IDS_Binding_Selectors_Rack {
            get {
                return ResourceManager.GetString("IDS_Binding_Selectors_Rack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Червяк.
        /// </summary>
        public static string IDS_Binding_Selectors_Worm {
            get {
                return ResourceManager.GetString("IDS_Binding_Selectors_Worm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соединение.
        /// </summary>
        public static string IDS_Binding_Title {
            get {
                return ResourceManager.GetString("IDS_Binding_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Элемент....
        /// </summary>
        public static string IDS_BindingElement {
            get {
                return ResourceManager.GetString("IDS_BindingElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Сопряжение].
        /// </summary>
        public static string IDS_BindingLabel {
            get {
                return ResourceManager.GetString("IDS_BindingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Объект зацепления освободить].
        /// </summary>
        public static string IDS_Bindings_PluginEntityReleaseButton {
            get {
                return ResourceManager.GetString("IDS_Bindings_PluginEntityReleaseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Способ изготовления заготовки.
        /// </summary>
        public static string IDS_BlankManufacturingType {
            get {
                return ResourceManager.GetString("IDS_BlankManufacturingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Твердость тела шестерни.
        /// </summary>
        public static string IDS_BodyHardness {
            get {
                return ResourceManager.GetString("IDS_BodyHardness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [d2/d1].
        /// </summary>
        public static string IDS_BorderDepthCoeffLabel {
            get {
                return ResourceManager.GetString("IDS_BorderDepthCoeffLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Граница. Точность.
        /// </summary>
        public static string IDS_BorderPrecision {
            get {
                return ResourceManager.GetString("IDS_BorderPrecision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на d02.
        /// </summary>
        public static string IDS_BottomDepthCoeff {
            get {
                return ResourceManager.GetString("IDS_BottomDepthCoeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диаметр впадин d&lt;i&gt;2&lt;/i&gt;.
        /// </summary>
        public static string IDS_BottomDiameter {
            get {
                return ResourceManager.GetString("IDS_BottomDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [d&lt;i&gt;2&lt;/i&gt;].
        /// </summary>
        public static string IDS_BottomDiameterLabel {
            get {
                return ResourceManager.GetString("IDS_BottomDiameterLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Краткий отчет.
        /// </summary>
        public static string IDS_BriefReport {
            get {
                return ResourceManager.GetString("IDS_BriefReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Построить.
        /// </summary>
        public static string IDS_Build3dModel {
            get {
                return ResourceManager.GetString("IDS_Build3dModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Построить шестерню и колесо.
        /// </summary>
        public static string IDS_BuildPinionAndGear {
            get {
                return ResourceManager.GetString("IDS_BuildPinionAndGear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Построить шестерню и рейку.
        /// </summary>
        public static string IDS_BuildPinionAndRack {
            get {
                return ResourceManager.GetString("IDS_BuildPinionAndRack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор значения шестерни.
        /// </summary>
        public static string IDS_CalcGridLbl {
            get {
                return ResourceManager.GetString("IDS_CalcGridLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип смещений.
        /// </summary>
        public static string IDS_CalcOffsetsComboBoxLbl {
            get {
                return ResourceManager.GetString("IDS_CalcOffsetsComboBoxLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандарт.
        /// </summary>
        public static string IDS_CalcStandard {
            get {
                return ResourceManager.GetString("IDS_CalcStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Передаточное число.
        /// </summary>
        public static string IDS_CalculatedComonTransmissionRatio {
            get {
                return ResourceManager.GetString("IDS_CalculatedComonTransmissionRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В соответствии с ГОСТ 13755-2015 при ZE-Z1 ≠ 0.
        /// </summary>
        public static string IDS_CalculationTypeOne {
            get {
                return ResourceManager.GetString("IDS_CalculationTypeOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В соответствии с ГОСТ 19274-73 при ZE-Z1 = 0.
        /// </summary>
        public static string IDS_CalculationTypeTwo {
            get {
                return ResourceManager.GetString("IDS_CalculationTypeTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена.
        /// </summary>
        public static string IDS_Cancel {
            get {
                return ResourceManager.GetString("IDS_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отливка.
        /// </summary>
        public static string IDS_CastingManufacturingType {
            get {
                return ResourceManager.GetString("IDS_CastingManufacturingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Межосевое расстояние (аналоговый).
        /// </summary>
        public static string IDS_CenterDistanceChange {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Межосевое расстояние 1 (входной сигнал передачи).
        /// </summary>
        public static string IDS_CenterDistanceFirstGearing {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceFirstGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [aw].
        /// </summary>
        public static string IDS_CenterDistanceInputItem {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceInputItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Межосевое расстояние.
        /// </summary>
        public static string IDS_CenterDistanceItem {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Межосевое расстояние 0 (выходной сигнал передачи).
        /// </summary>
        public static string IDS_CenterDistanceSecondGearing {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceSecondGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Межосевое расстояние [aw].
        /// </summary>
        public static string IDS_CenterDistanceSymbol {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Раздел: Входной сигнал 1 [aw].
        /// </summary>
        public static string IDS_CenterDistanceSymbol1 {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceSymbol1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Раздел: Входной сигнал 0 [aw].
        /// </summary>
        public static string IDS_CenterDistanceSymbol2 {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceSymbol2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предельные отклонения межосевого расстояния.
        /// </summary>
        public static string IDS_CenterDistanceTolerance {
            get {
                return ResourceManager.GetString("IDS_CenterDistanceTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Колесо.
        /// </summary>
        public static string IDS_CenterGear {
            get {
                return ResourceManager.GetString("IDS_CenterGear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Условия нагружения цилиндрической передачи..
        /// </summary>
        public static string IDS_CenterGearHint {
            get {
                return ResourceManager.GetString("IDS_CenterGearHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Левый.
        /// </summary>
        public static string IDS_Chamfer_Left {
            get {
                return ResourceManager.GetString("IDS_Chamfer_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Правый.
        /// </summary>
        public static string IDS_Chamfer_Right {
            get {
                return ResourceManager.GetString("IDS_Chamfer_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Симметричный.
        /// </summary>
        public static string IDS_Chamfer_Symmetrical {
            get {
                return ResourceManager.GetString("IDS_Chamfer_Symmetrical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обратный.
        /// </summary>
        public static string IDS_ChamferAngleReverse {
            get {
                return ResourceManager.GetString("IDS_ChamferAngleReverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсечение.
        /// </summary>
        public static string IDS_ChamferGroupTitle {
            get {
                return ResourceManager.GetString("IDS_ChamferGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина.
        /// </summary>
        public static string IDS_ChamferLength {
            get {
                return ResourceManager.GetString("IDS_ChamferLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смещение первого.
        /// </summary>
        public static string IDS_ChamferOffsetFirst {
            get {
                return ResourceManager.GetString("IDS_ChamferOffsetFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смещение второго.
        /// </summary>
        public static string IDS_ChamferOffsetSecond {
            get {
                return ResourceManager.GetString("IDS_ChamferOffsetSecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип.
        /// </summary>
        public static string IDS_ChamferType {
            get {
                return ResourceManager.GetString("IDS_ChamferType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Два размера.
        /// </summary>
        public static string IDS_ChamferTypeAngle {
            get {
                return ResourceManager.GetString("IDS_ChamferTypeAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер и угол.
        /// </summary>
        public static string IDS_ChamferTypeOffsets {
            get {
                return ResourceManager.GetString("IDS_ChamferTypeOffsets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При расчетах использованы не все данные, пожалуйста, проверьте коэффициенты расчета. Обратите внимание на группы: Коэффициенты нагрузки, Коэффициенты формы зуба и Коэффициенты концентрации напряжения..
        /// </summary>
        public static string IDS_CheckInputDataMsg {
            get {
                return ResourceManager.GetString("IDS_CheckInputDataMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция с шевронной вершиной.
        /// </summary>
        public static string IDS_ChevronTopBooleanOperation {
            get {
                return ResourceManager.GetString("IDS_ChevronTopBooleanOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите фрагменты таблицы ПС:.
        /// </summary>
        public static string IDS_ChoosePsTableFragments {
            get {
                return ResourceManager.GetString("IDS_ChoosePsTableFragments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите параметры таблицы ПС:.
        /// </summary>
        public static string IDS_ChoosePsTableParameters {
            get {
                return ResourceManager.GetString("IDS_ChoosePsTableParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент неравномерности распределения расчетной нагрузки.
        /// </summary>
        public static string IDS_CoefficientKA {
            get {
                return ResourceManager.GetString("IDS_CoefficientKA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;A&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKALabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKALabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент динамической нагрузки при расчетах зубьев на прочность при изгибе.
        /// </summary>
        public static string IDS_CoefficientKF {
            get {
                return ResourceManager.GetString("IDS_CoefficientKF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий распределение нагрузки между зубьями при расчетах прочности при изгибе.
        /// </summary>
        public static string IDS_CoefficientKFalpha {
            get {
                return ResourceManager.GetString("IDS_CoefficientKFalpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;Fα&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKFalphaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKFalphaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент концентрации нагрузки при расчете зубьев на прочность при изгибе..
        /// </summary>
        public static string IDS_CoefficientKFbeta {
            get {
                return ResourceManager.GetString("IDS_CoefficientKFbeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;Fβ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKFbetaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKFbetaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;F&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKFLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKFLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий неравномерность распределения нагрузки между зубьями и зависящий от окружной скорости .
        /// </summary>
        public static string IDS_CoefficientKFupsilon {
            get {
                return ResourceManager.GetString("IDS_CoefficientKFupsilon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;Fυ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKFupsilonLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKFupsilonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент динамической нагрузки при расчетах прочности на контактную выносливость.
        /// </summary>
        public static string IDS_CoefficientKH {
            get {
                return ResourceManager.GetString("IDS_CoefficientKH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент «Kα».
        /// </summary>
        public static string IDS_CoefficientKHalfa {
            get {
                return ResourceManager.GetString("IDS_CoefficientKHalfa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;Hα&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKHalphaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKHalphaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий распределение нагрузки между зубьями при расчетах прочности на контактную выносливость..
        /// </summary>
        public static string IDS_CoefficientKHbeta {
            get {
                return ResourceManager.GetString("IDS_CoefficientKHbeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;Hβ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKHbetaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKHbetaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;H&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKHLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKHLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий неравномерность распределения нагрузки между зубьями и зависящий от окружной скорости .
        /// </summary>
        public static string IDS_CoefficientKHupsilon {
            get {
                return ResourceManager.GetString("IDS_CoefficientKHupsilon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;Hυ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKHupsilonLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKHupsilonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий погрешности взаимного расположения зубьев для непрямозубых колес.
        /// </summary>
        public static string IDS_CoefficientKSt {
            get {
                return ResourceManager.GetString("IDS_CoefficientKSt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [k&lt;i&gt;Stβ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientKStLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientKStLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициенты.
        /// </summary>
        public static string IDS_CoefficientsTitle {
            get {
                return ResourceManager.GetString("IDS_CoefficientsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент «YA».
        /// </summary>
        public static string IDS_CoefficientYA {
            get {
                return ResourceManager.GetString("IDS_CoefficientYA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;A&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYALabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYALabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий повышение прочности косых зубьев по сравнению с прямыми при расчетах на прочность при изгибе.
        /// </summary>
        public static string IDS_CoefficientYbeta {
            get {
                return ResourceManager.GetString("IDS_CoefficientYbeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;β&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYbetaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYbetaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий чувствительность зуба к концентрации напряжения.
        /// </summary>
        public static string IDS_CoefficientYd {
            get {
                return ResourceManager.GetString("IDS_CoefficientYd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий влияние деформационного упрочнения или технологического упрочнения основного материала при расчетах на прочность при изгибе.
        /// </summary>
        public static string IDS_CoefficientYdelta {
            get {
                return ResourceManager.GetString("IDS_CoefficientYdelta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;δ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYdeltaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYdeltaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;d&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYdLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYdLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий размеры зоны деформационного упрочнения прочности при расчете при изгибе.
        /// </summary>
        public static string IDS_CoefficientYdSt {
            get {
                return ResourceManager.GetString("IDS_CoefficientYdSt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;dSt&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYdStLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYdStLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент «Yε».
        /// </summary>
        public static string IDS_CoefficientYepsilon {
            get {
                return ResourceManager.GetString("IDS_CoefficientYepsilon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;ε&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYepsilonLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYepsilonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий форму зуба и концентрацию напряжений при расчетах прочности при изгибе.
        /// </summary>
        public static string IDS_CoefficientYFS {
            get {
                return ResourceManager.GetString("IDS_CoefficientYFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;FS&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYFSLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYFSLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий влияние шлифования переходной поверхности зуба.
        /// </summary>
        public static string IDS_CoefficientYg {
            get {
                return ResourceManager.GetString("IDS_CoefficientYg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;G&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYgLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYgLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий градиент напряжений и шероховатость поверхности в зоне деформационного упрочнения при расчетах прочности при изгибе.
        /// </summary>
        public static string IDS_CoefficientYgSt {
            get {
                return ResourceManager.GetString("IDS_CoefficientYgSt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;gSt&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYgStLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYgStLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент долговечности при расчете на изгиб.
        /// </summary>
        public static string IDS_CoefficientYn {
            get {
                return ResourceManager.GetString("IDS_CoefficientYn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;N&lt;/i&gt;];.
        /// </summary>
        public static string IDS_CoefficientYn_ {
            get {
                return ResourceManager.GetString("IDS_CoefficientYn_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;N&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYn_Label {
            get {
                return ResourceManager.GetString("IDS_CoefficientYn_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;N&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYnLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYnLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий влияние двустороннего приложения нагрузки при реверсивном вращении при расчетах на прочность при изгибе.
        /// </summary>
        public static string IDS_CoefficientYNmax {
            get {
                return ResourceManager.GetString("IDS_CoefficientYNmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;Nmax&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYNmaxLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYNmaxLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий шероховатость переходной кривой.
        /// </summary>
        public static string IDS_CoefficientYR {
            get {
                return ResourceManager.GetString("IDS_CoefficientYR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;R&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYRLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYRLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий подачу смазки к зоне зацепления при расчетах зубьев на прочность при изгибе.
        /// </summary>
        public static string IDS_CoefficientYT {
            get {
                return ResourceManager.GetString("IDS_CoefficientYT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;T&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYTLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYTLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий размеры зубчатого колеса при расчетах на прочность при изгибе с целью учета градиента напряжений и относительной чувствительности материала.
        /// </summary>
        public static string IDS_CoefficientYX {
            get {
                return ResourceManager.GetString("IDS_CoefficientYX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;X&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYXLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYXLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий размеры зубчатого колеса при расчетах зубьев на прочность при изгибе.
        /// </summary>
        public static string IDS_CoefficientYZ {
            get {
                return ResourceManager.GetString("IDS_CoefficientYZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Y&lt;i&gt;Z&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientYZLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientYZLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Угол наклона зуба коэффициента.
        /// </summary>
        public static string IDS_CoefficientZbeta {
            get {
                return ResourceManager.GetString("IDS_CoefficientZbeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;β&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZbetaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZbetaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий физические и механические влияния парных сопрежнин зубчатых колес..
        /// </summary>
        public static string IDS_CoefficientZE {
            get {
                return ResourceManager.GetString("IDS_CoefficientZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;E&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZELabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZELabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий суммарную длину контактных линий..
        /// </summary>
        public static string IDS_CoefficientZepsilon {
            get {
                return ResourceManager.GetString("IDS_CoefficientZepsilon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;ε&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZepsilonLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZepsilonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий форму сопрежнин зубьев шестерни и колеса - ZH.
        /// </summary>
        public static string IDS_CoefficientZH {
            get {
                return ResourceManager.GetString("IDS_CoefficientZH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;H&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZHLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZHLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий непрямозубые передачи.
        /// </summary>
        public static string IDS_CoefficientZL {
            get {
                return ResourceManager.GetString("IDS_CoefficientZL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;L&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий безопасность при расчетах зубьев на контактную прочность..
        /// </summary>
        public static string IDS_CoefficientZN {
            get {
                return ResourceManager.GetString("IDS_CoefficientZN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;N&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZNLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZNLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент окружной скорости.
        /// </summary>
        public static string IDS_CoefficientZomega {
            get {
                return ResourceManager.GetString("IDS_CoefficientZomega", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;υ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZomegaLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZomegaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент, учитывающий состояние поверхностей зубьев при расчетах прочности на контактную выносливость..
        /// </summary>
        public static string IDS_CoefficientZR {
            get {
                return ResourceManager.GetString("IDS_CoefficientZR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;R&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZRLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZRLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коэффициент вязкости смазки.
        /// </summary>
        public static string IDS_CoefficientZupsilon {
            get {
                return ResourceManager.GetString("IDS_CoefficientZupsilon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;υ&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZupsilonLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZupsilonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер шестерни коэффициента долговечности.
        /// </summary>
        public static string IDS_CoefficientZX {
            get {
                return ResourceManager.GetString("IDS_CoefficientZX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на [Z&lt;i&gt;X&lt;/i&gt;].
        /// </summary>
        public static string IDS_CoefficientZXLabel {
            get {
                return ResourceManager.GetString("IDS_CoefficientZXLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коническая передача.
        /// </summary>
        public static string IDS_Commands_BevelGearing {
            get {
                return ResourceManager.GetString("IDS_Commands_BevelGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коническая передача.
        /// </summary>
        public static string IDS_Commands_BevelGearing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_BevelGearing_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Коническая передача.
        /// </summary>
        public static string IDS_Commands_BevelGearing_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_BevelGearing_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Построить ...
        /// </summary>
        public static string IDS_Commands_FitJoint_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_FitJoint_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цилиндрическая передача.
        /// </summary>
        public static string IDS_Commands_Gearing {
            get {
                return ResourceManager.GetString("IDS_Commands_Gearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цилиндрическая передача.
        /// </summary>
        public static string IDS_Commands_Gearing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_Gearing_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цилиндрическая передача.
        /// </summary>
        public static string IDS_Commands_Gearing_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_Gearing_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Глобоидная червячная передача.
        /// </summary>
        public static string IDS_Commands_GloboidWormGearing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_GloboidWormGearing_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внутренняя цилиндрическая передача.
        /// </summary>
        public static string IDS_Commands_InnerGearing {
            get {
                return ResourceManager.GetString("IDS_Commands_InnerGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внутренняя цилиндрическая передача.
        /// </summary>
        public static string IDS_Commands_InnerGearing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_InnerGearing_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внутренняя цилиндрическая передача.
        /// </summary>
        public static string IDS_Commands_InnerGearing_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_InnerGearing_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шпоночное соединение.
        /// </summary>
        public static string IDS_Commands_KeyJoint {
            get {
                return ResourceManager.GetString("IDS_Commands_KeyJoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шпоночное соединение.
        /// </summary>
        public static string IDS_Commands_KeyJoint_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_KeyJoint_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шпоночное соединение.
        /// </summary>
        public static string IDS_Commands_KeyJoint_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_KeyJoint_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Эпюры нагрузок.
        /// </summary>
        public static string IDS_Commands_LoadsDiagram {
            get {
                return ResourceManager.GetString("IDS_Commands_LoadsDiagram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Эпюры нагрузок.
        /// </summary>
        public static string IDS_Commands_LoadsDiagram_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_LoadsDiagram_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Эпюры нагрузок.
        /// </summary>
        public static string IDS_Commands_LoadsDiagram_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_LoadsDiagram_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа, параметры.
        /// </summary>
        public static string IDS_Commands_MachinerySpring_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_MachinerySpring_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внешний зуб шестерни.
        /// </summary>
        public static string IDS_Commands_PinionExternal {
            get {
                return ResourceManager.GetString("IDS_Commands_PinionExternal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внешний зуб шестерни.
        /// </summary>
        public static string IDS_Commands_PinionExternal_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_PinionExternal_Button", resourceCulture);
            }
        }
    }
}
