/*
 * Supplies ordered lists of enum values for contour, precision, bevel, worm, key and spline
 * standards and calculation methods. Most methods read LorroRex.CurrentInstance.IsRussianVersion
 * and return one of two arrays. The two arrays hold the same members in different orders: GOST or
 * OST entries come first in one branch, and ISO, DIN or AGMA entries come first in the other. The
 * worm strength list branches on IsJalratix instead. The key type, cylindrical key, taper,
 * tangential and cylindrical key calculation, and spline type lists each have one fixed order.
 * Every call builds a new array, so changing a returned array cannot change what later calls
 * return.
 */
using System.Collections.Generic;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Worm;





namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// The class holds no fields, and every member is a parameterless static method, so the methods
    /// need no set-up and may be called in any order.
    /// </summary>
    internal static class EnumItemUtils
    {
        /// <summary>
        /// Both branches return the same five contour standards, and only the places of the GOST,
        /// ISO and DIN entries change; User stays last either way. Example: with IsRussianVersion
        /// false the first item enumerated is ISO, and with it true the first item is Gost13755.
        /// </summary>
        public static IEnumerable<ContourStandard> GetContourStandard()
        {
            // The flag is read through LorroRex.CurrentInstance on every call rather than cached,
            // so the order follows whatever the flag holds when the method runs.
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    ContourStandard.Gost13755,
                    ContourStandard.Gost9587,
                    ContourStandard.DIN,
                    ContourStandard.ISO,
                    ContourStandard.User,
                };
            }
            return new[]
            {
                ContourStandard.ISO,
                ContourStandard.DIN,
                ContourStandard.Gost13755,
                ContourStandard.Gost9587,
                ContourStandard.User,
            };
        }

        /// <summary>
        /// The two arrays hold the same five precision standards rotated. The three GOST entries
        /// lead in one branch, and Iso1328_1 and Din3962 lead in the other while keeping their
        /// order relative to each other.
        /// </summary>
        public static IEnumerable<PrecisionAnalysisStandard> GetPrecisionAnalysisStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    PrecisionAnalysisStandard.Gost1643_81,
                    PrecisionAnalysisStandard.Gost9178_81,
                    PrecisionAnalysisStandard.Gost10242,
                    PrecisionAnalysisStandard.Iso1328_1,
                    PrecisionAnalysisStandard.Din3962,
                };
            }
            return new[]
            {
                PrecisionAnalysisStandard.Iso1328_1,
                PrecisionAnalysisStandard.Din3962,
                PrecisionAnalysisStandard.Gost1643_81,
                PrecisionAnalysisStandard.Gost9178_81,
                PrecisionAnalysisStandard.Gost10242,
            };
        }




        /// <summary>
        /// Each branch has three members, and the second array is the first reversed, so Din3971
        /// stays in the middle in both.
        /// </summary>
        public static IEnumerable<Bevel.CalcStandard> GetBevelCalcStandards()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    Bevel.CalcStandard.Gost19624_74_19326_73,
                    Bevel.CalcStandard.Din3971,
                    Bevel.CalcStandard.ISO23509,

                };
            }
            else
            {
                return new[]
                {
                    Bevel.CalcStandard.ISO23509,
                    Bevel.CalcStandard.Din3971,
                    Bevel.CalcStandard.Gost19624_74_19326_73,

                };
            }
        }
        /// <summary>
        /// The non-Russian array is the Russian one reversed, as in the bevel calculation list, so
        /// Din3965 is in the middle either way.
        /// </summary>
        public static IEnumerable<BevelAccuracyStandard> GetBevelAccuracyStandards()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    BevelAccuracyStandard.Gost1758,
                    BevelAccuracyStandard.Din3965,
                    BevelAccuracyStandard.Iso17485,
                };
            }
            return new[]
            {
                BevelAccuracyStandard.Iso17485,
                BevelAccuracyStandard.Din3965,
                BevelAccuracyStandard.Gost1758,
            };
        }

        /// <summary>
        /// Three worm calculation standards whose order reverses between the branches; Din3975
        /// stays second.
        /// </summary>
        public static IEnumerable<WormCalcStandard> GetWormCalcStandards()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    WormCalcStandard.Gost19650,
                    WormCalcStandard.Din3975,
                    WormCalcStandard.IsoTr10828,
                };
            }
            return new[]
            {
                WormCalcStandard.IsoTr10828,
                WormCalcStandard.Din3975,
                WormCalcStandard.Gost19650,
            };
        }
        /// <summary>
        /// Only two globoid worm standards, swapped between the branches.
        /// </summary>
        public static IEnumerable<GloboidWormCalcStandard> GetGloboidWormCalcStandards()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    GloboidWormCalcStandard.Gost17696,
                    GloboidWormCalcStandard.AGMA6135A02,
                };
            }
            return new[]
            {
                GloboidWormCalcStandard.AGMA6135A02,
                GloboidWormCalcStandard.Gost17696,
            };
        }

        /// <summary>
        /// The full namespace selects the Worm plugin's AccuracyStandard even if another imported
        /// namespace declares a type of that name. Only the first two entries swap between the
        /// branches, and Gost16502 stays last in both, so the GOST entries are not simply grouped
        /// at the front.
        /// </summary>
        public static IEnumerable<TFlex.Gears.Plugin.Worm.AccuracyStandard> GetWormAccuracyStandards()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    TFlex.Gears.Plugin.Worm.AccuracyStandard.Gost367571,
                    TFlex.Gears.Plugin.Worm.AccuracyStandard.Din3974And3967,
                    TFlex.Gears.Plugin.Worm.AccuracyStandard.Gost16502,
                };
            }
            return new[]
            {
                TFlex.Gears.Plugin.Worm.AccuracyStandard.Din3974And3967,
                TFlex.Gears.Plugin.Worm.AccuracyStandard.Gost367571,
                TFlex.Gears.Plugin.Worm.AccuracyStandard.Gost16502,
            };
        }

        public static IEnumerable<WormStrengthStandard> GetWormStrengthStandards()
        {
            // This list is chosen by IsJalratix, not IsRussianVersion like every other method in
            // this class, so the two editions may order this list differently from the rest.
            if (LorroRex.CurrentInstance.IsJalratix)
            {
                // Here Din3996 comes before IsoTs14521, and the fallback array swaps those two;
                // AGMA6135A02 stays third in both.
                return new[]
                {
                    WormStrengthStandard.Din3996,
                    WormStrengthStandard.IsoTs14521,
                    WormStrengthStandard.AGMA6135A02,
                };
            }

            return new[]
            {
                WormStrengthStandard.IsoTs14521,
                WormStrengthStandard.Din3996,
                WormStrengthStandard.AGMA6135A02,
            };
        }

        /// <summary>
        /// GloboidGost stays last in both orders, and only Gost and Din swap places.
        /// </summary>
        public static IEnumerable<StandardParametersType> GetWormStandardParameters()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    StandardParametersType.Gost,
                    StandardParametersType.Din,
                    StandardParametersType.GloboidGost,
                };
            }
            return new[]
            {
                StandardParametersType.Din,
                StandardParametersType.Gost,
                StandardParametersType.GloboidGost,
            };
        }



        /// <summary>
        /// There is no branch here: the five key types come back in one fixed order whichever flag
        /// is set.
        /// </summary>
        public static IEnumerable<KeyType> GetKeyType()
        {

            return new[]
            {
                KeyType.Parallel,
                KeyType.Woodruff,
                KeyType.Taper,
                KeyType.Tangential,
                KeyType.Cylindrical
            };
        }



        /// <summary>
        /// Nine parallel key standards in two blocks: four GOST entries and five ISO or DIN
        /// entries. The branch decides which block comes first, and each block keeps its own inner
        /// order. Example: with IsRussianVersion false, GOST23360 is sixth rather than first.
        /// </summary>
        public static IEnumerable<StandardForParallelKey> GetParallelKeyStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    StandardForParallelKey.GOST23360,
                    StandardForParallelKey.GOST10748,
                    StandardForParallelKey.GOST29175,
                    StandardForParallelKey.GOST8790,
                    StandardForParallelKey.ISOR773,
                    StandardForParallelKey.ISO2491,
                    StandardForParallelKey.DIN6885_1,
                    StandardForParallelKey.DIN6885_2,
                    StandardForParallelKey.DIN6885_3
                };
            }
            else
            {
                return new[]
                {
                    StandardForParallelKey.ISOR773,
                    StandardForParallelKey.ISO2491,
                    StandardForParallelKey.DIN6885_1,
                    StandardForParallelKey.DIN6885_2,
                    StandardForParallelKey.DIN6885_3,
                    StandardForParallelKey.GOST23360,
                    StandardForParallelKey.GOST10748,
                    StandardForParallelKey.GOST29175,
                    StandardForParallelKey.GOST8790,

                };
            }

        }
        /// <summary>
        /// The non-Russian array is the Russian one rotated by one place, which moves GOST24071
        /// from first to last.
        /// </summary>
        public static IEnumerable<StandardForWoodruffKey> GetWoodruffKeyStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    StandardForWoodruffKey.GOST24071,
                    StandardForWoodruffKey.ISO3912,
                    StandardForWoodruffKey.DIN6888
                };
            }
            else
            {
                return new[]
                {
                    StandardForWoodruffKey.ISO3912,
                    StandardForWoodruffKey.DIN6888,
                    StandardForWoodruffKey.GOST24071
                };
            }
        }
        /// <summary>
        /// Ten taper key standards. As with the parallel keys, the branch decides whether the two
        /// GOST entries or the eight ISO and DIN entries come first, and each block keeps its inner
        /// order.
        /// </summary>
        public static IEnumerable<StandardForTaperKey> GetTaperKeyStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    StandardForTaperKey.GOST24068,
                    StandardForTaperKey.GOSTR50536,
                    StandardForTaperKey.ISOR774,
                    StandardForTaperKey.ISO2492,
                    StandardForTaperKey.DIN6881,
                    StandardForTaperKey.DIN6883,
                    StandardForTaperKey.DIN6884,
                    StandardForTaperKey.DIN6886,
                    StandardForTaperKey.DIN6887,
                    StandardForTaperKey.DIN6889
                };
            }
            else
            {
                return new[]
                {
                     StandardForTaperKey.ISOR774,
                    StandardForTaperKey.ISO2492,
                    StandardForTaperKey.DIN6881,
                    StandardForTaperKey.DIN6883,
                    StandardForTaperKey.DIN6884,
                    StandardForTaperKey.DIN6886,
                    StandardForTaperKey.DIN6887,
                    StandardForTaperKey.DIN6889,
                    StandardForTaperKey.GOST24068,
                    StandardForTaperKey.GOSTR50536
                };
            }
        }
        /// <summary>
        /// Five tangential key standards, two GOST and three ISO or DIN, arranged as two blocks
        /// whose order depends on the branch.
        /// </summary>
        public static IEnumerable<StandardForTangentialKey> GetTangentialKeyStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    StandardForTangentialKey.GOST24069,
                    StandardForTangentialKey.GOST24070,
                    StandardForTangentialKey.ISO3117,
                    StandardForTangentialKey.DIN268,
                    StandardForTangentialKey.DIN271
                };
            }
            else
            {
                return new[]
                {
                    StandardForTangentialKey.ISO3117,
                    StandardForTangentialKey.DIN268,
                    StandardForTangentialKey.DIN271,
                    StandardForTangentialKey.GOST24069,
                    StandardForTangentialKey.GOST24070
                };
            }
        }
        /// <summary>
        /// A fixed list holding only the two GOST entries, with no ISO or DIN alternative and no
        /// flag check.
        /// </summary>
        public static IEnumerable<StandardForCylindricalKey> GetCylindricalKeyStandard()
        {
            return new[]
            {
                StandardForCylindricalKey.GOST3128,
                StandardForCylindricalKey.GOST12207
            };
        }

        /// <summary>
        /// The non-Russian array is the Russian one rotated by two places. The first two methods
        /// move to the end, and the DIN6892 and Niemann entries move to the front in unchanged
        /// order. Example: DIN6892B is third in one branch and first in the other.
        /// </summary>
        public static IEnumerable<CalculationMethodForParallelKey> GetParallelKeyCalc()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    CalculationMethodForParallelKey.Anuriev,
                    CalculationMethodForParallelKey.Acherkan ,
                    CalculationMethodForParallelKey.DIN6892B ,
                    CalculationMethodForParallelKey.DIN6892C,
                    CalculationMethodForParallelKey.Niemann4 ,
                    CalculationMethodForParallelKey.Niemann5


                };
            }
            else
            {
                return new[]
                {
                   CalculationMethodForParallelKey.DIN6892B ,
                    CalculationMethodForParallelKey.DIN6892C,
                    CalculationMethodForParallelKey.Niemann4 ,
                    CalculationMethodForParallelKey.Niemann5,
                    CalculationMethodForParallelKey.Anuriev,
                    CalculationMethodForParallelKey.Acherkan

                };
            }
        }
        /// <summary>
        /// The same rotation by two as the parallel key methods, applied to four entries instead of
        /// six; the Niemann4 and Niemann5 pair leads when IsRussianVersion is false.
        /// </summary>
        public static IEnumerable<CalculationMethodForWoodruffKey> GetWoodruffKeyCalc()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    CalculationMethodForWoodruffKey.Anuriev,
                    CalculationMethodForWoodruffKey.Acherkan ,
                    CalculationMethodForWoodruffKey.Niemann4 ,
                    CalculationMethodForWoodruffKey.Niemann5
                };
            }
            else
            {
                return new[]
                {
                   CalculationMethodForWoodruffKey.Niemann4 ,
                    CalculationMethodForWoodruffKey.Niemann5,
                    CalculationMethodForWoodruffKey.Anuriev,
                    CalculationMethodForWoodruffKey.Acherkan
                };
            }
        }
        /// <summary>
        /// A fixed two-item list with no flag check.
        /// </summary>
        public static IEnumerable<CalculationMethodForTaperKey> GetTaperKeyCalc()
        {
            return new[]
            {
                 CalculationMethodForTaperKey.Acherkan,
                CalculationMethodForTaperKey.Avdonchenkova
            };
        }
        /// <summary>
        /// A fixed two-item list; the tangential key standards above depend on the flag, but their
        /// calculation methods do not.
        /// </summary>
        public static IEnumerable<CalculationMethodForTangentialKey> GetTangentialKeyCalc()
        {
            return new[]
            {
                 CalculationMethodForTangentialKey.Acherkan ,
                CalculationMethodForTangentialKey.Kulick
            };
        }
        /// <summary>
        /// A fixed list with the same two member names, in the same order, as the taper key
        /// calculation list.
        /// </summary>
        public static IEnumerable<CalculationMethodForCylindricalKey> GetCylindricalKeyCalc()
        {
            return new[]
            {
                CalculationMethodForCylindricalKey.Acherkan ,
                CalculationMethodForCylindricalKey.Avdonchenkova
            };
        }
        /// <summary>
        /// A fixed list of three spline types, returned in the same order whichever flag is set.
        /// </summary>
        public static IEnumerable<SplineType> GetSplineType()
        {

            return new[]
            {
                SplineType.Straight,
                SplineType.Involute,
                SplineType.Serration,
            };
        }
        /// <summary>
        /// Only GOST1139 moves: it is first in the Russian array and last in the other, while the
        /// four ISO and DIN entries keep their order.
        /// </summary>
        public static IEnumerable<StrSplineStandard> GetStrSplineStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    StrSplineStandard.GOST1139,
                    StrSplineStandard.ISODIN14,
                    StrSplineStandard.DIN5464,
                    StrSplineStandard.DIN5471,
                    StrSplineStandard.DIN5472
                };
            }
            else
            {
                return new[]
                {
                    StrSplineStandard.ISODIN14,
                    StrSplineStandard.DIN5464,
                    StrSplineStandard.DIN5471,
                    StrSplineStandard.DIN5472,
                    StrSplineStandard.GOST1139
                };
            }
        }
        /// <summary>
        /// Four involute spline standards in two pairs, the GOST and OST pair and the ISO and DIN
        /// pair; the branch picks which pair comes first.
        /// </summary>
        public static IEnumerable<InvoluteSplineStandard> GetInvoluteSplineStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    InvoluteSplineStandard.GOST6033,
                    InvoluteSplineStandard.OST1_00086,
                    InvoluteSplineStandard.ISO4156,
                    InvoluteSplineStandard.DIN5480
                };
            }
            else
            {
                return new[]
                {
                    InvoluteSplineStandard.ISO4156,
                    InvoluteSplineStandard.DIN5480,
                    InvoluteSplineStandard.GOST6033,
                    InvoluteSplineStandard.OST1_00086
                };
            }
        }
        /// <summary>
        /// Two serration standards, swapped between the branches.
        /// </summary>
        public static IEnumerable<SerrSplineStandard> GetSerrSplineStandard()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    SerrSplineStandard.OST100092,
                    SerrSplineStandard.DIN5481

                };
            }
            else
            {
                return new[]
                {
                    SerrSplineStandard.DIN5481,
                    SerrSplineStandard.OST100092
                };
            }
        }
        /// <summary>
        /// Unlike the involute and serration calculation lists, this list includes GOST21425. The
        /// non-Russian array moves Niemann from last to first and keeps the other two in their
        /// order.
        /// </summary>
        public static IEnumerable<CalculationStandards> GetStrSplineCalc()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    CalculationStandards.GOST21425,
                    CalculationStandards.Anuriev,
                    CalculationStandards.Niemann
                };
            }
            else
            {
                return new[]
                {
                    CalculationStandards.Niemann,
                    CalculationStandards.GOST21425,
                    CalculationStandards.Anuriev
                };
            }
        }
        /// <summary>
        /// This list uses the same CalculationStandards enum as the straight spline list but offers
        /// only two of its members, swapped between the branches; GOST21425 is not offered.
        /// </summary>
        public static IEnumerable<CalculationStandards> GetInvoluteSplineCalc()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    CalculationStandards.Anuriev,
                    CalculationStandards.Niemann
                };
            }
            else
            {
                return new[]
                {
                    CalculationStandards.Niemann,
                    CalculationStandards.Anuriev
                };
            }
        }
        /// <summary>
        /// The same two members in the same two orders as the involute spline calculation list.
        /// </summary>
        public static IEnumerable<CalculationStandards> GetSerrSplineCalc()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {

                return new[]
                {
                    CalculationStandards.Anuriev,
                    CalculationStandards.Niemann
                };
            }
            else
            {
                return new[]
                {
                    CalculationStandards.Niemann,
                    CalculationStandards.Anuriev
                };
            }
        }
    }
}
