// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the controls that hold other controls
// (group, frame, grid, wrap panel, tab control, form of a panel). They keep what is added to them,
// so a run can find a control below them with FindControl.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Dialogs
{
    /// <summary>A vertical or horizontal group of controls.</summary>
    public class GroupControl : BaseControl
    {
        private readonly Dictionary<int, GroupControlFillType> _fillTypes = new Dictionary<int, GroupControlFillType>();

        public GroupControlOrientation Orientation { get; set; }

        /// <summary>Adds <paramref name="control"/> to the children and returns it.</summary>
        public T Add<T>(T control) where T : BaseControl
        {
            Children.Add(control);
            return control;
        }

        /// <summary>How the child at <paramref name="index"/> fills the group.</summary>
        public void SetChildFillType(int index, GroupControlFillType fillType)
        {
            _fillTypes[index] = fillType;
        }
    }

    /// <summary>A group with a header line.</summary>
    public class FrameControl : GroupControl
    {
        public string HeaderText { get; set; }
    }

    /// <summary>A group that places its children in rows that wrap.</summary>
    public class WrapPanelControl : BaseControl
    {
    }

    /// <summary>A table of cells, each holding at most one control; a control may span cells.</summary>
    public class GridControl : BaseControl
    {
        private readonly Dictionary<(int Row, int Column), BaseControl> _cells = new Dictionary<(int Row, int Column), BaseControl>();
        private readonly Dictionary<(int Row, int Column), int> _columnSpans = new Dictionary<(int Row, int Column), int>();
        private readonly Dictionary<(int Row, int Column), int> _rowSpans = new Dictionary<(int Row, int Column), int>();
        private readonly HashSet<int> _autoWidthColumns = new HashSet<int>();
        private readonly HashSet<int> _autoHeightRows = new HashSet<int>();
        private int _columnCount;

        public GridControl() { }

        public GridControl(string name, int rowCount, int columnCount)
        {
            Name = name;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int RowCount { get; set; }

        public int ColumnCount
        {
            get => _columnCount;
            set
            {
                _columnCount = value;
                while (WidthRatios.Count < value)
                    WidthRatios.Add(1);
            }
        }

        /// <summary>Relative width of each column.</summary>
        public List<double> WidthRatios { get; } = new List<double>();

        public void SetDimensions(int rowCount, int columnCount)
        {
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        /// <summary>Puts <paramref name="control"/> into a cell (replacing what was there); the grid grows to hold it.</summary>
        public void SetControl(int row, int column, BaseControl control)
        {
            if (row < 0 || column < 0)
                throw new ArgumentOutOfRangeException(row < 0 ? nameof(row) : nameof(column));
            if (_cells.TryGetValue((row, column), out var old) && old != null && old.Parent == this)
                old.Parent = null;
            _cells[(row, column)] = control;
            if (control != null)
                control.Parent = this;
            if (row >= RowCount)
                RowCount = row + 1;
            if (column >= ColumnCount)
                ColumnCount = column + 1;
        }

        /// <summary>The control in a cell, or null.</summary>
        public BaseControl GetControl(int row, int column)
        {
            return _cells.TryGetValue((row, column), out var control) ? control : null;
        }

        public void SetColumnSpan(int row, int column, int span) => _columnSpans[(row, column)] = span;

        public void SetRowSpan(int row, int column, int span) => _rowSpans[(row, column)] = span;

        public void SetAutoWidth(int column) => _autoWidthColumns.Add(column);

        /// <summary>Every column takes the width of its content.</summary>
        public void SetAutoWidth()
        {
            for (int i = 0; i < ColumnCount; i++)
                _autoWidthColumns.Add(i);
        }

        public void SetAutoHeight(int row) => _autoHeightRows.Add(row);

        protected override IEnumerable<BaseControl> OwnedControls()
        {
            return Children.Concat(_cells.OrderBy(c => c.Key.Row).ThenBy(c => c.Key.Column).Select(c => c.Value));
        }
    }

    /// <summary>A page of a <see cref="TabControl"/>.</summary>
    public class Tab
    {
        public BaseControl Control { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>The tabs of a <see cref="TabControl"/> in their order.</summary>
    public class TabCollection : IEnumerable<Tab>
    {
        private readonly List<Tab> _tabs = new List<Tab>();

        public int Count => _tabs.Count;

        public Tab this[int index] => _tabs[index];

        /// <summary>Adds a tab at the end; returns its index.</summary>
        public int Add(Tab tab)
        {
            _tabs.Add(tab ?? throw new ArgumentNullException(nameof(tab)));
            return _tabs.Count - 1;
        }

        public int IndexOf(Tab tab) => _tabs.IndexOf(tab);

        public bool Contains(Tab tab) => _tabs.Contains(tab);

        public IEnumerator<Tab> GetEnumerator() => _tabs.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Tabs, one of which is selected.</summary>
    public class TabControl : BaseControl
    {
        private Tab _selectedTab;


        public TabCollection Tabs { get; } = new TabCollection();

        /// <summary>The selected tab (the first one until another is chosen); a change raises <see cref="SelectedTabChanged"/>.</summary>
        public Tab SelectedTab
        {
            get => _selectedTab != null && Tabs.Contains(_selectedTab) ? _selectedTab : Tabs.FirstOrDefault();
            set
            {
                if (ReferenceEquals(SelectedTab, value))
                    return;
                _selectedTab = value;
                Raise(SelectedTabChanged, new TabControlSelectedTabChangedEventArgs(value));
            }
        }

        public event EventHandler<TabControlSelectedTabChangedEventArgs> SelectedTabChanged;

        protected override IEnumerable<BaseControl> OwnedControls()
        {
            return Children.Concat(Tabs.Select(t => t.Control));
        }
    }

    /// <summary>A titled section of a properties panel or a page of a modal dialog.</summary>
    public class ControlsWindowForm : BaseControl
    {
        public ControlsWindowForm() { }

        public ControlsWindowForm(string name)
        {
            Name = name;
        }

        public ControlsWindowForm(string name, string caption)
        {
            Name = name;
            Caption = caption;
        }

        public string Caption { get; set; }

        /// <summary>The controls of the form (the same list as <see cref="BaseControl.Children"/>).</summary>
        public ControlCollection Controls => Children;

        public bool Expanded { get; set; } = true;
        public bool IsStretchHeight { get; set; }
        public bool SupportsFloatingWindow { get; set; }
    }
}
