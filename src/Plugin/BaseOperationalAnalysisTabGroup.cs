/*
 * Base group for operational-analysis tabs, with helpers that append a left-labelled title or a
 * separator to Children. AddUnitsGroup builds a labelled horizontal group that pairs an input
 * control with a units text. It returns that group without adding it to Children, so callers must
 * place it themselves. UpdateAvailability and LoadFromIntermediate are empty hooks here.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Вкладка вкладок для редактирования эксплуатационных характеристик передач при ИСО анализе.
	/// </summary>
	internal class BaseOperationalAnalysisTabGroup : GroupControl
	{
		protected void AddTitle(string text)
		{
			Children.Add(new StaticTextControl
			{
				Label = text,
				LabelPosition = LabelPosition.Left,
				LabelPadding = LabelPadding.Dynamic
			});
		}

		protected void AddSeparator()
		{
			Children.Add(new SeparatorControl());
		}

		protected GroupControl AddUnitsGroup(BaseControl control, string label, string hint, string units, bool canLock = false)
		{
			var lockGroupOrientation = GroupControlOrientation.Horizontal;
			var group = new GroupControl
			{
				Label = label,
				HintText = hint,
				LabelPosition = LabelPosition.Left,
				Orientation = lockGroupOrientation
			};

			// With canLock the group shows a lock toggle that starts unchecked and uses the
			// Override lock behaviour.
			if (canLock)
			{
				group.LockMode = ToolVisibility.All;
				group.LockState = CheckState.Unchecked;
				group.LockBehavior = ControlLockBehavior.Override;
			}

			group.Children.Add(control);
			group.Children.Add(new StaticTextControl {Text = units});

			return group;
		}

		protected GroupControl AddUnitsGroup(BaseControl control, string label, string units)
		{
			// Shorthand with an empty hint and no lock.
			return AddUnitsGroup(control, label, "", units);
		}

		internal virtual void UpdateAvailability()
		{
		}

		internal virtual void LoadFromIntermediate(GearData gearData)
		{
		}
	}
}
