/*
 * Builds a list control that registers five standard editing buttons and keeps the index returned
 * for each, sets a one-column header, then fills the list with six fixed rows. Each row gets its
 * 1-based position in column 0 and its text in column 1.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.RopeDrive
{
    class RopeDriveElementListControl : SimpleListControl
    {
        /// <summary>
        /// Each index is the value Buttons.Add returned for that button, in the order the buttons
        /// were added.
        /// </summary>
        internal int AddBeforeIndex { get; private set; }
        internal int AddAfterIndex { get; private set; }
        internal int MoveUpIndex { get; private set; }
        internal int MoveDownIndex { get; private set; }
        internal int RemoveIndex { get; private set; }

        public RopeDriveElementListControl()
        {
            AddButtons();

            SetHeaderOfList();

            LoadRows();
        }

        private void AddButtons()
        {
            var buttons = Buttons;

            AddBeforeIndex = buttons.Add(ListControlStandardButton.Insert);
            AddAfterIndex = buttons.Add(ListControlStandardButton.InsertAfter);
            MoveUpIndex = buttons.Add(ListControlStandardButton.MoveUp);
            MoveDownIndex = buttons.Add(ListControlStandardButton.MoveDown);
            RemoveIndex = buttons.Add(ListControlStandardButton.Remove);
        }

        internal void LoadRows()
        {
            ColumnCount = 2;

            // Rows are numbered from RowCount, so the numbering depends on how many rows remain
            // after this reset.
            this.ResetListData();

            AddTestRow("Приводная звёздочка 1");
            AddTestRow("Ведомая звёздочка 2");
            AddTestRow("Натяжная звёздочка 3");
            AddTestRow("Объект корректировки линии цепи");
            AddTestRow("Натяжная звёздочка 4");
            AddTestRow("Обводящая звёздочка");
        }

        private void AddTestRow(string content)
        {
            AddRow();

            // On an empty list, AddRow makes RowCount 1, so row 0 gets "1" in column 0 and the
            // text in column 1.
            var rowCount = RowCount;
            SetContent(rowCount - 1, 0, $"{rowCount}");
            SetContent(rowCount - 1, 1, content);
        }

        private void SetHeaderOfList()
        {
            ColumnCount = 1;

            SetHeader(0, "Имя");
        }
    }
}
