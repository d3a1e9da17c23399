// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the list (table) control and its buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Dialogs
{
    /// <summary>A table of rows and columns; each cell keeps its content, icon, tool tip and alignment.</summary>
    public class SimpleListControl : BaseControl
    {
        private class Cell
        {
            public object Content;
            public Icon Icon;
            public string ToolTip;
            public ListItemAlignment? Alignment;
        }

        private class Row
        {
            public readonly Dictionary<int, Cell> Cells = new Dictionary<int, Cell>();
            public int ParentRow = -1;
            public bool IsExpanded;
        }

        private readonly List<Row> _rows = new List<Row>();
        private readonly Dictionary<int, string> _headers = new Dictionary<int, string>();
        private readonly Dictionary<int, double> _widthCoefficients = new Dictionary<int, double>();
        private readonly Dictionary<int, ListItemAlignment> _defaultAlignments = new Dictionary<int, ListItemAlignment>();
        private readonly HashSet<int> _editableColumns = new HashSet<int>();
        private readonly HashSet<int> _treeColumns = new HashSet<int>();
        private int _selectedRow = -1;

        public SimpleListControl()
        {
            Buttons = new ListControlButtonCollection(this);
            // A new list comes with its standard Insert and Delete buttons; callers add the others.
            Buttons.Add(ListControlStandardButton.Insert);
            Buttons.Add(ListControlStandardButton.Delete);
        }

        public SimpleListControl(string name, int rowCount, int columnCount) : this()
        {
            Name = name;
            ColumnCount = columnCount;
            RowCount = rowCount;
        }

        public ListControlButtonCollection Buttons { get; }
        public int ColumnCount { get; set; }

        /// <summary>Number of rows; setting it adds empty rows or drops the last ones.</summary>
        public int RowCount
        {
            get => _rows.Count;
            set
            {
                while (_rows.Count < value)
                    _rows.Add(new Row());
                if (_rows.Count > value)
                    _rows.RemoveRange(value, _rows.Count - value);
                if (_selectedRow >= _rows.Count)
                    _selectedRow = -1;
            }
        }

        public ListControlSelectionMode SelectionMode { get; set; }
        public ListControlEditMode EditMode { get; set; }
        public bool IsHierarchyOn { get; set; }
        /// <summary>Whether the standard buttons act on the rows themselves (add, move, delete).</summary>
        public bool IsDefaultButtonHandlersOn { get; set; } = true;

        /// <summary>The selected row, -1 for none; a change raises <see cref="SelectionChanged"/>.</summary>
        public int SelectedRow
        {
            get => _selectedRow;
            set
            {
                if (value >= RowCount)
                    throw new ArgumentOutOfRangeException(nameof(value));
                if (value < 0)
                    value = -1;
                if (_selectedRow == value)
                    return;
                _selectedRow = value;
                Raise(SelectionChanged, new ListControlSelectionChangedEventArgs(value < 0 ? new int[0] : new[] { value }));
            }
        }

        public event EventHandler<ListControlSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<ListControlIconClickedEventArgs> IconClicked;
        public event EventHandler<ListControlCellEditEventArgs> CellEditBegin;

        /// <summary>Row and column of the cell being edited, or null.</summary>
        public (int Row, int Column)? EditedCell { get; private set; }

        public void AddRow()
        {
            _rows.Add(new Row());
        }

        /// <summary>Adds a row whose cells hold <paramref name="contents"/> from the first column on.</summary>
        public void AddRow(params object[] contents)
        {
            AddRow();
            for (int column = 0; column < contents.Length; column++)
                SetContent(_rows.Count - 1, column, contents[column]);
        }

        public void RemoveAll()
        {
            _rows.Clear();
            SelectedRow = -1;
        }

        private Cell GetCell(int row, int column)
        {
            if (row < 0 || row >= _rows.Count)
                throw new ArgumentOutOfRangeException(nameof(row));
            if (column < 0 || column >= Math.Max(ColumnCount, 1))
                throw new ArgumentOutOfRangeException(nameof(column));
            if (!_rows[row].Cells.TryGetValue(column, out var cell))
                _rows[row].Cells[column] = cell = new Cell();
            return cell;
        }

        public void SetContent(int row, int column, object content) => GetCell(row, column).Content = content;

        /// <summary>What a cell holds, or null.</summary>
        public object GetContent(int row, int column) => GetCell(row, column).Content;

        public void SetIcon(int row, int column, Icon icon) => GetCell(row, column).Icon = icon;

        public void SetToolTip(int row, int column, string toolTip) => GetCell(row, column).ToolTip = toolTip;

        public void SetAlignment(int row, int column, ListItemAlignment alignment) => GetCell(row, column).Alignment = alignment;

        public void SetDefaultAlignment(int column, ListItemAlignment alignment) => _defaultAlignments[column] = alignment;

        public void SetHeader(int column, string header) => _headers[column] = header;

        /// <summary>Header of the first column.</summary>
        public void SetHeader(string header) => SetHeader(0, header);

        public void SetHeaders(params string[] headers)
        {
            for (int column = 0; column < headers.Length; column++)
                SetHeader(column, headers[column]);
        }

        public void SetWidthCoefficient(int column, double coefficient) => _widthCoefficients[column] = coefficient;

        public void SetWidthCoefficients(params double[] coefficients)
        {
            for (int column = 0; column < coefficients.Length; column++)
                SetWidthCoefficient(column, coefficients[column]);
        }

        public void SetColumnEditable(int column, bool editable)
        {
            if (editable)
                _editableColumns.Add(column);
            else
                _editableColumns.Remove(column);
        }

        public void SetColumnTree(int column, bool isTree)
        {
            if (isTree)
                _treeColumns.Add(column);
            else
                _treeColumns.Remove(column);
        }

        public void SetParentRow(int row, int parentRow)
        {
            if (row < 0 || row >= _rows.Count)
                throw new ArgumentOutOfRangeException(nameof(row));
            _rows[row].ParentRow = parentRow;
        }

        public void SetExpanded(int row, bool expanded)
        {
            if (row < 0 || row >= _rows.Count)
                throw new ArgumentOutOfRangeException(nameof(row));
            _rows[row].IsExpanded = expanded;
        }

        public bool IsExpanded(int row)
        {
            if (row < 0 || row >= _rows.Count)
                throw new ArgumentOutOfRangeException(nameof(row));
            return _rows[row].IsExpanded;
        }

        /// <summary>Groups several changes of the list; the list is redrawn once when the scope is disposed.</summary>
        public IDisposable StartChangesScope() => SuppressEvents();

        public void EndCellEditing()
        {
            EditedCell = null;
        }

        /// <summary>Acts as a user selecting <paramref name="row"/>.</summary>
        public void UserSelectRow(int row) => SelectedRow = row;

        /// <summary>Acts as a user clicking the icon of a cell; returns whether a handler took the click.</summary>
        public bool UserClickIcon(int row, int column)
        {
            var args = new ListControlIconClickedEventArgs(row, column);
            Raise(IconClicked, args);
            return args.Handled;
        }

        /// <summary>Acts as a user starting to edit a cell of an editable column.</summary>
        public void UserBeginCellEdit(int row, int column)
        {
            if (!_editableColumns.Contains(column) || (EditMode & ListControlEditMode.Enabled) == 0)
                throw new InvalidOperationException("The column is not editable.");
            EditedCell = (row, column);
            Raise(CellEditBegin, new ListControlCellEditEventArgs(row, column));
        }

        /// <summary>Acts as a user pressing a button of the list: with the default handlers on, the standard buttons change the rows.</summary>
        public void UserPressButton(ListControlButton button)
        {
            if (!button.IsEnabled || !button.IsVisible)
                return;
            if (IsDefaultButtonHandlersOn && button.StandardButton.HasValue)
                ApplyStandardButton(button.StandardButton.Value);
            button.RaiseClicked();
        }

        private void ApplyStandardButton(ListControlStandardButton standardButton)
        {
            int row = SelectedRow;
            switch (standardButton)
            {
                case ListControlStandardButton.Insert:
                case ListControlStandardButton.AddBefore:
                    _rows.Insert(row < 0 ? 0 : row, new Row());
                    break;
                case ListControlStandardButton.InsertAfter:
                case ListControlStandardButton.AddAfter:
                    _rows.Insert(row < 0 ? _rows.Count : row + 1, new Row());
                    break;
                case ListControlStandardButton.Delete:
                case ListControlStandardButton.Remove:
                    if (row >= 0)
                    {
                        _rows.RemoveAt(row);
                        _selectedRow = -1;
                        SelectedRow = Math.Min(row, _rows.Count - 1);
                    }
                    break;
                case ListControlStandardButton.MoveUp:
                case ListControlStandardButton.Up:
                    if (row > 0)
                    {
                        (_rows[row - 1], _rows[row]) = (_rows[row], _rows[row - 1]);
                        SelectedRow = row - 1;
                    }
                    break;
                case ListControlStandardButton.MoveDown:
                case ListControlStandardButton.Down:
                    if (row >= 0 && row < _rows.Count - 1)
                    {
                        (_rows[row + 1], _rows[row]) = (_rows[row], _rows[row + 1]);
                        SelectedRow = row + 1;
                    }
                    break;
            }
        }
    }

    /// <summary>A button of a list control; a standard one when made from <see cref="ListControlStandardButton"/>.</summary>
    public class ListControlButton
    {
        public ListControlButton() { }

        internal ListControlButton(ListControlStandardButton standardButton)
        {
            StandardButton = standardButton;
        }

        public ListControlStandardButton? StandardButton { get; }
        public Icon Icon { get; set; }
        public string ToolTip { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsVisible { get; set; } = true;

        public event EventHandler<BaseEventArgs> Clicked;

        internal void RaiseClicked() => Clicked?.Invoke(this, new BaseEventArgs());
    }

    /// <summary>The buttons of a list control, by index or by standard button.</summary>
    public class ListControlButtonCollection : IEnumerable<ListControlButton>
    {
        private readonly List<ListControlButton> _buttons = new List<ListControlButton>();

        internal ListControlButtonCollection(SimpleListControl owner)
        {
        }

        public int Count => _buttons.Count;

        public ListControlButton this[int index] => _buttons[index];

        public ListControlButton this[ListControlStandardButton standardButton] => _buttons.First(b => b.StandardButton == standardButton);

        /// <summary>Adds a button; returns its index.</summary>
        public int Add(ListControlButton button)
        {
            _buttons.Add(button ?? throw new ArgumentNullException(nameof(button)));
            return _buttons.Count - 1;
        }

        /// <summary>Adds a standard button; returns its index.</summary>
        public int Add(ListControlStandardButton standardButton) => Add(new ListControlButton(standardButton));

        public bool Contains(ListControlStandardButton standardButton) => _buttons.Any(b => b.StandardButton == standardButton);

        public IEnumerator<ListControlButton> GetEnumerator() => _buttons.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
