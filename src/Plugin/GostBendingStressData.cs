/*
 * Plain property bags that hold the inputs, intermediate coefficients and results of a
 * bending-stress check for a gear pair. Mesh-wide coefficients are single doubles. Anything that
 * differs between the two wheels is held as an object with a Pinion value and a Gear value. Every
 * paired property starts as a new object with both values 0, so callers can assign to .Pinion or
 * .Gear straight away.
 */
using System.Windows;
using System.Windows.Controls;




namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A pair of values, one for the pinion and one for the gear, for a quantity that is computed
    /// separately for each wheel of the mesh.
    /// </summary>
    class BendingStressDataObj
    {
        public double Pinion { get;set;}
        public double Gear { get;set;}
    }

    class GostBendingStressData
    {
        public double CoefficientKF { get; set; }
        public double CoefficientKA { get; set; }
        public double CoefficientKFupsilon { get; set; }
        public double CoefficientKFbeta { get; set; }
        public double CoefficientKFalfa { get; set; }

        public double CoefficientYbeta { get; set; }
        public double CoefficientYepsilon { get; set; }
        public double WorkResourceLK { get; set; }

        /// <summary>
        /// Each paired property is created with the data object, so it is never null unless a
        /// caller assigns null through the public setter. Both of its values stay 0 until written.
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
        /// The cycle-count pairs and the work-resource pair use ContactStressDataObj rather than
        /// BendingStressDataObj. The two classes have the same Pinion and Gear shape, but they are
        /// different types, so they cannot be assigned to each other.
        /// </summary>
        public ContactStressDataObj СyclesNumberNL { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj СyclesNumberNK { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj WorkResourceLL { get; set; } = new ContactStressDataObj();

        public BendingStressDataObj SigmaF { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFP { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFlimb { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SFmin { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFlimb0 { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFPmax { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFSt { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFSt0 { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SFStmin { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SigmaFmax { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SF { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj SFSt { get; set; } = new BendingStressDataObj();
    }

}
