using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        /// <summary>
        /// This class holds name and unit entries for the Gost accuracy results of cylindrical worm
        /// gears. The regions group them as kinematic accuracy, smoothness, tooth contact and side
        /// backlash. Every value is in micrometres except k, which has no unit.
        /// </summary>
        internal class WormAccuracyParametersGost
        {
            #region Полные цилиндрические передачи.
            #region Кинематическая точность передачи
            /// <summary>
            /// The name of this field differs from Parameter_Fr (line 173) only by case. The two
            /// are separate kinematic and smoothness entries, so a case-insensitive search would
            /// pick up both.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFr = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFr,
                nameprint: "Fr",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterFc = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFc,
                nameprint: "Fc",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// The print symbol uses two ASCII apostrophes in place of a double prime character.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFdoubleDashi = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFdoubleDashi,
                nameprint: "F''ᵢ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterFdashi = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFdashi,
                nameprint: "F'ᵢ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterFdashio = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFdashio,
                nameprint: "F'ᵢₒ",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// This entry is built without a unit argument, so the ParameterNameInfo default
            /// applies.
            /// </summary>
            internal static readonly ParameterNameInfo KParameterWheel = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_KParameterWheel,
                nameprint: "k");
            internal static readonly ParameterNameInfo ParameterFpk = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFpk,
                nameprint: "Fₚₖ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterFp = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFp,
                nameprint: "Fₚ",
                unit: StandardUnits.Length.Micrometer);

            #endregion
            #region Плавность передачи
            internal static readonly ParameterNameInfo Parameter_fhs = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fhs,
                nameprint: "fₕₛ",
                unit: StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fh = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fh,
                nameprint: "fₕ",
                unit: StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fhk = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fhk,
                nameprint: "fₕₖ",
                unit: StandardUnits.Length.Micrometer);

            /// <summary>
            /// Here P is printed as a capital letter with a subscript x, while the Din class uses
            /// fₚₓ for Parameter_fpx.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fPx = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fPx,
                nameprint: "fPₓ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPxk = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fPxk,
                nameprint: "fPₓₖ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ff1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_ff1,
                nameprint: "ff₁",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fr = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fr,
                nameprint: "fᵣ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPt = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fPt,
                nameprint: "fPₜ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ff2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_ff2,
                nameprint: "ff₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fdoubledashi = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fdoubledashi,
                nameprint: "f''ᵢ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fzzo = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fzzo,
                nameprint: "fzz₀",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fzk = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fzk,
                nameprint: "fzₖ",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #region Контакт зубьев
            internal static readonly ParameterNameInfo Parameter_fa = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Contact_Parameter_fa,
                nameprint: "fₐ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fx = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Contact_Parameter_fx,
                nameprint: "fₓ",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// The Gost cylindrical symbol is fΣₓ, while the globoid class prints fΣ for the field
            /// with the same name.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fsumm = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Contact_Parameter_fsumm,
                nameprint: "fΣₓ",
                unit: StandardUnits.Length.Micrometer);
            #endregion

            #region Боковой зазор
            /// <summary>
            /// In jₙₘᵢₙ the subscript is written as separate subscript letters.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_jnmin = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_jnmin,
                nameprint: "jₙₘᵢₙ",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// The print symbols for Ess, Esi, Ess2 and Esi2 end with a space, but Ts and Ts2 do
            /// not. Changing this changes how these symbols line up in printed output.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterEss = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEss,
                nameprint: "Eₛₛ ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterTs,
                nameprint: "Tₛ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterEsi = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEsi,
                nameprint: "Eₛᵢ ",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// The entries with suffix 2 repeat the preceding backlash entries for the second
            /// member of the pair, with separate resource keys.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterEss2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEss2,
                nameprint: "Eₛₛ₂ ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterTs2,
                nameprint: "Tₛ₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterEsi2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEsi2,
                nameprint: "Eₛᵢ₂ ",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #endregion
        }

        /// <summary>
        /// This class holds the globoid counterparts of the Gost entries. Their resource keys have
        /// the GloboidWormGearing prefix, except for the backlash Ess, Ts1 and Ts2 entries.
        /// </summary>
        internal class GloboidWormAccuracyParametersGost
        {
            #region Кинематическая точность

            internal static readonly ParameterNameInfo Parameter_Fdashi = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFdashi,
                nameprint: "F'ᵢ",
                unit: StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_Fvj = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFvj,
                nameprint: "Fvj",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fc = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFc,
                nameprint: "Fc",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fr = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFr,
                nameprint: "Fr",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fp = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFp,
                nameprint: "Fₚ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fpk = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFpk,
                nameprint: "Fₚₖ",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #region Плавность передачи
            #region Параметры
            internal static readonly ParameterNameInfo Parameter_fh = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fh,
                nameprint: "fₕ",
                unit: StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fhk = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fhk,
                nameprint: "fₕₖ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPx = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPx,
                nameprint: "fPₓ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPxk = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPxk,
                nameprint: "fPₓₖ",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// The globoid class has only the suffix 2 form of fPₜ, while the cylindrical class has
            /// a plain Parameter_fPt.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fPt2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPt2,
                nameprint: "fPₜ₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fzzo = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzzo,
                nameprint: "fzz₀",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fzk = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzk,
                nameprint: "fzₖ",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #endregion
            #region Контакт зубьев
            #region Параметры
            internal static readonly ParameterNameInfo Parameter_fa = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fa,
                nameprint: "fₐ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fsumm = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fsumm,
                nameprint: "fΣ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fx1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx1,
                nameprint: "fₓ₁",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fx2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx2,
                nameprint: "fₓ₂",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// Here ff₁ and ff₂ sit in the contact region, while in the cylindrical Gost class they
            /// sit in the smoothness region.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_ff1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff1,
                nameprint: "ff₁",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ff2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff2,
                nameprint: "ff₂",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #endregion
            #region Боковой зазор
            #region Параметры
            /// <summary>
            /// The symbol is jₙₘₙ, which is not the same as the cylindrical jₙₘᵢₙ. The printed text
            /// will differ between the two gear types.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_jnmin = new ParameterNameInfo(
                name: Properties.Resources.IDS_GloboidWormGearing_Accuracy_Backlash_Parameter_jnmin,
                nameprint: "jₙₘₙ",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// This resource key comes from the WormGearing_Accuracy_Backlash group with an
            /// underscore before Ess. It is a different key from
            /// IDS_WormGearing_Accuracy_Backlash_ParameterEss, which the cylindrical class uses.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterEss = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_Ess,
                nameprint: "Eₛₛ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_Ts1,
                nameprint: "Tₛ₁",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_Ts2,
                nameprint: "Tₛ₂",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #endregion
        }

        /// <summary>
        /// This class holds name and unit entries for the Din accuracy results. Deviation
        /// tolerances and thickness offsets are in micrometres. Tooth thickness limits and backlash
        /// are in millimetres, so these values should not be compared across groups without a unit
        /// conversion.
        /// </summary>
        internal class WormAccuracyParametersDin
        {
            #region Допуски на отклонения и требуемые минимальные боковые зазоры
            #region Kинематическая точность
            #region Параметры
            internal static readonly ParameterNameInfo Parameter_fpx = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fpx,
                nameprint: "fₚₓ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fux = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fux,
                nameprint: "fᵤₓ",
                unit: StandardUnits.Length.Micrometer);

            /// <summary>
            /// Only the p is subscripted in the symbol Fₚz. The z is a plain letter.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_Fpz = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fpz,
                nameprint: "Fₚz",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Falfa1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa1,
                nameprint: "Fα₁",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fr1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fr1,
                nameprint: "Fr₁",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fdashi1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi1,
                nameprint: "F'ᵢ₁",
                unit: StandardUnits.Length.Micrometer);
            /// <summary>
            /// The resource key here has an underscore, f_dashi1, while the field name has none.
            /// The same holds for Parameter_fp2 and Parameter_fdashi2.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fdashi1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi1,
                nameprint: "f'ᵢ₁",
                unit: StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fHalfa1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa1,
                nameprint: "fHα₁",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ffalfa1 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa1,
                nameprint: "ffα₁",
                unit: StandardUnits.Length.Micrometer);

            /// <summary>
            /// Entries with suffix 1 refer to the worm and entries with suffix 2 refer to the
            /// wheel, as in Fα₁ and Fα₂.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fp2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_f_p2,
                nameprint: "fₚ₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fu2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fu2,
                nameprint: "fᵤ₂",
                unit: StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_Fp2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fp2,
                nameprint: "Fₚ₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Falfa2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa2,
                nameprint: "Fα₂",
                unit: StandardUnits.Length.Micrometer);

            /// <summary>
            /// This symbol uses the subscript ᵣ, while Parameter_Fr1 prints a plain r, as in Fr₁.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_Fr2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fr2,
                nameprint: "Fᵣ₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fdashi2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi2,
                nameprint: "F'ᵢ₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fdashi2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi2,
                nameprint: "f'ᵢ₂",
                unit: StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fHalfa2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa2,
                nameprint: "fHα₂",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ffalfa2 = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa2,
                nameprint: "ffα₂",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #endregion

            #region Наименьшее требуемое смещение исходного контура червяка
            #region Параметры
            /// <summary>
            /// These are the offset limits for the worm reference profile: upper Aₛₙₑ, lower Aₛₙᵢ,
            /// and tolerance Tₛₙ, all in micrometres.
            /// </summary>
            internal static readonly ParameterNameInfo Asne = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Asne,
                nameprint: "Aₛₙₑ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Asni = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Asni,
                nameprint: "Aₛₙᵢ",
                unit: StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Tsn = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Tsn,
                nameprint: "Tₛₙ",
                unit: StandardUnits.Length.Micrometer);
            #endregion
            #endregion

            #region Предельные размеры толщины зубьев червяка
            #region Параметры
            /// <summary>
            /// The tooth thickness limits are in millimetres, not in the micrometres used for the
            /// Asne and Asni offsets above.
            /// </summary>
            internal static readonly ParameterNameInfo NormalToothThicknessMax = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMax,
                nameprint: "sₙₘₐₓ",
                unit: StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo NormalToothThicknessMin = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMin,
                nameprint: "sₙₘᵢₙ",
                unit: StandardUnits.Length.Millimeter);
            /// <summary>
            /// The axial symbols print as sₘₓ with subscript letters m and x before the max or min
            /// subscript.
            /// </summary>
            internal static readonly ParameterNameInfo AxialToothThicknessMax = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMax,
                nameprint: "sₘₓₘₐₓ",
                unit: StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo AxialToothThicknessMin = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMin,
                nameprint: "sₘₓₘᵢₙ",
                unit: StandardUnits.Length.Millimeter);
            #endregion
            #endregion

            #region Боковые зазоры
            #region Нормальные зазоры
            /// <summary>
            /// The normal backlash symbols have no n subscript, while the axial ones carry x, as in
            /// jₓₘₐₓ.
            /// </summary>
            internal static readonly ParameterNameInfo NormalBacklashMax = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMax,
                nameprint: "jₘₐₓ",
                unit: StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo NormalBacklashMin = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMin,
                nameprint: "jₘᵢₙ",
                unit: StandardUnits.Length.Millimeter);
            #endregion
            #region Осевые зазоры
            internal static readonly ParameterNameInfo AxialBacklashMax = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMax,
                nameprint: "jₓₘₐₓ",
                unit: StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo AxialBacklashMin = new ParameterNameInfo(
                name: Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMin,
                nameprint: "jₓₘᵢₙ",
                unit: StandardUnits.Length.Millimeter);
            #endregion
            #endregion
            #endregion
        }
        internal partial class WormStrengthParametersIso
        {

        }



    }
}
