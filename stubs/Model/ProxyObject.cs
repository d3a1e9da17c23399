// Stand-in for the CAD host's model API (TFlex.Model): proxy objects (the plug-in's own objects stored in a document) and context menus.
using System;
using System.Collections.Generic;
using System.IO;
using TFlex.Model.Model3D;

namespace TFlex.Model
{
    /// <summary>An object of a plug-in kept by an external operation of a document.</summary>
    public abstract class ProxyObject
    {
        public enum UndoActionType
        {
            EditID,
            Create,
            Delete,
            Change,
            ChangeName,
            ChangeObject,
            DeleteObject,
            EditProperties,
            NewObject,
            RebuildGeometry,
        }

        public enum PropertyChange
        {
            None,
            Changed,
            Cancelled,
        }

        protected ProxyObject() { }

        protected ProxyObject(IntPtr ownerHandle) { }

        /// <summary>The external operation that holds this object.</summary>
        public ExternalOperation Owner { get; internal set; }

        public TFlex.Plugin Plugin => Owner?.Plugin;

        /// <summary>The external operation that holds this object.</summary>
        public ExternalOperation Operation => Owner;

        protected virtual int TypeID => 0;
        protected virtual string TypeName => GetType().Name;
        protected virtual int IconID => 0;
        protected virtual int Version => 1;
        public virtual bool CanBeSuppressed => true;

        internal int GetTypeId() => TypeID;
        internal string GetTypeName() => TypeName;

        protected virtual bool Equals(ProxyObject obj) => ReferenceEquals(this, obj);

        protected virtual void Read(Stream stream, int version) { }

        protected virtual void Write(Stream stream) { }

        protected virtual bool Edit(View view) => false;

        protected virtual PropertyChange EditProperties() => PropertyChange.None;

        protected virtual bool MakeGeometry() => true;

        private bool _inMakeGeometry;

        internal bool RunMakeGeometry()
        {
            _inMakeGeometry = true;
            try
            {
                return MakeGeometry();
            }
            finally
            {
                _inMakeGeometry = false;
            }
        }

        /// <summary>True while the object builds its geometry in a document: only then may it report diagnostics.</summary>
        protected bool CanAddDiagnosticsMessage() => _inMakeGeometry && Owner?.Document != null;

        /// <summary>Adds a message about the object's build to the document's diagnostics.</summary>
        protected void AddDiagnosticsMessage(DiagnosticsMessage message)
        {
            if (message != null && CanAddDiagnosticsMessage())
                Owner.Document.Diagnostics.Add(message);
        }

        protected virtual bool GetContextMenu(Menu menu) => true;

        protected virtual bool OnCommand(int commandId, View view) => false;

        /// <summary>Host side: the user picked an object command (an entry of the object's context menu).</summary>
        public bool RunObjectCommand(int commandId, View view = null) => OnCommand(commandId, view);

        protected virtual void OnUndoAction(UndoActionType type) { }

        internal void RaiseUndoAction(UndoActionType type) => OnUndoAction(type);

        protected virtual bool OnDelete() => true;

        internal bool RunDelete() => OnDelete();

        protected virtual IEnumerable<ModelObject> GetMarkObjects() => Array.Empty<ModelObject>();

        /// <summary>A new object of the same type for the same operation; the plug-in copies its data into it.</summary>
        protected virtual ProxyObject Clone(IntPtr ownerHandle)
        {
            var copy = (ProxyObject)Activator.CreateInstance(GetType(), true);
            copy.Owner = Owner;
            return copy;
        }

        internal ProxyObject MakeClone() => Clone(IntPtr.Zero);
    }

    /// <summary>A proxy object of the 3D model (an operation made by a plug-in).</summary>
    public abstract class ProxyObject3D : ProxyObject
    {
        protected ProxyObject3D() { }

        protected ProxyObject3D(IntPtr ownerHandle) : base(ownerHandle) { }
    }

    /// <summary>A context menu of an object.</summary>
    public class Menu
    {
        public class MenuItem
        {
            public int CommandId { get; set; }
            public string Text { get; set; }
            public bool Checkable { get; set; }
            public bool Checked { get; set; }
        }

        public List<MenuItem> Items { get; } = new List<MenuItem>();

        public List<Menu> SubMenus { get; } = new List<Menu>();

        public string Text { get; set; }

        public bool IsPopup { get; private set; }

        public void CreatePopup() => IsPopup = true;

        public Menu AppendSubMenu(string text)
        {
            var sub = new Menu { Text = text };
            SubMenus.Add(sub);
            return sub;
        }

        public void Append(int commandId, string text, TFlex.Plugin plugin)
        {
            Items.Add(new MenuItem { CommandId = commandId, Text = text });
        }

        public void Append(int commandId, string text, bool checkable, bool isChecked, TFlex.Plugin plugin)
        {
            Items.Add(new MenuItem { CommandId = commandId, Text = text, Checkable = checkable, Checked = isChecked });
        }

        public void DeleteByCommand(int commandId)
        {
            Items.RemoveAll(i => i.CommandId == commandId);
        }
    }
}

namespace TFlex.Model.PropertyManagement
{
    public enum PropertyGroup
    {
        General,
        ManufactureData,
    }

    public enum EditorType
    {
        Default,
        MaterialSelect,
    }

    /// <summary>The value of a property shown in the host's property list.</summary>
    public class PropertyValue
    {
        public PropertyValue() { }

        public PropertyValue(Parameter value) { Value = value; }
        public PropertyValue(IntParameter value) { Value = value; }
        public PropertyValue(StringParameter value) { Value = value; }
        public PropertyValue(BoolParameter value) { Value = value; }

        public object Value { get; private set; }

        public Parameter GetRealValue() => Value as Parameter;
        public IntParameter GetIntValue() => Value as IntParameter;
        public StringParameter GetStringValue() => Value as StringParameter;
        public BoolParameter GetBoolValue() => Value as BoolParameter;

        public void SetRealValue(Parameter value) => Value = value;
        public void SetIntValue(IntParameter value) => Value = value;
        public void SetStringValue(StringParameter value) => Value = value;
        public void SetBoolValue(BoolParameter value) => Value = value;
    }

    /// <summary>A property of plug-in objects that the host lists and edits.</summary>
    public abstract class ProxyDescriptor
    {
        public virtual string DisplayName => SystemName;
        public virtual string SystemName => GetType().Name;
        public virtual PropertyValue DefaultValue => new PropertyValue();
        public virtual object UserEditor => null;
        public virtual PropertyGroup Group => PropertyGroup.General;
        public virtual EditorType Editor => EditorType.Default;
        public virtual bool HasDependentParameters => false;

        public virtual bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty) => false;
        public virtual bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty) => false;
        public virtual bool IsAvailable(ProxyObject proxyObject) => true;
    }

    /// <summary>A group of property descriptors for one kind of proxy object.</summary>
    public class ProxyDescriptorEnumerator
    {
        public ProxyDescriptorEnumerator(Guid id, int typeId, string displayName)
        {
            Id = id;
            TypeId = typeId;
            DisplayName = displayName;
        }

        public Guid Id { get; }
        public int TypeId { get; }
        public string DisplayName { get; }
        public IList<ProxyDescriptor> Descriptors { get; set; } = new List<ProxyDescriptor>();
        public ProxyDescriptorEnumerator Parent { get; set; }
    }

    public class RealEditor
    {
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;
    }

    public class IntEditor
    {
        public int MinValue { get; set; } = int.MinValue;
        public int MaxValue { get; set; } = int.MaxValue;
    }

    public abstract class IntSelectEditor
    {
        public class Item
        {
            public string DisplayName { get; set; }
            public int PropertyValue { get; set; }
        }

        public abstract ICollection<Item> Items { get; }
    }
}
