/*
 * Describes the allowed input range of an editable numeric parameter, and provides a base for
 * calculators that report messages and can lock calculation. ParameterInputCharacteristics holds
 * two bounds with inclusive flags, a current value and hint and message flags. Its preset methods
 * overwrite the bounds and flags, and Assign copies state from another instance.
 * HintAndLimitsCalculatorBase leaves recalculation, per-type condition setup and message loading
 * to subclasses, and derives its lock state from the Messages list.
 */
using System.Collections.Generic;


namespace TFlex.Gears.Plugin
{
	internal class ParameterInputCharacteristics
	{
		internal bool HintReqiured { get; set; }
		internal bool MessageAllowed { get; set; } = true;
		internal bool StartIncluded { get; set; } = true;
		internal bool EndIncluded { get; set; } = true;
		internal double CurrentValue { get; set; }
		internal double StartValue { get; set; } = double.NegativeInfinity;
		internal double EndValue { get; set; } = double.PositiveInfinity;
		/// <summary>
		/// Изменяемый параметр может принимать любое значение, которое входит в диапазон ограничений
		/// </summary>
		public ParameterInputCharacteristics()
		{
			// Runs after the property initializers, so a new instance ends with both bounds
			// excluded rather than the initializers' true, while MessageAllowed stays true.
			AnyDoubleValue();
		}
		/// <summary>
		/// Больше нуля
		/// </summary>
		internal void GreaterThanZero()
		{
			StartValue = 0;
			EndValue = double.PositiveInfinity;
			StartIncluded = true;
			EndIncluded = false;
			HintReqiured = false;
		}
		/// <summary>
		/// Любое значение
		/// </summary>
		internal void AnyDoubleValue()
		{
			StartValue = double.NegativeInfinity;
			EndValue = double.PositiveInfinity;
			StartIncluded = false;
			EndIncluded = false;
			HintReqiured = false;
		}
		/// <summary>
		/// Меньше нуля
		/// </summary>
		internal void LessThanZero()
		{
			StartValue = double.NegativeInfinity;
			EndValue = 0;
			StartIncluded = true;
			EndIncluded = false;
			HintReqiured = false;
		}
		/// <summary>
		/// Назначить
		/// </summary>
		internal void Assign(ParameterInputCharacteristics other)
		{
			// Copies all seven properties field for field; a null other throws on the first read.
			HintReqiured = other.HintReqiured;
			StartIncluded = other.StartIncluded;
			EndIncluded = other.EndIncluded;
			CurrentValue = other.CurrentValue;
			StartValue = other.StartValue;
			EndValue = other.EndValue;
			MessageAllowed = other.MessageAllowed;
		}
	}

	abstract class HintAndLimitsCalculatorBase
	{
		internal bool IsLockCalculation
		{
			get
			{
				// Delegates to the virtual method, so a subclass override also changes this
				// property.
				return IsCalculationLocked();
			}
		}
		internal abstract void Recalculate();
		protected abstract ParameterInputCharacteristics SetParameterConditions<T>(T type) where T : struct;
		protected abstract void LoadParameterMessages();
		public List<ResultMessage> Messages = new List<ResultMessage>();
		/// <summary>
		/// Locked while any of the calculator's own messages locks the calculation.
		/// </summary>
		internal virtual bool IsCalculationLocked()
		{
			return Messages.Exists(message => message.LockCalculation);
		}
	}
}
