/*
 * Builds the dialog controls that show standardized gear parameters, with a pinion column and a
 * gear column side by side. Each column pairs a value field with a limit field whose label is a
 * comparison sign. The row classes hold one control set per column and fill both from paired
 * parameter objects. When a single gear is edited, they hide the column that is not built. The
 * numeric variant lets the user unlock the value, type an override and write it back through
 * LoadFromControls, and the list variant adds a selector of allowed values.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using System;
using System.Linq;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A value field, a limit field and an optional caption. The parameterless constructor leaves
    /// Label null, and rows use it for the gear column so that only the pinion column carries the
    /// row caption.
    /// </summary>
    internal class ParameterLimitControls
    {
        public StaticTextControl Label { get; private set; }
        public NumericInputControl Value { get; private set; }
        public NumericInputControl Limit { get; private set; }

        /// <summary>
        /// Only a setter exists. It checks Label for null because a set built without a caption has
        /// none.
        /// </summary>
        public virtual bool IsVisible { set
            {
                if (Label != null)
                {
                    Label.IsVisible = value;
                }

                Value.IsVisible = value;
                Limit.IsVisible = value;
            } }

        public ParameterLimitControls(string label, string hint)
        {
            Label = new StaticTextControl { Text = label, HintText = hint };
            Value = NewControl();
            Limit = NewControl();
        }

        /// <summary>
        /// Creates a set with no caption, used for the second (gear) column of a row.
        /// </summary>
        public ParameterLimitControls()
        {
            Value = NewControl();
            Limit = NewControl();
        }

        /// <summary>
        /// Both fields start read-only, with the label on the left and no colon added, so the limit
        /// field's label can show a bare comparison sign.
        /// </summary>
        private NumericInputControl NewControl()
        {
            return new NumericInputControl
            {
                LabelPadding = LabelPadding.Left,
                AutoAddLabelColon = false,
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Any condition not listed here gets an empty sign label.
        /// </summary>
        private string GetSign(LimitCondition limitCondition)
        {
            switch (limitCondition)
            {
                case LimitCondition.Less:
                    return Resources.IDS_LessThanSign;
                case LimitCondition.Greater:
                    return Resources.IDS_GreaterThanSign;
                case LimitCondition.LessOrEqual:
                    return Resources.IDS_LessThanOrEqualSign;
                case LimitCondition.GreaterOrEqual:
                    return Resources.IDS_GreaterThanOrEqualSign;
                default:
                    return "";
            }
        }

        internal void Fill(StandardizedParameter parameter)
        {
            // Events are suppressed so that setting values from code does not fire the controls'
            // change handlers. The value is flagged invalid when the parameter is outside its own
            // range.
            using (Value.SuppressEvents())
            {
                Value.Value = parameter.Value.RoundByGeneralPrecision();
                Value.IsValid = parameter.IsInRange();
            }

            using (Limit.SuppressEvents())
            {
                Limit.Label = GetSign(parameter.LimitCondition);
                Limit.Value = GetLimit(parameter).RoundByGeneralPrecision();
            }
        }

        /// <summary>
        /// Shows the bound that applies. Less and LessOrEqual show UpperLimit, and every other
        /// condition shows LowerLimit. For example, GreaterOrEqual with LowerLimit 17 shows 17
        /// after the greater-or-equal sign. The argument can be either column's parameter, despite
        /// its name.
        /// </summary>
        private double GetLimit(StandardizedParameter pinion)
        {
            if (pinion.LimitCondition == LimitCondition.Less ||
                pinion.LimitCondition == LimitCondition.LessOrEqual)
            {
                return pinion.UpperLimit;
            }
            else
            {
                return pinion.LowerLimit;
            }
        }

        internal void ShowLimit()
        {
            Limit.IsVisible = true;
        }

        internal void HideLimit()
        {
            Limit.IsVisible = false;
        }

        /// <summary>
        /// Virtual so that the list variant can also toggle its selector.
        /// </summary>
        internal virtual void Hide()
        {
            if (Label != null)
                Label.IsVisible = false;
            Value.IsVisible = false;
            HideLimit();
        }

        internal virtual void Show()
        {
            if (Label != null)
                Label.IsVisible = true;
            Value.IsVisible = true;
            ShowLimit();
        }

        /// <summary>
        /// Gives the value and the limit the same unit, so the two numbers shown side by side are
        /// comparable.
        /// </summary>
        internal void SetUnits(TFlex.Model.Units.Unit units)
        {
            Value.Unit = units;
            Limit.Unit = units;
        }
    }

    /// <summary>
    /// A numeric row. The row caption is the pinion's Label.
    /// </summary>
    internal class NumericParameterLimitPair : ITableRowElement
    {
        public StaticTextControl Label { get { return Pinion.Label; } }
        public NumericParameterLimitControls Pinion { get; private set; }
        public NumericParameterLimitControls Gear { get; private set; }

        public NumericParameterLimitPair(string label, string hint)
        {
            Pinion = AddControl(label, hint);
            // The gear set is created with an empty label and hint, so it has a Label control, but
            // it is blank.
            Gear = AddControl();
        }

        private NumericParameterLimitControls AddControl(string label = "", string hint = "")
        {
            return new NumericParameterLimitControls(label, hint);
        }

        public void Fill(IntDefaultPair pair, GearingStandardizedParameter defaults)
        {
            Pinion.Fill(pair.Pinion, defaults.Pinion);
            Gear.Fill(pair.Gear, defaults.Gear);
        }

        public void LoadFromControls(IntDefaultPair pair)
        {
            Pinion.LoadFromControls(pair.Pinion);
            Gear.LoadFromControls(pair.Gear);
        }

        /// <summary>
        /// In SingleGear mode, a build type of Gear hides the pinion column and a build type of
        /// Pinion hides the gear column. Any other mode shows both.
        /// </summary>
        public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
        {
            Pinion.IsVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Gear;
            Gear.IsVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Pinion;
        }
    }

    /// <summary>
    /// The value is editable behind a lock toggle. Checked means the standardized default is used,
    /// and Unchecked means the user's own value. Fill and LoadFromControls both rely on this
    /// mapping.
    /// </summary>
    internal class NumericParameterLimitControls : ParameterLimitControls
    {
        public NumericParameterLimitControls(string label, string hint) : base(label, hint)
        {
            Value.IsReadOnly = false;
            Value.LockBehavior = ControlLockBehavior.Unlock;
            Value.LockState = CheckState.Checked;
            Value.LockMode = ToolVisibility.Visible;
            // Unlocking clears the field, so the user starts typing into an empty box instead of
            // editing the default.
            Value.Unlocked += OnUnlocked;
        }

        private void OnUnlocked(object sender, BaseEventArgs e)
        {
            NumericInputControl control = sender as NumericInputControl;

            if (control != null)
            {
                control.ClearValue();
            }
        }

        /// <summary>
        /// Shows the standardized defaults first (value, validity, limit sign and limit), then
        /// records the rounded default as the control's default value. When UseValue is set, it
        /// then overwrites the value with the user's number and unlocks the field.
        /// </summary>
        public void Fill(IntDefaultParameter parameter, StandardizedParameter defaults)
        {
            using (Value.SuppressEvents())
            using (Limit.SuppressEvents())
            {
                // The base Fill opens its own suppression scopes inside the ones already opened
                // here.
                Fill(defaults);

                Value.SetDefault(defaults.Value.RoundByGeneralPrecision(), null);

                if (parameter.UseValue)
                {
                    Value.SetValue(parameter.Value);
                    Value.LockState = CheckState.Unchecked;
                    // A user value is checked against the defaults' range, not against the default
                    // value.
                    Value.IsValid = defaults.IsInRange(parameter.Value);
                }
                else
                {
                    Value.LockState = CheckState.Checked;
                    // With no override, validity reflects whether the default value itself is in
                    // range.
                    Value.IsValid = defaults.IsInRange();
                }
            }
        }

        /// <summary>
        /// Reads the lock state back into UseValue. The value is stored even when UseValue is
        /// false. Math.Round rounds half to even, so 20.6 gives 21 and 20.5 gives 20.
        /// </summary>
        public void LoadFromControls(IntDefaultParameter parameter)
        {
            var specifyValue = Value.LockState == CheckState.Unchecked;
            parameter.UseValue = specifyValue;
            parameter.Value = (int)Math.Round(Value.Value);
        }
    }

    /// <summary>
    /// Adds a selector listing the allowed standard values next to the value and limit fields.
    /// </summary>
    internal class ListParameterLimitControls : ParameterLimitControls
    {
        public SelectControl ParameterSelectControl { get; set; }

        /// <summary>
        /// Routes through Show and Hide so the selector follows visibility. The base setter would
        /// leave it untouched.
        /// </summary>
        public override bool IsVisible
        {
            set
            {
                if (value)
                    Show();
                else
                    Hide();
            }
        }

        public ListParameterLimitControls(string label, string hint) : base(label, hint)
        {
            ParameterSelectControl = new SelectControl();
        }

        public ListParameterLimitControls()
        {
            ParameterSelectControl = new SelectControl();
        }

        internal override void Hide()
        {
            base.Hide();
            ParameterSelectControl.IsVisible = false;
        }

        internal override void Show()
        {
            base.Show();
            ParameterSelectControl.IsVisible = true;
        }

        /// <summary>
        /// The selector items are rebuilt on every call, so earlier items and their selection are
        /// discarded.
        /// </summary>
        internal void Fill(ListStandardizedParameter parameter)
        {
            base.Fill(parameter);
            ParameterSelectControl.Items.Clear();

            foreach (double item in parameter.Values)
            {
                ParameterSelectControl.Items.Add(new SelectControlItem
                {
                    Text = Utils.ToString(item)
                });
            }

            // An out-of-range index falls back to the first item. For example, SelectedIndex 5
            // with three values selects index 0. An empty list leaves the selection untouched.
            if (0 <= parameter.SelectedIndex && parameter.SelectedIndex < parameter.Values.Count)
            {
                ParameterSelectControl.SelectedIndex = parameter.SelectedIndex;
            }
            else if (parameter.Values.Count > 0)
            {
                ParameterSelectControl.SelectedIndex = 0;
            }
        }

        internal int GetSelectedItemIndex()
        {
            return ParameterSelectControl.SelectedIndex;
        }
    }

    /// <summary>
    /// A list row. The gear column uses the parameterless constructor, so it has no caption.
    /// </summary>
    internal class ListGridRow : ITableRowElement
    {
        public StaticTextControl Label { get { return Pinion.Label; } }
        public ListParameterLimitControls Pinion { get; private set; }
        public ListParameterLimitControls Gear { get; private set; }

        public ListGridRow(string label, string hint)
        {
            Pinion = new ListParameterLimitControls(label, hint);
            Gear = new ListParameterLimitControls();

        }

        internal void Fill(GearingStandardizedListParameter parameter)
        {
            Pinion.Fill(parameter.Pinion);
            Gear.Fill(parameter.Gear);
        }

        public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
        {
            Pinion.IsVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Gear;
            Gear.IsVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Pinion;
        }
    }

    /// <summary>
    /// A read-only row of analysis results and their limits for both columns.
    /// </summary>
    internal class AnalysisGridRow : ITableRowElement
    {
        public StaticTextControl Label { get { return PinionControls.Label; } }
        public ParameterLimitControls PinionControls { get; private set; }
        public ParameterLimitControls GearControls { get; private set; }

        public bool IsVisible
        {
            set
            {
                PinionControls.IsVisible = value;
                GearControls.IsVisible = value;
            }
        }

        /// <summary>
        /// When units is null, the fields keep whatever unit they already have.
        /// </summary>
        public AnalysisGridRow(string label, string hint, TFlex.Model.Units.Unit units = null)
        {
            PinionControls = new ParameterLimitControls(label, hint);
            GearControls = new ParameterLimitControls();

            if (units != null)
            {
                PinionControls.SetUnits(units);
                GearControls.SetUnits(units);
            }
        }

        internal void Show()
        {
            IsVisible = true;
        }

        /// <summary>
        /// Limit hints explain what each limit stands for. The top and bottom point variants give
        /// each column its own resource text.
        /// </summary>
        internal void SetCustomLimitHint(string hint)
        {
            PinionControls.Limit.HintText = hint;
            GearControls.Limit.HintText = hint;
        }

        internal void SetBottomPointHint()
        {
            PinionControls.Limit.HintText = Resources.IDS_PinionCurvatureRadiusAtBottomPoint;
            GearControls.Limit.HintText = Resources.IDS_GearCurvatureRadiusAtBottomPoint;
        }

        internal void SetTopPointHint()
        {
            PinionControls.Limit.HintText = Resources.IDS_PinionCurvatureRadiusAtTopPoint;
            GearControls.Limit.HintText = Resources.IDS_GearCurvatureRadiusAtTopPoint;
        }
        /// <summary>
        /// Does nothing unless the pair and both of its sides are present, so the fields keep their
        /// previous values.
        /// </summary>
        internal void Fill(GearingStandardizedParameter parameter)
        {
            if (parameter != null && parameter.Pinion !=null && parameter.Gear != null)
            {
                PinionControls.Fill(parameter.Pinion);
                GearControls.Fill(parameter.Gear);
            }
        }
        /// <summary>
        /// Each column is filled on its own, so a null side leaves only that column unchanged.
        /// </summary>
        internal void Fill(StandardizedParameter pinion, StandardizedParameter gear)
        {
            if (pinion != null)
            {
                PinionControls.Fill(pinion);
            }
            if (gear != null)
            {
                GearControls.Fill(gear);
            }
        }

        /// <summary>
        /// The pinion column hides only its value and limit and keeps its Label, because that Label
        /// captions the whole row. The gear set has no Label, so setting its IsVisible is enough.
        /// </summary>
        public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
        {
            bool isVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Gear;
            PinionControls.Value.IsVisible = isVisible;
            PinionControls.Limit.IsVisible = isVisible;
            GearControls.IsVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Pinion;
        }
    }

    /// <summary>
    /// A display model for one calculation result message, with an icon and a colour.
    /// </summary>
    public class CalculationMessageVM
    {
        public string Message { get; set; }
        public System.Windows.Media.ImageSource Icon { get; set; }
        public System.Windows.Media.Brush Color { get; set; }

        /// <summary>
        /// A warning gets the warning icon in red. Any other result gets the check icon in green.
        /// </summary>
        public CalculationMessageVM(ResultMessage result)
        {
            Message = result.Message;
            if (result.IsWarning)
            {
                Icon = _warning;
                Color = System.Windows.Media.Brushes.Red;
            }
            else
            {
                Icon = _ok;
                Color = System.Windows.Media.Brushes.Green;
            }
        }

        /// <summary>
        /// Loaded once for the type and shared by every instance.
        /// </summary>
        private static System.Windows.Media.ImageSource _ok = Utils.LoadImageSource("check");
        private static System.Windows.Media.ImageSource _warning = Utils.LoadImageSource("warning");
    }
}
