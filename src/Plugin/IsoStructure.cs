/*
 * Holds plain data for a gear load-rating calculation in three groups: loads, speeds, torques and
 * load factors; contact-stress quantities; and bending-stress quantities. None of the classes has
 * logic, so callers fill and read the properties. Every class-typed property is created along with
 * its owner, so nested members can be written right after construction without null checks. Every
 * double starts at 0 until it is assigned.
 */
namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Pairs one factor's contact value with its bending value, so a factor such as KA carries both
    /// through a single property on its owner.
    /// </summary>
    class IsoDynamicParametersDataType
    {
        public double ContactH { get; set; }
        public double BendingF { get; set; }
    }


    /// <summary>
    /// The pinion and the wheel each get their own speed, torque and load-offset value. Each of the
    /// four K factors keeps its contact and bending values in one IsoDynamicParametersDataType.
    /// </summary>
    class IsoDynamicParametersData
    {
        public double TangentialLoadFt { get; set; }
        public double AxialLoadFa { get; set; }
        public double RadialLoadFr { get; set; }
        public double RotationalSpeedPinion { get; set; }
        public double RotationalSpeedWheel { get; set; }
        public double TorquePinion { get; set; }
        public double TorqueWheel { get; set; }
        public double RelativeLoadOffsetPinion { get; set; }
        public double RelativeLoadOffsetWheel { get; set; }
        /// <summary>
        /// The inline initializer lets a caller assign FactorKA.ContactH on a new object at once.
        /// Setting the property to null removes that guarantee.
        /// </summary>
        public IsoDynamicParametersDataType FactorKA { get; set; } = new IsoDynamicParametersDataType();
        public IsoDynamicParametersDataType FactorKV { get; set; } = new IsoDynamicParametersDataType();
        public IsoDynamicParametersDataType FactorKBeta { get; set; } = new IsoDynamicParametersDataType();
        public IsoDynamicParametersDataType FactorKAlfa { get; set; } = new IsoDynamicParametersDataType();
    }

    /// <summary>
    /// Each ContactStressDataObj property is a separate instance, so writing into one quantity
    /// never changes another.
    /// </summary>
    class IsoContactStressData
    {
        public ContactStressDataObj PoissonRatio { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj ElasticityModulus { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZNT { get; set; } = new ContactStressDataObj();
        /// <summary>
        /// Each Static property sits beside the property of the same name without the suffix. The
        /// class stores them as independent values and derives neither from the other.
        /// </summary>
        public ContactStressDataObj FactorZNTStatic { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj FactorZL { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZv { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZR { get; set; } = new ContactStressDataObj();


        public ContactStressDataObj FactorZX { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj FactorZXStatic { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SigmaH { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SigmaHG { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHGStatic { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SigmaHP { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHPStatic { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHPLimitedLife { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SigmaH0 { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SH { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SHStatic { get; set; } = new ContactStressDataObj();
        /// <summary>
        /// Unlike the object-typed properties above, these are single doubles with no split into
        /// separate values, and each reads 0 until it is set.
        /// </summary>
        public double FactorZH { get; set; }
        public double FactorZBPinion { get; set; }
        public double FactorZDGear { get; set; }
        public double FactorZE { get; set; }
        public double FactorZEpsilon { get; set; }
        public double FactorZBeta { get; set; }
        public double FactorZW { get; set; }
        public double FactorZWStatic { get; set; }
        public double SHmin { get; set; }
        public double DefineServiceLife { get; set; }
        public ContactStressDataObj ServiceLife { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj ToothFlanksContactHardness { get; set; } = new ContactStressDataObj();
        /// <summary>
        /// The hardness unit is stored twice, once for the pinion and once for the gear, and each
        /// starts at its type's default value.
        /// </summary>
        public TypeHardnessUnit ToothFlanksContactHardnessUnitPinion { get; set; }
        public TypeHardnessUnit ToothFlanksContactHardnessUnitGear { get; set; }
    }

    /// <summary>
    /// Follows the same pattern as IsoContactStressData for bending. It has object-typed properties
    /// created with the owner, Static and LimitedLife variants, plain double factors and per-member
    /// hardness units.
    /// </summary>
    class IsoBendingStressData
    {
        /// <summary>
        /// Each BendingStressDataObj is its own instance, so assigning into FactorYF never affects
        /// FactorYS or any other property.
        /// </summary>
        public BendingStressDataObj FactorYF { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYS { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYST { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYB { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYNT { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYNTStatic { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj FactorYDelta { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYDeltaT { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj FactorYDeltaRelT { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYDeltaRelTStatic { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj FactorYRRelT { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj FactorYX { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaF { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFG { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFGStatic { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFP { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFPStatic { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFPLimitedLife { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaF0 { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFlim { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SF { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SFStatic { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Unlike the object-typed properties, these doubles hold one value each and read 0 until a
        /// caller assigns them.
        /// </summary>
        public double FactorYEpsilon { get; set; }
        public double FactorYBeta { get; set; }
        public double FactorYDT { get; set; }
        public double SFmin { get; set; }
        public double DefineServiceLife { get; set; }
        public BendingStressDataObj ServiceLife { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj ToothFlanksBendingHardness { get; set; } = new BendingStressDataObj();
        /// <summary>
        /// As in the contact class, the unit is held separately for the pinion and the gear and
        /// starts at its type's default value.
        /// </summary>
        public TypeHardnessUnit ToothFlanksBendingHardnessUnitPinion { get; set; }
        public TypeHardnessUnit ToothFlanksBendingHardnessUnitGear { get; set; }
    }
}
