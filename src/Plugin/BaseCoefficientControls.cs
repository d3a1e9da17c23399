/*
 * Builds a three-column input grid (label, pinion, gear) and wires its controls to one change
 * notification. Each Add method places controls at the row held in currentRow and then moves it
 * down, so rows appear in the order the methods are called; the constructor fills row 0 with the
 * column headers first. Editable numeric controls, hardness groups and ISO pit selectors re-raise
 * their change events as OnInputChanged. The UpdateParameter overloads copy control state into
 * parameter objects: an unchecked lock means the user's value is in use. The Set overloads push
 * rounded defaults and stored values back into the controls inside SuppressEvents scopes.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    using static Constants;

    /// <summary>
    /// Базовый класс контроллов для ввода данных.
    /// </summary>
    internal class BaseCoefficientControls
    {
        /// <summary>
        /// Raised by the editable controls wired here: applied changes, unlocking, hardness group
        /// changes and ISO pit selection changes. The sender is this in most handlers but null for
        /// controls from AddNumericPairCustomUnits, AddNumericCustomUnits and
        /// AddNumericWithStaticText, so subscribers should not rely on it.
        /// </summary>
        public event EventHandler OnInputChanged;

        /// <summary>
        /// Таблица с коэффициентами.
        /// </summary>
        public GridControl CoeffGrid { get; }

        /// <summary>
        /// Видимость заголовков парных контролов.
        /// </summary>
        public bool HeaderLabelsVisible
        {
            // Setter only; it casts both header texts to BaseControl to reach IsVisible, so the
            // two headers are always shown or hidden together.
            set
            {
                (_leftColumnHeader as BaseControl).IsVisible = value;
                (_rightColumnHeader as BaseControl).IsVisible = value;
            }
        }

        /// <summary>
        /// Uses the pinion and gear resource labels as the titles above the second and third
        /// columns.
        /// </summary>
        public BaseCoefficientControls() : this(Properties.Resources.IDS_PinionLabel, Properties.Resources.IDS_GearLabel)
        { }


        /// <summary>
        /// Список пар контролов, что используются в контроле.
        /// </summary>
        protected List<ITableRowElement> _pairs { get; private set; } = new List<ITableRowElement>();

        /// <summary>
        /// Given to ManyValuesText by the Set overloads that take a BevelAccuracyParameter; derived
        /// classes may replace it before those calls.
        /// </summary>
        protected string FieldManyValuesText { get; set; } = Resources.IDS_BevelAccuracyGostParameters_NonStandardValue;

        /// <summary>
        /// Column indices for CoeffGrid. Total is 3, the column count: it sets ColumnCount and is
        /// the span used for a full-width row in AddBaseControl.
        /// </summary>
        protected enum Columns
        {
            Label = 0,
            Pinion = 1,
            Gear = 2,
            Total = 3,
        }

        /// <summary>
        /// Название текущих параметров(при вводе/изменении)
        /// </summary>
        private readonly StaticTextControl _leftColumnHeader, _rightColumnHeader;

        /// <summary>
        /// Кол-во элементов.
        /// </summary>
        protected int currentRow = 0;

        /// <summary>
        /// Lays out row 0 with the two titles. Any Add call made afterwards starts at row 1.
        /// </summary>
        public BaseCoefficientControls(string leftColumnTitle, string rightColumnTitle)
        {
            // RowCount is set once to 30 and nothing in this class changes it again. Count the Add
            // calls of a derived layout against that figure.
            CoeffGrid = new GridControl { ColumnCount = (int)Columns.Total, RowCount = 30 };

            // Only column 0, the label column, gets auto width; the pinion and gear columns keep
            // their grid defaults.
            CoeffGrid.SetAutoWidth(0);

            _leftColumnHeader = new StaticTextControl { Text = leftColumnTitle };
            // The label cell of row 0 stays empty, so the titles sit directly above the pinion and
            // gear inputs.
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, _leftColumnHeader);

            _rightColumnHeader = new StaticTextControl { Text = rightColumnTitle };
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, _rightColumnHeader);

            // Moves the cursor past the header row; without it the first added row would overwrite
            // the titles.
            currentRow++;
        }

        /// <summary>
        /// Writes a section title spanning all three columns and takes one row.
        /// </summary>
        protected void AddHeader(string title)
        {
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, new StaticTextControl { Text = title });
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, 3);

            currentRow++;
        }

        /// <summary>
        /// Only the right title changes, to the rack label; SetHeaderLabelsTextByOriginal restores
        /// the gear label. The left title is never touched.
        /// </summary>
        public void SetHeaderLabelsTextByRack()
        {
            _rightColumnHeader.Text = Resources.IDS_RackLabel;
        }

        public void SetHeaderLabelsTextByOriginal()
        {
            _rightColumnHeader.Text = Resources.IDS_GearLabel;
        }

        /// <summary>
        /// The separator spans all three columns. It is returned so callers can keep a reference,
        /// for example to change its visibility later.
        /// </summary>
        protected SeparatorControl AddSeparator()
        {
            var separator = new SeparatorControl();
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, separator);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, 3);

            currentRow++;

            return separator;
        }

        /// <summary>
        /// Convenience overload: editable and without variables. The unit makes the main AddPair
        /// give both sides a default of 0 in that unit.
        /// </summary>
        protected NumericControlPair AddPair(string hint, string label, Unit units)
        {
            return AddPair(new ParameterNameInfo(hint, label, units));
        }

        /// <summary>
        /// Основной метод-конструктор контролов для ввода данных.
        /// </summary>
        protected NumericControlPair AddPair(ParameterNameInfo info, bool isReadonly = false, bool allowVariable = false)
        {

            // The pair is registered in _pairs before layout, so derived code can reach every pair
            // created through this path.
            NumericControlPair pair = new NumericControlPair(info.Symbol, info.Name);
          
            _pairs.Add(pair);

            // The label goes in column 0. The NumericGroup holds both inputs and spans the pinion
            // and gear columns, so the two inputs share one cell.
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, pair.Label);

            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, pair.NumericGroup);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, 2);

            var pinion = pair.Pinion;
            var gear = pair.Gear;

            // Настройка характеристик контролов.
            Action<NumericInputControl> setupProperties = (control) =>
            {
                // Read-only controls get only IsReadOnly. They get no handlers, so they never
                // raise OnInputChanged, and their AllowVariable and lock settings are left as the
                // control sets them.
                if (isReadonly)
                {
                    control.IsReadOnly = true;
                }
                else
                {
                    control.AllowVariable = allowVariable;
                    control.LockMode = ToolVisibility.Visible; // замок расчета всегда показывается, даже не при наведении
                    // Unlocking clears the control's value and notifies listeners (see
                    // OnControlUnlocked).
                    control.Unlocked += OnControlUnlocked;
                    control.LockedChanged += OnLockedChanged;


                    // Each applied edit is forwarded as OnInputChanged with this as sender.
                    control.ChangesApplied += (sender, args) =>
                    {
                        OnInputChanged?.Invoke(this, EventArgs.Empty);
                    };
                }
            };

            // setupProperties does not touch the grid, so advancing the row before or after it
            // gives the same layout.
            currentRow++;

            // Выполнение предварительной настройки.
            setupProperties(pinion);
            setupProperties(gear);


            // With a unit, both sides get a default of 0 in that unit inside SuppressEvents
            // scopes. Without one, the controls keep whatever default they were built with.
            if (info.Unit != null)
            {
                using (pair.Pinion.SuppressEvents())
                using (pair.Gear.SuppressEvents())
                {
                    pair.Pinion.SetDefaultValue(0, info.Unit);
                    pair.Gear.SetDefaultValue(0, info.Unit);
                }
            }
            
            return pair;
        }

        /// <summary>
        /// Overload without a unit; it forwards isReadonly and leaves allowVariable false.
        /// </summary>
        protected NumericControlPair AddPair(string hint, string label, bool isReadonly = false)
        {
            return AddPair(new ParameterNameInfo(hint, label), isReadonly);
        }

        /// <summary>
        /// Relabels both sides with "±" and turns off AutoAddLabelColon. It returns the same pair,
        /// so calls can be chained, e.g. AddPlusMinus(AddPair(...)).
        /// </summary>
        protected NumericControlPair AddPlusMinus(NumericControlPair pair)
        {
            AddPlusMinus(pair.Pinion);
            AddPlusMinus(pair.Gear);
            return pair;
        }

        protected NumericInputControl AddPlusMinus(NumericInputControl control)
        {
            control.Label = "±";
            control.AutoAddLabelColon = false;
            return control;
        }

        /// <summary>
        /// With fullRow the control spans all Total (3) columns from the label column. Otherwise it
        /// spans the pinion and gear columns and the label cell stays empty. Either way it takes
        /// one row.
        /// </summary>
        protected void AddBaseControl(BaseControl control, bool fullRow = false)
        {
            if (fullRow)
            {
                CoeffGrid.SetControl(currentRow, (int)Columns.Label, control);
                CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, (int)Columns.Total);
            }
            else
            {
                CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, 2);
            }

            currentRow++;
        }

        /// <summary>
        /// Adds one shared input instead of a pinion/gear pair. The label is the symbol alone, or
        /// "symbol, units" when customUnits is given: symbol "m" with customUnits "mm" gives "m,
        /// mm". The parameter's full name becomes the hint.
        /// </summary>
        protected NumericInputControl AddSingleParameter(ParameterNameInfo info, bool isReadonly = false, bool allowVariable = false, string customUnits = "", ColumnPosition columnPosition = ColumnPosition.BothColumns)
        {

            var label = new StaticTextControl { Text = String.IsNullOrEmpty(customUnits) ? info.Symbol : info.Symbol + ", " + customUnits, HintText = info.Name };
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, label);

            var control = new NumericInputControl();
            // BothColumns spans the pinion and gear columns. First uses only the pinion column and
            // Second only the gear column. For any other value the control is not placed, but the
            // row still advances.
            switch (columnPosition)
            {
                case ColumnPosition.BothColumns:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, 2);
                    break;
                case ColumnPosition.First:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    break;
                case ColumnPosition.Second:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Gear, control);
                    break;
            }

            currentRow++;

            // Read-only single parameters also disable the lock tool and get no handlers.
            if (isReadonly == true)
            {
                control.IsReadOnly = true;
                control.LockMode = ToolVisibility.Disabled;
            }
            else
            {
                // An editable field starts with a persistent, checked lock. UpdateParameter reads
                // a checked lock as UseValue false, so a new field starts out using the default.
                control.AllowVariable = allowVariable;
                control.LockMode = ToolVisibility.Visible;
                control.LockBehavior = ControlLockBehavior.Persistent;
                control.LockState = CheckState.Checked;
                control.Unlocked += OnControlUnlocked;
                control.LockedChanged += OnLockedChanged;

                control.ChangesApplied += (sender, args) =>
                {
                    OnInputChanged?.Invoke(this, EventArgs.Empty);
                };

                control.LockMode = ToolVisibility.Visible;
            }

            // Sets a default of 0 in info.Unit through SetDefault, not SetDefaultValue. This is
            // done without a SuppressEvents scope, unlike AddPair.
            if (info.Unit != null)
            {
                control.SetDefault(0, info.Unit);
            }

            return control;
        }

        /// <summary>
        /// Overload with no unit and all flags at their defaults: editable, both columns.
        /// </summary>
        protected NumericInputControl AddSingleParameter(string hint, string label)
        {
            return AddSingleParameter(new ParameterNameInfo(hint, label));
        }

        /// <summary>
        /// Lower bound 0, upper bound the largest value of Range.AnyRealValue, so negative inputs
        /// fall outside the range. It returns the control for chaining.
        /// </summary>
        protected NumericInputControl AddPositiveRange(NumericInputControl control)
        {
            control.Range = new Range(0, Range.AnyRealValue.Max);
            return control;
        }

        /// <summary>
        /// The pinion and gear groups each sit in their own cell with no span. The pair's
        /// IsReadonly flag is set before layout.
        /// </summary>
        protected NumericPairCustomUnitsGroup AddNumericPairCustomUnits(ParameterNameInfo info, bool isReadonly)
        {
            var pair = new NumericPairCustomUnitsGroup(info.Symbol, info.Name);
            _pairs.Add(pair);
            pair.IsReadonly = isReadonly;

            CoeffGrid.SetControl(currentRow, (int)Columns.Label, pair.Label);
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, pair.Pinion.Group);
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, pair.Gear.Group);

            currentRow++;

            // Only editable pairs get handlers. They are attached to the inner Numeric controls,
            // and OnInputChanged is raised with a null sender.
            if (!isReadonly)
            {  
                pair.Pinion.Numeric.ChangesApplied += (sender, args) =>
                {
                    OnInputChanged?.Invoke(null, EventArgs.Empty);
                };
                pair.Pinion.Numeric.Unlocked += OnControlUnlocked;
                pair.Pinion.Numeric.LockedChanged += OnLockedChanged;

                pair.Gear.Numeric.ChangesApplied += (sender, args) =>
                {
                    OnInputChanged?.Invoke(null, EventArgs.Empty);
                };
                pair.Gear.Numeric.Unlocked += OnControlUnlocked;
                pair.Gear.Numeric.LockedChanged += OnLockedChanged;
            }

            return pair;
        }

        /// <summary>
        /// Passes info.Name as the hint and info.Symbol as the label to the string overload, whose
        /// parameters are (hint, label).
        /// </summary>
        protected NumericCustomUnitsGroup AddNumericCustomUnits(ParameterNameInfo info, bool isReadonly)
        {
            return AddNumericCustomUnits(info.Name, info.Symbol, isReadonly);
        }

        protected NumericCustomUnitsGroup AddNumericCustomUnits(string hint, string label, bool isReadonly)
        {
            // The group constructor takes the label first and the hint second, the reverse of this
            // method's parameter order.
            var control = new NumericCustomUnitsGroup(label, hint);
            control.IsReadonly = isReadonly;

            CoeffGrid.SetControl(currentRow, (int)Columns.Label, control.Label);
            // One group spans the pinion and gear columns; there is no per-side split.
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control.Control.Group);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, 2);

            currentRow++;

            if (!isReadonly)
            {
                control.Control.Numeric.ChangesApplied += (sender, args) =>
                {
                    OnInputChanged?.Invoke(null, EventArgs.Empty);
                };
                control.Control.Numeric.Unlocked += OnControlUnlocked;
                control.Control.Numeric.LockedChanged += OnLockedChanged;
            }

            return control;
        }

        /// <summary>
        /// The toggle spans all three columns. No handler is attached here, so a caller must
        /// subscribe if a toggle change should raise OnInputChanged.
        /// </summary>
        protected ToggleControl AddToggle(string label)
        {
            var toggle = new ToggleControl { Text = label };
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, toggle);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, 3);

            currentRow++;

            return toggle;
        }

        /// <summary>
        /// Shared Unlocked handler. It assumes the sender is a NumericInputControl, clears its
        /// value so the field shows its default again, then notifies listeners.
        /// </summary>
        protected void OnControlUnlocked(object sender, BaseEventArgs e)
        {
            (sender as NumericInputControl).ClearValue();
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shared LockedChanged handler: it refreshes the control's up/down buttons after its lock
        /// state changes.
        /// </summary>
        protected void OnLockedChanged(object sender, BaseEventArgs e)
        {
            (sender as NumericInputControl).CheckUpDownButtons();
            return;
        }

        /// <summary>
        /// Copies each side of the pair into its own DoubleDefaultParameter, pinion first.
        /// </summary>
        protected void UpdateParameter(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
        {
            UpdateParameter(pair.Pinion, pinion);
            UpdateParameter(pair.Gear, gear);
        }

        /// <summary>
        /// An unchecked lock means the user's value is active. Value is copied whatever the lock
        /// state, so with the lock checked the parameter gets UseValue false but still receives the
        /// control's current Value.
        /// </summary>
        protected void UpdateParameter(NumericInputControl control, DoubleDefaultParameter parameter)
        {
            var useValue = control.LockState == CheckState.Unchecked;

            parameter.UseValue = useValue;
            parameter.Value = control.Value;
        }

        protected void UpdateParameter(NumericControlPair controlPair, DoubleDefaultPair parameters)
        {
            UpdateParameter(controlPair.Pinion, parameters.Pinion);
            UpdateParameter(controlPair.Gear, parameters.Gear);
        }

        protected void UpdateParameter(NumericControlPair controlPair, IntDefaultPair parameters)
        {
            UpdateParameter(controlPair.Pinion, parameters.Pinion);
            UpdateParameter(controlPair.Gear, parameters.Gear);
        }

        /// <summary>
        /// The control value is rounded with Math.Round's default midpoint-to-even rule: 2.5
        /// becomes 2, 3.5 becomes 4 and 2.6 becomes 3. The buttons are then refreshed.
        /// </summary>
        protected void UpdateParameter(NumericInputControl control, IntDefaultParameter parameter)
        {
            var useValue = control.LockState == CheckState.Unchecked;

            parameter.UseValue = useValue;
            parameter.Value = (int)Math.Round(control.Value);

            control.CheckUpDownButtons();
        }

        /// <summary>
        /// Each side's DoubleDefaultUnitParameter reads what it needs from the control through
        /// SetValue, then both sides' buttons are refreshed.
        /// </summary>
        protected void UpdateParameter(NumericControlPair pair, DoubleDefaultUnitPair unitPair)
        {
            unitPair.Pinion.SetValue(pair.Pinion);
            unitPair.Gear.SetValue(pair.Gear);

            pair.Pinion.CheckUpDownButtons();
            pair.Gear.CheckUpDownButtons();
        }

        /// <summary>
        /// Single-control version; unlike the pair version it does not refresh the up/down buttons.
        /// </summary>
        protected void UpdateParameter(NumericInputControl control, DoubleDefaultUnitParameter parameter)
        {
            parameter.SetValue(control);
        }

        /// <summary>
        /// Writes the values of a DoublePair into both sides in one unit.
        /// </summary>
        protected void Set(NumericControlPair control, DoublePair defaultValues, Unit unit)
        {
            Set(control.Pinion, defaultValues.Pinion, unit);
            Set(control.Gear, defaultValues.Gear, unit);
        }

        /// <summary>
        /// Writes the actual value, not the default, rounded by RoundByGeneralPrecision and in the
        /// given unit. It then sets IsValid from IsValueInRange and does not touch the lock state.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue, Unit unit)
        {        
            using (control.SuppressEvents())
            {
                control.SetValue(defaultValue.RoundByGeneralPrecision(), null, unit);

                control.IsValid = control.IsValueInRange;

                control.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Each pair-level Set overload below splits its data into pinion and gear halves and calls
        /// a single-control Set. Bevel data supplies the second side from Wheel; worm data supplies
        /// the first from Worm and the second from Wheel.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear,
            ContactStressDataObj defaultValue)
        {
            Set(pair.Pinion, pinion, defaultValue.Pinion);
            Set(pair.Gear, gear, defaultValue.Gear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, AccuracyDataPair defaults)
        {
            Set(pair.Pinion, pinion, defaults.Pinion.Value);
            Set(pair.Gear, gear, defaults.Gear.Value);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear,
            double defaultPinion, double defaultGear)
        {
            Set(pair.Pinion, pinion, defaultPinion);
            Set(pair.Gear, gear, defaultGear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BendingStressDataObj defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Gear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BevelDoublePair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Wheel);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BevelAccuracyParameter defaults)
        {
            // The same BevelAccuracyParameter serves as the default for both sides.
            Set(pair.Pinion, parameter.Pinion, defaults);
            Set(pair.Gear, parameter.Gear, defaults);
        }

        protected void Set(NumericControlPair pair, IntDefaultPair parameter, int defaultValuePinion, int defaultValueGear)
        {
            Set(pair.Pinion, parameter.Pinion, defaultValuePinion);
            Set(pair.Gear, parameter.Gear, defaultValueGear);
        }

        /// <summary>
        /// The integer default is set in the control's DefaultUnit without rounding. When UseValue
        /// is false the control is neither cleared nor relocked, and the buttons are not refreshed,
        /// unlike the double overload.
        /// </summary>
        protected void Set(NumericInputControl control, IntDefaultParameter parameter, int defaultValue)
        {
            using (control.SuppressEvents())
            {
                control.SetDefaultValue(defaultValue, control.DefaultUnit);

                if (parameter.UseValue == true)
                {
                    // A focused control is skipped so a refresh does not overwrite what the user
                    // is typing; the lock is still opened.
                    if (control.IsFocused == false)
                        control.SetValue(parameter.Value);
                    control.LockState = CheckState.Unchecked;
                }
            }
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BevelAccuracyDoublePair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Wheel);
        }

        /// <summary>
        /// After the normal Set, the field is marked as "many values" when the default is not by
        /// standard and the user has no value. IsByStandard false with UseValue false gives true;
        /// UseValue true gives false.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultParameter parameter, BevelAccuracyParameter defaultParameter)
        {
            Set(control, parameter, defaultParameter.Value);

            using (control.SuppressEvents())
            {
                control.ManyValuesText = FieldManyValuesText;
                control.IsManyValues = !defaultParameter.IsByStandard && !parameter.UseValue;
            }
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair parameter, BevelAccuracyDoublePair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Wheel);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair parameter, Gears.Worm.WormAccuracyDoublePair defaults)
        {
            // For worm data the worm value goes to the pinion-side control and the wheel value to
            // the gear side.
            Set(pair.Pinion, parameter.Pinion, defaults.Worm);
            Set(pair.Gear, parameter.Gear, defaults.Wheel);
        }

        protected void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter, BevelAccuracyParameter defaultParameter)
        {
            // The default is shown in the parameter's BaseUnit. The many-values marking matches
            // the DoubleDefaultParameter variant.
            Set(control, parameter, defaultParameter.Value, parameter.BaseUnit);

            using (control.SuppressEvents())
            {
                control.ManyValuesText = FieldManyValuesText;
                control.IsManyValues = !defaultParameter.IsByStandard && !parameter.UseValue;
            }
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, ContactStressDataObj defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Gear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, AccuracyDataPair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion.Value);
            Set(pair.Gear, parameter.Gear, defaults.Gear.Value);
        }

        /// <summary>
        /// The order matters. Without a user value the control is cleared first, so the newly set
        /// default is what it shows. The default is rounded and set in DefaultUnit. A user value is
        /// then written, unless the control has focus, and the lock is opened. The lock is not
        /// re-checked when UseValue is false.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultParameter parameter, double defaultValue)
        {
            using (control.SuppressEvents())
            {
                if (parameter.UseValue == false)
                {
                    control.ClearValue();
                }

                control.SetDefaultValue(defaultValue.RoundByGeneralPrecision(), control.DefaultUnit);

                if (parameter.UseValue == true)
                {
                    if (control.IsFocused == false)
                        control.SetValue(parameter.Value);
                    control.LockState = CheckState.Unchecked;
                }

                control.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Contact and bending stress defaults are always shown in megapascals, whatever the
        /// parameter's own unit.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, ContactStressDataObj defaults)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, StandardUnits.Pressure.Megapascal);
            Set(pair.Gear, unitPair.Gear, defaults.Gear, StandardUnits.Pressure.Megapascal);
        }

        /// <summary>
        /// Bevel defaults use each side's own BaseUnit, so the pinion and gear sides may differ.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, BevelDoublePair defaults)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, unitPair.Pinion.BaseUnit);
            Set(pair.Gear, unitPair.Gear, defaults.Wheel, unitPair.Gear.BaseUnit);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, BendingStressDataObj defaults)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, StandardUnits.Pressure.Megapascal);
            Set(pair.Gear, unitPair.Gear, defaults.Gear, StandardUnits.Pressure.Megapascal);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, DoublePair defaults, Unit defaultUnits)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, defaultUnits);
            Set(pair.Gear, unitPair.Gear, defaults.Gear, defaultUnits);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, BevelAccuracyDoublePair defaults, Unit defaultUnits)
        {
            // Only the numeric Value of each accuracy entry is used; the standard flag is ignored
            // in this overload.
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion.Value, defaultUnits);
            Set(pair.Gear, unitPair.Gear, defaults.Wheel.Value, defaultUnits);
        }

        /// <summary>
        /// The rounded default is set in defUnits. When a user value exists, a bound variable takes
        /// priority over the plain number; the lock is then opened and the control switched to the
        /// parameter's unit. Without a user value the current contents are not cleared, unlike the
        /// DoubleDefaultParameter overload.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter, double defaultValue, Unit defUnits)
        {
            using (control.SuppressEvents())
            {
                control.SetDefaultValue(defaultValue.RoundByGeneralPrecision(), defUnits);
                if (parameter.UseValue)
                {
                    // A null VariableHolder and a holder with a null Value both fall through to
                    // the plain-number branch, which also unbinds any variable.
                    if (parameter.VariableHolder?.Value != null)
                    {
                        control.Variable = parameter.VariableHolder.Value;
                    }
                    else
                    {
                        control.Value = parameter.Value;
                        control.Variable = null;
                    }
                    control.LockState = CheckState.Unchecked;
                    control.Unit = parameter.Unit;

                }

                control.CheckUpDownButtons();
            }
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair parameterUnitPair,
            GearingStandardizedParameter defaults, Unit defaultUnit)
        {
            Set(pair.Pinion, parameterUnitPair.Pinion, defaults.Pinion, defaultUnit);
            Set(pair.Gear, parameterUnitPair.Gear, defaults.Gear, defaultUnit);
        }

        /// <summary>
        /// IsValid reflects whether the standardized default is in range, not the user's value.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter,
            StandardizedParameter defaultParameter, Unit defaultUnit)
        {
            Set(control, parameter, defaultParameter.Value, defaultUnit);

            using (control.SuppressEvents())
            {
                control.IsValid = defaultParameter.IsInRange();
                control.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Forwards a selection change as OnInputChanged; derived classes can attach it to their
        /// select controls.
        /// </summary>
        protected void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The label, pinion group and gear group take the three cells of one row with no spans.
        /// The local function re-raises each group's change as OnInputChanged with this as sender.
        /// </summary>
        protected HardnessGroupPair AddHardnessPair(string hint, string label)
        {
            void SetupHandler(CheckedHardnessGroup group)
            {
                group.OnInputChanged += (sender, args) =>
                {
                    OnInputChanged?.Invoke(this, EventArgs.Empty);
                };
            }

            var label_ = new StaticTextControl { Text = label, HintText = hint };
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, label_);

            var pinion = new CheckedHardnessGroup();
            SetupHandler(pinion);
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, pinion);
            var gear = new CheckedHardnessGroup();

            SetupHandler(gear);
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, gear);

            currentRow++;

            return new HardnessGroupPair { Pinion = pinion, Gear = gear };
        }

        /// <summary>
        /// Only the pinion and gear cells are filled, so the label column of this row stays empty.
        /// Each selection change raises OnInputChanged.
        /// </summary>
        protected IsoPitsPermissableGroupPair AddIsoPitSelectControls()
        {
            var pinion = new IsoPitsPermissibleSelectControl();
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, pinion);
            pinion.SelectedItemChanged += (sender, args) =>
            {
                OnInputChanged?.Invoke(this, EventArgs.Empty);
            };

            var gear = new IsoPitsPermissibleSelectControl();
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, gear);
            gear.SelectedItemChanged += (sender, args) =>
            {
                OnInputChanged?.Invoke(this, EventArgs.Empty);
            };

            currentRow++;

            return new IsoPitsPermissableGroupPair { Pinion = pinion, Gear = gear };
        }

        /// <summary>
        /// Each hardness group gets its stored hardness, its current hardness unit type, its
        /// default and its default unit type. The three overloads differ only in where the defaults
        /// come from.
        /// </summary>
        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness,
            TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear,
            ContactStressDataObj defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Gear, defUnitGear);
        }

        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness,
            TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear,
            BevelDoublePair defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Wheel, defUnitGear);
        }

        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness,
            TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear,
            BendingStressDataObj defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Gear, defUnitGear);
        }


        /// <summary>
        /// With breakLine the label takes a row of its own across the grid and the field the next
        /// row; labelFirst then puts the label row above the field (else below it). Without
        /// breakLine the label stands in the label column of the field's row.
        /// </summary>
        protected NumericWithStaticText AddNumericWithStaticText(ParameterNameInfo info,
          bool isReadonly = false, bool positiveRange = false, ColumnPosition columnPosition = ColumnPosition.BothColumns,
          bool labelFirst = true, bool breakLine = false)
        {

            var label = new StaticTextControl { Text = info.Symbol, HintText = info.Name };
            // With currentRow at 5 and no breakLine, label and field share row 5 and the cursor
            // ends at 6. With breakLine and labelFirst, the label spans row 5, the field is on 6
            // and the cursor ends at 7. With breakLine alone, the field is on 5, the label on 6
            // and the cursor ends at 7.
            int labelRow = currentRow;
            if (breakLine)
            {
                labelRow = labelFirst ? currentRow : currentRow + 1;
                if (labelFirst)
                    currentRow++;
            }
            CoeffGrid.SetControl(labelRow, (int)Columns.Label, label);
            if (breakLine)
                CoeffGrid.SetColumnSpan(labelRow, (int)Columns.Label, 3);

            var control = new NumericInputControl();

            // Read-only here only sets IsReadOnly. The lock tool is not disabled, and the handlers
            // below are attached in both cases.
            if (isReadonly == true)
            {
                control.IsReadOnly = true;
            }
            else
            {
                control.LockMode = ToolVisibility.Visible;
                control.LockBehavior = ControlLockBehavior.Persistent;
                control.LockState = CheckState.Checked;
            }

            if (positiveRange == true)
            {
                control.Range = new Range(0, Range.AnyRealValue.Max);
            }

            if (info.Unit != null)
            {
                control.SetDefault(0, info.Unit);
            }

            // Raised with a null sender, like the custom-units groups.
            control.ChangesApplied += (sender, args) =>
            {
                OnInputChanged?.Invoke(null, EventArgs.Empty);
            };

            switch (columnPosition)
            {
                case ColumnPosition.BothColumns:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, 2);
                    break;
                case ColumnPosition.First:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    break;
                case ColumnPosition.Second:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Gear, control);
                    break;
            }

            currentRow++;
            // The extra step skips the label row placed below the field.
            if (breakLine && !labelFirst)
                currentRow++;

            control.Unlocked += OnControlUnlocked;
            control.LockedChanged += OnLockedChanged;

            // Precision comes from the general settings after the control is placed and wired.
            GeneralUtils.Utils.SetNumericPrecisionByGeneralSettings(control);

            return new NumericWithStaticText { NumericControl = control, Text = label };
        }

        /// <summary>
        /// Links two controls both ways: each one copies the other's applied value and lock state.
        /// </summary>
        public void Link(NumericInputControl first, NumericInputControl second)
        {
            SetupControlListener(first, second);
            SetupControlListener(second, first);
        }

        /// <summary>
        /// On an applied change, the value is copied only when the target's lock is unchecked and
        /// the listener has no focus. If the first control is unlocked and set to 10, the second
        /// becomes unlocked and shows 10; locking the first again locks and clears the second.
        /// </summary>
        private void SetupControlListener(NumericInputControl target, NumericInputControl listener)
        {
            target.ChangesApplied += (sender, args) =>
            {
                // Writes to the listener happen inside its SuppressEvents scope.
                using (listener.SuppressEvents())
                {
                    if (target.LockState == CheckState.Unchecked && listener.IsFocused == false)
                    {
                        listener.Value = target.Value;
                    }
                }
            };

            target.LockedChanged += (sender, args) =>
            {
                using (listener.SuppressEvents())
                {
                    listener.LockState = target.LockState;
                    // Locking the target also clears the listener's value, so the linked field
                    // returns to its default along with its source.
                    if (target.LockState == CheckState.Checked)
                    {
                        listener.LockState = CheckState.Checked;
                        listener.ClearValue();
                    }
                }
            };
        }

        /// <summary>
        /// Passes info.Name as the hint and info.Symbol as the label, then gives both sides a
        /// default of 0 in info.Unit when one is given.
        /// </summary>
        protected NumericControlPair AddReadonlyControlPair(ParameterNameInfo info, bool positiveRange = false)
        {
            NumericControlPair control = AddReadonlyControlPair(info.Name, info.Symbol, positiveRange);
            if (info.Unit != null)
            {
                control.Gear.SetDefault(0, info.Unit);
                control.Pinion.SetDefault(0, info.Unit);
            }
            return control;
        }

        protected NumericControlPair AddReadonlyControlPair(string hint, string label, bool positiveRange)
        {
            // The pair is created through the editable AddPair path, so it keeps its
            // ChangesApplied and lock handlers; only the lock tool is disabled here.
            NumericControlPair control = AddPair(hint, label);

            control.Pinion.LockMode = ToolVisibility.Disabled;
            control.Gear.LockMode = ToolVisibility.Disabled;

            if (positiveRange == true)
            {
                AddPositiveRange(control.Pinion);
                AddPositiveRange(control.Gear);
            }

            return control;
        }

        /// <summary>
        /// The gear control's current unit is used for both sides.
        /// </summary>
        protected void Set(NumericControlPair control, DoublePair defaultValues)
        {
            Set(control, defaultValues, control.Gear.Unit);
        }

        protected void Set(NumericControlPair control, BevelDoublePair defaultValues)
        {
            // Each side is written in its own current unit, with bevel Wheel data on the gear
            // side.
            Set(control.Pinion, defaultValues.Pinion);
            Set(control.Gear, defaultValues.Wheel);
        }

        protected void Set(NumericControlPair control, Gears.Worm.WormDoublePair defaultValues)
        {
            Set(control.Pinion, defaultValues.Worm);
            Set(control.Gear, defaultValues.Wheel);
        }

        /// <summary>
        /// The value is written in the control's current unit, so no unit change happens.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue)
        {
            Set(control, defaultValue, control.Unit);
        }

        /// <summary>
        /// Acts only when the configured precision is below 0.000001; 1e-7 is applied and 0.001
        /// leaves everything untouched. It walks two levels: grid children and their children. Only
        /// NumericInputControls found at the second level are updated; controls placed directly in
        /// grid cells are not.
        /// </summary>
        protected void SetPrecisionInAllConrols()
        {
            if (Settings.Instance.ControlPrecisionValue < 0.000001)
            {
                foreach (var topLvlPair in CoeffGrid.Children)
                {
                    foreach (var pairItems in topLvlPair.Children)
                    {
                        if (pairItems is NumericInputControl)
                        {
                            (pairItems as NumericInputControl).Precision = Settings.Instance.ControlPrecisionValue;
                        }
                    }
                }               
            }
                
        }
    }


}
