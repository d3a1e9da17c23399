/*
 * Provides DoubleDefaultPair, which keeps one default-aware value for the pinion and one for the
 * gear, and the two coefficient sets of the strength analysis: one for contact stress and one for
 * bending. Each set offers Assign, which copies another instance member by member through the
 * members' own Assign. Each also offers AssignDefaults, which loads the figures computed by
 * GostOperationalAnalysisData. Every value is constructed with 1 until it is loaded or assigned.
 */
using System;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin {
    [Serializable]
    public class DoubleDefaultPair {
        /// <summary>
        /// These are public fields rather than properties. XmlSerializer writes public fields as
        /// well, so both sides are stored under the names Pinion and Gear.
        /// </summary>
        public DoubleDefaultParameter Pinion = new DoubleDefaultParameter(1);
        public DoubleDefaultParameter Gear = new DoubleDefaultParameter(1);

        /// <summary>
        /// Copies into the existing side objects rather than replacing them, so code holding a
        /// reference to Pinion or Gear keeps seeing the copied values.
        /// </summary>
        internal void Assign(DoubleDefaultPair other) {
            Pinion.Assign(other.Pinion);
            Gear.Assign(other.Gear);
        }

        /// <summary>
        /// Each Load overload accepts a different source type and routes its two sides to Pinion
        /// and Gear. The bevel overloads take the gear side from the source's Wheel member. Several
        /// overloads read a Value member off each side before loading it.
        /// </summary>
        internal void Load(BendingStressDataObj pair) {
            Pinion.Load(pair.Pinion);
            Gear.Load(pair.Gear);
        }

        internal void Load(BevelAccuracyDoublePair pair) {
            Pinion.Load(pair.Pinion.Value);
            Gear.Load(pair.Wheel.Value);
        }

        /// <summary>
        /// Forwards the wrapped Value to whichever overload matches its compile-time type, so the
        /// loading rule is that of the pair it holds.
        /// </summary>
        internal void Load(BevelAccuracyParameter parameter) {
            Load(parameter.Value);
        }

        internal void Load(BevelDoublePair pair) {
            Pinion.Load(pair.Pinion);
            Gear.Load(pair.Wheel);
        }

        internal void Load(ContactStressDataObj pair) {
            Pinion.Load(pair.Pinion);
            Gear.Load(pair.Gear);
        }

        internal void Load(AccuracyDataPair pair) {
            Pinion.Load(pair.Pinion.Value);
            Gear.Load(pair.Gear.Value);
        }

        /// <summary>
        /// Gives both wheels the same value: for example, Load(0.5) passes 0.5 to the Load of
        /// Pinion and of Gear.
        /// </summary>
        internal void Load(double value) {
            Pinion.Load(value);
            Gear.Load(value);
        }
        internal void Load(double pinion, double gear) {
            Pinion.Load(pinion);
            Gear.Load(gear);
        }
    }

	/// <summary>
	/// Contact-stress coefficients. The factors that depend on the wheel are separate Pinion and
	/// Gear members here, not DoubleDefaultPair objects.
	/// </summary>
	[Serializable]
	public class ContactCoefficients {
		public DoubleDefaultParameter CoefficientKH { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientKA { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientKHupsilon { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientKHbeta { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientKHalfa { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZE { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZH { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZepsilon { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZbeta { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZNPinion { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZNGear { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZLPinion { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZLGear { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZR { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZupsilonPinion { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZupsilonGear { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZomegaPinion { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZomegaGear { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZXPinion { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientZXGear { get; set; } = new DoubleDefaultParameter(1);


		/// <summary>
		/// Each coefficient is copied through DoubleDefaultParameter.Assign into the existing
		/// object, so references already held to these members stay valid.
		/// </summary>
		internal void Assign(ContactCoefficients other) {
			CoefficientKH.Assign(other.CoefficientKH);
			CoefficientKA.Assign(other.CoefficientKA);
			CoefficientKHupsilon.Assign(other.CoefficientKHupsilon);
			CoefficientKHbeta.Assign(other.CoefficientKHbeta);
			CoefficientKHalfa.Assign(other.CoefficientKHalfa);
			CoefficientZE.Assign(other.CoefficientZE);
			CoefficientZH.Assign(other.CoefficientZH);
			CoefficientZepsilon.Assign(other.CoefficientZepsilon);
			CoefficientZbeta.Assign(other.CoefficientZbeta);
			CoefficientZNPinion.Assign(other.CoefficientZNPinion);
			CoefficientZNGear.Assign(other.CoefficientZNGear);
			CoefficientZLPinion.Assign(other.CoefficientZLPinion);
			CoefficientZLGear.Assign(other.CoefficientZLGear);
			CoefficientZR.Assign(other.CoefficientZR);
			CoefficientZupsilonPinion.Assign(other.CoefficientZupsilonPinion);
			CoefficientZupsilonGear.Assign(other.CoefficientZupsilonGear);
			CoefficientZomegaPinion.Assign(other.CoefficientZomegaPinion);
			CoefficientZomegaGear.Assign(other.CoefficientZomegaGear);
			CoefficientZXPinion.Assign(other.CoefficientZXPinion);
			CoefficientZXGear.Assign(other.CoefficientZXGear);
		}

		/// <summary>
		/// Source pairs such as CoefficientZN, CoefficientZL, CoefficientZupsilon,
		/// CoefficientZomega and CoefficientZX are split into the separate Pinion and Gear members
		/// here. Single coefficients load one-to-one. Which DoubleDefaultParameter.Load overload
		/// runs depends on the type of each source member.
		/// </summary>
		internal void AssignDefaults(GostOperationalAnalysisData defaults) {
			CoefficientKH.Load(defaults.CoefficientKH);
			CoefficientKA.Load(defaults.CoefficientKA);
			CoefficientKHupsilon.Load(defaults.CoefficientKHupsilon);
			CoefficientKHbeta.Load(defaults.CoefficientKHbeta);
			CoefficientKHalfa.Load(defaults.CoefficientKHalfa);
			CoefficientZE.Load(defaults.CoefficientZE);
			CoefficientZH.Load(defaults.CoefficientZH);
			CoefficientZepsilon.Load(defaults.CoefficientZepsilon);
			CoefficientZbeta.Load(defaults.CoefficientZbeta);
			CoefficientZNPinion.Load(defaults.CoefficientZN.Pinion);
			CoefficientZNGear.Load(defaults.CoefficientZN.Gear);
			CoefficientZLPinion.Load(defaults.CoefficientZL.Pinion);
			CoefficientZLGear.Load(defaults.CoefficientZL.Gear);
			CoefficientZR.Load(defaults.CoefficientZR);
			CoefficientZupsilonPinion.Load(defaults.CoefficientZupsilon.Pinion);
			CoefficientZupsilonGear.Load(defaults.CoefficientZupsilon.Gear);
			CoefficientZomegaPinion.Load(defaults.CoefficientZomega.Pinion);
			CoefficientZomegaGear.Load(defaults.CoefficientZomega.Gear);
			CoefficientZXPinion.Load(defaults.CoefficientZX.Pinion);
			CoefficientZXGear.Load(defaults.CoefficientZX.Gear);
		}
	}

	/// <summary>
	/// Bending-stress coefficients. Those that differ per wheel are DoubleDefaultPair members, so
	/// Assign and AssignDefaults handle both sides with one call each.
	/// </summary>
	[Serializable]
	public class BendingCoefficients {
		public DoubleDefaultParameter CoefficientKF { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientKFupsilon { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientKFbeta { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientKFalpha { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultPair CoefficientKStPair { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYFS { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultParameter CoefficientYbeta { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter CoefficientYepsilon { get; set; } = new DoubleDefaultParameter(1);
		public DoubleDefaultPair CoefficientYN { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYR { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYX { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYdelta { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYT { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYZ { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYg { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYd { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYA { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYgSt { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYdSt { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair CoefficientYNmax { get; set; } = new DoubleDefaultPair();

		/// <summary>
		/// Pair members are copied through DoubleDefaultPair.Assign, which in turn calls Assign on
		/// their Pinion and Gear sides.
		/// </summary>
		internal void Assign(BendingCoefficients other) {
			CoefficientKF.Assign(other.CoefficientKF);
			CoefficientKFupsilon.Assign(other.CoefficientKFupsilon);
			CoefficientKFbeta.Assign(other.CoefficientKFbeta);
			CoefficientKFalpha.Assign(other.CoefficientKFalpha);
			CoefficientKStPair.Assign(other.CoefficientKStPair);
			CoefficientYFS.Assign(other.CoefficientYFS);
			CoefficientYbeta.Assign(other.CoefficientYbeta);
			CoefficientYepsilon.Assign(other.CoefficientYepsilon);
			CoefficientYN.Assign(other.CoefficientYN);
			CoefficientYR.Assign(other.CoefficientYR);
			CoefficientYX.Assign(other.CoefficientYX);
			CoefficientYdelta.Assign(other.CoefficientYdelta);
			CoefficientYT.Assign(other.CoefficientYT);
			CoefficientYZ.Assign(other.CoefficientYZ);
			CoefficientYg.Assign(other.CoefficientYg);
			CoefficientYd.Assign(other.CoefficientYd);
			CoefficientYA.Assign(other.CoefficientYA);
			CoefficientYgSt.Assign(other.CoefficientYgSt);
			CoefficientYdSt.Assign(other.CoefficientYdSt);
			CoefficientYNmax.Assign(other.CoefficientYNmax);
		}

		/// <summary>
		/// Source names do not always match the targets: CoefficientKFalpha is loaded from
		/// CoefficientKFalfa, and CoefficientKStPair from CoefficientKSt. The pair members go
		/// through the DoubleDefaultPair.Load overload that fits each source type.
		/// </summary>
		internal void AssignDefaults(GostOperationalAnalysisData defaults) {
			CoefficientKF.Load(defaults.CoefficientKF);
			CoefficientKFupsilon.Load(defaults.CoefficientKFupsilon);
			CoefficientKFbeta.Load(defaults.CoefficientKFbeta);
			CoefficientKFalpha.Load(defaults.CoefficientKFalfa);
			CoefficientKStPair.Load(defaults.CoefficientKSt);
			CoefficientYFS.Load(defaults.CoefficientYFS);
			CoefficientYbeta.Load(defaults.CoefficientYbeta);
			CoefficientYepsilon.Load(defaults.CoefficientYepsilon);
			CoefficientYN.Load(defaults.CoefficientYN);
			CoefficientYR.Load(defaults.CoefficientYR);
			CoefficientYX.Load(defaults.CoefficientYX);
			CoefficientYdelta.Load(defaults.CoefficientYdelta);
			CoefficientYT.Load(defaults.CoefficientYT);
			CoefficientYZ.Load(defaults.CoefficientYZ);
			CoefficientYg.Load(defaults.CoefficientYg);
			CoefficientYd.Load(defaults.CoefficientYd);
			CoefficientYA.Load(defaults.CoefficientYA);
			CoefficientYgSt.Load(defaults.CoefficientYgSt);
			CoefficientYdSt.Load(defaults.CoefficientYdSt);
			CoefficientYNmax.Load(defaults.CoefficientYNmax);
		}
	}
}
