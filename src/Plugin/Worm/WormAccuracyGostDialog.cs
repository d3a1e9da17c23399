/*
 * Builds the group of dialog controls for GOST accuracy settings of a worm gearing and keeps it in
 * step with the handler's input data. The constructor adds two toggles, two sets of five grade
 * selectors, two buttons, and the coupling and backlash selectors to Parent. It registers each
 * control with dialogEvents. The first selector set offers grades 1 to 12, and the second offers 6
 * to 9 for a globoid worm. UpdateData works in two directions. When handler.IsSaved is set, it
 * writes control values into handler.Input.AccuracyInput.Gost and returns; otherwise it loads that
 * data into the controls, sets visibility and enabled state, and narrows selectable items using
 * limits computed in handler.ComputedWormData.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm {
  internal class WormAccuracyGostDialog {
    /// <summary>
    /// Fallback grade stored when a selector's Current is null while saving; 7 lies in both
    /// selector ranges (1 to 12 and 6 to 9).
    /// </summary>
    private const int DefaultAccuracyGrade = 7;
    /// <summary>
    /// Container for every control in this class; UpdateData shows or hides the whole group through
    /// it based on the chosen accuracy standard.
    /// </summary>
    internal GroupControl Parent { get; } = new GroupControl();
    internal TFlex.Dialogs.ToggleControl DifferentGradeToggle { get; }
    internal TFlex.Dialogs.ToggleControl FilterRangeToggle { get; }

    /// <summary>
    /// Cylindrical-worm selectors. Each is built from Enumerable.Range(1, 12), so it lists grades 1
    /// through 12.
    /// </summary>
    internal EnumerableSelectControl CommonGradeSelect { get; }
    internal EnumerableSelectControl KinematicGradeSelect { get; }
    internal EnumerableSelectControl SmoothnessWormGradeSelect { get; }
    internal EnumerableSelectControl SmoothnessWheelGradeSelect { get; }
    internal EnumerableSelectControl ContactGradeSelect { get; }

    /// <summary>
    /// Globoid-worm selectors. Enumerable.Range(6, 4) yields 6, 7, 8, 9, so each lists four grades.
    /// </summary>
    internal EnumerableSelectControl CommonGradeSelectGloboid { get; }
    internal EnumerableSelectControl KinematicGradeSelectGloboid { get; }
    internal EnumerableSelectControl SmoothnessWormGradeSelectGloboid { get; }
    internal EnumerableSelectControl SmoothnessWheelGradeSelectGloboid { get; }
    internal EnumerableSelectControl ContactGradeSelectGloboid { get; }

    internal ButtonControl ParamsButton { get; }
    internal CouplingAccuracyGostSelect CouplingAccuracySelect { get; }
    internal BacklashAccuracyGostSelect BacklashAccuracyGostSelect { get; }
    internal ButtonControl BacklashNormsButton { get; }
    internal WormAccuracyGostDialog(DialogEvents dialogEvents) {
      DifferentGradeToggle = Parent.Add(new TFlex.Dialogs.ToggleControl {
        Text = Resources.IDS_WormGearing_Accuracy_Gost_DifferentGrade
      });
      // Every control is registered with dialogEvents right after it is added, so user edits reach
      // the dialog's change handling.
      dialogEvents.SubscribeToChanges(DifferentGradeToggle);
      FilterRangeToggle = Parent.Add(new TFlex.Dialogs.ToggleControl {
        Text = Resources.IDS_AccuracyAnalysis_FilterRange
      });
      dialogEvents.SubscribeToChanges(FilterRangeToggle);

      CommonGradeSelect = Parent.Add(new EnumerableSelectControl(Enumerable.Range(1, 12)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_CommonGrade
      });
      dialogEvents.SubscribeToChanges(CommonGradeSelect);
      KinematicGradeSelect = Parent.Add(new EnumerableSelectControl(Enumerable.Range(1, 12)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_KinematicGrade
      });
      dialogEvents.SubscribeToChanges(KinematicGradeSelect);
      SmoothnessWormGradeSelect = Parent.Add(new EnumerableSelectControl(Enumerable.Range(1, 12)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWorm
      });
      dialogEvents.SubscribeToChanges(SmoothnessWormGradeSelect);
      // Only the wheel smoothness selectors show a lock. With Reversed behaviour, its Checked
      // state is saved as SmoothSameAsWorm.
      SmoothnessWheelGradeSelect = Parent.Add(new EnumerableSelectControl(Enumerable.Range(1, 12)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWheel,
        LockMode = ToolVisibility.Visible,
        LockBehavior = ControlLockBehavior.Reversed
      });
      dialogEvents.SubscribeToChanges(SmoothnessWheelGradeSelect);
      // Lock flips are forwarded as input changes because the lock state is part of the saved data
      // (SmoothSameAsWorm).
      SmoothnessWheelGradeSelect.LockedChanged += (sender, args) => dialogEvents.TriggerInputChanged(sender);
      ContactGradeSelect = Parent.Add(new EnumerableSelectControl(Enumerable.Range(1, 12)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_ContactGrade
      });
      dialogEvents.SubscribeToChanges(ContactGradeSelect);
      CommonGradeSelectGloboid = Parent.Add(new EnumerableSelectControl(Enumerable.Range(6, 4)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_CommonGrade
      });
      dialogEvents.SubscribeToChanges(CommonGradeSelectGloboid);
      KinematicGradeSelectGloboid = Parent.Add(new EnumerableSelectControl(Enumerable.Range(6, 4)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_KinematicGrade
      });
      dialogEvents.SubscribeToChanges(KinematicGradeSelectGloboid);
      SmoothnessWormGradeSelectGloboid = Parent.Add(new EnumerableSelectControl(Enumerable.Range(6, 4)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWorm
      });
      dialogEvents.SubscribeToChanges(SmoothnessWormGradeSelectGloboid);
      SmoothnessWheelGradeSelectGloboid = Parent.Add(new EnumerableSelectControl(Enumerable.Range(6, 4)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWheel,
        LockMode = ToolVisibility.Visible,
        LockBehavior = ControlLockBehavior.Reversed
      });
      dialogEvents.SubscribeToChanges(SmoothnessWheelGradeSelectGloboid);
      // Same lock forwarding as the cylindrical wheel smoothness selector, for the globoid set.
      SmoothnessWheelGradeSelectGloboid.LockedChanged += (sender, args) => dialogEvents.TriggerInputChanged(sender);
      ContactGradeSelectGloboid = Parent.Add(new EnumerableSelectControl(Enumerable.Range(6, 4)) {
        Label = Resources.IDS_WormGearing_Accuracy_Gost_ContactGrade
      });
      dialogEvents.SubscribeToChanges(ContactGradeSelectGloboid);

      ParamsButton = new ButtonControl() {
        Text = Resources.IDS_WormGearing_Accuracy_Gost_Params
      };
      // The grid wrapper is what goes into Parent and is right-aligned; the button itself is kept
      // in ParamsButton for subscription and enabling.
      Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(ParamsButton)).HorizontalAlignment = HorizontalAlignment.Right;
      dialogEvents.SubscribeToChanges(ParamsButton);
      CouplingAccuracySelect = Parent.Add(new CouplingAccuracyGostSelect());
      dialogEvents.SubscribeToChanges(CouplingAccuracySelect);

      BacklashAccuracyGostSelect = Parent.Add(new BacklashAccuracyGostSelect());
      dialogEvents.SubscribeToChanges(BacklashAccuracyGostSelect);
      // The backlash lock state is saved as UserBacklashAccuracyType, so its changes are also
      // forwarded as input changes.
      BacklashAccuracyGostSelect.LockedChanged += (sender, args) => dialogEvents.TriggerInputChanged(sender);

      BacklashNormsButton = new ButtonControl() {
        Text = Resources.IDS_WormGearing_Accuracy_Gost_BacklashNorms
      };
      Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(BacklashNormsButton)).HorizontalAlignment = HorizontalAlignment.Right;
      dialogEvents.SubscribeToChanges(BacklashNormsButton);
    }

    /// <summary>
    /// Either saves control values to the input or loads the input into the controls, depending on
    /// handler.IsSaved. The load path also reads computed grades, so ComputedWormData must be
    /// available when IsSaved is false.
    /// </summary>
    internal void UpdateData(WormDialogHandler handler) {
      var data = handler.Input.AccuracyInput.Gost;
      bool nominal = handler.Input.GeometryInput.ToleranceCalcType == ToleranceCalcType.Nominal;

      bool globoid = handler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
      // Save path: only copies values and skips all visibility, enabling and range filtering
      // below.
      if (handler.IsSaved) {
        data.CouplingAccuracy = CouplingAccuracySelect.SelectedEnum;
        data.BacklashAccuracy = BacklashAccuracyGostSelect.SelectedEnum;
        // Unlocked (Unchecked) means the user picked the backlash type; UpdateData maps it back
        // the same way.
        data.UserBacklashAccuracyType = BacklashAccuracyGostSelect.LockState == CheckState.Unchecked;
        data.DifferentAccuracyGrade = DifferentGradeToggle.IsChecked ?? false;
        data.NormFilterRange = FilterRangeToggle.IsChecked ?? false;
        // Only the selector set matching the current worm type is read; the other set's values are
        // ignored on save.
        if (!globoid) {
          // A null selection becomes 7. For example, an empty cylindrical common selector saves
          // CommonAccuracyGrade = 7.
          data.CommonAccuracyGrade = CommonGradeSelect.Current ?? DefaultAccuracyGrade;
          data.KinematicNormGrade = KinematicGradeSelect.Current ?? DefaultAccuracyGrade;
          data.SmoothNormWormGrade = SmoothnessWormGradeSelect.Current ?? DefaultAccuracyGrade;
          data.SmoothNormWheelGrade = SmoothnessWheelGradeSelect.Current ?? DefaultAccuracyGrade;
          // Checked lock on the wheel selector means the wheel smoothness grade follows the
          // worm's.
          data.SmoothSameAsWorm = SmoothnessWheelGradeSelect.LockState == CheckState.Checked;
          data.ContactNormGrade = ContactGradeSelect.Current ?? DefaultAccuracyGrade;

        }
        else {
          data.CommonAccuracyGrade = CommonGradeSelectGloboid.Current ?? DefaultAccuracyGrade;
          data.KinematicNormGrade = KinematicGradeSelectGloboid.Current ?? DefaultAccuracyGrade;
          data.SmoothNormWormGrade = SmoothnessWormGradeSelectGloboid.Current ?? DefaultAccuracyGrade;
          data.SmoothNormWheelGrade = SmoothnessWheelGradeSelectGloboid.Current ?? DefaultAccuracyGrade;
          data.SmoothSameAsWorm = SmoothnessWheelGradeSelectGloboid.LockState == CheckState.Checked;
          data.ContactNormGrade = ContactGradeSelectGloboid.Current ?? DefaultAccuracyGrade;
        }
        return;
      }

      // Visible when AccuracyStandard is Gost16502 or has the underlying value 0.
      Parent.IsVisible = handler.Input.AccuracyInput.AccuracyStandard == 0 || handler.Input.AccuracyInput.AccuracyStandard == AccuracyStandard.Gost16502;
      CouplingAccuracySelect.Load(data.CouplingAccuracy);
      // Hidden for globoid worms but still loaded, so its stored value is kept in the control.
      BacklashAccuracyGostSelect.IsVisible = !globoid;
      BacklashAccuracyGostSelect.Load(data.BacklashAccuracy);
      // The lock is set inside a SuppressEvents scope, as are the other programmatic assignments
      // below; the mapping is the inverse of the save path.
      using (BacklashAccuracyGostSelect.SuppressEvents()) {
        BacklashAccuracyGostSelect.LockState = data.UserBacklashAccuracyType ? CheckState.Unchecked : CheckState.Checked;
      }
      using (DifferentGradeToggle.SuppressEvents()) {
        DifferentGradeToggle.IsChecked = data.DifferentAccuracyGrade;
      }
      using (FilterRangeToggle.SuppressEvents()) {
        FilterRangeToggle.IsChecked = data.NormFilterRange;
      }
      // Common grade is shown only when a single grade is used. The four detailed selectors are
      // shown only when DifferentAccuracyGrade is true. Example: DifferentAccuracyGrade true and
      // cylindrical worm shows Kinematic, both Smoothness and Contact selectors, and hides Common
      // and every globoid selector.
      CommonGradeSelect.IsVisible = !data.DifferentAccuracyGrade && !globoid;
      using (CommonGradeSelect.SuppressEvents()) {
        CommonGradeSelect.Current = data.CommonAccuracyGrade;
      }
      KinematicGradeSelect.IsVisible = data.DifferentAccuracyGrade && !globoid;
      using (KinematicGradeSelect.SuppressEvents()) {
        KinematicGradeSelect.Current = data.KinematicNormGrade;
      }
      SmoothnessWormGradeSelect.IsVisible = data.DifferentAccuracyGrade && !globoid;
      using (SmoothnessWormGradeSelect.SuppressEvents()) {
        SmoothnessWormGradeSelect.Current = data.SmoothNormWormGrade;
      }
      SmoothnessWheelGradeSelect.IsVisible = data.DifferentAccuracyGrade && !globoid;
      using (SmoothnessWheelGradeSelect.SuppressEvents()) {
        SmoothnessWheelGradeSelect.Current = data.SmoothNormWheelGrade;
        SmoothnessWheelGradeSelect.LockState = data.SmoothSameAsWorm ? CheckState.Checked : CheckState.Unchecked;
      }
      ContactGradeSelect.IsVisible = data.DifferentAccuracyGrade && !globoid;
      using (ContactGradeSelect.SuppressEvents()) {
        ContactGradeSelect.Current = data.ContactNormGrade;
      }

      // Both selector sets are loaded with the same data values; only the visible set depends on
      // the worm type. The & operator here gives the same result as && on these two bools.
      CommonGradeSelectGloboid.IsVisible = !data.DifferentAccuracyGrade & globoid;
      using (CommonGradeSelectGloboid.SuppressEvents()) {
        CommonGradeSelectGloboid.Current = data.CommonAccuracyGrade;
      }
      KinematicGradeSelectGloboid.IsVisible = data.DifferentAccuracyGrade & globoid;
      using (KinematicGradeSelectGloboid.SuppressEvents()) {
        KinematicGradeSelectGloboid.Current = data.KinematicNormGrade;
      }
      SmoothnessWormGradeSelectGloboid.IsVisible = data.DifferentAccuracyGrade & globoid;
      using (SmoothnessWormGradeSelectGloboid.SuppressEvents()) {
        SmoothnessWormGradeSelectGloboid.Current = data.SmoothNormWormGrade;
      }
      SmoothnessWheelGradeSelectGloboid.IsVisible = data.DifferentAccuracyGrade & globoid;
      using (SmoothnessWheelGradeSelectGloboid.SuppressEvents()) {
        SmoothnessWheelGradeSelectGloboid.Current = data.SmoothNormWheelGrade;
        SmoothnessWheelGradeSelectGloboid.LockState = data.SmoothSameAsWorm ? CheckState.Checked : CheckState.Unchecked;
      }
      ContactGradeSelectGloboid.IsVisible = data.DifferentAccuracyGrade & globoid;
      using (ContactGradeSelectGloboid.SuppressEvents()) {
        ContactGradeSelectGloboid.Current = data.ContactNormGrade;
      }

      // Enabled state depends only on ToleranceCalcType: Nominal enables all sixteen controls, any
      // other type disables them all. Visibility set above is unaffected.
      if (nominal) {
        CouplingAccuracySelect.IsEnabled = true;
        BacklashAccuracyGostSelect.IsEnabled = true;
        DifferentGradeToggle.IsEnabled = true;
        FilterRangeToggle.IsEnabled = true;
        CommonGradeSelect.IsEnabled = true;
        KinematicGradeSelect.IsEnabled = true;
        SmoothnessWormGradeSelect.IsEnabled = true;
        SmoothnessWheelGradeSelect.IsEnabled = true;
        ContactGradeSelect.IsEnabled = true;
        ParamsButton.IsEnabled = true;
        BacklashNormsButton.IsEnabled = true;
        CommonGradeSelectGloboid.IsEnabled = true;
        KinematicGradeSelectGloboid.IsEnabled = true;
        SmoothnessWormGradeSelectGloboid.IsEnabled = true;
        SmoothnessWheelGradeSelectGloboid.IsEnabled = true;
        ContactGradeSelectGloboid.IsEnabled = true;
      }
      else {
        CouplingAccuracySelect.IsEnabled = false;
        BacklashAccuracyGostSelect.IsEnabled = false;
        DifferentGradeToggle.IsEnabled = false;
        FilterRangeToggle.IsEnabled = false;
        CommonGradeSelect.IsEnabled = false;
        KinematicGradeSelect.IsEnabled = false;
        SmoothnessWormGradeSelect.IsEnabled = false;
        SmoothnessWheelGradeSelect.IsEnabled = false;
        ContactGradeSelect.IsEnabled = false;
        ParamsButton.IsEnabled = false;
        BacklashNormsButton.IsEnabled = false;
        CommonGradeSelectGloboid.IsEnabled = false;
        KinematicGradeSelectGloboid.IsEnabled = false;
        SmoothnessWormGradeSelectGloboid.IsEnabled = false;
        SmoothnessWheelGradeSelectGloboid.IsEnabled = false;
        ContactGradeSelectGloboid.IsEnabled = false;
      }

      // Read back from the toggles just loaded from data, so these match DifferentAccuracyGrade
      // and NormFilterRange.
      bool filterRange = FilterRangeToggle.IsChecked ?? false;
      bool differentAccuracyGrade = DifferentGradeToggle.IsChecked ?? false;
      // Computed grades and range limits for the current geometry drive the backlash default and
      // the item filtering below.
      AccuracyNumbersGost grades = handler.ComputedWormData.WormGearData.AccuracyGradesGost;
      // While the backlash lock is Checked (not user-chosen), the selection is replaced by the
      // computed backlash accuracy on every load.
      if (BacklashAccuracyGostSelect.LockState == CheckState.Checked) {
        using (BacklashAccuracyGostSelect.SuppressEvents()) {
          BacklashAccuracyGostSelect.SelectedEnum = grades.BacklashAccuracy;
        }
      }
      // Items are reset to all enabled before filtering, so limits from an earlier load do not
      // persist. Common and Kinematic selectors are never filtered.
      if (differentAccuracyGrade) {
        SmoothnessWormGradeSelect.SetEnabledAllItems();
        SmoothnessWheelGradeSelect.SetEnabledAllItems();
        ContactGradeSelect.SetEnabledAllItems();

        SmoothnessWormGradeSelectGloboid.SetEnabledAllItems();
        SmoothnessWheelGradeSelectGloboid.SetEnabledAllItems();
        ContactGradeSelectGloboid.SetEnabledAllItems();
        // Range filtering applies only when both DifferentAccuracyGrade and NormFilterRange are
        // set, and only to the selector set of the current worm type.
        if (filterRange) {
          if (!globoid) {
            // Limit data is built from the selector's item count (12 here), the general norm
            // limits and the pinion's current limits. SetEnabledItems applies it to the items, and
            // SetSelectValueInRange then adjusts the selection.
            var smoothWormGradeRangeData = new AccuracySelectContorolDisableLimit(SmoothnessWormGradeSelect.Items.Count, grades.SmoothRangeLimits.GeneralNormLimits, grades.SmoothRangeLimits.CurrentLimitsPinion);
            SmoothnessWormGradeSelect.SetEnabledItems(smoothWormGradeRangeData);
            SmoothnessWormGradeSelect.SetSelectValueInRange(smoothWormGradeRangeData);

            // Wheel smoothness uses the wheel's current limits instead of the pinion's, with the
            // same general norm limits.
            var smoothWheelGradeRangeData = new AccuracySelectContorolDisableLimit(SmoothnessWheelGradeSelect.Items.Count, grades.SmoothRangeLimits.GeneralNormLimits, grades.SmoothRangeLimits.CurrentLimitsWheel);
            SmoothnessWheelGradeSelect.SetEnabledItems(smoothWheelGradeRangeData);
            SmoothnessWheelGradeSelect.SetSelectValueInRange(smoothWheelGradeRangeData);

            // Contact grade uses the contact limits for the whole gearing. Unlike the smoothness
            // selectors, its in-range selection runs inside a SuppressEvents scope.
            var contactGradeRangeData = new AccuracySelectContorolDisableLimit(ContactGradeSelect.Items.Count, grades.ContactRangeLimits.GeneralNormLimits, grades.ContactRangeLimits.CurrentLimitsGearing);
            ContactGradeSelect.SetEnabledItems(contactGradeRangeData);
            using (ContactGradeSelect.SuppressEvents()) {
              ContactGradeSelect.SetSelectValueInRange(contactGradeRangeData);
            }
          }
          else {
            // Same three-step filtering for the globoid set; the limit data is built from the
            // globoid selectors' item count, which is 4.
            var smoothWormGradeRangeData = new AccuracySelectContorolDisableLimit(SmoothnessWormGradeSelectGloboid.Items.Count, grades.SmoothRangeLimits.GeneralNormLimits, grades.SmoothRangeLimits.CurrentLimitsPinion);
            SmoothnessWormGradeSelectGloboid.SetEnabledItems(smoothWormGradeRangeData);
            SmoothnessWormGradeSelectGloboid.SetSelectValueInRange(smoothWormGradeRangeData);

            var smoothWheelGradeRangeData = new AccuracySelectContorolDisableLimit(SmoothnessWheelGradeSelectGloboid.Items.Count, grades.SmoothRangeLimits.GeneralNormLimits, grades.SmoothRangeLimits.CurrentLimitsWheel);
            SmoothnessWheelGradeSelectGloboid.SetEnabledItems(smoothWheelGradeRangeData);
            SmoothnessWheelGradeSelectGloboid.SetSelectValueInRange(smoothWheelGradeRangeData);

            var contactGradeRangeData = new AccuracySelectContorolDisableLimit(ContactGradeSelectGloboid.Items.Count, grades.ContactRangeLimits.GeneralNormLimits, grades.ContactRangeLimits.CurrentLimitsGearing);
            ContactGradeSelectGloboid.SetEnabledItems(contactGradeRangeData);
            using (ContactGradeSelectGloboid.SuppressEvents()) {
              ContactGradeSelectGloboid.SetSelectValueInRange(contactGradeRangeData);
            }

          }
        }
      }
      // Coupling items are reset on every load, regardless of the toggles.
      CouplingAccuracySelect.SetEnabledAllItems();
      if (globoid) {
        // For a globoid worm the H coupling type is disabled after the reset.
        CouplingAccuracySelect.SetEnumItemEnabled(CouplingAccuracyTypeGost3675.H, false);
      }

      // Coupling filtering depends only on NormFilterRange, not on DifferentAccuracyGrade, and
      // runs after the globoid H item is disabled.
      if (filterRange) {
        var couplingGradeRangeData = new AccuracySelectContorolDisableLimit(CouplingAccuracySelect.Items.Count, grades.CouplingRangeLimits.GeneralNormLimits, grades.CouplingRangeLimits.CurrentLimitsGearing);
        CouplingAccuracySelect.SetEnabledItems(couplingGradeRangeData);
        CouplingAccuracySelect.SetSelectValueInRange(couplingGradeRangeData);
      }
    }
  }
}
