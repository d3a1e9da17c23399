// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the arguments of the controls' events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Dialogs
{
    public class BaseEventArgs : EventArgs
    {
    }

    /// <summary>The lock toggle of a control changed; <see cref="Arg"/> is the new state.</summary>
    public class LockedChangedEventArgs : BaseEventArgs
    {
        public LockedChangedEventArgs(CheckState arg)
        {
            Arg = arg;
        }

        public CheckState Arg { get; }
        public bool Checked => Arg == CheckState.Checked;
        public bool IsNotChecked => Arg != CheckState.Checked;
    }

    public class CheckedChangedEventArgs : BaseEventArgs
    {
        public CheckedChangedEventArgs(CheckState state)
        {
            State = state;
        }

        public CheckState State { get; }
    }

    public class ValueChangedEventArgs : BaseEventArgs
    {
        public ValueChangedEventArgs(double oldValue, double newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public double OldValue { get; }
        public double NewValue { get; }
    }

    public class SliderControlValueChangedEventArgs : BaseEventArgs
    {
        public SliderControlValueChangedEventArgs(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }

    public class SelectControlItemChangedEventArgs : BaseEventArgs
    {
        public SelectControlItemChangedEventArgs(SelectControlItem oldItem, SelectControlItem newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public SelectControlItem OldItem { get; }
        public SelectControlItem NewItem { get; }
    }

    public class TabControlSelectedTabChangedEventArgs : BaseEventArgs
    {
        public TabControlSelectedTabChangedEventArgs(Tab selectedTab)
        {
            SelectedTab = selectedTab;
        }

        public Tab SelectedTab { get; }
    }

    public class ListControlSelectionChangedEventArgs : BaseEventArgs
    {
        public ListControlSelectionChangedEventArgs(IEnumerable<int> newSelectedRows)
        {
            NewSelectedRows = newSelectedRows.ToArray();
        }

        public int[] NewSelectedRows { get; }
    }

    public class ListControlCellEditEventArgs : BaseEventArgs
    {
        public ListControlCellEditEventArgs(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }
    }

    public class ListControlIconClickedEventArgs : BaseEventArgs
    {
        public ListControlIconClickedEventArgs(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public bool Handled { get; set; }
    }

    /// <summary>What changed in an object select control's list (edit begun, rows removed, objects created).</summary>
    public class ObjectSelectControlStateUpdateEventArgs : BaseEventArgs
    {
        public ObjectSelectControlStateUpdateEventArgs(bool hasNewEditBegun, IEnumerable<ObjectSelectControlItem> removedObjects, IEnumerable<int> createdObjects)
        {
            HasNewEditBegun = hasNewEditBegun;
            RemovedObjects = (removedObjects ?? Enumerable.Empty<ObjectSelectControlItem>()).ToList();
            CreatedObjects = (createdObjects ?? Enumerable.Empty<int>()).ToList();
        }

        public bool HasNewEditBegun { get; }
        public IReadOnlyList<ObjectSelectControlItem> RemovedObjects { get; }
        /// <summary>Ids of the create menu entries run by the user.</summary>
        public IReadOnlyList<int> CreatedObjects { get; }
        public bool HasRemovedObjects => RemovedObjects.Count > 0;
        public bool HasCreatedObjects => CreatedObjects.Count > 0;
    }
}
