/*
 * Holds the ISO bending-strength factors: single DoubleDefaultParameter factors that start at 1,
 * DoubleDefaultPair factors with separate pinion and gear values, a flank hardness pair and a
 * hardness unit for each wheel. AssignDefaults loads each factor from an
 * IsoOperationalAnalysisData result. Assign copies every factor from another instance member by
 * member, so this instance keeps its own factor objects.
 */
namespace TFlex.Gears.Plugin
{
    using System;

    [Serializable]
    public class IsoBendingCoefficients
    {
        public DoubleDefaultParameter FactorKABending { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorKVBending { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorKBetaBending { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultParameter FactorKAlfaBending { get; set; } = new DoubleDefaultParameter( 1 );

        /// <summary>
        /// The pair factors start from DoubleDefaultPair's own initial state rather than from 1
        /// like the single factors above.
        /// </summary>
        public DoubleDefaultPair FactorYF { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultParameter FactorYEpsilon { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultPair FactorYS { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYST { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultParameter FactorYBeta { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultPair FactorYB { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultParameter FactorYDT { get; set; } = new DoubleDefaultParameter( 1 );
        public DoubleDefaultPair FactorYNT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYNTStatic { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYDeltaRelT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYDeltaRelTStatic { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYRRelT { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYX { get; set; } = new DoubleDefaultPair();
        /// <summary>
        /// Loaded from ToothFlanksBendingHardness, the bending-side hardness in the defaults, which
        /// is distinct from the contact-side one that IsoContactCoefficients uses.
        /// </summary>
        public DoubleDefaultPair ToothFlanksHardness { get; set; } = new DoubleDefaultPair();
        /// <summary>
        /// Assign copies both hardness units, but AssignDefaults never sets them, so they keep the
        /// user's choice, or the enum's zero value, after defaults are loaded.
        /// </summary>
        public TypeHardnessUnit TypeHardnessUnitPinion { get; set; }
        public TypeHardnessUnit TypeHardnessUnitGear { get; set; }

        /// <summary>
        /// For the single factors, DoubleDefaultParameter.Assign carries over both Value and
        /// UseValue, so a factor the user fixed in other is also fixed here.
        /// </summary>
        internal void Assign( IsoBendingCoefficients other )
        {
            FactorKABending.Assign( other.FactorKABending );
            FactorKVBending.Assign( other.FactorKVBending );
            FactorKBetaBending.Assign( other.FactorKBetaBending );
            FactorKAlfaBending.Assign( other.FactorKAlfaBending );
            FactorYF.Assign( other.FactorYF );
            FactorYEpsilon.Assign( other.FactorYEpsilon );
            FactorYS.Assign( other.FactorYS );
            FactorYST.Assign( other.FactorYST );
            FactorYBeta.Assign( other.FactorYBeta );
            FactorYB.Assign( other.FactorYB );
            FactorYDT.Assign( other.FactorYDT );
            FactorYNT.Assign( other.FactorYNT );
            FactorYNTStatic.Assign( other.FactorYNTStatic );
            FactorYDeltaRelT.Assign( other.FactorYDeltaRelT );
            FactorYDeltaRelTStatic.Assign( other.FactorYDeltaRelTStatic );
            FactorYRRelT.Assign( other.FactorYRRelT );
            FactorYX.Assign( other.FactorYX );
            ToothFlanksHardness.Assign( other.ToothFlanksHardness );
            TypeHardnessUnitPinion = other.TypeHardnessUnitPinion;
            TypeHardnessUnitGear = other.TypeHardnessUnitGear;
        }

        /// <summary>
        /// Each single factor goes through DoubleDefaultParameter.Load, so any factor whose
        /// UseValue is set keeps its value and only the others take the computed default. Calling
        /// this again after new results refreshes just the unfixed ones.
        /// </summary>
        internal void AssignDefaults( IsoOperationalAnalysisData defaults )
        {
            FactorKABending.Load( defaults.FactorKABending );
            FactorKVBending.Load( defaults.FactorKVBending );
            FactorKBetaBending.Load( defaults.FactorKBetaBending );
            FactorKAlfaBending.Load( defaults.FactorKAlfaBending );
            FactorYF.Load( defaults.FactorYF );
            FactorYEpsilon.Load( defaults.FactorYEpsilon );
            FactorYS.Load( defaults.FactorYS );
            FactorYST.Load( defaults.FactorYST );
            FactorYBeta.Load( defaults.FactorYBeta );
            FactorYB.Load( defaults.FactorYB );
            FactorYDT.Load( defaults.FactorYDT );
            FactorYNT.Load( defaults.FactorYNT );
            FactorYNTStatic.Load( defaults.FactorYNTStatic );
            FactorYDeltaRelT.Load( defaults.FactorYDeltaRelT );
            FactorYDeltaRelTStatic.Load( defaults.FactorYDeltaRelTStatic );
            FactorYRRelT.Load( defaults.FactorYRRelT );
            FactorYX.Load( defaults.FactorYX );
            ToothFlanksHardness.Load( defaults.ToothFlanksBendingHardness );
        }
    }
}
