/*
 * Edits the DIN accuracy-analysis settings of a gear dialog: selects for accuracy grades,
 * Abmassreiche, Toleranzereiche and Js, plus an optional group of numeric inputs behind the
 * Include3967Annex toggle. The constructor builds every control. LoadData copies DialogData into
 * the controls with their events suppressed, and LoadDataFromControls writes them back with fixed
 * fallbacks for empty selections. LoadFromIntermediate refreshes defaults and locked gear grades
 * from computed GearData. UpdateAvailability shows or hides controls from the edit mode and the
 * toggle. The Js list is not independent: its items are rebuilt from the current value of the
 * second accuracy-grade select each time RefillItems is called.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using static TFlex.Dialogs.HorizontalAlignment;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Owns the controls of this section, adds each one through the BaseControls helpers and
    /// overrides the four base hooks so the base part always runs before this section's own work.
    /// </summary>
    internal class DinAccuracyAnalysisControls : BaseControls
    {
        /// <summary>
        /// The tolerance-range select is supplied from outside and only read, in
        /// UpdateAvailability, to decide whether ViewResults is enabled.
        /// </summary>
        private ToleranceRangeTypeSelectControl _toleranceRangeType;

        public AccuracyPrecisionSelectControl AccuracyGradeSelectControl { get; private set; }
        /// <summary>
        /// For both gear-side grades, a Checked lock state means the value follows the matching
        /// first-column grade, and Unchecked means the user chose it; LoadData and
        /// LoadDataFromControls translate this to and from the *GearUser flags.
        /// </summary>
        public AccuracyPrecisionSelectControl AccuracyGradeSelectControlGear { get; private set; }
        /// <summary>
        /// Besides being stored as Din.AccuracyGrade, this control's current value decides which Js
        /// values are offered.
        /// </summary>
        public AccuracyPrecisionSelectControl SecondAccuracyGradeSelectControl { get; private set; }
        public AccuracyPrecisionSelectControl SecondAccuracyGradeSelectControlGear { get; private set; }
        public Din3967AbmassreicheSelect AbmassreicheSelectControl { get; private set; }
        public Din3967ToleranzereicheSelect ToleranzereicheSelectControl { get; private set; }
        public JsSelectControl JsSelectControl { get; private set; }

        /// <summary>
        /// Together with the full-gear check, this toggle decides whether the group from Separator
        /// through deltaJE is visible.
        /// </summary>
        public ToggleControl Include3967Annex { get; private set; }
        public SeparatorControl Separator { get; private set; }

        public NumericInputControl ParameterLgPinion { get; private set; }
        public NumericInputControl ParameterLgGear { get; private set; }
        public Din3964BearingsBaseSelect Din3964BearingsBaseSelect { get; private set; }
        public NumericInputControl TemperatureG { get; private set; }
        public NumericInputControl TemperatureR { get; private set; }
        public NumericInputControl AlfaG { get; private set; }
        public NumericInputControl AlfaR { get; private set; }
        public NumericInputControl RelWasseraufnahme { get; private set; }
        public NumericInputControl deltaJB { get; private set; }
        public NumericInputControl deltaJE { get; private set; }

        /// <summary>
        /// Queried only in UpdateAvailability; when it does not report a full gear, the second
        /// grades, Js, the annex toggle and the gear-side grades are all hidden.
        /// </summary>
        private readonly IGearEditMode _gearEditMode;

        /// <summary>
        /// Only created and laid out here; its enabled state is set in UpdateAvailability.
        /// </summary>
        public ButtonControl ViewResults { get; private set; }

        public DinAccuracyAnalysisControls(IControlsData controlsData,
                                           ToleranceRangeTypeSelectControl toleranceRangeType,
                                           IGearEditMode gearEditMode) : base(controlsData)
        {
            _toleranceRangeType = toleranceRangeType;
            _gearEditMode = gearEditMode;
            // All four grade selects are filled from the same DinAccuracyGradePrecision list, so
            // the same grade values are available for each.
            AccuracyGradeSelectControl = AddSelect( new AccuracyPrecisionSelectControl( StandardValuesLoader.Instance.DinAccuracyGradePrecision), false); 
            AccuracyGradeSelectControl.Label = Constants.AccuracyAnalysis.AccuracyGrade;
            AccuracyGradeSelectControlGear = AddSelect( new AccuracyPrecisionSelectControl( StandardValuesLoader.Instance.DinAccuracyGradePrecision), false);
            AccuracyGradeSelectControlGear.Label = Constants.AccuracyAnalysis.AccuracyGradeGear;
            // Lock settings make the gear-side grade lockable; LoadFromIntermediate copies the
            // first grade into it while locked.
            AccuracyGradeSelectControlGear.LockMode = ToolVisibility.WhenLocked;
            AccuracyGradeSelectControlGear.LockBehavior = ControlLockBehavior.ClearOnLock;

            SecondAccuracyGradeSelectControl = AddSelect( new AccuracyPrecisionSelectControl( StandardValuesLoader.Instance.DinAccuracyGradePrecision), false);
            SecondAccuracyGradeSelectControl.Label = Constants.AccuracyAnalysis.SecondAccuracyGrade;

            SecondAccuracyGradeSelectControlGear = AddSelect( new AccuracyPrecisionSelectControl( StandardValuesLoader.Instance.DinAccuracyGradePrecision), false);
            SecondAccuracyGradeSelectControlGear.Label = Constants.AccuracyAnalysis.SecondAccuracyGradeGear;
            SecondAccuracyGradeSelectControlGear.LockMode = ToolVisibility.WhenLocked;
            SecondAccuracyGradeSelectControlGear.LockBehavior = ControlLockBehavior.ClearOnLock;

            AbmassreicheSelectControl = AddSelect( new Din3967AbmassreicheSelect(), false);

            ToleranzereicheSelectControl = AddSelect( new Din3967ToleranzereicheSelect(), false);

            // Receives the second-grade select rather than a value, so each RefillItems call reads
            // whatever grade that select holds at that moment.
            JsSelectControl = AddSelect( new JsSelectControl(SecondAccuracyGradeSelectControl), false);

            Include3967Annex = AddToggle( new ToggleControl { Text = Properties.Resources.IDS_AccuracyAnalysis_Din_Include3967Annex });
            Separator = Add( new SeparatorControl());

            // The Lg inputs have no fixed default here; LoadFromIntermediate sets their defaults
            // from the computed geometry, in millimetres.
            ParameterLgPinion = Parent.AddLockNumericControl( Properties.Resources.IDS_AccuracyAnalysis_Din_LgPinion, Constants.AccuracyAnalysis.DimensionLg);
            ParameterLgGear = Parent.AddLockNumericControl( Properties.Resources.IDS_AccuracyAnalysis_Din_LgGear, Constants.AccuracyAnalysis.DimensionLg);

            Din3964BearingsBaseSelect = AddSelect( new Din3964BearingsBaseSelect(), false);
            // The two temperatures default to 20 °C and the two Alfa inputs to 0 per degree,
            // through the helpers below.
            TemperatureG = AddTemperature( Constants.AccuracyAnalysis.TemperatureG, Constants.AccuracyAnalysis.TemperatureG_hint);
            TemperatureR = AddTemperature( Constants.AccuracyAnalysis.TemperatureR, Constants.AccuracyAnalysis.TemperatureR_hint);
            AlfaG = AddThermalExpansion( Constants.AccuracyAnalysis.AlfaG, Constants.AccuracyAnalysis.AlfaG_hint);
            AlfaR = AddThermalExpansion( Constants.AccuracyAnalysis.AlfaR, Constants.AccuracyAnalysis.AlfaR_hint);
            RelWasseraufnahme = Parent.AddLockNumericControl( Constants.AccuracyAnalysis.Wasseraufnahme, Constants.AccuracyAnalysis.Wasseraufnahme_hint);
            // The deltaJB and deltaJE inputs are in micrometres, accept variables and are set to
            // clear both on lock and on unlock.
            deltaJB = this.Add(new NumericInputControl
            {
                Label = Constants.AccuracyAnalysis.DeltaJB,
                HintText = Constants.AccuracyAnalysis.DeltaJB_hint,
                Unit = TFlex.Model.Units.StandardUnits.Length.Micrometer,
                LockBehavior = ControlLockBehavior.ClearOnLock,
                LockMode = ToolVisibility.WhenLocked,
                AllowVariable = true
            }).AddClearOnUnlock();
            deltaJE = this.Add(new NumericInputControl
            {
                Label = Constants.AccuracyAnalysis.DeltaJE,
                HintText = Constants.AccuracyAnalysis.DeltaJE_hint,
                Unit = TFlex.Model.Units.StandardUnits.Length.Micrometer,
                LockBehavior = ControlLockBehavior.ClearOnLock,
                LockMode = ToolVisibility.WhenLocked,
                AllowVariable = true
            }).AddClearOnUnlock();

            // The button is wrapped in a compact horizontal grid so it can be centred in the
            // section.
            ViewResults = new ButtonControl { Text = Properties.Resources.IDS_StartStanardizedAnalysis };
            Add(TFlexUtils.GetCompactHorizontalGridControl(ViewResults)).HorizontalAlignment = Center;
        }

        /// <summary>
        /// Creates a lockable numeric input through the parent and gives it a 20 °C default.
        /// </summary>
        private NumericInputControl AddTemperature( string label, string hint)
        {
            var control = Parent.AddLockNumericControl( label, hint);
            control.SetDefault(20, TFlex.Model.Units.StandardUnits.Temperature.CelsiusDegree);

            return control;
        }

        /// <summary>
        /// Creates a lockable numeric input through the parent and gives it a default of 0 in
        /// per-degree units.
        /// </summary>
        private NumericInputControl AddThermalExpansion( string label, string hint)
        {
            var control = Parent.AddLockNumericControl( label, hint);
            control.SetDefault(0, TFlex.Model.Units.StandardUnits.ThermalExpansionCoefficient._1PerDegree);

            return control;
        }

        /// <summary>
        /// Runs base.LoadData first, then fills every control while its events are suppressed, so
        /// the assignments do not fire change handlers on other controls partway through the load.
        /// </summary>
        internal override void LoadData(DialogData data)
        {
            base.LoadData(data);
            using (AccuracyGradeSelectControl.SuppressEvents())
            using (AccuracyGradeSelectControlGear.SuppressEvents())
            using (SecondAccuracyGradeSelectControl.SuppressEvents())
            using (SecondAccuracyGradeSelectControlGear.SuppressEvents())
            using (AbmassreicheSelectControl.SuppressEvents())
            using (ToleranzereicheSelectControl.SuppressEvents())
            using (JsSelectControl.SuppressEvents())
            using (Include3967Annex.SuppressEvents())
            using (ParameterLgPinion.SuppressEvents())
            using (ParameterLgGear.SuppressEvents())
            using (Din3964BearingsBaseSelect.SuppressEvents())
            using (TemperatureG.SuppressEvents())
            using (TemperatureR.SuppressEvents())
            using (AlfaG.SuppressEvents())
            using (AlfaR.SuppressEvents())
            using (RelWasseraufnahme.SuppressEvents())
            using (deltaJB.SuppressEvents())
            using (deltaJE.SuppressEvents())
            {
                

                AccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.DinAccuracyGrade;

                // The lock state mirrors the stored user flag. When the flag is false, the
                // gear-side select shows the first grade instead of its stored value: for example,
                // DinAccuracyGrade 7 with the flag false gives lock Checked and a displayed 7.
                AccuracyGradeSelectControlGear.LockState = data.AccuracyAnalysisParameters.DinAccuracyGradeGearUser ? CheckState.Unchecked : CheckState.Checked;
                if(data.AccuracyAnalysisParameters.DinAccuracyGradeGearUser)
                {
                    AccuracyGradeSelectControlGear.Current = data.AccuracyAnalysisParameters.DinAccuracyGradeGear;
                }
                else
                {
                    AccuracyGradeSelectControlGear.Current = data.AccuracyAnalysisParameters.DinAccuracyGrade;
                }

                SecondAccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.Din.AccuracyGrade;
                SecondAccuracyGradeSelectControlGear.Current = data.AccuracyAnalysisParameters.Din.AccuracyGradeGear;

                // Same rule for the second grade pair: the user flag picks between the stored gear
                // value and a copy of Din.AccuracyGrade.
                SecondAccuracyGradeSelectControlGear.LockState = data.AccuracyAnalysisParameters.Din.AccuracyGradeGearUser ? CheckState.Unchecked : CheckState.Checked;
                if (data.AccuracyAnalysisParameters.Din.AccuracyGradeGearUser)
                {
                    SecondAccuracyGradeSelectControlGear.Current = data.AccuracyAnalysisParameters.Din.AccuracyGradeGear;
                }
                else
                {
                    SecondAccuracyGradeSelectControlGear.Current = data.AccuracyAnalysisParameters.Din.AccuracyGrade;
                }

                AbmassreicheSelectControl.SelectedEnum = data.AccuracyAnalysisParameters.Din.Din3967Abmassreiche;
                ToleranzereicheSelectControl.Current = data.AccuracyAnalysisParameters.Din.Din3967Toleranzereiche;
                // The Js list must be rebuilt before Current is set, because it depends on the
                // second grade assigned above. For example, grade 5 gives items 6 to 9, so a
                // stored Js of 6 can be matched; without the refill, Current would be matched
                // against the list built for the earlier grade.
                JsSelectControl.RefillItems();
                JsSelectControl.Current = data.AccuracyAnalysisParameters.Din.Js;
                Include3967Annex.IsChecked = data.AccuracyAnalysisParameters.Din.Include3967Annex;

                ParameterLgPinion.Load(data.AccuracyAnalysisParameters.Din.ParameterLg.Pinion, false);
                ParameterLgGear.Load(data.AccuracyAnalysisParameters.Din.ParameterLg.Gear, false);
                Din3964BearingsBaseSelect.SelectedEnum = data.AccuracyAnalysisParameters.Din.Din3964BearingsBase;
                TemperatureG.Load(data.AccuracyAnalysisParameters.Din.TemperatureG, false);
                TemperatureR.Load(data.AccuracyAnalysisParameters.Din.TemperatureR, false);
                AlfaG.Load(data.AccuracyAnalysisParameters.Din.AlfaG, false);
                AlfaR.Load(data.AccuracyAnalysisParameters.Din.AlfaR, false);
                RelWasseraufnahme.Load(data.AccuracyAnalysisParameters.Din.RelWasseraufnahme);
                // UpdateData is used in both directions; it is passed false here and true in
                // LoadDataFromControls.
                deltaJB.UpdateData(data.AccuracyAnalysisParameters.Din.DeltaJB, false);
                deltaJE.UpdateData(data.AccuracyAnalysisParameters.Din.DeltaJE, false);
                return;
            }
        }

        /// <summary>
        /// Writes the controls back into DialogData after the base section. Empty selections fall
        /// back to fixed values: grade 6 for all four grades, 21 for Toleranzereiche, 6 for Js and
        /// false for an indeterminate annex toggle.
        /// </summary>
        internal override void LoadDataFromControls(DialogData data)
        {
            base.LoadDataFromControls(data);
            data.AccuracyAnalysisParameters.DinAccuracyGrade = AccuracyGradeSelectControl.Current ?? 6;
            data.AccuracyAnalysisParameters.DinAccuracyGradeGear = AccuracyGradeSelectControlGear.Current ?? 6;
            // The user flag is true only when the gear-side lock is Unchecked, which matches how
            // LoadData sets the lock from this flag.
            data.AccuracyAnalysisParameters.DinAccuracyGradeGearUser = AccuracyGradeSelectControlGear.LockState == CheckState.Unchecked;
            data.AccuracyAnalysisParameters.Din.AccuracyGrade = SecondAccuracyGradeSelectControl.Current ?? 6;
            data.AccuracyAnalysisParameters.Din.AccuracyGradeGear = SecondAccuracyGradeSelectControlGear.Current ?? 6;
            data.AccuracyAnalysisParameters.Din.AccuracyGradeGearUser = SecondAccuracyGradeSelectControlGear.LockState == CheckState.Unchecked;
            data.AccuracyAnalysisParameters.Din.Din3967Abmassreiche = AbmassreicheSelectControl.SelectedEnum;
            data.AccuracyAnalysisParameters.Din.Din3967Toleranzereiche = ToleranzereicheSelectControl.Current ?? 21;
            data.AccuracyAnalysisParameters.Din.Js = JsSelectControl.Current ?? 6;
            data.AccuracyAnalysisParameters.Din.Include3967Annex = Include3967Annex.IsChecked ?? false;
            ParameterLgPinion.Save(data.AccuracyAnalysisParameters.Din.ParameterLg.Pinion);
            ParameterLgGear.Save(data.AccuracyAnalysisParameters.Din.ParameterLg.Gear);
            data.AccuracyAnalysisParameters.Din.Din3964BearingsBase = Din3964BearingsBaseSelect.SelectedEnum;
            TemperatureG.Save(data.AccuracyAnalysisParameters.Din.TemperatureG);
            TemperatureR.Save(data.AccuracyAnalysisParameters.Din.TemperatureR);
            AlfaG.Save(data.AccuracyAnalysisParameters.Din.AlfaG);
            AlfaR.Save(data.AccuracyAnalysisParameters.Din.AlfaR);
            RelWasseraufnahme.Save(data.AccuracyAnalysisParameters.Din.RelWasseraufnahme);
            deltaJB.UpdateData(data.AccuracyAnalysisParameters.Din.DeltaJB, true);
            deltaJE.UpdateData(data.AccuracyAnalysisParameters.Din.DeltaJE, true);
        }

        /// <summary>
        /// Refreshes the section from computed GearData after the base part. It sets the Lg
        /// defaults from the geometric parameters and rebuilds the Js list for the current second
        /// grade. It also re-syncs any locked gear-side grade.
        /// </summary>
        internal override void LoadFromIntermediate(GearData gearData, DialogData data)
        {
            base.LoadFromIntermediate(gearData, data);

            ParameterLgPinion.SetDefault(gearData.DinGeometricParametersForAccuracyCal.DimensionLg.Pinion, TFlex.Model.Units.StandardUnits.Length.Millimeter);
            ParameterLgGear.SetDefault(gearData.DinGeometricParametersForAccuracyCal.DimensionLg.Gear, TFlex.Model.Units.StandardUnits.Length.Millimeter);

            this.JsSelectControl.RefillItems();

            // A locked gear-side grade copies the current first grade, for example 8 to 8; events
            // are suppressed so this copy does not trigger change handlers.
            if (AccuracyGradeSelectControlGear.LockState == CheckState.Checked)
            {
                using (this.AccuracyGradeSelectControlGear.SuppressEvents())
                {
                    AccuracyGradeSelectControlGear.Current = AccuracyGradeSelectControl.Current;
                }
            }

            if (SecondAccuracyGradeSelectControlGear.LockState == CheckState.Checked)
            {
                using (this.SecondAccuracyGradeSelectControlGear.SuppressEvents())
                {
                    SecondAccuracyGradeSelectControlGear.Current = SecondAccuracyGradeSelectControl.Current;
                }
            }
        }

        /// <summary>
        /// Sets visibility and enabled state from the current edit mode, toggle and tolerance-range
        /// selection, after the base part.
        /// </summary>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
            var isFullGear = _gearEditMode.IsFullGear();

            foreach (var c in new BaseControl[]
                                {
                                    SecondAccuracyGradeSelectControl,
                                    JsSelectControl,
                                    Include3967Annex,
                                    AccuracyGradeSelectControlGear,
                                    SecondAccuracyGradeSelectControlGear
                                })
                c.IsVisible = isFullGear;

            // IsChecked may be null; the comparison with true treats null as unchecked, so the
            // annex group is shown only when the toggle is checked and the gear is full.
            var includeStandartizedEval = Include3967Annex.IsChecked == true && isFullGear;

            foreach (var c in new BaseControl[]
                                        {
                                            Separator, ParameterLgPinion, ParameterLgGear, Din3964BearingsBaseSelect,
                                            TemperatureR, TemperatureG, AlfaG, AlfaR, RelWasseraufnahme, deltaJB, deltaJE
                                        })
                c.IsVisible = includeStandartizedEval;

            // Starting the standardized analysis is allowed only while the tolerance-range type is
            // Nominal.
            ViewResults.IsEnabled = _toleranceRangeType.SelectedEnum == ToleranceRangeType.Nominal;
        }
    }

    /// <summary>
    /// Lists the Din3967Abmassreiche enum values, showing each by its ToString text.
    /// </summary>
    internal class Din3967AbmassreicheSelect : EnumSelectControl<Din3967Abmassreiche>
    {
        public Din3967AbmassreicheSelect() : base(it => it.ToString())
        {
            Label = Constants.AccuracyAnalysis.Din3967Abmassreiche;
        }
    }

    /// <summary>
    /// Offers the DinAccuracyAnalysisTolerance values from the standard-values loader.
    /// </summary>
    internal class Din3967ToleranzereicheSelect : EnumerableSelectControl
    {
        public Din3967ToleranzereicheSelect() : base(StandardValuesLoader.Instance.DinAccuracyAnalysisTolerance)
        {
            Label = Constants.AccuracyAnalysis.Din3967Toleranzereiche;
        }
    }

    /// <summary>
    /// Offers Js values whose range depends on the accuracy grade held by another select.
    /// </summary>
    internal class JsSelectControl : EnumerableSelectControl
    {
        private AccuracyPrecisionSelectControl _accuracySelector;
        /// <summary>
        /// Starts with an empty list, then fills it at once from the grade held by the linked
        /// select.
        /// </summary>
        public JsSelectControl(AccuracyPrecisionSelectControl accuracySelector) : base(Enumerable.Empty<int>())
        {
            Label = Constants.AccuracyAnalysis.Js;
            HintText = Constants.AccuracyAnalysis.Js_hint;
            _accuracySelector = accuracySelector;
            RefillItems();
        }

        /// <summary>
        /// Maps the grade to four consecutive Js values. Grades 1 to 3 give 5 to 8, 4 to 6 give 6
        /// to 9, 7 to 9 give 7 to 10, and 10 to 12 give 8 to 11; for example, grade 8 gives
        /// Range(7, 4), which is 7, 8, 9, 10. An empty grade is treated as 1. A grade outside 1 to
        /// 12 calls no Fill, so the previous items stay.
        /// </summary>
        public void RefillItems()
        {
            var curAccuracy = _accuracySelector.Current ?? 1;
            if( 1 <= curAccuracy && curAccuracy <= 3)
            {
                Fill( Enumerable.Range(5, 4));
            }
            else if ( 4 <= curAccuracy && curAccuracy <= 6)
            {
                Fill( Enumerable.Range(6, 4));
            }
            else if (7 <= curAccuracy && curAccuracy <= 9)
            {
                Fill( Enumerable.Range(7, 4));
            }
            else if (10 <= curAccuracy && curAccuracy <= 12)
            {
                Fill( Enumerable.Range(8, 4));
            }
        }
    }

    /// <summary>
    /// Lists the Din3964BearingsBase enum values, showing each by its GetDescription text rather
    /// than the raw enum name.
    /// </summary>
    internal class Din3964BearingsBaseSelect : EnumSelectControl<Din3964BearingsBase>
    {
        public Din3964BearingsBaseSelect() : base(it => it.GetDescription())
        {
            Label = Constants.AccuracyAnalysis.BearingsBase;
        }
    }
}
