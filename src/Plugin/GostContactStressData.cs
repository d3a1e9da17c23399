/*
 * Property bag for a contact-stress check of a gear pair. It holds the load factors, the Z factors
 * and the stresses computed by GostContactStressCalculation. Mesh-wide values are single doubles.
 * Values computed per wheel are ContactStressDataObj pairs, which start as new objects with both
 * values 0.
 */
using System.Windows;
using System.Windows.Controls;




namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Данные о контактных напряжениях по ГОСТ 21354-87. Основные данные.
    /// </summary>
    class ContactStressDataObj
    {
        /// <summary>
        /// The pinion's value; the gear's value sits beside it, and both start at 0.
        /// </summary>
        public double Pinion { get; set; }
        public double Gear { get; set; }
    }

    class GostContactStressData
    {
        public double CoefficientKH { get; set; }
        public double CoefficientKA { get; set; }
        public double CoefficientKHupsilon { get; set; }
        public double CoefficientKHbeta { get; set; }
        public double CoefficientKHalfa { get; set; }
        /// <summary>
        /// The Max variants hold the load factors for the peak-torque case. They correspond to the
        /// coefficientKHmax input of CalculateSigmaHmax.
        /// </summary>
        public double CoefficientKHMax { get; set; }
        public double CoefficientKHupsilonMax { get; set; }
        public double CoefficientKHbetaMax { get; set; }
        public double CoefficientKHalfaMax { get; set; }

        public double CoefficientZE { get; set; }
        public double CoefficientZH { get; set; }

        public double CoefficientZepsilon { get; set; }
        public double CoefficientZbeta { get; set; }
        public double CoefficientZR { get; set; }

        public double SigmaH { get; set; }
        public double SigmaH0 { get; set; }
        public double SigmaHmax { get; set; }

        public double WorkResourceLK { get; set; }

        /// <summary>
        /// Each pair is created with the object, so callers can write .Pinion or .Gear without
        /// allocating first. Because the setters are public, a pair can still be replaced or set to
        /// null.
        /// </summary>
        public ContactStressDataObj WorkingDepth { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZN { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZL { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZupsilon { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZomega { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj CoefficientZX { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHP { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SHmin { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SigmaHPmax { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj SH { get; set; } = new ContactStressDataObj();
        /// <summary>
        /// These cycle-count and work-resource pairs have the same type as the matching properties
        /// of GostBendingStressData, so whole pair objects can be assigned between the two classes.
        /// </summary>
        public ContactStressDataObj СyclesNumberNL { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj СyclesNumberNK { get; set; } = new ContactStressDataObj();
        public ContactStressDataObj WorkResourceLL { get; set; } = new ContactStressDataObj();
    }

}
