/*
 * Base class for wheel element editors. It gives each editor a GroupControl plus helpers that add
 * controls to that group. It also provides a round trip for element names between a text control
 * and a WheelElementName.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Wheel
{
  internal abstract class WheelEntityAbstractDialog
  {
    internal GroupControl Parent { get; set; } = new GroupControl();
    internal DialogEvents DialogEvents { get; set; }

    internal NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
    {
      NumericInputControl control = new NumericInputControl() { Label = label, AllowVariable = true, HasUpDown = true };
      // Each add helper passes false to SubscribeToChanges. AddNumericWithLock and
      // AddReadonlyNumeric do not subscribe their controls.
      dialogEvents.SubscribeToChanges(control, false);

      return Parent.Add(control);
    }

    internal NumericInputControlWithHint AddNumericWithHint(DialogEvents dialogEvents, string label, WheelElementConstructionHint hintType)
    {
      NumericInputControlWithHint control = new NumericInputControlWithHint() { Label = label, AllowVariable = true, HasUpDown = true, Hint = hintType };
      dialogEvents.SubscribeToChanges(control, false);

      return Parent.Add(control);
    }

    /// <summary>
    /// The lock is visible and applies on change, starting in the given state, which defaults to
    /// Unchecked.
    /// </summary>
    internal NumericInputControl AddNumericWithLock(DialogEvents dialogEvents, string label, CheckState state = CheckState.Unchecked)
    {
      NumericInputControl control = new NumericInputControl()
      {
        Label = label,
        AllowVariable = true,
        LockMode = ToolVisibility.Visible,
        LockBehavior = ControlLockBehavior.OnChange,
        LockState = state,
        HasUpDown = true,
      };

      return Parent.Add(control);
    }

    /// <summary>
    /// The group's frame, numeric field and slider are added to Parent as three separate controls
    /// in that order.
    /// </summary>
    protected SliderNumericGroup AddSliderNumeric(DialogEvents dialogEvents, string label)
    {
      SliderNumericGroup group = new SliderNumericGroup(dialogEvents, label);

      _ = Parent.Add(group.Parent);
      _ = Parent.Add(group.ParameterValueNumeric);
      _ = Parent.Add(group.ParameterValueSlider);

      return group;
    }

    protected NumericInputControl AddReadonlyNumeric(string label, Unit unit = null)
    {
      return Parent.Add(new NumericInputControl
      {
        Label = label,
        Unit = unit,
        IsReadOnly = true,
      });
    }

    /// <summary>
    /// The object is set before the null check, so a null operation is also passed to SetObject.
    /// The control is then hidden and disabled.
    /// </summary>
    internal void UpdateObjectSelected(ExternalOperation exOper, ObjectSelectControl control)
    {
      control.SetObject(exOper);

      if (exOper == null)
      {
        control.IsEnabled = false;
        control.IsVisible = false;

        return;
      }

      control.IsEnabled = true;
      control.IsVisible = true;
    }

    /// <summary>
    /// Any non-empty text marks the name as user-defined. Empty text clears both the name and the
    /// flag, so LoadWheelElementName will show the placeholder again.
    /// </summary>
    internal void SaveWheelElementName(CompoundStringControl control, WheelElementName elementName)
    {
      if(control.Text != string.Empty)
      {
        elementName.Name = control.Text;
        elementName.IsUserDefined = true;
      }
      else
      {
        elementName.Name = string.Empty;
        elementName.IsUserDefined = false;
      }
    }

    internal void LoadWheelElementName(CompoundStringControl control, WheelElementName elementName)
    {
      using (control.SuppressEvents())
      {
        // A name that is not user-defined shows empty text with the generated placeholder, so the
        // placeholder is never saved back as a user name.
        if(elementName.IsUserDefined)
        {
          control.Text = elementName.Name;
        }
        else
        {
          control.Text = string.Empty;
          control.PlaceholderText = elementName.PlaceHolderName;
        }
      }
    }

    /// <summary>
    /// This has an event-handler signature so it can be attached to control events. It does nothing
    /// while DialogEvents is unset.
    /// </summary>
    protected void TriggerInputChanged(object sender, BaseEventArgs e)
    {
      DialogEvents?.TriggerInputChanged(null);
    }
  }
}
