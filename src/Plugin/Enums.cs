/*
 * Shared enumerations for the gear plugin: report layout, strength, accuracy, module and tolerance
 * standards, manufacturing and hardening choices, planetary, three-pinion chain and shift models,
 * license bits, proxy object identifiers and object command codes, plus report format types in a
 * nested Interface namespace. Where numbers are explicit, they matter when values are cast, stored
 * or combined.
 */
using System;

namespace TFlex.Gears.Plugin {
	/// <summary>
	/// These single-member enums hold only 0, which is also their default value.
	/// </summary>
	internal enum ObjectTypeIcons {
		GalneVex = 0,
	}

	internal enum RegenerationItem {
		RefreshAll = 0,
	}

	/// <summary>
	/// Values are explicit, 0 to 2, and Both is the default value.
	/// </summary>
	internal enum ReportColumnVisibility {
		Both = 0,
		Pinion = 1,
		Gear = 2
	}

	internal enum ReportToleranceParameterType {
		None,
		Both,
		OnlyUpper,
		OnlyBottom,
		Common
	}

	internal enum SymbolDrawingType {
		SingleExternal,
		AssemblyExternal
	}

    internal enum IsoStrengthTypeStress {
        Contact,
        Bending
    }

    internal enum IsoStrengthTypeLoad {
        Reference,
        Static
    }

    public enum IsoStrengthTypeQuality {
        ML,
        MQ,
        ME,
    }

    internal enum TeethType {
		Straight,
		Helical
	}

	internal enum ManufacturingVariant {
		WormCutter,
		Rack,
		Cutter,
		SideCutter
	}

	internal enum LimitCondition {
		Less,
		Greater,
		LessOrEqual,
		GreaterOrEqual
	}

	internal enum TypeMaxMin {
		Max,
		Min
	}

	internal enum TypeDin {
		DinIso21771,
		DinIso21771AndDin21773
	}

	internal enum TypeMeasuringDimension {
		DimensionW,
		DimensionM,
		NormalChord,
		TransverseChord
	}

	internal enum TypeCalcNormalLineInPlane {
		Normal,
		Specified
	}

	#region Standard types

	public enum Model {
		CenterDistance,
		NumberGearTeeth,
		GearingCoefficient,
		ModuleCenterDistance,
		BevelGearElement
	}

	public enum ModuleStandard {
		Gost9563_60,
		ISO54_96,
        DIN780
	}

	public enum ToleranceRangeType {
		Nominal,
		DinIso21771WithAppendix,
		DinIso21771,
        PrecisionGost164381,
        PrecisionDin
	}

	public enum TypeCalculateSigmaFST {
		Specified,
		Approximately
	}

	public enum TypeTipRadiusFactor {
		Zero,
		NonZero
	}

	public enum TypeOfSurfaceHardening {
		Harding,
		Cementation,
		NitroCementation,
		Nitration
	}

	public enum TypeGostStressCalculation {
		Contact,
		Bending
	}

	public enum TypeCalculationSpurGearContact
	{
		Normal,
		OnlyOneTooth
	}

	public enum TypeCalculationPlot
	{
		Normal,
		Specified
	}

	/// <summary>
	/// Members are lowercase. Enum.Parse matches names case-sensitively by default, so parsed text
	/// must use this casing.
	/// </summary>
	public enum TypeBlankManufacturing
	{
		forging, // кованная
		rolling, // прокатка
		casting // литьё
    }
	
    public enum UserDepthForEachObj {
		NonActive,
		Active
	}

	public enum UserModuleInTwoTeethNumberModel {
		NonUsing,
		Using
	}

	public enum SurfaceMaterialСharacteristic {
		WithoutHardening,
		SurfaceHardening
	}

	public enum TypeHardnessUnit {
		HB,
		HRC,
		HV
	}

	public enum TypeGostLoadOnObject {
		Onesided,
		Twosided
	}

	public enum LoadObjectType {
		ByPinion,
		ByGear
	}

	public enum MiddleCalculstionVariant {
		MiddleOffset,
		MiddleToothThickness,
		MiddleGeneralNormal
	}

	public enum StandaridizedOperatingStandard
	{
		Gost213254,
		Iso6336,
        Din3990
	}

	internal enum TypeMeasuringTooth {
		AtTooth,
		AtSpace,
	}

    public enum TypeCalculateCoefficientKFbeta
    {
        AsGostFormula,
        AsGostGraf
    }

    public enum ToothType {
        Pinion,
        Gear
    }

	public enum PrecisionAnalysisStandard {
		Gost1643_81,
		Iso1328_1,
		Din3962,
        Gost9178_81,
        Gost10242
	}

	/// <summary>
	/// Codes run from H = 1 up to A = 6, so ordering by value runs against the letters and 0
	/// matches no member. PairingsTypeGost10242 repeats this exact mapping, so an int cast between
	/// the two keeps the letter.
	/// </summary>
	public enum PairingsTypeGost1643 {
		H = 1,
		E = 2,
		D = 3,
		C = 4,
		B = 5,
		A = 6
	}

	/// <summary>
	/// Here the letters run from H = 1 to D = 5, with no C, B or A.
	/// </summary>
	public enum PairingsTypeGost9178 {
		H = 1,
		G = 2,
		F = 3,
		E = 4,
		D = 5
	}

	public enum PairingsTypeGost10242 {
		H = 1,
		E = 2,
		D = 3,
		C = 4,
		B = 5,
		A = 6
	}

    /// <summary>
    /// Each license is one bit, so a set combines with |. Gearing | Shafts is 0x000C, and &amp;
    /// with a single bit tells whether that license is in the set. None is 0.
    /// </summary>
    [Flags]
    internal enum MachineryLicenseType {
        None                = 0x0,
        BaseMachinery       = 0x0002,
        Gearing             = 0x0004,
        Shafts              = 0x0008,
        ShaftHubConnections = 0x0010,
        Bearings            = 0x0020,
        BeltAndChainDrives  = 0x0040,
        Springs             = 0x0080,
        Connections         = 0x0100,
        MechanismAnalysis   = 0x0200,
    }    
	/// <summary>
	/// Identifiers are explicit and grouped with gaps, such as 1 to 5 for gearing kinds and 100
	/// upward for joints, so numbers between the listed ones are not members.
	/// </summary>
	internal enum TFProxyObjectsId {
		Gearing = 1,
		SingleRowPlanetaryGear = 2,
		ThreePinionChain = 3,
        BevelGearing = 4,
        WormGearing = 5,
        SplineJoint = 100,
        KeyJoint = 101,
        Wheel = 102,
        Shaft = 103,
        RollingBearing = 120,
        FitJoint = 130,
        MachinerySpring = 140,
        LoadsDiagram = 160,
        BeltDrive = 180
	}

    /// <summary>
    /// Only ForceRefresh is explicit; the rest count up by one, giving ConvertToGearing = 182,
    /// FreezeGeometry = 183 and ChangePrototypeMode = 184. All lie above the largest
    /// TFProxyObjectsId value, 180.
    /// </summary>
    internal enum ObjectCommands {
        ForceRefresh = 181,
        ConvertToGearing,
        FreezeGeometry,
        ChangePrototypeMode,
    }

	#endregion

#region Planetary gears

    public enum PlanetaryGearShiftType {
		Automatic,
		Defined
	}

	#endregion

	#region Three pin chain

	/// <summary>
	/// Define the type of the model in ThreePinChain calculation.
	/// </summary>
	public enum ThreePinionChainTypeModel {
		TwoCentralDistance,
		CentralDistanceTeethNumber,
		TeethNumberCetralDistance,
		TwoTeethNumber
	}

	#endregion ThreePinChain

	#region Key

	/// <summary>
	/// Indicates superposition form of engagement gear teeth
	/// </summary>
	public enum ShiftModel {
		EquallyDistributed,
		Defined,
		ContactStressOptimisation,
		BendingStressOptimisation
	}

    public enum OptimisationMethodType {
        StepByStep,
    }

    /// <summary>
    /// Represents types characterization or measurement back lash
    /// </summary>
    public enum TypeBackLash	 {
     	Zero,
		NonZero
	}

	/// <summary>
	/// Represents teeth superposition direction
	/// </summary>
	public enum TorquePositionVariants {
		InTowardsPinion,
		InAwayFromPinion
	}

	#endregion Key

	#region Slip speed plot

	public enum SlipSpeedPlotType
	{
		AbsoluteSpeed,
		SlipSpeedCoefficient
	}

	#endregion

	#region Ini intreface

	/// <summary>
	/// Represents selected analysis parameters.
	/// </summary>
	public enum SelectedAnalysisParameters {
		PowerAndRevolutions,
		RevolutionsAndTorque,
		PowerAndTorque
	}

	#endregion
}

namespace TFlex.Gears.Plugin.Interface {
	internal enum ReportFileType {
		Html,
		Pdf
	}

	internal enum PsReportType {
		Brief,
		Full
	}
}
