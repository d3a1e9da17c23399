/*
 * Base panel for GOST accuracy input. It holds a toggle for separate grades, a toggle for
 * norm-range filtering, and a common grade select. It also holds per-criterion selects for
 * kinematics and smooth operation, each with a second gear-side select, plus a contact select and
 * a results button. LoadData and LoadDataFromControls map these controls onto either the Gost
 * block with GostAccuracyGrade or the RackGost block with RackGostAccuracyGrade, depending on
 * whether the standard is Gost10242. UpdateAvailability chooses which selects are shown from the
 * separate-grade toggle and the full-gear flag. LoadFromIntermediate fills unlocked gear-side
 * selects with computed grades and enables or disables grade items according to the filter toggle
 * and the computed limits.
 */
using System.Linq;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    /// <summary>Базовый класс для контролов расчета точности ГОСТ.</summary>
    internal class GostAccuracyAnalysisControlsBase : BaseControls
    {
        #region Fields

        /// <summary>
        /// Supplied from outside and only read. Its Nominal value enables the view buttons here and
        /// in derived classes.
        /// </summary>
        protected readonly ToleranceRangeTypeSelectControl _toleranceRangeType;
        /// <summary>
        /// IsFullGear decides whether the gear-side and contact selects can be shown.
        /// </summary>
        protected readonly IGearEditMode _gearEditMode;
        #endregion

        #region Properties

        /// <summary>Принимать разные степени точности для кинематики и плавности работы колес.</summary>
        public ToggleControl SeparateGradeToggle { get; private set; }

        /// <summary>Попадание коэффициента в норму.</summary>
        public ToggleControl FilterRangeToggle { get; private set; }

        /// <summary>Выбор ст. точности зацепления передачи.</summary>
        public AccuracyPrecisionSelectControl AccuracyGradeSelectControl { get; private set; }

        /// <summary>Кинематическую точность.</summary>
        public AccuracyPrecisionSelectControl KinematicsPrecisionSelectControl { get; private set; }

        /// <summary>Кинематическую точность колеса или рейки.</summary>
        public AccuracyPrecisionSelectControl KinematicsPrecisionSelectControlGear { get; private set; }

        /// <summary>Плавность работы передачи.</summary>
        public AccuracyPrecisionSelectControl SmoothOperationPrecisionSelectControl { get; private set; }

        /// <summary>Плавность работы колеса или рейки.</summary>
        public AccuracyPrecisionSelectControl SmoothOperationPrecisionSelectControlGear { get; private set; }

        /// <summary>Контактную точность.</summary>
        public AccuracyPrecisionSelectControl ContactPrecisionSelectControl { get; private set; }

        /// <summary>
        /// Enabled only while the tolerance range select is Nominal.
        /// </summary>
        public ButtonControl ViewResults { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Every precision select is built by NewPrecisionSelect over the same standard grade
        /// source. The two gear-side selects additionally show a lock tool.
        /// </summary>
        public GostAccuracyAnalysisControlsBase(IControlsData controlsData, ToleranceRangeTypeSelectControl toleranceRangeType,IGearEditMode gearEditMode)
            : base(controlsData)
        {
            _toleranceRangeType = toleranceRangeType;
            _gearEditMode = gearEditMode;

            SeparateGradeToggle = AddToggle(new ToggleControl { Text = Properties.Resources.IDS_AccuracyAnalysis_MultipleGradeInput });
            FilterRangeToggle = AddToggle(new ToggleControl { Text = Properties.Resources.IDS_AccuracyAnalysis_FilterRange });

            // Выбор требуемой степени точности для каждого критерия

            AccuracyGradeSelectControl = AddSelect(NewPrecisionSelect(Properties.Resources.IDS_AccuracyGrade), false);
            KinematicsPrecisionSelectControl = AddSelect(NewPrecisionSelect(Properties.Resources.IDS_AccuracyAnalysis_Kinematic), false);
            KinematicsPrecisionSelectControlGear = AddSelect(NewPrecisionSelect(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_Gear), false);
            // The lock state of this gear-side select stands for the GearUser or RackUser flag.
            // When Locked, the stored value is kept. When Unlocked, the select follows the pinion
            // grade on load and the computed grade on intermediate refresh.
            KinematicsPrecisionSelectControlGear.LockMode = ToolVisibility.Visible;
            KinematicsPrecisionSelectControlGear.LockBehavior = ControlLockBehavior.InvertState;

            SmoothOperationPrecisionSelectControl = AddSelect(NewPrecisionSelect(Properties.Resources.IDS_AccuracyAnalysis_SmoothOperation), false);
            SmoothOperationPrecisionSelectControlGear = AddSelect(NewPrecisionSelect(Properties.Resources.IDS_AccuracyAnalysis_SmoothOperation_Gear), false);
            SmoothOperationPrecisionSelectControlGear.LockMode = ToolVisibility.Visible;
            SmoothOperationPrecisionSelectControlGear.LockBehavior = ControlLockBehavior.InvertState;

            ContactPrecisionSelectControl = AddSelect(NewPrecisionSelect(Properties.Resources.IDS_AccuracyAnalysis_Contact), false);

            ViewResults = new ButtonControl { Text = Properties.Resources.IDS_AccuracyParameters_Gost_ViewPrecision };
            GridControl grid = Add(TFlexUtils.GetCompactHorizontalGridControl(new BaseControl[] { ViewResults }));
            grid.HorizontalAlignment = HorizontalAlignment.Left;
        }

        /// <summary>
        /// Each select takes its items from
        /// StandardValuesLoader.Instance.GostAccuracyGradePrecision and only sets its label.
        /// </summary>
        static AccuracyPrecisionSelectControl NewPrecisionSelect(string label)
            => new AccuracyPrecisionSelectControl(StandardValuesLoader.Instance.GostAccuracyGradePrecision)
            {
                Label = label,
            };
        #endregion

        #region Overrides of BaseControlData

        /// <summary>
        /// Unlike the derived class, this method is not guarded by standard. Any standard other
        /// than Gost10242 reads the Gost block, and Gost10242 reads the RackGost block. All eight
        /// controls are set while their events are suppressed.
        /// </summary>
        internal override void LoadData(DialogData data)
        {
            base.LoadData(data);
            using (AccuracyGradeSelectControl.SuppressEvents())
            using (SeparateGradeToggle.SuppressEvents())
            using (FilterRangeToggle.SuppressEvents())
            using (KinematicsPrecisionSelectControl.SuppressEvents())
            using (KinematicsPrecisionSelectControlGear.SuppressEvents())
            using (SmoothOperationPrecisionSelectControl.SuppressEvents())
            using (SmoothOperationPrecisionSelectControlGear.SuppressEvents())
            using (ContactPrecisionSelectControl.SuppressEvents())
            {
                if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost10242)   //если не выбран стандарт для рейки то используем это
                {
                    AccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.GostAccuracyGrade;

                    var gostParams = data.AccuracyAnalysisParameters.Gost;
                    SeparateGradeToggle.IsChecked = gostParams.DifferentAccuracyGrade;
                    FilterRangeToggle.IsChecked = gostParams.NormFilterRange;

                    KinematicsPrecisionSelectControl.Current = gostParams.KinematicsAccuracyGrade;
                    KinematicsPrecisionSelectControlGear.LockState = gostParams.KinematicsAccuracyGradeGearUser
                        ? CheckState.Locked
                        : CheckState.Unlocked;
                    // If the gear value is not user-set, the gear select mirrors the pinion grade.
                    // For example, with KinematicsAccuracyGrade 7, GearUser false and a stored
                    // gear grade 5, the select shows 7 and the stored 5 is ignored.
                    if (gostParams.KinematicsAccuracyGradeGearUser)
                        KinematicsPrecisionSelectControlGear.Current = gostParams.KinematicsAccuracyGradeGear;
                    else
                        KinematicsPrecisionSelectControlGear.Current = gostParams.KinematicsAccuracyGrade;

                    SmoothOperationPrecisionSelectControl.Current = gostParams.SmoothOperationAccuracyGrade;
                    SmoothOperationPrecisionSelectControlGear.LockState = gostParams.SmoothOperationAccuracyGradeGearUser
                        ? CheckState.Locked
                        : CheckState.Unlocked;
                    if (gostParams.SmoothOperationAccuracyGradeGearUser)
                        SmoothOperationPrecisionSelectControlGear.Current = gostParams.SmoothOperationAccuracyGradeGear;
                    else
                        SmoothOperationPrecisionSelectControlGear.Current = gostParams.SmoothOperationAccuracyGrade;

                    ContactPrecisionSelectControl.Current = gostParams.ContactAccuracyGrade;

                }
                else
                {
                    // Rack branch: the Pinion fields feed the main selects and the Rack fields
                    // feed the gear-side selects, with the same lock and mirroring rules as the
                    // Gost branch.
                    AccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.RackGostAccuracyGrade;

                    var parametersGost = data.AccuracyAnalysisParameters.RackGost;
                    SeparateGradeToggle.IsChecked = parametersGost.DifferentAccuracyGrade;
                    FilterRangeToggle.IsChecked = parametersGost.NormFilterRange;

                    KinematicsPrecisionSelectControl.Current = parametersGost.KinematicsAccuracyGradePinion;
                    KinematicsPrecisionSelectControlGear.LockState = parametersGost.KinematicsAccuracyGradeRackUser
                        ? CheckState.Locked
                        : CheckState.Unlocked;
                    if (parametersGost.KinematicsAccuracyGradeRackUser)
                        KinematicsPrecisionSelectControlGear.Current = parametersGost.KinematicsAccuracyGradeRack;
                    else
                        KinematicsPrecisionSelectControlGear.Current = parametersGost.KinematicsAccuracyGradePinion;

                    SmoothOperationPrecisionSelectControl.Current = parametersGost.SmoothOperationAccuracyGradePinion;
                    SmoothOperationPrecisionSelectControlGear.LockState =
                        parametersGost.SmoothOperationAccuracyGradeRackUser
                            ? CheckState.Locked
                            : CheckState.Unlocked;
                    if (parametersGost.SmoothOperationAccuracyGradeRackUser)
                        SmoothOperationPrecisionSelectControlGear.Current =
                            parametersGost.SmoothOperationAccuracyGradeRack;
                    else
                        SmoothOperationPrecisionSelectControlGear.Current =
                            parametersGost.SmoothOperationAccuracyGradePinion;

                    ContactPrecisionSelectControl.Current = parametersGost.ContactAccuracyGrade;
                }
            }
        }

        /// <summary>
        /// Writes back to the same block that LoadData read. A select with no current value is
        /// saved as 6. Gear-side values are saved whether or not they are locked, and the User flag
        /// records the lock, so the next LoadData knows whether to restore that value or mirror the
        /// pinion grade.
        /// </summary>
        internal override void LoadDataFromControls(DialogData data)
        {
            base.LoadDataFromControls(data);

            if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost10242)
            {
                data.AccuracyAnalysisParameters.GostAccuracyGrade = AccuracyGradeSelectControl.Current ?? 6;

                var gost = data.AccuracyAnalysisParameters.Gost;
                gost.DifferentAccuracyGrade = SeparateGradeToggle.IsChecked.GetValueOrDefault();
                gost.NormFilterRange = FilterRangeToggle.IsChecked.GetValueOrDefault();

                gost.KinematicsAccuracyGrade = KinematicsPrecisionSelectControl.Current ?? 6;
                gost.KinematicsAccuracyGradeGear = KinematicsPrecisionSelectControlGear.Current ?? 6;
                gost.KinematicsAccuracyGradeGearUser =
                    KinematicsPrecisionSelectControlGear.LockState == CheckState.Locked;

                gost.SmoothOperationAccuracyGrade = SmoothOperationPrecisionSelectControl.Current ?? 6;
                gost.SmoothOperationAccuracyGradeGear = SmoothOperationPrecisionSelectControlGear.Current ?? 6;
                gost.SmoothOperationAccuracyGradeGearUser =
                    SmoothOperationPrecisionSelectControlGear.LockState == CheckState.Locked;

                gost.ContactAccuracyGrade = ContactPrecisionSelectControl.Current ?? 6;
            }
            else
            {
                // Same mapping as the Gost branch: main selects to the Pinion fields, gear-side
                // selects to the Rack fields.
                data.AccuracyAnalysisParameters.RackGostAccuracyGrade = AccuracyGradeSelectControl.Current ?? 6;

                var gostRack = data.AccuracyAnalysisParameters.RackGost;
                gostRack.DifferentAccuracyGrade = SeparateGradeToggle.IsChecked.GetValueOrDefault();
                gostRack.NormFilterRange = FilterRangeToggle.IsChecked.GetValueOrDefault();

                gostRack.KinematicsAccuracyGradePinion = KinematicsPrecisionSelectControl.Current ?? 6;
                gostRack.KinematicsAccuracyGradeRack = KinematicsPrecisionSelectControlGear.Current ?? 6;
                gostRack.KinematicsAccuracyGradeRackUser =
                    KinematicsPrecisionSelectControlGear.LockState == CheckState.Locked;

                gostRack.SmoothOperationAccuracyGradePinion = SmoothOperationPrecisionSelectControl.Current ?? 6;
                gostRack.SmoothOperationAccuracyGradeRack = SmoothOperationPrecisionSelectControlGear.Current ?? 6;
                gostRack.SmoothOperationAccuracyGradeRackUser =
                    SmoothOperationPrecisionSelectControlGear.LockState == CheckState.Locked;

                gostRack.ContactAccuracyGrade = ContactPrecisionSelectControl.Current ?? 6;
            }
        }

        /// <summary>
        /// The common select and the per-criterion selects are mutually exclusive. For example,
        /// with separate grades on and no full gear, only the kinematics and smooth-operation
        /// pinion selects are visible. With full gear, the gear-side and contact selects appear as
        /// well.
        /// </summary>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
            bool isFullGear = _gearEditMode.IsFullGear();

            bool separatedGrade = SeparateGradeToggle.IsChecked.GetValueOrDefault();
            AccuracyGradeSelectControl.IsVisible = !separatedGrade;
            KinematicsPrecisionSelectControl.IsVisible = separatedGrade;
            KinematicsPrecisionSelectControlGear.IsVisible = isFullGear && separatedGrade;
            SmoothOperationPrecisionSelectControl.IsVisible = separatedGrade;
            SmoothOperationPrecisionSelectControlGear.IsVisible = isFullGear && separatedGrade;
            ContactPrecisionSelectControl.IsVisible = isFullGear && separatedGrade;

            ViewResults.IsEnabled = _toleranceRangeType.SelectedEnum == ToleranceRangeType.Nominal;
        }

        /// <summary>
        /// After the base, a null gearData ends the refresh. The grades start at 0 and the limits
        /// at fresh instances, so when there is no result for the chosen standard, the gear-side
        /// selects are left unchanged by the greater-than-zero checks below.
        /// </summary>
        internal override void LoadFromIntermediate(GearData gearData, DialogData data)
        {
            base.LoadFromIntermediate(gearData, data);

            if (gearData is null)
                return;

            int accuracyGradeKinematics = 0;
            int accuracyGradeSmoothOperation = 0;

            AccuracyRangeLimits smoothLimitsPinion = new();
            AccuracyRangeLimits smoothLimitsWheel = new();
            AccuracyRangeLimits contactLimitsPinion = new();
            AccuracyRangeLimits normLimits = new();

            // Only one of the two result blocks is used: Gost for any standard other than
            // Gost10242, RackGost for Gost10242.
            if (data.AccuracyAnalysisParameters.Standard != PrecisionAnalysisStandard.Gost10242 && gearData.AccuracyAnalysisResults.Gost != null)
            {
                var gostResult = gearData.AccuracyAnalysisResults.Gost;
                var number = gostResult.StandardAccuracyNumbers;
                accuracyGradeKinematics = number.AccuracyGradeKinematics;
                accuracyGradeSmoothOperation = number.AccuracyGradeSmoothOperation;

                smoothLimitsPinion = number.SmoothRangeLimits.CurrentLimitsPinion;
                smoothLimitsWheel = number.SmoothRangeLimits.CurrentLimitsWheel;
                contactLimitsPinion = number.ContactRangeLimits.CurrentLimitsGearing;
                normLimits = number.SmoothRangeLimits.GeneralNormLimits;   // пределы контактного коэффициента для номинальных значений, те TempData.NormCheck. Они фиксированные
            }

            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242 && gearData.AccuracyAnalysisResults.RackGost != null)
            {
                var rackGostResult = gearData.AccuracyAnalysisResults.RackGost;
                var rackNumber = rackGostResult.StandardAccuracyNumbersRack;
                accuracyGradeKinematics = rackNumber.AccuracyGradeKinematicsPinion;
                accuracyGradeSmoothOperation = rackNumber.AccuracyGradeSmoothOperationPinion;

                smoothLimitsPinion = rackNumber.SmoothRangeLimits.CurrentLimitsPinion;
                smoothLimitsWheel = rackNumber.SmoothRangeLimits.CurrentLimitsWheel;
                contactLimitsPinion = rackNumber.ContactRangeLimits.CurrentLimitsGearing;
                normLimits = rackNumber.SmoothRangeLimits.GeneralNormLimits;   // пределы контактного коэффициента для номинальных значений, те TempData.NormCheck. Они фиксированные
            }

            //Устанавливаем степень точности рассчитанную для шестерни в случае, если колесо или рейка не пользователь
            if (KinematicsPrecisionSelectControlGear.LockState == CheckState.Unlocked && accuracyGradeKinematics > 0)
                using (KinematicsPrecisionSelectControlGear.SuppressEvents())
                    KinematicsPrecisionSelectControlGear.Current = accuracyGradeKinematics;

            // Same rule for smooth operation: a locked gear-side select keeps the user's grade,
            // and a computed grade of 0 leaves the select untouched.
            if (SmoothOperationPrecisionSelectControlGear.LockState == CheckState.Unlocked && accuracyGradeSmoothOperation > 0)
                using (SmoothOperationPrecisionSelectControlGear.SuppressEvents())
                    SmoothOperationPrecisionSelectControlGear.Current = accuracyGradeSmoothOperation;

            // Both toggles are read from the controls, not from data, so the current on-screen
            // state drives the filtering.
            bool filtered = FilterRangeToggle.IsChecked.GetValueOrDefault();
            bool separated = SeparateGradeToggle.IsChecked.GetValueOrDefault();

            // Доступность точностей номинального набора точностей
            AccuracyGradeSelectControl.Items.ElementAt(AccuracyGradeSelectControl.Items.Count - 1).IsEnabled = true;
            // Together with the preceding statement, this re-enables the last two items of the
            // common select and the last item of both kinematics selects on every refresh. That
            // undoes the restriction below once its conditions no longer hold.
            AccuracyGradeSelectControl.Items.ElementAt(AccuracyGradeSelectControl.Items.Count - 2).IsEnabled = true;

            KinematicsPrecisionSelectControl.Items.ElementAt(KinematicsPrecisionSelectControl.Items.Count - 1).IsEnabled = true;
            KinematicsPrecisionSelectControlGear.Items.ElementAt(KinematicsPrecisionSelectControlGear.Items.Count - 1).IsEnabled = true;

            // This restriction applies only for Gost9178_81 with a module of 0.5 or less, and only
            // when filtering is on.
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81 && gearData.EstimatedParameters.Module <= 0.5)
            {
                // при норм приоритета блокировка столбца для точностей 3-4 
                if (filtered && !separated)
                {
                    AccuracyGradeSelectControl.Items.ElementAt(AccuracyGradeSelectControl.Items.Count - 1).IsEnabled = false;
                    AccuracyGradeSelectControl.Items.ElementAt(AccuracyGradeSelectControl.Items.Count - 2).IsEnabled = false;
                    // Example with 10 items: indices 8 and 9 are disabled, and a selection at 8 or
                    // 9 moves to 7. From index 9 that is a move of two places.
                    if (AccuracyGradeSelectControl.SelectedIndex >= AccuracyGradeSelectControl.Items.Count - 2)
                    {
                        AccuracyGradeSelectControl.SelectedIndex = AccuracyGradeSelectControl.Items.Count - 3;   // если выбрана (!!неблокир) 3 или 4 то смещаем на 1
                    }
                }
                else
                {
                    // With separate grades, only the last item of the two kinematics selects is
                    // disabled; the common select is hidden in that mode. For example, with 10
                    // items, a selection at index 9 moves to 8.
                    if (filtered && separated)
                    {
                        KinematicsPrecisionSelectControl.Items.ElementAt(KinematicsPrecisionSelectControl.Items.Count - 1).IsEnabled = false;
                        if (KinematicsPrecisionSelectControl.SelectedIndex >= KinematicsPrecisionSelectControl.Items.Count - 1)
                        {
                            KinematicsPrecisionSelectControl.SelectedIndex = KinematicsPrecisionSelectControl.Items.Count - 2;   // если выбрана (!!неблокир) 3 или 4 то смещаем на 1
                        }

                        KinematicsPrecisionSelectControlGear.Items.ElementAt(
                            KinematicsPrecisionSelectControlGear.Items.Count - 1).IsEnabled = false;
                        if (KinematicsPrecisionSelectControlGear.SelectedIndex >=
                            KinematicsPrecisionSelectControlGear.Items.Count - 1)
                        {
                            KinematicsPrecisionSelectControlGear.SelectedIndex =
                                KinematicsPrecisionSelectControlGear.Items.Count - 2; // если выбрана 3 или 4 то смещаем на 1
                        }
                    }
                }
            }


            // All items are re-enabled first so an earlier filter is cleared. When filtering is
            // off, nothing is re-restricted.
            if (separated)
            {
                SmoothOperationPrecisionSelectControl.SetEnabledAllItems();
                SmoothOperationPrecisionSelectControlGear.SetEnabledAllItems();
                ContactPrecisionSelectControl.SetEnabledAllItems();

                if (filtered)
                {
                    //Блокировки ст для плавности только для шестерни
                    AccuracySelectContorolDisableLimit limit = new(SmoothOperationPrecisionSelectControl.Items.Count,
                        normLimits, smoothLimitsPinion);

                    // The pinion smooth-operation select is limited by the fixed norm limits
                    // together with the pinion's current limits. The selection is then adjusted to
                    // fit that limit.
                    SmoothOperationPrecisionSelectControl.SetEnabledItems(limit);
                    SmoothOperationPrecisionSelectControl.SetSelectValueInRange(limit);
                        
                    // The gear-side smooth-operation select uses the same norm limits, paired with
                    // the wheel's current limits.
                    AccuracySelectContorolDisableLimit limit2 =
                        new(SmoothOperationPrecisionSelectControlGear.Items.Count, normLimits, smoothLimitsWheel);

                    SmoothOperationPrecisionSelectControlGear.SetEnabledItems(limit2);
                    SmoothOperationPrecisionSelectControlGear.SetSelectValueInRange(limit2);

                    //Блокировки ст для контактной
                    AccuracySelectContorolDisableLimit limit3 =
                        new(ContactPrecisionSelectControl.Items.Count, normLimits, contactLimitsPinion);
                    // The contact select is limited by the current gearing contact limits. Only
                    // this selection adjustment runs with events suppressed.
                    ContactPrecisionSelectControl.SetEnabledItems(limit3);
                    using (ContactPrecisionSelectControl.SuppressEvents())
                        ContactPrecisionSelectControl.SetSelectValueInRange(limit3);
                }
            }
        }
        #endregion
    }
}
