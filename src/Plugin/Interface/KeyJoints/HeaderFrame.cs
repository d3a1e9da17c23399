/*
 * Builds the caption row shown above the tolerance rows. It is a one-row, nine-column grid with
 * the same column indices and the same fixed widths for columns 0, 6 and 8 as
 * ParameterToleranceFrame, so each caption sits over its input column. Columns 0, 6 and 8 hold
 * hidden controls that only reserve width. Column 3 and column 7 always carry visible captions.
 * UpdateData swaps which caption pair is shown: the deviation captions in columns 1 and 4, or the
 * limit captions in columns 2 and 5.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.Interface.KeyJoints
{
    internal class HeaderFrame
    {
        #region Свойства

        /// <summary>
        /// Родительская группа
        /// </summary>
        internal GridControl Parent { get; }
        /// <summary>
        /// Тумблер
        /// </summary>
        internal ToggleControl Toggle { get; }
        /// <summary>
        /// Статичный текст
        /// </summary>
        internal StaticTextControl StaticTextControl { get; }
        /// <summary>
        /// Нижнее предельное отклонение
        /// </summary>
        internal StaticTextControl LowerToleranceLimitName { get; }
        /// <summary>
        /// Нижняя предельная величина
        /// </summary>
        internal StaticTextControl LowerLimitName { get; }
        /// <summary>
        /// Величина по стандарту
        /// </summary>
        internal StaticTextControl NominalName { get; }
        /// <summary>
        /// Верхнее предельное отклонение
        /// </summary>
        internal StaticTextControl UpperToleranceLimitName { get; }
        /// <summary>
        /// Верхняя предельная величина
        /// </summary>
        internal StaticTextControl UpperLimitName { get; }
        /// <summary>
        /// Допуск
        /// </summary>
        internal StaticTextControl ToleranceName { get; }
        /// <summary>
        /// Среднее значение
        /// </summary>
        internal StaticTextControl MeanValueName { get; }

        #endregion

        #region Конструктор

        public HeaderFrame()
        {
            // The label is empty but left-positioned, like the row labels that
            // ParameterToleranceFrame puts on the left of its grid.
            Parent = new GridControl("NamesGrid", 1, 9)
            {
                Label = "",
                LabelPosition = LabelPosition.Left,
            };

            // These three ratios must stay equal to the ones set in the ParameterToleranceFrame
            // constructor, or the captions drift away from their inputs. Columns 1, 2, 4 and 5 get
            // their ratios later, in UpdateData.
            Parent.WidthRatios[0] = 0.2;
            Parent.WidthRatios[6] = 0.2;
            Parent.WidthRatios[8] = 0.08;

            // Hidden text in column 0 takes up the width of the user-values toggle column in the
            // rows beneath.
            StaticTextControl = new StaticTextControl()
            {
                Text = "  ",
                IsVisible = false,
            };
            Parent.SetControl(0, 0, StaticTextControl);

            // Deviation captions go in columns 1 and 4 and limit captions in columns 2 and 5,
            // matching the numeric inputs at the same indices in ParameterToleranceFrame.
            LowerToleranceLimitName = new StaticTextControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Tolerance_Window_LowerToleranceLimit,
                TextAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 1, LowerToleranceLimitName);

            LowerLimitName = new StaticTextControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Tolerance_Window_LowerLimit,
                TextAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 2, LowerLimitName);

            NominalName = new StaticTextControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Tolerance_Window_Nominal,
                TextAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 3, NominalName);

            UpperToleranceLimitName = new StaticTextControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Tolerance_Window_UpperToleranceLimit,
                TextAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 4, UpperToleranceLimitName);

            UpperLimitName = new StaticTextControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Tolerance_Window_UpperLimit,
                TextAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 5, UpperLimitName);

            // An invisible toggle fills column 6, which holds the list-selection toggle in each
            // tolerance row.
            Toggle = new ToggleControl()
            {
                IsVisible = false,
            };
            Parent.SetControl(0, 6, Toggle);

            ToleranceName = new StaticTextControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Tolerance_Window_Tolerance,
                TextAlignment = HorizontalAlignment.Center,
            };
            Parent.SetControl(0, 7, ToleranceName);

            // Hidden and given the same MinWidth of 10 as MeanValueNumeric, so column 8 behaves
            // the same as the mean-value column in the rows.
            MeanValueName = new StaticTextControl()
            {
                Text = " ",
                IsVisible = false,
                MinWidth = 10,
            };
            Parent.SetControl(0, 8, MeanValueName);
        }

        #endregion

        #region Методы

        /// <summary>
        /// Обновление данных
        /// </summary>
        /// <param name="viewingMode"> Режим отображения величин </param>
        /// <param name="isSaved"> Сохранение данных </param>
        internal void UpdateData(ToleranceViewingMode viewingMode, bool isSaved)
        {
            // Deviations mode shows deviations (columns 1 and 4) and collapses limit columns 2 and 5 to
            // zero width; the other mode does the reverse. Both frames must switch the same way.
            if (viewingMode == ToleranceViewingMode.Deviations)
            {
                Parent.WidthRatios[2] = 0;
                Parent.WidthRatios[5] = 0;

                Parent.WidthRatios[1] = 1;
                Parent.WidthRatios[4] = 1;

                // Captions are hidden as well as their columns being set to zero width, matching
                // what ParameterToleranceFrame.UpdateData does with its numeric inputs.
                LowerLimitName.IsVisible = false;
                LowerToleranceLimitName.IsVisible = true;
                UpperLimitName.IsVisible = false;
                UpperToleranceLimitName.IsVisible = true;
            }
            else
            {
                Parent.WidthRatios[1] = 0;
                Parent.WidthRatios[4] = 0;

                Parent.WidthRatios[2] = 1;
                Parent.WidthRatios[5] = 1;

                LowerLimitName.IsVisible = true;
                LowerToleranceLimitName.IsVisible = false;
                UpperLimitName.IsVisible = true;
                UpperToleranceLimitName.IsVisible = false;
            }
        }

        #endregion
    }
}
