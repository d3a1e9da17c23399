namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TFlex.Gears.Plugin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string DimensionU {
            get {
                return ResourceManager.GetString("DimensionU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_ContextMenu_ConvertToGearing {
            get {
                return ResourceManager.GetStream("IDI_ContextMenu_ConvertToGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_ContextMenu_NotRefresh {
            get {
                return ResourceManager.GetStream("IDI_ContextMenu_NotRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_ContextMenu_Refresh {
            get {
                return ResourceManager.GetStream("IDI_ContextMenu_Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_ContextMenu_Simplified {
            get {
                return ResourceManager.GetStream("IDI_ContextMenu_Simplified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_FilterPanelExternalOperation {
            get {
                return ResourceManager.GetStream("IDI_FilterPanelExternalOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonBevelGearing {
            get {
                return ResourceManager.GetStream("IDI_RibbonBevelGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon, похожий на System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon IDI_RibbonCreate {
            get {
                object obj = ResourceManager.GetObject("IDI_RibbonCreate", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonFitJoint {
            get {
                return ResourceManager.GetStream("IDI_RibbonFitJoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonGearing {
            get {
                return ResourceManager.GetStream("IDI_RibbonGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonGloboidWormGearing {
            get {
                return ResourceManager.GetStream("IDI_RibbonGloboidWormGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonInnerGearing {
            get {
                return ResourceManager.GetStream("IDI_RibbonInnerGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonKeyJoint {
            get {
                return ResourceManager.GetStream("IDI_RibbonKeyJoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonLoadsDiagram {
            get {
                return ResourceManager.GetStream("IDI_RibbonLoadsDiagram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonMachinerySpring {
            get {
                return ResourceManager.GetStream("IDI_RibbonMachinerySpring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonPinionExternal {
            get {
                return ResourceManager.GetStream("IDI_RibbonPinionExternal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonPinionInternal {
            get {
                return ResourceManager.GetStream("IDI_RibbonPinionInternal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonProductStructure {
            get {
                return ResourceManager.GetStream("IDI_RibbonProductStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonRackGearing {
            get {
                return ResourceManager.GetStream("IDI_RibbonRackGearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonReport {
            get {
                return ResourceManager.GetStream("IDI_RibbonReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonRollingBearing {
            get {
                return ResourceManager.GetStream("IDI_RibbonRollingBearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonSettings {
            get {
                return ResourceManager.GetStream("IDI_RibbonSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonShaft {
            get {
                return ResourceManager.GetStream("IDI_RibbonShaft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonShowHelp {
            get {
                return ResourceManager.GetStream("IDI_RibbonShowHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonSingleRowPlanetary {
            get {
                return ResourceManager.GetStream("IDI_RibbonSingleRowPlanetary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonSplineJoint {
            get {
                return ResourceManager.GetStream("IDI_RibbonSplineJoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonSymbolDrawing {
            get {
                return ResourceManager.GetStream("IDI_RibbonSymbolDrawing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonTable {
            get {
                return ResourceManager.GetStream("IDI_RibbonTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonThreePinionChain {
            get {
                return ResourceManager.GetStream("IDI_RibbonThreePinionChain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonWheel {
            get {
                return ResourceManager.GetStream("IDI_RibbonWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.IO.UnmanagedMemoryStream, похожий на System.IO.MemoryStream.
        /// </summary>
        public static System.IO.UnmanagedMemoryStream IDI_RibbonWormGearing {
            get {
                return ResourceManager.GetStream("IDI_RibbonWormGearing", resourceCulture);
            }
        }
        
        public static string IDS_AbsoluteSpeedPlotType {
            get {
                return ResourceManager.GetString("IDS_AbsoluteSpeedPlotType", resourceCulture);
            }
        }
        
        public static string IDS_Accuracy {
            get {
                return ResourceManager.GetString("IDS_Accuracy", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_Ecs {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_Ecs", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_EMs {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_EMs", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_EWmsi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_EWmsi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_EWsi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_EWsi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_fa {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_fa", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_General {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_General", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_j_nmin {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_j_nmin", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_ParameterEHsi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_ParameterEHsi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_Pinion {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_Pinion", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_Rack {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_Rack", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_Tc {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_Tc", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_TH {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_TH", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_TM {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_TM", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_TW {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_TW", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashNorm_TWm {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashNorm_TWm", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_BacklashToleranceType {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_BacklashToleranceType", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Contact {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Contact", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ContactsNorm {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ContactsNorm", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ContactsNorm_Fbeta {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ContactsNorm_Fbeta", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ContactsNorm_Fk {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ContactsNorm_Fk", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ContactsNorm_Fpxn {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ContactsNorm_Fpxn", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ContactsNorm_fx {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ContactsNorm_fx", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ContactsNorm_fy {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ContactsNorm_fy", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_DiametersNorm {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_DiametersNorm", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_DiametersNorm_Eda {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_DiametersNorm_Eda", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_DiametersNorm_Tda {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_DiametersNorm_Tda", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_AccuracyGrade {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_AccuracyGrade", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_AccuracyGrade_Gear {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_AccuracyGrade_Gear", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_AlfaG {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_AlfaG", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_AlfaR {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_AlfaR", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Bearings_GearsAxis {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Bearings_GearsAxis", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Bearings_Parallel {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Bearings_Parallel", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Bearings_PinionsAxis {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Bearings_PinionsAxis", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DeltaJae {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DeltaJae", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DeltaJai {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DeltaJai", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DeltaJF {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DeltaJF", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DeltaJQ {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DeltaJQ", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DeltaJSummBeta {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DeltaJSummBeta", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DeltaJUpsilon {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DeltaJUpsilon", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DinJbnMax_Hint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DinJbnMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_DinJbnMin_Hint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_DinJbnMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_JtMax_Hint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_JtMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Clearance_JtMin_Hint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Clearance_JtMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_DeltaJB {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_DeltaJB", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_DeltaJE {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_DeltaJE", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_DimensionLg {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_DimensionLg", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Din3964BearingsBase {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Din3964BearingsBase", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Din3967Abmassreiche {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Din3967Abmassreiche", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Din3967Toleranzereiche {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Din3967Toleranzereiche", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Include3967Annex {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Include3967Annex", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_JsHint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_JsHint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_LgGear {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_LgGear", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_LgPinion {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_LgPinion", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_Clearance {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_Clearance", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_JtMaxHint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_JtMaxHint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_JtMinHint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_JtMinHint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_Parameter_fBetaf {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_Parameter_fBetaf", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_Parameter_ff {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_Parameter_ff", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_Parameter_fHAlfa {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_Parameter_fHAlfa", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_Parameter_fp {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_Parameter_fp", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_Parameter_fu {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_Parameter_fu", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterAae {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterAae", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterAai {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterAai", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterAdae {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterAdae", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterAdai {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterAdai", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterAsneTheSameEsns {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterAsneTheSameEsns", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterFBeta {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterFBeta", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterFf {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterFf", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterFp {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterFp", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterFpz8 {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterFpz8", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterFr {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterFr", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterFSumBeta {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterFSumBeta", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterRs {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterRs", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Results_ParameterTsn {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Results_ParameterTsn", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_SecondAccuracyGrade {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_SecondAccuracyGrade", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_SecondAccuracyGrade_Gear {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_SecondAccuracyGrade_Gear", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_TemperatureG {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_TemperatureG", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_TemperatureR {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_TemperatureR", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_Wasseraufnahme {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_Wasseraufnahme", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Din_WasseraufnahmeHint {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Din_WasseraufnahmeHint", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_DinItem {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_DinItem", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ErrorClass {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ErrorClass", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_FilterRange {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_FilterRange", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_BacklashRack_Param_fa {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_BacklashRack_Param_fa", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_BacklashRack_Param_j_nmin {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_BacklashRack_Param_j_nmin", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEHs {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEHs", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEss {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEss", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTH {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTH", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTs {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTs", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_ContactRack_Fbeta {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_ContactRack_Fbeta", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_ContactRack_Fk {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_ContactRack_Fk", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_ContactRack_Param_fx {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_ContactRack_Param_fx", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_ContactRack_Param_fy {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_ContactRack_Param_fy", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_KinematicsRack_Fdashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_KinematicsRack_Fdashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_KinematicsRack_Fdashi0 {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_KinematicsRack_Fdashi0", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_KinematicsRack_FdoubleDashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_KinematicsRack_FdoubleDashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_KinematicsRack_Fp {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_KinematicsRack_Fp", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_KinematicsRack_Fpg {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_KinematicsRack_Fpg", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_KinematicsRack_Fr {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_KinematicsRack_Fr", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fdashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fdashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fDoubledashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fDoubledashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_ff {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_ff", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fpt {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fpt", resourceCulture);
            }
        }
    }
}
