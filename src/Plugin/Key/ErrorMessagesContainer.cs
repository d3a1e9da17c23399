/*
 * Collects calculation messages in a list that keeps one entry per message text. It also offers
 * range checks that add a message when an input parameter falls outside given limits. Each check
 * builds its text through AddMessageWithVariableName, which can append a suggestion naming the
 * variable. That text then goes to AddMessage, whose de-duplication by text decides what is
 * stored. HasBlockingMessages reports whether any stored message blocks calculation.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Key
{
	public class ErrorMessagesContainer
	{
		public List<ResultMessage> Messages { get; set; }

		public ErrorMessagesContainer()
		{
			Messages = new List<ResultMessage>();
		}

		/// <summary>
		/// Returns true when at least one stored message has LockCalculation set; an empty list
		/// gives false.
		/// </summary>
		public bool HasBlockingMessages()
		{
			return Messages.Where(it => it.LockCalculation).Count() != 0;
		}

		/// <summary>
		/// De-duplicates by exact message text only, and the first entry wins. Adding "X" as
		/// non-blocking and later "X" as blocking keeps the non-blocking entry, so
		/// HasBlockingMessages stays false for it.
		/// </summary>
		public void AddMessage(string name, bool lockCalculation, bool isWarning = false)
		{
			bool isMessageExist = false;

			foreach (ResultMessage item in Messages)
			{
				if (item.Message == name)
				{
					isMessageExist = true;
				}
			}

			if (!isMessageExist)
			{
				Messages.Add(new ResultMessage(name, lockCalculation, isWarning));
			}
		}

		/// <summary>
		/// With a known variable name the stored text becomes name + ". " + the formatted
		/// suggestion, so one base message for two different variables is stored twice. With a null
		/// name the plain text is added.
		/// </summary>
		public void AddMessageWithVariableName(string name, string variableName, bool lockCalculation, bool isWarning)
		{
			if (variableName != null)
			{
				AddMessage(name + ". " + string.Format(Plugin.Properties.Resources.IDS_KeyJoint_Key_Input_SuggestionMessage, variableName), lockCalculation, isWarning);
			}
			else
			{
				AddMessage(name, lockCalculation, isWarning);
			}
		}

		/// <summary>
		/// Copies every message of other into this container, and the ignore flags clear the lock
		/// or warning flag on the copies. Texts already present keep their existing flags because
		/// AddMessage skips them.
		/// </summary>
		internal void ConcatContainers(ErrorMessagesContainer other, bool ignoreLockCalculation = false, bool ignoreIsWarning = false)
		{
			foreach (var messages in other.Messages)
			{
				var lockCalculation = !ignoreLockCalculation && messages.LockCalculation;
				var isWarning = !ignoreIsWarning && messages.IsWarning;
				this.AddMessage(messages.Message, lockCalculation, isWarning);
			}
		}

		/// <summary>
		/// A value that fails the InRange test but equals max by DoublesAreEqual is still accepted.
		/// The block flag only chooses LockCalculation, since both branches add the message as a
		/// warning. A missing VariableHolder or Value gives the plain message.
		/// </summary>
		internal void CheckInputData(DoubleUnitParameter parameter, double min, double max, string errorMessage, bool block = true)
		{
			if (!Utils.InRange(parameter, min, max) && !Utils.DoublesAreEqual(parameter.Value, max))
			{
				if (block)
				{
					this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder?.Value?.Name, true, true);
				}
				else
				{
					this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder?.Value?.Name, false, true);
				}
			}
		}

		internal void CheckInputData(IntParameter parameter, int min, int max, string errorMessage)
		{
			if (!Utils.InRange(parameter, min, max))
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder.Value?.Name, true, true);
			}
		}

		/// <summary>
		/// Rejects a value below min or equal to or above max, so with min 1 and max 5 a value of 5
		/// is reported.
		/// </summary>
		internal void CheckInputData<T>(InputParameter parameter, T min, T max, string errorMessage)
			where T : System.IComparable
		{
			if (parameter.VariableHolder.Value.CompareTo(min) < 0 || parameter.VariableHolder.Value.CompareTo(max) >= 0)
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder.Value?.Name, true, true);
			}
		}

		/// <summary>
		/// The min and max checks pass the type's extreme value as the other bound, so only one
		/// side is tested; each message they add blocks calculation and is a warning.
		/// </summary>
		internal void CheckInputMinData(RealParameter parameter, double min, string errorMessage)
		{
			if (!Utils.InRange(parameter, min, double.MaxValue))
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder.Value?.Name, true, true);
			}
		}

		internal void CheckInputMinData(DoubleUnitParameter parameter, double min, string errorMessage)
		{
			if (!Utils.InRange(parameter, min, double.MaxValue))
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder.Value?.Name, true, true);
			}
		}

		internal void CheckInputMinData(IntParameter parameter, int min, string errorMessage)
		{
			if (!Utils.InRange(parameter, min, int.MaxValue))
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder.Value?.Name, true, true);
			}
		}

		internal void CheckInputMaxData(RealParameter parameter, double max, string errorMessage)
		{
			if (!Utils.InRange(parameter, double.MinValue, max))
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder?.Value?.Name, true, true);
			}
		}

		internal void CheckInputMaxData(DoubleUnitParameter parameter, double max, string errorMessage)
		{
			if (!Utils.InRange(parameter, double.MinValue, max))
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder.Value?.Name, true, true);
			}
		}

		internal void CheckInputMaxData(IntParameter parameter, int max, string errorMessage)
		{
			if (!Utils.InRange(parameter, int.MinValue, max))
			{
				this.AddMessageWithVariableName(errorMessage, parameter.VariableHolder.Value?.Name, true, true);
			}
		}
	}
}
