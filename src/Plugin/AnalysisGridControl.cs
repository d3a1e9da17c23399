/*
 * Builds tabular dialog pages for gear analysis results as a five-column grid: a label column,
 * then pinion value, pinion limit, gear value and gear limit columns. AnalysisGridControl keeps a
 * row cursor, rowCount. Each Add method creates a row object, places its controls in the current
 * row and advances the cursor, so the order of calls in a derived class fixes the layout. The
 * constructor places the header row first. Rows that implement ITableRowElement are also kept in
 * TableRowElements. UpdateControlsVisibility resizes the value columns for the edit mode and build
 * type, then lets each kept row show or hide its own controls.
 */
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal abstract class AnalysisGridControl : GridControl
    {
        #region Поля и свойства
        /// <summary>
        /// Index of the row the next Add method fills. The constructor's header takes row 0, so the
        /// first row a derived class adds lands at row 1.
        /// </summary>
        protected int rowCount;
        /// <summary>
        /// Only the header, ParameterPair, DefaultParameterPair, ListGridRow and AnalysisGridRow
        /// rows are registered here. Rows from AddParameter, AddSingleControlsRow, AddTitleLabel
        /// and AddSeparator are not touched by UpdateControlsVisibility.
        /// </summary>
        protected readonly List<ITableRowElement> TableRowElements;
        /// <summary>
        /// Exposes the header's right-hand limit caption in column 4 so derived pages can change
        /// it.
        /// </summary>
        public StaticTextControl GearLabel => HeaderStaticTexts.GearLimitStatic;
        #endregion

        public HeaderStaticTexts HeaderStaticTexts { get; }

        #region Конструкторы
        /// <summary>
        /// Sets the grid shape before any row is placed: five columns, auto width for column 0, and
        /// 36 rows set up front. The header is added last so it lands in row 0 with the cursor
        /// still at 0.
        /// </summary>
        protected AnalysisGridControl()
        {
            TableRowElements = new List<ITableRowElement>();
            ColumnCount = 5;
            SetAutoWidth(0);
            RowCount = 36;
            HeaderStaticTexts = AddHeader();
        }
        #endregion

        #region Методы

        protected HeaderStaticTexts AddHeader()
        {
            var headerStaticTexts = new HeaderStaticTexts();
            TableRowElements.Add(headerStaticTexts);
            // The header leaves column 0 empty and captions the four value and limit columns.
            SetControl(rowCount, 1, headerStaticTexts.PinionStatic);
            SetControl(rowCount, 2, headerStaticTexts.PinionLimitStatic);
            SetControl(rowCount, 3, headerStaticTexts.GearStatic);
            SetControl(rowCount, 4, headerStaticTexts.GearLimitStatic);
            rowCount++;
            return headerStaticTexts;
        }

        /// <summary>
        /// Places a single read-only value in column 1. Columns 2 to 4 of the row stay empty, and
        /// the row is not registered for visibility updates.
        /// </summary>
        protected SingleParameter AddParameter(string label, string hint)
        {
            var singleParameter = new SingleParameter(label, hint);

            SetControl(rowCount, 0, singleParameter.Label);
            SetControl(rowCount, 1, singleParameter.Parameter);

            rowCount++;
            return singleParameter;
        }

        /// <summary>
        /// Same layout as the string overload, but label and hint come from the info's symbol and
        /// name. The unit is applied only when the info carries one; otherwise the control keeps
        /// its own.
        /// </summary>
        protected SingleParameter AddParameter(Constants.ParameterNameInfo info)
        {
            var singleParameter = new SingleParameter(info.Symbol, info.Name);
            if (info.Unit != null)
                singleParameter.Parameter.Unit = info.Unit;
            SetControl(rowCount, 0, singleParameter.Label);
            SetControl(rowCount, 1, singleParameter.Parameter);

            rowCount++;
            return singleParameter;
        }

        /// <summary>
        /// The pinion value goes in column 1 and the gear value in column 3, while limit columns 2
        /// and 4 stay empty. The info's unit is passed to ParameterPair, which seeds both controls
        /// with 0 in that unit.
        /// </summary>
        protected ParameterPair AddInfoParameters(Constants.ParameterNameInfo info)
        {
            var parameterPair = new ParameterPair(info.Symbol, info.Name, info.Unit);

            TableRowElements.Add(parameterPair);
            SetControl(rowCount, 0, parameterPair.Label);
            SetControl(rowCount, 1, parameterPair.Pinion);
            SetControl(rowCount, 3, parameterPair.Gear);
            rowCount++;
            return parameterPair;
        }

        /// <summary>
        /// Like the info overload, but no unit or value is seeded into the two read-only controls.
        /// </summary>
        protected ParameterPair AddInfoParameters(string label, string hint)
        {
            var parameterPair = new ParameterPair(label, hint);

            TableRowElements.Add(parameterPair);
            SetControl(rowCount, 0, parameterPair.Label);
            SetControl(rowCount, 1, parameterPair.Pinion);
            SetControl(rowCount, 3, parameterPair.Gear);
            rowCount++;
            return parameterPair;
        }

        /// <summary>
        /// Editable counterpart of AddInfoParameters. The pair's controls are unlockable and become
        /// integer-only when isIntegral is true.
        /// </summary>
        protected virtual DefaultParameterPair AddDefaultInfoParameters(string label, string hint, bool isIntegral = false)
        {
            var parameterPair = new DefaultParameterPair(label, hint, isIntegral);

            TableRowElements.Add(parameterPair);
            SetControl(rowCount, 0, parameterPair.Label);
            SetControl(rowCount, 1, parameterPair.Pinion);
            SetControl(rowCount, 3, parameterPair.Gear);
            rowCount++;
            return parameterPair;
        }

        /// <summary>
        /// Fills only the pinion side: value in column 1 and limit in column 2. Columns 3 and 4
        /// stay empty, and the row is not registered in TableRowElements.
        /// </summary>
        protected ParameterLimitControls AddSingleControlsRow(Constants.ParameterNameInfo info)
        {
            var parameter = new ParameterLimitControls(info.Symbol, info.Name);
            parameter.SetUnits(info.Unit);
            SetControl(rowCount, 0, parameter.Label);
            SetControl(rowCount, 1, parameter.Value);
            SetControl(rowCount, 2, parameter.Limit);
            rowCount++;
            return parameter;
        }

        /// <summary>
        /// Same as the info overload, but no unit is applied to the controls.
        /// </summary>
        protected ParameterLimitControls AddSingleControlsRow(string label, string hint)
        {
            var parameter = new ParameterLimitControls(label, hint);
            SetControl(rowCount, 0, parameter.Label);
            SetControl(rowCount, 1, parameter.Value);
            SetControl(rowCount, 2, parameter.Limit);
            rowCount++;
            return parameter;
        }

        /// <summary>
        /// Builds a full five-column row with no unit. The post-increment inside the SetRow call
        /// places the row at the current cursor and advances the cursor in one step.
        /// </summary>
        protected AnalysisGridRow AddRow(string label, string hint)
        {
            var analysisGridRow = new AnalysisGridRow(label, hint, null);
            SetRow(rowCount++, analysisGridRow);
            return analysisGridRow;
        }

        protected AnalysisGridRow AddRow(Constants.ParameterNameInfo info)
        {
            var analysisGridRow = new AnalysisGridRow(info.Symbol, info.Name, info.Unit);
            SetRow(rowCount++, analysisGridRow);
            return analysisGridRow;
        }

        protected AnalysisGridRow AddRow(string label, string hint, Unit units)
        {
            var analysisGridRow = new AnalysisGridRow(label, hint, units);
            SetRow(rowCount++, analysisGridRow);
            return analysisGridRow;
        }

        /// <summary>
        /// Each side of a ListGridRow contributes a selector control and a limit: pinion in columns
        /// 1 and 2, gear in columns 3 and 4.
        /// </summary>
        protected ListGridRow AddListParameterRow(string label, string hint)
        {
            var analysisGridRow = new ListGridRow(label, hint);
            TableRowElements.Add(analysisGridRow);
            SetControl(rowCount, 0, analysisGridRow.Label);
            SetControl(rowCount, 1, analysisGridRow.Pinion.ParameterSelectControl);
            SetControl(rowCount, 2, analysisGridRow.Pinion.Limit);
            SetControl(rowCount, 3, analysisGridRow.Gear.ParameterSelectControl);
            SetControl(rowCount, 4, analysisGridRow.Gear.Limit);
            rowCount++;
            return analysisGridRow;
        }
        
        /// <summary>
        /// Places all five controls of an AnalysisGridRow at an explicit row and registers it
        /// without moving rowCount; the AddRow methods pass the cursor and advance it themselves.
        /// Calling it twice with the same item registers that item twice.
        /// </summary>
        protected void SetRow(int row, AnalysisGridRow item)
        {
            TableRowElements.Add(item);
            SetControl(row, 0, item.Label);
            SetControl(row, 1, item.PinionControls.Value);
            SetControl(row, 2, item.PinionControls.Limit);
            SetControl(row, 3, item.GearControls.Value);
            SetControl(row, 4, item.GearControls.Limit);
        }

        /// <summary>
        /// The caption starts at column 1 and spans four columns, covering the value and limit area
        /// and leaving the label column free.
        /// </summary>
        protected StaticTextControl AddTitleLabel(string text)
        {
            var staticText = new StaticTextControl {Text = text};
            SetControl(rowCount, 1, staticText);
            SetColumnSpan(rowCount, 1, 4);
            rowCount++;
            return staticText;
        }

        /// <summary>
        /// The separator starts at column 0 and is given a span of four columns.
        /// </summary>
        protected SeparatorControl AddSeparator()
        {
            var separator = new SeparatorControl();
            SetControl(rowCount, 0, separator);
            SetColumnSpan(rowCount, 0, 4);
            rowCount++;
            return separator;
        }

        /// <summary>
        /// Does nothing in the base class, so a page that does not override it writes nothing back
        /// into the parameters.
        /// </summary>
        internal virtual void LoadDataFromControls(StandardizedControlParameters parameters)
        {
        }

        internal virtual void UpdateControlsVisibility(GearEditMode gearEditMode, BuildType3D buildType3D)
        {
            // In the single-gear modes, the columns for the part not being built are collapsed to
            // zero width, which leaves pinion columns 1 and 2 or gear columns 3 and 4. In Pair
            // mode all four value and limit columns are given their width back.
            if (gearEditMode != GearEditMode.Full)
            {
                // Outside Full mode the widths follow the build type alone. For example,
                // buildType3D Gear gives ratios 0, 0, 1, 1 for columns 1 to 4, collapsing the
                // pinion value and limit columns.
                bool isPinion = buildType3D == BuildType3D.Pinion;

                WidthRatios[1] = isPinion ? 1 : 0;
                WidthRatios[2] = isPinion ? 1 : 0;
                WidthRatios[3] = isPinion ? 0 : 1;
                WidthRatios[4] = isPinion ? 0 : 1;
            }
            else
            {
                WidthRatios[1] = 1;
                WidthRatios[2] = 1;
                WidthRatios[3] = 1;
                WidthRatios[4] = 1;
            }

            // After the widths are set, each registered row applies its own visibility rule to its
            // controls. The header's rule tests for SingleGear, while the width code above tests
            // for Full.
            foreach (var item in TableRowElements)
            {
                item.UpdateVisibility(gearEditMode, buildType3D);
            }
        }
        #endregion
    }

    /// <summary>
    /// Caption row for the four value and limit columns. The gear value caption can be switched
    /// between the gear and rack texts, while both limit captions keep the same text.
    /// </summary>
    internal class HeaderStaticTexts : ITableRowElement
    {
        #region Поля и свойства
        public StaticTextControl PinionStatic { get; }
        public StaticTextControl PinionLimitStatic { get; }
        public StaticTextControl GearStatic { get; }
        public StaticTextControl GearLimitStatic { get; }

        /// <summary>
        /// Write-only: shows or hides all four captions at once, regardless of mode.
        /// </summary>
        public bool IsVisible
        {
            set
            {
                PinionStatic.IsVisible = value;
                PinionLimitStatic.IsVisible = value;
                GearStatic.IsVisible = value;
                GearLimitStatic.IsVisible = value;
            }
        }
        #endregion

        #region Конструкторы
        public HeaderStaticTexts()
        {
            PinionStatic = new StaticTextControl { Text = Resources.IDS_PinionLabel };
            // Limit captions are right-aligned, while the value captions keep the control's
            // default alignment.
            PinionLimitStatic = new StaticTextControl { Text = Resources.IDS_Limit, HorizontalAlignment = HorizontalAlignment.Right };
            GearStatic = new StaticTextControl { Text = Resources.IDS_GearLabel };
            GearLimitStatic = new StaticTextControl { Text = Resources.IDS_Limit, HorizontalAlignment = HorizontalAlignment.Right };
        }
        #endregion

        #region Методы

        public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
        {
            // A side's captions are hidden only when the mode is SingleGear and the other part is
            // being built. For example, SingleGear with buildType Pinion keeps the pinion captions
            // and hides the gear ones; any other mode shows both sides.
            var pinionVisibility = mode != GearEditMode.SingleGear || buildType != BuildType3D.Gear;
            PinionStatic.IsVisible = pinionVisibility;
            PinionLimitStatic.IsVisible = pinionVisibility;

            var gearVisibility = mode != GearEditMode.SingleGear || buildType != BuildType3D.Pinion;
            GearStatic.IsVisible = gearVisibility;
            GearLimitStatic.IsVisible = gearVisibility;
        }

        public void SetHeaderLabelsTextByRack()
        {
            // Only the gear value caption changes; SetHeaderLabelsTextByOriginal restores it.
            GearStatic.Text = Resources.IDS_RackLabel;
        }

        public void SetHeaderLabelsTextByOriginal()
        {
            GearStatic.Text = Resources.IDS_GearLabel;
        }

        #endregion
    }

    /// <summary>
    /// A label plus one read-only numeric control. It has no UpdateVisibility, so its visibility
    /// changes only through IsVisible.
    /// </summary>
    internal class SingleParameter
    {
        #region Поля и свойства
        public StaticTextControl Label { get; private set; }
        public NumericInputControl Parameter { get; private set; }

        public bool IsVisible
        {
            set
            {
                Label.IsVisible = value;
                Parameter.IsVisible = value;
            }
        }
        #endregion

        #region Конструкторы

        public SingleParameter(string label, string hint)
        {
            Label = new StaticTextControl { Text = label, HintText = hint };
            Parameter = new NumericInputControl { IsReadOnly = true };
        }
        #endregion

        #region Методы
        public void Fill(double value)
        {
            Parameter.Value = value.RoundByGeneralPrecision();
        }

        /// <summary>
        /// When isCorrect is false, the control switches to its many-values state with the
        /// IDS_WormGearing_MeasuringIsNotPossible text and its value is cleared, so no number is
        /// shown. When isCorrect is true, IsManyValues is reset and the rounded value stays. The
        /// value is written again inside the suppression block after the many-values state has been
        /// set.
        /// </summary>
        public void Fill(double value, bool isCorrect)
        {
            Parameter.Value = value.RoundByGeneralPrecision();
            using (Parameter.SuppressEvents())
            {
                Parameter.ManyValuesText = Resources.IDS_WormGearing_MeasuringIsNotPossible;
                Parameter.IsManyValues = !isCorrect;
                Parameter.Value = value.RoundByGeneralPrecision();
                if (Parameter.IsManyValues)
                {
                    Parameter.ClearValue();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Editable pair whose controls show a computed default and can be unlocked to hold a user
    /// value. Unlocking a control clears its value.
    /// </summary>
    internal class DefaultParameterPair : ParameterPair
    {
        #region Поля и свойства

        /// <summary>
        /// Applied to both controls in SetupControl and fixed for the pair's lifetime.
        /// </summary>
        private readonly bool _isIntegral;
        #endregion

        #region Конструкторы

        public DefaultParameterPair(string label, string hint, bool isIntegral) : base(label, hint)
        {
            _isIntegral = isIntegral;
            SetupControl(Pinion);
            SetupControl(Gear);
            Pinion.Unlocked += OnUnlocked;
            Gear.Unlocked += OnUnlocked;
        }
        #endregion

        #region Методы
        /// <summary>
        /// Shared by both controls: the sender identifies which one was unlocked, and only that
        /// control's value is cleared.
        /// </summary>
        private void OnUnlocked(object sender, BaseEventArgs e)
        {
            (sender as NumericInputControl).ClearValue();
        }
        private void SetupControl(NumericInputControl control)
        {
            control.LockBehavior = ControlLockBehavior.Unlockable;
            control.LockMode = ToolVisibility.Immediately;
            control.IsIntegral = _isIntegral;
            control.IsReadOnly = false;
        }

        /// <summary>
        /// Integer variant: defaults are rounded to whole numbers with Math.Round, which rounds
        /// halves to even (2.5 gives 2, 3.5 gives 4). A null parameter leaves both controls
        /// unchanged; otherwise pinion and gear must not be null. Unlike Set, an unused value is
        /// only unlocked, not cleared.
        /// </summary>
        internal void Fill(GearingParameter parameter, IntDefaultParameter pinion, IntDefaultParameter gear)
        {
            if (parameter != null)
            {
                using (Pinion.SuppressEvents())
                {
                    Pinion.DefaultValue = System.Math.Round(parameter.Pinion);
                    if (pinion.UseValue)
                        Pinion.Value = pinion.Value;
                    Pinion.LockState = pinion.UseValue ? CheckState.Checked : CheckState.Unchecked;
                }

                using (Gear.SuppressEvents())
                {
                    Gear.DefaultValue = System.Math.Round(parameter.Gear);
                    if (gear.UseValue)
                        Gear.Value = gear.Value;
                    Gear.LockState = gear.UseValue ? CheckState.Checked : CheckState.Unchecked;
                }
            }
        }
        /// <summary>
        /// Writes each control's state into the matching side of the pair through SetValue: the
        /// Pinion control to pair.Pinion and the Gear control to pair.Gear.
        /// </summary>
        internal void LoadFromControls(DoubleDefaultUnitPair pair)
        {
            pair.Pinion.SetValue(Pinion);
            pair.Gear.SetValue(Gear);
        }
        /// <summary>
        /// Both sides share the single default unit defUnits, while each side applies its own
        /// stored unit when UseValue is set.
        /// </summary>
        internal void Fill(DoubleDefaultUnitPair pair, GearingParameter defaults, Unit defUnits)
        {
            Set(Pinion, pair.Pinion, defaults.Pinion, defUnits);
            Set(Gear, pair.Gear, defaults.Gear, defUnits);
			
        }
        /// <summary>
        /// The default is always updated. The value, the lock and the unit are applied only when
        /// UseValue is set; otherwise the lock is unchecked and the value is cleared, so the
        /// control shows its default.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter, double defaultValue, Unit defUnits)
        {
            using (control.SuppressEvents())
            {
                control.SetDefaultValue(defaultValue.RoundByGeneralPrecision(), defUnits);
                if (parameter.UseValue)
                {
                    control.SetValue(parameter.Value);
                    control.LockState = CheckState.Checked;
                    control.Unit = parameter.Unit;
                }
                else
                {
                    control.LockState = CheckState.Unchecked;
                    control.ClearValue();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Read-only pinion and gear pair of numeric controls; DefaultParameterPair reuses the same
    /// three controls and makes them editable.
    /// </summary>
    internal class ParameterPair : ITableRowElement
    {
        #region Поля и свойства
        public StaticTextControl Label { get; private set; }
        public NumericInputControl Pinion { get; private set; }
        public NumericInputControl Gear { get; private set; }
        #endregion

        #region Конструкторы
        public ParameterPair(string label, string hint)
        {
            Label = new StaticTextControl { Text = label, HintText = hint };
            Pinion = new NumericInputControl { IsReadOnly = true };
            Gear = new NumericInputControl { IsReadOnly = true };
        }

        /// <summary>
        /// Seeds both controls with a value of 0 in the given unit, so they carry the unit before
        /// the first Fill.
        /// </summary>
        public ParameterPair(string label, string hint, Unit unit) : this(label, hint)
        {
            Pinion.SetValue(0, null, unit);
            Gear.SetValue(0, null, unit);
        }
        #endregion

        #region Методы

        /// <summary>
        /// A null parameter leaves the previously displayed values in place.
        /// </summary>
        internal void Fill(GearingParameter parameter)
        {
            if (parameter != null)
            {
                Pinion.Value = parameter.Pinion.RoundByGeneralPrecision();
                Gear.Value = parameter.Gear.RoundByGeneralPrecision();
            }
        }

        /// <summary>
        /// The bevel pair's Wheel side goes to the Gear control.
        /// </summary>
        internal void Fill(BevelDoublePair defaultValues)
        {
            Pinion.Set(defaultValues.Pinion);
            Gear.Set(defaultValues.Wheel);
        }

        /// <summary>
        /// The worm goes to the Pinion control and the wheel to the Gear control.
        /// </summary>
        internal void Fill(TFlex.Gears.Worm.WormDoublePair defaultValues)
        {
            Pinion.Set(defaultValues.Worm);
            Gear.Set(defaultValues.Wheel);
        }

        #endregion

        #region Методы

        public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
        {
            // Outside Full mode each control is shown unless the other part is being built; with
            // buildType Gear, the pinion control is hidden and the gear one shown. In Full mode
            // both are shown.
            Pinion.IsVisible = mode == GearEditMode.Full || buildType != BuildType3D.Gear;
            Gear.IsVisible = mode == GearEditMode.Full || buildType != BuildType3D.Pinion;
        }

        #endregion
    }
}
