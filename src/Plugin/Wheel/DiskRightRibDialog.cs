/*
 * Edits the right-side ribs of the selected disk element and adds a toggle for copying the left
 * side. UpdateData skips elements outside the disk list and moves the enable, snap and
 * same-as-left toggles into or out of the input lists, depending on whether the handler is saving.
 * It then decides visibility and the element's spoke contact side, passes each right rib numeric
 * the same direction, and calls the base rib dialog last. The contact side list is shared with the
 * left rib dialog, so the stored value is whatever the most recently run of the two wrote.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
  class DiskRightRibDialog : DiskRibDialog
  {
    /// <summary>
    /// Per-element state is kept in input.SameAsLeft; its value also decides whether the right rib
    /// fields are shown.
    /// </summary>
    internal ToggleControl SameAsLeft { get; }

    public DiskRightRibDialog(DialogEvents dialogEvents) : base(dialogEvents)
    {
      SameAsLeft = Parent.Add(new ToggleControl
      {
        Text = Resources.IDS_Wheel_Hub_Facet_Simmetrical
      });
      dialogEvents.SubscribeToChanges(SameAsLeft);
    }

    public override void UpdateData(WheelDialogHandler handler)
    {
      var save = handler.IsSaved;
      var selectedElementIndex = handler.SelectionData.Disk.SelectedElementIndex;
      var input = handler.Input.Disk;
      var isRibInList = selectedElementIndex.InRange(0, input.Count);
      if (!isRibInList)
      {
        return;
      }

      if (save)
      {
        input.AreRightRibsEnabled[selectedElementIndex] = IsEnabled.IsChecked == true;
        input.RightRibsSnapToHub[selectedElementIndex] = SnapToHub.IsChecked == true;
        input.RightRibsSnapToRim[selectedElementIndex] = SnapToRim.IsChecked == true;
        input.SameAsLeft[selectedElementIndex] = SameAsLeft.IsChecked == true;
      }
      else
      {
        IsEnabled.Load(input.AreRightRibsEnabled[selectedElementIndex]);
        SnapToHub.Load(input.RightRibsSnapToHub[selectedElementIndex]);
        SnapToRim.Load(input.RightRibsSnapToRim[selectedElementIndex]);
        SameAsLeft.Load(input.SameAsLeft[selectedElementIndex]);
      }

      // Right fields are shown only when right ribs are enabled and are not copied from the left;
      // if the left ribs are off the copy toggle is ignored, e.g. right on, same-as-left checked
      // and left off still shows the fields.
      if (input.AreRightRibsEnabled[selectedElementIndex] &&
          (SameAsLeft.IsChecked == false || (!input.AreLeftRibsEnabled[selectedElementIndex])))
      {
        NumberOfSpokesNumeric.IsVisible = isRibInList;
        HeightNumeric.IsVisible = isRibInList;
        ConnectionRadiusNumeric.IsVisible = isRibInList;
        OuterLengthNumeric.IsVisible = isRibInList;
        InnerLengthNumeric.IsVisible = isRibInList;
        WidthNumeric.IsVisible = isRibInList;
        RotationAngleNumeric.IsVisible = isRibInList;
        PatternTaperAngleNumeric.IsVisible = isRibInList;
        FacetRadiusNumeric.IsVisible = isRibInList;
        // This sets the contact side value for the right side.
        input.SpokeContactWithDiscSides[selectedElementIndex] = SpokeContactWithDiscSide.Right;
        SnapToHub.IsVisible = isRibInList;
        SnapToRim.IsVisible = isRibInList;
        // As in the left dialog, outer length needs snap to rim, inner length needs snap to hub,
        // and height is hidden only when both snaps are checked.
        OuterLengthNumeric.IsVisible = SnapToRim.IsChecked == true;
        InnerLengthNumeric.IsVisible = SnapToHub.IsChecked == true;
        HeightNumeric.IsVisible = SnapToRim.IsChecked == false || SnapToHub.IsChecked == false;
      }
      else
      {
        NumberOfSpokesNumeric.IsVisible = false;
        HeightNumeric.IsVisible = false;
        ConnectionRadiusNumeric.IsVisible = false;
        OuterLengthNumeric.IsVisible = false;
        InnerLengthNumeric.IsVisible = false;
        WidthNumeric.IsVisible = false;
        RotationAngleNumeric.IsVisible = false;
        PatternTaperAngleNumeric.IsVisible = false;
        FacetRadiusNumeric.IsVisible = false;
        // None here covers both a disabled right side and one copied from the left.
        input.SpokeContactWithDiscSides[selectedElementIndex] = SpokeContactWithDiscSide.None;
        SnapToHub.IsVisible = false;
        SnapToRim.IsVisible = false;
        OuterLengthNumeric.IsVisible = false;
        InnerLengthNumeric.IsVisible = false;
        HeightNumeric.IsVisible = false;
      }


      NumberOfSpokesNumeric.UpdateData(input.NumberOfRightRibs.GetParameter(selectedElementIndex), save, true);
      HeightNumeric.UpdateData(input.RightRibsHeight.GetParameter(selectedElementIndex), save, true);
      ConnectionRadiusNumeric.UpdateData(input.RightRibsConnectionRadius.GetParameter(selectedElementIndex), save, true);
      OuterLengthNumeric.UpdateData(input.RightRibsOuterLength.GetParameter(selectedElementIndex), save, true);
      InnerLengthNumeric.UpdateData(input.RightRibsInnerLength.GetParameter(selectedElementIndex), save, true);
      WidthNumeric.UpdateData(input.RightRibsWidth.GetParameter(selectedElementIndex), save, true);
      RotationAngleNumeric.UpdateData(input.RightRibsRotationAngle.GetParameter(selectedElementIndex), save, true);
      PatternTaperAngleNumeric.UpdateData(input.RightRibsPatternTaper.GetParameter(selectedElementIndex), save, true);
      FacetRadiusNumeric.UpdateData(input.RightRibsFacetRadius.GetParameter(selectedElementIndex), save, true);
      SnapToHub.IsEnabled = SnapToRim.IsChecked == true;
      SnapToRim.IsEnabled = SnapToHub.IsChecked == true;
      // Copying from the left can be chosen only when the left ribs are enabled, and the toggle is
      // shown only while the right ribs are enabled.
      SameAsLeft.IsEnabled = input.AreLeftRibsEnabled[selectedElementIndex];
      SameAsLeft.IsVisible = input.AreRightRibsEnabled[selectedElementIndex];

      base.UpdateData(handler);
    }
  }
}
