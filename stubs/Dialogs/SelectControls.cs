// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the item select control and the model object selector.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TFlex.Model;

namespace TFlex.Dialogs
{
    /// <summary>A drop-down list (or tool bar, radio buttons, ...) of items, one of which is selected.</summary>
    public class SelectControl : BaseControl
    {
        private SelectControlItem _selectedItem;

        public SelectControl()
        {
            Items = new SelectControlItemCollection(this);
        }

        public SelectControlItemCollection Items { get; }

        public SelectControlMode Mode { get; set; }
        public bool AllowComboBoxMode { get; set; } = true;
        public bool AllowListBoxMode { get; set; } = true;
        public bool AllowRadioButtonMode { get; set; } = true;
        public bool AllowToolBarMode { get; set; } = true;
        public bool AllowWrapRadioButtonMode { get; set; } = true;
        public bool AllowWrapToolBarMode { get; set; } = true;

        /// <summary>
        /// The selected item, or null; a change raises <see cref="SelectedItemChanged"/>. An item
        /// that is not in the list leaves the selection as it is.
        /// </summary>
        public SelectControlItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (value != null && !Items.Contains(value))
                    return;
                if (ReferenceEquals(_selectedItem, value))
                    return;
                var old = _selectedItem;
                _selectedItem = value;
                Raise(SelectedItemChanged, new SelectControlItemChangedEventArgs(old, value));
            }
        }

        /// <summary>Index of the selected item, -1 when nothing is selected.</summary>
        public int SelectedIndex
        {
            get => _selectedItem == null ? -1 : Items.IndexOf(_selectedItem);
            set => SelectedItem = value < 0 ? null : Items[value];
        }

        public event EventHandler<SelectControlItemChangedEventArgs> SelectedItemChanged;

        /// <summary>Acts as a user choosing <paramref name="item"/> (refused while the control or the item is disabled or hidden).</summary>
        public void UserSelect(SelectControlItem item)
        {
            if (!IsEnabled || !IsVisible || IsReadOnly || !item.IsEnabled || !item.IsVisible)
                throw new InvalidOperationException("The item cannot be chosen now: " + item.Text);
            SelectedItem = item;
        }

        /// <summary>Acts as a user choosing the item shown with <paramref name="text"/>; a text the list does not show changes nothing.</summary>
        public void UserSelect(string text)
        {
            var item = Items.FirstOrDefault(i => i.Text == text);
            if (item != null)
                UserSelect(item);
        }

        internal void OnItemRemoved(SelectControlItem item)
        {
            if (ReferenceEquals(_selectedItem, item))
                _selectedItem = null;
        }
    }

    /// <summary>The items of a <see cref="SelectControl"/>.</summary>
    public class SelectControlItemCollection : Collection<SelectControlItem>
    {
        private readonly SelectControl _owner;

        internal SelectControlItemCollection(SelectControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, SelectControlItem item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            base.InsertItem(index, item);
            item.Owner = _owner;
        }

        protected override void SetItem(int index, SelectControlItem item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            _owner.OnItemRemoved(this[index]);
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = _owner;
        }

        protected override void RemoveItem(int index)
        {
            _owner.OnItemRemoved(this[index]);
            this[index].Owner = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                _owner.OnItemRemoved(item);
                item.Owner = null;
            }
            base.ClearItems();
        }
    }

    /// <summary>An item of a <see cref="SelectControl"/>.</summary>
    public class SelectControlItem
    {
        public string Text { get; set; }
        public string HintText { get; set; }
        public Icon Icon { get; set; }
        public string Id { get; set; }
        public object Tag { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsVisible { get; set; } = true;

        /// <summary>The control the item was added to, or null.</summary>
        public SelectControl Owner { get; internal set; }

        /// <summary>Makes this item the selected one of its control.</summary>
        public void Select()
        {
            if (Owner == null)
                throw new InvalidOperationException("The item is not in a select control.");
            Owner.SelectedItem = this;
        }

        public override string ToString() => Text;
    }

    /// <summary>A plain entry of an object selector: a text in place of a model object (empty when it holds no object).</summary>
    public class ObjectSelectControlPlainObject
    {
        public ObjectSelectControlPlainObject(string text)
        {
            Text = text;
        }

        internal ObjectSelectControlPlainObject(ModelObject modelObject)
        {
            ModelObject = modelObject;
            Text = modelObject?.ToString();
        }

        public string Text { get; }
        public ModelObject ModelObject { get; }
        public bool IsEmpty => ModelObject == null;

        public override string ToString() => Text;
    }

    /// <summary>A row of an object selector: a model object, or a plain text entry.</summary>
    public class ObjectSelectControlItem
    {
        internal ObjectSelectControlItem(ModelObject modelObject)
        {
            ModelObject = modelObject;
            PlainObject = new ObjectSelectControlPlainObject(modelObject);
        }

        internal ObjectSelectControlItem(ObjectSelectControlPlainObject plainObject)
        {
            PlainObject = plainObject;
        }

        public ModelObject ModelObject { get; }
        public ObjectSelectControlPlainObject PlainObject { get; }

        public override string ToString() => PlainObject?.Text ?? ModelObject?.ToString();
    }

    /// <summary>The rows of an <see cref="ObjectSelectControl"/>; changes raise the control's StateUpdated.</summary>
    public class ObjectSelectControlItemCollection : Collection<ObjectSelectControlItem>
    {
        private readonly ObjectSelectControl _owner;

        internal ObjectSelectControlItemCollection(ObjectSelectControl owner)
        {
            _owner = owner;
        }

        public void Add(ModelObject modelObject) => Add(new ObjectSelectControlItem(modelObject));

        public void Add(ObjectSelectControlPlainObject plainObject) => Add(new ObjectSelectControlItem(plainObject));

        public void Insert(int index, ModelObject modelObject) => Insert(index, new ObjectSelectControlItem(modelObject));

        protected override void InsertItem(int index, ObjectSelectControlItem item)
        {
            base.InsertItem(index, item);
            _owner.OnObjectsChanged(false, null);
        }

        protected override void SetItem(int index, ObjectSelectControlItem item)
        {
            var old = this[index];
            base.SetItem(index, item);
            _owner.OnObjectsChanged(false, new[] { old });
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            base.RemoveItem(index);
            _owner.OnObjectsChanged(false, new[] { old });
        }

        protected override void ClearItems()
        {
            var old = this.ToList();
            base.ClearItems();
            if (old.Count > 0)
                _owner.OnObjectsChanged(false, old);
        }
    }

    /// <summary>The selected rows of an object selector.</summary>
    public class SelectedRowsCollection : IEnumerable<int>
    {
        private readonly List<int> _rows = new List<int>();

        public int Count => _rows.Count;

        public void Replace(IEnumerable<int> rows)
        {
            _rows.Clear();
            _rows.AddRange(rows);
        }

        public IEnumerator<int> GetEnumerator() => _rows.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A button in an object selector.</summary>
    public class ObjectSelectControlButton
    {
        public Icon Icon { get; set; }
        public object Tag { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        /// <summary>Whether the button is shown when the selector holds a single object.</summary>
        public bool IsForSingleObjectMode { get; set; }

        public event EventHandler<BaseEventArgs> Clicked;

        /// <summary>Acts as a user pressing the button (nothing happens while it is disabled or hidden).</summary>
        public void PerformClick()
        {
            if (IsEnabled && IsVisible)
                Clicked?.Invoke(this, new BaseEventArgs());
        }
    }

    /// <summary>Selects model objects (picked in the model window); keeps them as rows.</summary>
    public class ObjectSelectControl : BaseControl
    {
        private Menu _createMenu;

        public ObjectSelectControl()
        {
            Objects = new ObjectSelectControlItemCollection(this);
        }

        public ObjectSelectControlItemCollection Objects { get; }

        /// <summary>The only row, or null when there is not exactly one.</summary>
        public ObjectSelectControlItem SingleObject => Objects.Count == 1 ? Objects[0] : null;

        public ObjectSelectControlMode Mode { get; set; }
        public List<ObjectSelectControlButton> Buttons { get; } = new List<ObjectSelectControlButton>();
        public ToolVisibility AllowUserAdd { get; set; } = ToolVisibility.Visible;
        public ToolVisibility AllowUserClear { get; set; } = ToolVisibility.Visible;
        public ToolVisibility AllowUserRemove { get; set; } = ToolVisibility.Visible;
        public ToolVisibility AllowUserCreate { get; set; }
        public bool IsRequired { get; set; }
        public bool IsAutoHandleCreateButton { get; set; }

        /// <summary>Row the user works on, -1 for none.</summary>
        public int SelectedRow { get; set; } = -1;
        public SelectedRowsCollection SelectedRows { get; } = new SelectedRowsCollection();

        /// <summary>True while the selector waits for the user to pick objects.</summary>
        public bool IsEditing { get; private set; }
        /// <summary>Row being replaced by the current edit, or -1 when new objects are inserted.</summary>
        public int EditedRow { get; private set; } = -1;

        public event EventHandler<ObjectSelectControlStateUpdateEventArgs> StateUpdated;
        public event EventHandler<EventArgs> Activated;
        public event EventHandler<EventArgs> Deactivated;

        public void SetCreateMenu(Menu menu) => _createMenu = menu;

        /// <summary>Makes the selector the active one, as a click into it does.</summary>
        public void Focus()
        {
            IsFocused = true;
            Raise(Activated, EventArgs.Empty);
        }

        /// <summary>Starts replacing the object in <paramref name="row"/> by the next pick.</summary>
        public void BeginUserEdit(int row) => BeginEdit(row);

        /// <summary>Starts adding new objects at the end.</summary>
        public void BeginUserInsert() => BeginEdit(-1);

        /// <summary>Starts adding new objects before <paramref name="row"/>.</summary>
        public void BeginUserInsert(int row) => BeginEdit(row < 0 ? -1 : -2 - row);

        private void BeginEdit(int editedRow)
        {
            IsEditing = true;
            EditedRow = editedRow;
            Focus();
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(true, null, null));
        }

        public void EndUserEdit()
        {
            if (!IsEditing)
                return;
            IsEditing = false;
            EditedRow = -1;
            IsFocused = false;
            Raise(Deactivated, EventArgs.Empty);
        }

        /// <summary>Acts as a user picking <paramref name="modelObject"/> in the model window.</summary>
        public void UserPick(ModelObject modelObject)
        {
            if (!IsEditing)
                BeginUserInsert();
            var item = new ObjectSelectControlItem(modelObject);
            using (SuppressEvents())
            {
                if (EditedRow >= 0 && EditedRow < Objects.Count)
                    Objects[EditedRow] = item;
                else if (EditedRow <= -2 && -2 - EditedRow < Objects.Count)
                    Objects.Insert(-2 - EditedRow, item);
                else if (Mode == ObjectSelectControlMode.One)
                {
                    Objects.Clear();
                    Objects.Add(item);
                }
                else
                    Objects.Add(item);
            }
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(false, null, null));
        }

        /// <summary>Acts as a user removing the row <paramref name="row"/>.</summary>
        public void UserRemove(int row)
        {
            var old = Objects[row];
            using (SuppressEvents())
                Objects.RemoveAt(row);
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(false, new[] { old }, null));
        }

        /// <summary>Acts as a user running the entry <paramref name="menuItemId"/> of the create menu (the created object gets that id).</summary>
        public void UserCreate(int menuItemId)
        {
            if (_createMenu == null || _createMenu.Items.All(i => i.Id != menuItemId))
                throw new InvalidOperationException("No create menu entry " + menuItemId);
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(false, null, new[] { menuItemId }));
        }

        internal void OnObjectsChanged(bool hasNewEditBegun, IEnumerable<ObjectSelectControlItem> removed)
        {
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(hasNewEditBegun, removed, null));
        }
    }
}
