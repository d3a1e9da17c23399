/*
 * Holds the ISO contact-strength factors: single DoubleDefaultParameter factors that start at 1,
 * DoubleDefaultPair factors with separate pinion and gear values, material data as pairs, and a
 * hardness unit for each wheel. AssignDefaults fills the factors and material pairs from an
 * IsoOperationalAnalysisData result. Assign copies them member by member from another instance, so
 * each instance keeps its own objects.
 */
namespace TFlex.Gears.Plugin
{
    using System;

    [Serializable]
    public class IsoContactCoefficients
    {
        public DoubleDefaultParameter FactorKAContact { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorKVContact { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorKBetaContact { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorKAlfaContact { get; set; } = new DoubleDefaultParameter( 1 );

        public DoubleDefaultParameter FactorZH { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorZBPinion { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorZDGear { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorZE { get; set; } = new DoubleDefaultParameter( 1 );
        /// <summary>
        /// Assign copies both hardness units, but AssignDefaults does not load them, so they keep
        /// their current value when defaults arrive.
        /// </summary>
        public TypeHardnessUnit TypeHardnessUnitPinion { get; set; }
        public TypeHardnessUnit TypeHardnessUnitGear { get; set; }

        /// <summary>
        /// Poisson ratio and elasticity modulus are kept as pinion/gear pairs and pass through the
        /// same Assign and Load calls as the factors.
        /// </summary>
        public DoubleDefaultPair PoissonRatio { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair ElasticityModulus { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultParameter FactorZEpsilon { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorZBeta { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultPair FactorZNT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorZNTStatic { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorZL { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorZv { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorZR { get; set; } = new DoubleDefaultPair();
        /// <summary>
        /// FactorZW and FactorZWStatic are single parameters while FactorZNT and FactorZNTStatic
        /// are pairs; each static variant is copied and loaded from its own field of the defaults.
        /// </summary>
        public DoubleDefaultParameter FactorZW { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorZWStatic { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultPair FactorZX { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Loaded from ToothFlanksContactHardness, the contact-side hardness in the defaults, not
        /// the bending-side one that IsoBendingCoefficients uses.
        /// </summary>
        public DoubleDefaultPair ToothFlanksHardness { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Copies every factor, both material pairs, the hardness pair and the two hardness units.
        /// For each single factor DoubleDefaultParameter.Assign carries over both Value and
        /// UseValue, so a factor the user fixed in other is fixed here too.
        /// </summary>
        internal void Assign( IsoContactCoefficients other )
        {
            FactorKAContact.Assign( other.FactorKAContact );
            FactorKVContact.Assign( other.FactorKVContact );
            FactorKBetaContact.Assign( other.FactorKBetaContact );
            FactorKAlfaContact.Assign( other.FactorKAlfaContact );
            FactorZH.Assign( other.FactorZH );
            FactorZBPinion.Assign( other.FactorZBPinion );
            FactorZDGear.Assign( other.FactorZDGear );
            FactorZE.Assign( other.FactorZE );
            TypeHardnessUnitPinion = other.TypeHardnessUnitPinion;
            TypeHardnessUnitGear = other.TypeHardnessUnitGear;
            PoissonRatio.Assign( other.PoissonRatio );
            ElasticityModulus.Assign( other.ElasticityModulus );
            FactorZEpsilon.Assign( other.FactorZEpsilon );
            FactorZBeta.Assign( other.FactorZBeta );
            FactorZNT.Assign( other.FactorZNT );
            FactorZNTStatic.Assign( other.FactorZNTStatic );
            FactorZL.Assign( other.FactorZL );
            FactorZv.Assign( other.FactorZv );
            FactorZR.Assign( other.FactorZR );
            FactorZW.Assign( other.FactorZW );
            FactorZWStatic.Assign( other.FactorZWStatic );
            FactorZX.Assign( other.FactorZX );
            ToothFlanksHardness.Assign( other.ToothFlanksHardness );
        }

        /// <summary>
        /// Each single factor goes through DoubleDefaultParameter.Load, which replaces the value
        /// only while UseValue is false. For example, a FactorZH the user fixed at 2.5 stays 2.5
        /// whatever the defaults hold, while an unfixed one takes the computed value.
        /// </summary>
        internal void AssignDefaults( IsoOperationalAnalysisData defaults )
        {
            FactorKAContact.Load( defaults.FactorKAContact );
            FactorKAContact.Load( defaults.FactorKAContact );
            FactorKVContact.Load( defaults.FactorKVContact );
            FactorKBetaContact.Load( defaults.FactorKBetaContact );
            FactorKAlfaContact.Load( defaults.FactorKAlfaContact );
            FactorZH.Load( defaults.FactorZH );
            FactorZBPinion.Load( defaults.FactorZBPinion );
            FactorZDGear.Load( defaults.FactorZDGear );
            FactorZE.Load( defaults.FactorZE );
            PoissonRatio.Load( defaults.PoissonRatio );
            ElasticityModulus.Load( defaults.ElasticityModulus );
            FactorZEpsilon.Load( defaults.FactorZEpsilon );
            FactorZBeta.Load( defaults.FactorZBeta );
            FactorZNT.Load( defaults.FactorZNT );
            FactorZNTStatic.Load( defaults.FactorZNTStatic );
            FactorZL.Load( defaults.FactorZL );
            FactorZv.Load( defaults.FactorZv );
            FactorZR.Load( defaults.FactorZR );
            FactorZW.Load( defaults.FactorZW );
            FactorZWStatic.Load( defaults.FactorZWStatic );
            FactorZX.Load( defaults.FactorZX );
            ToothFlanksHardness.Load( defaults.ToothFlanksContactHardness );
        }
    }
}
