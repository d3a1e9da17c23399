/*
 * Holds the ISO strength inputs of a bevel gearing: gearing and per-gear settings plus common,
 * contact and bending coefficient sets. AssignDefaults seeds the coefficient sets from the
 * computed ISO strength results. FixIncorrectInput copies the pinion settings onto the wheel when
 * they are marked as the same.
 */
namespace TFlex.Gears.Plugin.Bevel
{
    public class StrengthIsoInput
    {
        public BevelMethodBSwitch BevelMethodBSwitch { get; set; }
        public StrengthIsoGearingInput Gearing { get; set; } = new StrengthIsoGearingInput();
        public StrengthIsoToothInput Pinion { get; set; } = new StrengthIsoToothInput();
        public StrengthIsoToothInput Wheel { get; set; } = new StrengthIsoToothInput();
        public bool SameAsPinionWheelParameters { get; set; } = true;
        public StrengthIsoCommonCoefficients StrengthIsoCommonCoefficients { get; set; } = new StrengthIsoCommonCoefficients();
        public StrengthIsoContactCoefficients StrengthIsoContactCoefficients { get; set; } = new StrengthIsoContactCoefficients();
        public StrengthIsoBendingCoefficients StrengthIsoBendingCoefficients { get; set; } = new StrengthIsoBendingCoefficients();

        public void Assign(StrengthIsoInput other)
        {
            BevelMethodBSwitch = other.BevelMethodBSwitch;
            Gearing.Assign(other.Gearing);
            Pinion.Assign(other.Pinion);
            Wheel.Assign(other.Wheel);
            SameAsPinionWheelParameters = other.SameAsPinionWheelParameters;
            StrengthIsoCommonCoefficients.Assign(other.StrengthIsoCommonCoefficients);
            StrengthIsoContactCoefficients.Assign(other.StrengthIsoContactCoefficients);
            StrengthIsoBendingCoefficients.Assign(other.StrengthIsoBendingCoefficients);
        }

        /// <summary>
        /// Returns without change when no ISO strength results were computed. The bending
        /// coefficients also need the geometry parameters prepared for ISO strength, which the
        /// other two sets do not.
        /// </summary>
        internal void AssignDefaults(ComputedBevelData computedBevelData)
        {
            BevelStandardOperationalСharacteristicsIso bevelStandardOperationalСharacteristicsIso = computedBevelData.StrengthAnalysisIso;
            if (bevelStandardOperationalСharacteristicsIso == null)
                return;
            StrengthIsoCommonCoefficients.AssignDefaults(bevelStandardOperationalСharacteristicsIso);
            StrengthIsoContactCoefficients.AssignDefaults(bevelStandardOperationalСharacteristicsIso);
            StrengthIsoBendingCoefficients.AssignDefaults(bevelStandardOperationalСharacteristicsIso,
                computedBevelData.BevelGearData.BevelStandardGeometricalParameters.ForStrengthIso);
        }

        internal void FixIncorrectInput()
        {
            // With this flag set, which is the default, the wheel values are replaced by the
            // pinion's through both Assign and AssignReferences, so edits made only to the wheel
            // are lost.
            if (SameAsPinionWheelParameters)
            {
                Wheel.Assign(Pinion);
                Wheel.AssignReferences(Pinion);
            }
        }
    }
}
