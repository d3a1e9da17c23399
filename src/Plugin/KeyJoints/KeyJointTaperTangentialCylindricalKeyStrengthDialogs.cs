/*
 * Builds the input dialogs for key joint strength calculations and moves their values to and from
 * handler.Input.Strength. Three base dialogs (taper, tangential, cylindrical) each add selector,
 * numeric and toggle controls in their constructors and register them with DialogEvents.
 * UpdateData first calls the inherited update, then works in one direction chosen by
 * handler.IsSaved: when saving, control state is copied into the strength input; otherwise stored
 * input is loaded into the controls. Visibility of the preload toggle and the overload factor
 * follows the calculation method stored in the input. The subclasses named after methods add no
 * controls and reuse the ones built by their base dialog.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
	// Шпоночные / Непередающие крутящий момент / На совместный допуск
	internal class KeyJointTaperKeyStrengthDialog : KeyJointStrengthDialog
	{
		/// <summary>
		/// Selectors and the toggle are added through Parent.Add and then subscribed to
		/// dialogEvents one by one, while numeric inputs are created through AddNumeric, which is
		/// also given dialogEvents.
		/// </summary>
		public KeyJointTaperKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{
			CalculationTargetSelect = Parent.Add(new CalculationTargetSelectControl());
			dialogEvents.SubscribeToChanges(CalculationTargetSelect);

			TaperCalculationMethodSelectControl = Parent.Add(new TaperCalculationMethodSelectControl());
			dialogEvents.SubscribeToChanges(TaperCalculationMethodSelectControl);

			SafetyFactor = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Strength_SafetyFactor);
			// Safety factor is limited to the range 1 to 5.
			SafetyFactor.SetRange(1, 5);

			FrictionFactor = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Strength_FrictionFactor);
			// The lower bound of 0.00001 keeps the friction factor above zero; the upper bound is
			// 1.
			FrictionFactor.SetRange(0.00001, 1);

			// The preload toggle is created with a label from resources and is subscribed to
			// dialogEvents on its own, because it is not created through AddNumeric.
			PreloadToggle = Parent.Add(new ToggleControl
			{
				Text = Properties.Resources.IDS_KeyJoint_Strength_IsPreloadEnabled
			});
			dialogEvents.SubscribeToChanges(PreloadToggle);
		}

		internal CalculationTargetSelectControl CalculationTargetSelect { get; }
		internal TaperCalculationMethodSelectControl TaperCalculationMethodSelectControl { get; }
		internal NumericInputControl SafetyFactor { get; }
		internal NumericInputControl FrictionFactor { get; }
		internal ToggleControl PreloadToggle { get; }

		/// <summary>
		/// The base update runs first, then the numeric inputs get the IsSaved flag so they follow
		/// the same direction as the selectors below.
		/// </summary>
		internal override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);

			var input = handler.Input.Strength;

			SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
			FrictionFactor.UpdateData(input.FrictionFactor, handler.IsSaved);

			if (handler.IsSaved)
			{
				// Save direction: the current selector and toggle values are written into the
				// shared strength input.
				input.CalculationTarget = CalculationTargetSelect.SelectedEnum;
				input.CalculationMethodForTaperKey = TaperCalculationMethodSelectControl.SelectedEnum;
				// An unset toggle (IsChecked is null) is saved as false.
				input.IsPreloadEnabled = PreloadToggle.IsChecked.GetValueOrDefault();
			}
			else
			{
				CalculationTargetSelect.Load(input.CalculationTarget);
				TaperCalculationMethodSelectControl.Load(input.CalculationMethodForTaperKey);

				// The stored preload flag is written into the toggle inside a SuppressEvents
				// scope, which ends after this one assignment.
				using (PreloadToggle.SuppressEvents())
					PreloadToggle.IsChecked = input.IsPreloadEnabled;
			}

			// This runs after both branches, so when saving it uses the method that was just
			// stored. For example, Acherkan shows the toggle and any other method hides it.
			PreloadToggle.IsVisible = input.CalculationMethodForTaperKey == CalculationMethodForTaperKey.Acherkan;
		}
	}

	// Ашеркан
	internal class AcherkanTaperKeyStrengthDialog : KeyJointTaperKeyStrengthDialog
	{
		/// <summary>
		/// Adds no controls; every control comes from the taper base constructor.
		/// </summary>
		public AcherkanTaperKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{ }

		/// <summary>
		/// Uses the same fields and the same direction flag as the base update, for the Acherkan
		/// taper method.
		/// </summary>
		internal override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);

			var input = handler.Input.Strength;

			SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
			FrictionFactor.UpdateData(input.FrictionFactor, handler.IsSaved);

			if (handler.IsSaved)
			{
				input.CalculationTarget = CalculationTargetSelect.SelectedEnum;
				input.CalculationMethodForTaperKey = TaperCalculationMethodSelectControl.SelectedEnum;
				input.IsPreloadEnabled = PreloadToggle.IsChecked.GetValueOrDefault();
				// When saving, the return skips the visibility line below, so the toggle keeps the
				// visibility set during the base call.
				return;
			}
			else
			{
				CalculationTargetSelect.Load(input.CalculationTarget);
				TaperCalculationMethodSelectControl.Load(input.CalculationMethodForTaperKey);

				using (PreloadToggle.SuppressEvents())
					PreloadToggle.IsChecked = input.IsPreloadEnabled;
			}

			PreloadToggle.IsVisible = input.CalculationMethodForTaperKey == CalculationMethodForTaperKey.Acherkan;
		}
	}


	// Авдонченкова
	internal class AvdonchenkovaTaperKeyStrengthDialog : KeyJointTaperKeyStrengthDialog
	{
		/// <summary>
		/// Adds no controls; every control comes from the taper base constructor.
		/// </summary>
		public AvdonchenkovaTaperKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{ }

		/// <summary>
		/// Moves the numeric inputs and both selectors and does not read or write the preload
		/// toggle.
		/// </summary>
		internal override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);

			var input = handler.Input.Strength;

			SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
			FrictionFactor.UpdateData(input.FrictionFactor, handler.IsSaved);

			if (handler.IsSaved)
			{
				input.CalculationTarget = CalculationTargetSelect.SelectedEnum;
				input.CalculationMethodForTaperKey = TaperCalculationMethodSelectControl.SelectedEnum;
			}
			else
			{
				CalculationTargetSelect.Load(input.CalculationTarget);
				TaperCalculationMethodSelectControl.Load(input.CalculationMethodForTaperKey);
			}
		}
	}

	// Неразъемное/Передача крутящего момента/На совместный допуск с клином
	internal class KeyJointTangentialKeyStrengthDialog : KeyJointStrengthDialog
	{
		/// <summary>
		/// Builds the tangential key controls: target and method selectors, then safety, friction
		/// and overload factors, each subscribed to dialogEvents.
		/// </summary>
		public KeyJointTangentialKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{
			TangentialCalculationTargetSelect = Parent.Add(new TangentialCalculationTargetSelectControl());
			dialogEvents.SubscribeToChanges(TangentialCalculationTargetSelect);

			TangentialCalculationMethodSelectControl = Parent.Add(new TangentialCalculationMethodSelectControl());
			dialogEvents.SubscribeToChanges(TangentialCalculationMethodSelectControl);

			SafetyFactor = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Strength_SafetyFactor);
			SafetyFactor.SetRange(1, 5);

			FrictionFactor = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Strength_FrictionFactor);
			FrictionFactor.SetRange(0.00001, 1);

			OverloadFactor = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Strength_OverloadFactor);
			// Overload factor is limited to the range 1 to 10.
			OverloadFactor.SetRange(1, 10);
		}

		internal TangentialCalculationTargetSelectControl TangentialCalculationTargetSelect { get; }
		internal TangentialCalculationMethodSelectControl TangentialCalculationMethodSelectControl { get; }
		internal NumericInputControl SafetyFactor { get; }
		internal NumericInputControl FrictionFactor { get; }
		internal NumericInputControl OverloadFactor { get; }

		internal override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);

			var input = handler.Input.Strength;

			SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
			FrictionFactor.UpdateData(input.FrictionFactor, handler.IsSaved);
			// The overload factor is transferred whether or not it is visible, so a hidden value
			// is still saved and loaded.
			OverloadFactor.UpdateData(input.OverloadFactor, handler.IsSaved);


			if (handler.IsSaved)
			{
				// The tangential dialog writes to separate target and method fields of the
				// strength input, not to those the taper and cylindrical dialogs use.
				input.CalculationTargetForTangentialKey = TangentialCalculationTargetSelect.SelectedEnum;
				input.CalculationMethodForTangentialKey = TangentialCalculationMethodSelectControl.SelectedEnum;
			}
			else
			{
				TangentialCalculationTargetSelect.Load(input.CalculationTargetForTangentialKey);
				TangentialCalculationMethodSelectControl.Load(input.CalculationMethodForTangentialKey);
			}

			// The overload factor is shown only when the stored method is Kulick; for example,
			// Acherkan hides it.
			OverloadFactor.IsVisible = input.CalculationMethodForTangentialKey ==
			                           CalculationMethodForTangentialKey.Kulick;
		}
	}

	// Ашеркан
	internal class AcherkanTangentialKeyStrengthDialog : KeyJointTangentialKeyStrengthDialog
	{
		/// <summary>
		/// Adds no controls; every control comes from the tangential base constructor.
		/// </summary>
		public AcherkanTangentialKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{ }

		/// <summary>
		/// Transfers the safety and friction factors and both selectors, but not the overload
		/// factor.
		/// </summary>
		internal override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);

			var input = handler.Input.Strength;

			SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
			FrictionFactor.UpdateData(input.FrictionFactor, handler.IsSaved);

			if (handler.IsSaved)
			{
				input.CalculationTargetForTangentialKey = TangentialCalculationTargetSelect.SelectedEnum;
				input.CalculationMethodForTangentialKey = TangentialCalculationMethodSelectControl.SelectedEnum;
			}
			else
			{
				TangentialCalculationTargetSelect.Load(input.CalculationTargetForTangentialKey);
				TangentialCalculationMethodSelectControl.Load(input.CalculationMethodForTangentialKey);
			}
		}
	}

	// Кюлик
	internal class KulickTangentialKeyStrengthDialog : KeyJointTangentialKeyStrengthDialog
	{
		/// <summary>
		/// Adds no controls; every control comes from the tangential base constructor.
		/// </summary>
		public KulickTangentialKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{ }

		/// <summary>
		/// Transfers the safety, friction and overload factors together with both tangential
		/// selectors.
		/// </summary>
		internal override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);

			var input = handler.Input.Strength;

			SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);
			FrictionFactor.UpdateData(input.FrictionFactor, handler.IsSaved);
			OverloadFactor.UpdateData(input.OverloadFactor, handler.IsSaved);

			if (handler.IsSaved)
			{
				input.CalculationTargetForTangentialKey = TangentialCalculationTargetSelect.SelectedEnum;
				input.CalculationMethodForTangentialKey = TangentialCalculationMethodSelectControl.SelectedEnum;
			}
			else
			{
				TangentialCalculationTargetSelect.Load(input.CalculationTargetForTangentialKey);
				TangentialCalculationMethodSelectControl.Load(input.CalculationMethodForTangentialKey);
			}
		}
	}

	// Шпоночные / Передающие крутящий момент
	internal class KeyJointCylindricalKeyStrengthDialog : KeyJointStrengthDialog
	{
		/// <summary>
		/// Builds only a target selector, a cylindrical method selector and a safety factor limited
		/// to 1 to 5; there is no friction input.
		/// </summary>
		public KeyJointCylindricalKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{
			CalculationTargetSelect = Parent.Add(new CalculationTargetSelectControl());
			dialogEvents.SubscribeToChanges(CalculationTargetSelect);

			CylindricalCalculationMethodSelectControl = Parent.Add(new CylindricalCalculationMethodSelectControl());
			dialogEvents.SubscribeToChanges(CylindricalCalculationMethodSelectControl);

			SafetyFactor = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Strength_SafetyFactor);
			SafetyFactor.SetRange(1, 5);
		}

		internal CalculationTargetSelectControl CalculationTargetSelect { get; }
		internal CylindricalCalculationMethodSelectControl CylindricalCalculationMethodSelectControl { get; }
		internal NumericInputControl SafetyFactor { get; }

		/// <summary>
		/// Same direction rule as the other dialogs: save copies the selectors into the input, load
		/// pushes the stored values back into the controls.
		/// </summary>
		internal override void UpdateData(KeyJointDialogHandler handler)
		{
			base.UpdateData(handler);

			var input = handler.Input.Strength;
			SafetyFactor.UpdateData(input.SafetyFactor, handler.IsSaved);

			if (handler.IsSaved)
			{
				input.CalculationTarget = CalculationTargetSelect.SelectedEnum;
				// The cylindrical method is stored in its own field, separate from the taper and
				// tangential method fields.
				input.CalculationMethodForCylindrical = CylindricalCalculationMethodSelectControl.SelectedEnum;
			}
			else
			{
				CalculationTargetSelect.Load(input.CalculationTarget);
				CylindricalCalculationMethodSelectControl.Load(input.CalculationMethodForCylindrical);
			}
		}
	}

	// Ашеркан
	internal class AcherkanCylindricalKeyStrengthDialog : KeyJointCylindricalKeyStrengthDialog
	{
		/// <summary>
		/// Has no overrides; construction and UpdateData both come from the cylindrical base
		/// dialog.
		/// </summary>
		public AcherkanCylindricalKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{ }
	}

	// Авдонченкова
	internal class AvdonchenkovaCylindricalKeyStrengthDialog : KeyJointCylindricalKeyStrengthDialog
	{
		/// <summary>
		/// Has no overrides; construction and UpdateData both come from the cylindrical base
		/// dialog.
		/// </summary>
		public AvdonchenkovaCylindricalKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{ }
	}
}
