/*
 * Declares the option sets for spline profiles: profile kind, standard and version, tooth
 * thickness, tool geometry, wear state, series, tolerance fields and shaft binding cases. None has
 * behavior. Members without an explicit value take consecutive ordinals from zero, so Straight is
 * 0 and Serration is 2.
 */
namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Тип шлицеывх форм
    /// </summary>
    public enum SplineType
    {
        Straight,
        Involute,
        Serration,
    }
    public enum StrSplineStandard
    {
        GOST1139,
        ISODIN14,
        DIN5464,
        DIN5471,
        DIN5472,
    }

    
    public enum SerrationVersions
    {
        DiameterBottom,
        RoundedBottom,
        HalfCircleBottom,
    }
    public enum ToothThick
    {
        Actual,
        Effective,
    }
    public enum ToolGeometry
    {
        None,
        WheelCutter,
        GearWheelCutterGroove,
        Rack 
    }
    public enum Wearing_in
    {
        BeforeWear_in,
        AfterWear_inVarCond,
        AfterWear_inConstCond,
    }
    public enum SplineSerieGOST1139ISO14
    {
        Light,
        Medium,
        Heavy
    }
    public enum ToleranceLimits
    {
        Upper,
        Nominal,
        Lower,
    }
   
    /// <summary>
    /// Ordinals run from zero, so Five is 0 and Eleven is 6, and GrossWert comes after the numeric
    /// grades as 7.
    /// </summary>
    public enum ToleranceRange
    {
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Eleven,

        GrossWert,
    }
    /// <summary>
    /// Internal, unlike most enums here, so it is visible only inside this assembly.
    /// </summary>
    internal enum ShaftSpline
    {
        Cutting,
        Extrusion
    }
    internal enum ShaftBindingCases
    {
        NoBinding,
        EqualDiamFound,
        EqualDiamNotFound,
        FullListShown
    }
    public enum StrtSplineVersDIN5471_72
    {
        FormA,
        FormB,
        FormC, 
    }
    public enum StrtSplineVersGOSTISO
    {
        Version1,
        Version2,
        Version3
    }
    internal enum ShaftCorr
    {
        Lower,
        Upper
    }
    public enum StraightSplineStandardDIN5464
    {
        Version1,
        Version2,
        Version3
    }
    public enum ShaftToleranceGradeDIN5481
    {
        Fine,
        Grob
    }
    public enum ShaftToleranceISO4156
    {
        /// <summary>
        /// Ordinals follow the listed letters: k is 0 and d is 5.
        /// </summary>
        k, js, h, f, e, d
    }
    /// <summary>
    /// Shares the names Five to Eleven with ToleranceRange but is a separate type. Ordinal 7 is
    /// Twelve here, where ToleranceRange has GrossWert.
    /// </summary>
    public enum ToleranceClassDin5480
    {
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Eleven,
        Twelve,
    }
    /// <summary>
    /// Letters are listed from v down to a, so the ordinal rises toward a: v is 0, h is 10 and a is
    /// 17.
    /// </summary>
    public enum ToleranceRangeShaftDin5480
    {
        v,
        u, 
        t,
        s, 
        r,
        p,
        n,
        m,
        k,
        j,
        h,
        g,
        f,
        e,
        d,
        c,
        b,
        a,
    }
    public enum ToleranceRangeHubDin5480
    {
        F,
        G,
        H,
        J,
        K,
        M,
    }
 

    /// <summary>
    /// Ordinals follow declaration order, so h9 is 5 and a11 is 12. Inserting a member would shift
    /// the value of every later one.
    /// </summary>
    public enum ToleranceShaftGost6033
    {
        r9, //0
        p8, //1
        n7, // 2
        k8,
        h7,
        h9,
        g9,
        f7,
        f8,
        d9,
        d10,
        c11,
        a11
    }
    public enum ToleranceHubGost6033
    {
        H7, // 0
        H9, // 1
        H11 // 2
    }
}
