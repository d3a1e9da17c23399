/*
 * Holds the operating inputs and strength-calculation results for a gear pair, with one class per
 * standard. The GOST set and the ISO set each keep the pinion and wheel loads, speeds and torques
 * as plain doubles, single factors as doubles, and per-gear material factors as
 * ContactStressDataObj or BendingStressDataObj. The computed stresses, safety factors and service
 * lives sit in a nested contact object and a nested bending object. Every one of those results is
 * a GearingStandardizedParameter, so each gear and pinion value carries its own limits and
 * IsInRange check. AreResultsValid is the one boolean in each set and starts true.
 */
namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// GOST operating data, laid out as inputs first, then single-value factors, then per-gear
    /// factor objects, then the nested results.
    /// </summary>
    internal class GostOperationalAnalysisData
    {
        /// <summary>
        /// Speeds, torques, relative load offsets and the two loads are plain doubles defaulting to
        /// 0, so an unset input reads as zero rather than failing.
        /// </summary>
        public double RotationalSpeedPinion { get; set; }
        public double RotationalSpeedWheel { get; set; }
        public double TorquePinion { get; set; }
        public double TorqueWheel { get; set; }
        public double RelativeLoadOffsetPinion { get; set; }
        public double RelativeLoadOffsetWheel { get; set; }
        public double AxialLoadFa { get; set; }
        public double RadialLoadFr { get; set; }
        /// <summary>
        /// These coefficients are single doubles, not split by gear, unlike the
        /// ContactStressDataObj and BendingStressDataObj members further down.
        /// </summary>
        public double CoefficientKH { get; set; }
        public double CoefficientKA { get; set; }
        public double CoefficientKHupsilon { get; set; }
        public double CoefficientKHbeta { get; set; }
        public double CoefficientKHalfa { get; set; }
        public double CoefficientZE { get; set; }
        public double CoefficientZH { get; set; }
        public double CoefficientZepsilon { get; set; }
        public double CoefficientZbeta { get; set; }
        public double CoefficientZR { get; set; }
        public double CoefficientKF { get; set; }
        public double DubbedCoefficientKA { get; set; }
        public double CoefficientKFupsilon { get; set; }
        public double CoefficientKFbeta { get; set; }
        public double CoefficientKFalfa { get; set; }
        public double CoefficientYbeta { get; set; }
        public double CoefficientYepsilon { get; set; }
        /// <summary>
        /// Contact-stress members use ContactStressDataObj; each is its own instance, created here
        /// so it can be filled without a null check.
        /// </summary>
        public ContactStressDataObj CoefficientZN { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZL { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZupsilon { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZomega { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZX { get; set; } = new ContactStressDataObj();
        /// <summary>
        /// These top-level SigmaHlim and SHmin objects are separate instances from the identically
        /// named members of ContactStressParameter; writing one leaves the other unchanged.
        /// </summary>
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SHmin { get; set; } = new ContactStressDataObj();
        /// <summary>
        /// Bending-stress members use BendingStressDataObj, and each is likewise created up front.
        /// </summary>
        public BendingStressDataObj CoefficientKSt { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYFS { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYN { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYR { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYX { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYdelta { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYT { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYZ { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYg { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYd { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYA { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYgSt { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYdSt { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYNmax { get; set; } = new BendingStressDataObj();
        /// <summary>
        /// Nested result groups, one for contact stress and one for bending stress, each also
        /// created at construction.
        /// </summary>
        public GostContactStressParameterData ContactStressParameter { get; set; } = new GostContactStressParameterData();
        public GostCBendingStressParameterData BendingStressParameter { get; set; } = new GostCBendingStressParameterData();
        /// <summary>
        /// Starts true, so a freshly built object is marked valid until something sets it false.
        /// </summary>
        public bool AreResultsValid { get; set; } = true;
    }

    /// <summary>
    /// GOST contact results. The first three members are ContactStressDataObj like the factors
    /// above, and the rest are GearingStandardizedParameter pairs, so stresses, safety factors,
    /// cycle counts and resources can each be range-checked per gear.
    /// </summary>
    internal class GostContactStressParameterData
    {
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHPmax { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SHmin { get; set; } = new ContactStressDataObj();
        public GearingStandardizedParameter SigmaH { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SigmaHmax { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SH { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter СyclesNumberNL { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter WorkResourceLL { get; set; } = new GearingStandardizedParameter();
    }

    /// <summary>
    /// GOST bending results, arranged like the contact set: five BendingStressDataObj members
    /// followed by five GearingStandardizedParameter pairs.
    /// </summary>
    internal class GostCBendingStressParameterData
    {
        public BendingStressDataObj SigmaFlimb0 { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFPmax { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFSt { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFSt0 { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SFmin { get; set; } = new BendingStressDataObj();
        public GearingStandardizedParameter SigmaF { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SigmaFmax { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SF { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter СyclesNumberNL { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter WorkResourceLL { get; set; } = new GearingStandardizedParameter();
    }

    /// <summary>
    /// ISO operating data. It has the same eight load and speed inputs as the GOST set, but its
    /// factors are split into separate contact and bending variants, several with a static
    /// counterpart.
    /// </summary>
    internal class IsoOperationalAnalysisData
    {
        public double RotationalSpeedPinion { get; set; }
        public double RotationalSpeedWheel { get; set; }
        public double TorquePinion { get; set; }
        public double TorqueWheel { get; set; }
        public double RelativeLoadOffsetPinion { get; set; }
        public double RelativeLoadOffsetWheel { get; set; }
        public double AxialLoadFa { get; set; }
        public double RadialLoadFr { get; set; }
        /// <summary>
        /// The contact factors KA, KV, KBeta and KAlfa are kept apart from their bending
        /// counterparts below, so the two calculations can hold different values.
        /// </summary>
        public double FactorKAContact { get; set; }
        public double FactorKVContact { get; set; }
        public double FactorKBetaContact { get; set; }
        public double FactorKAlfaContact { get; set; }
        public double FactorZH { get; set; }
        public double FactorZBPinion { get; set; }
        public double FactorZDGear { get; set; }
        public double FactorZE { get; set; }
        public double FactorZEpsilon { get; set; }
        public double FactorZBeta { get; set; }
        public double FactorZW { get; set; }
        public double FactorZWStatic { get; set; }
        /// <summary>
        /// Hardness units are stored per pinion and per gear, once for contact and once for
        /// bending, each as a TypeHardnessUnit.
        /// </summary>
        public TypeHardnessUnit ToothFlanksContactHardnessUnitPinion { get; set; }
        public TypeHardnessUnit ToothFlanksContactHardnessUnitGear { get; set; }
        public double FactorKABending { get; set; }
        public double FactorKVBending { get; set; }
        public double FactorKBetaBending { get; set; }
        public double FactorKAlfaBending { get; set; }
        public double FactorYEpsilon { get; set; }
        public double FactorYBeta { get; set; }
        public double FactorYDT { get; set; }
        public TypeHardnessUnit ToothFlanksBendingHardnessUnitPinion { get; set; }
        public TypeHardnessUnit ToothFlanksBendingHardnessUnitGear { get; set; }
        /// <summary>
        /// Per-gear contact material values and factors, each a ContactStressDataObj created here;
        /// the Static entries sit beside the ordinary ones.
        /// </summary>
        public ContactStressDataObj PoissonRatio { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj ElasticityModulus { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZNT { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZNTStatic { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZL { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZv { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZR { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZX { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHG { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHGStatic { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj ToothFlanksContactHardness { get; set; } = new ContactStressDataObj();
        /// <summary>
        /// Per-gear bending factors and limits, each a BendingStressDataObj created here, again
        /// with Static entries beside the ordinary ones.
        /// </summary>
        public BendingStressDataObj FactorYF { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYS { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYST { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYB { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYNT { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYNTStatic { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYDeltaRelT { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYDeltaRelTStatic { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYRRelT { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYX { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFlim { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFG { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFGStatic { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj ToothFlanksBendingHardness { get; set; } = new BendingStressDataObj();
        /// <summary>
        /// Nested ISO result groups, created at construction like the GOST ones.
        /// </summary>
        public IsoContactStressParameterData ContactStressParameter { get; set; } = new IsoContactStressParameterData();
        public IsoBendingStressParameterData BendingStressParameter { get; set; } = new IsoBendingStressParameterData();
        /// <summary>
        /// Starts true, as in the GOST set.
        /// </summary>
        public bool AreResultsValid { get; set; } = true;
    }

    /// <summary>
    /// ISO contact results: SigmaH with its St and limited-life variants, SH and SHStatic, and
    /// ContactServiceLife, each a gear and pinion pair with its own limits.
    /// </summary>
    internal class IsoContactStressParameterData
    {
        public GearingStandardizedParameter SigmaH { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SigmaHforSt { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SigmaHforLimitedLife { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SH { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SHStatic { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter ContactServiceLife { get; set; } = new GearingStandardizedParameter();
    }

    /// <summary>
    /// Mirrors the ISO contact results member for member, with SigmaF, SF and BendingServiceLife in
    /// place of the contact names.
    /// </summary>
    internal class IsoBendingStressParameterData
    {
        public GearingStandardizedParameter SigmaF { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SigmaFforSt { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SigmaFforLimitedLife { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SF { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter SFStatic { get; set; } = new GearingStandardizedParameter();
        public GearingStandardizedParameter BendingServiceLife { get; set; } = new GearingStandardizedParameter();
    }
}
