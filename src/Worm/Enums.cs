/*
 * Declares option sets for worm gear calculations in two namespaces. The outer one covers worm
 * kind, profile, calculation and strength standards, input modes, ISO 14521 strength options and
 * drawing tables. The Calculation namespace holds generation, profile offset and curve switches
 * plus GOST 3675 accuracy letters. Members take consecutive values from zero unless a first value
 * is given.
 */
namespace TFlex.Gears.Worm
{
    public enum WormType
    {
        Cylindrical,
        Globoid
    }

    public enum WormProfilesType
    {
        A,
        C,
        I,
        K,
        N
    }

    public enum WormCalcStandard
    {
        IsoTr10828,
        Gost19650,
        Din3975,
    }

    /// <summary>
    /// AGMA6135A02 is ordinal 2 here but 0 in GloboidWormCalcStandard, so the same name does not
    /// carry the same number across the two types.
    /// </summary>
    public enum WormStrengthStandard
    {
        IsoTs14521,
        Din3996,
        AGMA6135A02,      
    }

    public enum WormPitchModuleType
    {
        AxialTransverse,
        Normal,
    }

    /// <summary>
    /// Nominal is 0 and Upper is 1, while ToleranceLimits in the spline enums puts Upper first, so
    /// the two types do not map by ordinal.
    /// </summary>
    public enum ToleranceCalcType
    {
        Nominal,
        Upper,
        Middle,
        Lower,
    }

    public enum GloboidWormCalcStandard
    {
        AGMA6135A02,
        Gost17696
    }

    public enum WormLeadAngleTilt
    {
        Left,
        Right,
    }

    public enum WormRatioInputType
    {
        TeethNumber,
        Ratio
    }

    public enum WormPowerInputType
    {
        ByWorm,
        ByWheel
    }

    public enum WormPitchModuleInputType
    {
        ByModule,
        ByPitch
    }

    public enum BasicRelativeParametersInputType
    {
        ByCentereDistanceAndShift,
        ByReferenceLeadAngleAndShift,
        ByReferenceDiameterAndShift,
        ByCentereDistanceAndReferenceDiameter
    }

    public enum WormBearingTypeByIso14521
    {
        Adjusted,
        LocatedNonLocated 
    }

    public enum WormDrivingTypeByIso14521
    {
        WormDrivingWheel,
        WheelDrivingWorm
    }

    /// <summary>
    /// SprayLubrication is 1 here and in WormReferenceLubricationTypeByIso14521. A cast by value
    /// therefore maps SplashLubrication onto DipLubrication.
    /// </summary>
    public enum WormLubricationTypeByIso14521
    {
        SplashLubrication,
        SprayLubrication
    }

    public enum WormReferenceLubricationTypeByIso14521
    {
        DipLubrication,
        SprayLubrication
    }

    public enum WormLubricationAdditiveTypeByIso14521
    {
        MineralOil,
        Polyalphaolefin,
        Polyglycol
    }

    public enum WormPermissibleWearTypeByIso14521
    {
        a,
        b,
        c,
        d
    }

    public enum WormShearEnduranceLimitTypeByIso14521
    {
        Normal,
        Reduced
    }

    /// <summary>
    /// DinUpTo7 covers every grade up to 7 with the single value 0, which puts Din8 at 1 and Din12
    /// at 5.
    /// </summary>
    public enum WormAccordingAccuracyGradeDINByIso14521 
    {         
        DinUpTo7,
        Din8,
        Din9,
        Din10,
        Din11,
        Din12
    }

    public enum WormIso14521Method
    {
        MethodC, 
        MethodCAndB
    }

    /// <summary>
    /// The member list matches WormWheelMaterialTypeByDIN3996 in the same order, so a cast between
    /// them by ordinal keeps the name; GreyCastIron is 5 in both.
    /// </summary>
    public enum WormWheelMaterialTypeByIso14521
    {
        Bronze,
        NickelBronze_GZ,
        NickelBronze_GC,
        AluminiumBronze,
        SpheroidalGraphiteCastIron,
        GreyCastIron
    }

    public enum WormWheelMaterialTypeByDIN3996
    {
        Bronze,
        NickelBronze_GZ,
        NickelBronze_GC,
        AluminiumBronze,
        SpheroidalGraphiteCastIron,
        GreyCastIron
    }

    internal enum WormToothType
    {
        Worm,
        Wheel
    }

    public enum WormDrawingTableType
    {
        Gost,
        Iso,
        Din
    }

    public enum StandardParametersType
    {
        Gost,
        Din,
        GloboidGost
    }
}

namespace TFlex.Gears.Worm.Calculation
{
    public enum GloboidGenerationType
    {
        Worm,
        Tool,
    }

    /// <summary>
    /// Internal, like the other calculation switches in this namespace, so it stays inside this
    /// assembly.
    /// </summary>
    internal enum ProfilesXoffsetType
    {
        ByDelta1,
        ByDelta2,
        ByDeltaXDDependsYp,
        WithoutXDashD
    }

    public enum DinParametersDimensionType
    {
        Roll,
        Chord
    }

    public enum ProfilesTypeGost
    {
        ZA,
        ZI,
        ZK,
        ZN,
        ZT
    }

    public enum RelativeParametersInputGost
    {
        ByCenterDistanceAndDiametersCoeff,
        ByShiftAndDiametersKoeff,
    }

    internal enum RelativeDiameterType
    {
        ByReferenceDiameter_dm,
        ByPitchDiameter_dw
    }

    internal enum CurveTypeCalculation
    {
        Evol,
        Trochoid,
        EvolTrochoidEquation
    }

    internal enum OffsetCalculationType
    {
        ByCorrectionWormCutter, // Смещение на основе коррекции по исходному контуру зубьев червячной фрезы
        BySourceWormCutter  // Смещение на основе размеров исходного контура червячной фрезы CSN 01 4606
    }

    internal enum AdditionalCalculation
    {
        None,
        DinStandardControll
    }

    public enum WheelDerivatesCalcType
    {
        AnalyticalByStandard,
        Numerical
    }

    public enum SideType
    {
        Left,
        Right
    }

    /// <summary>
    /// H starts at 1, so A is 6 and the default value of zero matches no named member.
    /// </summary>
    public enum CouplingAccuracyTypeGost3675
    {
        H = 1,
        E,
        D,
        C,
        B,
        A
    }

    /// <summary>
    /// h starts at 1 and x ends at 8, leaving the default zero unnamed.
    /// </summary>
    public enum BacklashAccuracyTypeGost3675
    {
        h = 1,
        d,
        c,
        b,
        a,
        z,
        y,
        x

    }
}
