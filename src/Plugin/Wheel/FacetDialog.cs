/*
 * Holds the controls for one edge facet inside a caller-given group and shows only those that the
 * current choices call for. The constructor adds a universal-settings toggle, an edge type select,
 * a parameter type select, five numeric fields and a reverse toggle. Each control is subscribed to
 * dialogEvents right after it is added. UpdateData sets visibility in layers: first by edge type,
 * then by parameter type and EdgeFacetMenuType for chamfers. Last, if the universal toggle is
 * checked, it hides every field except that toggle. SetVisibility changes only three of the
 * controls directly.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class FacetDialog : WheelEntityAbstractDialog
  {
    internal FacetEdgeTypeSelect FacetEdgeTypeSelect { get; }

    internal FacetParametersTypeSelect FacetParametersTypeSelect { get; }

    internal NumericInputControl RadiusValueNumeric { get; }

    internal NumericInputControl ChamferValueNumeric { get; }

    internal NumericInputControl Chamfer1ValueNumeric { get; }

    internal NumericInputControl Chamfer2ValueNumeric { get; }

    internal NumericInputControl AngleValueNumeric { get; }

    internal ToggleControl IsFacetReversed { get; }

    internal ToggleControl AreUniversalSettingsUsedToggle { get; }

    /// <summary>
    /// Callers set this before UpdateData: Full shows the parameter type select, and Simplified
    /// limits a chamfer to the single length field.
    /// </summary>
    public EdgeFacetMenuType EdgeFacetMenuType { get; set; }

    public FacetDialog(DialogEvents dialogEvents, GroupControl Parent)
    {
      // The argument is stored in the inherited Parent property, and the controls below are added
      // to that same group.
      this.Parent = Parent;
      this.AreUniversalSettingsUsedToggle = Parent.Add<ToggleControl>(new ToggleControl()
      {
        Text = Resources.IDS_Wheel_AreUniversalSettingsUsed
      });
      dialogEvents.SubscribeToChanges(this.AreUniversalSettingsUsedToggle);
      this.FacetEdgeTypeSelect = Parent.Add<FacetEdgeTypeSelect>(new FacetEdgeTypeSelect());
      dialogEvents.SubscribeToChanges(this.FacetEdgeTypeSelect);
      this.FacetParametersTypeSelect = Parent.Add<FacetParametersTypeSelect>(new FacetParametersTypeSelect()
      {
        ExtendedHintText = Resources.IDS_Wheel_HubBoreParametersSelect
      });
      dialogEvents.SubscribeToChanges(this.FacetParametersTypeSelect);
      this.RadiusValueNumeric = this.AddNumeric(dialogEvents, Resources.IDS_Wheel_FacetDialog_Radius);
      this.ChamferValueNumeric = this.AddNumeric(dialogEvents, Resources.IDS_Wheel_FacetDialog_Chamfer);
      // The " 1" and " 2" suffixes tell apart the two offset fields of a two-offset chamfer.
      this.Chamfer1ValueNumeric = this.AddNumeric(dialogEvents, Resources.IDS_Wheel_FacetDialog_Offset + " 1");
      this.Chamfer2ValueNumeric = this.AddNumeric(dialogEvents, Resources.IDS_Wheel_FacetDialog_Offset + " 2");
      this.AngleValueNumeric = this.AddNumeric(dialogEvents, Resources.IDS_Wheel_FacetDialog_Angle);
      // All lengths and the angle have a lower bound of 0, and the angle is also capped at 80,
      // which gives it the range 0 to 80.
      this.RadiusValueNumeric.Min = 0.0;
      this.ChamferValueNumeric.Min = 0.0;
      this.Chamfer1ValueNumeric.Min = 0.0;
      this.Chamfer2ValueNumeric.Min = 0.0;
      this.AngleValueNumeric.Min = 0.0;
      this.AngleValueNumeric.Max = 80.0;
      this.IsFacetReversed = Parent.Add<ToggleControl>(new ToggleControl()
      {
        Text = Resources.IDS_Wheel_ReverseEntityDirection
      });
      dialogEvents.SubscribeToChanges(this.IsFacetReversed);
    }

    /// <summary>
    /// Changes only the edge type select and the radius and chamfer length fields; the next
    /// UpdateData recomputes all three.
    /// </summary>
    public void SetVisibility(bool isVisible)
    {
      this.FacetEdgeTypeSelect.IsVisible = isVisible;
      this.RadiusValueNumeric.IsVisible = isVisible;
      this.ChamferValueNumeric.IsVisible = isVisible;
    }

    public void UpdateData(WheelDialogHandler handler, bool isFacetOfBooleanType = false)
    {
      // The edge type select is shown first, and the universal-settings check at the end may hide
      // it again.
      this.FacetEdgeTypeSelect.IsVisible = true;
      if (this.FacetEdgeTypeSelect.SelectedEnum == FacetEdgeType.None)
      {
        this.RadiusValueNumeric.IsVisible = false;
        this.ChamferValueNumeric.IsVisible = false;
        this.FacetParametersTypeSelect.IsVisible = false;
        this.Chamfer1ValueNumeric.IsVisible = false;
        this.Chamfer2ValueNumeric.IsVisible = false;
        this.AngleValueNumeric.IsVisible = false;
        this.IsFacetReversed.IsVisible = false;
      }
      else if (this.FacetEdgeTypeSelect.SelectedEnum == FacetEdgeType.Rounded)
      {
        this.RadiusValueNumeric.IsVisible = true;
        this.ChamferValueNumeric.IsVisible = false;
        this.FacetParametersTypeSelect.IsVisible = false;
        this.Chamfer1ValueNumeric.IsVisible = false;
        this.Chamfer2ValueNumeric.IsVisible = false;
        this.AngleValueNumeric.IsVisible = false;
        this.IsFacetReversed.IsVisible = false;
      }
      else
      {
        this.RadiusValueNumeric.IsVisible = false;
        // A caller that passes isFacetOfBooleanType as true hides the reverse toggle; the default
        // of false shows it for every chamfer.
        this.IsFacetReversed.IsVisible = !isFacetOfBooleanType;
        this.FacetParametersTypeSelect.IsVisible = this.EdgeFacetMenuType == EdgeFacetMenuType.Full;
        // LengthAngle shows the length and angle fields; any other parameter type shows the two
        // offset fields instead.
        if (this.FacetParametersTypeSelect.SelectedEnum == FacetParametersType.LengthAngle)
        {
          this.ChamferValueNumeric.IsVisible = true;
          this.AngleValueNumeric.IsVisible = true;
          this.Chamfer1ValueNumeric.IsVisible = false;
          this.Chamfer2ValueNumeric.IsVisible = false;
        }
        else
        {
          this.ChamferValueNumeric.IsVisible = false;
          this.AngleValueNumeric.IsVisible = false;
          this.Chamfer1ValueNumeric.IsVisible = true;
          this.Chamfer2ValueNumeric.IsVisible = true;
        }
        // Simplified runs after the parameter-type branch and overrides it: even when a two-offset
        // type is selected, only the chamfer length stays visible.
        if (this.EdgeFacetMenuType == EdgeFacetMenuType.Simplified)
        {
          this.ChamferValueNumeric.IsVisible = true;
          this.AngleValueNumeric.IsVisible = false;
          this.Chamfer1ValueNumeric.IsVisible = false;
          this.Chamfer2ValueNumeric.IsVisible = false;
        }
      }
      // A null IsChecked counts as unchecked, so the visibility set above is kept; a checked
      // toggle hides everything below it except itself.
      if (!this.AreUniversalSettingsUsedToggle.IsChecked.GetValueOrDefault())
        return;
      this.FacetEdgeTypeSelect.IsVisible = false;
      this.FacetParametersTypeSelect.IsVisible = false;
      this.RadiusValueNumeric.IsVisible = false;
      this.ChamferValueNumeric.IsVisible = false;
      this.FacetParametersTypeSelect.IsVisible = false;
      this.Chamfer1ValueNumeric.IsVisible = false;
      this.Chamfer2ValueNumeric.IsVisible = false;
      this.AngleValueNumeric.IsVisible = false;
      this.IsFacetReversed.IsVisible = false;
    }
  }
}
