/*
 * Builds the controls for the strength calculation of a spline joint: the main tab (standard,
 * calculation mode, factor case), a set of labelled enum dropdowns, and a paired enum-or-number
 * input whose two controls swap when their lock button is pressed. Each control is registered with
 * the shared DialogEvents so its edits raise an input change. UpdateData methods run in two
 * directions, chosen by isSaved: when true they read the controls into the input model, otherwise
 * they load the controls from it. StrengthMainTabDialog also keeps the chosen standard valid for
 * the spline type before it syncs the lists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Вкладка основных параметров расчета прочности шлицевого соединения
	/// </summary>
	internal class StrengthMainTabDialog
	{
		#region Поля
		/// <summary>
		/// Group that owns the three selectors; they are added to it in the constructor in display
		/// order, standard first.
		/// </summary>
		internal GroupControl Parent = new GroupControl();
		#endregion

		#region Свойства 
		public CalculationArtSelect CalculatioModeSelect { get; }
		public CalculationStandardsSelect CalculationStandardsSelect { get; }
		public FactorCalculationCasesSelect FactorCalculationCasesSelect { get; }

		#endregion

		#region Конструктор
		/// <summary>
		/// Each selector is added to Parent and subscribed to dialogEvents, so a change in any of
		/// them reaches the dialog's input-changed handling.
		/// </summary>
		internal StrengthMainTabDialog(DialogEvents dialogEvents)
		{
			CalculationStandardsSelect = Parent.Add(new CalculationStandardsSelect());
			dialogEvents.SubscribeToChanges(CalculationStandardsSelect);

			CalculatioModeSelect = Parent.Add(new CalculationArtSelect());
			dialogEvents.SubscribeToChanges(CalculatioModeSelect);

			FactorCalculationCasesSelect = Parent.Add(new FactorCalculationCasesSelect());
			dialogEvents.SubscribeToChanges(FactorCalculationCasesSelect);

		}
		#endregion
		/// <summary>
		/// Syncs the tab with dialogHandler.Input in the direction given by IsSaved, after fixing
		/// the standard to suit the spline type. The factor case is synced only when GOST 21425 is
		/// the selected standard's method.
		/// </summary>
		public void UpdateData(SplineJointDialogHandler dialogHandler)
		{
			var geometricProperties = dialogHandler.Input.GeometricProperties;
			var input = dialogHandler.Input.StrengthInput;
			var isSaved = dialogHandler.IsSaved;

			// GOST 21425, first in the list only in the Russian version, is only offered for straight splines.
			var isPrimitiveSpline = geometricProperties.SplineType == SplineType.Straight;
			// Events are suppressed so enabling or disabling the item does not itself register as
			// a user change.
			using(CalculationStandardsSelect.SuppressEvents())
			{
				CalculationStandardsSelect.SetEnumItemEnabled(CalculationStandards.GOST21425, isPrimitiveSpline);
			}
			// For other spline types the GOST standard, which only primitive splines can use, is replaced by Anuriev, and the input is
			// recalculated before the list is synchronised, so the list never shows a standard the
			// spline type cannot use.
			if(input.CalculationStandard == CalculationStandards.GOST21425 && !isPrimitiveSpline)
			{
				input.CalculationStandard = CalculationStandards.Anuriev;
				// Run recalculates the strength input against the whole dialog input with the new
				// standard in place.
				input.Run(dialogHandler.Input);
				this.CalculationStandardsSelect.SelectedEnum = CalculationStandards.Anuriev;
			}
			// The GOST 21425 method in place before the standard is settled: a method cast below for a
			// newly chosen standard keeps its own factor case, not the one of the hidden list.
			var gost21425 = input.CalculationMethod as StressCalcGOST21425;
			// The value returned by each selector is written back, so with isSaved the user's
			// choice replaces the model value and otherwise the model value passes through
			// unchanged.
			input.CalculationStandard = this.CalculationStandardsSelect.UpdateData(input.CalculationStandard, isSaved);
			input.CalculationMode = CalculatioModeSelect.UpdateData(input.CalculationMode, isSaved);
			// The factor case list is shown only for GOST 21425; for Anuriev or any other standard
			// it stays hidden.
			FactorCalculationCasesSelect.IsVisible = input.CalculationStandard == CalculationStandards.GOST21425;
			// Reference comparison: the factor case is synced only if the object captured above is
			// still the current method, and is skipped when no GOST 21425 method was in place.
			if (gost21425 != null && input.CalculationMethod == gost21425)
				gost21425.Input.Main.FactorCalculationCases = FactorCalculationCasesSelect.UpdateData(gost21425.Input.Main.FactorCalculationCases, isSaved);
		}
	}

	/// <summary>
	/// Выбор вида расчета
	/// </summary>
	internal class CalculationArtSelect : EnumSelectControl<CalculationMode>
	{
		#region Конструктор
		/// <summary>
		/// Items at indexes 1 and 2 of the calculation mode list are disabled, so neither can be
		/// picked in the dialog.
		/// </summary>
		public CalculationArtSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_Main_CalculationArt;
            this.Items[2].IsEnabled = false;
            this.Items[1].IsEnabled = false;
        }
		#endregion
    }
	internal class CalculationStandardsSelect : EnumSelectControl<CalculationStandards>
	{
		#region Конструктор
		/// <summary>
		/// Unlike the other selectors, the base constructor also receives the item list from
		/// EnumItemUtils.GetStrSplineCalc.
		/// </summary>
		public CalculationStandardsSelect()
			: base(SplineJointsNames.GetDescription, EnumItemUtils.GetStrSplineCalc())
		{
			this.Label = Resources.IDS_SplineJoint_Strength_Main_CalculationStandards;
		}
		#endregion
	}
	internal class FactorCalculationCasesSelect : EnumSelectControl<FactorCalculationCases>
	{
		#region Конструктор
		public FactorCalculationCasesSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_Main_FactorCalculationCases;
		}
		#endregion
	}
	internal class HeatTreatmentSelect : EnumSelectControl<HeatTreatment>
	{
		#region Конструктор
		public HeatTreatmentSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_Material_HeatTreatment;
		}
		#endregion
	}
	internal class LoadConditionSelect : EnumSelectControl<LoadCondition>
	{
		#region Конструктор
		public LoadConditionSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_Anuriev_Material_LoadCondition;
		}
		#endregion
	}
	internal class ConnectionTypeSelect : EnumSelectControl<ConnectionType>
	{
		#region Конструктор
		public ConnectionTypeSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_Anuriev_Material_ConnectionType;
		}
		#endregion
	}
	internal class HeatTreatmentFromTableSelect : EnumSelectControl<HeatTreat>
	{
		#region Конструктор
		public HeatTreatmentFromTableSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_Material_HeatTreat;
		}
		#endregion
	}
	internal class ForcesDirectionSelect : EnumSelectControl<ForcesDirection>
	{
		#region Конструктор
		public ForcesDirectionSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection;
		}
		#endregion
	}
	internal class LoadingSideSelect : EnumSelectControl<LoadingSide>
	{
		#region Конструктор
		public LoadingSideSelect()
			: base(SplineJointsNames.GetDescription)
		{
			this.Label = Resources.IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide;
		}
		#endregion
	}
	/// <summary>
	/// Pairs an enum dropdown with a numeric input under one label, showing one of them at a time;
	/// the visible control tells whether the parameter uses the typed number (UseValue) or the enum
	/// choice.
	/// </summary>
	internal class EnumOrNumericControl<T> where T : Enum
	{
		#region Свойства

		internal EnumSelectControl<T> EnumSelect { get; }
		internal NumericInputControl Numeric { get; }
		#endregion

		#region Конструктор
		public EnumOrNumericControl(BaseControl parent, DialogEvents dialogEvents, string label, Func<T, string> nameOfEnum)
		{
			// The dropdown starts visible with its lock checked; pressing its lock button is what
			// switches to number entry.
			EnumSelect = new EnumSelectControl<T>(nameOfEnum)
			{
				LockMode = ToolVisibility.ShowLockButton,
				IsVisible = true,
				Label = label,
				LockState = CheckState.Checked
			};
			parent.Children.Add(EnumSelect);
			dialogEvents.SubscribeToChanges(EnumSelect);

			Numeric = new NumericInputControl
			{
				Label = label,
				AllowVariable = true
			};
			parent.Children.Add(Numeric);
			// Numeric is subscribed with a second argument of false, unlike the dropdown.
			dialogEvents.SubscribeToChanges(Numeric, false);
			Numeric.LockMode = ToolVisibility.ShowLockButton;

			// Swaps to the numeric input. Lock states are reset so the dropdown is again Checked
			// and the input Unchecked, which makes the button act as a toggle on every press;
			// events are suppressed so these assignments do not fire LockedChanged again, and one
			// input change is raised afterwards.
			EnumSelect.LockedChanged += (o, args) =>
			{
				using(EnumSelect.SuppressEvents())
				using(Numeric.SuppressEvents())
				{
					EnumSelect.LockState = CheckState.Checked;
					EnumSelect.IsVisible = false;

					Numeric.LockState = CheckState.Unchecked;
					Numeric.IsVisible = true;
				}
				dialogEvents.TriggerInputChanged(null);
			};
			// Mirror of the handler above: swaps back to the dropdown with the same lock states
			// and a single input change.
			Numeric.LockedChanged += (o, args) =>
			{
				using(Numeric.SuppressEvents())
				using(EnumSelect.SuppressEvents())
				{
					Numeric.LockState = CheckState.Unchecked;
					Numeric.IsVisible = false;

					EnumSelect.LockState = CheckState.Checked;
					EnumSelect.IsVisible = true;
				}
				dialogEvents.TriggerInputChanged(null);
			};
		}
		#endregion

		/// <summary>
		/// Numeric is synced first, in the same direction. With isSaved, UseValue follows the lock
		/// state of the visible control: the handlers leave the numeric input Unchecked and the
		/// dropdown Checked, so after a press on the dropdown lock UseValue becomes true, and after
		/// a press on the numeric lock it becomes false. The selected enum is returned even while
		/// the number is in use.
		/// </summary>
		internal T UpdateData(RealParameter parameter, T enumValue, bool isSaved)
		{
			NumericInputControlExtensions.UpdateData(Numeric, parameter, isSaved, true);
			if (isSaved)
			{
				if (Numeric.IsVisible)
					parameter.UseValue = Numeric.LockState == CheckState.Unchecked;
				else
					parameter.UseValue = EnumSelect.LockState == CheckState.Unchecked;
				return EnumSelect.SelectedEnum;
			}
			else
			{
				// Loading: the dropdown takes enumValue, and the numeric input is shown only if
				// the parameter exists and has UseValue set; a null parameter shows the dropdown.
				// Lock states are reset to the same pair the handlers use.
				EnumSelect.Load(enumValue);
				using(Numeric.SuppressEvents())
				using(EnumSelect.SuppressEvents())
				{
					var showNumeric = parameter?.UseValue ?? false;
					Numeric.IsVisible = showNumeric;
					Numeric.LockState = CheckState.Unchecked;

					EnumSelect.IsVisible = !showNumeric;
					EnumSelect.LockState = CheckState.Checked;
				}
				return enumValue;
			}
		}
		/// <summary>
		/// Same flow as the RealParameter overload, without the extra true argument to the numeric
		/// sync; here UseValue is read from the parameter directly.
		/// </summary>
		internal T UpdateData(DoubleDefaultVarParameter parameter, T enumValue, bool isSaved)
		{
			NumericInputControlExtensions.UpdateData(Numeric, parameter, isSaved);
			if(isSaved)
			{
				if(Numeric.IsVisible)
					parameter.UseValue = Numeric.LockState == CheckState.Unchecked;
				else
					parameter.UseValue = EnumSelect.LockState == CheckState.Unchecked;
				return EnumSelect.SelectedEnum;
			}
			else
			{
				EnumSelect.Load(enumValue);
				using(Numeric.SuppressEvents())
				using(EnumSelect.SuppressEvents())
				{
					var showNumeric = parameter.UseValue;
					Numeric.IsVisible = showNumeric;
					Numeric.LockState = CheckState.Unchecked;

					EnumSelect.IsVisible = !showNumeric;
					EnumSelect.LockState = CheckState.Checked;
				}
				return enumValue;
			}
		}
		/// <summary>
		/// Same flow again for a parameter carrying a unit, with the same two-way sync as the
		/// overloads above.
		/// </summary>
		internal T UpdateData(DoubleDefaultUnitParameter parameter, T enumValue, bool isSaved)
		{
			NumericInputControlExtensions.UpdateData(Numeric, parameter, isSaved);
			if(isSaved)
			{
				if(Numeric.IsVisible)
					parameter.UseValue = Numeric.LockState == CheckState.Unchecked;
				else
					parameter.UseValue = EnumSelect.LockState == CheckState.Unchecked;
				return EnumSelect.SelectedEnum;
			}
			else
			{
				EnumSelect.Load(enumValue);
				using(Numeric.SuppressEvents())
				using(EnumSelect.SuppressEvents())
				{
					var showNumeric = parameter.UseValue;
					Numeric.IsVisible = showNumeric;
					Numeric.LockState = CheckState.Unchecked;

					EnumSelect.IsVisible = !showNumeric;
					EnumSelect.LockState = CheckState.Checked;
				}
				return enumValue;
			}
		}
	}

	/// <summary>
	/// Oil factor input: the dropdown values come from OilFaktor_Kc, and their display names from
	/// SplineJointsNames.GetDescription.
	/// </summary>
	internal class OilFactorEnumOrNumeric : EnumOrNumericControl<OilFaktor_Kc>
	{
		#region Конструктор

		public OilFactorEnumOrNumeric(BaseControl parent, DialogEvents dialogEvents)
			: base(parent, dialogEvents, Resources.IDS_SplineJoint_Strength_ToothGearOptions_OilFactor, SplineJointsNames.GetDescription)
		{
		}
		#endregion
	}
	/// <summary>
	/// Load variability input built the same way from LoadVariabilityFactor.
	/// </summary>
	internal class LoadVariabilityEnumOrNumeric : EnumOrNumericControl<LoadVariabilityFactor>
	{
		#region Конструктор

		public LoadVariabilityEnumOrNumeric(BaseControl parent, DialogEvents dialogEvents)
			: base(parent, dialogEvents, Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor, SplineJointsNames.GetDescription)
		{
		}
		#endregion
	}
	internal class WearingSelect : EnumSelectControl<Wearing_in>
	{
		#region Конструктор

		public WearingSelect()
			: base(SplineJointsNames.GetDescription)
		{
			Label = Resources.IDS_SplineJoint_Strength_WorkingCondition_Wearing;
		}
		#endregion
	}
	internal class JointTypeSelect : EnumSelectControl<JointType>
	{
		#region Конструктор

		public JointTypeSelect()
			: base(SplineJointsNames.GetDescription)
		{
			Label = Resources.IDS_SplineJoint_Strength_ToothGearOptions_JointType;
		}
		#endregion
	}
	internal class ReverseSelect : EnumSelectControl<Reverse>
	{
		#region Конструктор

		public ReverseSelect()
			: base(SplineJointsNames.GetDescription)
		{
			Label = Resources.IDS_SplineJoint_Strength_Stress_Reverse;
		}
		#endregion
	}
	internal class CaseSelect : EnumSelectControl<RecalcBy>
	{
		#region Конструктор

		public CaseSelect()
			: base(SplineJointsNames.GetDescription)
		{
			Label = Resources.IDS_SplineJoint_Strength_Stress_RecalcBy;
		}
		#endregion
	}
	/// <summary>
	/// The only selector here whose constructor sets no label.
	/// </summary>
	internal class MaterialPropSelect : EnumSelectControl<MaterialProp>
	{
		#region Конструктор

		public MaterialPropSelect()
			: base(SplineJointsNames.GetDescription)
		{
		}
		#endregion
	}

	/// <summary>
	/// Holds one result message per strength or wear check, filled and read elsewhere through the
	/// setters.
	/// </summary>
	internal class StrengthResultsCheckMessages
	{
		#region 

		/// <summary>
		/// Прочность зубьев по напряжениям смятия
		/// </summary>
		internal ResultMessage BearingStressCheck { get; set; }

		/// <summary>
		/// Износостойкость зубьев по напряжениям смятия
		/// </summary>
		internal ResultMessage WearStress { get; set; }

		/// <summary>
		///  Прочность зубьев при максимальном крутящем моменте
		/// </summary>
		internal ResultMessage BearingTorqueMaxCheck { get; set; }

		/// <summary>
		/// Result message of the wear check at maximum torque; unlike the other four, this property
		/// has no summary.
		/// </summary>
		internal ResultMessage WearTorqueMaxCheckMessage { get; set; }

		/// <summary>
		/// Защита от задира
		/// </summary>
		internal ResultMessage NoWearCheck { get; set; }

		#endregion

	}

}
