/*
 * Declares the display metadata for worm-gear accuracy results. Each static readonly
 * ParameterNameInfo pairs a name read from Properties.Resources with a symbol and, for all but one
 * entry, a unit; the symbols are written with Unicode subscript and apostrophe characters. The
 * entries sit in three holder classes: cylindrical worm gears under GOST, globoid worm gears under
 * GOST, and worm gears under DIN. Regions group them into kinematic accuracy, smoothness, tooth
 * contact and backlash, and the DIN class adds profile shift and tooth-thickness limits. There is
 * no behaviour: the fields are built once, in declaration order, at the latest when a field of
 * their class is first read, and every caller shares them.
 */
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        /// <summary>
        /// Entries for complete cylindrical worm gears under GOST. The resource keys follow the
        /// pattern IDS_WormGearing_Accuracy_&lt;section&gt;_&lt;name&gt;, and the section
        /// (Kinematic, Smoothness, Contact or Backlash) matches the enclosing region, so the key
        /// tells which group an entry belongs to.
        /// </summary>
        internal class WormAccuracyParametersGost
        {
            #region Полные цилиндрические передачи.
            #region Кинематическая точность передачи
            /// <summary>
            /// The name of this field differs from Parameter_Fr (below) only by case. The two
            /// are separate kinematic and smoothness entries, so a case-insensitive search would
            /// pick up both.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFr = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFr,
                "Fr",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// Shares its symbol Fc with Parameter_Fc of the globoid class, but the resource keys
            /// differ, so the two can show different localised names. Code that matches on the
            /// symbol alone cannot tell them apart.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFc = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFc,
                "Fc",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// F''ᵢ differs from F'ᵢ below only in the number of ASCII apostrophes, and from
            /// Parameter_fdoubledashi only by case. Keeping the three apart therefore needs an
            /// exact, case-sensitive comparison.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFdoubleDashi = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFdoubleDashi,
                "F''ᵢ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterFdashi = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFdashi,
                "F'ᵢ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// The trailing subscript is the letter ₒ, not the digit ₀ used in fzz₀, so the two
            /// look alike but do not match as text.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFdashio = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFdashio,
                "F'ᵢₒ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// The only entry in this file built with two arguments, so it carries no unit, while
            /// every sibling in this region is in micrometres.
            /// </summary>
            internal static readonly ParameterNameInfo KParameterWheel = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_KParameterWheel,
                "k");
            /// <summary>
            /// Fₚₖ and Fₚ below differ only by the trailing ₖ; the globoid class repeats both
            /// symbols under its own resource keys.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterFpk = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFpk,
                "Fₚₖ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterFp = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Kinematic_ParameterFp,
                "Fₚ",
                StandardUnits.Length.Micrometer);

            #endregion
            #region Плавность передачи
            /// <summary>
            /// fₕ is a prefix of fₕₛ and fₕₖ, so any prefix match on these symbols returns all
            /// three entries.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fhs = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fhs,
                "fₕₛ",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fh = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fh,
                "fₕ",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fhk = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fhk,
                "fₕₖ",
                StandardUnits.Length.Micrometer);

            /// <summary>
            /// Unicode has no subscript capital letters, so the P in fPₓ stays full size and only
            /// the x is lowered; the same holds for fPₓₖ and fPₜ.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fPx = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fPx,
                "fPₓ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPxk = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fPxk,
                "fPₓₖ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// ff₁ and ff₂ are smoothness entries in this class, as the Smoothness segment of their
            /// keys shows.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_ff1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_ff1,
                "ff₁",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fr = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fr,
                "fᵣ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// The globoid class has no plain fPₜ; its nearest entry is Parameter_fPt2 with symbol
            /// fPₜ₂.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fPt = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fPt,
                "fPₜ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ff2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_ff2,
                "ff₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fdoubledashi = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fdoubledashi,
                "f''ᵢ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// Unicode has no subscript z, so the z letters of fzz₀ and fzₖ stay full size and only
            /// the trailing 0 and k are lowered.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fzzo = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fzzo,
                "fzz₀",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fzk = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Smoothness_Parameter_fzk,
                "fzₖ",
                StandardUnits.Length.Micrometer);
            #endregion
            #region Контакт зубьев
            /// <summary>
            /// Contact entries here are fₐ, fₓ and fΣₓ. The globoid class replaces the single fₓ
            /// with fₓ₁ and fₓ₂, and files its ff₁ and ff₂ under contact rather than smoothness.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fa = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Contact_Parameter_fa,
                "fₐ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fx = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Contact_Parameter_fx,
                "fₓ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fsumm = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Contact_Parameter_fsumm,
                "fΣₓ",
                StandardUnits.Length.Micrometer);
            #endregion

            #region Боковой зазор
            internal static readonly ParameterNameInfo Parameter_jnmin = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_jnmin,
                "jₙₘᵢₙ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterEss = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEss,
                "Eₛₛ ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterTs,
                "Tₛ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterEsi = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEsi,
                "Eₛᵢ ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// The ₂ set repeats Eₛₛ, Tₛ and Eₛᵢ with keys of its own. The globoid class instead
            /// keeps one Eₛₛ, splits only the tolerance into Tₛ₁ and Tₛ₂, and has no Eₛᵢ entry.
            /// </summary>
            internal static readonly ParameterNameInfo ParameterEss2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEss2,
                "Eₛₛ₂ ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterTs2,
                "Tₛ₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterEsi2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_ParameterEsi2,
                "Eₛᵢ₂ ",
                StandardUnits.Length.Micrometer);
            #endregion
            #endregion
        }

        /// <summary>
        /// Entries for globoid worm gears under GOST. Field names here carry the Parameter_ prefix
        /// even for capital-letter symbols. So ParameterFr above and Parameter_Fr here are
        /// different fields with different resource keys, reached through their own class names.
        /// </summary>
        internal class GloboidWormAccuracyParametersGost
        {
            #region Кинематическая точность

            /// <summary>
            /// F'ᵢ has the same symbol as ParameterFdashi in the cylindrical class; only the class
            /// name and resource key separate them.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_Fdashi = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFdashi,
                "F'ᵢ",
                StandardUnits.Length.Micrometer);

            /// <summary>
            /// Fvj has no counterpart in the cylindrical class, which in turn has F''ᵢ, F'ᵢₒ and k
            /// that this class lacks.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_Fvj = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFvj,
                "Fvj",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fc = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFc,
                "Fc",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fr = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFr,
                "Fr",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fp = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFp,
                "Fₚ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fpk = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFpk,
                "Fₚₖ",
                StandardUnits.Length.Micrometer);
            #endregion
            #region Плавность передачи
            #region Параметры
            /// <summary>
            /// Smoothness here lacks the fₕₛ, ff₁, ff₂, fᵣ, fPₜ and f''ᵢ entries of the cylindrical
            /// set, and adds fPₜ₂.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fh = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fh,
                "fₕ",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fhk = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fhk,
                "fₕₖ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPx = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPx,
                "fPₓ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPxk = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPxk,
                "fPₓₖ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fPt2 = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPt2,
                "fPₜ₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fzzo = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzzo,
                "fzz₀",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fzk = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzk,
                "fzₖ",
                StandardUnits.Length.Micrometer);
            #endregion
            #endregion
            #region Контакт зубьев
            #region Параметры
            internal static readonly ParameterNameInfo Parameter_fa = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fa,
                "fₐ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// The symbol is fΣ with no ₓ, so it does not equal fΣₓ, the symbol of the cylindrical
            /// Parameter_fsumm, even though the field names match.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fsumm = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fsumm,
                "fΣ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fx1 = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx1,
                "fₓ₁",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fx2 = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx2,
                "fₓ₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ff1 = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff1,
                "ff₁",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ff2 = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff2,
                "ff₂",
                StandardUnits.Length.Micrometer);
            #endregion
            #endregion
            #region Боковой зазор
            #region Параметры
            internal static readonly ParameterNameInfo Parameter_jnmin = new ParameterNameInfo(
                Properties.Resources.IDS_GloboidWormGearing_Accuracy_Backlash_Parameter_jnmin,
                "jₙₘₙ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterEss = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_Ess,
                "Eₛₛ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_Ts1,
                "Tₛ₁",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo ParameterTs2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_Backlash_Parameter_Ts2,
                "Tₛ₂",
                StandardUnits.Length.Micrometer);
            #endregion
            #endregion
        }

        /// <summary>
        /// Entries for worm gears under DIN. Deviation tolerances and profile-shift values are
        /// declared in micrometres, but the tooth-thickness limits and backlash values further down
        /// are in millimetres. Neighbouring entries in this class therefore use different units.
        /// </summary>
        internal class WormAccuracyParametersDin
        {
            #region Допуски на отклонения и требуемые минимальные боковые зазоры
            #region Kинематическая точность
            #region Параметры
            /// <summary>
            /// fₚₓ and fᵤₓ carry no 1 or 2 suffix, while their later counterparts fₚ₂ and fᵤ₂ do.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_fpx = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fpx,
                "fₚₓ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fux = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fux,
                "fᵤₓ",
                StandardUnits.Length.Micrometer);

            /// <summary>
            /// Unicode has no subscript z, so Fₚz lowers only the p.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_Fpz = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fpz,
                "Fₚz",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// Unicode has no subscript alpha, so the α in Fα₁, fHα₁, ffα₁ and their ₂ counterparts
            /// stays full size; only the digit is lowered.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_Falfa1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa1,
                "Fα₁",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fr1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fr1,
                "Fr₁",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// Parameter_Fdashi1 and Parameter_fdashi1 differ only in case, as do the ₂ pair and
            /// Parameter_Fp2 with Parameter_fp2. Their resource keys avoid that clash by spelling
            /// the lower-case ones f_dashi1, f_dashi2 and f_p2.
            /// </summary>
            internal static readonly ParameterNameInfo Parameter_Fdashi1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi1,
                "F'ᵢ₁",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fdashi1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi1,
                "f'ᵢ₁",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fHalfa1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa1,
                "fHα₁",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ffalfa1 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa1,
                "ffα₁",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fp2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_f_p2,
                "fₚ₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fu2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fu2,
                "fᵤ₂",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_Fp2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fp2,
                "Fₚ₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Falfa2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa2,
                "Fα₂",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_Fr2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fr2,
                "Fᵣ₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_Fdashi2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi2,
                "F'ᵢ₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_fdashi2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi2,
                "f'ᵢ₂",
                StandardUnits.Length.Micrometer);

            internal static readonly ParameterNameInfo Parameter_fHalfa2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa2,
                "fHα₂",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Parameter_ffalfa2 = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa2,
                "ffα₂",
                StandardUnits.Length.Micrometer);
            #endregion
            #endregion

            #region Наименьшее требуемое смещение исходного контура червяка
            #region Параметры
            /// <summary>
            /// These three fields drop the Parameter_ prefix from their names, though their
            /// resource keys keep it.
            /// </summary>
            internal static readonly ParameterNameInfo Asne = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Asne,
                "Aₛₙₑ",
                StandardUnits.Length.Micrometer);
            internal static readonly ParameterNameInfo Asni = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Asni,
                "Aₛₙᵢ",
                StandardUnits.Length.Micrometer);
            /// <summary>
            /// Tₛₙ sits with Aₛₙₑ and Aₛₙᵢ in the region for the smallest required shift of the
            /// worm's basic profile, and all three are in micrometres.
            /// </summary>
            internal static readonly ParameterNameInfo Tsn = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_Tsn,
                "Tₛₙ",
                StandardUnits.Length.Micrometer);
            #endregion
            #endregion

            #region Предельные размеры толщины зубьев червяка
            #region Параметры
            /// <summary>
            /// The thickness limits switch to millimetres, a thousand times the micrometre unit
            /// used by the entries before them.
            /// </summary>
            internal static readonly ParameterNameInfo NormalToothThicknessMax = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMax,
                "sₙₘₐₓ",
                StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo NormalToothThicknessMin = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMin,
                "sₙₘᵢₙ",
                StandardUnits.Length.Millimeter);
            /// <summary>
            /// The axial symbols put the subscripts ₘₓ before ₘₐₓ or ₘᵢₙ and share the sₘₓ stem,
            /// whereas the normal ones use sₙ.
            /// </summary>
            internal static readonly ParameterNameInfo AxialToothThicknessMax = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMax,
                "sₘₓₘₐₓ",
                StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo AxialToothThicknessMin = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMin,
                "sₘₓₘᵢₙ",
                StandardUnits.Length.Millimeter);
            #endregion
            #endregion

            #region Боковые зазоры
            #region Нормальные зазоры
            /// <summary>
            /// The normal backlash limits are jₘₐₓ and jₘᵢₙ with no ₙ, while the axial ones below
            /// insert ₓ; all four are in millimetres.
            /// </summary>
            internal static readonly ParameterNameInfo NormalBacklashMax = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMax,
                "jₘₐₓ",
                StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo NormalBacklashMin = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMin,
                "jₘᵢₙ",
                StandardUnits.Length.Millimeter);
            #endregion
            #region Осевые зазоры
            internal static readonly ParameterNameInfo AxialBacklashMax = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMax,
                "jₓₘₐₓ",
                StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo AxialBacklashMin = new ParameterNameInfo(
                Properties.Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMin,
                "jₓₘᵢₙ",
                StandardUnits.Length.Millimeter);
            #endregion
            #endregion
            #endregion
        }
        internal partial class WormStrengthParametersIso
        {

        }



    }
}
