/*
 * Edits the left-side ribs of the selected disk element. UpdateData exits when the selected index
 * lies outside the disk list. Otherwise it copies the enable and snap toggles into the input lists
 * when saving, or out of them when loading. It then chooses which rib fields are visible from the
 * stored enable flag and records Left or None as the element's spoke contact side. Each rib
 * numeric follows the same save or load direction, and the base rib dialog is called last, so its
 * handling runs after these visibility settings.
 */
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
  class DiskLeftRibDialog : DiskRibDialog
  {
    public DiskLeftRibDialog(DialogEvents dialogEvents) : base(dialogEvents)
    {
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
        input.AreLeftRibsEnabled[selectedElementIndex] = IsEnabled.IsChecked == true;
        input.LeftRibsSnapToHub[selectedElementIndex] = SnapToHub.IsChecked == true;
        input.LeftRibsSnapToRim[selectedElementIndex] = SnapToRim.IsChecked == true;
      }
      else
      {
        IsEnabled.Load(input.AreLeftRibsEnabled[selectedElementIndex]);
        SnapToHub.Load(input.LeftRibsSnapToHub[selectedElementIndex]);
        SnapToRim.Load(input.LeftRibsSnapToRim[selectedElementIndex]);
      }

      // This reads the stored flag, which on a save already holds the toggle value written just
      // above, so both directions use the current state.
      if (input.AreLeftRibsEnabled[selectedElementIndex])
      {
        // isRibInList is always true here because the method returned otherwise, so these lines
        // make the fields visible.
        NumberOfSpokesNumeric.IsVisible = isRibInList;
        HeightNumeric.IsVisible = isRibInList;
        ConnectionRadiusNumeric.IsVisible = isRibInList;
        OuterLengthNumeric.IsVisible = isRibInList;
        InnerLengthNumeric.IsVisible = isRibInList;
        WidthNumeric.IsVisible = isRibInList;
        RotationAngleNumeric.IsVisible = isRibInList;
        PatternTaperAngleNumeric.IsVisible = isRibInList;
        FacetRadiusNumeric.IsVisible = isRibInList;
        input.SpokeContactWithDiscSides[selectedElementIndex] = SpokeContactWithDiscSide.Left;
        SnapToHub.IsVisible = isRibInList;
        SnapToRim.IsVisible = isRibInList;
        // The next three lines override the ones above: outer length shows only when snapped to
        // the rim, inner length only when snapped to the hub, and height is hidden just when both
        // are snapped; for example rim checked and hub unchecked shows outer length and height but
        // not inner length.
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
        input.SpokeContactWithDiscSides[selectedElementIndex] = SpokeContactWithDiscSide.None;
        SnapToHub.IsVisible = false;
        SnapToRim.IsVisible = false;
        OuterLengthNumeric.IsVisible = false;
        InnerLengthNumeric.IsVisible = false;
        HeightNumeric.IsVisible = false;
      }

      NumberOfSpokesNumeric.UpdateData(input.NumberOfLeftRibs.GetParameter(selectedElementIndex), save, true);
      HeightNumeric.UpdateData(input.LeftRibsHeight.GetParameter(selectedElementIndex), save, true);
      ConnectionRadiusNumeric.UpdateData(input.LeftRibsConnectionRadius.GetParameter(selectedElementIndex), save, true);
      OuterLengthNumeric.UpdateData(input.LeftRibsOuterLength.GetParameter(selectedElementIndex), save, true);
      InnerLengthNumeric.UpdateData(input.LeftRibsInnerLength.GetParameter(selectedElementIndex), save, true);
      WidthNumeric.UpdateData(input.LeftRibsWidth.GetParameter(selectedElementIndex), save, true);
      RotationAngleNumeric.UpdateData(input.LeftRibsRotationAngle.GetParameter(selectedElementIndex), save, true);
      PatternTaperAngleNumeric.UpdateData(input.LeftRibsPatternTaper.GetParameter(selectedElementIndex), save, true);
      FacetRadiusNumeric.UpdateData(input.LeftRibsFacetRadius.GetParameter(selectedElementIndex), save, true);
      // Each snap toggle is editable only while the other one is checked.
      SnapToHub.IsEnabled = SnapToRim.IsChecked == true;
      SnapToRim.IsEnabled = SnapToHub.IsChecked == true;
      // Taper angle ends hidden whatever the branch above set.
      PatternTaperAngleNumeric.IsVisible = false;

      base.UpdateData(handler);
    }
  }
}
