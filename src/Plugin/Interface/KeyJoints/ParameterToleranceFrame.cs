/*
 * Builds and runs one labelled row for a single toleranced parameter. The row is a nine-column
 * grid holding a user-values toggle, the lower deviation or lower limit, the disabled nominal, the
 * upper deviation or upper limit, a list-selection toggle with a read-only tolerance name and a
 * choice button, and a hidden mean. Deviations and limits are tied through the nominal: limit =
 * nominal + deviation, and mean = (lower limit + upper limit) / 2. OnChangedValue,
 * FindToleranceByText and the choice window all recompute these values. UpdateData copies between
 * the controls and a ParameterTolerances object in the direction that isSaved selects.
 * OnToggleChecked keeps the two toggles opposite each other.
 */
using System;
using System.Linq;
using TFlex.ControlService;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Key;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Interface.KeyJoints
{
    internal class ParameterToleranceFrame
    {
        #region Поля

        private readonly DialogEvents _dialogEvents;

        /// <summary>
        /// When false, the list toggle and the tolerance name control are hidden, and UpdateData
        /// saves only the two flags, not the name and values.
        /// </summary>
        private readonly bool _canSelectFromList;

        /// <summary>
        /// Set only by SetWithoutStandardToleranceOption. While true, UpdateData stops switching
        /// the enabled state of the four deviation and limit inputs, so they stay editable.
        /// </summary>
        public bool isWithoutStandardTolerance = false;

        /// <summary>
        /// Still false when the constructor reads it, so the deviation inputs start visible and the
        /// limit inputs start hidden. UpdateData sets it from the viewing mode.
        /// </summary>
        public bool areLimitsUsed = false;

        /// <summary>
        /// Becomes true when a tolerance is taken from the choice window and false when one is
        /// resolved from the name text. It is loaded from ParameterTolerances.IsSetByUser and saved
        /// back to it.
        /// </summary>
        public bool isSetByUser = false;

        #endregion

        #region Свойства

        /// <summary>
        /// Родительская группа
        /// </summary>
        internal GridControl Parent { get; }
        /// <summary>
        /// Статичное наименование параметра
        /// </summary>
        internal StaticTextControl ParameterName { get; }
        /// <summary>
        /// Тумблер выора из списка
        /// </summary>
        internal ToggleControl NameSelectToggle { get; }
        /// <summary>
        /// Числовой ввод нижнего предельного отклонения
        /// </summary>
        internal NumericInputControl LowerToleranceLimitNumeric { get; }
        /// <summary>
        /// Числовой ввод нижней предельной величины
        /// </summary>
        internal NumericInputControl LowerLimitValueNumeric { get; }
        /// <summary>
        /// Числовой ввод величины по стандарту
        /// </summary>
        internal NumericInputControl NominalValueNumeric { get; }
        /// <summary>
        /// Числовой ввод верхнего предельного отклонения
        /// </summary>
        internal NumericInputControl UpperToleranceLimitNumeric { get; }
        /// <summary>
        /// Числовой ввод вержней предельной величины
        /// </summary>
        internal NumericInputControl UpperLimitValueNumeric { get; }
        /// <summary>
        /// Ввод допуска
        /// </summary>
        internal CompoundStringControl ToleranceNameStringControl { get; }
        /// <summary>
        /// Кнопка выбора из окна
        /// </summary>
        public InputControlButton ChooseFromWindowButton { get; }
        /// <summary>
        /// Тумблер ввода пользователем
        /// </summary>
        internal ToggleControl UserUpperLowerToggle { get; }
        /// <summary>
        /// Среднее значение допуска
        /// </summary>
        internal NumericInputControl MeanValueNumeric { get; }

        #endregion

        #region Конструктор

        /// <summary>
        /// The label becomes the row's left label. The column ratios set below match HeaderFrame,
        /// so captions and inputs line up.
        /// </summary>
        public ParameterToleranceFrame(string label, DialogEvents dialogEvents, bool canSelectFromList = true)
        {
            Parent = new GridControl("ToleranceGrid", 1, 9)
            {
                Label = label,
                LabelPosition = LabelPosition.Left,
            };

            _dialogEvents = dialogEvents;
            _canSelectFromList = canSelectFromList;

            Parent.WidthRatios[0] = 0.2;
            Parent.WidthRatios[6] = 0.2;
            Parent.WidthRatios[8] = 0.08;

            UserUpperLowerToggle = new ToggleControl()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 0, UserUpperLowerToggle);

            // Both toggles share OnToggleChecked, which works out from the sender which toggle
            // changed.
            UserUpperLowerToggle.CheckedChanged += OnToggleChecked;

            LowerToleranceLimitNumeric = new NumericInputControl()
            {
                IsVisible = !areLimitsUsed,
                HasUpDown = true,
            };
            // All four deviation and limit inputs report to OnChangedValue, which rewrites the
            // matching input on the same side.
            LowerToleranceLimitNumeric.ValueChanged += OnChangedValue;
            Parent.SetControl(0, 1, LowerToleranceLimitNumeric);

            LowerLimitValueNumeric = new NumericInputControl()
            {
                IsVisible = areLimitsUsed,
                HasUpDown = true,
            };
            LowerLimitValueNumeric.ValueChanged += OnChangedValue;
            Parent.SetControl(0, 2, LowerLimitValueNumeric);

            // Disabled because it is filled only from ParameterTolerances.NominalValue. Every
            // limit and mean calculation in this class adds to it.
            NominalValueNumeric = new NumericInputControl()
            {
                IsEnabled = false,
            };
            Parent.SetControl(0, 3, NominalValueNumeric);

            UpperToleranceLimitNumeric = new NumericInputControl()
            {
                IsVisible = !areLimitsUsed,
                HasUpDown = true,
            };
            UpperToleranceLimitNumeric.ValueChanged += OnChangedValue;
            Parent.SetControl(0, 4, UpperToleranceLimitNumeric);

            UpperLimitValueNumeric = new NumericInputControl()
            {
                IsVisible = areLimitsUsed,
                HasUpDown = true,
            };
            UpperLimitValueNumeric.ValueChanged += OnChangedValue;
            Parent.SetControl(0, 5, UpperLimitValueNumeric);

            NameSelectToggle = new ToggleControl()
            {
                IsVisible = _canSelectFromList,
                HorizontalAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 6, NameSelectToggle);

            NameSelectToggle.CheckedChanged += OnToggleChecked;

            // The text cannot be typed in; it changes through the value list, the choice button or
            // UpdateData. UpdateData fills the list from AvailableTolerances.
            ToleranceNameStringControl = new CompoundStringControl()
            {
                IsVisible = _canSelectFromList,
                IsReadOnly = true,
                ValueListMode = ValueListMode.ValueListOwnerDraw,
            };

            ChooseFromWindowButton = new InputControlButton()
            {
                Icon = Utils.LoadIcon("Choice", 16, 16),
            };
            ToleranceNameStringControl.Buttons.Add(ChooseFromWindowButton);

            ChooseFromWindowButton.Clicked += OnChooseFromWindowButtonClicked;

            Parent.SetControl(0, 7, ToleranceNameStringControl);

            MeanValueNumeric = new NumericInputControl()
            {
                IsVisible = false,
                MinWidth = 10,
            };
            Parent.SetControl(0, 8, MeanValueNumeric);

            // Only the user-values toggle and the two deviation inputs are passed to
            // SubscribeToChanges; the limit inputs are derived from the deviations.
            dialogEvents.SubscribeToChanges(UserUpperLowerToggle);
            dialogEvents.SubscribeToChanges(LowerToleranceLimitNumeric, false);
            dialogEvents.SubscribeToChanges(UpperToleranceLimitNumeric, false);

            // Any text change not made inside SuppressEvents runs FindToleranceByText. This
            // includes the unsuppressed Text assignment at the start of UpdateData's load branch.
            ToleranceNameStringControl.TextChanged += OnToleranceNameStringControlTextChanged;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Установка доступности выбора допуска из стандартов
        /// </summary>
        internal void SetWithoutStandardToleranceOption()
        {
            // Hides both toggles and the name control and enables all four numeric inputs. The
            // flag set here stops UpdateData from disabling those inputs again.
            ToleranceNameStringControl.IsVisible = false;
            UserUpperLowerToggle.IsVisible = false;
            NameSelectToggle.IsVisible = false;
            isWithoutStandardTolerance = true;
            LowerToleranceLimitNumeric.IsEnabled = true;
            UpperToleranceLimitNumeric.IsEnabled = true;
            LowerLimitValueNumeric.IsEnabled = true;
            UpperLimitValueNumeric.IsEnabled = true;
        }

        /// <summary>
        /// Обработка введенного текста
        /// </summary>
        private void OnToleranceNameStringControlTextChanged(object sender, BaseEventArgs e)
        {
            FindToleranceByText();
        }

        /// <summary>
        /// Обновление и отображение данных о допуске из введенного текста
        /// </summary>
        private void FindToleranceByText()
        {
            // An empty or null name leaves every value as it is, and so does a name that
            // GetDeviation cannot resolve.
            string inputToleranceText = ToleranceNameStringControl.Text;

            if (string.IsNullOrEmpty(inputToleranceText))
                return;

            // GetDeviation receives the nominal in millimetres and returns the lower and upper
            // deviations. Example: nominal 10, min -0.036, max 0 gives a lower limit of 9.964, an
            // upper limit of 10 and a mean of 9.982.
            if (VariableTolerance.GetDeviation(inputToleranceText, NominalValueNumeric.Value, StandardUnits.Length.Millimeter, out double min, out double max))
            {
                var toleranceProper=new ToleranceProperties();
                toleranceProper.ToleranceField = inputToleranceText;
                toleranceProper.Max = max;
                toleranceProper.Min = min;
                LowerToleranceLimitNumeric.Value = min;
                LowerToleranceLimitNumeric.Unit = StandardUnits.Length.Millimeter;
                UpperToleranceLimitNumeric.Value = max;
                UpperToleranceLimitNumeric.Unit = StandardUnits.Length.Millimeter;
                LowerLimitValueNumeric.Value = NominalValueNumeric.Value + min;
                LowerLimitValueNumeric.Unit = StandardUnits.Length.Millimeter;
                UpperLimitValueNumeric.Value = NominalValueNumeric.Value + max;
                UpperLimitValueNumeric.Unit = StandardUnits.Length.Millimeter;
                MeanValueNumeric.Value = (LowerLimitValueNumeric.Value + UpperLimitValueNumeric.Value) / 2;
                MeanValueNumeric.Unit = StandardUnits.Length.Millimeter;
                // A tolerance resolved from the name is marked as not chosen through the window.
                isSetByUser = false;
            }
        }
        /// <summary>
        /// Обработка выбора допуска
        /// </summary>
        private void OnChooseFromWindowButtonClicked(object sender, BaseEventArgs e)
        {
            try
            {
                // The result is used only when the window returns true and the chosen field name
                // contains at least one digit, as checked by IsToleranceValid.
                if (PopupManager.ShowSelectToleranceWindow(NominalValueNumeric.Value, StandardUnits.Length.Millimeter, out var selectedToleranceProperties) &&
                    IsToleranceValid(selectedToleranceProperties.ToleranceField))

                {
                    // Suppressing the name control's events stops the Text assignment from running
                    // FindToleranceByText, which would replace the window's values with values
                    // looked up from the text.
                    using (ToleranceNameStringControl.SuppressEvents())
                    {
                        ToleranceNameStringControl.Text = selectedToleranceProperties.ToleranceField;
                        // Значения в окне могут стоять зеркально 
                        if (selectedToleranceProperties.Min > selectedToleranceProperties.Max)
                        {
                            // Orders the pair so the lower input gets the smaller value. Example:
                            // Min 0.02 and Max -0.01 give lower -0.01 and upper 0.02.
                            LowerToleranceLimitNumeric.Value = selectedToleranceProperties.Max;
                            UpperToleranceLimitNumeric.Value = selectedToleranceProperties.Min;
                        }
                        else
                        {
                            LowerToleranceLimitNumeric.Value = selectedToleranceProperties.Min;
                            UpperToleranceLimitNumeric.Value = selectedToleranceProperties.Max;
                        }
                    }

                    LowerToleranceLimitNumeric.Value = LowerToleranceLimitNumeric.Value;
                    LowerToleranceLimitNumeric.Unit = StandardUnits.Length.Millimeter;

                    UpperToleranceLimitNumeric.Value = UpperToleranceLimitNumeric.Value;
                    UpperToleranceLimitNumeric.Unit = StandardUnits.Length.Millimeter;

                    // Limits and mean are rebuilt from the nominal and the ordered deviations, all
                    // in millimetres.
                    LowerLimitValueNumeric.Value = NominalValueNumeric.Value + LowerToleranceLimitNumeric.Value;
                    LowerLimitValueNumeric.Unit = StandardUnits.Length.Millimeter;

                    UpperLimitValueNumeric.Value = NominalValueNumeric.Value + UpperToleranceLimitNumeric.Value;
                    UpperLimitValueNumeric.Unit = StandardUnits.Length.Millimeter;

                    MeanValueNumeric.Value = (LowerLimitValueNumeric.Value + UpperLimitValueNumeric.Value) / 2;
                    MeanValueNumeric.Unit = StandardUnits.Length.Millimeter;

                    // Saved later as ParameterTolerances.IsSetByUser, which records that the
                    // tolerance came from the window.
                    isSetByUser = true;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Обработка переключения тумблеров
        /// </summary>
        private void OnToggleChecked(object sender, CheckedChangedEventArgs e)
        {
            // Senders other than a ToggleControl are ignored.
            if (!(sender is ToggleControl toggle))
                return;

            // The other toggle gets the opposite state. Checking UserUpperLowerToggle unchecks
            // NameSelectToggle, and the other way round. A null state on the sender leaves the
            // other toggle unchecked.
            ToggleControl otherToggle = toggle == NameSelectToggle ? UserUpperLowerToggle : NameSelectToggle;
            otherToggle.IsChecked = toggle.IsChecked == false;

            // Если переключились на выбор из списка, обновляем отображение допуска
            if (toggle == NameSelectToggle)
            {
                FindToleranceByText();
            }
        }

        /// <summary>
        /// Обновление данных
        /// </summary>
        /// <param name="parameterTolerances"> Свойства величин с допуском </param>
        /// <param name="viewingMode"> Режим отображения величин </param>
        /// <param name="isSaved"> Сохранение данных </param>
        internal void UpdateData(ParameterTolerances parameterTolerances, ToleranceViewingMode viewingMode, bool isSaved)
        {
            // Besides swapping the visible columns, this records the mode in areLimitsUsed.
            if (viewingMode == ToleranceViewingMode.Deviations)
            {
                areLimitsUsed = false;
                Parent.WidthRatios[2] = 0;
                Parent.WidthRatios[5] = 0;

                Parent.WidthRatios[1] = 1;
                Parent.WidthRatios[4] = 1;

                LowerLimitValueNumeric.IsVisible = false;
                LowerToleranceLimitNumeric.IsVisible = true;
                UpperLimitValueNumeric.IsVisible = false;
                UpperToleranceLimitNumeric.IsVisible = true;
            }
            else
            {
                areLimitsUsed = true;
                Parent.WidthRatios[1] = 0;
                Parent.WidthRatios[4] = 0;

                Parent.WidthRatios[2] = 1;
                Parent.WidthRatios[5] = 1;

                LowerLimitValueNumeric.IsVisible = true;
                LowerToleranceLimitNumeric.IsVisible = false;
                UpperLimitValueNumeric.IsVisible = true;
                UpperToleranceLimitNumeric.IsVisible = false;
            }

            // When true, data goes from the controls into parameterTolerances. When false, it goes
            // from parameterTolerances into the controls.
            if (isSaved)
            {
                // The name and values are saved only for rows that allow list selection; the two
                // flags below are saved in both cases.
                if (_canSelectFromList)
                {
                    parameterTolerances.Name = ToleranceNameStringControl.Text;
                    parameterTolerances.LowerValue.Value = LowerToleranceLimitNumeric.Value;
                    parameterTolerances.LowerValue.Unit = LowerToleranceLimitNumeric.Unit;
                    parameterTolerances.UpperValue.Value = UpperToleranceLimitNumeric.Value;
                    parameterTolerances.UpperValue.Unit = UpperToleranceLimitNumeric.Unit;

                    // Limits and mean are recomputed from the deviations before they are copied,
                    // so the saved limits always equal nominal plus deviation. Example: nominal
                    // 20, deviations -0.052 and 0 give 19.948, 20 and a mean of 19.974.
                    LowerLimitValueNumeric.Value = NominalValueNumeric.Value + LowerToleranceLimitNumeric.Value;
                    UpperLimitValueNumeric.Value = NominalValueNumeric.Value + UpperToleranceLimitNumeric.Value;
                    MeanValueNumeric.Value = (LowerLimitValueNumeric.Value + UpperLimitValueNumeric.Value) / 2;
                    parameterTolerances.LowerLimitValue.Value = LowerLimitValueNumeric.Value;
                    parameterTolerances.LowerLimitValue.Unit = LowerLimitValueNumeric.Unit;
                    parameterTolerances.UpperLimitValue.Value = UpperLimitValueNumeric.Value;
                    parameterTolerances.UpperLimitValue.Unit = UpperLimitValueNumeric.Unit;
                    parameterTolerances.MeanValue.Value = MeanValueNumeric.Value;
                    parameterTolerances.MeanValue.Unit = MeanValueNumeric.Unit;
                }

                // An indeterminate toggle state is saved as false.
                parameterTolerances.IsUserUpperLowerValues = UserUpperLowerToggle.IsChecked ?? false;
                parameterTolerances.IsSetByUser = isSetByUser;
            }
            else
            {
                // из параметров в диалоговое окно
                ToleranceNameStringControl.Text = parameterTolerances.Name;
                NominalValueNumeric.Value = parameterTolerances.NominalValue.Value;
                NominalValueNumeric.Unit = parameterTolerances.NominalValue.Unit;
                LowerToleranceLimitNumeric.Value = parameterTolerances.LowerValue.Value;
                LowerToleranceLimitNumeric.Unit = parameterTolerances.LowerValue.Unit;
                UpperToleranceLimitNumeric.Value = parameterTolerances.UpperValue.Value;
                UpperToleranceLimitNumeric.Unit = parameterTolerances.UpperValue.Unit;

                LowerLimitValueNumeric.Value = parameterTolerances.LowerLimitValue.Value;
                LowerLimitValueNumeric.Unit = parameterTolerances.LowerLimitValue.Unit;
                UpperLimitValueNumeric.Value = parameterTolerances.UpperLimitValue.Value;
                UpperLimitValueNumeric.Unit = parameterTolerances.UpperLimitValue.Unit;
                MeanValueNumeric.Value = parameterTolerances.MeanValue.Value;
                MeanValueNumeric.Unit = parameterTolerances.MeanValue.Unit;

                // The limits and mean loaded just above are overwritten with values recomputed
                // from the loaded nominal and deviations.
                LowerLimitValueNumeric.Value = NominalValueNumeric.Value + LowerToleranceLimitNumeric.Value;
                UpperLimitValueNumeric.Value = NominalValueNumeric.Value + UpperToleranceLimitNumeric.Value;
                MeanValueNumeric.Value = (LowerLimitValueNumeric.Value + UpperLimitValueNumeric.Value) / 2;

                NameSelectToggle.IsVisible = _canSelectFromList;
                ToleranceNameStringControl.IsVisible = _canSelectFromList;

                bool isUserUpperLowerValues = parameterTolerances.IsUserUpperLowerValues;
                isSetByUser = parameterTolerances.IsSetByUser;

                // Unless SetWithoutStandardToleranceOption was called, the numeric inputs are
                // editable only when the stored data says the values were entered by the user.
                if (!isWithoutStandardTolerance)
                {
                    LowerToleranceLimitNumeric.IsEnabled = isUserUpperLowerValues;
                    UpperToleranceLimitNumeric.IsEnabled = isUserUpperLowerValues;
                    LowerLimitValueNumeric.IsEnabled = isUserUpperLowerValues;
                    UpperLimitValueNumeric.IsEnabled = isUserUpperLowerValues;
                }

                // Events are suppressed so that setting the toggle does not run OnToggleChecked,
                // which would flip NameSelectToggle and start a lookup in the middle of loading.
                using (UserUpperLowerToggle.SuppressEvents())
                {
                    UserUpperLowerToggle.IsChecked = isUserUpperLowerValues;
                }

                if (_canSelectFromList)
                {
                    // The name is set without triggering a lookup. The list is rebuilt with the
                    // available names followed by a divider; with no names it stays empty and gets
                    // no divider.
                    using (ToleranceNameStringControl.SuppressEvents())
                    {
                        ToleranceNameStringControl.Text = parameterTolerances.Name;
                        ToleranceNameStringControl.ValueList.Clear();
                        if (parameterTolerances.AvailableTolerances.Count > 0)
                        {
                            foreach (string availableToleranceName in parameterTolerances.AvailableTolerances)
                            {
                                ToleranceNameStringControl.ValueList.Add(new ValueListItem(availableToleranceName));
                            }
                            ToleranceNameStringControl.ValueList.Add(new ValueListItem(ValueListItemType.Divider));
                        }
                    }
                    // The name control and the list toggle take the opposite state to the
                    // user-values flag.
                    ToleranceNameStringControl.IsEnabled = !isUserUpperLowerValues;

                    using (NameSelectToggle.SuppressEvents())
                    {
                        NameSelectToggle.IsChecked = !isUserUpperLowerValues;
                    }
                }
            }

            // найти допуск, если переключились с одного варианта на другой
            if (!isSaved)
            {
                // On load, the name is resolved against the newly loaded nominal. If it resolves,
                // the deviations, limits and mean set above are replaced; if it is empty or does
                // not resolve, they are kept.
                FindToleranceByText();
            }

            // The numeric controls' own UpdateData is called only when the user-values toggle is
            // checked, in the same direction as isSaved, with the matching ParameterTolerances
            // value.
            if (UserUpperLowerToggle.IsChecked == true)
            {
                LowerToleranceLimitNumeric.UpdateData(parameterTolerances.LowerValue, isSaved);
                UpperToleranceLimitNumeric.UpdateData(parameterTolerances.UpperValue, isSaved);

                LowerLimitValueNumeric.UpdateData(parameterTolerances.LowerLimitValue, isSaved);
                UpperLimitValueNumeric.UpdateData(parameterTolerances.UpperLimitValue, isSaved);
                MeanValueNumeric.UpdateData(parameterTolerances.MeanValue, isSaved);
            }
        }
        /// <summary>
        /// Определение допуска в соответствии с формулами обозначения допусков на рабочих чертежах
        /// </summary>
        /// <param name="inputTolerance"> Допуск </param>
        /// <returns></returns>
        internal bool IsToleranceValid(string inputTolerance)
        {
            // Проверяем, есть ли в строке хотя бы одна цифра
            return inputTolerance.Any(char.IsDigit);
        }
        /// <summary>
        /// Обработка изменения значений пользователем
        /// </summary>
        public void OnChangedValue(object sender, ValueChangedEventArgs e)
        {
            // Если меняли предельную величину на одну из сторон
            if (sender == LowerLimitValueNumeric)
            {
                // Deviation = limit − nominal on this side, and limit = nominal + deviation in the
                // other branches. The sender's events are suppressed while its counterpart is set,
                // so when the counterpart writes back into the sender, no further round starts.
                // Example: nominal 10 and a lower limit of 9.95 give a lower deviation of -0.05.
                using (LowerLimitValueNumeric.SuppressEvents())
                {
                    LowerToleranceLimitNumeric.Value = LowerLimitValueNumeric.Value - NominalValueNumeric.Value;
                }
            }
            else if (sender == LowerToleranceLimitNumeric)
            {
                using (LowerToleranceLimitNumeric.SuppressEvents())
                {
                    LowerLimitValueNumeric.Value = NominalValueNumeric.Value + LowerToleranceLimitNumeric.Value;
                }
            }
            else if (sender == UpperLimitValueNumeric)
            {
                using (UpperLimitValueNumeric.SuppressEvents())
                {
                    UpperToleranceLimitNumeric.Value = UpperLimitValueNumeric.Value - NominalValueNumeric.Value;
                }
            }
            else if (sender == UpperToleranceLimitNumeric)
            {
                using (UpperToleranceLimitNumeric.SuppressEvents())
                {
                    UpperLimitValueNumeric.Value = NominalValueNumeric.Value + UpperToleranceLimitNumeric.Value;
                }
            }
        }

        /// <summary>
        /// Добавление числового ввода
        /// </summary>
        /// <param name="dialogEvents"> Пространство отслеживания событий </param>
        /// <param name="label"> Заголовок </param>
        /// <returns></returns>
        internal NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
        {
            // The new input is in millimetres, accepts variables and has up/down buttons. It is
            // passed to SubscribeToChanges with false, and the method returns whatever Parent.Add
            // returns.
            var control = new NumericInputControl()
            {
                Label = label,
                AllowVariable = true,
                HasUpDown = true,
                Unit = StandardUnits.Length.Millimeter,
            };

            dialogEvents.SubscribeToChanges(control, false);
            return Parent.Add(control);
        }

        #endregion
    }
}
