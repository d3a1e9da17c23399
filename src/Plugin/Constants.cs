/*
 * Gathers the gear plugin's shared constants: fixed literal names for model elements, variables,
 * attributes, layers and files, plus display texts and file names read from Properties.Resources.
 * Every field is static readonly, so each initializer runs once, when its class is first touched,
 * and the value never changes afterwards. Resource-backed values therefore keep the language that
 * was current at that moment. Two nested static classes hold accuracy-analysis labels as symbol
 * strings, hint texts and ParameterNameInfo pairs of a localized description with a symbol. Nested
 * classes initialize apart from the outer one, so reading an accuracy label does not run the outer
 * resource lookups.
 */
namespace TFlex.Gears.Plugin
{
    #region Using Directives

    #endregion

    internal static partial class Constants
    {
        /// <summary>
        /// Kept as a double so it mixes with other floating-point terms without a cast. 99999999 is
        /// below 2^53, so the double holds it exactly and equality tests against the same literal
        /// succeed. Its reciprocal is about 1e-8, small but not zero, so dividing a finite value by
        /// it never yields infinity or NaN.
        /// </summary>
        internal static readonly double RackWheelTeethNumber = 99999999;

        /// <summary>
        /// The twelve arc names follow one pattern: Top or Bottom, then X or Y, then an index from
        /// 1 to 3. Each value equals its field name without the Name suffix. They are literals, not
        /// resources, so they read the same in every UI language.
        /// </summary>
        internal static readonly string TopArcX1Name = "TopArcX1";

        internal static readonly string TopArcY1Name = "TopArcY1";

        internal static readonly string TopArcX2Name = "TopArcX2";

        internal static readonly string TopArcY2Name = "TopArcY2";

        internal static readonly string TopArcX3Name = "TopArcX3";

        internal static readonly string TopArcY3Name = "TopArcY3";

        internal static readonly string BottomArcX1Name = "BottomArcX1";

        internal static readonly string BottomArcY1Name = "BottomArcY1";

        internal static readonly string BottomArcX2Name = "BottomArcX2";

        internal static readonly string BottomArcY2Name = "BottomArcY2";

        internal static readonly string BottomArcX3Name = "BottomArcX3";

        internal static readonly string BottomArcY3Name = "BottomArcY3";

        /// <summary>
        /// The four curve names run in the order evolvent, transition, transition, evolvent, and
        /// the numbering restarts for each kind. So SplineEvolvent1 and SplineEvolvent2 frame
        /// SplineTransition1 and SplineTransition2. For the second to fourth entries, the ordinal
        /// in the field name differs from the number in the value; for example, thirdCurveName
        /// holds SplineTransition2.
        /// </summary>
        internal static readonly string firstCurveName = "SplineEvolvent1";

        internal static readonly string secondCurveName = "SplineTransition1";

        internal static readonly string thirdCurveName = "SplineTransition2";

        internal static readonly string fourthCurveName = "SplineEvolvent2";

        internal static readonly string ChamferDepthLineName = "Depth";

        internal static readonly string ChamferOffset1Name = "ChamferOffset1";

        internal static readonly string ChamferOffset2Name = "ChamferOffset2";

        internal static readonly string ChamferOffsetRight1Name = "ChamferOffsetRight1";

        internal static readonly string ChamferOffsetRight2Name = "ChamferOffsetRight2";

        internal static readonly string ChamferDiameterName = "DaDiameter";

        internal static readonly string ChamferBooleanOperationName = "ChamferBool";

        internal static readonly string ChamferRotationOperationName = "ChamferRotation";

        /// <summary>
        /// Unlike the surrounding chamfer names, this one is read from resources, so its text can
        /// differ between UI languages while its literal neighbours stay fixed.
        /// </summary>
        internal static readonly string ChamferProfileName = Properties.Resources.IDS_ConstantsChamferProfileName;

        internal static readonly string outerCircleName = "InnerCircle";

        /// <summary>
        /// The chevron names mix sources too: this one is localized through resources, while the
        /// other chevron names below are fixed literals.
        /// </summary>
        internal static readonly string ChevronTopBooleanOperation = Properties.Resources.IDS_ChevronTopBooleanOperation;

        internal static readonly string ChevronBooleanOperationName = "ChevronBool";

        internal static readonly string ChevronRotationOperationName = "ChevronRotation";

        internal static readonly string ChevronInternalChamferProfileName = "InternalChamfer";

        internal static readonly string ChevronExternalChamferProfileName = "ExternalChamfer";

        internal static readonly string ChevronChannelProfileName = "Channel";

        internal static readonly string ChevronChannelRadiusLineName = "ChannelRadius";

        internal static readonly string ChevronHalfDepthLineName = "ChevronHalfDepth";

        /// <summary>
        /// Source file names come from resources, so each localized resource set can supply its own
        /// file name. If a resource lookup throws while the class initializes, the runtime wraps it
        /// in TypeInitializationException, and every later access to any field of this class throws
        /// again.
        /// </summary>
        internal static readonly string PinionSourceFilename = Properties.Resources.IDS_ConstantsPinionFileName;

        internal static readonly string GearSourceFilename = Properties.Resources.IDS_ConstantsGearFileName;

        internal static readonly string GearInternalSourceFilename = Properties.Resources.IDS_ConstantsInternalGearFileName;

        /// <summary>
        /// The four symbol-drawing file names form a two-by-two set: single gear or gearing, each
        /// in an external and an internal variant, all taken from resources.
        /// </summary>
        internal static readonly string SymbolDrawingGearFileName = Properties.Resources.IDS_Constants_SymbolDrawingGearFileName;

        internal static readonly string SymbolDrawingGearInternalFileName = Properties.Resources.IDS_Constants_SymbolDrawingGearInternalFileName;

        internal static readonly string SymbolDrawingGearingFileName = Properties.Resources.IDS_Constants_SymbolDrawingGearingFileName;

        internal static readonly string SymbolDrawingGearingInternalFileName = Properties.Resources.IDS_Constants_SymbolDrawingGearingInternalFileName;

        /// <summary>
        /// HalfDf and HalfDa hold strings equal to their own field names, with no Name suffix,
        /// unlike most literals in this class.
        /// </summary>
        internal static readonly string HalfDf = "HalfDf";

        internal static readonly string HalfDa = "HalfDa";

        /// <summary>
        /// The VarName group holds plain literals that do not vary with UI language. Default string
        /// equality in C# is ordinal and case-sensitive, so a value differing only in case does not
        /// match.
        /// </summary>
        internal static readonly string HideSecondPartInAssemblyVarName = "HideSecondPartInAssembly";

        internal static readonly string DifferentPartInDetailVarName = "DifferentPartInDetail";

        internal static readonly string SwapPartVarName = "SwapPart";

        internal static readonly string CenterDistanceVarName = "CenterDistance";

        internal static readonly string HalfDaPinionVarName = "HalfDaPinion";

        /// <summary>
        /// The three chevron prototype paths are read from resources and wrap onto a second line
        /// only for width. A localized resource set can point each one at a different path.
        /// </summary>
        internal static readonly string ChevronPinionPrototypePath =
            Properties.Resources.IDS_ConstantsChevronPinionPrototypePath;

        internal static readonly string ChevronGearPrototypePath =
            Properties.Resources.IDS_ConstantsChevronGearPrototypePath;

        internal static readonly string ChevronGearInternalPrototypePath =
            Properties.Resources.IDS_ConstantsChevronInternalGearPrototypePath;

        /// <summary>
        /// Although the name starts in lowercase like a local variable, it is a static field like
        /// the rest, read from resources.
        /// </summary>
        internal static readonly string frontWorkplanePageName = Properties.Resources.IDS_ConstantsFragmentFrontWorkplanePage;

        internal static readonly string DefaultFragmentMaterial =
            Properties.Resources.IDS_ConstantsDefaultFragmentMaterial;

        internal static readonly string GearProfileName = Properties.Resources.IDS_ConstantsGearProfileName;
        
        internal static readonly string startNodePath3DName = Properties.Resources.IDS_ConstantsStart3DNodeName;
        
        internal static readonly string endNodePath3DName = Properties.Resources.IDS_ConstantsEnd3DNodeName;

        internal static readonly string sweptOperName = Properties.Resources.IDS_ConstantsSweepOperation;

        /// <summary>
        /// A literal attribute name, fixed across cultures, unlike the resource-backed names for
        /// the sweep operation and the path nodes just above.
        /// </summary>
        internal static readonly string revolveArrayAttributeName = "TeethRevolveArray";

        /// <summary>
        /// Declared static readonly rather than const, so it cannot appear in a case label, an
        /// attribute argument or a default parameter value, which all require compile-time
        /// constants. It is read at run time and equals 2.
        /// </summary>
        internal static readonly int gearCount = 2;

        /// <summary>
        /// The coordinate-system names and the attribute names below are separate strings. Each
        /// attribute name adds a prefix before the matching coordinate-system name, so an exact
        /// match on one never finds the other.
        /// </summary>
        internal static readonly string BevelPitchConeApexLcs = "PitchConeApex";
        internal static readonly string BevelPitchConeBaseLcs = "PitchConeBase";
        
        internal static readonly string BevelPitchConeApexLcsAttrName = "LorroRexBevelPitchConeApex";
        internal static readonly string BevelPitchConeBaseLcsAttrName = "LorroRexBevelPitchConeBase";

        /// <summary>
        /// Names of two transformation groups, kept as literals so they read the same in every
        /// culture.
        /// </summary>
        internal static readonly string BevelGearTransformationGroupName = "BevelGearOffset";
        internal static readonly string OffsetTransformationGroupName = "CenterDistanceOffset";

        /// <summary>
        /// The prototype file-name prefixes come from resources and can differ per language.
        /// SourcePrototypesRelativePath below is a literal and does not.
        /// </summary>
        internal static readonly string PinionPrototypeFilePrefix = Properties.Resources.IDS_Constants_PrototypePrefixPinion;
        
        internal static readonly string GearPrototypeFilePrefix = Properties.Resources.IDS_Constants_PrototypePrefixGear;

        internal static readonly string WheelPrototypeFilePrefix = Properties.Resources.IDS_Constants_PrototypePrefixWheel;

        /// <summary>
        /// A relative path: it resolves against whatever base directory it is combined with, and
        /// against the process working directory if passed to file APIs alone.
        /// </summary>
        internal static readonly string SourcePrototypesRelativePath = "Prototypes";
        internal static readonly string GearingElementsLayerName = "GearingElements";

        /// <summary>
        /// A bare file name with an .xml extension and no directory part, likewise resolved
        /// relative to whatever base it is joined with.
        /// </summary>
        internal static readonly string SettingsFileName = "MachinerySettings.xml";

        internal static readonly string HelpFileName = Properties.Resources.IDS_ConstantsHelpFileName;

        internal static readonly string ProductStructureSchemeName = Properties.Resources.IDS_Constants_ProductStructureSchemeFileName;

        /// <summary>
        /// Product-structure suffixes come in pairs. The PsName suffixes are localized from
        /// resources, while the PsId suffixes below are English literals, so the Id values stay the
        /// same whatever the UI language.
        /// </summary>
        internal static readonly string PinionPsNameSuffix = Properties.Resources.IDS_PinionPsSuffix;

        internal static readonly string GearPsNameSuffix = Properties.Resources.IDS_GearPsSuffix;

        internal static readonly string WormPsNameSuffix = Properties.Resources.IDS_WormPsSuffix;

        internal static readonly string WormWheelPsNameSuffix = Properties.Resources.IDS_WormWheelPsSuffix;

        /// <summary>
        /// Each Id suffix mirrors one Name suffix above: Pinion, Gear, Worm and WormWheel, in the
        /// same order.
        /// </summary>
        internal static readonly string PinionPsIdSuffix = "Pinion";

        internal static readonly string GearPsIdSuffix = "Gear";

        internal static readonly string WormPsIdSuffix = "Worm";

        internal static readonly string WormWheelPsIdSuffix = "WormWheel";

        /// <summary>
        /// Declared apart from the chevron prototype paths, but read from resources in the same
        /// way.
        /// </summary>
        internal static readonly string BevelPinionPrototypePath =
            Properties.Resources.IDS_ConstantsBevelPinionPrototypePath;

        /// <summary>
        /// Holds accuracy-analysis labels in three shapes: plain symbol strings, hint texts from
        /// resources, and ParameterNameInfo values built from a localized description and a fixed
        /// symbol. As a nested static class, it initializes on its own first access, independent of
        /// the outer Constants fields.
        /// </summary>
        internal static class AccuracyAnalysis
        {
            /// <summary>
            /// Section titles for the ISO and DIN result sets, both localized.
            /// </summary>
            internal static readonly string IsoResults = Properties.Resources.IDS_AccuracyAnalysis_Iso_Results;

            internal static readonly string DinResults = Properties.Resources.IDS_AccuracyAnalysis_Din_Results;

            /// <summary>
            /// Symbols are literals while their _hint partners come from resources, so the symbol
            /// looks the same in every language and only the explanatory text is translated. The
            /// same pairing repeats for the temperature, alpha and delta entries further down.
            /// </summary>
            internal static readonly string Js = "Js";

            internal static readonly string Js_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_JsHint;

            /// <summary>
            /// Subscripts such as ᵢ, ᵣ and ₚ are distinct Unicode characters rather than
            /// formatting, so F'ᵢ and F'i are different strings and never compare equal.
            /// </summary>
            internal static readonly string FDashI = "F'ᵢ";

            internal static readonly string Fr = "Fᵣ";

            internal static readonly string Fc = "Fc";

            internal static readonly string FdoubleDashi = "F''ᵢ";

            internal static readonly string FupsilonW = "Fυw";

            internal static readonly string Fpk = "Fₚₖ";

            internal static readonly string Fp = "Fₚ";

            internal static readonly string _fdashi = "f'ᵢ";

            internal static readonly string _fpb = "fₚb";

            internal static readonly string _fpt = "fₚₜ";

            /// <summary>
            /// 𝒻 lies outside the Basic Multilingual Plane, so it takes a surrogate pair. This
            /// two-symbol string therefore has Length 3, and indexing or Substring by char can
            /// split the pair. The 𝓌 in the E and T parameters below behaves the same way.
            /// </summary>
            internal static readonly string _ff = "f𝒻";

            internal static readonly string _fDoubledashi = "f''ᵢ";

            internal static readonly string _fzz0 = "fzz₀";

            internal static readonly string _fzz = "fzz";

            internal static readonly string _fzk = "fzₖ";

            internal static readonly string ParameterFpxn = "Fₚₓₙ";

            internal static readonly string Parameter_fx = "fₓ";

            internal static readonly string Parameter_fy = "fᵧ";

            internal static readonly string ParameterTH = "Tₕ";

            internal static readonly string ParameterEHsi = "Еₕsi";

            internal static readonly string ParameterEWsi = "E𝓌ₛᵢ";

            internal static readonly string ParameterEWmsi = "E𝓌ₘₛᵢ";

            internal static readonly string ParameterTWm = "T𝓌ₘ";

            internal static readonly string ParameterTW = "T𝓌";

            internal static readonly string ParameterEcs = "Tcₛ";

            internal static readonly string ParameterTc = "Tc";

            internal static readonly string ParameterEalfaDoubledash_s = "Eα''ₛ";

            internal static readonly string ParameterEalfaDoubledash_i = "Eα''ᵢ";

            internal static readonly string ParameterEMs = "Eₘₛ";

            internal static readonly string ParameterTM = "Tₘ";

            /// <summary>
            /// From here on, the DIN setting labels are all resource-backed, with no symbol literal
            /// beside them.
            /// </summary>
            internal static readonly string DimensionLg = Properties.Resources.IDS_AccuracyAnalysis_Din_DimensionLg;

            internal static readonly string AccuracyGrade = Properties.Resources.IDS_AccuracyAnalysis_Din_AccuracyGrade;

            internal static readonly string AccuracyGradeGear = Properties.Resources.IDS_AccuracyAnalysis_Din_AccuracyGrade_Gear;

            internal static readonly string SecondAccuracyGrade = Properties.Resources.IDS_AccuracyAnalysis_Din_SecondAccuracyGrade;

            internal static readonly string SecondAccuracyGradeGear = Properties.Resources.IDS_AccuracyAnalysis_Din_SecondAccuracyGrade_Gear;

            internal static readonly string Din3967Abmassreiche = Properties.Resources.IDS_AccuracyAnalysis_Din_Din3967Abmassreiche;

            internal static readonly string Din3967Toleranzereiche = Properties.Resources.IDS_AccuracyAnalysis_Din_Din3967Toleranzereiche;

            internal static readonly string BearingsBase = Properties.Resources.IDS_AccuracyAnalysis_Din_Din3964BearingsBase;

            internal static readonly string TemperatureG = "tg";

            internal static readonly string TemperatureG_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_TemperatureG;

            internal static readonly string TemperatureR = "tᵣ";

            internal static readonly string TemperatureR_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_TemperatureR;

            internal static readonly string AlfaG = "αg";

            internal static readonly string AlfaG_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_AlfaG;

            internal static readonly string AlfaR  = "αᵣ";

            internal static readonly string AlfaR_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_AlfaR;

            /// <summary>
            /// Both the label and its hint come from resources, unlike the symbol-and-hint pairs
            /// around it.
            /// </summary>
            internal static readonly string Wasseraufnahme = Properties.Resources.IDS_AccuracyAnalysis_Din_Wasseraufnahme;

            internal static readonly string Wasseraufnahme_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_WasseraufnahmeHint;

            internal static readonly string DeltaJB = "Δjb";

            internal static readonly string DeltaJB_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_DeltaJB;

            internal static readonly string DeltaJE = "Δjₑ";

            internal static readonly string DeltaJE_hint = Properties.Resources.IDS_AccuracyAnalysis_Din_DeltaJE;

            /// <summary>
            /// Each ParameterNameInfo is built with the localized description first and the fixed
            /// symbol second. The order matters: both arguments are strings, so swapping them still
            /// compiles.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_j_nmin = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_j_nmin, "jₙₘᵢₙ");

            internal static readonly ParameterNameInfo Parameter_fa = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_fa, "fₐ");

            internal static readonly ParameterNameInfo Parameter_ff = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_Parameter_ff, "ff");

            internal static readonly ParameterNameInfo Parameter_fHAlfa = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_Parameter_fHAlfa, "fₕα");

            internal static readonly ParameterNameInfo ParameterFf = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterFf, "Ff");

            internal static readonly ParameterNameInfo Parameter_fp = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_Parameter_fp, "fₚ");

            internal static readonly ParameterNameInfo Parameter_fu = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_Parameter_fu, "fᵤ");

            internal static readonly ParameterNameInfo ParameterFp = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterFp, "Fₚ");

            internal static readonly ParameterNameInfo ParameterFpz8 = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterFpz8, "Fₚz/₈");

            /// <summary>
            /// The symbol Fᵣ also appears in the plain Fr string and in ParameterFrIso, so a symbol
            /// alone does not identify an entry. The field, or the description, tells them apart.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFr = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterFr, "Fᵣ");

            internal static readonly ParameterNameInfo ParameterRs = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterRs, "Rₛ");

            internal static readonly ParameterNameInfo ParameterFBeta = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterFBeta, "Fᵦ");

            internal static readonly ParameterNameInfo Parameter_fBetaf = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_Parameter_fBetaf, "fᵦf");

            internal static readonly ParameterNameInfo ParameterAsneTheSameEsns = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterAsneTheSameEsns, "Aₛₙₑ");

            internal static readonly ParameterNameInfo ParameterTsn = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterTsn, "Tₛₙ");

            internal static readonly ParameterNameInfo ParameterAae = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterAae, "Aₐₑ");

            internal static readonly ParameterNameInfo ParameterAai = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterAai, "Aₐᵢ");

            internal static readonly ParameterNameInfo ParameterFSumBeta = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterFSumBeta, "fΣᵦ");

            internal static readonly ParameterNameInfo ParameterAdae = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterAdae, "Adₐₑ");

            internal static readonly ParameterNameInfo ParameterAdai = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Din_Results_ParameterAdai, "Adₐᵢ");

            /// <summary>
            /// The ISO result entries start here; their resource keys carry an Iso_Results part
            /// where the entries above carry Din_Results.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fpT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_Parameter_fpT, "fₚₜ");

            internal static readonly ParameterNameInfo ParameterFpT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_ParameterFpT, "Fₚₜ");

            internal static readonly ParameterNameInfo ParameterFpkT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_ParameterFpkT, "Fₚₖₜ");

            internal static readonly ParameterNameInfo Parameter_fHAlfaT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_Parameter_fHAlfaT, "fₕαₜ");

            internal static readonly ParameterNameInfo Parameter_ffAlfaT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_Parameter_ffAlfaT, "ffₕαₜ");

            internal static readonly ParameterNameInfo ParameterFAlfaT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_ParameterFAlfaT, "Fαₜ");

            internal static readonly ParameterNameInfo Parameter_ffBetaT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_Parameter_ffBetaT, "ffᵦₜ");

            internal static readonly ParameterNameInfo ParameterFBetaT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_ParameterFBetaT, "Fᵦₜ");

            internal static readonly ParameterNameInfo ParameterFrT = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_ParameterFrT, "Fᵣₜ");

            /// <summary>
            /// Shares its symbol F''ᵢ with the plain FdoubleDashi string and with the rack entry of
            /// the same name, so the symbol cannot serve as a unique key.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFdoubleDashi = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_ParameterFdoubleDashi, "F''ᵢ");

            internal static readonly ParameterNameInfo Parameter_fDoubledashi = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_Parameter_fDoubledashi, "f''ᵢ");

            internal static readonly ParameterNameInfo ParameterFrIso = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Iso_Results_Parameter_ParameterFrIso, "Fᵣ");

            /// <summary>
            /// The last two entries take their descriptions from a DiametersNorm group of resource
            /// keys, just as j_nmin and fa at the top take theirs from BacklashNorm.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterEda = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_DiametersNorm_Eda, "Edₐ");

            internal static readonly ParameterNameInfo ParameterTda = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_DiametersNorm_Tda, "Tdₐ");
        }

        /// <summary>
        /// Every entry here passes a third argument, micrometres from TFlex.Model.Units, where the
        /// AccuracyAnalysis entries pass only a description and a symbol. Declaration order follows
        /// the resource keys: KinematicsRack, then SmoothOperationRack, ContactRack and
        /// BacklashRack.
        /// </summary>
        internal static class AccuracyAnalysisGostRack
        {
            /// <summary>
            /// The unit is written with its full namespace because the using-directives region at
            /// the top is empty.
            /// </summary>
            internal static readonly ParameterNameInfo Fdashi = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_KinematicsRack_Fdashi, "F'ᵢ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Fp = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_KinematicsRack_Fp, "Fₚ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Fpg = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_KinematicsRack_Fpg, "Fₚg", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo FdoubleDashi = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_KinematicsRack_FdoubleDashi, "F''ᵢ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Fr = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_KinematicsRack_Fr, "Fᵣ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Fdashi0 = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_KinematicsRack_Fdashi0, "F'ᵢ0", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Param_fdashi = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fdashi, "f'ᵢ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Param_fpt = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fpt, "fₚₜ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Param_ff = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_ff, "ff", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Param_fDoubledashi = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Param_fDoubledashi, "f''ᵢ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fpb = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Parameter_fpb, "fₚb", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Fbeta = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_ContactRack_Fbeta, "Fᵦ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Param_fx = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_ContactRack_Param_fx, "fₓ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Param_fy = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_ContactRack_Param_fy, "fᵧ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Fk = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_ContactRack_Fk, "Fk", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            /// <summary>
            /// Param_j_nmin and Param_fa reuse the symbols of Parameter_j_nmin and Parameter_fa in
            /// AccuracyAnalysis, but they read other resource keys and also carry a unit, so the
            /// two sets are not interchangeable.
            /// </summary>
            internal static readonly ParameterNameInfo Param_j_nmin = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_Param_j_nmin, "jₙₘᵢₙ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Param_fa = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_Param_fa, "fₐ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo ParameterEHs = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEHs, "Еₕs", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            /// <summary>
            /// This symbol uses a plain H, while AccuracyAnalysis.ParameterTH uses a subscript ₕ,
            /// so the two strings differ.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterTH = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTH, "TH", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo ParameterEss = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEss, "Eₛₛ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo ParameterTs = new ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTs, "Tₛ", TFlex.Model.Units.StandardUnits.Length.Micrometer);

        }

        internal partial class DinAccuracyClearance 
        {
        }
    }
}
