/*
 * Holds gearing-level choices for the ISO-style calculation: arrangement, contact-pattern and
 * torque position variants, a lubricant viscosity class, a load duration defaulting to 1000 hours,
 * and two safety factors that start at 1.
 */
namespace TFlex.Gears.Plugin
{
    using System;
    using static TFlex.Model.Units.StandardUnits;

    /// <summary>
    /// Набор параметров расчета зацепления по ГОСТ для ИСО в стандартном представлении
    /// </summary>
    [Serializable]
    public class IsoGearingOperatingParameters
    {
        public ArrangementFigure ArrangementFigure { get; set; }

        public ContactPatternPositionVariants ContactPatternPositionVariants { get; set; }

        public TorquePositionVariants TorquePositionVariants { get; set; }

        public DoubleUnitParameter LoadStepNumber { get; set; } = new DoubleUnitParameter( 1000, Time.Hour );

        public ISOLubricantViscosityClass ISOLubricantViscosityClass { get; set; }

        public double ContactStressSafetyFactor { get; set; } = 1;

        public double BendingStressSafetyFactor { get; set; } = 1;

        /// <summary>
        /// Copies only the four enum choices and the two safety factors, so LoadStepNumber keeps
        /// this instance's own value.
        /// </summary>
        public void Assign( IsoGearingOperatingParameters other )
        {
            ArrangementFigure = other.ArrangementFigure;
            ContactPatternPositionVariants = other.ContactPatternPositionVariants;
            TorquePositionVariants = other.TorquePositionVariants;
            ISOLubricantViscosityClass = other.ISOLubricantViscosityClass;
            ContactStressSafetyFactor = other.ContactStressSafetyFactor;
            BendingStressSafetyFactor = other.BendingStressSafetyFactor;
        }
    }
}
