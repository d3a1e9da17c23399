/*
 * Keeps the selected strength calculation standard and mode together with a method object of the
 * matching derived type, and drives calculations on it. Changing CalculationStandard recreates the
 * method for the new standard and calculates at once. Run creates a method only when the current
 * one's type disagrees with the standard, then loads spline data into it and calculates. Assign
 * copies the standard, the mode and a type-specific copy of another instance's method. The
 * XmlInclude attributes let XmlSerializer handle the derived method types through the base-typed
 * CalculationMethod property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    [XmlInclude(typeof(StressCalcGOST21425))]
    [XmlInclude(typeof(StressCalcDIN5466))]
    [XmlInclude(typeof(StressCalcNiemann))]
    [XmlInclude(typeof(StressCalcAnuriev))]
    public class SplineStrengthCalculationInput
    {
        private CalculationStandards _calcuclationStandards;
        public CalculationStandards CalculationStandard 
        { 
            get
            {
                return _calcuclationStandards;
            }
            set
            {
                // Setting the same value again does nothing, so a repeated assignment causes no
                // recalculation.
                if (_calcuclationStandards != value)
                {
                    _calcuclationStandards = value;
                    // For a standard with no case in CastCalculationMethod, the previous method
                    // object stays and is calculated again.
                    CastCalculationMethod();
                    CalculationMethod.Calculate(CalculationMode);
                }
            }
        }
        public CalculationMode CalculationMode { get; set; }
        public SplineStrengthCalculationMethod CalculationMethod { get; set; }

        public SplineStrengthCalculationInput() { }

        internal void Assign(SplineStrengthCalculationInput other)
        {
            // Order matters here. The standard setter may create and calculate a method. The mode
            // must be set before AssignStrengthResults, which passes CalculationMode to the copy
            // constructors. That call then replaces whatever method the setter made.
            CalculationStandard = other.CalculationStandard;
            CalculationMode = other.CalculationMode;
            AssignStrengthResults(other.CalculationMethod);
        }

        internal void Recalculate(SplineJointInput spline)
        {
            // Does nothing when no method exists yet, unlike Run.
            CalculationMethod?.LoadIntermediate(spline);
            CalculationMethod?.Calculate(CalculationMode);
        }

        private void CastCalculationMethod()
        {
            switch (CalculationStandard)
            {
                case CalculationStandards.Anuriev:
                    CalculationMethod = new StressCalcAnuriev();
                    break;
                case CalculationStandards.GOST21425:
                    CalculationMethod = new StressCalcGOST21425();
                    break;
                case CalculationStandards.Niemann:
                    CalculationMethod = new StressCalcNiemann();
                    break;
                default:
                    break;
            }
        }

        public void Run(SplineJointInput spline)
        {
            if (IsCastRequired())
                CastCalculationMethod();
            CalculationMethod.LoadIntermediate(spline);
            CalculationMethod.Calculate(CalculationMode);
        }

        /// <summary>
        /// Example: standard Niemann with a StressCalcAnuriev method returns true. A null method
        /// also returns true, because an is-test fails for null. Standards without a case return
        /// false, which keeps the current method.
        /// </summary>
        private bool IsCastRequired()
        {
            switch (CalculationStandard)
            {
                case CalculationStandards.Anuriev: return !(CalculationMethod is StressCalcAnuriev);
                case CalculationStandards.GOST21425: return !(CalculationMethod is StressCalcGOST21425);
                case CalculationStandards.Niemann: return !(CalculationMethod is StressCalcNiemann);                
                default: return false;
            }
        }

        /// <summary>
        /// If other is none of the four handled types, null included, CalculationMethod is left
        /// unchanged.
        /// </summary>
        private void AssignStrengthResults(SplineStrengthCalculationMethod other)
        {
            if (other is StressCalcGOST21425 _stressGOST21425)
                CalculationMethod = new StressCalcGOST21425(_stressGOST21425, CalculationMode);
            else if (other is StressCalcAnuriev _stressAnur)
                CalculationMethod = new StressCalcAnuriev(_stressAnur, CalculationMode);
            else if (other is StressCalcDIN5466 _stressDIN5466)
                CalculationMethod = new StressCalcDIN5466(_stressDIN5466, CalculationMode);
            else if (other is StressCalcNiemann _stressNiem)
                CalculationMethod = new StressCalcNiemann(_stressNiem, CalculationMode);
        }

        /// <summary>
        /// Forwards the load to the current method, which has to exist.
        /// </summary>
        internal void SetComplexLoad(ComplexLoadInput_Gearing load)
        {
            CalculationMethod.SetComplexLoad(load);
        }

        internal void SetCalculationMode(CalculationMode mode)
        {
            this.CalculationMode = mode;
        }

        /// <summary>
        /// This is an iterator: parameters come lazily from the current method once enumeration
        /// starts, and the sequence is empty when there is no method.
        /// </summary>
        internal IEnumerable<InputParameter> GetInputParameters()
        {
            if (CalculationMethod != null)
            {
                foreach (var parameter in CalculationMethod?.GetInputParameters())
                {
                    yield return parameter;
                }
            }
            else
            {
                Enumerable.Empty<InputParameter>();
            }
        }
    }
}
