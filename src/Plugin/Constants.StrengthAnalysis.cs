/*
 * Holds the display metadata for gear strength-analysis parameters as a nested static class of the
 * partial Constants class. Each entry pairs a symbol, written with Unicode subscript or look-alike
 * letters, with a localized description from Properties.Resources, and some entries also carry a
 * unit from StandardUnits. Most entries are ParameterNameInfo objects created once during static
 * initialization and shared read-only after that. The regions group them into resource-labelled
 * contact and bending coefficients, contact and bending results, DIN/ISO input factors, and ISO
 * result values. Several ParameterNameInfo fields are built from the raw symbol and hint strings
 * declared first, so the order of declarations matters.
 */
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.Constants;

namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        /// <summary>
        /// The class has only static readonly fields and no methods. C# runs their initializers
        /// once, in textual order, before any field is first used. Every Properties.Resources
        /// lookup is therefore read a single time, and a UI culture change made later does not
        /// change text already stored here.
        /// </summary>
        internal static class StrengthAnalysis
        {
            #region fInit Constants

            #region ISO Гост Constants

            /// <summary>
            /// Raw symbol strings and their _hint resource strings come in pairs. FpbGost and
            /// FkDinIso below are built from fpb, and FkDinIso also uses fpb_hint.
            /// </summary>
            internal static readonly string fpb = "fₚb";
            /// <summary>
            /// The hint is a localized resource string rather than a literal, which is why these
            /// fields are static readonly and not const.
            /// </summary>
            internal static readonly string fpb_hint = Properties.Resources.IDS_StrengthAnalysis_Iso_fpb_hint;
            internal static readonly string fpe = "fₚₑ";
            internal static readonly string fpe_hint = Properties.Resources.IDS_StrengthAnalysis_Iso_fpe_hint;
            /// <summary>
            /// fHBetaT and fHBetaT_hint together feed FbetaDinIso in the DIN/ISO region.
            /// </summary>
            internal static readonly string fHBetaT = "fₕᵦₜ";
            internal static readonly string fHBetaT_hint = Properties.Resources.IDS_StrengthAnalysis_Iso_fHBetaT_hint;
            internal static readonly string fHBeta = "fₕᵦ";
            internal static readonly string fHBeta_hint = Properties.Resources.IDS_StrengthAnalysis_Iso_fHBeta_hint;
            /// <summary>
            /// fHBeta5 and fHBeta5_hint feed FpbDin.
            /// </summary>
            internal static readonly string fHBeta5 = "fₕᵦ₅";
            internal static readonly string fHBeta5_hint = Properties.Resources.IDS_StrengthAnalysis_Iso_fHBeta5_hint;
            /// <summary>
            /// fHBetaT6 and its hint feed FpbIso. The hint's name puts the 6 after "hint"
            /// (fHBetaT_hint6), unlike fHBeta5_hint, so search for the exact name when tracing
            /// uses.
            /// </summary>
            internal static readonly string fHBetaT6 = "fₕᵦₜ₆";
            internal static readonly string fHBetaT_hint6 = Properties.Resources.IDS_StrengthAnalysis_Iso_fHBetaT_hint6;
            /// <summary>
            /// Fk and Fbeta are the symbols used by FkGost and FbetaGost. Unlike the fields above,
            /// neither has a matching _hint string, because the GOST entries take their
            /// descriptions straight from resources.
            /// </summary>
            internal static readonly string Fk = "Fₖ";
            internal static readonly string Fbeta = "Fᵦ";

            /// <summary>
            /// IsoPitPermissible takes its description from the IDS_IsoPitsBrief resource and does
            /// not reuse any of the raw symbol fields above.
            /// </summary>
            internal static readonly ParameterNameInfo IsoPitPermissible =
               new ParameterNameInfo(Properties.Resources.IDS_IsoPitsBrief, "");

            /// <summary>
            /// FkGost reads Fk while the class is being initialized. Fk is declared earlier, so it
            /// already holds its value here. Moving this field above Fk would make it capture null,
            /// with no compile-time warning.
            /// </summary>
            internal static readonly ParameterNameInfo FkGost =
                new ParameterNameInfo(Properties.Resources.IDS_ContactLineBearingSkew, Fk);

            /// <summary>
            /// FbetaGost has the same dependence on the order of declaration as FkGost, here on
            /// Fbeta.
            /// </summary>
            internal static readonly ParameterNameInfo FbetaGost =
                new ParameterNameInfo(Properties.Resources.IDS_ToothDirectionMargin, Fbeta);

            /// <summary>
            /// FpbGost reuses the fpb symbol that FkDinIso also uses, so both entries show the same
            /// symbol text with different descriptions.
            /// </summary>
            internal static readonly ParameterNameInfo FpbGost =
                new ParameterNameInfo(Properties.Resources.IDS_ToothPitchLimitTolerance, fpb);

            #endregion

            #region Контактка 

            /// <summary>
            /// In the contact coefficients, both the description and the symbol come from resources
            /// (an IDS_X / IDS_XLabel pair), so the shown symbol can change with localization. The
            /// DIN/ISO entries further down write their symbols as literals instead.
            /// </summary>
            internal static readonly ParameterNameInfo CoefficientKH =
                new ParameterNameInfo(Properties.Resources.IDS_CoefficientKH, Properties.Resources.IDS_CoefficientKHLabel);
            internal static readonly ParameterNameInfo CoefficientKA =
               new ParameterNameInfo(Properties.Resources.IDS_CoefficientKA, Properties.Resources.IDS_CoefficientKALabel);
            internal static readonly ParameterNameInfo CoefficientKHupsilon =
               new ParameterNameInfo(Properties.Resources.IDS_CoefficientKHupsilon, Properties.Resources.IDS_CoefficientKHupsilonLabel);
            internal static readonly ParameterNameInfo CoefficientKHbeta =
              new ParameterNameInfo(Properties.Resources.IDS_CoefficientKHbeta, Properties.Resources.IDS_CoefficientKHbetaLabel);
            /// <summary>
            /// The description key is spelled IDS_CoefficientKHalfa while the label key uses
            /// "alpha", so a search for either spelling alone misses one of the two keys.
            /// </summary>
            internal static readonly ParameterNameInfo CoefficientKHalpha =
              new ParameterNameInfo(Properties.Resources.IDS_CoefficientKHalfa, Properties.Resources.IDS_CoefficientKHalphaLabel);
            internal static readonly ParameterNameInfo CoefficientZE =
              new ParameterNameInfo(Properties.Resources.IDS_CoefficientZE, Properties.Resources.IDS_CoefficientZELabel);
            internal static readonly ParameterNameInfo CoefficientZepsilon =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZepsilon, Properties.Resources.IDS_CoefficientZepsilonLabel);
            internal static readonly ParameterNameInfo CoefficientZbeta =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZbeta, Properties.Resources.IDS_CoefficientZbetaLabel);
            internal static readonly ParameterNameInfo CoefficientZH =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZH, Properties.Resources.IDS_CoefficientZHLabel);
            internal static readonly ParameterNameInfo CoefficientZNPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZN, Properties.Resources.IDS_CoefficientZNLabel);
            internal static readonly ParameterNameInfo CoefficientZLPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZL, Properties.Resources.IDS_CoefficientZLabel);
            internal static readonly ParameterNameInfo CoefficientZR =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZR, Properties.Resources.IDS_CoefficientZRLabel);
            internal static readonly ParameterNameInfo CoefficientZupsilonPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZupsilon, Properties.Resources.IDS_CoefficientZupsilonLabel);
            internal static readonly ParameterNameInfo CoefficientZomegaPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZomega, Properties.Resources.IDS_CoefficientZomegaLabel);
            internal static readonly ParameterNameInfo CoefficientZXPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientZX, Properties.Resources.IDS_CoefficientZXLabel);
            /// <summary>
            /// SigmaHlim and SigmaHPmax are the only entries in this contact group that pass a
            /// unit, megapascal. The coefficients and SHmin are created without one.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaHlim =
            new ParameterNameInfo(Properties.Resources.IDS_SigmaHlim, Properties.Resources.IDS_SigmaHlimLabel, StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SigmaHPmax =
            new ParameterNameInfo(Properties.Resources.IDS_SigmaHPmax, Properties.Resources.IDS_SigmaHPmaxLabel, StandardUnits.Pressure.Megapascal);
            /// <summary>
            /// SHmin uses the two-string constructor, so no unit is attached to it.
            /// </summary>
            internal static readonly ParameterNameInfo SHmin =
            new ParameterNameInfo(Properties.Resources.IDS_SHmin, Properties.Resources.IDS_SHminLabel);
            #endregion

            #region Изгиб

            /// <summary>
            /// The bending coefficients mirror the contact group above: each is a description
            /// resource plus a label resource, and none passes a unit.
            /// </summary>
            internal static readonly ParameterNameInfo CoefficientKF =
                new ParameterNameInfo(Properties.Resources.IDS_CoefficientKF, Properties.Resources.IDS_CoefficientKFLabel);
            /// <summary>
            /// DubbedCoefficientKA is built from the same two resources as CoefficientKA, yet it is
            /// a separate object. Both show identical text, while a reference comparison tells them
            /// apart, so replacing one with the other can change code that compares instances.
            /// </summary>
            internal static readonly ParameterNameInfo DubbedCoefficientKA =
               new ParameterNameInfo(Properties.Resources.IDS_CoefficientKA, Properties.Resources.IDS_CoefficientKALabel);
            internal static readonly ParameterNameInfo CoefficientKFupsilon =
               new ParameterNameInfo(Properties.Resources.IDS_CoefficientKFupsilon, Properties.Resources.IDS_CoefficientKFupsilonLabel);
            internal static readonly ParameterNameInfo CoefficientKFbeta =
              new ParameterNameInfo(Properties.Resources.IDS_CoefficientKFbeta, Properties.Resources.IDS_CoefficientKFbetaLabel);
            internal static readonly ParameterNameInfo CoefficientKFalpha =
              new ParameterNameInfo(Properties.Resources.IDS_CoefficientKFalpha, Properties.Resources.IDS_CoefficientKFalphaLabel);
            /// <summary>
            /// CoefficientKStPair begins the entries whose field names end in "Pair". Their
            /// construction is no different from that of the entries without the suffix.
            /// </summary>
            internal static readonly ParameterNameInfo CoefficientKStPair =
              new ParameterNameInfo(Properties.Resources.IDS_CoefficientKSt, Properties.Resources.IDS_CoefficientKStLabel);
            internal static readonly ParameterNameInfo CoefficientYFSPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYFS, Properties.Resources.IDS_CoefficientYFSLabel);
            internal static readonly ParameterNameInfo CoefficientYbeta =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYbeta, Properties.Resources.IDS_CoefficientYbetaLabel);
            internal static readonly ParameterNameInfo CoefficientYepsilon =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYepsilon, Properties.Resources.IDS_CoefficientYepsilonLabel);
            internal static readonly ParameterNameInfo CoefficientYNPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYn, Properties.Resources.IDS_CoefficientYnLabel);
            internal static readonly ParameterNameInfo CoefficientYRPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYR, Properties.Resources.IDS_CoefficientYRLabel);
            internal static readonly ParameterNameInfo CoefficientYXPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYX, Properties.Resources.IDS_CoefficientYXLabel);
            internal static readonly ParameterNameInfo CoefficientYdeltaPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYdelta, Properties.Resources.IDS_CoefficientYdeltaLabel);
            internal static readonly ParameterNameInfo CoefficientYTPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYT, Properties.Resources.IDS_CoefficientYTLabel);
            internal static readonly ParameterNameInfo CoefficientYZPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYZ, Properties.Resources.IDS_CoefficientYZLabel);
            internal static readonly ParameterNameInfo CoefficientYgPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYg, Properties.Resources.IDS_CoefficientYgLabel);
            internal static readonly ParameterNameInfo CoefficientYdPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYd, Properties.Resources.IDS_CoefficientYdLabel);
            internal static readonly ParameterNameInfo CoefficientYAPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYA, Properties.Resources.IDS_CoefficientYALabel);
            internal static readonly ParameterNameInfo CoefficientYgStPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYgSt, Properties.Resources.IDS_CoefficientYgStLabel);
            internal static readonly ParameterNameInfo CoefficientYdStPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYdSt, Properties.Resources.IDS_CoefficientYdStLabel);
            internal static readonly ParameterNameInfo CoefficientYNmaxPair =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYNmax, Properties.Resources.IDS_CoefficientYNmaxLabel);
            /// <summary>
            /// SigmaFlimb0Pair, SigmaFPmaxPair, SigmaFStPair and SigmaFSt0Pair pass no unit, unlike
            /// SigmaHlim and SigmaHPmax in the contact group. Any megapascal display for them
            /// cannot come from these objects.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaFlimb0Pair =
            new ParameterNameInfo(Properties.Resources.IDS_SigmaFlimb0, Properties.Resources.IDS_SigmaFlimb0Label);
            internal static readonly ParameterNameInfo SigmaFPmaxPair =
            new ParameterNameInfo(Properties.Resources.IDS_SigmaFPmax, Properties.Resources.IDS_SigmaFPmaxLabel);
            internal static readonly ParameterNameInfo SigmaFStPair =
            new ParameterNameInfo(Properties.Resources.IDS_SigmaFSt, Properties.Resources.IDS_SigmaFStLabel);
            internal static readonly ParameterNameInfo SigmaFSt0Pair =
            new ParameterNameInfo(Properties.Resources.IDS_SigmaFSt0, Properties.Resources.IDS_SigmaFSt0Label);
            /// <summary>
            /// SFmin, like SHmin, is a two-string entry without a unit.
            /// </summary>
            internal static readonly ParameterNameInfo SFmin =
            new ParameterNameInfo(Properties.Resources.IDS_SFmin, Properties.Resources.IDS_SFminLabel);
            /// <summary>
            /// LoadType, OtherGearingTorque and CoefficientYn use the single-argument constructor.
            /// They carry only a description resource, with no separate label resource and no unit.
            /// </summary>
            internal static readonly ParameterNameInfo LoadType =
            new ParameterNameInfo(Properties.Resources.IDS_LoadType);
            internal static readonly ParameterNameInfo OtherGearingTorque =
            new ParameterNameInfo(Properties.Resources.IDS_OtherGearingTorque);
            /// <summary>
            /// CoefficientYn reads IDS_CoefficientYn_Label, while CoefficientYNPair above reads
            /// IDS_CoefficientYn and IDS_CoefficientYnLabel, so the two are distinct entries with
            /// possibly different text.
            /// </summary>
            internal static readonly ParameterNameInfo CoefficientYn =
            new ParameterNameInfo(Properties.Resources.IDS_CoefficientYn_Label);
            #endregion

            #region Dynamic

            #region Контактка 

            /// <summary>
            /// The contact result entries give the stresses SigmaH and SigmaHMax megapascal. SH and
            /// the cycle count get no unit, and WorkResource is given in hours.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaH =
                new ParameterNameInfo(Properties.Resources.IDS_ContactAnalysisSigmaH, Properties.Resources.IDS_ContactAnalysisSigmaHLabel, StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SigmaHMax =
                new ParameterNameInfo(Properties.Resources.IDS_ContactAnalysisSigmaHmax, Properties.Resources.IDS_ContactAnalysisSigmaHmaxLabel, StandardUnits.Pressure.Megapascal);
            /// <summary>
            /// SH is created without a unit, in the same way as SHmin.
            /// </summary>
            internal static readonly ParameterNameInfo SH =
                new ParameterNameInfo(Properties.Resources.IDS_ContactAnalysisSH, Properties.Resources.IDS_ContactAnalysisSHLabel);
            internal static readonly ParameterNameInfo СyclesNumberNL =
                new ParameterNameInfo(Properties.Resources.IDS_ContactAnalysisСyclesNumberNL, Properties.Resources.IDS_ContactAnalysisСyclesNumberNLLabel);
            /// <summary>
            /// WorkResource is the only entry in this contact block with a time unit,
            /// StandardUnits.Time.Hour.
            /// </summary>
            internal static readonly ParameterNameInfo WorkResource =
                new ParameterNameInfo(Properties.Resources.IDS_WorkResource, Properties.Resources.IDS_WorkResourceLabel, StandardUnits.Time.Hour);

            #endregion

            #region Изгиб 

            /// <summary>
            /// The bending result block follows the contact block's pattern: SigmaF and SigmaFmax
            /// are in megapascal, SF and the cycle count have no unit, and the service life is in
            /// hours.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaF =
                new ParameterNameInfo(Properties.Resources.IDS_BendingAnalysisSigmaF, Properties.Resources.IDS_BendingAnalysisSigmaFLabel, StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SigmaFmax =
                new ParameterNameInfo(Properties.Resources.IDS_BendingAnalysisSigmaFmax, Properties.Resources.IDS_BendingAnalysisSigmaFmaxLabel, StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SF =
                new ParameterNameInfo(Properties.Resources.IDS_BendingAnalysisSF, Properties.Resources.IDS_BendingAnalysisSFLabel);
            internal static readonly ParameterNameInfo BendingСyclesNumberNL =
                new ParameterNameInfo(Properties.Resources.IDS_BendingAnalysisСyclesNumberNL, Properties.Resources.IDS_BendingAnalysisСyclesNumberNLLabel);
            /// <summary>
            /// BendingWorkResource is built from the same resources and unit as WorkResource but is
            /// a separate instance, so contact and bending life can be held apart by reference.
            /// </summary>
            internal static readonly ParameterNameInfo BendingWorkResource =
                new ParameterNameInfo(Properties.Resources.IDS_WorkResource, Properties.Resources.IDS_WorkResourceLabel, StandardUnits.Time.Hour);
            #endregion

            #region ISO Константы

            /// <summary>
            /// FkDinIso takes both its description and its symbol from the fpb_hint/fpb pair
            /// declared at the top of the class. It therefore depends on those fields being
            /// declared, and so initialized, before it.
            /// </summary>
            internal static readonly ParameterNameInfo FkDinIso = new ParameterNameInfo(fpb_hint,
                fpb);
            /// <summary>
            /// FbetaDinIso is built from the fHBetaT pair. Its description is the localized
            /// fHBetaT_hint string and its symbol is the fHBetaT literal.
            /// </summary>
            internal static readonly ParameterNameInfo FbetaDinIso = new ParameterNameInfo(fHBetaT_hint,
                fHBetaT);
            /// <summary>
            /// FpbDin is built from the fHBeta5 pair.
            /// </summary>
            internal static readonly ParameterNameInfo FpbDin = new ParameterNameInfo(fHBeta5_hint,
                fHBeta5);
            /// <summary>
            /// FpbIso is built from the fHBetaT6 symbol and its fHBetaT_hint6 hint.
            /// </summary>
            internal static readonly ParameterNameInfo FpbIso = new ParameterNameInfo(fHBetaT_hint6,
                fHBetaT6);
            // Общие величины 
            internal static readonly ParameterNameInfo SigmaHlimDinIso = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_SigmaHlim, "σHₗᵢₘ");
            /// <summary>
            /// From here on the symbols are hardcoded literals, and only the descriptions are
            /// localized, so a symbol change needs a code edit and not a resource edit.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaHG =
           new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_SigmaHG, "σHG");
            /// <summary>
            /// The resource key for this description has no DinIso segment
            /// (IDS_StrengthAnalysis_SigmaHGStatic), unlike its neighbours.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaHGStatic =
               new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_SigmaHGStatic, "σHGₛₜ");
            internal static readonly ParameterNameInfo ToothFlanksBendingHardness =
              new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_ToothFlanksBendingHardness, "H");
            internal static readonly ParameterNameInfo SigmaFlim =
              new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_SigmaFlim, "");
            /// <summary>
            /// The symbol is made of non-ASCII look-alike letters and not subscripts, so it must be
            /// matched by exact code points. Retyping it with ordinary Latin letters gives a
            /// different string.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaFG =
             new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_SigmaFG, "σғɢ");
            internal static readonly ParameterNameInfo SigmaFGStatic =
             new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_SigmaFGStatic, "");
            /// <summary>
            /// PoissonRatio and ElasticityModulus are created without a unit argument.
            /// ElasticityModulus reuses a report-section resource for its description.
            /// </summary>
            internal static readonly ParameterNameInfo PoissonRatio =
             new ParameterNameInfo(Properties.Resources.IDS_PoissonRatio, "ν");
            internal static readonly ParameterNameInfo ElasticityModulus =
             new ParameterNameInfo(Properties.Resources.IDS_Report_Strength_Material_Elastic, "E");
            // Контактка 
            internal static readonly ParameterNameInfo FactorKAContact =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorKAContact, "Kₐ");
            /// <summary>
            /// The DIN/ISO contact factors all use the two-string constructor with
            /// IDS_StrengthAnalysis_DinIso_ descriptions and literal symbols, and none carries a
            /// unit.
            /// </summary>
            internal static readonly ParameterNameInfo FactorKVContact =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorKVContact, "Kᵥ");
            internal static readonly ParameterNameInfo FactorKBetaContact =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorKBetaContact, "Kᵦ");
            /// <summary>
            /// FactorKAlfaContact uses the Greek α directly, while FactorKAContact above uses the
            /// subscript ₐ. The two symbols differ only in that character.
            /// </summary>
            internal static readonly ParameterNameInfo FactorKAlfaContact =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorKAlfaContact, "Kα");
            internal static readonly ParameterNameInfo FactorZH =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZH, "Zₕ");
            /// <summary>
            /// This one entry covers two factors, and its symbol string holds both symbols
            /// separated by a comma.
            /// </summary>
            internal static readonly ParameterNameInfo FactorZBPinionZDGear =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZBPinionZDGear, "Zʙ, Zᴅ");
            internal static readonly ParameterNameInfo FactorZE =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZE, "Zₑ");
            internal static readonly ParameterNameInfo FactorZEpsilon =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZEpsilon, "Zε");
            internal static readonly ParameterNameInfo FactorZBeta =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZBeta, "Zᵦ");
            /// <summary>
            /// FactorZNT and FactorZNTStatic differ in symbol only by the ₛₜ suffix, the pattern
            /// that FactorZWStatic and the bending static factors also follow.
            /// </summary>
            internal static readonly ParameterNameInfo FactorZNT =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZNT, "Zₙₜ");
            internal static readonly ParameterNameInfo FactorZNTStatic =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZNTStatic, "Zₙₜₛₜ");
            internal static readonly ParameterNameInfo FactorZL =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZL, "Zₗ");
            internal static readonly ParameterNameInfo FactorZv =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZv, "Zᵥ");
            internal static readonly ParameterNameInfo FactorZR =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZR, "Zᵣ");
            internal static readonly ParameterNameInfo FactorZW =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZW, "Zw");
            /// <summary>
            /// FactorZWStatic appends ₛₜ to FactorZW's symbol, and its description comes from a
            /// separate Static resource.
            /// </summary>
            internal static readonly ParameterNameInfo FactorZWStatic =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZWStatic, "Zwₛₜ");
            internal static readonly ParameterNameInfo FactorZX =
            new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_DinIso_FactorZX, "Zₓ");
            // Изгиб
            internal static readonly ParameterNameInfo FactorKABending =
           new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorKABending, "Ka");
            /// <summary>
            /// The bending factors take their descriptions from IDS_StrengthAnalysis_Iso_ keys,
            /// while the contact factors above use IDS_StrengthAnalysis_DinIso_ keys.
            /// </summary>
            internal static readonly ParameterNameInfo FactorKVBending =
           new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorKVBending, "Kᵥ");
            /// <summary>
            /// FactorKBetaBending and FactorKVBending have the same symbols as their contact
            /// counterparts, so only the description shows which analysis each belongs to.
            /// </summary>
            internal static readonly ParameterNameInfo FactorKBetaBending =
           new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorKBetaBending, "Kᵦ");
            /// <summary>
            /// FactorKAlfaBending's symbol "Kₐ" is the same string as FactorKAContact's, while
            /// FactorKABending uses plain "Ka". A symbol alone therefore does not identify an entry
            /// in this class.
            /// </summary>
            internal static readonly ParameterNameInfo FactorKAlfaBending =
           new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorKAlfaBending, "Kₐ");
            internal static readonly ParameterNameInfo FactorYF =
           new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYF, "Yғ");
            internal static readonly ParameterNameInfo FactorYEpsilon =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYEpsilon, "Yε");
            internal static readonly ParameterNameInfo FactorYS =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYS, "Yₛ");
            /// <summary>
            /// FactorYST adds the ₛₜ subscript to FactorYS's symbol.
            /// </summary>
            internal static readonly ParameterNameInfo FactorYST =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYST, "Yₛₜ");
            internal static readonly ParameterNameInfo FactorYBeta =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYBeta, "Yᵦ");
            internal static readonly ParameterNameInfo FactorYB =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYB, "Yb");
            internal static readonly ParameterNameInfo FactorYDT =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYDT, "Yᴅᴛ");
            /// <summary>
            /// FactorYNTStatic below extends this symbol with ₛₜ, as FactorZNTStatic does in the
            /// contact factors.
            /// </summary>
            internal static readonly ParameterNameInfo FactorYNT =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYNT, "Yₙₜ");
            internal static readonly ParameterNameInfo FactorYNTStatic =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYNTStatic, "Yₙₜₛₜ");
            /// <summary>
            /// FactorYDeltaRelT and FactorYRRelT use multi-character subscript runs in their
            /// symbols and have separate resource descriptions.
            /// </summary>
            internal static readonly ParameterNameInfo FactorYDeltaRelT =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYDeltaRelT, "Yδᵣₑₗₜ");
            internal static readonly ParameterNameInfo FactorYRRelT =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYRRelT, "Yᵣᵣₑₗₜ");
            /// <summary>
            /// FactorYX ends the DIN/ISO bending factors and, like the rest of the block, carries
            /// no unit.
            /// </summary>
            internal static readonly ParameterNameInfo FactorYX =
          new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_Iso_FactorYX, "Yₓ");

            #endregion

            #region Константы выхода

            #region ISO

            /// <summary>
            /// SigmaHDinIso, SigmaHforSt and SigmaHforLimitedLife share the symbol "σₕ" and the
            /// megapascal unit. Only their descriptions differ, so code that must tell them apart
            /// cannot rely on the symbol or the unit.
            /// </summary>
            internal static readonly ParameterNameInfo SigmaHDinIso = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SigmaHDinIso,
                "σₕ", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SigmaHforSt = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SigmaHforSt,
                "σₕ", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SigmaHforLimitedLife = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SigmaHforLimitedLife,
                "σₕ", StandardUnits.Pressure.Megapascal);
            /// <summary>
            /// SHDinIso, SHStatic and ContactServiceLife carry no unit. ContactServiceLife is
            /// therefore not tied to hours, unlike WorkResource in the earlier result block.
            /// </summary>
            internal static readonly ParameterNameInfo SHDinIso = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SHDinIso, "Sₕ");
            internal static readonly ParameterNameInfo SHStatic = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SHStatic, "Sₕₛₜ");
            internal static readonly ParameterNameInfo ContactServiceLife = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_ContactServiceLife, "Lₕ");
            /// <summary>
            /// BendingSigmaF, SigmaFforSt and SigmaFforLimitedLife share the symbol "σf" and
            /// megapascal, and so differ only in their descriptions.
            /// </summary>
            internal static readonly ParameterNameInfo BendingSigmaF = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_BendingSigmaF,
                "σf", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SigmaFforSt = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SigmaFforSt,
                "σf", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo SigmaFforLimitedLife = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SigmaFforLimitedLife,
                "σf", StandardUnits.Pressure.Megapascal);
            /// <summary>
            /// SFmax and SFStatic are created without a unit, and their symbols differ only by the
            /// ₛₜ suffix.
            /// </summary>
            internal static readonly ParameterNameInfo SFmax = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SFmax, "Sf");
            internal static readonly ParameterNameInfo SFStatic = new ParameterNameInfo(Properties.Resources.IDS_StrengthAnalysis_IsoResults_SFStatic, "Sfₛₜ");

            #endregion

            #endregion

            #endregion

            #endregion
        }
    }
}
