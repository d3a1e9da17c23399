/*
 * Adds the GOST 1643-81 specific inputs to the shared GOST accuracy panel: pairing type,
 * center-distance accuracy class, backlash accuracy type, and a backlash-norms button. Loading,
 * saving and intermediate refresh act only when the selected standard is Gost1643_81, and in that
 * case the base class runs first. The base syncs the common grade controls, and this class then
 * syncs its three selects with the Gost parameter block. On intermediate refresh, computed classes
 * go into unlocked selects. When the filter toggle is on, pairing-type items are also restricted
 * by the computed coupling limits.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    /// <summary>Контрол расчета точности ГОСТ 1643-81.</summary>
    internal class Gost1643AccuracyAnalysisControls : GostAccuracyAnalysisControlsBase
    {
        #region Properties

        /// <summary>Вид сопряжения передачи.</summary>
        public GostPairingTypeSelectControl PairingTypeSelectControl { get; private set; }

        /// <summary>Класс точности межосевого расстояния.</summary>
        public GostCenterDistanceAccuracySelectControl GostCenterDistanceAccuracy { get; private set; }

        /// <summary>Вид сопряжения в части бокового зазора.</summary>
        public Gost1643BacklashAccuracySelectControl BacklashAccuracyTypeGost1643 { get; private set; }

        /// <summary>
        /// Enabled only while the shared tolerance range select is Nominal, as set in
        /// UpdateAvailability.
        /// </summary>
        public ButtonControl ViewBacklashNorms { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// The tolerance range select and edit mode are handed to the base, which keeps them in
        /// protected fields. The base constructor runs first, so its controls are added before the
        /// three selects below.
        /// </summary>
        public Gost1643AccuracyAnalysisControls(IControlsData controlsData, ToleranceRangeTypeSelectControl toleranceRangeType, IGearEditMode gearEditMode)
            : base(controlsData, toleranceRangeType, gearEditMode)
        {
            // The pairing select is added with false and the other two with true. The latter two
            // are the selects whose LockState this class reads, writes and checks before
            // overwriting.
            PairingTypeSelectControl = AddSelect(new GostPairingTypeSelectControl(), false);
            GostCenterDistanceAccuracy = AddSelect(new GostCenterDistanceAccuracySelectControl(), true);
            BacklashAccuracyTypeGost1643 = AddSelect(new Gost1643BacklashAccuracySelectControl(), true);

            ViewBacklashNorms = new ButtonControl { Text = Properties.Resources.IDS_AccuracyParameters_Gost_ViewBacklashNorms };
            GridControl grid = Add(TFlexUtils.GetCompactHorizontalGridControl(new BaseControl[] { ViewBacklashNorms }));
            grid.HorizontalAlignment = HorizontalAlignment.Left;
        }
        #endregion

        #region Overrides of GostAccuracyAnalysisControlsBase

        /// <summary>
        /// For any other standard nothing is loaded, not even the base part, so another controls
        /// class must handle that standard.
        /// </summary>
        internal override void LoadData(DialogData data)
        {
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
            {
                base.LoadData(data);

                // Values are assigned while the using blocks are open, so that setting them from
                // data does not raise the selects' events.
                using (PairingTypeSelectControl.SuppressEvents())
                using (GostCenterDistanceAccuracy.SuppressEvents())
                using (BacklashAccuracyTypeGost1643.SuppressEvents())
                {
                    var parameters = data.AccuracyAnalysisParameters.Gost;
                    PairingTypeSelectControl.SelectedEnum = parameters.PairingsType;
                    GostCenterDistanceAccuracy.SelectedEnum = parameters.CenterDistanceAccuracyClass;
                    // Lock state mirrors the Custom flag, and LoadFromIntermediate overwrites only
                    // unlocked selects with computed values.
                    GostCenterDistanceAccuracy.LockState = parameters.CustomCenterDistanceAccuracyClass
                        ? CheckState.Locked
                        : CheckState.Unlocked;
                    BacklashAccuracyTypeGost1643.SelectedEnum = parameters.BacklashAccuracyTypeGost1643;
                    BacklashAccuracyTypeGost1643.LockState = parameters.CustomBacklashAccuracyTypeGost1643
                        ? CheckState.Locked
                        : CheckState.Unlocked;
                }
            }
        }

        /// <summary>
        /// Inverse of LoadData under the same standard guard: each lock state is written back to
        /// its Custom flag, so a save and reload round trip keeps the user's choices.
        /// </summary>
        internal override void LoadDataFromControls(DialogData data)
        {
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
            {
                base.LoadDataFromControls(data);

                var parameters = data.AccuracyAnalysisParameters.Gost;
                parameters.PairingsType = PairingTypeSelectControl.SelectedEnum;
                parameters.CenterDistanceAccuracyClass = GostCenterDistanceAccuracy.SelectedEnum;
                parameters.CustomCenterDistanceAccuracyClass =
                    GostCenterDistanceAccuracy.LockState == CheckState.Locked;
                parameters.BacklashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.SelectedEnum;
                parameters.CustomBacklashAccuracyTypeGost1643 =
                    BacklashAccuracyTypeGost1643.LockState == CheckState.Locked;
            }
        }

        /// <summary>
        /// Not guarded by standard. The center-distance select is hidden unless the edit mode
        /// reports a full gear.
        /// </summary>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
            bool isFullGear = _gearEditMode.IsFullGear();

            GostCenterDistanceAccuracy.IsVisible = isFullGear;
            ViewBacklashNorms.IsEnabled = _toleranceRangeType.SelectedEnum == ToleranceRangeType.Nominal;
        }

        internal override void LoadFromIntermediate(GearData gearData, DialogData data)
        {
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
            {
                base.LoadFromIntermediate(gearData, data);

                // A null gearData gives a null gostResult, so the class updates below are skipped.
                var gostResult = gearData?.AccuracyAnalysisResults.Gost;
                if (gostResult != null)
                {
                    // A locked select keeps the user's value. Only unlocked selects take the class
                    // computed for the current geometry.
                    if (GostCenterDistanceAccuracy.LockState == CheckState.Unlocked)
                        using (GostCenterDistanceAccuracy.SuppressEvents())
                            GostCenterDistanceAccuracy.SelectedEnum = gostResult.CenterDistanceAccuracyClassGost1643;
                    if (BacklashAccuracyTypeGost1643.LockState == CheckState.Unlocked)
                        using (BacklashAccuracyTypeGost1643.SuppressEvents())
                            BacklashAccuracyTypeGost1643.SelectedEnum = gostResult.BacklashAccuracyTypeGost1643;
                }

                // All pairing items are re-enabled first, clearing any earlier restriction. A new
                // limit is applied only when filtering is on and a result exists; it is built from
                // the item count, the general norm limits and the current gearing limits.
                bool filtered = FilterRangeToggle.IsChecked.GetValueOrDefault();
                PairingTypeSelectControl.SetEnabledAllItems();
                if (filtered && gostResult != null)
                {
                    AccuracySelectContorolDisableLimit limit = new(PairingTypeSelectControl.Items.Count,
                        gostResult.StandardAccuracyNumbers.CouplingRangeLimits.GeneralNormLimits,
                        gostResult.StandardAccuracyNumbers.CouplingRangeLimits.CurrentLimitsGearing);

                    PairingTypeSelectControl.SetEnabledItems(limit);
                    PairingTypeSelectControl.SetSelectValueInRange(limit);
                }
            }
        }
        #endregion
    }
}
