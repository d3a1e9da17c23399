/*
 * Gives typed read and write access to the named variables of one hole, chosen by index, inside a
 * Hole operation. Every value is stored as a double: booleans as 1 or 0, and enums as their
 * integer value. Subclasses can override the name of the diameter variable.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal abstract class HoleParameters
    {
        private const string IsThroughVariable = "IsThrough";
        private const string BoreLengthVariable = "length";
        private readonly Hole _holeOper;
        private readonly int _holeIndex;

        internal double Diameter
        {
            get => GetVariableAsDouble(DiameterVariable);
            set => SetDoubleVariable(DiameterVariable, value);
        }

        internal bool IsThrought
        {
            // True only when the stored value equals 1 under DoublesAreEqual. Any other value,
            // including a missing variable read as 0, gives false.
            get => GetVariableAsDouble(IsThroughVariable).DoublesAreEqual(1d);
            set => SetDoubleVariable(IsThroughVariable, value ? 1 : 0);
        }

        internal double Length
        {
            get => GetVariableAsDouble(BoreLengthVariable);
            set => SetDoubleVariable(BoreLengthVariable, value);
        }

        protected virtual string DiameterVariable => "d";

        protected HoleParameters(Hole holeOper, int holeIndex)
        {
            _holeOper = holeOper;
            _holeIndex = holeIndex;
        }

        /// <summary>
        /// Reads pass false as the last argument and writes pass true. A null at any step of the
        /// read chain gives 0.
        /// </summary>
        protected double GetVariableAsDouble(string variable) 
            => _holeOper.GetVariableValue(_holeIndex, variable, false)?.RealValue?.Value ?? 0;

        /// <summary>
        /// If no variable value comes back, the write is silently skipped.
        /// </summary>
        protected void SetDoubleVariable(string variable, double value)
            => _holeOper.GetVariableValue(_holeIndex, variable, true)
                ?.With(variableValue => variableValue.RealValue = new Parameter(value));

        protected void SetBoolVariable(string variable, bool value) 
            => SetDoubleVariable(variable, value ? 1d : 0d);

        protected bool GetVariableAsBool(string variable)
            => GetVariableAsDouble(variable).DoublesAreEqual(1d);

        /// <summary>
        /// The unboxing cast needs an enum whose underlying type is int. Any other underlying type
        /// throws InvalidCastException.
        /// </summary>
        protected void SetEnumVariable<T>(string variable, T value) where T : Enum
            => SetDoubleVariable(variable, (int) (object) value);

        /// <summary>
        /// The stored double is rounded first, so 2.0000001 reads as member 2. A value that is not
        /// a defined member gives default(T), which is the member with value 0.
        /// </summary>
        protected T GetEnumVariable<T>(string variable) where T : Enum 
            => Enum.IsDefined(typeof(T), (int) Math.Round(GetVariableAsDouble(variable))) 
                ? (T) (object) (int) Math.Round(GetVariableAsDouble(variable)) 
                : default;
    }
}
