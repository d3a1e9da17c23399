/*
 * Option enums for bevel gear calculations: how the size is given, which standard drives geometry,
 * strength and accuracy work, tolerance evaluation, the source of the fillet coefficient, fixing
 * in an assembly, hypoid shift direction, and which accuracy parameter pairs are entered.
 */
using System;

namespace TFlex.Gears.Plugin.Bevel {
	public enum ModuleDiameterType
	{
		Module,
		Diameter,
		ConeDistance
	}

	public enum RatioToothSelectedModel
	{
		Pinion,
		Gear
	}

    public enum CalcStandard
    {
        ISO23509,
        Gost19624_74_19326_73,
        Din3971
    }

	public enum ToleranceCalcType
	{
		Nominal,
		Upper,
		Middle,
		Lower
	}

	public enum FilletRadiusCoefficientType
	{
		Auto,
		Manual,
		Gost
	}

    public enum FixInAssembly
    {
        None,
        Pinion,
        Wheel
    }

    public enum StrengthStandard {
        ISO10300
    }

    public enum HypoidShiftDirection
    {
        Up,
        Down
    }

    public enum AccuracyDin3967ChosenParams
    {
        AsneAndAsni,
        AsneAndTsn,
        AsniAndTsn
    }

    public enum BevelAccuracyGostBacklashChosenParams
    {
        EscsAndTsc,
        EsceAndTsce,
        EssxAndTsx
    }

    /// <summary>
    /// Each option is one bit, so options combine with |. For example, ForceIsoGeometricalAnalysis
    /// | ForceIsoStrengthAnalysis is 0x14, and a test with &amp; against either bit is nonzero.
    /// None is 0 and forces nothing.
    /// </summary>
    [Flags]
    internal enum BevelCalcOptions
    {
        None                         = 0x0,
        ForceGostGeometricalAnalysis = 0x0002,
        ForceIsoGeometricalAnalysis  = 0x0004,
        ForceDinGeometricalAnalysis  = 0x0008,
        ForceIsoStrengthAnalysis     = 0x0010,
        ForceGostAccuracyAnalysis    = 0x0020,
        ForceDinAccuracyAnalysis     = 0x0040,
        ForceIsoAccuracyAnalysis     = 0x0080,
    }
}
