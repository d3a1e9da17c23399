/*
 * Turns a parameter's allowed interval and current value into a range check, an input Range, a
 * hint string and, when allowed, messages. Update copies the characteristics and calls
 * Recalculate, which fills IsInRange, Range and Hint in turn. It then calls the virtual
 * MessageGeneration only for out-of-range values when messages are permitted. Derived classes fill
 * Messages in that override, and can use ParametrisationMessage to add the bound variable's name.
 */
using System;
using System.Collections.Generic;
using Range = TFlex.Dialogs.Range;
namespace TFlex.Gears.Plugin
{
    internal class HintMessageResultBase
    {
        protected ParameterInputCharacteristics Characteristics { get; private set; } = new ParameterInputCharacteristics();
        internal List<string> Messages { get; set; } = new List<string>();
        internal string Hint { get; private set; }
        internal Range Range { get; private set; }
        internal bool IsInRange { get; private set; }
        /// <summary>
        /// Shift applied to an excluded bound so the Range bounds stay strictly inside the open
        /// interval.
        /// </summary>
        private double ExcludePrecision { get; set; } = 1E-5;

        public HintMessageResultBase() { }
        public HintMessageResultBase(ParameterInputCharacteristics input) => Characteristics.Assign(input);
        /// <summary>
        /// Example: start 0 excluded and end 10 included give the range 0.00001 to 10.
        /// </summary>
        protected Range RangeGenerator()
        {
            // +- delta
            double minimum = Characteristics.StartIncluded 
                ? Characteristics.StartValue
                : Characteristics.StartValue + ExcludePrecision;
            double maximum = Characteristics.EndIncluded
                ? Characteristics.EndValue
                : Characteristics.EndValue - ExcludePrecision;
            return new Range(minimum, maximum);
        }

        /// <summary>
        /// Infinite bounds or a hint that is not required give an empty string. Otherwise, start 0
        /// included and end 10 excluded give "[0;10)". Numbers are formatted with the current
        /// culture.
        /// </summary>
        protected string HintGenerator()
        {
            var required = Characteristics.HintReqiured;
            var start = Characteristics.StartIncluded;
            var end = Characteristics.EndIncluded;
            double startValue = Characteristics.StartValue;
            double endValue = Characteristics.EndValue;

            if (!required
                || startValue == double.NegativeInfinity
                || endValue == double.PositiveInfinity)
            {
                return string.Empty;
            }

            char s;
            s = start ? '[' : '(';
            char e;
            e = end ? ']' : ')';

            string sf = startValue.ToString();
            string ef = endValue.ToString();

            if (startValue == double.NegativeInfinity)
            {
                s = '(';
                sf = "-∞";
            }
            if (endValue == double.PositiveInfinity)
            {
                e = ')';
                ef = "+∞";
            }
            return $"{s}{sf};{ef}{e}";
        }

        /// <summary>
        /// Example: with end 10 excluded, a current value of 10 fails and 9.99 passes.
        /// </summary>
        protected bool CheckInRange()
        {
            var compareStart = Characteristics.StartIncluded
                ? Characteristics.CurrentValue >= Characteristics.StartValue
                : Characteristics.CurrentValue > Characteristics.StartValue;
            var compareEnd = Characteristics.EndIncluded
                ? Characteristics.CurrentValue <= Characteristics.EndValue
                : Characteristics.CurrentValue < Characteristics.EndValue;
            return compareStart && compareEnd;
        }
        protected void Recalculate()
        {
            IsInRange = CheckInRange();
            Range = RangeGenerator();
            Hint = HintGenerator();
            if (!IsInRange && Characteristics.MessageAllowed) { MessageGeneration(); }
        }
        internal void Update(ParameterInputCharacteristics input)
        {
            Characteristics.Assign(input);
            Recalculate();
        }
        protected virtual void MessageGeneration() { }
        /// <summary>
        /// Returns an empty string unless the parameter is bound to a variable. Otherwise it
        /// returns a leading space, the variable hint label, a colon and the variable name ending
        /// in a period.
        /// </summary>
        protected string ParametrisationMessage(InputParameter parameter)
        {
            string end = string.Empty;
            if (parameter?.VariableHolder?.Value != null)
            {
                end += " " + Properties.Resources.IDS_Shaft_Geometry_VariableNameHint + ":";
                end += " " + parameter?.VariableHolder.Value.Name + ".";
            }
            return end;
        }
    }
}
