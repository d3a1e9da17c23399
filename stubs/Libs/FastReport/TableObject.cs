// Replacement for the FastReport library (not served by any registry): the table object, its
// columns, rows and cells, with only the members that the plug-in calls.
using System;
using System.Collections.Generic;

namespace FastReport.Table
{
    /// <summary>A column of a table: its width in report units.</summary>
    public class TableColumn
    {
        public float Width { get; set; } = 64f;
    }

    /// <summary>
    /// A row of a table. Its height is the set height, or, when AutoSize is on, the height of its
    /// tallest single-row cell.
    /// </summary>
    public class TableRow
    {
        internal readonly List<TableCell> Cells = new List<TableCell>();

        internal float Height { get; set; } = 18.9f;

        public bool AutoSize { get; set; }

        internal float ActualHeight
        {
            get
            {
                if (!AutoSize)
                    return Height;
                float height = 0;
                foreach (var cell in Cells)
                {
                    if (cell != null && cell.RowSpan <= 1)
                        height = Math.Max(height, cell.Height);
                }
                return height > 0 ? height : Height;
            }
        }
    }

    /// <summary>A cell of a table: a text that may span columns and rows and may hold child objects.</summary>
    public class TableCell : TextObject
    {
        private int _colSpan = 1;
        private int _rowSpan = 1;

        public int ColSpan
        {
            get => _colSpan;
            set => _colSpan = Math.Max(1, value);
        }

        public int RowSpan
        {
            get => _rowSpan;
            set => _rowSpan = Math.Max(1, value);
        }

        /// <summary>Whether the cell draws its own border.</summary>
        public bool FlagUseBorder { get; set; }

        internal ObjectCollection Objects { get; } = new ObjectCollection();

        public void AddChild(Base child)
        {
            Objects.Add(child);
        }
    }

    /// <summary>
    /// A table laid out in columns and rows; this[column, row] is the cell in that column and row.
    /// Its height is the sum of its rows' heights.
    /// </summary>
    public class TableObject : ReportComponentBase
    {
        public List<TableColumn> Columns { get; } = new List<TableColumn>();

        public List<TableRow> Rows { get; } = new List<TableRow>();

        public int ColumnCount
        {
            get => Columns.Count;
            set
            {
                while (Columns.Count < value)
                {
                    Columns.Add(new TableColumn());
                    foreach (var row in Rows)
                        row.Cells.Add(new TableCell());
                }
                while (Columns.Count > value && Columns.Count > 0)
                {
                    Columns.RemoveAt(Columns.Count - 1);
                    foreach (var row in Rows)
                        row.Cells.RemoveAt(row.Cells.Count - 1);
                }
            }
        }

        public int RowCount
        {
            get => Rows.Count;
            set
            {
                while (Rows.Count < value)
                {
                    var row = new TableRow();
                    for (int i = 0; i < Columns.Count; i++)
                        row.Cells.Add(new TableCell());
                    Rows.Add(row);
                }
                while (Rows.Count > value && Rows.Count > 0)
                    Rows.RemoveAt(Rows.Count - 1);
            }
        }

        public TableCell this[int column, int row]
        {
            get => Rows[row].Cells[column];
            set => Rows[row].Cells[column] = value ?? new TableCell();
        }

        public override float Height
        {
            get
            {
                if (Rows.Count == 0)
                    return base.Height;
                float height = 0;
                foreach (var row in Rows)
                    height += row.ActualHeight;
                return height;
            }
            set => base.Height = value;
        }
    }
}
