
/*
 * Abstract base for option sets refreshed from a spring input. The GOST 13765 branch adds a
 * recalculation flag, a formula object and the enums its options use.
 */
namespace TFlex.Gears.Plugin.Spring
{

    public abstract class StandardOptions
    {
        public abstract void Update(SpringInputBase input);
    }

    public abstract class SpringGOST13765Input : StandardOptions
    {
        public bool IsToRecalculate { get; set; }
        /// <summary>
        /// Created with each options instance; its Update must receive an input before any of its
        /// override-checking formulas run.
        /// </summary>
        protected CylindricalCompressionSpringGOST13765Formulas _gost13765Formulas = new CylindricalCompressionSpringGOST13765Formulas();

        public enum MaterialMark { A, B }
        public enum MaterialClass { One, Two }
        public enum InputTypes { LengthAndTurns, LengthAndPitch, PitchAndTurns }
        public enum CalculationMode { GeometricalBuild, GetByStandard, CheckLoad }
        public enum SpringGrade { First, Second, Third, Fourth }
        public enum SpringClass { I, II, III }
        public enum DiameterTypes { Inner, Outer, Mean }
        public enum LoadChangebilityType { Cycle, CycleAndStatic }

    }
}
